namespace GsmLink
{
	/// <summary>
	/// Handler invoked with SwappedEventArgs when a swap event is raised.
	/// </summary>
	public delegate void SwappedEventHandler(object sender, SwappedEventArgs e);
}
