using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DeviceManager.UI.modules;

namespace DeviceManager.UI
{
	/// <summary>
	/// Shows a received message with a Reply button, or, opened with the main frame alone, is the
	/// quick-send window. A reply or quick send queues one Outbox row for the number.
	/// </summary>
	public class DmFrmShowMessage : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblNumber;
		private System.Windows.Forms.TextBox txtNumber;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.TextBox txtMessage;
		private Janus.Windows.EditControls.UIButton btnReply;
		private Janus.Windows.EditControls.UIButton btnSend;
		private Janus.Windows.EditControls.UIButton btnClose;
		private DmMainFrame frmMain = null;
		private Thread ObjThrOutBox = null;

		/// <summary>
		/// Quick send: a number and a message typed by the user.
		/// </summary>
		public DmFrmShowMessage(DmMainFrame mainFrm)
		{
			InitializeComponent();
			frmMain = mainFrm;
			Text = "Quick Send";
			lblNumber.Text = "To";
			btnReply.Visible = false;
		}

		/// <summary>
		/// A message of the inbox or the sent items. strRef is the row's SentDate (list column 2,
		/// the key ChangeReadStatus used) and is shown as its time; the callers' strDate is list
		/// column 1, the receiving number. With an empty text, the message is read from the inbox
		/// row whose SentDate is strRef.
		/// </summary>
		public DmFrmShowMessage(DmMainFrame mainFrm, GsmLink.GsmDevice device, string strPhone, string strRef, string strText, string strDate)
		{
			InitializeComponent();
			frmMain = mainFrm;
			if (strText == "")
			{
				DataSet dsInbox = new DBUtilities().GetInboxItems();
				if (dsInbox != null && dsInbox.Tables.Count > 0)
				{
					foreach (DataRow row in dsInbox.Tables[0].Rows)
					{
						if (row["SentDate"].ToString() == strRef)
						{
							strText = row["Message"].ToString();
							break;
						}
					}
				}
			}
			ShowReceived(strPhone, strRef, strText);
		}

		/// <summary>
		/// The message of a new-message popup.
		/// </summary>
		public DmFrmShowMessage(DmMainFrame mainFrm, string strPhone, string strDate, string strText)
		{
			InitializeComponent();
			frmMain = mainFrm;
			ShowReceived(strPhone, strDate, strText);
		}

		private void ShowReceived(string strPhone, string strDate, string strText)
		{
			Text = "Message";
			lblNumber.Text = "From";
			txtNumber.Text = strPhone;
			txtNumber.ReadOnly = true;
			lblDate.Text = strDate;
			txtMessage.Text = strText;
			txtMessage.ReadOnly = true;
			btnSend.Visible = false;
		}

		private void InitializeComponent()
		{
			this.lblNumber = new Label();
			this.txtNumber = new TextBox();
			this.lblDate = new Label();
			this.txtMessage = new TextBox();
			this.btnReply = new Janus.Windows.EditControls.UIButton();
			this.btnSend = new Janus.Windows.EditControls.UIButton();
			this.btnClose = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			this.lblNumber.Location = new Point(12, 15);
			this.lblNumber.Size = new Size(50, 20);
			this.txtNumber.Location = new Point(64, 12);
			this.txtNumber.Size = new Size(150, 20);
			this.txtNumber.MaxLength = 20;
			this.lblDate.Location = new Point(224, 15);
			this.lblDate.Size = new Size(156, 20);
			this.txtMessage.Multiline = true;
			this.txtMessage.ScrollBars = ScrollBars.Vertical;
			this.txtMessage.Location = new Point(12, 42);
			this.txtMessage.Size = new Size(368, 130);
			this.btnReply.Text = "Reply";
			this.btnReply.Location = new Point(12, 182);
			this.btnReply.Size = new Size(75, 24);
			this.btnReply.Click += new EventHandler(this.btnReply_Click);
			this.btnSend.Text = "Send";
			this.btnSend.Location = new Point(224, 182);
			this.btnSend.Size = new Size(75, 24);
			this.btnSend.Click += new EventHandler(this.btnSend_Click);
			this.btnClose.Text = "Close";
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.btnClose.Location = new Point(305, 182);
			this.btnClose.Size = new Size(75, 24);
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(392, 218);
			this.Controls.AddRange(new Control[] { this.lblNumber, this.txtNumber, this.lblDate, this.txtMessage, this.btnReply, this.btnSend, this.btnClose });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void btnReply_Click(object sender, EventArgs e)
		{
			Text = "Reply";
			lblNumber.Text = "To";
			lblDate.Text = "";
			txtMessage.Text = "";
			txtMessage.ReadOnly = false;
			btnReply.Visible = false;
			btnSend.Visible = true;
			txtMessage.Focus();
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			string number = txtNumber.Text.Trim();
			if (number.TrimStart('+').Length == 0 || !IsDigits(number.TrimStart('+')))
			{
				MessageBox.Show(this, "Please enter a valid mobile number.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (txtMessage.Text.Trim() == "")
			{
				MessageBox.Show(this, "Please type the message.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			try
			{
				DataTable dtPhone = new DataTable("Sending");
				dtPhone.Columns.Add("MobileNo");
				dtPhone.Rows.Add(new object[] { number });

				OutBox outBox = new OutBox();
				outBox.DataSource = dtPhone;
				outBox.SMSMessage = txtMessage.Text.Trim();
				outBox.PhoneNumberField = "MobileNo";
				outBox.GroupName = number;
				outBox.Source = "Contacts";
				outBox.SentItemId = new Random().Next(10000);
				new DBUtilities().InsertSentItems("", number, outBox.SMSMessage, DateTime.Now.ToString(), outBox.SentItemId);
				ObjThrOutBox = new Thread(new ThreadStart(outBox.InsertIntoOutBox));
				ObjThrOutBox.Start();
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private static bool IsDigits(string text)
		{
			foreach (char c in text)
			{
				if (!char.IsDigit(c))
				{
					return false;
				}
			}
			return true;
		}
	}
}
