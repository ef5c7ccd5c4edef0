/*
 * Packages what a device reported earlier (manufacturer, model, serial number and network
 * provider) as event data: the constructor stores all four and read-only properties return them
 * unchanged.
 */
namespace GsmLink
{
	public delegate void SwappedEventHandler(object sender, SwappedEventArgs e);

	/// <summary>
	/// Carries what the device reported before it was found swapped.
	/// </summary>
	public class SwappedEventArgs : System.EventArgs
	{
		/// <summary>
		/// These four fields are set only in the constructor, so their values stay fixed after
		/// construction.
		/// </summary>
		private string oldManufacturer;
		private string oldModel;
		private string oldSerialNumber;
		private string oldNetworkProvider;

		public SwappedEventArgs(string oldManufacturer, string oldModel, string oldSerialNumber, string oldNetworkProvider)
		{
			this.oldManufacturer = oldManufacturer;
			this.oldModel = oldModel;
			this.oldSerialNumber = oldSerialNumber;
			this.oldNetworkProvider = oldNetworkProvider;
		}

		public string OldManufacturer
		{
			get { return oldManufacturer; }
		}

		public string OldModel
		{
			get { return oldModel; }
		}

		public string OldSerialNumber
		{
			get { return oldSerialNumber; }
		}

		public string OldNetworkProvider
		{
			get { return oldNetworkProvider; }
		}
	}
}
