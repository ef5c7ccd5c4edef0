using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using GsmLink;
using GsmLink.Comm;

namespace DeviceManager.Tests.Gsm
{
    /// <summary>
    /// Runs stubs/GsmModem for one test on a fresh link path, and stops it afterwards.
    /// </summary>
    sealed class ModemStandIn : IDisposable
    {
        public readonly string Link;
        readonly string dir;
        readonly Process process;
        int delivered;

        public ModemStandIn(string options = "")
        {
            Link = Path.Combine(Path.GetTempPath(), "gsmmodem-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            dir = Link + ".d";
            string exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ModemStandIn).Assembly.CodeBase).LocalPath), "GsmModem.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + Link + " " + options);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            if (!WaitFor(() => File.Exists(Link) && File.Exists(Path.Combine(dir, "sim.txt")), 20))
            {
                Dispose();
                throw new InvalidOperationException("the GSM modem stand-in did not start");
            }
        }

        /// <summary>
        /// A GsmDevice on the stand-in, started the way the program starts it.
        /// </summary>
        public GsmDevice Connect(SyncOptions options)
        {
            GsmDevice device = new GsmDevice("Device", CommDriverFactory.GetCommDriver(Link), Link);
            device.SyncOptions = options;
            device.Start();
            return device;
        }

        /// <summary>
        /// Puts a message from sender on the SIM (through the stand-in's deliver folder).
        /// </summary>
        public void Deliver(string sender, string text)
        {
            string file = Path.Combine(dir, "deliver", (++delivered).ToString("D4"));
            File.WriteAllText(file + ".tmp", sender + "\n" + text);
            File.Move(file + ".tmp", file + ".sms");
        }

        /// <summary>
        /// The sent messages: number, scheme, part/parts, text.
        /// </summary>
        public string[][] Sent()
        {
            return Rows("sent.log");
        }

        /// <summary>
        /// The SIM store: index, status, sender, text.
        /// </summary>
        public string[][] Sim()
        {
            return Rows("sim.txt");
        }

        string[][] Rows(string name)
        {
            string[] lines = File.ReadAllText(Path.Combine(dir, name)).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            return Array.ConvertAll(lines, l => l.Split('\t'));
        }

        public static bool WaitFor(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Thread.Sleep(100);
            }
            return true;
        }

        public void Dispose()
        {
            try
            {
                process.Kill();
                process.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
            File.Delete(Link);
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
