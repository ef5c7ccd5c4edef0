// Stands in for CompactDB.exe, the outside tool behind Compact and repair. DeviceManager.exe starts
// it from its own folder, without arguments, and exits so that the database is not held open. It waits
// until no process has SMSDB.dat (in its own folder) open, compacts it through Mono.Data.Sqlite, the
// SQLite that the OleDb stand-in uses (VACUUM), and ends.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Mono.Unix;

namespace CompactDB
{
	static class Program
	{
		static void Main()
		{
			// Started as "<folder>\CompactDB.exe": Application.StartupPath reads that folder, as DataManager does.
			string database = Path.Combine(Application.StartupPath, "SMSDB.dat");
			while (IsOpen(database))
				Thread.Sleep(200);
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + database + ";FailIfMissing=True"))
			using (SqliteCommand vacuum = new SqliteCommand("VACUUM", connection))
			{
				connection.Open();
				vacuum.ExecuteNonQuery();
			}
		}

		/// <summary>True while another process holds the file open (a link to it in /proc/PID/fd).</summary>
		static bool IsOpen(string file)
		{
			string self = Process.GetCurrentProcess().Id.ToString();
			foreach (string process in Directory.GetDirectories("/proc"))
			{
				if (Path.GetFileName(process) == self)
					continue;
				try
				{
					foreach (UnixFileSystemInfo fd in new UnixDirectoryInfo(process + "/fd").GetFileSystemEntries())
						if (new UnixSymbolicLinkInfo(fd.FullName).ContentsPath == file)
							return true;
				}
				catch (Exception)
				{
					// Not a process, another user's, or gone meanwhile.
				}
			}
			return false;
		}
	}
}
