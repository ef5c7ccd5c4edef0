using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace DeviceManager.Controls
{
	/// <summary>
	/// List view that sorts itself on a column-header click: the first click on a column sorts it
	/// ascending, the next click on the same column descending. Each column sorts with the
	/// comparer class SetComparerTypes gives for it (text when none). SearchString comes from
	/// SearchListView.
	/// </summary>
	public class DmSortListView : ALDAREX.Controls.SearchListView
	{
		private Type[] comparerTypes = new Type[0];
		private int nSortColumn = -1;
		private SortOrder sortOrder = SortOrder.None;

		public DmSortListView(System.ComponentModel.IContainer container) : base(container)
		{
		}

		public DmSortListView() : base()
		{
		}

		/// <summary>
		/// Order of the last sort; None until a header is clicked. It is already set when the
		/// ColumnClick event is raised.
		/// </summary>
		public SortOrder SortOrder
		{
			get { return sortOrder; }
		}

		/// <summary>
		/// One comparer type per column, in column order. Each type takes (int column, SortOrder)
		/// in its constructor.
		/// </summary>
		public void SetComparerTypes(Type[] types)
		{
			comparerTypes = types;
		}

		/// <summary>
		/// Gives the headers their sort arrows: image 0 points up (ascending), image 1 down.
		/// </summary>
		public void SetHeaderImageList()
		{
			ImageList images = new ImageList();
			for (int i = 0; i < 2; i++)
			{
				Bitmap bmp = new Bitmap(16, 16);
				Graphics g = Graphics.FromImage(bmp);
				Point[] pts = (i == 0) ? new Point[] { new Point(4, 10), new Point(12, 10), new Point(8, 5) }
					: new Point[] { new Point(4, 6), new Point(12, 6), new Point(8, 11) };
				g.FillPolygon(SystemBrushes.ControlDark, pts);
				g.Dispose();
				images.Images.Add(bmp);
			}
			this.SmallImageList = images;
		}

		protected override void OnColumnClick(ColumnClickEventArgs e)
		{
			if (e.Column == nSortColumn && sortOrder == SortOrder.Ascending)
				sortOrder = SortOrder.Descending;
			else
				sortOrder = SortOrder.Ascending;
			nSortColumn = e.Column;

			Type type = typeof(ListViewTextSort);
			if (e.Column < comparerTypes.Length && comparerTypes[e.Column] != null)
				type = comparerTypes[e.Column];
			this.ListViewItemSorter = (IComparer)Activator.CreateInstance(type, new object[] { e.Column, sortOrder });

			if (this.SmallImageList != null)
			{
				for (int i = 0; i < this.Columns.Count; i++)
					this.Columns[i].ImageIndex = (i != e.Column) ? -1 : (sortOrder == SortOrder.Ascending ? 0 : 1);
			}
			base.OnColumnClick(e);
		}
	}

	/// <summary>
	/// Compares two list items by the text of one column, ignoring case. A missing sub-item
	/// counts as "".
	/// </summary>
	public class ListViewTextSort : IComparer
	{
		private int nColumn;
		private SortOrder order;

		public ListViewTextSort(int column, SortOrder order)
		{
			nColumn = column;
			this.order = order;
		}

		public int Compare(object x, object y)
		{
			int n = CompareText(CellText((ListViewItem)x), CellText((ListViewItem)y));
			return (order == SortOrder.Descending) ? -n : n;
		}

		protected virtual int CompareText(string str1, string str2)
		{
			return String.Compare(str1, str2, true);
		}

		private string CellText(ListViewItem item)
		{
			return (nColumn < item.SubItems.Count) ? item.SubItems[nColumn].Text : "";
		}
	}

	/// <summary>
	/// Compares dotted numbers part by part (IP addresses: 10.0.0.9 before 10.0.0.10), as the
	/// device tree orders them. A text that is not a dotted number compares as text.
	/// </summary>
	public class ListViewDotNumSort : ListViewTextSort
	{
		public ListViewDotNumSort(int column, SortOrder order) : base(column, order)
		{
		}

		protected override int CompareText(string str1, string str2)
		{
			try
			{
				return DmSortTreeView.IpCompare(str1, str2);
			}
			catch (FormatException)
			{
				return base.CompareText(str1, str2);
			}
		}
	}
}
