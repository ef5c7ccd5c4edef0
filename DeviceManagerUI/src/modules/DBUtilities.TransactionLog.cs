using System;
using System.IO;
using System.Windows.Forms;

namespace DeviceManager.UI.modules
{
    public partial class DBUtilities
    {
        /// <summary>
        /// Appends one entry to the transaction log, Logs\sms\Transactions.log next to the
        /// executable. An empty entry is not written.
        /// </summary>
        public static void InsertTransactionLog(string strMessageLog)
        {
            if (strMessageLog == null || strMessageLog.Trim() == "")
                return;
            string strDir = Path.Combine(Path.Combine(Application.StartupPath, "Logs"), "sms");
            Directory.CreateDirectory(strDir);
            File.AppendAllText(Path.Combine(strDir, "Transactions.log"), DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss tt") + "\t" + strMessageLog + Environment.NewLine);
        }
    }
}
