/*
 * A ListView that adds a linear search for a row by the exact text in one column, returning its
 * index or -1.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALDAREX.Controls
{
	public class SearchListView : ListView
	{
		private System.ComponentModel.Container components = null;
		public SearchListView(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		/// <summary>
		/// Compares each row's subitem nCol using ordinal string equality and stops at the first
		/// match. A row without that column throws; the exception text is shown in a message box
		/// and -1 is returned.
		/// </summary>
		public int SearchString(string str, int nCol)
		{
			try
			{
				int nCount = base.Items.Count;
				for(int i = 0; i < nCount; i++)
				{
					if(base.Items[i].SubItems[nCol].Text == str)
					{
						return i;
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
			return -1;
		}
		public SearchListView()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
