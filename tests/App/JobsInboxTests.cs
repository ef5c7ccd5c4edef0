using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeviceManager.Tests.Gsm;
using DeviceManager.UI.modules;
using Xunit;
using static DeviceManager.Tests.App.JobsContactsTests;
using static DeviceManager.Tests.App.JobsWindow;

namespace DeviceManager.Tests.App
{
	/// <summary>
	/// Inbox: messages pulled from the SIM on connect and received while connected on
	/// the GSM modem stand-in, the SIM emptied; the inbox list with contact names and the
	/// unread count and deleting from it.
	/// </summary>
	[Collection("App")]
	public class JobsInboxTests
	{
		static DataRow[] Inbox(string text)
		{
			return DataManager.ExecuteQuery("select * from Inbox where Message = '" + text + "'").Tables[0].Rows.Cast<DataRow>().ToArray();
		}

		[Fact]
		public void SimMessagesArePulledOnConnectAndNewOnesReceived()
		{
			string pulled = Unique("Pulled on connect"), arrived = Unique("Arrived while running");
			using (ModemStandIn modem = new ModemStandIn())
			using (JobsWindow w = new JobsWindow())
			{
				modem.Deliver("+919845210001", pulled);
				Assert.True(ModemStandIn.WaitFor(() => modem.Sim().Length == 1, 10));
				w.Frame.strComPort = modem.Link;
				Call(w.Frame, "DevoceOption");
				Assert.True(WaitFor(() => Inbox(pulled).Length == 1, 30));

				modem.Deliver("+919845210001", arrived);
				Assert.True(WaitFor(() => Inbox(arrived).Length == 1, 30));
				Assert.Equal("No", Inbox(arrived)[0]["ReadStatus"].ToString());

				// A message read by the pull stays on the SIM until the delete-all command (when
				// the receive loop takes it first, that loop deletes it).
				w.Command("mnudelsimmessages");
				Assert.Empty(modem.Sim());
			}
		}

		/// <summary>The SMS messages tree's Inbox (with the unread count; senders by contact name), Sent items and Outbox nodes list their tables' rows; a typed priority is set on an outbox row.</summary>
		[Fact]
		public void SmsMessagesTreeListsInboxSentItemsAndOutbox()
		{
			int gid = Group(Unique("Job Inbox"));
			Contact(gid, "Pooja", "9845220001");
			string text = Unique("Are you coming"), sent = Unique("On my way"), queued = Unique("Waiting to go");
			new DBUtilities().InsertIntoInbox("+919845220001", "me", text, DateTime.Now.AddMinutes(-3));
			int sentId = new Random().Next(900000, 999999);
			new DBUtilities().InsertSentItems("me", "Job Inbox", sent, DateTime.Now.ToString(), sentId);
			DBUtilities.ChangeSentItemsStatus(sentId);
			DataManager.ExecuteNonQuery("insert into Outbox(Id, PhoneNo, Message, Status) values(0, '9845220001', '" + queued + "', 2)");
			using (JobsWindow w = new JobsWindow())
			{
				w.Module("SmsMessages");
				int unread = Convert.ToInt32(DataManager.ExecuteQuery("select count(*) from Inbox where ReadStatus = 'No'").Tables[0].Rows[0][0]);
				Assert.Equal(DeviceManager.UI.DmFlash.Rm.GetString("CodeNo:Txt234") + "(" + unread + ")", w.Tree.Nodes[0].Text);
				w.Select(w.Tree.Nodes[0].Text);
				ListViewItem item = w.List.Items.Cast<ListViewItem>().Single(i => i.SubItems[3].Text == text);
				Assert.Equal("Pooja(+919845220001)", item.Text);

				item.Selected = true;
				w.Reply = "Yes";
				Call(w.Frame, "DeleteInboxItems");
				Assert.Empty(Inbox(text));

				w.Select(w.Tree.Nodes[1].Text);
				Assert.Contains(sent, w.Column(3));

				string[] outbox = null;
				WhenShown<DeviceManager.UI.DmFrmOutbox>(f =>
				{
					outbox = Get<ListView>(f, "lvOutbox").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
					// A priority typed into the box, then Set.
					Get<ListView>(f, "lvOutbox").Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == queued).Selected = true;
					Get<NumericUpDown>(f, "nudPriority").Text = "5";
					Get<Button>(f, "btnPriority").PerformClick();
					f.Close();
					return true;
				});
				w.Select(w.Tree.Nodes[2].Text);
				Assert.Contains(queued, outbox);
				Assert.Equal(5, Convert.ToInt32(DataManager.ExecuteQuery("select Priority from Outbox where Message = '" + queued + "'").Tables[0].Rows[0][0]));
			}
		}
	}
}
