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
	/// Sending from the main window: a group by network (S1) and the outbox sender in device
	/// mode on the GSM modem stand-in (S7).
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
				w.Command("mnuSendGrpSMSToAirtel");
				Get<System.Threading.Thread>(form, "ObjThrOutBox").Join(TimeSpan.FromSeconds(20));
			}
			Assert.Equal("Offer for Airtel users", Outbox("9810180001").Single()["Message"].ToString());
			Assert.Empty(Outbox("9812180002"));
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
