using System.Linq;
using System.Windows.Forms;
using ALDAREX.Controls;
using Xunit;
using static DeviceManager.Tests.Controls.WinFormsHelp;

namespace DeviceManager.Tests.Controls
{
    [Collection("WinForms")]
    public class AldarexControlsTests
    {
        [Fact]
        public void TextBoxes_RefuseTheKeysTheyFilter()
        {
            var num = new NumericTextBox();
            Assert.False(Refuses(num, '7'));
            Assert.False(Refuses(num, '\b'));
            Assert.True(Refuses(num, 'a'));
            Assert.True(Refuses(num, '.'));

            var dot = new DotTextBox();
            Assert.False(Refuses(dot, '.'));
            Assert.True(Refuses(dot, '-'));
            dot.Text = "1.5";
            Assert.True(Refuses(dot, '.'));
            Assert.False(Refuses(dot, '2'));

            var name = new NameTextBox();
            Assert.False(Refuses(name, 'a'));
            foreach (char c in "\\/:*?\"'<>|")
                Assert.True(Refuses(name, c));
        }

        [Fact]
        public void IPControl_TakesAndGivesBackAnAddress()
        {
            var ip = new IPControl();
            ip.SetIP("192.168.1.20");
            Assert.Equal("192.168.1.20", ip.GetIP());

            // An octet above 255 loses its last digit.
            ip.SetIP("10.0.0.259");
            Assert.Equal("10.0.0.25", ip.GetIP());

            ip.Clear();
            Assert.Equal("0.0.0.0", ip.GetIP());
        }

        [Fact]
        public void SearchListView_FindsTheRowByColumnText()
        {
            var lv = new SearchListView();
            lv.Items.Add("10.0.0.1").SubItems.Add("pump");
            lv.Items.Add("10.0.0.2").SubItems.Add("valve");

            Assert.Equal(1, lv.SearchString("valve", 1));
            Assert.Equal(0, lv.SearchString("10.0.0.1", 0));
            Assert.Equal(-1, lv.SearchString("Valve", 1));
        }

        [Fact]
        public void DirBrowser_ReturnsTheChosenFolder_AndNothingOnCancel()
        {
            var dir = new DirBrowser();

            // The dialog starts at My Computer; the user picks its first folder, the file-system root.
            ClickWhenShown("OK", f => { var tv = f.Controls.OfType<TreeView>().First(); tv.SelectedNode = tv.Nodes[0].Nodes[0]; });
            Assert.Equal(DialogResult.OK, dir.ShowDialog());
            Assert.Equal("/", dir.ReturnPath);

            ClickWhenShown("Cancel");
            Assert.Equal(DialogResult.Cancel, dir.ShowDialog());
            Assert.Equal("", dir.ReturnPath);
        }
    }
}
