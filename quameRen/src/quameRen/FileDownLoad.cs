/*
 * Downloads the files named in an update DataSet into a temp folder under the application's
 * startup directory, reporting progress and outcome through events. GetNewVersion asks the web
 * service for the total size and raises Event_ShowProgress. It then starts a one-second timer
 * whose handler raises Event_PGBStatus with the total and the running byte count. Each file is
 * streamed in 4096-byte chunks; setting ThreadFlag from another thread stops the loop and leads to
 * Event_Abort instead of Event_Close. Any exception closes open streams and raises
 * Event_DownloadException. GetNewVersion needs the DataSet constructor, because the other one
 * leaves DsNew null and the call ends in Event_DownloadException.
 */
using System;
using System.Threading;
using System.Net;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Timers;
using quameRen.Updater;

namespace quameRen
{
    public class FileDownLoad
    {
        public event Del_PGBDownLoadStatus Event_PGBStatus;
        public event Del_ShowProgress Event_ShowProgress;
        public event Del_DownloadException Event_DownloadException;
        public event Del_DownLoadClose Event_Close;
        public event Del_DownLoadAbort Event_Abort;

        /// <summary>
        /// Lock object shared by every instance, since the field is static.
        /// </summary>
        private static string threadlock = "";
        private bool threadflag = false;
        public bool ThreadFlag
        {
            get { return threadflag; }
            set
            {
                lock (threadlock)
                { threadflag = value; }
            }
        }

        double totalsize = 0;
        string strtempapppath = string.Empty;
        string strapppath = string.Empty;
        string strremotefileversion = string.Empty;

        
        DataSet DsNew;
        int downloadedsize = 0;
        public FileDownLoad(string strTempAppPath, string strAppPath, string strRemoteFileVersion)
        {

            strtempapppath = strTempAppPath;
            strapppath = strAppPath;
            strremotefileversion = strRemoteFileVersion;

        }

        public FileDownLoad(DataSet Ds)
        {
            DsNew = Ds;
        }

        public void GetNewVersion()
        {


            HttpWebRequest request = null;
            HttpWebResponse response = null;
            Stream sn = null;
            Stream so = null;

            System.Timers.Timer objTimer = new System.Timers.Timer();
            try
            {

                objTimer.Interval = 1000;
                objTimer.Elapsed += new ElapsedEventHandler(UpdateProgressbar);

                UpdateVersionInfo ObDsTotalsize = new UpdateVersionInfo();
                totalsize = ObDsTotalsize.GetNewversionSize();

                Event_ShowProgress();

                // Overwrites any path passed to the three-argument constructor.
                strtempapppath = System.Windows.Forms.Application.StartupPath + "\\temp";

                objTimer.Start();
                objTimer.Enabled = true;


                if (!Directory.Exists(strtempapppath))
                {
                    Directory.CreateDirectory(strtempapppath);
                }

                if (DsNew.Tables.Count > 0 && DsNew.Tables[0].Rows.Count > 0)
                {
                    // Column 0 is skipped; each later column of the first row holds one file name,
                    // used both as the local file name and as the name appended to the download
                    // base address.
                    for (int it = 1; it < DsNew.Tables[0].Columns.Count; it++)
                    {

                        // Checked before each file so that an abort skips the remaining ones.
                        if (threadflag) break;


                        so = File.Create(GetPathInFolder(strtempapppath, DsNew.Tables[0].Rows[0][it].ToString()));

                        request = (HttpWebRequest)WebRequest.Create("http://updates.example/downloads/" + DsNew.Tables[0].Rows[0][it].ToString());

                        WebProxy objwebproxy = new WebProxy();
                        objwebproxy.BypassProxyOnLocal = true;
                        try
                        {
                            if (WebProxy.GetDefaultProxy().Address.Authority.ToString() != "")
                            {
                                request.Proxy = WebProxy.GetDefaultProxy();
                            }
                        }
                        catch (Exception webproxy)
                        {

                        }

                        response = (HttpWebResponse)request.GetResponse();

                        sn = response.GetResponseStream();
                        byte[] by = new byte[4096];
                        int bytesread;

                        // Read returns 0 at the end of the stream, so the last pass writes
                        // nothing; the flag is also checked after each chunk so that an abort
                        // stops mid-file.
                        do
                        {
                            bytesread = sn.Read(by, 0, by.Length);
                            downloadedsize += bytesread;
                            so.Write(by, 0, bytesread);

                        } while (bytesread > 0 && !threadflag);

                        sn.Close();
                        so.Close();
                        response.Close();
                    }

                    if (sn != null) sn.Close();
                    if (so != null) so.Close();
                    if (response != null) response.Close();
                    objTimer.Close();

                    if (threadflag)
                        Event_Abort();
                    else
                        Event_Close();
                }
            }
            catch (Exception ex)
            {

                if (sn != null) sn.Close();
                if (so != null) so.Close();
                if (response != null) response.Close();
                objTimer.Close();

                Event_DownloadException();
            }

        }

        private static string GetPathInFolder(string folder, string name)
        {
            // The base gets a trailing separator so that a sibling folder such as temp2 cannot
            // pass the prefix test.
            string basePath = Path.GetFullPath(folder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(basePath, name));
            // A name like "..\x.exe" resolves to the parent folder and fails here; the IOException
            // reaches GetNewVersion's catch and raises Event_DownloadException.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new IOException("File name is outside the download folder: " + name);
            return fullPath;
        }

        //download percentage update
        private void UpdateProgressbar(object sender, ElapsedEventArgs e)
        {
            // Runs on a timer thread, so handlers of Event_PGBStatus are called off the UI thread.
            Event_PGBStatus(totalsize, (long)downloadedsize);
        }
    }
}
