using System;
using System.Windows.Forms;

namespace DeviceManager.UI.modules
{
	/// <summary>
	/// Asks the user for the file to import contacts from.
	/// </summary>
	public class Import
	{
		/// <summary>
		/// Shows an open-file dialog for files of the given extension ("xml" or "csv");
		/// returns the chosen path, or "" when the user cancels.
		/// </summary>
		public static string GetFileName(string strExtension)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = strExtension.ToUpper() + " files (*." + strExtension + ")|*." + strExtension;
			dialog.CheckFileExists = true;
			if (dialog.ShowDialog() == DialogResult.OK)
				return dialog.FileName;
			return "";
		}
	}
}
