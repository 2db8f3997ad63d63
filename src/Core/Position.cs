namespace PocketMahjong.Core
{
    /// <summary>
    /// A place on the board in half-cell units. It is a value type, so two positions with the same
    /// layer, row and column are equal.
    /// </summary>
    public struct Position
    {
        private int _layer;
        private int _row;
        private int _column;

        public int Layer
        {
            get { return _layer; }
        }
        public int Row
        {
            get { return _row; }
        }
        public int Column
        {
            get { return _column; }
        }

        public Position(int layer, int row, int column)
        {
            _layer = layer;
            _row = row;
            _column = column;
        }
    }
}
