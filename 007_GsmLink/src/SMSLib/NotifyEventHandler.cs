using Thrower.RAS;
namespace SMSLib 
{
	/// <summary> 
	/// OnNotify delegate. 
	/// </summary> 
	public delegate void NotifyEventHandler(object sender, packetInfo e);
}
