using System;

namespace GsmLink
{
	/// <summary>
	/// Represents the synchronization options.
	/// </summary>
	[Flags]
	public enum SyncOptions
	{
		/// <summary>
		/// Bit flags combine freely; All sets all four, giving 0xF.
		/// </summary>
		None = 0x0,
		AutoSendReceive = 0x1,
		AutoDelete = 0x2,
		AutoNotify = 0x4,
		AutoPersist = 0x8,
		All = AutoSendReceive | AutoDelete | AutoNotify | AutoPersist,
	}
}
