using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DeviceManager.UI.modules;

namespace DeviceManager.UI
{
	/// <summary>
	/// Sends one message to rows of a template's data: all rows, or those of one network. The
	/// message may hold the template's fields as &lt;#Field#&gt;, which OutBox fills per row. Like
	/// DmFrmSendGrpSMS it queues the rows in the Outbox table or, after the schedule dialog, writes
	/// a schedule (Type "Templates") to Schedules.xml; it also edits such a schedule. The dialogs
	/// for selected template rows and selected contacts are this form with their own rows.
	/// </summary>
	public class DmFrmSendTemplateSMS : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblGroup;
		private System.Windows.Forms.TextBox txtMessage;
		protected System.Windows.Forms.Label lblField;
		protected System.Windows.Forms.ComboBox cmbFields;
		protected System.Windows.Forms.Button btnInsertField;
		private System.Windows.Forms.Label lblMsgType;
		private System.Windows.Forms.ComboBox cmbMsgType;
		private System.Windows.Forms.CheckBox chkUni;
		private System.Windows.Forms.CheckBox chkGreetings;
		private System.Windows.Forms.ComboBox cmbDear;
		private System.Windows.Forms.ComboBox cmbName;
		private System.Windows.Forms.CheckBox chkSignature;
		private System.Windows.Forms.ComboBox cmbSignature;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblLength;
		protected Janus.Windows.EditControls.UIButton btnSchedule;
		private Janus.Windows.EditControls.UIButton btnSend;
		private Janus.Windows.EditControls.UIButton btnCancel;

		protected DmMainFrame frmMain = null;
		protected DataSet dsRows = null;
		protected TemplateManager ObjTemplates = null;
		protected string NetworkType = "";
		protected string strSource = "Templates";
		protected string strPhoneField = "";
		protected string strGroup = "";
		private bool bScheduleEdit = false;
		private string strScheduleName = "";
		private EventScheduler.SchedulerUI ObjScheduler = null;
		protected Thread ObjThrOutBox = null;

		public DmFrmSendTemplateSMS(DmMainFrame mainFrm, DataSet ds, TemplateManager mgr) : this(mainFrm, ds, "", mgr)
		{
		}

		/// <summary>
		/// Sends to the rows of ds whose phone field has one of the network's prefixes.
		/// </summary>
		public DmFrmSendTemplateSMS(DmMainFrame mainFrm, DataSet ds, string network, TemplateManager mgr)
		{
			InitializeComponent();
			frmMain = mainFrm;
			dsRows = ds;
			NetworkType = network;
			ObjTemplates = mgr;
			if (mgr != null)
			{
				strPhoneField = mgr.PhoneField;
				strGroup = mgr.Template;
				txtMessage.Text = mgr.Message;
			}
		}

		/// <summary>
		/// Schedule-edit entry point: ScheduleName names the template schedule's row in Schedules.xml.
		/// </summary>
		public DmFrmSendTemplateSMS(DmMainFrame mainFrm, bool IsScheduleEdit, string ScheduleName, DataSet ds, TemplateManager mgr, string network) : this(mainFrm, ds, network, mgr)
		{
			bScheduleEdit = IsScheduleEdit;
			strScheduleName = ScheduleName;
		}

