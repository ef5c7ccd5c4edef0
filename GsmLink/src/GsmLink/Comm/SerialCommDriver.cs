using System;
using System.Configuration;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace GsmLink.Comm
{
	/// <summary>
	/// Talks AT commands to a modem over a serial port. Commands end in CR (PDUs in Ctrl-Z);
	/// an answer is read until one of the end tokens has arrived with its line end, or until
	/// the timeout, when what was read so far is returned. The UI thread and GsmDevice's
	/// send/receive thread share one driver, so every exchange runs under one lock.
	/// </summary>
	public class SerialCommDriver : CommDriver
	{
		private readonly object sync = new object();
		private SerialPort serialPort = null;
		private string portName;
		private string configFile = "";
		private string profileName = "";

		/// <summary>
		/// port names the serial port; an empty one takes the ComPort setting.
		/// </summary>
		public SerialCommDriver(string port)
		{
			portName = (port != null && port != "") ? port : ConfigurationManager.AppSettings["ComPort"];
		}

		public override string ConfigFile
		{
			get { return configFile; }
		}

		public override string ProfileName
		{
			get { return profileName; }
		}

		public override bool HasConfigDialogBox
		{
			get { return false; }
		}

		public override bool HasOwnConfigFile
		{
			get { return false; }
		}

		/// <summary>
		/// A serial driver is configured once it has a port name.
		/// </summary>
		public override bool IsConfigured
		{
			get { return portName != null && portName != ""; }
		}

		/// <summary>
		/// A serial driver's profile is the port to use.
		/// </summary>
		public override void Configure(string configFile, string profileName)
		{
			if (configFile == null || configFile == "" || profileName == null || profileName == "")
			{
				throw new ArgumentException("configFile and profileName must not be empty.");
			}
			this.configFile = configFile;
			this.profileName = profileName;
			portName = profileName;
		}

		public override void ShowConfigDialogBox()
		{
			throw new NotSupportedException("The serial driver has no configuration dialog box.");
		}

		public override bool IsStarted
		{
			get { return serialPort != null && serialPort.IsOpen; }
		}

		/// <summary>
		/// Opens the port at the BaudRate setting (9600 when unset), 8N1, DTR and RTS raised.
		/// </summary>
		public override void Start()
		{
			lock (sync)
			{
				if (IsStarted)
				{
					return;
				}
				int baudRate;
				if (!Int32.TryParse(ConfigurationManager.AppSettings["BaudRate"], out baudRate) || baudRate <= 0)
				{
					baudRate = 9600;
				}
				SerialPort port = new SerialPort(portName, baudRate, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);
				port.Handshake = Handshake.None;
				port.DtrEnable = true;
				port.RtsEnable = true;
				port.Open();
				serialPort = port;
			}
		}

		public override void Stop()
		{
			lock (sync)
			{
				if (serialPort != null)
				{
					try
					{
						serialPort.Close();
					}
					catch (Exception)
					{
						// the device may already be gone
					}
					serialPort = null;
				}
			}
		}

		/// <summary>
		/// Drops what the device sent unasked, then writes command.
		/// </summary>
		public override bool SendCommand(string command)
		{
			lock (sync)
			{
				if (!IsStarted)
				{
					throw new InvalidOperationException("The driver is not started.");
				}
				serialPort.DiscardInBuffer();
				serialPort.Write(command);
				return true;
			}
		}

		public override string GetResponse(string[] endTokens, TimeSpan timeout)
		{
			if (endTokens == null || endTokens.Length == 0)
			{
				throw new ArgumentException("endTokens is empty.");
			}
			foreach (string token in endTokens)
			{
				if (token == null || token == "")
				{
					throw new ArgumentException("endTokens contains an empty token.");
				}
			}
			lock (sync)
			{
				if (!IsStarted)
				{
					throw new InvalidOperationException("The driver is not started.");
				}
				StringBuilder response = new StringBuilder();
				DateTime deadline = DateTime.Now + timeout;
				while (DateTime.Now < deadline)
				{
					if (serialPort.BytesToRead > 0)
					{
						response.Append(serialPort.ReadExisting());
						if (IsComplete(response.ToString(), endTokens))
						{
							break;
						}
					}
					else
					{
						Thread.Sleep(10);
					}
				}
				return response.ToString();
			}
		}

		/// <summary>
		/// The prompt "&gt;" ends an answer at once; any other token once its line has ended.
		/// </summary>
		private static bool IsComplete(string response, string[] endTokens)
		{
			foreach (string token in endTokens)
			{
				int i = response.IndexOf(token);
				if (i >= 0 && (token == ATCommands.PROMPT || response.IndexOf(ATCommands.CRLF, i + token.Length) >= 0))
				{
					return true;
				}
			}
			return false;
		}

		public override string Transact(string command, string[] endTokens, TimeSpan timeout)
		{
			lock (sync)
			{
				SendCommand(command);
				return GetResponse(endTokens, timeout);
			}
		}

		/// <summary>
		/// Runs the commands in turn, pauseTime apart, within timeout in all; stops at the first
		/// answer that does not match its success pattern. Returns the last answer read.
		/// </summary>
		public override string Transact(string[] commands, string[][] endTokens, string[] successTokens, out string[] responses, TimeSpan pauseTime, TimeSpan timeout)
		{
			responses = new string[commands.Length];
			string response = "";
			lock (sync)
			{
				DateTime deadline = DateTime.Now + timeout;
				for (int i = 0; i < commands.Length; i++)
				{
					if (i > 0)
					{
						Thread.Sleep(pauseTime);
					}
					TimeSpan left = deadline - DateTime.Now;
					response = Transact(commands[i], endTokens[i], left > TimeSpan.Zero ? left : TimeSpan.Zero);
					responses[i] = response;
					if (!Regex.IsMatch(response, successTokens[i]))
					{
						break;
					}
				}
			}
			return response;
		}
	}
}
