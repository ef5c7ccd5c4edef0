using System;
using System.Windows.Forms;
using System.Diagnostics;
using Del_PGBStatus = Del_PGBDownLoadStatus;



namespace TemplatWizard
{
    /// <summary>
    /// Class for creating the setup like msi or exe
    /// </summary>
    public class Cab
    {
        // To fire the event of the Progress bar
        private event Del_PGBStatus d;

        /// <summary>
        /// Handlers are kept on the private event d; this accessor only forwards add and remove to
        /// it.
        /// </summary>
        public event Del_PGBStatus Event_PGBStatus
        {
            add { d += value; }
            remove { d -= value; }
        }

        #region methods

        /// <summary>
        /// Runs the extraction batch file without a window
        /// </summary>
        public void MainFunction()
        {
            try
            {
                // The batch file name is relative, so it is looked up from the process working
                // directory; a missing file lands in the catch below.
                ProcessStartInfo PInfo = new ProcessStartInfo("extract.bat");
                PInfo.CreateNoWindow = true;
                // UseShellExecute must be false for CreateNoWindow to take effect, which also
                // means the path is not resolved through shell associations.
                PInfo.UseShellExecute = false;
                // The process is started and not awaited, so this returns before extraction
                // finishes and its exit code is never read.
                Process.Start(PInfo);
            }
            catch (Exception err)
            {
                // Any start failure is only shown to the user; callers get no signal that
                // extraction did not run.
                MessageBox.Show(err.Message);
            }
        }
     
        #endregion
    }
}
