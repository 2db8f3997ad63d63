using System.Collections.Generic;

namespace PocketMahjong.Core
{
    /// <summary>
    /// The tiles of one game on a layout's grid. Positions without a tile, and those outside the
    /// grid, read as null.
    /// </summary>
    public class Board
    {
        private Layout _layout;
        private IArrangeStrategy _strategy;
        private Tile[,,] _tiles;
        private List<Position> _selection = new List<Position>();

        /// <summary>
        /// Makes the empty grid of the layout and has the strategy deal the tiles onto it.
        /// </summary>
        public Board(Layout layout, IArrangeStrategy strategy)
        {
            _layout = layout;
            _strategy = strategy;
            _tiles = new Tile[layout.LayerCount, layout.RowCount, layout.ColumnCount];
            _strategy.Arrange(this);
        }

        public Layout Layout
        {
            get { return _layout; }
        }
        public int LayerCount
        {
            get { return _tiles.GetLength(0); }
        }
        public int RowCount
        {
            get { return _tiles.GetLength(1); }
        }
        public int ColumnCount
        {
            get { return _tiles.GetLength(2); }
        }
        public List<Position> Selection
        {
            get { return _selection; }
        }

        public Tile this[Position position]
        {
            get { return this[position.Layer, position.Row, position.Column]; }
            set { _tiles[position.Layer, position.Row, position.Column] = value; }
        }

        public Tile this[int layer, int row, int column]
        {
            get
            {
                if (layer < 0 || row < 0 || column < 0
                    || layer >= LayerCount || row >= RowCount || column >= ColumnCount)
                {
                    return null;
                }
                return _tiles[layer, row, column];
            }
        }

        /// <summary>
        /// The number of pairs that can be removed now.
        /// </summary>
        public int PairsCount
        {
            get { return GetPairs().Count; }
        }

        public int TilesCount
        {
            get
            {
                int count = 0;
                foreach (Position p in _layout.Positions)
                {
                    if (this[p] != null)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// A tile is free when no tile of the layer above overlaps it (row and column each within
        /// 1) and its left or its right side is open.
        /// </summary>
        public bool IsFree(Position position)
        {
            for (int row = position.Row - 1; row <= position.Row + 1; row++)
            {
                for (int col = position.Column - 1; col <= position.Column + 1; col++)
                {
                    if (this[position.Layer + 1, row, col] != null)
                    {
                        return false;
                    }
                }
            }
            return !HasNeighbour(position, -2) || !HasNeighbour(position, 2);
        }

        /// <summary>
        /// Tells whether a tile of the same layer lies the given number of columns over, with its
        /// row within 1.
        /// </summary>
        private bool HasNeighbour(Position position, int columnOffset)
        {
            for (int row = position.Row - 1; row <= position.Row + 1; row++)
            {
                if (this[position.Layer, row, position.Column + columnOffset] != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Every pair of free tiles that match, each pair once.
        /// </summary>
        public List<Pair> GetPairs()
        {
            List<Position> free = new List<Position>();
            foreach (Position p in _layout.Positions)
            {
                if (this[p] != null && IsFree(p))
                {
                    free.Add(p);
                }
            }

            List<Pair> pairs = new List<Pair>();
            for (int i = 0; i < free.Count; i++)
            {
                for (int j = i + 1; j < free.Count; j++)
                {
                    if (this[free[i]].Match(this[free[j]]))
                    {
                        pairs.Add(new Pair(free[i], free[j]));
                    }
                }
            }
            return pairs;
        }

        /// <summary>
        /// Brings back the starting deal and clears the selection.
        /// </summary>
        public void Restart()
        {
            _strategy.Restore(this);
            _selection.Clear();
        }
    }
}
