using System;
using System.Drawing;
using System.Windows.Forms;

namespace DataGridLab
{
	/// <summary>
	/// Date column: the cell shows its date in Format (NullText when empty) and is edited with a
	/// DateTimePicker laid over it, in the picker format FormatCalenderDG (Custom uses Format).
	/// An empty cell starts the picker at today.
	/// </summary>
	public class DataGridDTPColumn : DataGridTextBoxColumn
	{
		private DateTimePicker dtp = new DateTimePicker();
		private bool bEditing = false;

		public DataGridDTPColumn()
		{
			dtp.Visible = false;
			dtp.ValueChanged += new EventHandler(dtp_ValueChanged);
		}

		public DateTimePickerFormat FormatCalenderDG
		{
			get { return dtp.Format; }
			set { dtp.Format = value; }
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			// The value is set while the picker is hidden, so it does not count as an edit.
			object value = GetColumnValueAtRow(source, rowNum);
			dtp.CustomFormat = this.Format;
			dtp.Value = (value is DateTime) ? (DateTime)value : DateTime.Today;
			bEditing = false;
			if (readOnly || !cellIsVisible) return;

			dtp.Parent = this.DataGridTableStyle.DataGrid;
			dtp.Bounds = bounds;
			dtp.Visible = true;
			dtp.BringToFront();
			dtp.Focus();
		}

		private void dtp_ValueChanged(object sender, EventArgs e)
		{
			if (!dtp.Visible) return;
			bEditing = true;
			// Marks the cell changed, so the grid commits it when the user moves on.
			ColumnStartedEditing(dtp);
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			if (bEditing)
			{
				SetColumnValueAtRow(dataSource, rowNum, dtp.Value);
				bEditing = false;
				Invalidate();
			}
			dtp.Visible = false;
			return true;
		}

		protected override void Abort(int rowNum)
		{
			bEditing = false;
			dtp.Visible = false;
			Invalidate();
		}

		protected override void ConcedeFocus()
		{
			dtp.Visible = false;
		}
	}
}
