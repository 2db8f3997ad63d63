namespace PocketMahjong
{
    /// <summary>
    /// The game's settings, kept in memory for the life of the process.
    /// </summary>
    public class Config
    {
        private static Config _instance = new Config();
        private string _layout = "Turtle";
        private bool _isRandom;

        public static Config Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The name of the layout, as LayoutProvider.GetLayout takes it.
        /// </summary>
        public string Layout
        {
            get { return _layout; }
            set { _layout = value; }
        }

        /// <summary>
        /// True deals at random, false deals a board that can be cleared.
        /// </summary>
        public bool IsRandom
        {
            get { return _isRandom; }
            set { _isRandom = value; }
        }
    }
}
