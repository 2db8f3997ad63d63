/*
 * Builds the full deal of tiles once, on first request, and keeps it in a static list that every
 * caller shares. The deal has four separate instances of each suit number from 1 to 9 in dots,
 * bamboo and characters, four of each wind and dragon, and one each of seasons and flowers 1 to 4,
 * giving 144 tiles. The Match extension decides whether two tiles may be removed as a pair.
 */
using System.Collections.Generic;

namespace PocketMahjong.Core
{
    /*
     * 
     * Game 1 Dots 9
     * Game 2 Bambus 9
     * Game 3 Chars 9
     * Game 4 Winds 4
     * Game 5 Dragon 3
     * Game 6 Seasons 4
     * Game 7 Flowers 4
     */
    public static class TileSet
    {
        /// <summary>
        /// The same instances are returned on every call, which keeps tile references stable for
        /// callers that use them as dictionary keys.
        /// </summary>
        private static List<Tile> _list;

        public static IEnumerable<Tile> GetAllTiles()
        {
            if (_list == null)
            {
                _list = new List<Tile>();

                for (int i = 1; i <= 4; i++)
                {
                    for (int number = 1; number <= 9; number++)
                    {
                        _list.Add(new Tile(TileKind.Dot, number));
                    }
                }

                for (int i = 1; i <= 4; i++)
                {
                    for (int number = 1; number <= 9; number++)
                    {
                        _list.Add(new Tile(TileKind.Bamboo, number));
                    }
                }

                for (int i = 1; i <= 4; i++)
                {
                    for (int number = 1; number <= 9; number++)
                    {
                        _list.Add(new Tile(TileKind.Character, number));
                    }
                }

                for (int i = 1; i <= 4; i++)
                {
                    for (int number = 1; number <= 4; number++)
                    {
                        _list.Add(new Tile(TileKind.Wind, number));
                    }
                }

                for (int i = 1; i <= 4; i++)
                {
                    for (int number = 1; number <= 3; number++)
                    {
                        _list.Add(new Tile(TileKind.Dragon, number));
                    }
                }

                // Seasons and flowers are single tiles numbered 1 to 4, not four copies of one
                // number.
                for (int i = 1; i <= 4; i++)
                {
                    _list.Add(new Tile(TileKind.Season, i));
                }

                for (int i = 1; i <= 4; i++)
                {
                    _list.Add(new Tile(TileKind.Flower, i));
                }
            }

            return _list;
        }

        public static bool Match(this Tile a, Tile b)
        {
            if (a.Kind == b.Kind)
            {
                // Any season matches any other season, and the same holds for flowers, so Season 1
                // and Season 3 match, while Dot 5 matches only Dot 5 and not Bamboo 5.
                if (a.Kind == TileKind.Season || a.Kind == TileKind.Flower)
                {
                    return true;
                }
                return a.Number == b.Number;
            }
            return false;
        }
    }
}
