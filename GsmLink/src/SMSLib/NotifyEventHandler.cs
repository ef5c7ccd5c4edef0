namespace SMSLib 
{
	/// <summary> 
	/// OnNotify delegate. 
	/// </summary> 
	public delegate void NotifyEventHandler(object sender, packetInfo e);
}
