using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DeviceManager.UI;

namespace BackupDatabase
{
	/// <summary>
	/// Backs the program's database SMSDB.dat up to a chosen file, or restores it from one.
	/// </summary>
	public class BackupRestoreUtil : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblFile;
		private System.Windows.Forms.TextBox txtFile;
		private System.Windows.Forms.Label lblMessage;
		private Janus.Windows.EditControls.UIButton btnBackup;
		private Janus.Windows.EditControls.UIButton btnRestore;
		private Janus.Windows.EditControls.UIButton btnClose;
		private DmMainFrame FrmMain = null;
		private string strDBPath = Path.Combine(Application.StartupPath, "SMSDB.dat");

		public BackupRestoreUtil(DmMainFrame mainFrm)
		{
			FrmMain = mainFrm;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblFile = new System.Windows.Forms.Label();
			this.txtFile = new System.Windows.Forms.TextBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnBackup = new Janus.Windows.EditControls.UIButton();
			this.btnRestore = new Janus.Windows.EditControls.UIButton();
			this.btnClose = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			// 
			// lblFile
			// 
			this.lblFile.Location = new System.Drawing.Point(12, 12);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(340, 20);
			this.lblFile.Text = "Backup file (left empty, Backup and Restore ask for it)";
			// 
			// txtFile
			// 
			this.txtFile.Location = new System.Drawing.Point(12, 36);
			this.txtFile.Name = "txtFile";
			this.txtFile.Size = new System.Drawing.Size(340, 20);
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 62);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(340, 32);
			// 
			// btnBackup
			// 
			this.btnBackup.Location = new System.Drawing.Point(100, 100);
			this.btnBackup.Name = "btnBackup";
			this.btnBackup.Size = new System.Drawing.Size(80, 24);
			this.btnBackup.Text = "Backup";
			this.btnBackup.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
			// 
			// btnRestore
			// 
			this.btnRestore.Location = new System.Drawing.Point(186, 100);
			this.btnRestore.Name = "btnRestore";
			this.btnRestore.Size = new System.Drawing.Size(80, 24);
			this.btnRestore.Text = "Restore";
			this.btnRestore.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(272, 100);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.Text = "Close";
			this.btnClose.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// BackupRestoreUtil
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(364, 136);
			this.Controls.Add(this.lblFile);
			this.Controls.Add(this.txtFile);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnBackup);
			this.Controls.Add(this.btnRestore);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BackupRestoreUtil";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Backup / Restore Database";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The file typed in, or the one chosen in the dialog given; "" when none.
		/// </summary>
		private string ChosenFile(FileDialog fdFile)
		{
			if (txtFile.Text.Trim() == "")
			{
				fdFile.Filter = "Backup files (*.bak)|*.bak|All files (*.*)|*.*";
				fdFile.FileName = "SMSDB_" + DateTime.Now.ToString("yyyyMMdd") + ".bak";
				if (fdFile.ShowDialog(this) == DialogResult.OK)
				{
					txtFile.Text = fdFile.FileName;
				}
			}
			return txtFile.Text.Trim();
		}

		private void btnBackup_Click(object sender, System.EventArgs e)
		{
			string strFile = ChosenFile(new SaveFileDialog());
			if (strFile == "")
			{
				return;
			}
			try
			{
				if (Path.GetFullPath(strFile) == Path.GetFullPath(strDBPath))
				{
					lblMessage.Text = "Please choose another file than the database itself.";
					return;
				}
				File.Copy(strDBPath, strFile, true);
				lblMessage.Text = "The database was backed up to " + strFile;
			}
			catch (Exception ex)
			{
				lblMessage.Text = ex.Message;
			}
		}

		private void btnRestore_Click(object sender, System.EventArgs e)
		{
			string strFile = ChosenFile(new OpenFileDialog());
			if (strFile == "")
			{
				return;
			}
			try
			{
				if (!File.Exists(strFile))
				{
					lblMessage.Text = "The file " + strFile + " does not exist.";
					return;
				}
				if (Path.GetFullPath(strFile) == Path.GetFullPath(strDBPath))
				{
					lblMessage.Text = "Please choose another file than the database itself.";
					return;
				}
				File.Copy(strFile, strDBPath, true);
				lblMessage.Text = "The database was restored from " + strFile;
			}
			catch (Exception ex)
			{
				lblMessage.Text = ex.Message;
			}
		}
	}
}
