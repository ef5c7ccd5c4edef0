using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceManager.UI;
using DeviceManager.UI.modules;
using Xunit;
using static DeviceManager.Tests.App.JobsWindow;

namespace DeviceManager.Tests.App
{
	/// <summary>The SMS logs window and the import/export logs window from the main window: list and delete.</summary>
	[Collection("App")]
	public class JobsLogsTests
	{
		[Fact]
		public void LogsWindowsListTheirFolderAndDeleteTheChosenLog()
		{
			string sms = Path.Combine(Application.StartupPath, "Logs", "sms"), import = Path.Combine(Application.StartupPath, "Logs", "import");
			Directory.CreateDirectory(sms);
			Directory.CreateDirectory(import);
			string name = "Job " + Guid.NewGuid().ToString("N").Substring(0, 6) + ".log";
			File.WriteAllText(Path.Combine(sms, name), "Total SMS\t\t: 1\r\n");
			File.WriteAllText(Path.Combine(import, name), "Record 1 imported\r\n");
			using (JobsWindow w = new JobsWindow())
			{
				string[] before = null, after = null;
				WhenShown<DmFrmLogs>(f =>
				{
					ListView list = Get<ListView>(f, "lstViewImpExp");
					before = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
					foreach (ListViewItem item in list.Items)
						item.Selected = item.Text == name;
					Get<Button>(f, "btnDelete").PerformClick();
					after = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
					Get<Button>(f, "btnCancel").PerformClick();
					return true;
				});
				w.Command("mnuViewLogsSMS");
				Assert.Contains(name, before);
				Assert.DoesNotContain(name, after);
				Assert.False(File.Exists(Path.Combine(sms, name)));

				string[] listed = null;
				WhenShown<DmFrmLogs>(f =>
				{
					listed = Get<ListView>(f, "lstViewImpExp").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
					Get<Button>(f, "btnCancel").PerformClick();
					return true;
				});
				w.Command("mnuViewLogsImpExp");
				Assert.Contains(name, listed);
			}
			File.Delete(Path.Combine(import, name));
		}

		/// <summary>A mini log line is shown and, with the disk's free space checked, saved to the day's file.</summary>
		[Fact]
		public void MiniLogShowsAndSavesALine()
		{
			string line = "Mini " + Guid.NewGuid().ToString("N");
			// MONO_IOMAP maps c:\SmsLog when a file is opened, not when the folder is made.
			Directory.CreateDirectory("c:/SmsLog");
			using (JobsWindow w = new JobsWindow())
			{
				w.Frame.tabMiniLog.AddMessage(line);
				Assert.Contains(line, Get<ListBox>(w.Frame.tabMiniLog, "lbMsgs").Items.Cast<string>());
			}
			string file = string.Format(@"c:\SmsLog{0}MiniLog_{1:yyyy-MM-dd}.txt", Path.DirectorySeparatorChar, DateTime.Now);
			Assert.Contains(line, File.ReadAllLines(file));
		}

		/// <summary>The log timer's tick writes a finished group's summary to the day's SMS log, named with the month's text.</summary>
		[Fact]
		public void LogTimerWritesTheDaysSmsLog()
		{
			string text = "Logged " + Guid.NewGuid().ToString("N");
			DataManager.ExecuteNonQuery("insert into Outbox(Id, PhoneNo, Message, TemplateName, Status) values(" + new Random().Next(900000, 999999) + ", '919845180001', '" + text + "', 'Job Log', 4)");
			DateTime now = DateTime.Now;
			string file = Path.Combine(Application.StartupPath, "Logs", "sms", now.DayOfWeek + " ," + DmMainFrame.GetMonth(now.Month.ToString()) + " " + now.Day + "," + now.Year + ".log");
			using (JobsWindow w = new JobsWindow())
			{
				w.Frame.strLogFiles = "Yes";
				Call(w.Frame, "LogTimer_Tick", null, EventArgs.Empty);
				Assert.True(WaitFor(() => File.Exists(file) && File.ReadAllText(file).Contains(text), 30));
			}
		}

		/// <summary>An error of the outbox sender is written to the day's error log under the program's folder.</summary>
		[Fact]
		public void SenderErrorIsLoggedBesideTheProgram()
		{
			string text = "Sender error " + Guid.NewGuid().ToString("N");
			DeviceManager.Modules.SmsManagerDemo sender = new DeviceManager.Modules.SmsManagerDemo();
			typeof(DeviceManager.Modules.SmsManagerDemo).GetField("errors", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(sender, new Exception(text));
			using (JobsWindow w = new JobsWindow())
			{
				w.Frame.ProcessError(sender);
			}
			string file = Path.Combine(Application.StartupPath, "Logs", "sms", DateTime.Now.ToShortDateString().Replace("/", "-") + ".log");
			Assert.Contains(text, File.ReadAllText(file));
		}
	}
}
