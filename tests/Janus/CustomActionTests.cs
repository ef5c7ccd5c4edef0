using System;
using System.Collections;
using System.Configuration.Install;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CustomAction;
using Xunit;

namespace DeviceManager.Tests.Janus
{
	/// <summary>The dialog's Cancel calls Application.Exit, which closes every open form: run alone.</summary>
	[CollectionDefinition("Installer", DisableParallelization = true)]
	public class InstallerCollection
	{
	}

	/// <summary>CustomAction's DefaultTemplates called as the installer calls it, answered through its dialog.</summary>
	[Collection("Installer")]
	public class CustomActionTests
	{
		/// <summary>CustomAction's Templates.xml, which the test project copies to CustomAction/ in its output.</summary>
		static string ShippedTemplates()
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CustomAction", "Templates.xml");
		}

		/// <summary>
		/// Install then Commit, from a parent installer whose context names the assembly path in a
		/// folder holding the shipped Templates.xml, on a thread of its own (the dialog's Cancel
		/// ends that thread's message loops). Returns the rewritten file and how often the dialog showed.
		/// </summary>
		static DataSet Install(Action<Form> answer, out int shown)
		{
			string dir = Path.Combine(Path.GetTempPath(), "customaction-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.Copy(ShippedTemplates(), Path.Combine(dir, "Templates.xml"));
			int dialogs = 0;
			Exception failure = null;
			Thread installer = new Thread(delegate()
			{
				try
				{
					Installer parent = new Installer();
					parent.Context = new InstallContext();
					parent.Context.Parameters["assemblypath"] = dir + "\\CustomAction.exe";
					DefaultTemplates action = new DefaultTemplates();
					parent.Installers.Add(action);
					System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
					timer.Interval = 100;
					timer.Tick += delegate
					{
						Form dialog = Application.OpenForms.OfType<DmFrmCustomTemplates>().FirstOrDefault(f => f.Visible);
						if (dialog == null)
							return;
						dialogs++;
						answer(dialog);
					};
					timer.Start();
					IDictionary state = new Hashtable();
					action.Install(state);
					action.Commit(state);
					timer.Stop();
				}
				catch (Exception e)
				{
					failure = e;
				}
			});
			installer.SetApartmentState(ApartmentState.STA);
			installer.Start();
			Assert.True(installer.Join(60000), "the installer did not finish");
			Assert.Null(failure);
			shown = dialogs;
			DataSet written = new DataSet();
			written.ReadXml(Path.Combine(dir, "Templates.xml"));
			Directory.Delete(dir, true);
			return written;
		}

		static void Untick(Form dialog, string checkBox)
		{
			((CheckBox)dialog.Controls.Find(checkBox, true)[0]).Checked = false;
		}

		static void Press(Form dialog, string button)
		{
			((Button)dialog.Controls.Find(button, true)[0]).PerformClick();
		}

		[Fact]
		public void NextKeepsTheTickedSectorsWithFullPaths()
		{
			int shown;
			DataSet written = Install(delegate(Form dialog)
			{
				Untick(dialog, "chkBoxServiceSector");
				Untick(dialog, "chkBoxEducational");
				Press(dialog, "btnCustomTemplates");
			}, out shown);

			string folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + "\\SMS Merge Templates\\";
			string[] kept = written.Tables[0].Rows.Cast<DataRow>().Select(r => r["DataBase"].ToString()).ToArray();
			Assert.Equal(1, shown);
			Assert.Equal(9, kept.Length);
			Assert.All(kept, path => Assert.StartsWith(folder, path));
			Assert.DoesNotContain(folder + "Service Sector Standard Template.xls", kept);
			Assert.DoesNotContain(folder + "School Standard Templates.xls", kept);
			Assert.Contains(folder + "Jewellery  Standard Template.xls", kept);
			Assert.True(written.Tables[0].Columns.Contains("PickedUpQuery"));
		}

		[Fact]
		public void CancelKeepsNoTemplates()
		{
			int shown;
			DataSet written = Install(delegate(Form dialog) { Press(dialog, "btnCancel"); }, out shown);

			Assert.Equal(1, shown);
			Assert.True(written.Tables.Count == 0 || written.Tables[0].Rows.Count == 0);
		}
	}
}
