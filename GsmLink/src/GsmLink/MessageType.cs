namespace GsmLink
{
	/// <summary>
	/// Represents the kind of SMS message.
	/// </summary>
	public enum MessageType
	{
		/// <summary>
		/// Numeric values distinguish received (0) and sent (1) messages.
		/// </summary>
		SmsDeliver = 0,		// Received message
		SmsSubmit = 1,		// Sent message
		Unknown = 2,
	}
}
