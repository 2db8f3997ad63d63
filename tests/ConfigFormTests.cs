/*
 * Checks that the Tools dialog changes Config only when OK is pressed. Each test gets a new shown
 * ConfigForm, and Dispose puts Config back to Turtle and a deal that can be cleared, so the next
 * form again opens with Turtle selected.
 */
using System.Linq;
using System.Windows.Forms;
using PocketMahjong.Core;
using Xunit;

namespace PocketMahjong.Tests
{
    /// <summary>
    /// The Tools dialog writes its choice into Config on OK alone.
    /// </summary>
    public class ConfigFormTests : System.IDisposable
    {
        private readonly ConfigForm _form = new ConfigForm();

        public ConfigFormTests()
        {
            // PerformClick raises Click only on a button that can be selected, which needs the
            // form to be shown.
            _form.Show();
        }

        public void Dispose()
        {
            Config.Instance.Layout = "Turtle";
            Config.Instance.IsRandom = false;
        }

        private void ChoosePyramidAndRandom()
        {
            ListBox list = _form.Controls.OfType<ListBox>().Single();
            // Depends on Dispose having reset Config.Instance.Layout after the previous test.
            Assert.Equal("Turtle", ((Layout)list.SelectedItem).Name);
            list.SelectedItem = list.Items.Cast<Layout>().Single(l => l.Name == "Pyramid");
            _form.Controls.OfType<CheckBox>().Single().Checked = true;
        }

        [Fact]
        public void Ok_WritesTheChoiceIntoConfig()
        {
            ChoosePyramidAndRandom();
            ((Button)_form.AcceptButton).PerformClick();
            Assert.Equal("Pyramid", Config.Instance.Layout);
            Assert.True(Config.Instance.IsRandom);
        }

        [Fact]
        public void Close_LeavesConfigAsItWas()
        {
            ChoosePyramidAndRandom();
            // Closing does not go through _okButton_Click, so the choice made in the dialog is
            // dropped.
            _form.Close();
            Assert.Equal("Turtle", Config.Instance.Layout);
            Assert.False(Config.Instance.IsRandom);
        }
    }
}
