/*
 * Turns clicks from the view into moves on the board that the view holds, so the board itself is
 * always read and replaced through the view. A click selects a free tile, and a second free tile
 * that matches it removes both. Each removal pushes the two removed cells onto an undo stack, and
 * after a removal the game is checked for a win or a dead end. Every change ends with UpdateView,
 * which makes the view repaint from the board.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using PocketMahjong.Core;

namespace PocketMahjong
{
    internal class BoardController
    {
        private BoardView _view;
        /// <summary>
        /// The view owns the board, and assigning through its setter also redraws the view's
        /// buffer.
        /// </summary>
        private Board Board {
            get { return _view.Board; }
            set { _view.Board = value; } 
        }
        /// <summary>
        /// Set by ShowHint after it fills the selection with every available pair, so the next
        /// click first clears that highlighting and is then handled as a normal click.
        /// </summary>
        private bool _hintMode;
        /// <summary>
        /// Holds two cells per removed pair, and Undo pops exactly two, so pushes must stay paired.
        /// </summary>
        private Stack<Cell> _undoStack;

        public BoardController(BoardView view)
        {
            _view = view;
            _undoStack = new Stack<Cell>();
        }

        internal void ClickTile(Position position)
        {
            if (_hintMode)
            {
                Board.Selection.Clear();
                _hintMode = false;
                _view.UpdateView();
            }

            // Clicking the selected tile again, or a tile that is not free, leaves the board
            // unchanged.
            if (Board.Selection.Contains(position) || !Board.IsFree(position))
            {
                return;
            }

            if (Board.Selection.Count > 0)
            {
                // Outside hint mode the selection holds at most one tile, so only its first entry
                // is compared.
                if (Board[Board.Selection[0]].Match(Board[position]))
                {
                    RemovePair(position, Board.Selection[0]);
                }
                else
                {
                    // On a mismatch the clicked tile replaces the old selection instead of being
                    // added to it.
                    Board.Selection.Clear();
                    Board.Selection.Add(position);
                }
            }
            else
            {
                Board.Selection.Add(position);
            }

            _view.UpdateView();
            // Only a removed pair, which leaves no selection, can end the game.
            if (Board.Selection.Count == 0)
            {
                CheckGame();
            }
        }

        private void RemovePair(Position p1, Position p2)
        {
            // The cells are pushed before the positions are nulled, so the tiles are captured
            // while still on the board.
            _undoStack.Push(new Cell(p1, Board[p1]));
            _undoStack.Push(new Cell(p2, Board[p2]));

            Board[p1] = null;
            Board[p2] = null;
            Board.Selection.Clear();
        }

        private void CheckGame()
        {
            if (Board.TilesCount == 0)
            {
                MessageBox.Show("You won!", "Pocket Mahjong");
            }
            else if (Board.PairsCount == 0)
            {
                MessageBox.Show("Game over.", "Pocket Mahjong");
            }
        }

        internal void Undo()
        {
            if (_undoStack.Count > 0)
            {
                Board.Selection.Clear();
                // Two pops restore the last removed pair; the two positions always differ, because
                // a selected tile can't be clicked again.
                RestoreCell();
                RestoreCell();
                _view.UpdateView();
            }
        }

        private void RestoreCell()
        {
            Cell cell = _undoStack.Pop();
            Board[cell.Position] = cell.Tile;
        }

        internal void StartNewGame()
        {
            // GetLayout throws ArgumentOutOfRangeException when the configured name matches no
            // loaded layout.
            Layout layout = LayoutProvider.GetLayout(Config.Instance.Layout);
            IArrangeStrategy arrange;
            if (Config.Instance.IsRandom)
            {
                arrange = new RandomArrange();
            }
            else
            {
                arrange = new SolvableArrange();
            }
            Board = new Board(layout, arrange);
            // The old moves refer to the previous board, so the history is cleared.
            _undoStack.Clear();
            _view.UpdateView();
        }

        internal void Restart()
        {
            Board.Restart();
            _undoStack.Clear();
            _view.UpdateView();
        }

        internal void ShowHint()
        {
            // Set before filling the selection, so the next ClickTile wipes the hint first.
            _hintMode = true;
            Board.Selection.Clear();
            foreach (Pair p in Board.GetPairs())
            {
                Board.Selection.Add(p.Position1);
                Board.Selection.Add(p.Position2);
            }
            _view.UpdateView();
        }
    }
}
