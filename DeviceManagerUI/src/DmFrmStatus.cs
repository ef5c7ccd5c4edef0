using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DeviceManager.UI.modules;

namespace DeviceManager.UI
{
	/// <summary>
	/// Runs ImportData on a worker thread and shows its progress, its counts and the rows it
	/// refused; the summary is also written to Logs\import.
	/// </summary>
	public class DmFrmStatus : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblGroup;
		private System.Windows.Forms.ProgressBar pbImport;
		private System.Windows.Forms.Label lblCounts;
		private System.Windows.Forms.ListBox lstLog;
		private Janus.Windows.EditControls.UIButton btnStop;
		private Janus.Windows.EditControls.UIButton btnClose;
		private DmMainFrame FrmMain = null;
		private NameValueCollection NvcCol = null;
		private string strFileName = "";
		private string strGroup = "";
		private int GroupId = 0;
		private ImportData objImport = null;
		private Thread thrImport = null;
		private StringBuilder sbLog = new StringBuilder();
		private bool bFinished = false;

		public DmFrmStatus(DmMainFrame mainFrm, NameValueCollection Nvc, string strfilename, string strgroup, int groupid)
		{
			FrmMain = mainFrm;
			NvcCol = Nvc;
			strFileName = strfilename;
			strGroup = strgroup;
			GroupId = groupid;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblGroup = new System.Windows.Forms.Label();
			this.pbImport = new System.Windows.Forms.ProgressBar();
			this.lblCounts = new System.Windows.Forms.Label();
			this.lstLog = new System.Windows.Forms.ListBox();
			this.btnStop = new Janus.Windows.EditControls.UIButton();
			this.btnClose = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			// 
			// lblGroup
			// 
			this.lblGroup.Location = new System.Drawing.Point(12, 12);
			this.lblGroup.Name = "lblGroup";
			this.lblGroup.Size = new System.Drawing.Size(360, 20);
			this.lblGroup.Text = "Importing into " + strGroup;
			// 
			// pbImport
			// 
			this.pbImport.Location = new System.Drawing.Point(12, 36);
			this.pbImport.Name = "pbImport";
			this.pbImport.Size = new System.Drawing.Size(360, 20);
			// 
			// lblCounts
			// 
			this.lblCounts.Location = new System.Drawing.Point(12, 62);
			this.lblCounts.Name = "lblCounts";
			this.lblCounts.Size = new System.Drawing.Size(360, 20);
			// 
			// lstLog
			// 
			this.lstLog.HorizontalScrollbar = true;
			this.lstLog.Location = new System.Drawing.Point(12, 86);
			this.lstLog.Name = "lstLog";
			this.lstLog.Size = new System.Drawing.Size(360, 150);
			// 
			// btnStop
			// 
			this.btnStop.Location = new System.Drawing.Point(206, 246);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(80, 24);
			this.btnStop.Text = "Stop";
			this.btnStop.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// btnClose
			// 
			this.btnClose.Enabled = false;
			this.btnClose.Location = new System.Drawing.Point(292, 246);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.Text = "Close";
			this.btnClose.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// DmFrmStatus
			// 
			this.ClientSize = new System.Drawing.Size(384, 282);
			this.ControlBox = false;
			this.Controls.Add(this.lblGroup);
			this.Controls.Add(this.pbImport);
			this.Controls.Add(this.lblCounts);
			this.Controls.Add(this.lstLog);
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DmFrmStatus";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import Status";
			this.Load += new System.EventHandler(this.DmFrmStatus_Load);
			this.ResumeLayout(false);
		}

		private void DmFrmStatus_Load(object sender, System.EventArgs e)
		{
			objImport = new ImportData(NvcCol, strFileName, strGroup, GroupId, FrmMain);
			objImport.Event_UpdateProgress += new Update_ImportProgress(this.UpdateProgress);
			objImport.Event_Log += new WriteLogProcess(this.WriteLog);
			objImport.Event_Stop += new Stop_ImportData(this.StopImport);
			thrImport = new Thread(new ThreadStart(this.RunImport));
			thrImport.IsBackground = true;
			thrImport.Name = "eZSMS Import";
			thrImport.Start();
		}

		/// <summary>
		/// The worker: an error the import lets through ends it with a message instead of ending
		/// the program.
		/// </summary>
		private void RunImport()
		{
			try
			{
				objImport.MainModule();
			}
			catch (Exception ex)
			{
				string strError = ex.Message;
				OnUIThread(delegate
				{
					lstLog.Items.Add("Import stopped: " + strError);
					sbLog.Append("Import stopped: " + strError + "\r\n");
					Finish();
				});
			}
		}

		/// <summary>
		/// The import raises its events on its own threads; the form is changed on its own.
		/// </summary>
		private void OnUIThread(MethodInvoker miWork)
		{
			try
			{
				if (this.IsHandleCreated && !this.IsDisposed)
				{
					this.BeginInvoke(miWork);
				}
			}
			catch (Exception)
			{
				// The form closed between the check and the call.
			}
		}

		private void UpdateProgress(int Total, int Processed)
		{
			OnUIThread(delegate
			{
				if (bFinished)
				{
					return;
				}
				pbImport.Maximum = Math.Max(Total, 1);
				pbImport.Value = Math.Min(Processed, pbImport.Maximum);
				lblCounts.Text = "Processed " + Processed + " of " + Total;
			});
		}

		private void WriteLog(int Row, int Result, string Reason, int Total)
		{
			// Result 0 is an imported row; anything else was refused by ImportData's checks.
			if (Result == 0)
			{
				return;
			}
			string strLine = "Row " + (Row + 1) + ": not imported" + (Reason != "" ? " (" + Reason + ")" : "");
			OnUIThread(delegate
			{
				lstLog.Items.Add(strLine);
				sbLog.Append(strLine + "\r\n");
			});
		}

		private void StopImport(int Valid, int Invalid, int Total)
		{
			OnUIThread(delegate
			{
				pbImport.Maximum = Math.Max(Total, 1);
				pbImport.Value = Math.Min(Valid + Invalid, pbImport.Maximum);
				lblCounts.Text = "Total " + Total + ", imported " + Valid + ", not imported " + Invalid;
				Finish();
			});
		}

		/// <summary>
		/// Ends the run: writes the log file and lets the user close the window.
		/// </summary>
		private void Finish()
		{
			if (bFinished)
			{
				return;
			}
			bFinished = true;
			btnStop.Enabled = false;
			btnClose.Enabled = true;
			// The main window's group tree shows the imported group and contacts.
			FrmMain.InitTreeView();
			try
			{
				string strDir = Path.Combine(Path.Combine(Application.StartupPath, "Logs"), "import");
				Directory.CreateDirectory(strDir);
				string strLog = "\r\n######################### Log Started " + DateTime.Now.ToString() + " #######################\r\n";
				strLog += "File\t\t\t: " + strFileName + "\r\n";
				strLog += "Group\t\t\t: " + strGroup + "\r\n";
				strLog += lblCounts.Text + "\r\n";
				strLog += sbLog.ToString();
				strLog += "######################### Log Ended " + DateTime.Now.ToString() + " #######################\r\n";
				File.AppendAllText(Path.Combine(strDir, "Import_" + DateTime.Now.ToString("yyyyMMdd") + ".log"), strLog);
			}
			catch (Exception ex)
			{
				lstLog.Items.Add("The log could not be written: " + ex.Message);
			}
		}

		private void btnStop_Click(object sender, System.EventArgs e)
		{
			// The row in progress still finishes; the import then raises its stop event.
			objImport.Kill();
			btnStop.Enabled = false;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
