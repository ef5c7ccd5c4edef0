using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DeviceManager.UI;
using DeviceManager.UI.modules;
using Xunit;

namespace DeviceManager.Tests.App
{
	/// <summary>
	/// The contact, group, search and import dialogs, driven through
	/// their buttons. The main window is a bare DmMainFrame holding only the fields the dialogs
	/// read: the groups tree in pnlTopGroups, the contacts list and the import DataSets (the CSV
	/// import runs on the main window, whose tree it rebuilds).
	/// </summary>
	[Collection("App")]
	public class DialogsContactsTests
	{
		internal static DmMainFrame MainFrame(int selectedGid)
		{
			DmMainFrame frame = (DmMainFrame)FormatterServices.GetUninitializedObject(typeof(DmMainFrame));
			GC.SuppressFinalize(frame);
			frame.pnlTopGroups = new Panel();
			TreeView tree = new TreeView();
			TreeNode node = new TreeNode(GroupManager.GetInsertGroupName(selectedGid)) { Tag = selectedGid };
			tree.Nodes.Add(node);
			tree.SelectedNode = node;
			frame.pnlTopGroups.Controls.Add(tree);
			frame.DsPaste = new DataSet();
			frame.DsImport = new DataSet();
			return frame;
		}

		internal static T Get<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (f != null) return (T)f.GetValue(o);
			}
			throw new MissingFieldException(name);
		}

		internal static void Click(object form, string button)
		{
			Get<Button>(form, button).PerformClick();
		}

		/// <summary>A new group under "All Groups" with a name unique to this run.</summary>
		internal static int NewGroup(string name)
		{
			name += " " + Guid.NewGuid().ToString("N").Substring(0, 6);
			int root = GroupManager.GetGroupId();
			Assert.Equal(2, GroupManager.AddNewGroup(name, name, root));
			return GroupManager.GettingGroupId(name, root);
		}

		static DataRow[] Contacts(int gid)
		{
			return DataManager.ExecuteQuery("select * from Phonebook where GID = " + gid).Tables[0].Rows.Cast<DataRow>().ToArray();
		}

		/// <summary>Once a modal dialog of the given type is visible, runs act on it (until it returns true).</summary>
		static void WhenShown<T>(Func<T, bool> act) where T : Form
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				foreach (T f in Application.OpenForms.OfType<T>().Where(x => x.Visible).ToArray())
				{
					if (act(f))
					{
						timer.Stop();
						return;
					}
				}
			};
			timer.Start();
		}

		static Control[] All(Control c)
		{
			return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))).ToArray();
		}

		/// <summary>Answers the next save dialog with the given file name.</summary>
		static void SaveAs(string file)
		{
			WhenShown<Form>(f =>
			{
				if (f.GetType().Name != "DialogForm") return false;
				All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
				All(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
				return true;
			});
		}

		[Fact]
		public void ContactIsAddedToTheSelectedGroupCheckedAndEdited()
		{
			int gid = NewGroup("Dlg Friends");
			DmMainFrame frame = MainFrame(gid);
			frame.strAllowDuplicates = "No";
			string mobile = "91984" + DateTime.Now.Ticks.ToString().Substring(10);

			using (DmFrmNewPhoneBook form = new DmFrmNewPhoneBook(frame))
			{
				form.Show();
				Get<TextBox>(form, "txtMobile").Text = mobile;
				Click(form, "btnOk");
				Assert.NotEqual("", Get<Label>(form, "lblMessage").Text);
				Get<TextBox>(form, "txtFirstName").Text = "Asha";
				Get<TextBox>(form, "txtMobile").Text = "98a45";
				Click(form, "btnOk");
				Assert.NotEqual(DialogResult.OK, form.DialogResult);
				Assert.Empty(Contacts(gid));

				Get<TextBox>(form, "txtMobile").Text = mobile;
				Get<TextBox>(form, "txtCity").Text = "Pune";
				Click(form, "btnOk");
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			DataRow row = Contacts(gid).Single();
			Assert.Equal("Asha", row["FirstName"].ToString());
			Assert.Equal(mobile, row["Mobileno"].ToString());

			// With AllowDuplicates "No" the same mobile number is refused.
			using (DmFrmNewPhoneBook form = new DmFrmNewPhoneBook(frame))
			{
				form.Show();
				Get<TextBox>(form, "txtFirstName").Text = "Ravi";
				Get<TextBox>(form, "txtMobile").Text = mobile;
				Click(form, "btnOk");
				Assert.Contains("already", Get<Label>(form, "lblMessage").Text);
			}
			Assert.Single(Contacts(gid));

			using (DmFrmNewPhoneBook form = new DmFrmNewPhoneBook(frame, row["PBID"].ToString(), true))
			{
				form.Show();
				Assert.Equal("Pune", Get<TextBox>(form, "txtCity").Text);
				Get<TextBox>(form, "txtCity").Text = "Mumbai";
				Click(form, "btnOk");
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			Assert.Equal("Mumbai", Contacts(gid).Single()["City"].ToString());
		}

		[Fact]
		public void RootGroupAndSubGroupAreAddedUnderTheirParentsAndPicked()
		{
			int root = GroupManager.GetGroupId();
			string name = "Dlg Club " + Guid.NewGuid().ToString("N").Substring(0, 6);
			DmMainFrame frame = MainFrame(root);
			using (DmFrmNewGroup form = new DmFrmNewGroup(frame, true, true))
			{
				form.Show();
				Get<TextBox>(form, "txtName").Text = name;
				Click(form, "btnOk");
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			int gid = GroupManager.GettingGroupId(name, root);
			Assert.NotEqual(0, gid);
			using (DmFrmNewGroup form = new DmFrmNewGroup(frame, true, true))
			{
				form.Show();
				Get<TextBox>(form, "txtName").Text = name.ToUpper();
				Click(form, "btnOk");
				Assert.Contains("already", Get<Label>(form, "lblMessage").Text);
			}

			frame = MainFrame(gid);
			using (DmFrmNewGroup form = new DmFrmNewGroup(frame, true, true, true))
			{
				form.Show();
				Get<TextBox>(form, "txtName").Text = "Juniors";
				Click(form, "btnOk");
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			int sub = GroupManager.GettingGroupId("Juniors", gid);
			Assert.NotEqual(0, sub);

			// The send dialog's group picker gives the sub-group with its parent.
			using (SelectGroup picker = new SelectGroup())
			{
				picker.Show();
				TreeView tree = Get<TreeView>(picker, "dataTreeView1");
				tree.SelectedNode = Find(tree.Nodes, "Juniors", sub);
				Click(picker, "btnOk");
				Assert.Equal(DialogResult.OK, picker.DialogResult);
				Assert.Equal("Juniors", picker.GroupName);
				Assert.Equal(sub, picker.NodeId);
				Assert.Equal(gid, picker.ParentId);
			}
		}

		static TreeNode Find(TreeNodeCollection nodes, string text, int tag)
		{
			foreach (TreeNode n in nodes)
			{
				if (n.Text == text && Convert.ToInt32(n.Tag) == tag) return n;
				TreeNode found = Find(n.Nodes, text, tag);
				if (found != null) return found;
			}
			return null;
		}

		[Fact]
		public void SearchShowsTheMatchingContactsInTheMainList()
		{
			int gid = NewGroup("Dlg Search");
			string last = "Zq" + Guid.NewGuid().ToString("N").Substring(0, 8);
			PhoneData data = new PhoneData { intGID = gid, strFName = "Meera", strLName = last, strPhone = "919845009901" };
			Assert.Equal(1, PhonebookDataManager.CreatePhoneData2(data));
			DmMainFrame frame = MainFrame(gid);
			frame.lvDeviceInfo = new DeviceManager.Controls.DmSortListView();
			frame.entities = new DmEntities(frame);

			using (DmFrmSearch form = new DmFrmSearch(frame))
			{
				form.Show();
				ComboBox criteria = Get<ComboBox>(form, "cmbCriteria");
				criteria.SelectedItem = "Mobileno";
				Get<TextBox>(form, "txtSearch").Text = "98x";
				Click(form, "btnSearch");
				Assert.NotEqual("", Get<Label>(form, "lblMessage").Text);

				criteria.SelectedItem = "LastName";
				Get<TextBox>(form, "txtSearch").Text = last.Substring(0, 6);
				Click(form, "btnSearch");
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			ListViewItem item = frame.lvDeviceInfo.Items.Cast<ListViewItem>().Single();
			Assert.Equal("Meera", item.SubItems[1].Text);
		}

		[Fact]
		public void CsvContactsAreMappedAndImportedIntoTheChosenGroup()
		{
			string file = Path.Combine(Path.GetTempPath(), "dlg-import-" + Guid.NewGuid().ToString("N") + ".csv");
			File.WriteAllText(file, "\"first name\",LastName,Mobile\r\n\"Kiran\",\"Rao, Jr\",919845007701\r\n,NoName,919845007702\r\nRavi,NoMobile,\r\nLata,Iyer,919845007703\r\n");
			int gid;
			using (JobsWindow w = new JobsWindow())
			using (DmFrmXML form = new DmFrmXML(w.Frame, file))
			{
				gid = NewGroup("Dlg Import");
				form.Show();
				// LastName matches its field by name; the other two are chosen.
				Assert.Equal("LastName", Get<ComboBox[]>(form, "cmbColumns")[1].Text);
				ComboBox[] columns = Get<ComboBox[]>(form, "cmbColumns");
				columns[0].SelectedItem = "first name";
				columns[2].SelectedItem = "Mobile";

				WhenShown<DmFrmGroup>(group =>
				{
					TreeView tree = Get<TreeView>(group, "dataTreeView1");
					tree.SelectedNode = Find(tree.Nodes, GroupManager.GetInsertGroupName(gid), gid);
					Click(group, "BtnImport");
					return true;
				});
				string counts = null;
				string[] log = null;
				WhenShown<DmFrmStatus>(status =>
				{
					if (!Get<Button>(status, "btnClose").Enabled) return false;
					counts = Get<Label>(status, "lblCounts").Text;
					log = Get<ListBox>(status, "lstLog").Items.Cast<string>().ToArray();
					Click(status, "btnClose");
					return true;
				});
				Click(form, "btnNext");
				Assert.Equal(DialogResult.OK, form.DialogResult);
				Assert.Contains("imported 2,", counts);
				Assert.Equal(new[] { "Row 2: not imported (Invalid Name)", "Row 3: not imported (Invalid Mobile No)" }, log);
				// The main window's tree is rebuilt when the import ends.
				Assert.NotNull(w.Select(GroupManager.GetInsertGroupName(gid)));
			}
			DataRow[] rows = Contacts(gid).OrderBy(r => r["FirstName"].ToString()).ToArray();
			Assert.Equal(new[] { "Kiran", "Lata" }, rows.Select(r => r["FirstName"].ToString()).ToArray());
			Assert.Equal("Rao, Jr", rows[0]["LastName"].ToString());
			Assert.Equal("919845007703", rows[1]["Mobileno"].ToString());
		}

		[Fact]
		public void TheSelectedGroupIsExportedToTheCsvFileChosen()
		{
			int gid = NewGroup("Dlg Export");
			PhoneData data = new PhoneData { intGID = gid, strFName = "Nina", strLName = "Das", strPhone = "919845006601" };
			Assert.Equal(1, PhonebookDataManager.CreatePhoneData2(data));
			DmMainFrame frame = MainFrame(gid);
			frame.fileNormalOps = new DmFileNormalOps(frame);
			string file = Path.Combine(Path.GetTempPath(), "dlg-export-" + Guid.NewGuid().ToString("N") + ".csv");

			using (DmFrmExportOption form = new DmFrmExportOption(frame, "CSV"))
			{
				form.Show();
				Get<RadioButton>(form, "rbGroup").Checked = true;
				SaveAs(file);
				Click(form, "btnOk");
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			string[] lines = File.ReadAllLines(file);
			Assert.Equal(2, lines.Length);
			Assert.StartsWith("\"" + GroupManager.GetInsertGroupName(gid) + "\",\"Nina\",\"Das\"", lines[1]);
		}
	}
}
