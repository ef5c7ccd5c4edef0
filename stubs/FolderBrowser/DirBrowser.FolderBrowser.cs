// Stands in for FolderNameEditor.FolderBrowser (the Windows shell folder dialog), whose
// ShowDialog Mono leaves unimplemented. It hides the inherited type inside DirBrowser and shows
// Mono's FolderBrowserDialog instead. Only the members DirBrowser calls.
using System;
using System.Windows.Forms;

namespace ALDAREX.Controls
{
	public partial class DirBrowser
	{
		private class FolderBrowser
		{
			private FolderBrowserDialog dlg = new FolderBrowserDialog();

			public string Description
			{
				set { dlg.Description = value; }
			}

			/// <summary>Both enums number the shell folders alike (MyComputer is 17).</summary>
			public FolderBrowserFolder StartLocation
			{
				set { dlg.RootFolder = (Environment.SpecialFolder)value; }
			}

			/// <summary>Mono's dialog only lists file-system folders, which is the only style used.</summary>
			public FolderBrowserStyles Style
			{
				set { }
			}

			public string DirectoryPath
			{
				get { return dlg.SelectedPath; }
			}

			public DialogResult ShowDialog()
			{
				return dlg.ShowDialog();
			}
		}
	}
}
