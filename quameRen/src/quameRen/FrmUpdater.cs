using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace quameRen
{
    /// <summary>
    /// The updater program, quameRen.exe, which DeviceManager.exe starts from its own folder when
    /// Check for updates finds a newer version. It checks the connection (InterNet), compares the
    /// versions (CheckingUpdates over its own folder, the program's) and downloads the new files
    /// into temp\ on a thread (FileDownLoad), showing the progress. Once they are all in, it sets
    /// Newversion to true in DeviceManager.exe.config, so the program's next Check for updates
    /// offers to install them; every other outcome is told to the user and ends it.
    /// </summary>
    public class FrmUpdater : Form
    {
        private Label lblStatus;
        private ProgressBar pgbDownload;
        private Button btnCancel;
        private FileDownLoad ObjDownLoad = null;

        public FrmUpdater()
        {
            lblStatus = new Label();
            pgbDownload = new ProgressBar();
            btnCancel = new Button();
            SuspendLayout();
            lblStatus.Location = new Point(12, 12);
            lblStatus.Size = new Size(360, 20);
            lblStatus.Text = "Checking for updates...";
            pgbDownload.Location = new Point(12, 40);
            pgbDownload.Size = new Size(360, 20);
            btnCancel.Location = new Point(297, 72);
            btnCancel.Size = new Size(75, 24);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            ClientSize = new Size(384, 108);
            Controls.Add(lblStatus);
            Controls.Add(pgbDownload);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Updater";
            Shown += new EventHandler(FrmUpdater_Shown);
            ResumeLayout(false);
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmUpdater());
        }

        private void FrmUpdater_Shown(object sender, EventArgs e)
        {
            Refresh();
            InterNet ObjInterNet = new InterNet();
            ObjInterNet.Event_Internet += new Del_Internet(ObjInterNet_Event_Internet);
            ObjInterNet.Event_Exception += new Del_Exception(Event_Exception);
            ObjInterNet.IsInternetAvailable();
        }

        private void ObjInterNet_Event_Internet()
        {
            CheckingUpdates ObjCheckingUpdates = new CheckingUpdates(Application.StartupPath);
            ObjCheckingUpdates.Eevent_NoUpdates += new Del_NoUpdates(ObjCheckingUpdates_Eevent_NoUpdates);
            ObjCheckingUpdates.Eevent_NewUpdates += new Del_NewUpdates(ObjCheckingUpdates_Eevent_NewUpdates);
            ObjCheckingUpdates.Event_Exception += new Del_UpdateException(Event_Exception);
            ObjCheckingUpdates.GettingFileVersions();
        }

        private void ObjCheckingUpdates_Eevent_NewUpdates(DataSet Ds)
        {
            lblStatus.Text = "Downloading the updates...";
            ObjDownLoad = new FileDownLoad(Ds);
            ObjDownLoad.Event_ShowProgress += new Del_ShowProgress(ObjDownLoad_Event_ShowProgress);
            ObjDownLoad.Event_PGBStatus += new Del_PGBDownLoadStatus(ObjDownLoad_Event_PGBStatus);
            ObjDownLoad.Event_Close += new Del_DownLoadClose(ObjDownLoad_Event_Close);
            ObjDownLoad.Event_Abort += new Del_DownLoadAbort(ObjDownLoad_Event_Abort);
            ObjDownLoad.Event_DownloadException += new Del_DownloadException(ObjDownLoad_Event_DownloadException);
            Thread ThrDownLoad = new Thread(new ThreadStart(ObjDownLoad.GetNewVersion));
            ThrDownLoad.IsBackground = true;
            ThrDownLoad.Start();
        }

        // The download thread and its timer raise these.
        private void ObjDownLoad_Event_ShowProgress()
        {
            BeginInvoke(new MethodInvoker(delegate { pgbDownload.Value = 0; }));
        }

        private void ObjDownLoad_Event_PGBStatus(double totalsize, double downloadedsize)
        {
            if (!IsDisposed && totalsize > 0)
                BeginInvoke(new MethodInvoker(delegate { pgbDownload.Value = (int)Math.Min(100, downloadedsize * 100 / totalsize); }));
        }

        private void ObjDownLoad_Event_Close()
        {
            string strConfig = Path.Combine(Application.StartupPath, "DeviceManager.exe.config");
            XmlDocument config = new XmlDocument();
            config.Load(strConfig);
            ((XmlElement)config.SelectSingleNode("/configuration/appSettings/add[@key='Newversion']")).SetAttribute("value", "true");
            config.Save(strConfig);
            BeginInvoke(new MethodInvoker(Close));
        }

        private void ObjCheckingUpdates_Eevent_NoUpdates()
        {
            Finish("You are running the latest version.", MessageBoxIcon.Information);
        }

        private void Event_Exception()
        {
            Finish("Unable to connect to the update server.\n\nConnect to the internet and check for updates later.", MessageBoxIcon.Error);
        }

        private void ObjDownLoad_Event_Abort()
        {
            Finish("The download was cancelled.", MessageBoxIcon.Information);
        }

        private void ObjDownLoad_Event_DownloadException()
        {
            Finish("The updates could not be downloaded. Please check for updates again.", MessageBoxIcon.Error);
        }

        private void Finish(string message, MessageBoxIcon icon)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { Finish(message, icon); }));
                return;
            }
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, icon);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A running download stops at its next block and ends with Event_Abort.
            if (ObjDownLoad != null)
                ObjDownLoad.ThreadFlag = true;
            else
                Close();
        }
    }
}
