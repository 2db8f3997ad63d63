/*
 * The main window builds a toolbar from pairs of tag and image, places a BoardView that fills the
 * form, and starts the first game. A button click is dispatched by reflection: the button's tag
 * plus "Click" names a private instance method, so the tag "Undo" calls UndoClick. A tag with no
 * matching method is ignored without error, so a tag and its handler must be renamed together.
 */
using System.Drawing;
using System.Windows.Forms;
using PocketMahjong.Core;
using System.Reflection;

namespace PocketMahjong
{
    public partial class MainForm : Form
    {
        private BoardView _view;
        private ImageList _images;

        public MainForm()
        {
            InitializeComponent();

            CreateMenu();

            _view = new BoardView();
            _view.Dock = DockStyle.Fill;
            _view.Parent = this;
            _view.Controller.StartNewGame();
        }

        private void CreateMenu()
        {
            _images = new ImageList();
            _images.ImageSize = new Size(32, 32);
            _toolBar.ImageList = _images;
            AddButton("Exit", Properties.Resources.cancel);
            AddButton("Tools", Properties.Resources.tools);
            // A null tag adds a separator, which has no image and no handler.
            AddButton(null, null);
            AddButton("New", Properties.Resources._new);
            AddButton("Restart", Properties.Resources.restart);
            AddButton(null, null);
            AddButton("Undo", Properties.Resources.undo);
            AddButton("Hint", Properties.Resources.find);
            AddButton(null, null);
            AddButton("Help", Properties.Resources.help);
        }

        private void AddButton(string tag, Bitmap bitmap)
        {
            ToolBarButton button = new ToolBarButton();
            if (tag != null)
            {
                button.Tag = tag;
                // The index is taken as the image count before the add, so it points at the image
                // added on the next line.
                button.ImageIndex = _images.Images.Count;
                _images.Images.Add(bitmap);
            }
            else
            {
                button.Style = ToolBarButtonStyle.Separator;
            }
            _toolBar.Buttons.Add(button);
        }

        private void ExitClick()
        {
            Close();
        }

        private void NewClick()
        {
            _view.Controller.StartNewGame();
        }

        private void RestartClick()
        {
            _view.Controller.Restart();
        }

        private void UndoClick()
        {
            _view.Controller.Undo();
        }

        private void HintClick()
        {
            _view.Controller.ShowHint();
        }

        private void ToolsClick()
        {
            // The settings are read before the dialog opens, so a new game starts only if the
            // layout or the random mode changed.
            string layout = Config.Instance.Layout;
            bool isRandom = Config.Instance.IsRandom;
            ConfigForm form = new ConfigForm();
            form.ShowDialog();
            form.Dispose();
            if (layout != Config.Instance.Layout || isRandom != Config.Instance.IsRandom)
            {
                _view.Controller.StartNewGame();
            }
        }

        private void HelpClick()
        {
            AboutForm form = new AboutForm();
            form.ShowDialog();
            form.Dispose();
        }

        private void _toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // A separator's null tag yields just "Click", which finds no method, so nothing
            // happens.
            string methodName = e.Button.Tag + "Click";
            // NonPublic with Instance finds only the private instance handlers; a public method
            // with a matching name would not be found.
            MethodInfo mi = GetType().GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Instance);
            if (mi != null)
            {
                mi.Invoke(this, null);
            }
        }
    }
}
