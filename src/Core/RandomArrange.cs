using System;
using System.Collections.Generic;

namespace PocketMahjong.Core
{
    /// <summary>
    /// StartNewGame uses this strategy when Config.Instance.IsRandom is true. The deal may not
    /// be clearable.
    /// </summary>
    public class RandomArrange : IArrangeStrategy
    {
        private List<Cell> _deal = new List<Cell>();

        /// <summary>
        /// Puts the tiles of TileSet, the very instances, on the layout's positions in random order.
        /// </summary>
        public void Arrange(Board board)
        {
            Random rnd = new Random();
            List<Tile> list = new List<Tile>(TileSet.GetAllTiles());
            foreach (Position p in board.Layout.Positions)
            {
                Tile tile = list[rnd.Next(list.Count)];
                list.Remove(tile);
                _deal.Add(new Cell(p, tile));
            }
            Restore(board);
        }

        public void Restore(Board board)
        {
            foreach (Cell cell in _deal)
            {
                board[cell.Position] = cell.Tile;
            }
        }
    }
}
