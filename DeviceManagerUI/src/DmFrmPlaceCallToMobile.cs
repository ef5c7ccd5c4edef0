using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceManager.UI
{
	/// <summary>
	/// Places a voice call to a typed number through the modem (GsmDevice.PlaceCall, ATD) and
	/// hangs it up (GsmDevice.HangUp, ATH).
	/// </summary>
	public class DmFrmPlaceCallToMobile : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Label lblNumber;
		protected System.Windows.Forms.TextBox txtNumber;
		private System.Windows.Forms.Label lblStatus;
		private Janus.Windows.EditControls.UIButton btnDial;
		private Janus.Windows.EditControls.UIButton btnHangUp;
		private Janus.Windows.EditControls.UIButton btnClose;
		protected DmMainFrame frmMain = null;
		private bool bInCall = false;

		public DmFrmPlaceCallToMobile(DmMainFrame mainFrm)
		{
			InitializeComponent();
			frmMain = mainFrm;
		}

		private void InitializeComponent()
		{
			this.lblNumber = new Label();
			this.txtNumber = new TextBox();
			this.lblStatus = new Label();
			this.btnDial = new Janus.Windows.EditControls.UIButton();
			this.btnHangUp = new Janus.Windows.EditControls.UIButton();
			this.btnClose = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			this.lblNumber.Text = "Mobile No";
			this.lblNumber.Location = new Point(12, 15);
			this.lblNumber.Size = new Size(90, 20);
			this.txtNumber.Location = new Point(104, 12);
			this.txtNumber.Size = new Size(170, 20);
			this.txtNumber.MaxLength = 20;
			this.lblStatus.Location = new Point(12, 42);
			this.lblStatus.Size = new Size(262, 20);
			this.btnDial.Text = "Call";
			this.btnDial.Location = new Point(37, 70);
			this.btnDial.Size = new Size(75, 24);
			this.btnDial.Click += new EventHandler(this.btnDial_Click);
			this.btnHangUp.Text = "Hang up";
			this.btnHangUp.Enabled = false;
			this.btnHangUp.Location = new Point(118, 70);
			this.btnHangUp.Size = new Size(75, 24);
			this.btnHangUp.Click += new EventHandler(this.btnHangUp_Click);
			this.btnClose.Text = "Close";
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.btnClose.Location = new Point(199, 70);
			this.btnClose.Size = new Size(75, 24);
			this.AcceptButton = this.btnDial;
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(286, 106);
			this.Controls.AddRange(new Control[] { this.lblNumber, this.txtNumber, this.lblStatus, this.btnDial, this.btnHangUp, this.btnClose });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Place Call";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DmFrmPlaceCall_Closing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private bool DeviceReady()
		{
			if (frmMain.device == null || !frmMain.device.IsConnected)
			{
				lblStatus.Text = "The device is not connected.";
				return false;
			}
			return true;
		}

		private void btnDial_Click(object sender, EventArgs e)
		{
			string number = txtNumber.Text.Trim();
			if (number.TrimStart('+').Length == 0)
			{
				lblStatus.Text = "Please enter the number to call.";
				return;
			}
			if (!DeviceReady())
			{
				return;
			}
			try
			{
				lblStatus.Text = "Calling " + number + "...";
				lblStatus.Refresh();
				string answer = frmMain.device.PlaceCall(number);
				bInCall = true;
				btnHangUp.Enabled = true;
				btnDial.Enabled = false;
				lblStatus.Text = "Calling " + number + ": " + answer;
			}
			catch (Exception ex)
			{
				lblStatus.Text = ex.Message;
			}
		}

		private void btnHangUp_Click(object sender, EventArgs e)
		{
			HangUp();
		}

		private void HangUp()
		{
			try
			{
				if (DeviceReady())
				{
					frmMain.device.HangUp();
					lblStatus.Text = "Call ended.";
				}
			}
			catch (Exception ex)
			{
				lblStatus.Text = ex.Message;
			}
			bInCall = false;
			btnHangUp.Enabled = false;
			btnDial.Enabled = true;
		}

		private void DmFrmPlaceCall_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing the window during a call ends it.
			if (bInCall)
			{
				HangUp();
			}
		}
	}
}
