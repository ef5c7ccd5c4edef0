/*
 * Shows a folder-picking dialog that starts at My Computer and is restricted to file-system
 * folders, then keeps the chosen path for reading through ReturnPath.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ALDAREX.Controls
{
	public partial class DirBrowser : FolderNameEditor
	{
		public DirBrowser()
		{
		}

		public string ReturnPath
		{
			get
			{
				return this.strReturnPath;
			}
		}

		private FolderBrowser fb = new FolderBrowser();
		private string strReturnPath = string.Empty;
		/// <summary>
		/// Each call overwrites ReturnPath: the picked directory on OK and an empty string on any
		/// other result, so a cancel never leaves an earlier choice behind.
		/// </summary>
		public DialogResult ShowDialog()
		{
			fb.Description = "Choose Directory";
			fb.StartLocation = FolderBrowserFolder.MyComputer;
			fb.Style = FolderBrowserStyles.RestrictToFilesystem;
			DialogResult dr = fb.ShowDialog();
			
			if(dr == DialogResult.OK)
			{
				this.strReturnPath = fb.DirectoryPath;
			}
			else
			{
				this.strReturnPath = string.Empty;
			}
			return dr;
		}
	}
}
