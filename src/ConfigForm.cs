using System;
using System.Windows.Forms;

namespace PocketMahjong
{
    /// <summary>
    /// The Tools dialog: chooses the layout, previewed in a LayoutView, and the random deal. Only
    /// OK writes the choice into Config.
    /// </summary>
    public partial class ConfigForm : Form
    {
        public ConfigForm()
        {
            InitializeComponent();

            foreach (Core.Layout layout in LayoutProvider.Layouts)
            {
                _layoutList.Items.Add(layout);
                if (layout.Name == Config.Instance.Layout)
                {
                    _layoutList.SelectedItem = layout;
                }
            }
            _randomCheck.Checked = Config.Instance.IsRandom;
        }

        private void _layoutList_SelectedIndexChanged(object sender, EventArgs e)
        {
            _layoutView.Layout = (Core.Layout)_layoutList.SelectedItem;
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            Config.Instance.Layout = ((Core.Layout)_layoutList.SelectedItem).Name;
            Config.Instance.IsRandom = _randomCheck.Checked;
            Close();
        }
    }
}
