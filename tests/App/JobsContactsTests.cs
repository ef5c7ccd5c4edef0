using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DeviceManager.UI;
using DeviceManager.UI.modules;
using Xunit;
using static DeviceManager.Tests.App.JobsWindow;

namespace DeviceManager.Tests.App
{
	/// <summary>
	/// Contacts and groups from the main window: tree selection, menu
	/// command keys, the list's column click.
	/// </summary>
	[Collection("App")]
	public class JobsContactsTests
	{
		internal static string Unique(string name)
		{
			return name + " " + Guid.NewGuid().ToString("N").Substring(0, 6);
		}

		/// <summary>A group under parent (default "All Groups"); its id.</summary>
		internal static int Group(string name, int parent = 0)
		{
			if (parent == 0) parent = GroupManager.GetGroupId();
			Assert.Equal(2, GroupManager.AddNewGroup(name, name, parent));
			return GroupManager.GettingGroupId(name, parent);
		}

		internal static void Contact(int gid, string first, string mobile)
		{
			Assert.Equal(1, PhonebookDataManager.CreatePhoneData2(new PhoneData { intGID = gid, strFName = first, strLName = "Job", strPhone = mobile }));
		}

		static string[] Names(int gid)
		{
			return DataManager.ExecuteQuery("select FirstName from Phonebook where GID = " + gid).Tables[0].Rows.Cast<DataRow>().Select(r => r[0].ToString()).OrderBy(n => n).ToArray();
		}

		static void SelectContacts(JobsWindow w, params string[] first)
		{
			foreach (ListViewItem item in w.List.Items)
				item.Selected = first.Contains(item.SubItems[1].Text);
		}

		[Fact]
		public void GroupSelectionListsItsContactsAndEditUpdatesOne()
		{
			string name = Unique("Job Browse");
			int gid = Group(name);
			Contact(gid, "Anil", "919845110001");
			Contact(gid, "Bina", "919845110002");
			using (JobsWindow w = new JobsWindow())
			{
				w.Select(name);
				Assert.Empty(w.Boxes);
				Assert.Equal(new[] { "Anil", "Bina" }, w.Column(1).OrderBy(n => n).ToArray());
				Assert.Contains("919845110002", w.Column(3));

				// The edit command opens the contact in the dialog; OK stores it and refreshes the list.
				SelectContacts(w, "Bina");
				WhenShown<DmFrmNewPhoneBook>(f =>
				{
					Get<TextBox>(f, "txtFirstName").Text = "Binita";
					Get<Button>(f, "btnOk").PerformClick();
					return true;
				});
				w.Command("mnuFileEditContactEdit");
				Assert.Equal(new[] { "Anil", "Binita" }, Names(gid));
				Assert.Contains("Binita", w.Column(1));
			}
		}

		[Fact]
		public void DeleteCommandRemovesTheSelectedContactsOnly()
		{
			string name = Unique("Job Delete");
			int gid = Group(name);
			Contact(gid, "Chetan", "919845120001");
			Contact(gid, "Deepa", "919845120002");
			Contact(gid, "Esha", "919845120003");
			using (JobsWindow w = new JobsWindow())
			{
				w.Select(name);
				SelectContacts(w, "Chetan", "Esha");
				w.Command("LvDeleteContact");
				Assert.Equal(new[] { "Deepa" }, Names(gid));
			}
		}

		[Fact]
		public void RenameCommandStoresTheEditedLabel()
		{
			string name = Unique("Job Rename");
			int gid = Group(name);
			using (JobsWindow w = new JobsWindow())
			{
				TreeNode node = w.Select(name);
				w.Command("mnuEditRenameGroup");
				Assert.True(node.IsEditing);
				TextBox box = w.Tree.Controls.OfType<TextBox>().Single();
				box.Text = name + "x";
				node.EndEdit(false);
				Assert.Equal(name + "x", GroupManager.GetInsertGroupName(gid));
			}
		}

		[Fact]
		public void DeleteGroupRemovesItsSubGroupsAndContacts()
		{
			string name = Unique("Job DelGroup");
			int gid = Group(name);
			int sub = Group("Juniors", gid);
			Contact(gid, "Farah", "919845130001");
			Contact(sub, "Gopal", "919845130002");
			using (JobsWindow w = new JobsWindow())
			{
				w.Select(name);
				w.Reply = "Yes";
				w.Command("mnuEditDeleteGroup");
				Assert.False(GroupManager.IsGroupExists(name));
				Assert.Null(DataManager.ExecuteScalar("select GID from Groups where GID = " + sub));
				Assert.Empty(Names(gid));
				Assert.Empty(Names(sub));
				Assert.DoesNotContain(w.Tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()), n => n.Text == name);
			}
		}

