namespace GsmLink
{
	/// <summary>
	/// Represents the status of a SMS message.
	/// </summary>
	public enum MessageStatus
	{
		/// <summary>
		/// All and Unknown follow the four concrete statuses as values 4 and 5.
		/// </summary>
		Unread = 0,
		Read = 1,
		Unsent = 2,
		Sent = 3,
		All = 4,
		Unknown = 5,
	}
}
