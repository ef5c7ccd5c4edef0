namespace GsmLink 
{
	/// <summary>
	/// Handler invoked when signal quality changes, carrying SignalQualityChangedEventArgs.
	/// </summary>
	public delegate void SignalQualityChangedEventHandler(object sender, SignalQualityChangedEventArgs e);
}
