using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace eZSMSManager.Modules
{
	/// <summary>
	/// Registration state and the locks shared by the sending threads.
	/// </summary>
	public class RegUtil
	{
		/// <summary>Serialises the sending of one message at a time.</summary>
		public static object lockvariable = new object();
		/// <summary>Serialises the firing of schedules.</summary>
		public static object schedulelockvariable = new object();

		/// <summary>The licence server that confirms a stored registration.</summary>
		private const string LicenceServerUrl = "http://shop.example/catalog/license.aspx";

		/// <summary>
		/// True only when a registration is stored (Registration.dat next to the executable:
		/// the user name, then the registration key) and the licence server confirms it.
		/// With no stored registration, no server, or any answer but "Success", false.
		/// </summary>
		public static bool IsRegistered()
		{
			try
			{
				string strFile = Path.Combine(Application.StartupPath, "Registration.dat");
				if (!File.Exists(strFile))
					return false;
				string[] lines = File.ReadAllLines(strFile);
				if (lines.Length < 2 || lines[0].Trim() == "" || lines[1].Trim() == "")
					return false;
				string strUrl = LicenceServerUrl + "?user=" + Uri.EscapeDataString(lines[0].Trim()) + "&key=" + Uri.EscapeDataString(lines[1].Trim());
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(strUrl);
				request.Timeout = 10000;
				using (WebResponse response = request.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream()))
				{
					return reader.ReadToEnd().Trim() == "Success";
				}
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
