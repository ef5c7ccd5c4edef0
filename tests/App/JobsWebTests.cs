using System;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceManager.UI;
using DeviceManager.UI.modules;
using Xunit;
using static DeviceManager.Tests.App.JobsWindow;

namespace DeviceManager.Tests.App
{
	/// <summary>
	/// The jobs that go over the web, from the main window, with the web servers' stand-in:
	/// web sending through the gateway, the credits poll, Check for updates and the
	/// updater and registration.
	/// </summary>
	[Collection("App")]
	public class JobsWebTests
	{
		/// <summary>Stores the gateway account in the web options, as the web settings dialog does.</summary>
		static void GatewayAccount(string user, string password)
		{
			using (DbConnection conn = DataManager.GetConnection())
			{
				DbCommand cmd = conn.CreateCommand();
				cmd.CommandText = "update WebOptions set UserId = ?, Password = ?";
				foreach (string value in new[] { TemplatWizard.Security.Encrypt(user), TemplatWizard.Security.Encrypt(password) })
				{
					DbParameter parameter = cmd.CreateParameter();
					parameter.Value = value;
					cmd.Parameters.Add(parameter);
				}
				cmd.ExecuteNonQuery();
			}
		}

		static void Queue(string phone, string text)
		{
			var conn = DataManager.GetConnection();
			new DBUtilities().InsertIntoOutbox(4713, phone, text, "Normal", "Job", 1, "Contacts", false, false, "", conn);
			conn.Close();
			DmMainFrame.Event.Set();
		}

		static int Status(string phone)
		{
			return Convert.ToInt32(JobsSendingTests.Outbox(phone).Single()["Status"]);
		}

		[Fact]
		public void WebSendingSpendsACreditTheGatewayWasGiven()
		{
			using (WebStandIn web = new WebStandIn())
			{
				web.Account("webjob", "s3cret", 50);
				GatewayAccount("webjob", "s3cret");
				using (JobsWindow w = new JobsWindow())
				{
					// A trial sends over the web.
					Assert.False(DmMainFrame.SendingOption);
					Queue("+919845190011", "Sent by the gateway");
					Assert.True(WaitFor(() => Status("+919845190011") == 4, 30));
				}
				Assert.Contains(web.Sent(), s => s[0] == "919845190011" && s[3] == "Sent by the gateway");
				Assert.Equal(50 - web.Sent().Length, web.Credits("webjob"));
			}
		}

		[Fact]
		public void WebSendingWithNoCreditsLeftFails()
		{
			using (WebStandIn web = new WebStandIn())
			{
				web.Account("webdry", "s3cret", 0);
				GatewayAccount("webdry", "s3cret");
				using (JobsWindow w = new JobsWindow())
				{
					Queue("+919845190012", "No credit for this");
					Assert.True(WaitFor(() => Status("+919845190012") == 2, 30));
					// The gateway's "no credits" answer is told once in a message box.
					Assert.NotEmpty(w.Boxes);
				}
				Assert.Empty(web.Sent());
			}
		}

		[Fact]
		public void CreditsPollShowsTheGatewaysCreditsOnTheStatusBar()
		{
			using (WebStandIn web = new WebStandIn())
			{
				web.Account("webpoll", "s3cret", 75);
				GatewayAccount("webpoll", "s3cret");
				using (JobsWindow w = new JobsWindow())
				{
					// Messages left in the outbox by other tests may spend some on the way.
					Assert.True(WaitFor(() => Get<Control>(w.Frame, "label1").Text == "Cr : " + web.Credits("webpoll"), 20));
				}
			}
		}

		/// <summary>When the gateway goes away while the program runs, the poll's thread has the window show "Offline".</summary>
		[Fact]
		public void GatewayGoingAwayShowsOffline()
		{
			using (WebStandIn web = new WebStandIn())
			{
				web.Account("webgone", "s3cret", 75);
				GatewayAccount("webgone", "s3cret");
				using (JobsWindow w = new JobsWindow())
				{
					Control offline = Get<Control>(w.Frame, "lnkOffline");
					Assert.False(offline.Visible);
					Get<Process>(web, "process").Kill();
					Assert.True(WaitFor(() => offline.Visible, 20));
					// Made visible on the window's own thread, so it is painted and takes clicks.
					Assert.False(offline.InvokeRequired);
				}
			}
		}

		[Fact]
		public void CheckForUpdatesStartsTheUpdaterAndThenOffersToInstall()
		{
			string config = Path.Combine(Application.StartupPath, "DeviceManager.exe.config");
			string temp = Path.Combine(Application.StartupPath, "temp");
			DateTime begun = DateTime.Now;
			using (WebStandIn web = new WebStandIn())
			{
				try
				{
					using (JobsWindow w = new JobsWindow())
					{
						web.Updates("1.0");
						w.Command("Command0");
						Assert.Contains(w.Boxes, b => b.StartsWith("You are running the latest version"));

						// A version of three parts is compared part by part, and is newer.
						web.Updates("1.0.1");
						w.Reply = "No";
						w.Command("Command0");
						Assert.Contains(w.Boxes, b => b.StartsWith("A Newer Version"));

						web.Updates("1.1", "SMSSetUp.msi", "Setup.Exe", "Setup.Ini");
						w.Reply = "Yes";
						w.Command("Command0");
					}
					// The updater (quameRen.exe beside the program) downloads the files and sets Newversion.
					Assert.True(WaitFor(() => File.ReadAllText(config).Contains("\"Newversion\" value=\"true\""), 60));
					Assert.Equal("update file Setup.Ini", File.ReadAllText(Path.Combine(temp, "Setup.Ini")));
					Assert.Equal(3, Directory.GetFiles(temp).Length);

					using (JobsWindow w = new JobsWindow())
					{
						// The program's next start reads it from DeviceManager.exe.config (under the test host, from the host's).
						DmMainFrame.NewVersion = true;
						w.Reply = "No";
						w.Command("Command0");
						Assert.Contains(w.Boxes, b => b.Contains("would you like to Install"));
					}
				}
				finally
				{
					DmMainFrame.NewVersion = false;
					File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceManager.exe.config"), config, true);
					if (Directory.Exists(temp))
						Directory.Delete(temp, true);
					foreach (Process updater in Process.GetProcessesByName("quameRen").Where(p => p.StartTime >= begun))
						updater.Kill();
				}
			}
		}

		[Fact]
		public void RegistrationIsRefusedAndTheProgramStaysATrial()
		{
			string file = Path.Combine(Application.StartupPath, "Registration.dat");
			using (WebStandIn web = new WebStandIn())
			{
				using (JobsWindow w = new JobsWindow())
				{
					string answer = null;
					WhenShown<RegForm>(f =>
					{
						Get<TextBox>(f, "txtUser").Text = "Asha";
						Get<TextBox>(f, "txtKey").Text = "ABCD-1234";
						Get<Button>(f, "btnRegister").PerformClick();
						answer = Get<Label>(f, "lblMessage").Text;
						f.Close();
						return true;
					});
					w.Command("mnuHelpRegister");
					Assert.Equal("The licence server answered: Failure", answer);
				}
				// RegForm stores nothing; a registration stored all the same is not confirmed either.
				Assert.False(File.Exists(file));
				File.WriteAllLines(file, new[] { "Asha", "ABCD-1234" });
				try
				{
					Assert.True(new DmFlash().version);
				}
				finally
				{
					File.Delete(file);
				}
			}
		}
	}
}
