using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Chaliy.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Xunit;

namespace DeviceManager.Tests.Janus
{
	/// <summary>The outside controls' stand-ins, set up the way DeviceManager's designer code sets them up.</summary>
	public class JanusStandInTests
	{
		/// <summary>A manager with a root menu mnuFile holding mnuOpen, a menu bar and a toolbar.</summary>
		class Bars
		{
			public readonly UICommandManager Manager = new UICommandManager();
			public readonly UICommand File = new UICommand("mnuFile");
			public readonly UICommand Open = new UICommand("mnuOpen");
			public readonly UICommand Delete = new UICommand("mnuDelete");
			public readonly UICommand OpenInFile = new UICommand("mnuOpen");
			public readonly UICommand DeleteInFile = new UICommand("mnuDelete");
			public readonly UICommand DeleteOnToolbar = new UICommand("mnuDelete");
			public readonly UICommandBar MenuBar = new UICommandBar();
			public readonly UICommandBar Toolbar = new UICommandBar();

			public Bars()
			{
				Form form = new Form();
				UIRebar top = new UIRebar();
				top.Dock = DockStyle.Top;
				form.Controls.Add(top);
				((ISupportInitialize)Manager).BeginInit();
				File.Text = "File";
				Open.Text = "Open";
				Delete.Text = "Delete";
				File.Commands.AddRange(new UICommand[] { OpenInFile, DeleteInFile });
				Manager.Commands.AddRange(new UICommand[] { File, Open, Delete });
				Manager.ContainerControl = form;
				Manager.TopRebar = top;
				MenuBar.CommandBarType = CommandBarType.MenuBar;
				MenuBar.CommandManager = Manager;
				MenuBar.Commands.AddRange(new UICommand[] { new UICommand("mnuFile") });
				Toolbar.CommandManager = Manager;
				Toolbar.Commands.AddRange(new UICommand[] { DeleteOnToolbar });
				DeleteOnToolbar.Enabled = InheritableBoolean.True;
				Manager.CommandBars.AddRange(new UICommandBar[] { MenuBar, Toolbar });
				((ISupportInitialize)Manager).EndInit();
			}

			public ToolStripItem InFileMenu(int index)
			{
				MenuStrip strip = (MenuStrip)MenuBar.Controls[0];
				return ((ToolStripMenuItem)strip.Items[0]).DropDownItems[index];
			}

			public ToolStripItem OnToolbar(int index)
			{
				return ((ToolStrip)Toolbar.Controls[0]).Items[index];
			}
		}

		[Fact]
		public void MenuClickRaisesCommandClickWithTheKey()
		{
			Bars bars = new Bars();
			string managerKey = null, barKey = null;
			bars.Manager.CommandClick += delegate(object sender, CommandEventArgs e) { managerKey = e.Command.Key; };
			bars.MenuBar.CommandClick += delegate(object sender, CommandEventArgs e) { barKey = e.Command.Key; };

			ToolStripItem open = bars.InFileMenu(0);
			Assert.Equal("Open", open.Text);
			open.PerformClick();

			Assert.Equal("mnuOpen", managerKey);
			Assert.Equal("mnuOpen", barKey);
			Assert.Same(bars.MenuBar.Parent, bars.Manager.TopRebar);
		}

		[Fact]
		public void RootEnabledReachesInstancesLeftAtDefault()
		{
			Bars bars = new Bars();

			bars.Delete.Enabled = InheritableBoolean.False;
			Assert.False(bars.InFileMenu(1).Enabled);
			Assert.True(bars.OnToolbar(0).Enabled);

			bars.Delete.Enabled = InheritableBoolean.True;
			Assert.True(bars.InFileMenu(1).Enabled);

			bars.DeleteInFile.Enabled = InheritableBoolean.False;
			Assert.False(bars.InFileMenu(1).Enabled);
		}

		[Fact]
		public void DockedPanelsTakeTheirSideAndSize()
		{
			Form form = new Form();
			form.ClientSize = new Size(600, 400);
			UIPanelManager manager = new UIPanelManager();
			UIPanel left = new UIPanel();
			UIPanel top = new UIPanel();
			UIPanelInnerContainer inner = new UIPanelInnerContainer();
			((ISupportInitialize)left).BeginInit();
			manager.ContainerControl = form;
			left.Id = Guid.NewGuid();
			top.Id = Guid.NewGuid();
			manager.Panels.Add(left);
			manager.Panels.Add(top);
			manager.BeginPanelInfo();
			manager.AddDockPanelInfo(left.Id, PanelDockStyle.Left, new Size(220, 300), true);
			manager.AddDockPanelInfo(top.Id, PanelDockStyle.Top, new Size(500, 90), true);
			manager.EndPanelInfo();
			left.InnerContainer = inner;
			left.Size = new Size(50, 50);
			left.Text = "Contacts";
			((ISupportInitialize)left).EndInit();
			form.Controls.Add(left);
			form.Controls.Add(top);
			form.PerformLayout();

			Assert.Equal(DockStyle.Left, left.Dock);
			Assert.Equal(220, left.Width);
			Assert.Equal(DockStyle.Top, top.Dock);
			Assert.Equal(90, top.Height);
			Assert.True(inner.Top > 0);
			Assert.Equal(left.ClientSize.Width, inner.Width);
			Assert.Equal(left.ClientSize.Height, inner.Bottom);
		}

		[Fact]
		public void DataTreeViewBuildsTheGroupTree()
		{
			DataSet groups = new DataSet();
			DataTable test = groups.Tables.Add("Test");
			test.Columns.Add("ID");
			test.Columns.Add("Name");
			test.Columns.Add("ParentID");
			test.Rows.Add("1", "All Groups", "0");
			test.Rows.Add("2", "Friends", "1");
			test.Rows.Add("3", "Work", "1");
			test.Rows.Add("4", "Suppliers", "3");
			DataTreeView tree = new DataTreeView();

			tree.DataSource = groups;
			tree.DataMember = "Test";
			tree.IDColumn = "ID";
			tree.NameColumn = "Name";
			tree.ParentIDColumn = "ParentID";
			tree.ValueColumn = "ID";

			TreeNode root = Assert.Single(tree.Nodes.Cast<TreeNode>());
			Assert.Equal("All Groups", root.Text);
			Assert.Equal(new[] { "Friends", "Work" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
			Assert.Equal("Suppliers", root.Nodes[1].Nodes[0].Text);
			Assert.Equal("4", root.Nodes[1].Nodes[0].Tag);
		}
	}
}
