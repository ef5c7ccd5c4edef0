using System;

namespace GsmLink.Comm
{
	/// <summary>
	/// Gives the driver for a port name.
	/// </summary>
	public class CommDriverFactory
	{
		private CommDriverFactory()
		{
		}

		/// <summary>
		/// The serial driver for port (e.g. "COM3", or a device path such as /dev/ttyUSB0); an
		/// empty port takes the ComPort setting.
		/// </summary>
		public static ICommDriver GetCommDriver(string port)
		{
			return new SerialCommDriver(port);
		}
	}
}
