namespace PocketMahjong.Core
{
    /// <summary>
    /// Two free tiles that match and can be removed together.
    /// </summary>
    public class Pair
    {
        private Position _position1;
        private Position _position2;

        public Position Position1
        {
            get { return _position1; }
        }
        public Position Position2
        {
            get { return _position2; }
        }

        public Pair(Position position1, Position position2)
        {
            _position1 = position1;
            _position2 = position2;
        }
    }
}