		private void InitializeComponent()
		{
			this.lblGroup = new Label();
			this.txtMessage = new TextBox();
			this.lblField = new Label();
			this.cmbFields = new ComboBox();
			this.btnInsertField = new Button();
			this.lblMsgType = new Label();
			this.cmbMsgType = new ComboBox();
			this.chkUni = new CheckBox();
			this.chkGreetings = new CheckBox();
			this.cmbDear = new ComboBox();
			this.cmbName = new ComboBox();
			this.chkSignature = new CheckBox();
			this.cmbSignature = new ComboBox();
			this.txtName = new TextBox();
			this.lblLength = new Label();
			this.btnSchedule = new Janus.Windows.EditControls.UIButton();
			this.btnSend = new Janus.Windows.EditControls.UIButton();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();

			this.lblGroup.Location = new Point(12, 10);
			this.lblGroup.Size = new Size(400, 20);
			this.txtMessage.Multiline = true;
			this.txtMessage.ScrollBars = ScrollBars.Vertical;
			this.txtMessage.Location = new Point(12, 34);
			this.txtMessage.Size = new Size(400, 110);
			this.txtMessage.TextChanged += new EventHandler(this.Recount);
			this.lblLength.Location = new Point(12, 148);
			this.lblLength.Size = new Size(400, 18);

			this.lblField.Text = "Field";
			this.lblField.Location = new Point(12, 174);
			this.lblField.Size = new Size(60, 20);
			this.cmbFields.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbFields.Location = new Point(80, 171);
			this.cmbFields.Size = new Size(200, 21);
			this.btnInsertField.Text = "Insert";
			this.btnInsertField.Location = new Point(290, 170);
			this.btnInsertField.Size = new Size(70, 23);
			this.btnInsertField.Click += new EventHandler(this.btnInsertField_Click);

			this.lblMsgType.Text = "Message type";
			this.lblMsgType.Location = new Point(12, 204);
			this.lblMsgType.Size = new Size(80, 20);
			this.cmbMsgType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbMsgType.Location = new Point(100, 201);
			this.cmbMsgType.Size = new Size(120, 21);
			this.chkUni.Text = "Unicode";
			this.chkUni.Location = new Point(240, 201);
			this.chkUni.Size = new Size(100, 20);
			this.chkUni.CheckedChanged += new EventHandler(this.Recount);

			this.chkGreetings.Text = "Greeting";
			this.chkGreetings.Location = new Point(12, 232);
			this.chkGreetings.Size = new Size(80, 20);
			this.cmbDear.Location = new Point(100, 231);
			this.cmbDear.Size = new Size(120, 21);
			this.cmbName.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbName.Location = new Point(230, 231);
			this.cmbName.Size = new Size(182, 21);
			this.chkSignature.Text = "Signature";
			this.chkSignature.Location = new Point(12, 260);
			this.chkSignature.Size = new Size(80, 20);
			this.cmbSignature.Location = new Point(100, 259);
			this.cmbSignature.Size = new Size(120, 21);
			this.txtName.Location = new Point(230, 259);
			this.txtName.Size = new Size(182, 20);

			this.btnSchedule.Text = "Schedule...";
			this.btnSchedule.Location = new Point(12, 296);
			this.btnSchedule.Size = new Size(90, 24);
			this.btnSchedule.Click += new EventHandler(this.btnSchedule_Click);
			this.btnSend.Text = "Send";
			this.btnSend.Location = new Point(256, 296);
			this.btnSend.Size = new Size(75, 24);
			this.btnSend.Click += new EventHandler(this.btnSend_Click);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(337, 296);
			this.btnCancel.Size = new Size(75, 24);

			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(424, 332);
			this.Controls.AddRange(new Control[] { this.lblGroup, this.txtMessage, this.lblLength, this.lblField, this.cmbFields, this.btnInsertField, this.lblMsgType, this.cmbMsgType, this.chkUni, this.chkGreetings, this.cmbDear, this.cmbName, this.chkSignature, this.cmbSignature, this.txtName, this.btnSchedule, this.btnSend, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Send SMS";
			this.Load += new EventHandler(this.DmFrmSendTemplateSMS_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void DmFrmSendTemplateSMS_Load(object sender, EventArgs e)
		{
			cmbMsgType.Items.Add("Normal");
			if (DmMainFrame.SendingOption)
			{
				cmbMsgType.Items.Add("Flash");
			}
			cmbMsgType.SelectedIndex = 0;

			DataSet dsGreetings = Templateutilities.GetGreetings();
			if (dsGreetings != null && dsGreetings.Tables.Count > 0)
			{
				foreach (DataRow row in dsGreetings.Tables[0].Rows)
				{
					cmbDear.Items.Add(row["Greeting"].ToString());
				}
			}
			DataSet dsSignatures = Templateutilities.GetSignatures();
			if (dsSignatures != null && dsSignatures.Tables.Count > 0)
			{
				foreach (DataRow row in dsSignatures.Tables[0].Rows)
				{
					cmbSignature.Items.Add(row["Signature"].ToString());
				}
			}
			if (cmbDear.Items.Count > 0) cmbDear.SelectedIndex = cmbDear.Items.Count - 1;
			if (cmbSignature.Items.Count > 0) cmbSignature.SelectedIndex = cmbSignature.Items.Count - 1;

			// The greeting's name and the fields to insert are the columns of the rows.
			if (dsRows != null && dsRows.Tables.Count > 0)
			{
				foreach (DataColumn column in dsRows.Tables[0].Columns)
				{
					cmbName.Items.Add(column.ColumnName);
					cmbFields.Items.Add(column.ColumnName);
				}
				DataTable sendRows = GetRows();
				lblGroup.Text = strGroup + (NetworkType != "" ? " (" + NetworkType + ")" : "") + ": " + (sendRows == null ? 0 : sendRows.Rows.Count) + " row(s)";
			}
			if (cmbFields.Items.Count > 0) cmbFields.SelectedIndex = 0;
			if (cmbName.Items.Count > 0) cmbName.SelectedIndex = 0;
			if (ObjTemplates != null && cmbName.Items.Contains(ObjTemplates.FirstNameField))
			{
				cmbName.SelectedItem = ObjTemplates.FirstNameField;
			}
			txtName.Text = ConfigurationManager.AppSettings["MsgFrom"];

			if (bScheduleEdit)
			{
				LoadSchedule();
				btnSend.Text = "Save";
			}
			Recount(sender, e);
		}

		/// <summary>
		/// Fills the form from the schedule's row. The trigger hands Greetings to OutBox.ToField
		/// and GreetingsValue to OutBox.Salutation, so they hold the name field and the greeting.
		/// </summary>
		private void LoadSchedule()
		{
			DataRow row = FindSchedule(ReadSchedules());
			if (row == null)
			{
				return;
			}
			strGroup = row["TemplateName"].ToString();
			lblGroup.Text = strGroup + (NetworkType != "" ? " (" + NetworkType + ")" : "");
			txtMessage.Text = row["Message"].ToString();
			cmbMsgType.SelectedIndex = row["MessageType"].ToString() == "Flash" && cmbMsgType.Items.Count > 1 ? 1 : 0;
			chkGreetings.Checked = row["Greetings"].ToString() != "";
			if (chkGreetings.Checked)
			{
				cmbName.SelectedItem = row["Greetings"].ToString();
				cmbDear.Text = row["GreetingsValue"].ToString();
			}
			chkSignature.Checked = row["Signature"].ToString() != "";
			if (chkSignature.Checked)
			{
				cmbSignature.Text = row["Signature"].ToString();
				txtName.Text = row["SignatureValue"].ToString();
			}
			chkUni.Checked = row["UniCodeOption"].ToString() == "True";
		}

		private static DataSet ReadSchedules()
		{
			DataSet ds = new DataSet();
			if (System.IO.File.Exists(Application.StartupPath + "\\Schedules.xml"))
			{
				ds.ReadXml(Application.StartupPath + "\\Schedules.xml");
			}
			return ds;
		}

		private DataRow FindSchedule(DataSet ds)
		{
			if (ds.Tables.Count > 0)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					if (row["ScheduleName"].ToString() == strScheduleName)
					{
						return row;
					}
				}
			}
			return null;
		}

		private void Recount(object sender, EventArgs e)
		{
			int chars = txtMessage.Text.Length;
			int parts = chars / 153 + 1;
			try
			{
				if (frmMain.device != null)
				{
					parts = chkUni.Checked ? frmMain.device.NumberOfUCS2Parts(txtMessage.Text, out chars) : frmMain.device.NumberOfParts(txtMessage.Text, out chars);
				}
			}
			catch (Exception)
			{
			}
			lblLength.Text = "Characters: " + chars + "    Messages: " + parts;
		}

		private void btnInsertField_Click(object sender, EventArgs e)
		{
			if (cmbFields.SelectedItem != null)
			{
				txtMessage.SelectedText = "<#" + cmbFields.SelectedItem.ToString() + "#>";
			}
		}

		private void btnSchedule_Click(object sender, EventArgs e)
		{
			// As in DmFrmSendGrpSMS, edition 0 cannot schedule.
			if (frmMain.eAppEdition == 0)
			{
				MessageBox.Show(frmMain.StandardEditionMessage, "Schedule", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			ObjScheduler = bScheduleEdit ? new EventScheduler.SchedulerUI(strScheduleName, true) : new EventScheduler.SchedulerUI();
			ObjScheduler.ShowDialog(this);
			if (!bScheduleEdit)
			{
				btnSend.Text = ObjScheduler.bFromSchedule ? "Schedule" : "Send";
			}
		}

		/// <summary>
		/// The rows to queue: those of the dataset, or for a network those the template's query
		/// gives with the network's prefixes in the phone field.
		/// </summary>
		protected virtual DataTable GetRows()
		{
			if (NetworkType != "" && ObjTemplates != null)
			{
				DataSet dsNetwork = Templateutilities.GetNetworkNumbers(NetworkType, ObjTemplates.PhoneField, ObjTemplates);
				return dsNetwork == null || dsNetwork.Tables.Count == 0 ? null : dsNetwork.Tables[0];
			}
			return dsRows == null || dsRows.Tables.Count == 0 ? null : dsRows.Tables[0];
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			if (txtMessage.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "Please type the message.", "Send SMS", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			try
			{
				if (bScheduleEdit)
				{
					if (ObjScheduler != null && ObjScheduler.bIsEdit)
					{
						CreateSchedule();
					}
					else
					{
						UpdateSchedule();
					}
				}
				else if (ObjScheduler != null && ObjScheduler.bFromSchedule)
				{
					CreateSchedule();
				}
				else
				{
					DataTable rows = GetRows();
					if (rows == null || rows.Rows.Count == 0)
					{
						MessageBox.Show(this, "There are no numbers to send to.", "Send SMS", MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					InsertIntoOutBox(rows);
				}
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Send SMS", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private string PicturePath()
		{
			return ObjTemplates != null && txtMessage.Text.IndexOf("<%Picture%>") >= 0 ? ObjTemplates.BitmapPath : "";
		}

		/// <summary>
		/// Queues the rows through OutBox on its own thread and logs one sent-items record, as
		/// DmFrmSendGrpSMS.InsertintoOutBox does.
		/// </summary>
		private void InsertIntoOutBox(DataTable rows)
		{
			OutBox outBox = new OutBox();
			outBox.DataSource = rows;
			outBox.SMSMessage = txtMessage.Text.Trim();
			outBox.SMSMessageType = cmbMsgType.SelectedIndex == 1 ? MessageType.Flash : MessageType.Normal;
			outBox.UniCodeSupport = chkUni.Checked;
			outBox.FilePath = PicturePath();
			outBox.Templates = ObjTemplates;
			outBox.Salutation = chkGreetings.Checked ? cmbDear.Text : "";
			outBox.ToField = chkGreetings.Checked ? cmbName.Text : "";
			outBox.Signature = chkSignature.Checked ? cmbSignature.Text : "";
			outBox.From = chkSignature.Checked ? txtName.Text.Trim() : "";
			outBox.PhoneNumberField = strPhoneField;
			outBox.GroupName = strGroup;
			outBox.Source = strSource;
			outBox.SMSStatus = ObjTemplates != null && ObjTemplates.SMSStatus;
			outBox.SentItemId = new Random().Next(10000);

			DBUtilities dbUtilities = new DBUtilities();
			dbUtilities.InsertSentItems(outBox.From, outBox.GroupName, outBox.SMSMessage, DateTime.Now.ToString(), outBox.SentItemId);
			ObjThrOutBox = new Thread(new ThreadStart(outBox.InsertIntoOutBox));
			ObjThrOutBox.Start();
		}

		private void UpdateSchedule()
		{
			DataSet ds = ReadSchedules();
			DataRow row = FindSchedule(ds);
			if (row == null)
			{
				return;
			}
			row["Message"] = txtMessage.Text.Trim();
			row["MessageType"] = cmbMsgType.SelectedIndex == 1 ? "Flash" : "Normal";
			row["Greetings"] = chkGreetings.Checked ? cmbName.Text : "";
			row["GreetingsValue"] = chkGreetings.Checked ? cmbDear.Text : "";
			row["Signature"] = chkSignature.Checked ? cmbSignature.Text : "";
			row["SignatureValue"] = chkSignature.Checked ? txtName.Text.Trim() : "";
			row["UniCodeOption"] = chkUni.Checked ? "True" : "False";
			row["BitmapPath"] = PicturePath();
			ds.WriteXml(Application.StartupPath + "\\Schedules.xml");
		}

		/// <summary>
		/// Writes the schedule the schedule dialog describes, with this form's message, and arms
		/// it, as DmFrmSendGrpSMS.CreateSchedule does for groups.
		/// </summary>
		private void CreateSchedule()
		{
			EventScheduler.XMLWriter writer = ObjScheduler.ObjXmlWriter;
			writer.Type = strSource;
			writer.PhoneNumaerField = strPhoneField;
			writer.Message = txtMessage.Text.Trim();
			writer.TemplateName = strGroup;
			writer.MessageType = cmbMsgType.SelectedIndex == 1 ? "Flash" : "Normal";
			writer.Network = NetworkType;
			writer.Greetings = chkGreetings.Checked ? cmbName.Text : "";
			writer.GreetingsValue = chkGreetings.Checked ? cmbDear.Text : "";
			writer.Signature = chkSignature.Checked ? cmbSignature.Text : "";
			writer.SignatureValue = chkSignature.Checked ? txtName.Text.Trim() : "";
			writer.Recursion = false;
			writer.UniCodeOption = chkUni.Checked;
			writer.BitmapPath = PicturePath();
			if (ObjScheduler.bIsEdit)
			{
				EventScheduler.SchedulerUtilities.RemoveSchedule(ObjScheduler.strScheduleName);
			}
			writer.WritingXMLFile();

			EventScheduler.Schedule schedule = null;
			switch (writer.ScheduleType)
			{
				case EventScheduler.ScheduleType.ONETIME:
					schedule = new EventScheduler.OneTimeSchedule(writer.ScheduleName, writer.NextInvokeTime);
					break;
				case EventScheduler.ScheduleType.INTERVAL:
					schedule = new EventScheduler.IntervalSchedule(writer.ScheduleName, writer.NextInvokeTime, writer.Interval, writer.RunFromTime, writer.RunToTime);
					EventScheduler.SchedulerUtilities.SetScheduleWeekDays(ref schedule, writer.RunOnlyOn);
					break;
				case EventScheduler.ScheduleType.DAILY:
					schedule = new EventScheduler.DailySchedule(writer.ScheduleName, writer.NextInvokeTime);
					EventScheduler.SchedulerUtilities.SetScheduleWeekDays(ref schedule, writer.RunOnlyOn);
					break;
				case EventScheduler.ScheduleType.WEEKLY:
					schedule = new EventScheduler.WeeklySchedule(writer.ScheduleName, writer.NextInvokeTime);
					break;
				case EventScheduler.ScheduleType.MONTHLY:
					schedule = new EventScheduler.MonthlySchedule(writer.ScheduleName, writer.NextInvokeTime);
					break;
			}
			schedule.OnTrigger += new EventScheduler.Invoke(frmMain.ObjSchedule_OnTrigger);
			EventScheduler.Scheduler.AddSchedule(schedule, ObjScheduler.bIsEdit ? ObjScheduler.strScheduleName : "");
		}
	}
}
