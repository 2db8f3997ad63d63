using System;
using System.Collections.Generic;

namespace PocketMahjong.Core
{
    /// <summary>
    /// StartNewGame uses this strategy when Config.Instance.IsRandom is false.
    /// </summary>
    public class  SolvableArrange : IArrangeStrategy
    {
        private List<Cell> _deal = new List<Cell>();

        /// <summary>
        /// Takes free pairs of positions away from the full layout at random and gives each a
        /// matching pair of tiles, so that taking the pairs away in the same order clears the deal.
        /// </summary>
        public void Arrange(Board board)
        {
            Random rnd = new Random();
            List<Tile> list = new List<Tile>(TileSet.GetAllTiles());
            List<Position> order;
            do
            {
                order = TakeAway(board, list[0], rnd);
            }
            while (order == null);

            for (int i = 0; i < order.Count; i += 2)
            {
                Tile first = list[rnd.Next(list.Count)];
                list.Remove(first);
                List<Tile> matches = list.FindAll(t => t.Match(first));
                Tile second = matches[rnd.Next(matches.Count)];
                list.Remove(second);
                _deal.Add(new Cell(order[i], first));
                _deal.Add(new Cell(order[i + 1], second));
            }
            Restore(board);
        }

        /// <summary>
        /// Fills every position of the layout with the marker, then takes two free positions away
        /// at random until none is left. Returns the order they were taken in, or null when fewer
        /// than two were free before the board was empty.
        /// </summary>
        private static List<Position> TakeAway(Board board, Tile marker, Random rnd)
        {
            List<Position> taken = new List<Position>(board.Layout.Positions);
            foreach (Position p in taken)
            {
                board[p] = marker;
            }

            List<Position> order = new List<Position>();
            while (taken.Count > 0)
            {
                List<Position> free = taken.FindAll(board.IsFree);
                if (free.Count < 2)
                {
                    return null;
                }
                for (int i = 0; i < 2; i++)
                {
                    Position p = free[rnd.Next(free.Count)];
                    free.Remove(p);
                    taken.Remove(p);
                    board[p] = null;
                    order.Add(p);
                }
            }
            return order;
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
