namespace GsmLink 
{
	/// <summary>
	/// Handler invoked when signal quality changes, carrying SignalQualityChangedEventArgs.
	/// </summary>
	public delegate void SignalQualityChangedEventHandler(object sender, SignalQualityChangedEventArgs e);

	/// <summary>
	/// Carries the new signal quality percentage (-1 lost, -2 unknown).
	/// </summary>
	public class SignalQualityChangedEventArgs : System.EventArgs
	{
		private int signalQuality;

		public SignalQualityChangedEventArgs(int signalQuality)
		{
			this.signalQuality = signalQuality;
		}

		public int SignalQuality
		{
			get { return signalQuality; }
		}
	}
}
