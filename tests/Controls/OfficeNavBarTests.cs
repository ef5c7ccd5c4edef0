using System.Windows.Forms;
using OfficeNavBar;
using Xunit;
using static DeviceManager.Tests.Controls.WinFormsHelp;

namespace DeviceManager.Tests.Controls
{
    [Collection("WinForms")]
    public class OfficeNavBarTests
    {
        [Fact]
        public void NavBar_RaisesNavBarItemClickForTheItemPressed()
        {
            var form = new Form();
            var bar = new OfficeNavBarArea { NavBarItems = new NavBarCollection() };
            bar.NavBarItems.AddNavBarItem("Contacts");
            bar.NavBarItems.AddNavBarItem("Templates");
            form.Controls.Add(bar);
            form.Show();
            bar.Refresh();                          // item rectangles are laid out by painting
            object clicked = null;
            bar.NavBarItemClick += (s, e) => clicked = s;

            // Items stack from the bottom, 30 pixels each: item 1 is the second from the bottom.
            Raise(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 50, bar.Height - 45, 0));
            Assert.Equal("Templates", ((NavBarItem)clicked).Text);

            clicked = null;
            Raise(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 50, 5, 0));
            Assert.Null(clicked);
            form.Close();
        }
    }
}
