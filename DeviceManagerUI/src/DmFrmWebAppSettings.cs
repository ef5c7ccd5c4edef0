using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DeviceManager.UI.modules;

namespace DeviceManager.UI
{
	/// <summary>
	/// Sending mode (device or web) and the web gateway's account: user, password, sender name
	/// and sender number, stored in the web-options row DataManager.DisplayWebOptions reads
	/// (user and password encrypted with TemplatWizard.Security).
	/// </summary>
	public class DmFrmWebAppSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton rbDevice;
		private System.Windows.Forms.RadioButton rbWeb;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.TextBox txtSender;
		private System.Windows.Forms.TextBox txtSenderNumber;
		private System.Windows.Forms.Label lblMessage;
		private Janus.Windows.EditControls.UIButton btnOk;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private DmMainFrame FrmMain = null;
		private DataTable dtOptions = null;
		private int intRow = 0;

		public DmFrmWebAppSettings(DmMainFrame mainFrm)
		{
			FrmMain = mainFrm;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.rbDevice = new System.Windows.Forms.RadioButton();
			this.rbWeb = new System.Windows.Forms.RadioButton();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtSender = new System.Windows.Forms.TextBox();
			this.txtSenderNumber = new System.Windows.Forms.TextBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnOk = new Janus.Windows.EditControls.UIButton();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			// 
			// rbDevice
			// 
			this.rbDevice.Location = new System.Drawing.Point(12, 12);
			this.rbDevice.Name = "rbDevice";
			this.rbDevice.Size = new System.Drawing.Size(140, 20);
			this.rbDevice.Text = "Send by device";
			// 
			// rbWeb
			// 
			this.rbWeb.Location = new System.Drawing.Point(160, 12);
			this.rbWeb.Name = "rbWeb";
			this.rbWeb.Size = new System.Drawing.Size(140, 20);
			this.rbWeb.Text = "Send by web";
			intRow = 1;
			this.AddRow("User", this.txtUser);
			this.txtPassword.PasswordChar = '*';
			this.AddRow("Password", this.txtPassword);
			this.AddRow("Sender name", this.txtSender);
			this.AddRow("Sender number", this.txtSenderNumber);
			// 
			// lblMessage
			// 
			this.lblMessage.ForeColor = System.Drawing.Color.Red;
			this.lblMessage.Location = new System.Drawing.Point(12, 12 + intRow * 28);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(300, 20);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(146, 40 + intRow * 28);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 24);
			this.btnOk.Text = "OK";
			this.btnOk.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(232, 40 + intRow * 28);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// DmFrmWebAppSettings
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(324, 76 + intRow * 28);
			this.Controls.Add(this.rbDevice);
			this.Controls.Add(this.rbWeb);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DmFrmWebAppSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			this.Load += new System.EventHandler(this.DmFrmWebAppSettings_Load);
			this.ResumeLayout(false);
		}

		private void AddRow(string strCaption, TextBox txtField)
		{
			Label lblCaption = new Label();
			lblCaption.Location = new System.Drawing.Point(12, 15 + intRow * 28);
			lblCaption.Size = new System.Drawing.Size(100, 20);
			lblCaption.Text = strCaption;
			txtField.Location = new System.Drawing.Point(116, 12 + intRow * 28);
			txtField.Name = "txt" + strCaption.Replace(" ", "");
			txtField.Size = new System.Drawing.Size(196, 20);
			this.Controls.Add(lblCaption);
			this.Controls.Add(txtField);
			intRow++;
		}

		private void DmFrmWebAppSettings_Load(object sender, System.EventArgs e)
		{
			rbDevice.Checked = DmMainFrame.SendingOption;
			rbWeb.Checked = !DmMainFrame.SendingOption;
			try
			{
				// Columns by position: 1 user, 2 password, 3 sender, 5 sender number.
				dtOptions = DataManager.DisplayWebOptions().Tables[0];
				DataRow dr = dtOptions.Rows[0];
				txtUser.Text = TemplatWizard.Security.Decrypt(dr[1].ToString());
				txtPassword.Text = TemplatWizard.Security.Decrypt(dr[2].ToString());
				txtSender.Text = dr[3].ToString();
				txtSenderNumber.Text = dr[5].ToString();
			}
			catch (Exception ex)
			{
				lblMessage.Text = ex.Message;
				btnOk.Enabled = false;
			}
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// The gateway's login is needed for web sending only.
			if (rbWeb.Checked && (txtUser.Text.Trim() == "" || txtPassword.Text == ""))
			{
				lblMessage.Text = "Please enter the user and the password.";
				return;
			}
			string strNumber = txtSenderNumber.Text.Trim();
			for (int i = 0; i < strNumber.Length; i++)
			{
				if (!Char.IsDigit(strNumber[i]) && !(i == 0 && strNumber[i] == '+'))
				{
					lblMessage.Text = "The sender number may hold digits only.";
					return;
				}
			}
			OleDbConnection conn = null;
			try
			{
				DataColumnCollection dcOptions = dtOptions.Columns;
				string strSql = "update WebOptions set [" + dcOptions[1].ColumnName + "] = ?, [" + dcOptions[2].ColumnName + "] = ?, [" + dcOptions[3].ColumnName + "] = ?, [" + dcOptions[5].ColumnName + "] = ? where [" + dcOptions[0].ColumnName + "] = ?";
				conn = DataManager.GetConnection();
				OleDbCommand cmd = new OleDbCommand(strSql, conn);
				cmd.Parameters.AddWithValue("@p0", TemplatWizard.Security.Encrypt(txtUser.Text.Trim()));
				cmd.Parameters.AddWithValue("@p1", TemplatWizard.Security.Encrypt(txtPassword.Text));
				cmd.Parameters.AddWithValue("@p2", txtSender.Text.Trim());
				cmd.Parameters.AddWithValue("@p3", strNumber);
				cmd.Parameters.AddWithValue("@p4", dtOptions.Rows[0][0]);
				cmd.ExecuteNonQuery();
				// The caller switches the program to the chosen mode after OK.
				DmMainFrame.SendingOption = rbDevice.Checked;
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch (Exception ex)
			{
				lblMessage.Text = ex.Message;
			}
			finally
			{
				if (conn != null)
				{
					conn.Close();
				}
			}
		}
	}
}
