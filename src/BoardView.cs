/*
 * A control that draws the board into an off-screen bitmap and copies that bitmap to the screen on
 * each paint. Draw clears the bitmap, paints each tile from DrawList as a top cap, a face and a
 * bottom cap, and records the screen rectangle of each tile in _bounds. OnMouseDown hit-tests
 * those rectangles and passes the position to the controller, which changes the board and calls
 * UpdateView to request a repaint. Resizing drops the bitmap so that Draw creates a new one at the
 * new size. Face bitmaps for normal and selected tiles are prepared once in the constructor.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System;
using PocketMahjong.Core;

namespace PocketMahjong
{
    public partial class BoardView : Control
    {
        #region Consts

        /// <summary>
        /// Positions use half-cell steps: column 3 lies at 3 * 32 / 2 = 48 pixels from x0. Tiles
        /// are larger than one step, so neighbours overlap.
        /// </summary>
        private const int CellWidth = 32;
        private const int CellHeight = 45;
        private const int TileWidth = 36;
        private const int TileHeight = 49;
        /// <summary>
        /// A strip at the bottom that DrawStatus fills and that DrawTiles leaves out when it
        /// centres the tiles.
        /// </summary>
        private const int StatusBarHeight = 40;

        #endregion

        #region Private fields

        /// <summary>
        /// The back buffer and its Graphics are created together in Draw and disposed together in
        /// OnResize.
        /// </summary>
        private Bitmap _boardImage;
        private Graphics _gr;
        /// <summary>
        /// The keys are Tile objects compared by reference, so DrawTiles finds a face only for tile
        /// instances that came from TileSet.GetAllTiles.
        /// </summary>
        private Dictionary<Tile, Bitmap> _tiles;
        private Dictionary<Tile, Bitmap> _tilesSelected;
        private Bitmap _topCap, _bottomCap;
        private Bitmap _selectedTopCap, _selectedBottomCap;
        private readonly Brush LightGreenBrush = new SolidBrush(Color.LightGreen);
        private readonly Brush BlackBrush = new SolidBrush(Color.Black);
        /// <summary>
        /// Colour key that makes the background colour of the caps transparent when they are drawn.
        /// </summary>
        private ImageAttributes _tileAttr;

        private Stopwatch _timer = new Stopwatch();
        private Board _board;
        private BoardController _controller;
        /// <summary>
        /// Screen rectangles in the order the tiles were drawn, rebuilt on every Draw and used only
        /// for hit testing.
        /// </summary>
        private List<PositionInfo> _bounds = new List<PositionInfo>();

        #endregion

        #region Public Properties

        public Board Board
        {
            get { return _board; }
            set
            {
                _board = value;
                // The buffer is redrawn at once, and Invalidate makes the next paint copy it to
                // the screen.
                Draw();
                Invalidate();
            }
        }

        internal BoardController Controller
        {
            get
            {
                return _controller;
            }
        }

        #endregion

        #region Constructors

        public BoardView()
        {
            InitializeComponent();
            LoadImages();

            _controller = new BoardController(this);
        }
        
        #endregion

        #region Protected methods

        protected override void OnResize(EventArgs e)
        {
            // The bitmap and its Graphics are disposed only when both exist; nulling the bitmap
            // makes Draw create one that matches the new client size.
            if (_boardImage != null)
            {
                _gr.Dispose();
                _boardImage.Dispose();
            }
            _boardImage = null;
            Draw();

            base.OnResize(e);
        }

        private struct PositionInfo
        {
            private Position _position;
            private Rectangle _bounds;

            public Position Position
            {
                get
                {
                    return _position;
                }
                set
                {
                    _position = value;
                }
            }

            public Rectangle Bounds
            {
                get
                {
                    return _bounds;
                }
                set
                {
                    _bounds = value;
                }
            }

            public PositionInfo(Position pos, Rectangle rect)
            {
                _position = pos;
                _bounds = rect;
            }
        }

        #endregion

        #region Private methods

        private void LoadImages()
        {
            _tiles = new Dictionary<Tile, Bitmap>();
            _tilesSelected = new Dictionary<Tile, Bitmap>();

            _topCap = Properties.Resources.Tile1_1;
            _bottomCap = Properties.Resources.Tile1_3;

            _selectedTopCap = Properties.Resources.Tile2_1;
            _selectedBottomCap = Properties.Resources.Tile2_3;

            foreach (Tile t in TileSet.GetAllTiles())
            {
                AddTile(t, _tiles, Properties.Resources.Tile1_2);
                AddTile(t, _tilesSelected, Properties.Resources.Tile2_2);
            }

            _tileAttr = new ImageAttributes();
            // The top-left pixel of the top cap is taken as the background colour, and equal low
            // and high keys make exactly that colour transparent.
            Color transparent = _topCap.GetPixel(0, 0);
            _tileAttr.SetColorKey(transparent, transparent);
        }

        private void AddTile(Tile tile, Dictionary<Tile, Bitmap> collection, Bitmap face)
        {
            if (!collection.ContainsKey(tile))
            {
                Assembly asm = Assembly.GetExecutingAssembly();
                // The resource name is the prefix plus kind and number, so Dot 5 becomes
                // "PocketMahjong.Resources.Dot5.png".
                const string path = "PocketMahjong.Resources.";
                // Gets the Stream from the project's Resources
                using (Stream tileStream = asm.GetManifestResourceStream(path + string.Format("{0}{1}.png", tile.Kind, tile.Number)))
                using (Bitmap img = new Bitmap(tileStream))
                using (Graphics gr = Graphics.FromImage(face))
                {
                    // Centres the glyph on the face and shifts it 2 pixels right; a 30-pixel-wide
                    // glyph on a 36-pixel face starts at 5.
                    gr.DrawImage(img, (face.Width - img.Width) / 2 + 2, (face.Height - img.Height) / 2);
                }
                collection.Add(tile, face);
            }
        }

        public IEnumerable<Cell> DrawList
        {
            get
            {
                // Layers go bottom up, columns right to left and rows top to bottom, so upper
                // layers and left-hand tiles are painted over the ones next to them, and _bounds
                // ends up in the same order.
                for (int lay = 0; lay < _board.LayerCount; lay++)
                {
                    for (int col = _board.ColumnCount - 1; col >= 0; col--)
                    {
                        for (int row = 0; row < _board.RowCount; row++)
                        {
                            Position pos = new Position(lay, row, col);
                            Tile tile = _board[lay, row, col];
                            if (tile != null)
                            {
                                yield return new Cell(pos, tile);
                            }
                        }
                    }
                }
            }
        }

        private void Draw()
        {
            // A zero-sized client area, as when minimised, can't hold a bitmap, so nothing is
            // drawn.
            if (ClientRectangle.Width <= 0 || ClientRectangle.Height <= 0)
            {
                return;
            }

            if (_boardImage == null)
            {
                _boardImage = new Bitmap(base.ClientRectangle.Width, base.ClientRectangle.Height);
                _gr = Graphics.FromImage(_boardImage);
            }

            // Cleared even when there is no board, so that clicks then hit nothing.
            _bounds.Clear();
            _gr.Clear(Color.DarkGreen);

            if (_board == null)
            {
                return;
            }

            DrawTiles();
            DrawStatus();
        }

        private void DrawStatus()
        {
            var text = string.Format("Tiles: {0}   Pairs: {1}", _board.TilesCount, _board.PairsCount);

            var rect = new Rectangle(0, Height - StatusBarHeight, Width, StatusBarHeight);
            _gr.FillRectangle(LightGreenBrush, rect);

            _gr.DrawString(text, Font, BlackBrush, 0, rect.Y);
        }

        private void DrawTiles()
        {
            // Centres the grid, which is ceil(ColumnCount / 2) cells wide: on a 480-pixel bitmap
            // with 16 columns, (480 - 8 * 32) / 2 gives 112.
            int x0 = (int)((_boardImage.Width - Math.Ceiling(_board.ColumnCount / 2.0) * CellWidth) / 2);
            int y0 = (int)((_boardImage.Height - StatusBarHeight - Math.Ceiling(_board.RowCount / 2.0) * CellHeight) / 2);

            foreach (Cell cell in DrawList)
            {
                Position p = cell.Position;

                Image face, top, bottom;
                // Selected tiles, including every tile shown by a hint, get the highlighted face
                // and caps.
                if (_board.Selection.Contains(p))
                {
                    face = _tilesSelected[cell.Tile];
                    top = _selectedTopCap;
                    bottom = _selectedBottomCap;
                }
                else
                {
                    face = _tiles[cell.Tile];
                    top = _topCap;
                    bottom = _bottomCap;
                }
                var x = x0 + (p.Column * CellWidth) / 2 + p.Layer * 4; // количество пикселей смещения на слой
                var y = y0 + (p.Row * CellHeight) / 2 - p.Layer * 4;

                // The caps are drawn through the colour key and the face is drawn plainly, stacked
                // from top to bottom.
                DrawImageTransparent(top, x, y);
                _gr.DrawImage(face, x, y + top.Height);
                DrawImageTransparent(bottom, x, y + top.Height + face.Height);

                // The hit area is a fixed TileWidth by TileHeight rectangle at the tile's top-left
                // corner, not the summed height of the three images.
                _bounds.Add(new PositionInfo(cell.Position, new Rectangle(x, y, TileWidth, TileHeight)));
            }
        }

        private void DrawImageTransparent(Image image, int x, int y)
        {

            var destRect = new Rectangle(x, y, image.Width, image.Height);

            _gr.DrawImage(image,
                      destRect,
                      0, 0,        // Upper-left corner of source rectangle
                      destRect.Width,       // Width of source rectangle
                      destRect.Height,      // Height of source rectangle
                      GraphicsUnit.Pixel,
                      _tileAttr);
        }

        #endregion

        #region Event Handlers

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Point mousePoint = new Point(e.X, e.Y);
            
            // Searches from the last drawn rectangle back, so where rectangles overlap the tile
            // painted on top gets the click.
            for (int i = _bounds.Count - 1; i >= 0; i--)
            {
               var bi = _bounds[i];
               if (bi.Bounds.Contains(mousePoint))
               {
                   _controller.ClickTile(_bounds[i].Position);
                   return;
               }
            }
        }

        /// <summary>
        /// OnPaint covers the whole client area with the buffer, so the erase step is left out.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The whole buffer is rebuilt from the board on every paint, so UpdateView only needs
            // to invalidate.
            Draw();
            if (_boardImage != null)
            {
                e.Graphics.DrawImage(_boardImage, 0, 0);
            }
        }

        #endregion

        internal void UpdateView()
        {
            Invalidate();
        }
    }
}
