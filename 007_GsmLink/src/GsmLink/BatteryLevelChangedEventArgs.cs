namespace GsmLink 
{
	/// <summary>
	/// Handler for battery level change notifications raised with BatteryLevelChangedEventArgs.
	/// </summary>
	public delegate void BatteryLevelChangedEventHandler(object sender, BatteryLevelChangedEventArgs e);
}
