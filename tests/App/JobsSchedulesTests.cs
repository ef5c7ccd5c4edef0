using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceManager.UI;
using DeviceManager.UI.modules;
using EventScheduler;
using Xunit;
using static DeviceManager.Tests.App.JobsContactsTests;
using static DeviceManager.Tests.App.JobsWindow;

namespace DeviceManager.Tests.App
{
	/// <summary>Schedules from the main window: view, edit, delete, armed on start and on a clock change and fired.</summary>
	[Collection("App")]
	public class JobsSchedulesTests
	{
		/// <summary>A one-time schedule of a template's rows (or a group's, type "Contacts") due at the given time, written as the schedule dialog has XMLWriter write it.</summary>
		static string Schedule(string template, DateTime when, string type = "Templates")
		{
			string name = Unique("Job Schedule");
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			XMLWriter writer = new XMLWriter();
			writer.ScheduleName = name;
			writer.ScheduleType = ScheduleType.ONETIME;
			writer.StartTime = DateTime.Now;
			writer.NextInvokeTime = when;
			writer.RunOnlyOn = "";
			writer.Culture = culture.Name;
			writer.DateTimeFormat = culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern;
			writer.Type = type;
			writer.TemplateName = template;
			writer.PhoneNumaerField = "Mobileno";
			writer.Message = "Scheduled reminder";
			writer.MessageType = "Normal";
			writer.Network = "";
			writer.Greetings = writer.Signature = "";
			writer.WritingXMLFile();
			return name;
		}

		static bool Stored(string name)
		{
			DataSet ds = XMLWriter.ReadXml();
			return ds.Tables.Count > 0 && ds.Tables[0].Rows.Cast<DataRow>().Any(r => r["ScheduleName"].ToString() == name);
		}

		[Fact]
		public void ScheduleIsListedEditedAndDeleted()
		{
			string file = Path.Combine(Application.StartupPath, "Templates.xml");
			string shipped = File.ReadAllText(file);
			// A group's schedule whose group is gone is listed too, and so are the schedules after it.
			string orphan = Schedule("999999", DateTime.Now.AddDays(2), "Contacts");
			try
			{
				string name = Schedule(JobsTemplatesTests.AccessTemplate(Group(Unique("Job Edit"))), DateTime.Now.AddDays(2));
				using (JobsWindow w = new JobsWindow())
				{
					w.Module("Schedules");
					Assert.Contains(orphan, w.Column(0));
					Assert.Contains(name, w.Column(0));
					w.Select(name);

					// The edit command opens the template send dialog on the schedule.
					WhenShown<DmFrmSendTemplateSMS>(f =>
					{
						Get<TextBox>(f, "txtMessage").Text = "Edited reminder";
						Get<Button>(f, "btnSend").PerformClick();
						return true;
					});
					w.Command("mnuEditSchedule");
					Assert.Equal("Edited reminder", XMLWriter.ReadXml().Tables[0].Rows.Cast<DataRow>().Single(r => r["ScheduleName"].ToString() == name)["Message"].ToString());

					w.Select(name);
					w.Reply = "Yes";
					w.Command("mnuDeleteSchedule");
					Assert.DoesNotContain(w.Tree.Nodes.Cast<TreeNode>(), n => n.Text == name);
				}
				Assert.False(Stored(name));
			}
			finally
			{
				SchedulerUtilities.RemoveSchedule(orphan);
				File.WriteAllText(file, shipped);
			}
		}

		[Fact]
		public void DueScheduleIsArmedOnStartOrClockChangeAndQueuesTheTemplatesRows()
		{
			int gid = Group(Unique("Job Scheduled"));
			Contact(gid, "Nalini", "919845200001");
			string file = Path.Combine(Application.StartupPath, "Templates.xml");
			string shipped = File.ReadAllText(file);
			string name = null, later = null;
			try
			{
				string template = JobsTemplatesTests.AccessTemplate(gid);
				name = Schedule(template, DateTime.Now.AddSeconds(6));
				using (JobsWindow w = new JobsWindow())
				{
					Assert.True(WaitFor(() => JobsSendingTests.Outbox("919845200001").Length > 0, 30));
					Assert.Equal("Scheduled reminder", JobsSendingTests.Outbox("919845200001").Single()["Message"].ToString());

					// A schedule written later is armed when the clock is changed.
					later = Schedule(template, DateTime.Now.AddSeconds(6));
					Call(w.Frame, "SystemEvents_TimeChanged", null, EventArgs.Empty);
					Assert.True(WaitFor(() => JobsSendingTests.Outbox("919845200001").Length == 2, 30));
				}
			}
			finally
			{
				File.WriteAllText(file, shipped);
				foreach (string n in new[] { name, later }.Where(n => n != null))
				{
					Scheduler.RemoveSchedule(n);
					SchedulerUtilities.RemoveSchedule(n);
				}
			}
		}
	}
}
