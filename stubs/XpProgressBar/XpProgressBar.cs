// Stands in for Framework.Controls.XpProgressBar (an owner-drawn XP-style progress bar). Written
// from the callers in DeviceManager: a bar filled from PositionMin to Position out of PositionMax, with its
// Text drawn over it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Framework.Controls
{
	public class XpProgressBar : Control
	{
		int position, positionMin, positionMax = 100;

		public XpProgressBar()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public int Position
		{
			get { return position; }
			set { position = value; Invalidate(); }
		}

		public int PositionMin
		{
			get { return positionMin; }
			set { positionMin = value; Invalidate(); }
		}

		public int PositionMax
		{
			get { return positionMax; }
			set { positionMax = value; Invalidate(); }
		}

		public byte SteepDistance { get; set; }
		public byte SteepWidth { get; set; }
		public bool TextShadow { get; set; }

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle area = ClientRectangle;
			e.Graphics.Clear(BackColor);
			int range = positionMax - positionMin;
			int done = Math.Max(positionMin, Math.Min(position, positionMax)) - positionMin;
			if (range > 0)
				e.Graphics.FillRectangle(Brushes.LimeGreen, area.X, area.Y, area.Width * done / range, area.Height);
			ControlPaint.DrawBorder(e.Graphics, area, SystemColors.ControlDark, ButtonBorderStyle.Solid);
			TextRenderer.DrawText(e.Graphics, Text, Font, area, ForeColor,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
	}
}
