namespace PocketMahjong.Core
{
    /// <summary>
    /// The suit of a tile. BoardView builds the face resource name from it, so Dot gives "Dot5.png".
    /// </summary>
    public enum TileKind
    {
        Bamboo,
        Character,
        Dot,
        Dragon,
        Flower,
        Season,
        Wind
    }
}
