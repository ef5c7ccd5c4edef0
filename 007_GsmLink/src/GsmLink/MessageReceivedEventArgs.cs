namespace GsmLink 
{
	/// <summary>
	/// Handler invoked when a message arrives, carrying MessageReceivedEventArgs.
	/// </summary>
	public delegate void MessageReceivedEventHandler(object sender, MessageReceivedEventArgs e);
}
