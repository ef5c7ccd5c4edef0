using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DeviceManager.UI;
using DeviceManager.UI.modules;
using Xunit;
using static DeviceManager.Tests.App.DialogsContactsTests;

namespace DeviceManager.Tests.App
{
	/// <summary>
	/// Greetings and signatures, device and web settings and database backup and
	/// restore, driven through their buttons.
	/// </summary>
	[Collection("App")]
	public class DialogsSettingsTests
	{
		static string[] Texts(string table)
		{
			return DataManager.ExecuteQuery("select * from " + table).Tables[0].Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
		}

		[Fact]
		public void GreetingsAreAddedChangedAndDeletedAndSignaturesKeepTheirOwnTable()
		{
			string text = "Dear friend " + Guid.NewGuid().ToString("N").Substring(0, 6);
			using (DmGreetings form = new DmGreetings(MainFrame(GroupManager.GetGroupId())))
			{
				form.Show();
				ListBox list = Get<ListBox>(form, "lstItems");
				Get<TextBox>(form, "txtItem").Text = text;
				Click(form, "btnAdd");
				Assert.Contains(text, Texts("Greetings"));
				Assert.Contains(text, list.Items.Cast<string>());

				// The same text twice, and the send dialogs' own "None", are refused.
				Get<TextBox>(form, "txtItem").Text = text;
				Click(form, "btnAdd");
				Get<TextBox>(form, "txtItem").Text = "None";
				Click(form, "btnAdd");
				Assert.Single(Texts("Greetings"), t => t == text);
				Assert.DoesNotContain("None", Texts("Greetings"));

				list.SelectedItem = text;
				Get<TextBox>(form, "txtItem").Text = text + "!";
				Click(form, "btnUpdate");
				Assert.Contains(text + "!", Texts("Greetings"));
				Assert.DoesNotContain(text, Texts("Greetings"));

				list.SelectedItem = text + "!";
				Click(form, "btnDelete");
				Assert.DoesNotContain(text + "!", Texts("Greetings"));
			}
			using (Signatures form = new Signatures(MainFrame(GroupManager.GetGroupId())))
			{
				form.Show();
				Get<TextBox>(form, "txtItem").Text = text;
				Click(form, "btnAdd");
			}
			Assert.Contains(text, Texts("Signatures"));
			Assert.DoesNotContain(text, Texts("Greetings"));
		}

		[Fact]
		public void WebSettingsStoreTheAccountEncryptedAndSwitchTheSendingMode()
		{
			bool mode = DmMainFrame.SendingOption;
			try
			{
				using (DmFrmWebAppSettings form = new DmFrmWebAppSettings(MainFrame(GroupManager.GetGroupId())))
				{
					form.Show();
					Get<TextBox>(form, "txtUser").Text = "dlguser";
					Get<TextBox>(form, "txtPassword").Text = "s3cret";
					Get<TextBox>(form, "txtSender").Text = "Shop";
					Get<TextBox>(form, "txtSenderNumber").Text = "98x";
					Click(form, "btnOk");
					Assert.NotEqual(DialogResult.OK, form.DialogResult);

					Get<TextBox>(form, "txtSenderNumber").Text = "+919845000000";
					Get<RadioButton>(form, "rbWeb").Checked = true;
					Click(form, "btnOk");
					Assert.Equal(DialogResult.OK, form.DialogResult);
				}
				DataRow row = DataManager.DisplayWebOptions().Tables[0].Rows[0];
				Assert.Equal("dlguser", TemplatWizard.Security.Decrypt(row[1].ToString()));
				Assert.Equal("s3cret", TemplatWizard.Security.Decrypt(row[2].ToString()));
				Assert.Equal("Shop", row[3].ToString());
				Assert.Equal("+919845000000", row[5].ToString());
				Assert.False(DmMainFrame.SendingOption);
			}
			finally
			{
				DmMainFrame.SendingOption = mode;
			}
		}

		[Fact]
		public void DeviceSettingsAreWrittenToTheConfigAndTheMainWindow()
		{
			string config = Path.Combine(Path.GetTempPath(), "dlg-settings-" + Guid.NewGuid().ToString("N") + ".config");
			File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <appSettings>\n    <add key=\"ComPort\" value=\"COM1\" />\n    <add key=\"BaudRate\" value=\"9600\" />\n    <add key=\"LogFiles\" value=\"Yes\" />\n  </appSettings>\n</configuration>\n");
			DmMainFrame frame = MainFrame(GroupManager.GetGroupId());
			using (DmFrmAppSettings form = new DmFrmAppSettings(frame))
			{
				typeof(DmFrmAppSettings).GetField("strConfigFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, config);
				form.Show();
				Assert.Equal("COM1", Get<ComboBox>(form, "cmbPort").Text);
				Get<ComboBox>(form, "cmbPort").Text = "/tmp/dlg-modem";
				Get<ComboBox>(form, "cmbBaud").Text = "fast";
				Click(form, "btnOk");
				Assert.NotEqual(DialogResult.OK, form.DialogResult);

				Get<ComboBox>(form, "cmbBaud").Text = "115200";
				Get<CheckBox>(form, "chkDuplicates").Checked = false;
				Click(form, "btnOk");
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			DataSet ds = new DataSet();
			ds.ReadXml(config);
			Func<string, string> setting = key => ds.Tables[1].Rows.Cast<DataRow>().Single(r => r[0].ToString() == key)[1].ToString();
			Assert.Equal("/tmp/dlg-modem", setting("ComPort"));
			Assert.Equal("115200", setting("BaudRate"));
			Assert.Equal("No", setting("AllowDuplicates"));
			Assert.Equal("/tmp/dlg-modem", frame.strComPort);
			Assert.Equal("No", frame.strAllowDuplicates);
		}

		[Fact]
		public void BackupIsRestoredOverLaterChanges()
		{
			string backup = Path.Combine(Path.GetTempPath(), "dlg-backup-" + Guid.NewGuid().ToString("N") + ".bak");
			string later = "Added after backup " + Guid.NewGuid().ToString("N").Substring(0, 6);
			using (BackupDatabase.BackupRestoreUtil form = new BackupDatabase.BackupRestoreUtil(MainFrame(GroupManager.GetGroupId())))
			{
				form.Show();
				Get<TextBox>(form, "txtFile").Text = backup;
				Click(form, "btnBackup");
				Assert.True(File.Exists(backup));

				DataManager.ExecuteNonQuery("insert into Greetings (Greeting) values ('" + later + "')");
				Assert.Contains(later, Texts("Greetings"));

				Click(form, "btnRestore");
				Assert.DoesNotContain(later, Texts("Greetings"));

				Get<TextBox>(form, "txtFile").Text = backup + ".missing";
				Click(form, "btnRestore");
				Assert.Contains("does not exist", Get<Label>(form, "lblMessage").Text);
			}
		}
	}
}
