using System.Windows.Forms;

namespace PocketMahjong
{
    /// <summary>
    /// The Help dialog: the game's name and how to play.
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
        }
    }
}
