using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace DeviceManager.Tests.App
{
	/// <summary>
	/// Runs stubs/WebHost for one test on a free port with a fresh folder, and points this process's
	/// web requests, and those of the processes it starts, at it through http_proxy; afterwards
	/// stops it and puts the proxy back.
	/// </summary>
	sealed class WebStandIn : IDisposable
	{
		public readonly string Folder;
		readonly Process process;
		readonly string oldSetting;
		readonly IWebProxy oldProxy = WebRequest.DefaultWebProxy;

		public WebStandIn()
		{
			Folder = Path.Combine(Path.GetTempPath(), "webhost-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			string exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(WebStandIn).Assembly.CodeBase).LocalPath), "WebHost.exe");
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + Folder + "\"");
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			process = Process.Start(start);
			if (process.StandardOutput.ReadLine() == null)
				throw new InvalidOperationException("the web stand-in did not start");
			oldSetting = Environment.GetEnvironmentVariable("http_proxy");
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
			// Mono reads http_proxy into the default proxy once per process; this asks it again.
			WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
		}

		/// <summary>Gives the gateway an account with the given credits.</summary>
		public void Account(string user, string password, int credits)
		{
			File.AppendAllText(Path.Combine(Folder, "accounts.txt"), user + "\t" + password + "\t" + credits + "\n");
		}

		public int Credits(string user)
		{
			return int.Parse(File.ReadAllLines(Path.Combine(Folder, "accounts.txt")).Select(l => l.Split('\t')).Single(a => a[0] == user)[2]);
		}

		/// <summary>The messages the gateway sent: number, sender, type, text.</summary>
		public string[][] Sent()
		{
			string log = Path.Combine(Folder, "sent.log");
			return File.Exists(log) ? File.ReadAllLines(log).Select(l => l.Split('\t')).ToArray() : new string[0][];
		}

		/// <summary>Puts a version on the update service, with files of the given names to download.</summary>
		public void Updates(string version, params string[] files)
		{
			string dir = Path.Combine(Folder, "updates");
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "version.txt"), version);
			foreach (string name in files)
				File.WriteAllText(Path.Combine(dir, name), "update file " + name);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("http_proxy", oldSetting);
			WebRequest.DefaultWebProxy = oldProxy;
			try
			{
				process.Kill();
				process.WaitForExit(5000);
			}
			catch (InvalidOperationException)
			{
			}
			Directory.Delete(Folder, true);
		}
	}
}
