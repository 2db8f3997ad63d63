/*
 * Tests the board rules on small boards built from raw layout bytes, and the full deals on the
 * layouts that LayoutProvider loads. The small boards are dealt at random and then the tests
 * overwrite chosen positions with tiles taken from TileSet, so IsFree, Match and GetPairs are
 * checked against known tiles. The deal tests check that each tile is placed once, that Restart
 * brings the deal back and that a SolvableArrange deal can be played out to an empty board.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PocketMahjong.Core;
using Xunit;

namespace PocketMahjong.Tests
{
    /// <summary>
    /// The rules the jobs rest on: free tiles, matching, pairs, the deals and the layouts.
    /// </summary>
    public class BoardTests
    {
        /// <summary>
        /// A board on a layout of the given (layer, row, column) triples, dealt at random.
        /// </summary>
        private static Board MakeBoard(params byte[] cells)
        {
            // The bytes are read three at a time as layer, row and column, and each grid count is
            // the highest value plus one, so the bytes 0,0,0 and 1,7,1 give 2 layers, 8 rows and 2
            // columns.
            return new Board(Layout.Load(new MemoryStream(cells)), new RandomArrange());
        }

        private static Tile FindTile(TileKind kind, int number, int skip = 0)
        {
            // Skip picks a later tile of the same kind and number, so FindTile(Dot, 5, 1) is a
            // second Dot 5 instance rather than the same tile.
            return TileSet.GetAllTiles().Where(t => t.Kind == kind && t.Number == number).Skip(skip).First();
        }

        /// <summary>
        /// Plays the deal out at random, taking first any pair whose kind has no tile left that is
        /// not free, and puts it back. Tells whether the board was cleared.
        /// </summary>
        private static bool PlayOut(Board board, Random rnd)
        {
            List<Pair> pairs;
            while ((pairs = board.GetPairs()).Count > 0)
            {
                // A pair is taken first when every tile on the board that matches it is already
                // free, so removing it cannot leave a matching tile stuck under another.
                Pair safe = pairs.FirstOrDefault(p => board.Layout.Positions.All(q => board[q] == null || !board[q].Match(board[p.Position1]) || board.IsFree(q)));
                Pair pair = safe ?? pairs[rnd.Next(pairs.Count)];
                board[pair.Position1] = null;
                board[pair.Position2] = null;
            }
            bool cleared = board.TilesCount == 0;
            // Restart puts the deal back, so each call of PlayOut on the same board starts from
            // the same deal.
            board.Restart();
            return cleared;
        }

        [Fact]
        public void IsFree_NeedsNothingAboveAndAnOpenSide()
        {
            Board board = MakeBoard(
                0, 0, 0, 0, 1, 2, 0, 0, 4,
                0, 6, 0, 1, 7, 1);
            // Layer 1 has nothing over it and column -2 lies outside the grid, so the left side is
            // open.
            Assert.True(board.IsFree(new Position(0, 0, 0)));
            // Column 0 holds (0,0,0) and column 4 holds (0,0,4), both within one row, so both
            // sides are closed.
            Assert.False(board.IsFree(new Position(0, 1, 2)));
            Assert.True(board.IsFree(new Position(0, 0, 4)));
            // (1,7,1) lies one row and one column off, which is close enough to cover it.
            Assert.False(board.IsFree(new Position(0, 6, 0)));
            Assert.True(board.IsFree(new Position(1, 7, 1)));
        }

        [Fact]
        public void Match_SeasonsAndFlowersByKindOthersByNumber()
        {
            Assert.True(FindTile(TileKind.Season, 1).Match(FindTile(TileKind.Season, 3)));
            Assert.True(FindTile(TileKind.Flower, 2).Match(FindTile(TileKind.Flower, 4)));
            Assert.False(FindTile(TileKind.Season, 1).Match(FindTile(TileKind.Flower, 1)));
            Assert.True(FindTile(TileKind.Dot, 5).Match(FindTile(TileKind.Dot, 5, 1)));
            Assert.False(FindTile(TileKind.Dot, 5).Match(FindTile(TileKind.Dot, 6)));
            Assert.False(FindTile(TileKind.Dot, 5).Match(FindTile(TileKind.Bamboo, 5)));
        }

        [Fact]
        public void GetPairs_CountsEachPairOfFreeMatchingTilesOnce()
        {
            Board board = MakeBoard(0, 0, 0, 0, 0, 4, 0, 0, 8, 0, 1, 10);
            board[new Position(0, 0, 0)] = FindTile(TileKind.Season, 1);
            board[new Position(0, 0, 4)] = FindTile(TileKind.Season, 2);
            board[new Position(0, 0, 8)] = FindTile(TileKind.Season, 3);
            board[new Position(0, 1, 10)] = FindTile(TileKind.Season, 4);
            // All four tiles are free, since (0,1,10) has (0,0,8) on its left but nothing at
            // column 12, and four seasons that all match give 4·3/2 = 6 pairs.
            Assert.Equal(6, board.PairsCount);

            board[new Position(0, 0, 4)] = FindTile(TileKind.Dot, 1);
            board[new Position(0, 0, 8)] = FindTile(TileKind.Dot, 2);
            // After the two middle tiles become Dot 1 and Dot 2, which match nothing, only the
            // outer seasons are left as a pair, and Position1 comes first in layout order.
            Pair pair = board.GetPairs().Single();
            Assert.Equal(new Position(0, 0, 0), pair.Position1);
            Assert.Equal(new Position(0, 1, 10), pair.Position2);
        }

        [Theory]
        [InlineData("Turtle", false)]
        [InlineData("Turtle", true)]
        [InlineData("Pyramid", false)]
        public void Deal_HoldsEveryTileOnceAndRestartBringsItBack(string name, bool isRandom)
        {
            IArrangeStrategy arrange = isRandom ? (IArrangeStrategy)new RandomArrange() : new SolvableArrange();
            Board board = new Board(LayoutProvider.GetLayout(name), arrange);
            List<Tile> dealt = board.Layout.Positions.Select(p => board[p]).ToList();
            // Both lists are sorted by the same key, so the comparison ignores the order of the
            // deal.
            Assert.Equal(TileSet.GetAllTiles().OrderBy(t => t.GetHashCode()), dealt.OrderBy(t => t.GetHashCode()));

            // First throws if the deal has no free pair.
            Pair pair = board.GetPairs().First();
            board[pair.Position1] = null;
            board[pair.Position2] = null;
            board.Selection.Add(pair.Position1);
            board.Restart();
            Assert.Equal(dealt, board.Layout.Positions.Select(p => board[p]));
            Assert.Empty(board.Selection);
        }

        [Theory]
        [InlineData("Turtle")]
        [InlineData("Pyramid")]
        public void SolvableDeal_CanBeCleared(string name)
        {
            Board board = new Board(LayoutProvider.GetLayout(name), new SolvableArrange());
            Random rnd = new Random();
            // Any stops at the first play that clears the board, so the test passes once at least
            // one of the 1000 random plays succeeds.
            Assert.True(Enumerable.Range(0, 1000).Any(i => PlayOut(board, rnd)));
        }

        [Fact]
        public void SolvableDeal_GivesTheFreeTilesTheirPairsFirst()
        {
            // Two stacks of two: the top tiles must match each other, and so must the bottom ones.
            Board board = new Board(Layout.Load(new MemoryStream(new byte[] { 0, 0, 0, 1, 0, 0, 0, 0, 4, 1, 0, 4 })), new SolvableArrange());
            // Layer 2 lies outside the grid, so both top tiles are free from the start, while each
            // bottom tile has a tile right above it.
            Assert.True(board[new Position(1, 0, 0)].Match(board[new Position(1, 0, 4)]));
            Assert.True(board[new Position(0, 0, 0)].Match(board[new Position(0, 0, 4)]));
        }

        [Fact]
        public void LayoutProvider_LoadsBothLayoutsAndRefusesAnUnknownName()
        {
            Assert.Equal(new[] { "Pyramid", "Turtle" }, LayoutProvider.Layouts.Select(l => l.Name));
            Assert.All(LayoutProvider.Layouts, l => Assert.Equal(144, l.Positions.Count));
            // The lowercase name still finds the Turtle, and 29 columns means the highest column
            // byte in its file is 28.
            Assert.Equal(29, LayoutProvider.GetLayout("turtle").ColumnCount);
            Assert.Throws<ArgumentOutOfRangeException>(() => LayoutProvider.GetLayout("Dragon"));
        }
    }
}
