namespace GsmLink
{
	/// <summary>
	/// Handler reporting the outcome of a send through SendMessageResultEventArgs.
	/// </summary>
	public delegate void SendMessageResultEventHandler(object sender, SendMessageResultEventArgs e);
}
