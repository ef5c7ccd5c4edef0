using System;

namespace DeviceManager.UI
{
	/// <summary>
	/// The log manager's shared state: the text of the last message's transaction log entry.
	/// </summary>
	public class LManager
	{
		public static string MessageLog = "";
	}
}
