using System;

namespace GsmLink.Comm
{
	/// <summary>
	/// The base of the communication drivers, with the patterns GsmDevice matches the device
	/// answers against.
	/// </summary>
	public abstract class CommDriver : ICommDriver
	{
		/// <summary>
		/// A final "OK" result line (verbose answers, ATV1).
		/// </summary>
		public const string MODEM_OK = @"\r\nOK\r\n";

		/// <summary>
		/// "ERROR", "+CMS ERROR: n" or "+CME ERROR: n".
		/// </summary>
		public const string MODEM_ERROR = @"ERROR";

		public abstract string ConfigFile { get; }
		public abstract string ProfileName { get; }
		public abstract bool HasConfigDialogBox { get; }
		public abstract bool HasOwnConfigFile { get; }
		public abstract bool IsConfigured { get; }
		public abstract void Configure(string configFile, string profileName);
		public abstract void ShowConfigDialogBox();
		public abstract bool IsStarted { get; }
		public abstract void Start();
		public abstract void Stop();
		public abstract bool SendCommand(string command);
		public abstract string GetResponse(string[] endTokens, TimeSpan timeout);
		public abstract string Transact(string command, string[] endTokens, TimeSpan timeout);
		public abstract string Transact(string[] commands, string[][] endTokens, string[] successTokens, out string[] responses, TimeSpan pauseTime, TimeSpan timeout);
	}
}
