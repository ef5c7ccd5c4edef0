/*
 * Wraps a battery level percentage in event data, so handlers of the matching delegate read it
 * through a read-only property.
 */
namespace GsmLink 
{
	public delegate void BatteryLevelChangedEventHandler(object sender, BatteryLevelChangedEventArgs e);

	/// <summary>
	/// Carries the new battery level percentage.
	/// </summary>
	public class BatteryLevelChangedEventArgs : System.EventArgs
	{
		/// <summary>
		/// Set only by the constructor; no setter exists.
		/// </summary>
		private int batteryLevel;

		public BatteryLevelChangedEventArgs(int batteryLevel)
		{
			this.batteryLevel = batteryLevel;
		}

		public int BatteryLevel
		{
			get { return batteryLevel; }
		}
	}
}
