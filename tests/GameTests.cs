/*
 * Drives the main window the way a player would: tile clicks go through the BoardView's
 * Controller, and toolbar buttons are pressed by calling MainForm's private _toolBar_ButtonClick
 * handler through reflection. Each test builds a fresh MainForm, which deals the Turtle. Snapshot
 * records the tile at each position, so comparing snapshots shows whether Undo, New or Restart
 * left the expected deal.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PocketMahjong.Core;
using Xunit;

// The forms and Config.Instance are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PocketMahjong.Tests
{
    /// <summary>
    /// The jobs of the main window, through MainForm, its toolbar dispatch and its BoardView.
    /// </summary>
    public class GameTests
    {
        private readonly MainForm _form = new MainForm();
        private readonly BoardView _view;

        public GameTests()
        {
            _view = _form.Controls.OfType<BoardView>().Single();
        }

        /// <summary>
        /// The board is read through the view each time because New puts a new Board in its place.
        /// </summary>
        private Board Board
        {
            get { return _view.Board; }
        }

        private void Press(string tag)
        {
            ToolBar toolBar = _form.Controls.OfType<ToolBar>().Single();
            ToolBarButton button = toolBar.Buttons.Cast<ToolBarButton>().Single(b => (string)b.Tag == tag);
            // The handler is looked up by name, so renaming it or making it public breaks Press at
            // run time and not at compile time.
            typeof(MainForm).GetMethod("_toolBar_ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(_form, new object[] { toolBar, new ToolBarButtonClickEventArgs(button) });
        }

        /// <summary>
        /// A free pair whose removal leaves another pair, so that no message box stops the test.
        /// </summary>
        private Pair SafePair()
        {
            List<Pair> pairs = Board.GetPairs();
            // First throws when no pair shares no tile with another pair.
            return pairs.First(p => pairs.Any(q => !new[] { q.Position1, q.Position2 }.Intersect(new[] { p.Position1, p.Position2 }).Any()));
        }

        private void RemovePair(Pair pair)
        {
            // The first click selects a tile and a matching second click removes both, leaving the
            // selection empty.
            _view.Controller.ClickTile(pair.Position1);
            _view.Controller.ClickTile(pair.Position2);
        }

        private Dictionary<Position, Tile> Snapshot()
        {
            return Board.Layout.Positions.ToDictionary(p => p, p => Board[p]);
        }

        [Fact]
        public void Start_DealsTheTurtle()
        {
            Assert.Equal("Turtle", Board.Layout.Name);
            Assert.Equal(144, Board.TilesCount);
            Assert.True(Board.PairsCount > 0);
        }

        [Fact]
        public void ClickTile_SelectsMatchesAndIgnoresTilesThatAreNotFree()
        {
            // Clicking a tile that is not free leaves the selection unchanged.
            Position blocked = Board.Layout.Positions.First(p => !Board.IsFree(p));
            _view.Controller.ClickTile(blocked);
            Assert.Empty(Board.Selection);

            Pair pair = SafePair();
            RemovePair(pair);
            Assert.Equal(142, Board.TilesCount);
            Assert.Null(Board[pair.Position1]);
            Assert.Empty(Board.Selection);

            List<Position> free = Board.Layout.Positions.Where(p => Board[p] != null && Board.IsFree(p)).ToList();
            Position first = free[0];
            // A free tile that does not match replaces the earlier selection instead of being
            // added to it.
            Position other = free.First(p => !Board[p].Match(Board[first]));
            _view.Controller.ClickTile(first);
            Assert.Equal(new[] { first }, Board.Selection);
            _view.Controller.ClickTile(other);
            Assert.Equal(new[] { other }, Board.Selection);
        }

        [Fact]
        public void Undo_PutsTheLastPairBack()
        {
            Dictionary<Position, Tile> start = Snapshot();
            RemovePair(SafePair());
            Press("Undo");
            Assert.Equal(start, Snapshot());
        }

        [Fact]
        public void Hint_SelectsEveryFreePairUntilTheNextClick()
        {
            List<Pair> pairs = Board.GetPairs();
            Press("Hint");
            // Hint selects both positions of every pair in GetPairs order, so a tile that is in
            // several pairs appears once for each pair.
            Assert.Equal(pairs.SelectMany(p => new[] { p.Position1, p.Position2 }), Board.Selection);

            Position free = Board.Layout.Positions.First(Board.IsFree);
            _view.Controller.ClickTile(free);
            // The next click drops the hint and selects only the clicked tile.
            Assert.Equal(new[] { free }, Board.Selection);
        }

        [Fact]
        public void New_DealsAgainAndUndoLeavesTheNewDeal()
        {
            Board old = Board;
            RemovePair(SafePair());
            Press("New");
            Assert.NotSame(old, Board);
            Dictionary<Position, Tile> start = Snapshot();
            // Undo does not reach back past New, so the removal made before it stays lost and the
            // new deal keeps all 144 tiles.
            Press("Undo");
            Assert.Equal(144, Board.TilesCount);
            Assert.Equal(start, Snapshot());
        }

        [Fact]
        public void Restart_BringsBackTheStartingDeal()
        {
            Dictionary<Position, Tile> start = Snapshot();
            RemovePair(SafePair());
            RemovePair(SafePair());
            Press("Restart");
            Assert.Equal(start, Snapshot());
            // An Undo right after Restart still leaves the starting deal.
            Press("Undo");
            Assert.Equal(start, Snapshot());
        }

        [Fact]
        public void Exit_ClosesTheWindow()
        {
            // The form is shown so that closing it disposes it, which is what the assertion
            // checks.
            _form.Show();
            Press("Exit");
            Assert.True(_form.IsDisposed);
        }
    }
}
