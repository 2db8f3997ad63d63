using System;
using System.Collections.Generic;
using System.IO;

namespace PocketMahjong.Core
{
    /// <summary>
    /// The tile positions of one board shape. A layout file holds three bytes a tile: layer, row
    /// and column in half-cell units. The counts are the highest numbers plus one.
    /// </summary>
    public class Layout
    {
        private string _name;
        private List<Position> _positions = new List<Position>();
        private int _layerCount;
        private int _rowCount;
        private int _columnCount;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public IList<Position> Positions
        {
            get { return _positions; }
        }
        public int LayerCount
        {
            get { return _layerCount; }
        }
        public int RowCount
        {
            get { return _rowCount; }
        }
        public int ColumnCount
        {
            get { return _columnCount; }
        }

        public static Layout Load(Stream stream)
        {
            Layout layout = new Layout();
            BinaryReader reader = new BinaryReader(stream);
            byte[] tile;
            while ((tile = reader.ReadBytes(3)).Length == 3)
            {
                layout._positions.Add(new Position(tile[0], tile[1], tile[2]));
                layout._layerCount = Math.Max(layout._layerCount, tile[0] + 1);
                layout._rowCount = Math.Max(layout._rowCount, tile[1] + 1);
                layout._columnCount = Math.Max(layout._columnCount, tile[2] + 1);
            }
            return layout;
        }
    }
}
