using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceManager.UI.modules;
using Xunit;
using static DeviceManager.Tests.App.JobsContactsTests;
using static DeviceManager.Tests.App.JobsWindow;

namespace DeviceManager.Tests.App
{
	/// <summary>Templates from the main window: a template's rows, exported, and its deletion.</summary>
	[Collection("App")]
	public class JobsTemplatesTests
	{
		/// <summary>
		/// A template (as the wizard adds it to Templates.xml) over an Access database (an SQLite
		/// file for the OleDb stand-in) holding a copy of the group's contacts; its name.
		/// </summary>
		internal static string AccessTemplate(int gid)
		{
			string mdb = Path.Combine(Path.GetTempPath(), "job-template-" + gid + ".mdb");
			File.Copy(Path.Combine(Application.StartupPath, "SMSDB.dat"), mdb, true);
			string name = Unique("Fees");
			DataSet templates = TemplateManager.GetTemplates();
			templates.Tables[0].Rows.Add(name, "MsAccess", mdb, "", "", "", "True", "", "select FirstName, Mobileno from Phonebook where GID = " + gid,
				"Mobileno", "FirstName", "", "Fees due", "False", "", "", "", "", "False", "False", "");
			templates.WriteXml(Path.Combine(Application.StartupPath, "Templates.xml"), XmlWriteMode.WriteSchema);
			return name;
		}

		[Fact]
		public void TemplateRowsAreListedFromItsAccessSourceAndTheTemplateIsDeleted()
		{
			int gid = Group(Unique("Job Template"));
			Contact(gid, "Lalit", "919845170001");
			Contact(gid, "Meena", "919845170002");
			string file = Path.Combine(Application.StartupPath, "Templates.xml");
			string shipped = File.ReadAllText(file);
			string name = AccessTemplate(gid);
			try
			{
				using (JobsWindow w = new JobsWindow())
				{
					w.Module("Templates");
					w.Select(name);
					string[] cells = w.List.Items.Cast<ListViewItem>().SelectMany(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>()).Select(s => s.Text).ToArray();
					Assert.Equal(2, w.List.Items.Count);
					Assert.Contains("Meena", cells);
					Assert.Contains("919845170001", cells);

					// The listed rows are exported to the CSV file chosen.
					string csv = Path.Combine(Path.GetTempPath(), "job-template-" + gid + ".csv");
					SaveAs(csv);
					w.Command("mnuFileExportToCSV");
					string[] lines = File.ReadAllLines(csv);
					Assert.Equal("FirstName\tMobileno", lines[0]);
					Assert.Equal(3, lines.Length);
					Assert.Contains("Meena", lines[2]);

					w.Command("mnuDeleteTemplate");
					Assert.DoesNotContain(w.Tree.Nodes.Cast<TreeNode>(), n => n.Text == name);
				}
				DataSet left = TemplateManager.GetTemplates();
				Assert.DoesNotContain(left.Tables.Cast<DataTable>().SelectMany(t => t.Rows.Cast<DataRow>()), r => r["Template"].ToString() == name);
			}
			finally
			{
				File.WriteAllText(file, shipped);
			}
		}
	}
}
