/*
 * An immutable tile value whose kind and number are fixed in the constructor. ToString gives a
 * one-letter code for the kind followed by the number, so Dragon 2 becomes "R2". Equals is not
 * overridden, so tiles compare by reference; deciding whether two tiles form a pair is left to
 * TileSet.Match.
 */
namespace PocketMahjong.Core
{
    public class Tile
    {
        private TileKind _kind;
        private int _number;
        public TileKind Kind
        {
            get { return _kind; }
        }
        public int Number
        {
            get { return _number; }
        }
        public Tile(TileKind kind, int number)
        {
            _kind = kind;
            _number = number;
        }

        public override string ToString()
        {
            string s = "";
            // A kind that is not listed leaves the letter empty, and only the number is shown.
            switch (Kind)
            {
                case TileKind.Bamboo:
                    s = "B";
                    break;
                case TileKind.Character:
                    s = "C";
                    break;
                case TileKind.Dot:
                    s = "D";
                    break;
                case TileKind.Dragon:
                    s = "R";
                    break;
                case TileKind.Flower:
                    s = "F";
                    break;
                case TileKind.Season:
                    s = "S";
                    break;
                case TileKind.Wind:
                    s = "W";
                    break;
            }
            return string.Format("{0}{1}", s, Number);
        }
    }
}