		[Fact]
		public void MoveToPutsTheSelectedContactsInTheChosenGroup()
		{
			string from = Unique("Job MoveFrom"), to = Unique("Job MoveTo");
			int gidFrom = Group(from), gidTo = Group(to);
			Contact(gidFrom, "Hari", "919845140001");
			Contact(gidFrom, "Indu", "919845140002");
			using (JobsWindow w = new JobsWindow())
			{
				w.Select(from);
				SelectContacts(w, "Indu");
				WhenShown<DmFrmMoveTo>(f =>
				{
					TreeView tree = Get<TreeView>(f, "dataTreeView1");
					tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).First(n => n.Text == to);
					Get<Button>(f, "BtnImport").PerformClick();
					return true;
				});
				// The list's right-click menu opens with nothing on the clipboard.
				Clipboard.Clear();
				Call(w.Frame, "lvDeviceInfo_MouseUp", w.List, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
				Application.DoEvents();
				global::Janus.Windows.UI.CommandBars.UIContextMenu menu = Get<global::Janus.Windows.UI.CommandBars.UIContextMenu>(w.Frame, "lvMnu");
				ContextMenuStrip strip = Get<ContextMenuStrip>(menu, "strip");
				Assert.True(strip != null && strip.Visible);
				strip.Close();
				strip.Items[menu.Commands.FindIndex(c => c != null && c.Key == "contextMoveTo")].PerformClick();
				Application.DoEvents();
				// On OK the tree is built anew, so the old group's list is not left showing.
				Assert.Equal("All Groups", w.Tree.SelectedNode.Text);
			}
			Assert.Equal(new[] { "Hari" }, Names(gidFrom));
			Assert.Equal(new[] { "Indu" }, Names(gidTo));
		}

		[Fact]
		public void CopiedContactsPasteIntoAnotherGroupThroughTheImport()
		{
			string from = Unique("Job Copy"), to = Unique("Job Paste");
			int gidFrom = Group(from), gidTo = Group(to);
			Contact(gidFrom, "Jaya", "919845150001");
			Contact(gidFrom, "Kamal", "919845150002");
			using (JobsWindow w = new JobsWindow())
			{
				w.Select(from);
				w.Command("mnuSelectAll");
				Assert.Equal(2, w.List.SelectedItems.Count);
				w.Command("mnuCopy");
				Assert.Contains("\"Kamal\"", Clipboard.GetText());

				w.Select(to);
				// The paste's columns are the list's headers: the row number, first name, last name, mobile, ...
				WhenShown<DmFrmXML>(f =>
				{
					Get<ComboBox[]>(f, "cmbColumns")[0].SelectedItem = DmFlash.Rm.GetString("CodeNo:Txt29b");
					Get<ComboBox[]>(f, "cmbColumns")[2].SelectedItem = DmFlash.Rm.GetString("CodeNo:Txt29e");
					Get<Button>(f, "btnNext").PerformClick();
					return true;
				});
				WhenShown<DmFrmGroup>(f =>
				{
					TreeView tree = Get<TreeView>(f, "dataTreeView1");
					tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).First(n => n.Text == to);
					Get<Button>(f, "BtnImport").PerformClick();
					return true;
				});
				WhenShown<DmFrmStatus>(f =>
				{
					if (!Get<Button>(f, "btnClose").Enabled) return false;
					Get<Button>(f, "btnClose").PerformClick();
					return true;
				});
				w.Command("mnuPaste");
			}
			Assert.Equal(new[] { "Jaya", "Kamal" }, Names(gidTo));
		}

		[Fact]
		public void ColumnClickSortsTheList()
		{
			string name = Unique("Job Sort");
			int gid = Group(name);
			Contact(gid, "Zoya", "919845160001");
			Contact(gid, "Arun", "919845160002");
			Contact(gid, "Mala", "919845160003");
			using (JobsWindow w = new JobsWindow())
			{
				w.Select(name);
				MethodInfo click = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic);
				click.Invoke(w.List, new object[] { new ColumnClickEventArgs(1) });
				Assert.Equal(new[] { "Arun", "Mala", "Zoya" }, w.Column(1));
				click.Invoke(w.List, new object[] { new ColumnClickEventArgs(1) });
				Assert.Equal(new[] { "Zoya", "Mala", "Arun" }, w.Column(1));
			}
		}

		/// <summary>The toolbar search lists the contacts matching the text in the field chosen in its combo; a phone number with letters gets the code's message; the Search dialog searches all fields.</summary>
		[Fact]
		public void ToolbarSearchFindsContactsByTheChosenField()
		{
			string first = Unique("Seema").Replace(" ", "");
			Contact(Group(Unique("Job Search")), first, "919845230001");
			using (JobsWindow w = new JobsWindow())
			{
				TextBox text = (TextBox)Get<global::Janus.Windows.UI.CommandBars.UICommand>(w.Frame, "mnuTooSearchLabelText").Control;
				ComboBox field = Get<ComboBox>(w.Frame, "cmbSearch");
				Button search = Get<Button>(w.Frame, "btnSearch");
				// The first name field is chosen from the start.
				text.Text = first.ToLower();
				search.PerformClick();
				Assert.Equal(new[] { first }, w.Column(1));

				text.Text = "845230001";
				field.SelectedIndex = 4;
				search.PerformClick();
				Assert.Equal(new[] { first }, w.Column(1));

				text.Text = "98x45";
				field.SelectedIndex = 5;
				search.PerformClick();
				Assert.Equal(DmFlash.Rm.GetString("CodeNo:331"), w.Boxes.Last());

				// The Search command's dialog, in all fields.
				w.List.Items.Clear();
				WhenShown<DmFrmSearch>(f =>
				{
					Get<ComboBox>(f, "cmbCriteria").SelectedItem = "All";
					Get<TextBox>(f, "txtSearch").Text = first.ToLower();
					Get<Button>(f, "btnSearch").PerformClick();
					// A failed search leaves the dialog open with its message.
					if (f.Visible) f.Close();
					return true;
				});
				w.Command("mnuToolSearch");
				Assert.Equal(new[] { first }, w.Column(1));
			}
		}
	}
}
