using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeviceManager.Tests.Gsm;
using DeviceManager.UI;
using DeviceManager.UI.modules;
using Xunit;
using static DeviceManager.Tests.App.JobsContactsTests;
using static DeviceManager.Tests.App.JobsWindow;

namespace DeviceManager.Tests.App
{
	/// <summary>
	/// Sending from the main window: a group and a template by network from their
	/// context menus, a picture SMS, and the outbox sender in device mode on the GSM modem
	/// stand-in.
	/// </summary>
	[Collection("App")]
	public class JobsSendingTests
	{
		internal static DataRow[] Outbox(string phone)
		{
			return DataManager.ExecuteQuery("select * from Outbox where PhoneNo = '" + phone + "'").Tables[0].Rows.Cast<DataRow>().ToArray();
		}

		[Fact]
		public void GroupSendByNetworkQueuesOnlyThatNetworksNumbers()
		{
			string name = Unique("Job Send");
			int gid = Group(name);
			Contact(gid, "Neha", "9810180001");
			Contact(gid, "Om", "9812180002");
			using (JobsWindow w = new JobsWindow())
			{
				w.Select(name);
				DmFrmSendGrpSMS form = null;
				WhenShown<DmFrmSendGrpSMS>(f =>
				{
					form = f;
					Get<TextBox>(f, "txtMessage").Text = "Offer for Airtel users";
					Get<Button>(f, "btnSend").PerformClick();
					return true;
				});
				w.ContextCommand("tvSelGroupMenu", "mnuSendGrpSMS", 1);
				Get<System.Threading.Thread>(form, "ObjThrOutBox").Join(TimeSpan.FromSeconds(20));
			}
			Assert.Equal("Offer for Airtel users", Outbox("9810180001").Single()["Message"].ToString());
			Assert.Empty(Outbox("9812180002"));
		}

		/// <summary>The template menu's send-by-network popup queues the template's message to that network's rows only, and its caption counts them.</summary>
		[Fact]
		public void TemplateSendByNetworkQueuesOnlyThatNetworksRows()
		{
			int gid = Group(Unique("Job Template Send"));
			Contact(gid, "Pia", "9810190001");
			Contact(gid, "Ravi", "9812190002");
			string file = System.IO.Path.Combine(Application.StartupPath, "Templates.xml");
			string shipped = System.IO.File.ReadAllText(file);
			try
			{
				string name = JobsTemplatesTests.AccessTemplate(gid);
				using (JobsWindow w = new JobsWindow())
				{
					w.Module("Templates");
					w.Select(name);
					string caption = null;
					WhenShown<DmFrmSendTemplateSMS>(f =>
					{
						caption = Get<Label>(f, "lblGroup").Text;
						Get<Button>(f, "btnSend").PerformClick();
						return true;
					});
					w.ContextCommand("tvtemplatemenu", "mnuSendSMSTemplate", 1);
					Assert.EndsWith(": 1 row(s)", caption);
					Assert.True(WaitFor(() => Outbox("9810190001").Length > 0, 20));
				}
			}
			finally
			{
				System.IO.File.WriteAllText(file, shipped);
			}
			Assert.Equal("Fees due", Outbox("9810190001").Single()["Message"].ToString());
			Assert.Empty(Outbox("9812190002"));
		}

		/// <summary>The Picture SMS option (device mode): the message is made into a picture in the program's Pictures folder.</summary>
		[Fact]
		public void PictureSmsIsMadeFromTheMessage()
		{
			string name = Unique("Job Picture");
			Contact(Group(name), "Sita", "9810200001");
			using (ModemStandIn modem = new ModemStandIn())
			using (JobsWindow w = new JobsWindow())
			{
				w.Frame.strComPort = modem.Link;
				Call(w.Frame, "DevoceOption");
				w.Select(name);
				string made = null;
				WhenShown<DmFrmSendGrpSMS>(f =>
				{
					Get<TextBox>(f, "txtMessage").Text = "Happy Diwali";
					Get<CheckBox>(f, "chkCreatePictureSMS").Checked = true;
					made = Get<TextBox>(f, "txtMessage").Text;
					Get<Button>(f, "btnCancel").PerformClick();
					return true;
				});
				w.Command("mnuSendGrpSMSToAll");
				Assert.Equal("<%Picture%>", made);
			}
		}

		[Fact]
		public void OutboxSenderSendsAQueuedMessageThroughTheModem()
		{
			using (ModemStandIn modem = new ModemStandIn())
			using (JobsWindow w = new JobsWindow())
			{
				w.Frame.strComPort = modem.Link;
				Call(w.Frame, "DevoceOption");
				Assert.True(w.Frame.device.IsConnected);

				var conn = DataManager.GetConnection();
				new DBUtilities().InsertIntoOutbox(4712, "+919845190001", "Sent by the modem", "Normal", "Job", 1, "Contacts", false, false, "", conn);
				conn.Close();
				DmMainFrame.Event.Set();
				Assert.True(WaitFor(() => Convert.ToInt32(Outbox("+919845190001").Single()["Status"]) == 4, 30));
				Assert.Contains(modem.Sent(), s => s[0].EndsWith("919845190001") && s[3] == "Sent by the modem");
			}
		}
	}
}
