// Example: DataGridLab's lab form, frmTest, over its demo database.
using System;
using System.Windows.Forms;

static class Program
{
    [STAThread]
    static void Main()
    {
        // frmTest's "C:\..." Data Source paths resolve from the working directory; the build put
        // the demo database under the C: folder next to this program.
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        Application.Run(new DataGridLab.frmTest());
    }
}
