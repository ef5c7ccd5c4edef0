using System;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace DeviceManager.UI
{
	/// <summary>
	/// Device settings: the modem's port and speed, port auto-detection, and the log and
	/// duplicate options, written to the appSettings of the program's .config file the way
	/// DmMainFrame.UpdateConfiguration writes it.
	/// </summary>
	public class DmFrmAppSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.ComboBox cmbPort;
		private System.Windows.Forms.Label lblBaud;
		private System.Windows.Forms.ComboBox cmbBaud;
		private System.Windows.Forms.CheckBox chkAutodetect;
		private System.Windows.Forms.CheckBox chkLogFiles;
		private System.Windows.Forms.CheckBox chkLogBackup;
		private System.Windows.Forms.CheckBox chkDuplicates;
		private System.Windows.Forms.Label lblMessage;
		private Janus.Windows.EditControls.UIButton btnOk;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private DmMainFrame FrmMain = null;
		private string strConfigFile = Application.ExecutablePath + ".config";

		public DmFrmAppSettings(DmMainFrame mainFrm)
		{
			FrmMain = mainFrm;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblPort = new System.Windows.Forms.Label();
			this.cmbPort = new System.Windows.Forms.ComboBox();
			this.lblBaud = new System.Windows.Forms.Label();
			this.cmbBaud = new System.Windows.Forms.ComboBox();
			this.chkAutodetect = new System.Windows.Forms.CheckBox();
			this.chkLogFiles = new System.Windows.Forms.CheckBox();
			this.chkLogBackup = new System.Windows.Forms.CheckBox();
			this.chkDuplicates = new System.Windows.Forms.CheckBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnOk = new Janus.Windows.EditControls.UIButton();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			// 
			// lblPort
			// 
			this.lblPort.Location = new System.Drawing.Point(12, 15);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(90, 20);
			this.lblPort.Text = "Port";
			// 
			// cmbPort
			// 
			// Editable, so that a port the system doesn't list (a device path) can be typed.
			this.cmbPort.Location = new System.Drawing.Point(106, 12);
			this.cmbPort.Name = "cmbPort";
			this.cmbPort.Size = new System.Drawing.Size(190, 21);
			// 
			// lblBaud
			// 
			this.lblBaud.Location = new System.Drawing.Point(12, 43);
			this.lblBaud.Name = "lblBaud";
			this.lblBaud.Size = new System.Drawing.Size(90, 20);
			this.lblBaud.Text = "Baud rate";
			// 
			// cmbBaud
			// 
			this.cmbBaud.Items.AddRange(new object[] {"9600", "19200", "38400", "57600", "115200"});
			this.cmbBaud.Location = new System.Drawing.Point(106, 40);
			this.cmbBaud.Name = "cmbBaud";
			this.cmbBaud.Size = new System.Drawing.Size(190, 21);
			// 
			// chkAutodetect
			// 
			this.chkAutodetect.Location = new System.Drawing.Point(12, 70);
			this.chkAutodetect.Name = "chkAutodetect";
			this.chkAutodetect.Size = new System.Drawing.Size(284, 20);
			this.chkAutodetect.Text = "Detect the device's port at start";
			// 
			// chkLogFiles
			// 
			this.chkLogFiles.Location = new System.Drawing.Point(12, 94);
			this.chkLogFiles.Name = "chkLogFiles";
			this.chkLogFiles.Size = new System.Drawing.Size(284, 20);
			this.chkLogFiles.Text = "Write SMS log files";
			// 
			// chkLogBackup
			// 
			this.chkLogBackup.Location = new System.Drawing.Point(12, 118);
			this.chkLogBackup.Name = "chkLogBackup";
			this.chkLogBackup.Size = new System.Drawing.Size(284, 20);
			this.chkLogBackup.Text = "Keep a backup of the log files";
			// 
			// chkDuplicates
			// 
			this.chkDuplicates.Location = new System.Drawing.Point(12, 142);
			this.chkDuplicates.Name = "chkDuplicates";
			this.chkDuplicates.Size = new System.Drawing.Size(284, 20);
			this.chkDuplicates.Text = "Allow contacts with the same mobile number";
			// 
			// lblMessage
			// 
			this.lblMessage.ForeColor = System.Drawing.Color.Red;
			this.lblMessage.Location = new System.Drawing.Point(12, 166);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(284, 20);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(130, 192);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 24);
			this.btnOk.Text = "OK";
			this.btnOk.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(216, 192);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// DmFrmAppSettings
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(308, 228);
			this.Controls.Add(this.lblPort);
			this.Controls.Add(this.cmbPort);
			this.Controls.Add(this.lblBaud);
			this.Controls.Add(this.cmbBaud);
			this.Controls.Add(this.chkAutodetect);
			this.Controls.Add(this.chkLogFiles);
			this.Controls.Add(this.chkLogBackup);
			this.Controls.Add(this.chkDuplicates);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DmFrmAppSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Device Settings";
			this.Load += new System.EventHandler(this.DmFrmAppSettings_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The .config file read as a DataSet: Tables[1] holds the appSettings key/value rows.
		/// </summary>
		private DataSet ReadConfig()
		{
			DataSet dsConfig = new DataSet();
			dsConfig.ReadXml(strConfigFile);
			return dsConfig;
		}

		private static string GetSetting(DataSet dsConfig, string strKey)
		{
			foreach (DataRow dr in dsConfig.Tables[1].Rows)
			{
				if (dr[0].ToString() == strKey)
				{
					return dr[1].ToString();
				}
			}
			return "";
		}

		private static void SetSetting(DataSet dsConfig, string strKey, string strValue)
		{
			foreach (DataRow dr in dsConfig.Tables[1].Rows)
			{
				if (dr[0].ToString() == strKey)
				{
					dr[1] = strValue;
					return;
				}
			}
			// A key the file lacks is added to the same appSettings section.
			DataRow drNew = dsConfig.Tables[1].NewRow();
			drNew[0] = strKey;
			drNew[1] = strValue;
			if (dsConfig.Tables[1].Columns.Count > 2 && dsConfig.Tables[1].Rows.Count > 0)
			{
				drNew[2] = dsConfig.Tables[1].Rows[0][2];
			}
			dsConfig.Tables[1].Rows.Add(drNew);
		}

		private void DmFrmAppSettings_Load(object sender, System.EventArgs e)
		{
			try
			{
				foreach (string strPort in SerialPort.GetPortNames())
				{
					cmbPort.Items.Add(strPort);
				}
				DataSet dsConfig = ReadConfig();
				cmbPort.Text = GetSetting(dsConfig, "ComPort");
				cmbBaud.Text = GetSetting(dsConfig, "BaudRate");
				chkAutodetect.Checked = GetSetting(dsConfig, "AutodetectDevice") == "Yes";
				chkLogFiles.Checked = GetSetting(dsConfig, "LogFiles") == "Yes";
				chkLogBackup.Checked = GetSetting(dsConfig, "AllowLogfileBackup") == "Yes";
				// The import refuses duplicates only for "No".
				chkDuplicates.Checked = GetSetting(dsConfig, "AllowDuplicates") != "No";
			}
			catch (Exception ex)
			{
				lblMessage.Text = ex.Message;
				btnOk.Enabled = false;
			}
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			int intBaud;
			if (cmbPort.Text.Trim() == "" && !chkAutodetect.Checked)
			{
				lblMessage.Text = "Please enter the port, or let it be detected.";
				return;
			}
			if (!Int32.TryParse(cmbBaud.Text.Trim(), out intBaud) || intBaud <= 0)
			{
				lblMessage.Text = "Please enter the baud rate as a number.";
				return;
			}
			try
			{
				DataSet dsConfig = ReadConfig();
				SetSetting(dsConfig, "ComPort", cmbPort.Text.Trim());
				SetSetting(dsConfig, "BaudRate", intBaud.ToString());
				SetSetting(dsConfig, "AutodetectDevice", chkAutodetect.Checked ? "Yes" : "No");
				SetSetting(dsConfig, "LogFiles", chkLogFiles.Checked ? "Yes" : "No");
				SetSetting(dsConfig, "AllowLogfileBackup", chkLogBackup.Checked ? "Yes" : "No");
				SetSetting(dsConfig, "AllowDuplicates", chkDuplicates.Checked ? "Yes" : "No");
				dsConfig.AcceptChanges();
				dsConfig.WriteXml(strConfigFile);
				System.Configuration.ConfigurationManager.RefreshSection("appSettings");
				// The main window read these once at start; it uses the new values from now on.
				FrmMain.strComPort = cmbPort.Text.Trim();
				FrmMain.strBaudRate = intBaud.ToString();
				FrmMain.strLogFiles = chkLogFiles.Checked ? "Yes" : "No";
				FrmMain.strAllowLogfileBackup = chkLogBackup.Checked ? "Yes" : "No";
				FrmMain.strAllowDuplicates = chkDuplicates.Checked ? "Yes" : "No";
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch (Exception ex)
			{
				lblMessage.Text = ex.Message;
			}
		}
	}
}
