using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DeviceManager.Tests.Gsm;
using DeviceManager.UI;
using DeviceManager.UI.modules;
using Mono.Data.Sqlite;
using Xunit;
using static DeviceManager.Tests.App.JobsWindow;

namespace DeviceManager.Tests.App
{
	/// <summary>
	/// Connecting the GSM modem in device mode from the settings with its signal, battery,
	/// operator and state on the status bar, the password change and compact and repair, from the
	/// main window.
	/// </summary>
	[Collection("App")]
	public class JobsSettingsTests
	{
		[Fact]
		public void DeviceModeConnectsTheModemAndShowsItsSignalAndState()
		{
			using (ModemStandIn modem = new ModemStandIn("--csq 20 --operator TestNet --battery 70"))
			using (JobsWindow w = new JobsWindow())
			{
				// Unregistered (trial), the program starts in web mode; the settings switch it to the modem.
				Assert.False(DmMainFrame.SendingOption);
				w.Frame.strComPort = modem.Link;
				// The settings dialog switches to the device, which needs no gateway login.
				WhenShown<DmFrmWebAppSettings>(f =>
				{
					Get<TextBox>(f, "txtUser").Text = Get<TextBox>(f, "txtPassword").Text = "";
					Get<RadioButton>(f, "rbDevice").Checked = true;
					Get<Button>(f, "btnOk").PerformClick();
					return true;
				});
				w.Command("mnuCom");
				Assert.True(DmMainFrame.SendingOption);
				Assert.True(w.Frame.device.IsConnected);
				Assert.True(Get<Control>(w.Frame, "pbGreen").Visible);
				Assert.Equal("65%", Get<Control>(w.Frame, "progressBar2").Text);
				Assert.Contains("TestNet", Get<Control>(w.Frame, "label1").Text);
				Assert.Equal(70, Get<ProgressBar>(w.Frame, "progressBar1").Value);

				w.Frame.device.Stop();
				Assert.True(WaitFor(() => Get<Control>(w.Frame, "pbRed").Visible, 10));
				Assert.Equal("0%", Get<Control>(w.Frame, "progressBar2").Text);
			}
		}

		[Fact]
		public void PasswordChangeNeedsTheOldPassword()
		{
			try
			{
				using (JobsWindow w = new JobsWindow())
				{
					// The shipped password is stored as it stands; a changed one as a salted hash,
					// which the next change accepts as the old password.
					string stored = "admin";
					foreach (string old in new[] { "wrong", "admin", "s3cret" })
					{
						Form shown = null;
						bool accepted = false;
						WhenShown<DmFrmChangePassword>(f =>
						{
							shown = f;
							Get<TextBox>(f, "txtOldPwd").Text = old;
							Get<TextBox>(f, "txtNewPwd").Text = Get<TextBox>(f, "txtConfPwd").Text = "s3cret";
							Get<Button>(f, "btnOk").PerformClick();
							accepted = !f.Visible;
							if (f.Visible) Get<Button>(f, "btnCancel").PerformClick();
							return true;
						});
						w.Command("mnuChangePassword");
						Assert.Equal(old != "wrong", accepted);
						Assert.Equal(old != "wrong", stored != DBUtilities.GetPassword());
						stored = DBUtilities.GetPassword();
						Assert.DoesNotContain("s3cret", stored);
						// Left to Mono's finalizer, the dialog that owns its message box would be laid
						// out off the UI thread with its fonts freed, and the process would end. (The
						// test host survives that, so the dialog's disposal is what is checked.)
						Assert.True(shown.IsDisposed);
					}
				}
			}
			finally
			{
				DataManager.UpdatePWD("update authentication set pword='admin' where Id=1");
			}
		}

		[Fact]
		public void CompactAndRepairCompactsTheDatabaseOnceTheProgramHasLetGo()
		{
			string database = Path.Combine(Application.StartupPath, "SMSDB.dat");
			// A greeting written and deleted leaves free pages in the file.
			using (SqliteConnection conn = new SqliteConnection("Data Source=" + database))
			using (SqliteCommand greeting = new SqliteCommand("insert into Greetings values (@g); delete from Greetings where Greeting = @g", conn))
			{
				conn.Open();
				greeting.Parameters.AddWithValue("@g", new string('x', 200000));
				greeting.ExecuteNonQuery();
			}
			long size = new FileInfo(database).Length;
			string[] boxes = null;
			// The command ends the program (Application.Exit), which ends its thread's message loops.
			Thread program = new Thread(() =>
			{
				using (JobsWindow w = new JobsWindow())
				{
					w.Command("mnuCompactandRepairDatabase");
					boxes = w.Boxes.ToArray();
				}
			});
			try
			{
				program.Start();
				program.Join();
				Assert.Equal(new[] { "Are you sure you want to Compact and Repair Database Now" }, boxes);
				Assert.True(WaitFor(() => new FileInfo(database).Length < size, 30));
			}
			finally
			{
				DmMainFrame.ChildThreadClosingFlag = true;
			}
		}
	}
}
