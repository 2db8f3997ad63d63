/*
 * A small preview control that draws a layout as outlined white rectangles. Setting Layout builds
 * a board with a random arrangement only to learn which positions are occupied. OnPaint walks that
 * board in the same order and with the same centring as BoardView, but uses 8 by 16 pixel cells
 * and a 2-pixel shift per layer. The brush and pen are disposed in the designer's Dispose.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PocketMahjong
{
    public partial class LayoutView : UserControl
    {
        public LayoutView()
        {
            InitializeComponent();
        }

        private Core.Board _board;
        private Core.Layout _layout;
        public Core.Layout Layout
        {
            get { return _layout; }
            set
            {
                _layout = value;
                // The tiles of this board are never drawn; only whether each position is occupied
                // is used.
                if (value != null)
                    _board = new Core.Board(_layout, new Core.RandomArrange());
                else
                    _board = null;
                Invalidate();
                
            }
        }

        private Brush TileBrush = new SolidBrush(Color.White);
        private Pen TilePen = new Pen(Color.Blue, 1);

        protected override void OnPaint(PaintEventArgs e)
        {
            // Clearing the whole control here is why OnPaintBackground is left empty.
            e.Graphics.Clear(Color.White);
            if (_board != null)
            {
                int width = 8;
                int height = 16;
                // Same centring as the main board: a 200-pixel-wide control with 20 columns gives
                // (200 - 10 * 8) / 2 = 60.
                int x0 = (int)((Width - System.Math.Ceiling(_board.ColumnCount / 2.0) * width) / 2);
                int y0 = (int)((Height - System.Math.Ceiling(_board.RowCount / 2.0) * height) / 2);
                for (int lay = 0; lay < _board.LayerCount; lay++)
                {
                    // Right-to-left columns and bottom-up layers let upper and left-hand
                    // rectangles overlap the ones drawn before them.
                    for (int col = _board.ColumnCount - 1; col >= 0; col--)
                    {
                        for (int row = 0; row < _board.RowCount; row++)
                        {
                            Core.Position p = new Core.Position(lay, row, col);
                            Core.Tile t = _board[lay, row, col];
                            if (t != null)
                            {
                                var x = x0 + (p.Column * width) / 2 + p.Layer * 2; // количество пикселей смещения на слой
                                var y = y0 + (p.Row * height) / 2 - p.Layer * 2;
                                Rectangle r = new Rectangle(x, y, width, height);
                                e.Graphics.FillRectangle(TileBrush, r);
                                e.Graphics.DrawRectangle(TilePen, r);
                            }
                        }
                    }
                }
            }
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
    }
}
