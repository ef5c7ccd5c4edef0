using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Chaliy.Windows.Forms;
using DeviceManager.UI;
using OfficeNavBar;
using Xunit;

namespace DeviceManager.Tests.App
{
	/// <summary>
	/// The program's start, the module switch from the nav bar and the exit, on
	/// the main window built as Main builds it.
	/// </summary>
	[Collection("App")]
	public class MainFrameTests
	{
		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		/// <summary>Presses the nav bar's item (items are stacked from the bottom, 30 pixels each).</summary>
		static void Press(OfficeNavBarArea nav, int item)
		{
			nav.Refresh();
			MethodInfo onMouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
			onMouseDown.Invoke(nav, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, nav.Height - (item + 1) * 30 + 10, 0) });
			Application.DoEvents();
		}

		[Fact]
		public void StartsOnContactsSwitchesModulesAndCloses()
		{
			DmFlash splash = new DmFlash();
			Assert.True(splash.version);
			Assert.Equal("CodeNo:Txt221", DmFlash.Rm.GetString("CodeNo:Txt221"));
			splash.Show();
			DmMainFrame frame = new DmMainFrame(splash);
			frame.Show();
			Application.DoEvents();

			OfficeNavBarArea nav = Field<OfficeNavBarArea>(frame, "officeNavBarAreaTree");
			Assert.Equal("Contacts", nav.Tag);
			DataTreeView groups = Assert.IsType<DataTreeView>(frame.pnlTopGroups.Controls[0]);
			Assert.Equal("All Groups", groups.Nodes[0].Text);
			Assert.True(frame.lvDeviceInfo.Visible);
			Assert.NotNull(Field<object>(frame, "ObjOutBox"));

			string[] modules = { "Calendar", "Schedules", "SmsMessages", "Contacts", "Templates" };
			for (int i = modules.Length - 1; i >= 0; i--)
			{
				Press(nav, i);
				Assert.Equal(modules[i], nav.Tag);
			}
			Assert.False(frame.lvDeviceInfo.Visible);
			Assert.True(Field<Control>(frame, "axWebBrowser1").Visible);

			Press(nav, 2);
			Assert.Equal(3, ((TreeView)frame.pnlTopGroups.Controls[0]).Nodes.Count);
			Press(nav, 3);
			Assert.IsType<DataTreeView>(frame.pnlTopGroups.Controls[0]);
			Assert.True(frame.lvDeviceInfo.Visible);

			frame.Close();
			Application.DoEvents();
			Assert.False(DmMainFrame.AutoResetEventFlag);
			Assert.True(frame.IsDisposed || !frame.Visible);
		}
	}
}
