using System;
using System.Data;
using System.Windows.Forms;

namespace DeviceManager.UI
{
	/// <summary>
	/// Asks the update service for the newest version (Command0). It reads the two versions as
	/// quameRen.CheckingUpdates does, through the same UpdateVersionInfo proxy, and leaves
	/// the comparison to the caller.
	/// </summary>
	public class AutoUpdate
	{
		private bool newversion = false;

		public AutoUpdate(bool newVersion)
		{
			newversion = newVersion;
		}

		/// <summary>
		/// The service's version table (column Appversion); empty when it cannot be reached.
		/// </summary>
		public DataSet GettingRemoteFileInfo()
		{
			DataSet Ds = new DataSet();
			try
			{
				quameRen.Updater.UpdateVersionInfo ObjUpdate = new quameRen.Updater.UpdateVersionInfo();
				Ds = ObjUpdate.NewversionInfo();
				return Ds;
			}
			catch (Exception)
			{
				return Ds;
			}
		}

		/// <summary>
		/// The installed version: Appversion of App.config in the program's folder, the file the
		/// updater reads; empty when it is missing.
		/// </summary>
		public string GettingLocalFileInfo()
		{
			string strlocalversion = "";
			try
			{
				DataSet Ds = new DataSet();
				Ds.ReadXml(Application.StartupPath + "\\App.config");
				strlocalversion = (Ds.Tables[0].Rows[0]["Appversion"]).ToString();
				return strlocalversion;
			}
			catch (Exception)
			{
				return strlocalversion;
			}
		}
	}
}
