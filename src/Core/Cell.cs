namespace PocketMahjong.Core
{
    /// <summary>
    /// A tile at its position, as drawn by BoardView and kept on the undo stack.
    /// </summary>
    public class Cell
    {
        private Position _position;
        private Tile _tile;

        public Position Position
        {
            get { return _position; }
        }
        public Tile Tile
        {
            get { return _tile; }
        }

        public Cell(Position position, Tile tile)
        {
            _position = position;
            _tile = tile;
        }
    }
}
