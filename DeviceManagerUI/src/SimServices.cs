using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceManager.UI
{
	/// <summary>
	/// SIM services: sends a USSD code such as a balance request through the modem
	/// (GsmDevice.ServiceCommand, AT+CUSD) and shows the network's answer.
	/// </summary>
	public class SimServices : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblCode;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.TextBox txtAnswer;
		private Janus.Windows.EditControls.UIButton btnSend;
		private Janus.Windows.EditControls.UIButton btnClose;
		private DmMainFrame frmMain = null;

		public SimServices(DmMainFrame mainFrm)
		{
			InitializeComponent();
			frmMain = mainFrm;
		}

		private void InitializeComponent()
		{
			this.lblCode = new Label();
			this.txtCode = new TextBox();
			this.txtAnswer = new TextBox();
			this.btnSend = new Janus.Windows.EditControls.UIButton();
			this.btnClose = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			this.lblCode.Text = "Service code";
			this.lblCode.Location = new Point(12, 15);
			this.lblCode.Size = new Size(90, 20);
			this.txtCode.Location = new Point(104, 12);
			this.txtCode.Size = new Size(150, 20);
			this.txtCode.Text = "*123#";
			this.txtAnswer.Multiline = true;
			this.txtAnswer.ReadOnly = true;
			this.txtAnswer.Location = new Point(12, 42);
			this.txtAnswer.Size = new Size(322, 90);
			this.btnSend.Text = "Send";
			this.btnSend.Location = new Point(178, 142);
			this.btnSend.Size = new Size(75, 24);
			this.btnSend.Click += new EventHandler(this.btnSend_Click);
			this.btnClose.Text = "Close";
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.btnClose.Location = new Point(259, 142);
			this.btnClose.Size = new Size(75, 24);
			this.AcceptButton = this.btnSend;
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(346, 178);
			this.Controls.AddRange(new Control[] { this.lblCode, this.txtCode, this.txtAnswer, this.btnSend, this.btnClose });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "SIM Services";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			if (txtCode.Text.Trim() == "")
			{
				txtAnswer.Text = "Please enter the service code.";
				return;
			}
			if (frmMain.device == null || !frmMain.device.IsConnected)
			{
				txtAnswer.Text = "The device is not connected.";
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// ATCommands.Balance puts the code into AT+CUSD as given, so it is quoted here.
				string answer = frmMain.device.ServiceCommand("\"" + txtCode.Text.Trim() + "\"");
				txtAnswer.Text = answer == null ? "The network did not answer." : answer;
			}
			catch (Exception ex)
			{
				txtAnswer.Text = ex.Message;
			}
			Cursor.Current = Cursors.Default;
		}
	}
}
