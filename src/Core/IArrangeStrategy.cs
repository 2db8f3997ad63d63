namespace PocketMahjong.Core
{
    /// <summary>
    /// Deals the tiles onto a board's layout and can put that same deal back.
    /// </summary>
    public interface IArrangeStrategy
    {
        void Arrange(Board board);

        void Restore(Board board);
    }
}
