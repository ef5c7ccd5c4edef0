using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DeviceManager.Tests.App
{
	/// <summary>
	/// The program keeps its data files next to its exe (Application.StartupPath). Under
	/// `dotnet test` that folder is the test host's, not the test output, so the data files the
	/// build put in the output (a fresh SMSDB.dat from data/SMSDB.sql, Templates.xml, the
	/// updater's App.config, Schedules.xml if the build made one, else none) are copied there once
	/// per run before the "App" tests, with the updater that Check for updates starts from there
	/// (quameRen.exe, its config and libwinapi.so), the compaction tool that Compact and repair
	/// starts from there (CompactDB.exe) and the program's config that the updater writes.
	/// </summary>
	public class AppDataFixture
	{
		public AppDataFixture()
		{
			string from = AppDomain.CurrentDomain.BaseDirectory;
			string to = Application.StartupPath;
			if (Path.GetFullPath(from).TrimEnd('/') == Path.GetFullPath(to).TrimEnd('/'))
				return;
			foreach (string name in new string[] { "SMSDB.dat", "Templates.xml", "App.config", "Schedules.xml", "quameRen.exe", "quameRen.exe.config", "libwinapi.so", "DeviceManager.exe.config", "CompactDB.exe" })
			{
				if (File.Exists(Path.Combine(from, name)))
					File.Copy(Path.Combine(from, name), Path.Combine(to, name), true);
				else if (name == "Schedules.xml")
					File.Delete(Path.Combine(to, name));
			}
		}
	}

	[CollectionDefinition("App")]
	public class AppCollection : ICollectionFixture<AppDataFixture>
	{
	}
}
