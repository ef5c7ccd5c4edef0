namespace GsmLink
{
	/// <summary>
	/// Represents the encoding scheme used in a SMS message.
	/// </summary>
	public enum EncodingScheme
	{
		/// <summary>
		/// Text, Data and Ucs2 cover known schemes; Unknown marks anything else.
		/// </summary>
		Text, 
		Data,
		Ucs2,
		Unknown, 
	}
}
