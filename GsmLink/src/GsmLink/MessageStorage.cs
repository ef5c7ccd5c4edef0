namespace GsmLink
{
	/// <summary>
	/// Represents the storage location of a SMS message.
	/// </summary>
	public enum MessageStorage
	{
		/// <summary>
		/// Both is the first member, so it is the default value.
		/// </summary>
		Both,
		Device,
		Sim, 
		Default,		// the device's own choice (AT+CPMS="MT")
	}
}
