using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using DeviceManager.UI;
using DeviceManager.UI.modules;
using Xunit;

namespace DeviceManager.Tests.App
{
	/// <summary>
	/// The send, outbox and schedule dialogs, driven through
	/// their buttons as the user presses them. The main window is a bare DmMainFrame without a
	/// modem (its constructor builds the whole window); the dialogs read only its fields.
	/// </summary>
	[Collection("App")]
	public class SendingTests
	{
		static DmMainFrame MainFrame()
		{
			DmMainFrame frame = (DmMainFrame)FormatterServices.GetUninitializedObject(typeof(DmMainFrame));
			GC.SuppressFinalize(frame);
			frame.eAppEdition = ApplicationEdition.WebEdition;
			// DmMainFrame_Load makes the event OutBox signals the sender thread with.
			if (DmMainFrame.Event == null) DmMainFrame.Event = new AutoResetEvent(false);
			return frame;
		}

		static T Get<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (f != null) return (T)f.GetValue(o);
			}
			throw new MissingFieldException(name);
		}

		/// <summary>
		/// Clicks the button through its OnClick: PerformClick does nothing while Mono keeps the
		/// form disabled for a modal dialog another test class has open at the same time.
		/// </summary>
		static void Click(object form, string button)
		{
			typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Get<Button>(form, button), new object[] { EventArgs.Empty });
		}

		/// <summary>Waits for the thread the dialog queued its OutBox on.</summary>
		static void WaitQueued(object form)
		{
			Get<Thread>(form, "ObjThrOutBox").Join(TimeSpan.FromSeconds(20));
		}

		/// <summary>Once a modal dialog of the given type is shown, runs act on it.</summary>
		static void WhenShown<T>(Action<T> act) where T : Form
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && !x.InvokeRequired);
				if (f == null) return;
				timer.Stop();
				act(f);
			};
			timer.Start();
		}

		/// <summary>Dismisses the next message box (a validation message) of this thread with OK.</summary>
		static void DismissMessageBox()
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
				{
					Button ok = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "OK" && f.GetType().Name.Contains("MessageBox"));
					if (ok == null || f.InvokeRequired) continue;
					timer.Stop();
					f.DialogResult = DialogResult.OK;
					return;
				}
			};
			timer.Start();
		}

		static DataRow[] OutboxRows(string phone)
		{
			DataSet ds = DataManager.ExecuteQuery("select * from Outbox");
			return ds.Tables[0].Rows.Cast<DataRow>().Where(r => r["PhoneNo"].ToString() == phone).ToArray();
		}

		static DataRow ScheduleRow(string name)
		{
			DataSet ds = new DataSet();
			ds.ReadXml(Application.StartupPath + "/Schedules.xml");
			return ds.Tables[0].Rows.Cast<DataRow>().Single(r => r["ScheduleName"].ToString() == name);
		}

		[Fact]
		public void QuickSendQueuesOneOutboxRowAndRefusesABadNumber()
		{
			using (DmFrmShowMessage form = new DmFrmShowMessage(MainFrame()))
			{
				form.Show();
				Get<TextBox>(form, "txtNumber").Text = "98a45";
				Get<TextBox>(form, "txtMessage").Text = "Meeting at five";
				DismissMessageBox();
				Click(form, "btnSend");
				Assert.True(form.Visible);
				Assert.Null(Get<Thread>(form, "ObjThrOutBox"));

				Get<TextBox>(form, "txtNumber").Text = "+919845000101";
				Click(form, "btnSend");
				WaitQueued(form);
				DataRow row = OutboxRows("+919845000101").Single();
				Assert.Equal("Meeting at five", row["Message"].ToString());
				Assert.Equal(1, Convert.ToInt32(row["Status"]));
			}
		}

		[Fact]
		public void ReceivedMessageIsReadFromTheInboxAndRepliedTo()
		{
			DateTime received = new DateTime(2024, 3, 5, 14, 7, 9);
			new DBUtilities().InsertIntoInbox("+919845000202", "me", "Are you coming?", received);
			string key = DBUtilities.FormatTimeStamp(received);
			using (DmFrmShowMessage form = new DmFrmShowMessage(MainFrame(), null, "+919845000202", key, "", key))
			{
				form.Show();
				Assert.Equal("Are you coming?", Get<TextBox>(form, "txtMessage").Text);
				Assert.True(Get<TextBox>(form, "txtMessage").ReadOnly);

				Click(form, "btnReply");
				Get<TextBox>(form, "txtMessage").Text = "Yes";
				Click(form, "btnSend");
				WaitQueued(form);
				Assert.Equal("Yes", OutboxRows("+919845000202").Single()["Message"].ToString());
			}
		}

		[Fact]
		public void SelectedContactsAreQueuedWithTheirGreeting()
		{
			DataSet selected = new DataSet();
			DataTable contacts = selected.Tables.Add();
			contacts.Columns.Add("PBID");
			contacts.Columns.Add("FirstName");
			contacts.Columns.Add("LastName");
			contacts.Columns.Add("MobileNo");
			contacts.Rows.Add("1", "Asha", "Rao", "919845000301");
			contacts.Rows.Add("2", "Ravi", "Kumar", "919845000302");
			DmMainFrame.dsSelected = selected;
			DmMainFrame frame = MainFrame();
			frame.strSelectedNodeText = "Friends";

			using (DmFrmSendSelectedGrpSMS form = new DmFrmSendSelectedGrpSMS(frame))
			{
				form.Show();
				Get<TextBox>(form, "txtMessage").Text = "Party on Sunday";
				Get<CheckBox>(form, "chkGreetings").Checked = true;
				Get<ComboBox>(form, "cmbDear").Text = "Hi";
				Get<ComboBox>(form, "cmbName").SelectedItem = "FirstName";
				Click(form, "btnSend");
				WaitQueued(form);
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			Assert.Equal("Hi Asha,\nParty on Sunday", OutboxRows("919845000301").Single()["Message"].ToString());
			Assert.Equal("Hi Ravi,\nParty on Sunday", OutboxRows("919845000302").Single()["Message"].ToString());
			Assert.Equal("Friends", OutboxRows("919845000302").Single()["TemplateName"].ToString());
		}

		[Fact]
		public void OutboxWindowChangesPriorityAndDeletesAQueuedRow()
		{
			DBUtilities db = new DBUtilities();
			var conn = DataManager.GetConnection();
			db.InsertIntoOutbox(4711, "919845000401", "first", "Normal", "Outbox test", 0, "Contacts", false, false, "", conn);
			db.InsertIntoOutbox(4711, "919845000402", "second", "Normal", "Outbox test", 1, "Contacts", false, false, "", conn);
			conn.Close();

			DmFrmOutbox box = new DmFrmOutbox(MainFrame());
			box.Show();
			ListView list = Get<ListView>(box, "lvOutbox");
			ListViewItem first = list.Items.Cast<ListViewItem>().Single(i => i.Text == "919845000401");
			Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.Text == "919845000402");

			first.Selected = true;
			Get<NumericUpDown>(box, "nudPriority").Value = 7;
			Click(box, "btnPriority");
			Assert.Equal(7, Convert.ToInt32(OutboxRows("919845000401").Single()["Priority"]));

			Click(box, "btnDelete");
			Assert.Empty(OutboxRows("919845000401"));
			Assert.Single(OutboxRows("919845000402"));
			Assert.DoesNotContain(list.Items.Cast<ListViewItem>(), i => i.Text == "919845000401");

			// Shown modeless, Close only hides the window the main frame keeps; ResetForm empties it.
			box.Close();
			Assert.False(box.IsDisposed);
			box.ResetForm();
			Assert.Empty(list.Items);
			box.Dispose();
		}

		[Fact]
		public void SchedulerUiStoresASchedulesTimingAndReadsItBackForEdit()
		{
			string name = "Weekly " + Guid.NewGuid().ToString("N");
			DateTime when = DateTime.Today.AddDays(3).AddHours(9).AddMinutes(30);
			using (EventScheduler.SchedulerUI ui = new EventScheduler.SchedulerUI())
			{
				ui.Show();
				Get<TextBox>(ui, "txtName").Text = name;
				Get<ComboBox>(ui, "cmbType").SelectedIndex = 3;
				Get<DateTimePicker>(ui, "dtpDate").Value = when.Date;
				Get<DateTimePicker>(ui, "dtpTime").Value = when;
				Click(ui, "btnOk");
				Assert.True(ui.bFromSchedule);
				Assert.Equal(EventScheduler.ScheduleType.WEEKLY, ui.ObjXmlWriter.ScheduleType);
				Assert.Equal(when, ui.ObjXmlWriter.NextInvokeTime);
				ui.ObjXmlWriter.Type = "Contacts";
				ui.ObjXmlWriter.TemplateName = "1";
				ui.ObjXmlWriter.WritingXMLFile();
			}
			Assert.Equal("WEEKLY", ScheduleRow(name)["ScheduleType"].ToString());

			// A second schedule may not take the name.
			using (EventScheduler.SchedulerUI ui = new EventScheduler.SchedulerUI())
			{
				ui.Show();
				Get<TextBox>(ui, "txtName").Text = name;
				DismissMessageBox();
				Click(ui, "btnOk");
				Assert.False(ui.bFromSchedule);
			}

			// Edit opens on the stored timing; Cancel leaves the caller to rewrite the row only.
			using (EventScheduler.SchedulerUI ui = new EventScheduler.SchedulerUI(name, true))
			{
				ui.Show();
				Assert.True(ui.bIsEdit);
				Assert.Equal(3, Get<ComboBox>(ui, "cmbType").SelectedIndex);
				Assert.Equal(when, Get<DateTimePicker>(ui, "dtpDate").Value.Date + Get<DateTimePicker>(ui, "dtpTime").Value.TimeOfDay);
				Click(ui, "btnCancel");
				Assert.False(ui.bIsEdit);
			}
		}

		[Fact]
		public void TemplateSendIsScheduledThroughTheScheduleDialog()
		{
			DataSet rows = new DataSet();
			DataTable table = rows.Tables.Add();
			table.Columns.Add("Name");
			table.Columns.Add("Mobile");
			table.Rows.Add("Asha", "919845000501");
			TemplateManager template = new TemplateManager();
			template.Template = "Fees";
			template.PhoneField = "Mobile";
			template.FirstNameField = "Name";
			template.Message = "Dear <#Name#>, fees are due";
			string name = "Fees " + Guid.NewGuid().ToString("N");

			using (DmFrmSendTemplateSMS form = new DmFrmSendTemplateSMS(MainFrame(), rows, template))
			{
				form.Show();
				WhenShown<EventScheduler.SchedulerUI>(ui =>
				{
					Get<TextBox>(ui, "txtName").Text = name;
					Get<ComboBox>(ui, "cmbType").SelectedIndex = 2;
					Click(ui, "btnOk");
				});
				Click(form, "btnSchedule");
				Click(form, "btnSend");
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			DataRow row = ScheduleRow(name);
			Assert.Equal("Templates", row["Type"].ToString());
			Assert.Equal("Fees", row["TemplateName"].ToString());
			Assert.Equal("Mobile", row["PhoneNumberField"].ToString());
			Assert.Equal("Dear <#Name#>, fees are due", row["Message"].ToString());
			Assert.Equal("DAILY", row["ScheduleType"].ToString());
			Assert.Empty(OutboxRows("919845000501"));
		}
	}
}
