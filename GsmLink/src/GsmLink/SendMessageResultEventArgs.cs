namespace GsmLink
{
	/// <summary>
	/// Handler reporting the outcome of a send through SendMessageResultEventArgs.
	/// </summary>
	public delegate void SendMessageResultEventHandler(object sender, SendMessageResultEventArgs e);

	/// <summary>
	/// Carries the message a send was about and the sender's count: the retries made
	/// (SendMessage) or the flag value the other send methods pass.
	/// </summary>
	public class SendMessageResultEventArgs : System.EventArgs
	{
		private int count;
		private SmsMessage message;

		public SendMessageResultEventArgs(int count, SmsMessage message)
		{
			this.count = count;
			this.message = message;
		}

		public int Count
		{
			get { return count; }
		}

		public SmsMessage Message
		{
			get { return message; }
		}
	}
}
