using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DataGridLab
{
	/// <summary>
	/// Summary description for DataGridButtonColumn.
	/// </summary>
	public class DataGridButtonColumn : System.ComponentModel.Component
	{

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
										
		public DataGridButtonColumn(System.ComponentModel.IContainer Container) : this()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			Container.Add(this);

		}

		public DataGridButtonColumn()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Draws every cell of its column as a raised button and raises Click when the mouse is
		/// released over one. The cell is never edited through this column.
		/// </summary>
		public class ButtonColumn : DataGridTextBoxColumn
		{

			public delegate void ClickEventHandler(object sender,DataGridButtonColumn.DataGridColumnClickArgs e);

			public event ClickEventHandler Click;

			private System.Windows.Forms.DataGrid _dg;

			/// <summary>
			/// The old grid's handlers are removed before the new ones are added, so each grid
			/// sends one MouseDown and one MouseUp per click. Setting the same grid again does not
			/// double them.
			/// </summary>
			private System.Windows.Forms.DataGrid dg {
				get {return _dg;}
				set {
				//Remove any old reference to the event handler and then
				//add a new one. Necessary to ensure that the event is not
				//triggered for every row
					if (! (_dg == null))
					{
						_dg.MouseDown -= new System.Windows.Forms.MouseEventHandler(dg_MouseDown);
						_dg.MouseUp -= new System.Windows.Forms.MouseEventHandler(dg_MouseUp);
					}
					_dg = value;
					if (! (_dg == null))
					{
						_dg.MouseDown += new System.Windows.Forms.MouseEventHandler(dg_MouseDown);
						_dg.MouseUp += new System.Windows.Forms.MouseEventHandler(dg_MouseUp);
					}
				}
			}
			private System.Windows.Forms.Timer _tmrRedraw;

			/// <summary>
			/// Same pattern as dg: the Tick handler moves with the timer, so tmrRedraw_Tick runs
			/// once per tick.
			/// </summary>
			private System.Windows.Forms.Timer tmrRedraw 
			{
				get {return _tmrRedraw;}
				set {
					if (! (_tmrRedraw == null))
					_tmrRedraw.Tick -= new System.EventHandler(tmrRedraw_Tick);
					_tmrRedraw = value;
					if (! (_tmrRedraw == null))
						_tmrRedraw.Tick += new System.EventHandler(tmrRedraw_Tick);
				}
			}

			/// <summary>
			/// Zero-based position of this style in GridColumnStyles, compared with HitTest's
			/// column. Added seventh in frmTest, it becomes 6.
			/// </summary>
			int c;

			private bool initialised;

			protected override void Paint(System.Drawing.Graphics g,
			System.Drawing.Rectangle bounds,
			System.Windows.Forms.CurrencyManager source,
			int rowNum, System.Drawing.Brush backBrush,
			System.Drawing.Brush foreBrush, bool alignToRight)
			{
				//Put any initialisation code here that you want to run once
				//for the column, rather than to repeat for each instance of
				//the control
				if (!initialised)
				{
					// The table style and its grid are only known once the column is painted, not
					// when it is built, so the mouse handlers are attached here.
					dg = this.DataGridTableStyle.DataGrid;
					c = -1;
					
					// find which column in the data grid we are ...
					// may be a better way to do this !

					foreach (DataGridColumnStyle col in this.DataGridTableStyle.GridColumnStyles)
					{
						// c is incremented before the compare, so at the break it holds the
						// zero-based index of the style whose MappingName matches.
						c++;
						if (String.CompareOrdinal(col.MappingName,this.MappingName) == 0)
						{
							break;
						}
					}
				}
				// After the first paint, later calls skip the grid hookup and the column search.
				initialised = true;

				// below here we draw the button as normal

				System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();
				string cellTxt;

				if (System.Convert.DBNull.Equals(this.GetColumnValueAtRow(source,rowNum)))
				{
					cellTxt = this.NullText; // Need some NullText otherwise buttons don't show on null fields
				} else {
					cellTxt = this.GetColumnValueAtRow(source,rowNum).ToString();
				}

				stringFormat.LineAlignment = StringAlignment.Center;
				stringFormat.Alignment = StringAlignment.Center;

				g.FillRectangle(new System.Drawing.SolidBrush(BackColor),bounds);
				// Shrinks the cell by one pixel on every side. A 100x20 cell at (0,0) becomes
				// 98x18 at (1,1), leaving the grid lines visible.
				bounds.Inflate(-1,-1);
				rectPaint = bounds;
				g.DrawString(cellTxt,fnt,
				new  System.Drawing.SolidBrush(ForeColor),bounds,stringFormat);
				Pen p = new  System.Drawing.Pen(System.Drawing.Color.Gray,3);
				Pen p2 = new  System.Drawing.Pen(System.Drawing.Color.White,3);


				// White top and left edges with gray right and bottom edges make the raised look.
				// The -1 keeps the lines inside, because Right and Bottom lie one pixel past the
				// rectangle.
				System.Drawing.Point[] points = new System.Drawing.Point[3];
				points[0] = new System.Drawing.Point(bounds.Left,bounds.Bottom - 1);
				points[1] = new System.Drawing.Point(bounds.Left,bounds.Top);
				points[2] = new System.Drawing.Point(bounds.Right - 1,bounds.Top);

				System.Drawing.Point[] points2 = new System.Drawing.Point[3];
				points2[0] = new System.Drawing.Point(bounds.Right - 1,bounds.Top);
				points2[1] = new System.Drawing.Point(bounds.Right - 1,bounds.Bottom - 1);
				points2[2] = new System.Drawing.Point(bounds.Left,bounds.Bottom - 1);

				g.DrawLines(p2,points);
				g.DrawLines(p,points2);
			}
			/// <summary>
			/// Left empty so a click never opens the text box. The cell value cannot be changed
			/// through this column.
			/// </summary>
			protected override void Edit(System.Windows.Forms.CurrencyManager source,
			int rowNum, System.Drawing.Rectangle bounds, bool readOnly,
			string instantText, bool cellIsVisible)
			{
			}
			private System.Drawing.Rectangle rectPaint=new System.Drawing.Rectangle();

			private System.Drawing.Font fnt;
			public System.Drawing.Font Font
			{
				get {return fnt;}
				set {
					fnt = value;
				}
			}
				
			/// <summary>
			/// Repaints the bevel in BackColor so the button looks pressed. The timer restores the
			/// raised look later.
			/// </summary>
			private void dg_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				System.Drawing.Graphics g = this.DataGridTableStyle.DataGrid.CreateGraphics();
				System.Drawing.Pen p = new  System.Drawing.Pen(BackColor,3);

				System.Windows.Forms.DataGrid.HitTestInfo hti;
				hti = dg.HitTest(e.X,e.Y);
				
				// Check if this is the column (if two control columns have the same text)
				if (hti.Column == this.c & hti.Type == System.Windows.Forms.DataGrid.HitTestType.Cell)
				{
					System.Drawing.Rectangle r =this.DataGridTableStyle.DataGrid.GetCellBounds(hti.Row,hti.Column);
					r.Inflate(-1,-1);
					System.Drawing.Point[] points = new System.Drawing.Point[3];
					points[0] = new System.Drawing.Point(r.Left,r.Bottom - 1);
					points[1] = new System.Drawing.Point(r.Left,r.Top);
					points[2] = new System.Drawing.Point(r.Right - 1,r.Top);
					
					System.Drawing.Point[] points2 = new System.Drawing.Point[3];
					points2[0] = new System.Drawing.Point(r.Right - 1,r.Top);
					points2[1] = new System.Drawing.Point(r.Right - 1,r.Bottom - 1);
					points2[2] = new System.Drawing.Point(r.Left,r.Bottom - 1);
					g.DrawLines(p,points);
					g.DrawLines(p,points2);

					// Not a pixel position: X holds the grid row and Y the grid column, as
					// tmrRedraw_Tick expects.
					ptRedraw = new System.Drawing.Point(hti.Row,hti.Column);
					tmrRedraw.Enabled = true;
				}
			}

			public ButtonColumn()
			{
				//Constructor for the hosting class (derived from  
				// DataGridTextBoxColumn)
				// Need to trap for mouse down events on the control's textbox, hence TextBox.MouseDown
				// We can only wire this once we've been instantiated

				fnt = new System.Drawing.Font(this.TextBox.Font.Name,this.TextBox.Font.Size,FontStyle.Regular);
				tmrRedraw = new System.Windows.Forms.Timer();
				this.TextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(dg_MouseDown);
				// How long, in milliseconds, the button stays drawn as pressed.
				tmrRedraw.Interval = 600;
			}
			private System.Drawing.Point ptRedraw;

			private void tmrRedraw_Tick(object sender, System.EventArgs e)
			{
				// Disabled first so each press gives one repaint.
				tmrRedraw.Enabled = false;
				System.Drawing.Rectangle r;
				// ptRedraw.X is the row and ptRedraw.Y the column. Only that cell is invalidated,
				// so Paint draws the raised button again.
				r = this.DataGridTableStyle.DataGrid.GetCellBounds(ptRedraw.X,ptRedraw.Y);
				this.DataGridTableStyle.DataGrid.Invalidate(r);
			}

			private System.Drawing.Color mcBack = System.Drawing.SystemColors.ControlDark;
			private System.Drawing.Color mcFore = System.Drawing.SystemColors.ControlText;
			/// <summary>
			/// Also used as the pen color when the button is pressed, so the bevel blends into the
			/// fill.
			/// </summary>
			public System.Drawing.Color BackColor
			{
				get {return mcBack;}
				set {
					mcBack = value;
				}
			}

			public System.Drawing.Color ForeColor
			{
				get {return mcFore;}
				set {
					mcFore = value;
				}
			}

			/// <summary>
			/// Uses the release position, so the reported row is where the mouse is released. It
			/// need not be the cell where it was pressed.
			/// </summary>
			private void dg_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
			{
				System.Windows.Forms.DataGrid.HitTestInfo hti;
				hti = dg.HitTest(e.X,e.Y);
				if (hti.Column == this.c & hti.Type == System.Windows.Forms.DataGrid.HitTestType.Cell)
					if (Click != null) Click(this,new DataGridButtonColumn.DataGridColumnClickArgs(hti.Row,this.c));
			}
		}
		/// <summary>
		/// Row and column are fixed at construction; the column is the button column's own index c.
		/// </summary>
		public class DataGridColumnClickArgs : EventArgs
		{
			public DataGridColumnClickArgs(int row, int col)
			{
				mintRow = row;
				mintCol = col;

			}
			private int mintRow;
			private int mintCol;
			public int Row
			{
				get{return mintRow;}
			}
			public int Column
			{
				get {return mintCol;}
			}
		
		}
	}
}
