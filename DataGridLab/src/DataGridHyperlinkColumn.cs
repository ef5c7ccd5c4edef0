using System;
using System.Drawing;
using System.Windows.Forms;

namespace DataGridLab
{
	/// <summary>
	/// Shows its text as a link (blue, underlined); a mouse click on the cell opens the address
	/// with the system's browser. The text is not edited through this column.
	/// </summary>
	public class DataGridHyperlinkColumn : DataGridTextBoxColumn
	{
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			object value = GetColumnValueAtRow(source, rowNum);
			string text = (value == null || value == DBNull.Value) ? this.NullText : value.ToString();
			g.FillRectangle(backBrush, bounds);
			using (Font font = new Font(this.DataGridTableStyle.DataGrid.Font, FontStyle.Underline))
				g.DrawString(text, font, Brushes.Blue, bounds);
		}

		/// <summary>
		/// The grid also calls Edit when the keyboard moves into the cell; only a click opens.
		/// </summary>
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			object value = GetColumnValueAtRow(source, rowNum);
			if (Control.MouseButtons != MouseButtons.Left || value == null || value == DBNull.Value) return;
			try
			{
				System.Diagnostics.Process.Start(value.ToString());
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.ToString());
			}
		}
	}
}
