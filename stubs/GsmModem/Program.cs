// Stands in for a GSM modem on a serial port: opens a pseudo-terminal, links it at the path
// given on the command line (the path the ComPort setting names) and answers there, in PDU
// mode, the AT commands GsmLink sends (see Modem.cs).
//   mono GsmModem.exe /tmp/gsmmodem [--operator NAME] [--csq 0-31|99] [--battery 0-100]
// The files it keeps are in <path>.d/ (see Modem.cs).
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;

namespace GsmModem
{
	static class Program
	{
		const int O_RDWR = 2, O_NOCTTY = 0x100;

		[DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
		[DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
		[DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
		[DllImport("libc")] static extern IntPtr ptsname(int fd);
		[DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
		[DllImport("libc", SetLastError = true)] static extern int symlink(string target, string linkPath);
		[DllImport("libc", SetLastError = true)] static extern int tcgetattr(int fd, byte[] termios);
		[DllImport("libc")] static extern void cfmakeraw(byte[] termios);
		[DllImport("libc", SetLastError = true)] static extern int tcsetattr(int fd, int when, byte[] termios);
		[DllImport("libc", SetLastError = true)] static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
		[DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] buffer, IntPtr count);

		static int Main(string[] args)
		{
			if (args.Length < 1 || args.Length % 2 != 1)
			{
				Console.Error.WriteLine("usage: mono GsmModem.exe <link path> [--operator NAME] [--csq 0-31|99] [--battery 0-100]");
				return 2;
			}
			string link = args[0];
			string operatorName = "Stand-in GSM";
			int csq = 20, battery = 80;
			for (int i = 1; i < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--operator": operatorName = args[i + 1]; break;
					case "--csq": csq = int.Parse(args[i + 1]); break;
					case "--battery": battery = int.Parse(args[i + 1]); break;
					default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
				}
			}

			int master = posix_openpt(O_RDWR | O_NOCTTY);
			if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
			{
				Console.Error.WriteLine("cannot open a pseudo-terminal (errno " + Marshal.GetLastWin32Error() + ")");
				return 1;
			}
			string slavePath = Marshal.PtrToStringAnsi(ptsname(master));
			// The modem keeps the line open itself, so it stays up while clients come and go,
			// and makes it raw so nothing on it is echoed or translated by the terminal.
			int slave = open(slavePath, O_RDWR | O_NOCTTY);
			byte[] termios = new byte[256];
			tcgetattr(slave, termios);
			cfmakeraw(termios);
			tcsetattr(slave, 0, termios);

			File.Delete(link);
			if (symlink(slavePath, link) != 0)
			{
				Console.Error.WriteLine("cannot link " + link + " (errno " + Marshal.GetLastWin32Error() + ")");
				return 1;
			}
			Console.CancelKeyPress += delegate { File.Delete(link); };
			// Ended with SIGTERM (kill), it removes the link as well.
			UnixSignal term = new UnixSignal(Signum.SIGTERM);
			new Thread(delegate() { term.WaitOne(); File.Delete(link); Environment.Exit(0); }) { IsBackground = true }.Start();

			Modem modem = new Modem(link + ".d", operatorName, csq, battery, delegate(byte[] answer)
			{
				write(master, answer, (IntPtr)answer.Length);
			});
			Thread spool = new Thread(delegate()
			{
				while (true)
				{
					modem.CheckDeliveries();
					Thread.Sleep(200);
				}
			});
			spool.IsBackground = true;
			spool.Start();
			Console.WriteLine("GSM modem stand-in at " + link + " (" + slavePath + "), files in " + link + ".d");

			byte[] buffer = new byte[4096];
			while (true)
			{
				int n = (int)read(master, buffer, (IntPtr)buffer.Length);
				if (n > 0)
				{
					modem.Receive(buffer, n);
				}
				else
				{
					Thread.Sleep(50);
				}
			}
		}
	}
}
