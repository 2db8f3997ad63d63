using System;
using System.Collections.Generic;

namespace PocketMahjong.Core
{
    /// <summary>
    /// StartNewGame uses this strategy when Config.Instance.IsRandom is false.
    /// </summary>
    public class  SolvableArrange : IArrangeStrategy
    {
        public void Arrange(Board board)
        {
            Random rnd = new Random();
            List<Tile> list = new List<Tile>(TileSet.GetAllTiles());
        }

        public void Restore(Board board)
        {
        }
    }
}
