namespace GsmLink 
{
	/// <summary>
	/// Handler invoked when a message arrives, carrying MessageReceivedEventArgs.
	/// </summary>
	public delegate void MessageReceivedEventHandler(object sender, MessageReceivedEventArgs e);

	/// <summary>
	/// Carries the messages read from the device in one pass.
	/// </summary>
	public class MessageReceivedEventArgs : System.EventArgs
	{
		private SmsMessage[] messages;

		public MessageReceivedEventArgs(SmsMessage[] messages)
		{
			this.messages = messages;
		}

		public SmsMessage[] Messages
		{
			get { return messages; }
		}
	}
}
