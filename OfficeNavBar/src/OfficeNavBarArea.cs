/*
 * A navigation bar control that draws a stack of fixed-height items, each with text and an
 * optional 16×16 icon, and tracks which item is hovered, pressed and selected. A full repaint
 * happens in OnPaint, which also records every item's rectangle in _barItemRect for hit-testing.
 * Mouse handlers then repaint single items directly on screen through the RePaint helpers instead
 * of invalidating the whole control. The index fields, the blMouseDown flag and the items'
 * MouseOn/MouseDown flags together decide which colour each helper uses. A left press over an item
 * raises NavBarItemClick with that item as sender.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;





namespace OfficeNavBar
{
	public class OfficeNavBarArea : System.Windows.Forms.UserControl
	{
		private const int BAR_ITEM_HEIGHT = 30;  
		private const int X_OFFSET = 1;
		private const int Y_OFFSET = 1;
		private const int X_START = 0;
		private const int Y_START = 0;
		private const int SINGLE_LINE_WIDTH = 1;	
		private const float ANGLE_VALUE = 90f;
		private const int TEXT_X_OFFSET = 40;
		private const int TEXT_Y_OFFSET = 10;
		private const int IMAGE_X_OFFSET = 15;
		private const int IMAGE_Y_OFFSET = 8;	    

		/// <summary>
		/// Index of the item under the pointer, or -1 when the pointer is over no item.
		/// </summary>
		private int _mouseOnItemIndex = -1;
		/// <summary>
		/// Index of the item last pressed with the left button, or -1; MouseUp resets it to the
		/// selected index.
		/// </summary>
		private int _mouseDownItemIndex = -1;
		/// <summary>
		/// Index of the selected item, set when a left press and release land on the same item; it
		/// is the only item drawn in MOUSE_CLICK_ITEM_BACK_COLOR by OnPaint.
		/// </summary>
		private int _mouseClickItemIndex = -1;

		private Color MOUSE_ON_ITEM_BACK_COLOR = Color.FromArgb(182,189,210);
		private Color MOUSE_DOWN_ITEM_BACK_COLOR = Color.FromArgb(133,146,181);
		private Color MOUSE_CLICK_ITEM_BACK_COLOR = Color.FromArgb(212,213,216);
		
		/// <summary>
		/// Set by a left press landing anywhere other than the current pressed index, and cleared
		/// by every left release.
		/// </summary>
		private bool blMouseDown = false;
		/// <summary>
		/// One black brush shared by every text draw.
		/// </summary>
		private System.Drawing.Brush  txtBrush = new SolidBrush(Color.Black);
		
		private Color _borderColor;
		private BarItemsStyle _barItemStyle;
		private BarItemStartFrom _barItemStart;
		/// <summary>
		/// Item rectangles from the last OnPaint, indexed like the collection; hit-tests and
		/// single-item repaints read it, so it stays null until the first paint.
		/// </summary>
		private System.Drawing.Rectangle[] _barItemRect;
		private NavBarCollection _navBarCollection;
		private NavBarItem _navBarItem;
		/// <summary>
		/// Scratch bitmap that each drawing method creates, fills, copies to the screen and
		/// disposes; nothing survives between calls.
		/// </summary>
		private Bitmap _bufferImage =null;
		
		
		/// <summary>
		/// Forwards subscriptions to the private callBackEvent delegate, which
		/// OfficeNavBarArea_MouseDown invokes.
		/// </summary>
		public event NavBarClickEventCallBack NavBarItemClick
		{
			add { callBackEvent += value; }
			remove { callBackEvent -= value; }
		}
		

		#region Properties
		/// <summary>
		/// The colour of the border and of the item outlines.
		/// </summary>
		public System.Drawing.Color BorderColor
		{
			get {return _borderColor; }
			set {
				_borderColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// How the items are drawn.
		/// </summary>
		public BarItemsStyle NavBarItemStyle
		{
			get {return _barItemStyle; }
			set 
			{
				_barItemStyle = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Whether the items are laid out from the top or from the bottom.
		/// </summary>
		public BarItemStartFrom NavBarItemStartFrom
		{
			get {return _barItemStart;}
			set 
			{
				_barItemStart = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The items shown.
		/// </summary>
		public NavBarCollection NavBarItems
		{
			get {return _navBarCollection;}
			set 
			{
				// The stored indexes point into the old collection, so they are reset to -1 before
				// the redraw.
				_navBarCollection  = value;
				_mouseOnItemIndex = -1;
				_mouseDownItemIndex = -1;
				_mouseClickItemIndex = -1;
				Invalidate();
			}
		}
		#endregion

		#region Fields
		
		private NavBarClickEventCallBack callBackEvent = null; 
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructor and Dispose
		public OfficeNavBarArea()
		{
			InitializeComponent();
			
			_borderColor = SystemColors.ControlDark;
			_barItemStart = BarItemStartFrom.FromBottom;
			_barItemStyle = BarItemsStyle.Silver;
		}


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
		#endregion

		#region Drawing
		/// <summary>
		/// Scales the whole image into a 16×16 box placed 15 px right and 8 px down from the item's
		/// corner; a null image draws nothing.
		/// </summary>
		private void DrawItemImage(Rectangle parentRect, System.Drawing.Image img,Graphics g)
		{
			if (img!=null)
				g.DrawImage(img,new Rectangle(new Point(parentRect.X + IMAGE_X_OFFSET,  parentRect.Y + IMAGE_Y_OFFSET),  new Size(16,16)),
					new Rectangle(0, 0, img.Width, img.Height), GraphicsUnit.Pixel);
		}

		#region Painting
		/// <summary>
		/// With no collection set, nothing is drawn beyond the base painting, and _barItemRect
		/// keeps its previous value.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_navBarCollection==null)
				return;
			
			int x = base.Width;
			int y = base.Height;

			int toX = 1;
			int toY = 1;

			int fromX = 0;
			int fromY = 0;			

			// Drawing goes to an off-screen bitmap that is copied to the screen in one call at the
			// end.
			_bufferImage = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
			
			
			
			Graphics tempGraphics = Graphics.FromImage(_bufferImage);
			Pen borderPen = new Pen(_borderColor,SINGLE_LINE_WIDTH);
			
			
			
			// The four lines form a one-pixel frame; the right and bottom edges sit at Width-1 and
			// Height-1 so they fall inside the client area.
			tempGraphics .DrawLine(borderPen,new Point(fromX,fromY),new Point(Width - toX, fromY));
			tempGraphics.DrawLine(borderPen, new Point(fromX,fromY),new Point(fromX,Height - toY));
			tempGraphics.DrawLine(borderPen, new Point(Width - toX,toY), new Point(Width - toX,Height - toY));
			tempGraphics.DrawLine(borderPen, new Point(toX,Height - toY),new Point(Width - toX,Height - toY));
			// Rebuilt on every paint, so resizing or changing the start side updates the hit-test
			// areas.
			_barItemRect = new Rectangle[_navBarCollection.Count];
			Pen p = new Pen(_borderColor,SINGLE_LINE_WIDTH);
			
			Color startColor = LinearGradientStartColor();
			Color endColor = LinearGradientEndColor();
			for ( int i =0;i< _navBarCollection.Count;i++)
			{
				Rectangle barItemRect = GetBarItemRect(i);
				_barItemRect[i] = barItemRect;

				// The selected item gets the flat click colour; every other item gets the
				// white-to-beige vertical gradient, so any hover highlight is cleared by a full
				// repaint.
				if (i!=_mouseClickItemIndex)
				{
					LinearGradientBrush b = new LinearGradientBrush(barItemRect,startColor,endColor,ANGLE_VALUE,false);					
					tempGraphics.FillRectangle(b,barItemRect);	
					b.Dispose();
				}
				else if(_mouseClickItemIndex==i)
				{
					SolidBrush brush = new SolidBrush(MOUSE_CLICK_ITEM_BACK_COLOR);
					tempGraphics.FillRectangle(brush,barItemRect);
					brush.Dispose();
				}
				// Text starts 40 px from the left edge, leaving room for the icon at 15 px.
				tempGraphics.DrawString(_navBarCollection[i].Text,this.Font,txtBrush,barItemRect.X + TEXT_X_OFFSET,barItemRect.Y + TEXT_Y_OFFSET);
				DrawItemImage(barItemRect, _navBarCollection[i].ItemImage,tempGraphics);	
				tempGraphics.DrawRectangle(p,barItemRect);
			}
			e.Graphics.DrawImage(_bufferImage,ClientRectangle);
			tempGraphics.Dispose();
			borderPen.Dispose();
			p.Dispose();
			_bufferImage.Dispose();
		}
		

		/// <summary>
		/// Draws one item straight onto the screen. Untouched pixels of the fresh bitmap are
		/// transparent, so only this item's area changes. For an unselected item, type 0 fills the
		/// hover colour and type 1 the plain gradient. For the selected item, the mouse-down colour
		/// is used when no button is held; otherwise only the outline, text and icon are redrawn
		/// over what is already shown.
		/// </summary>
		private void RePaintMouseOnRectangle(int rectIndex,int repaintType)
		{
			if (rectIndex == -1)
				return;
			
			_bufferImage = new Bitmap(base.ClientRectangle.Width,base.ClientRectangle.Height);
			Rectangle barItemRect = _barItemRect[rectIndex];
			Graphics tempGraphics = Graphics.FromImage(_bufferImage);


			Color startColor = LinearGradientStartColor();
			Color endColor = LinearGradientEndColor();
			Pen p = new Pen(_borderColor,SINGLE_LINE_WIDTH);
			

			if(rectIndex!= _mouseClickItemIndex)
			{
				if(repaintType == 0)
				{
					System.Drawing.Brush b = new SolidBrush(MOUSE_ON_ITEM_BACK_COLOR);
					tempGraphics.FillRectangle(b,barItemRect);
					b.Dispose();
				}
				else if(repaintType == 1)
				{
					LinearGradientBrush b = new LinearGradientBrush(barItemRect,startColor,endColor,ANGLE_VALUE,false);					
					tempGraphics.FillRectangle(b,barItemRect);
					b.Dispose();
				}
			}
			else if(!blMouseDown)
			{
				System.Drawing.Brush b = new SolidBrush(MOUSE_DOWN_ITEM_BACK_COLOR);
				tempGraphics.FillRectangle(b,barItemRect);
				b.Dispose();
			}
			tempGraphics.DrawRectangle(p,barItemRect);
			tempGraphics.DrawString(_navBarCollection[rectIndex].Text,this.Font,txtBrush,barItemRect.X + TEXT_X_OFFSET,barItemRect.Y + TEXT_Y_OFFSET);
			DrawItemImage(barItemRect, _navBarCollection[rectIndex].ItemImage,tempGraphics);
			using (Graphics g = CreateGraphics())
				g.DrawImage(_bufferImage,ClientRectangle);
			tempGraphics.Dispose();
			p.Dispose();
			_bufferImage.Dispose();
		}


		/// <summary>
		/// The first else pairs with the inner if. While the button is held, type 0 gives the
		/// mouse-down colour and any other type the gradient. Otherwise, type 1 gives the click
		/// colour and any other type the mouse-down colour. For example, MouseUp's call with type 0
		/// after blMouseDown is cleared paints the selected item in the mouse-down colour.
		/// </summary>
		private void RePaintMouseDownRectangle(int rectIndex,int type)
		{
			if (rectIndex == -1)
				return;
			
			_bufferImage = new Bitmap(base.ClientRectangle.Width,base.ClientRectangle.Height);
			Rectangle barItemRect = _barItemRect[rectIndex];
			Graphics tempGraphics = Graphics.FromImage(_bufferImage);


			Color startColor = LinearGradientStartColor();
			Color endColor = LinearGradientEndColor();
			Pen p = new Pen(_borderColor,SINGLE_LINE_WIDTH);
			

			if(blMouseDown)
			if(type == 0)
			{
				System.Drawing.Brush b = new SolidBrush(MOUSE_DOWN_ITEM_BACK_COLOR);
				tempGraphics.FillRectangle(b,barItemRect);
				b.Dispose();
			}
			else 
			{
				LinearGradientBrush b = new LinearGradientBrush(barItemRect,startColor,endColor,ANGLE_VALUE,false);					
				tempGraphics.FillRectangle(b,barItemRect);
				b.Dispose();
			}
			else 
			{
			if(type == 1)
			{
				System.Drawing.Brush b = new SolidBrush(MOUSE_CLICK_ITEM_BACK_COLOR);
				tempGraphics.FillRectangle(b,barItemRect);
				b.Dispose();
			}
			else
			{
				System.Drawing.Brush b = new SolidBrush(MOUSE_DOWN_ITEM_BACK_COLOR);
				tempGraphics.FillRectangle(b,barItemRect);
				b.Dispose();
			}
			
			}
			tempGraphics.DrawRectangle(p,barItemRect);
			tempGraphics.DrawString(_navBarCollection[rectIndex].Text,this.Font,txtBrush,barItemRect.X + TEXT_X_OFFSET,barItemRect.Y + TEXT_Y_OFFSET);
			DrawItemImage(barItemRect, _navBarCollection[rectIndex].ItemImage,tempGraphics);
			using (Graphics g = CreateGraphics())
				g.DrawImage(_bufferImage,ClientRectangle);
			tempGraphics.Dispose();
			p.Dispose();
			_bufferImage.Dispose();
		}

		/// <summary>
		/// Paints one item in the selected colour regardless of hover or button state.
		/// </summary>
		private void RePaintMouseClickRectangle(int rectIndex)
		{
			if(rectIndex == -1)
				return;
			
			_bufferImage = new Bitmap(base.ClientRectangle.Width,base.ClientRectangle.Height);
			Rectangle barItemRect = _barItemRect[rectIndex];
			Graphics tempGraphics = Graphics.FromImage(_bufferImage);

			Color startColor = LinearGradientStartColor();
			Color endColor = LinearGradientEndColor();
			Pen p = new Pen(_borderColor,SINGLE_LINE_WIDTH);

			System.Drawing.Brush b = new SolidBrush(MOUSE_CLICK_ITEM_BACK_COLOR);
			tempGraphics.FillRectangle(b,barItemRect);
			b.Dispose();
			tempGraphics.DrawRectangle(p,barItemRect);
			tempGraphics.DrawString(_navBarCollection[rectIndex].Text,this.Font,txtBrush,barItemRect.X + TEXT_X_OFFSET,barItemRect.Y + TEXT_Y_OFFSET);
			DrawItemImage(barItemRect, _navBarCollection[rectIndex].ItemImage,tempGraphics);	
			using (Graphics g = CreateGraphics())
				g.DrawImage(_bufferImage,ClientRectangle);
			tempGraphics.Dispose();
			p.Dispose();
			_bufferImage.Dispose();
		}

		/// <summary>
		/// From the bottom with Height 360, item 0 gets Y = 360 - 30 - 1 = 329 and item 1 gets Y =
		/// 299, so item 0 sits just above the bottom frame line. From the top, item 2 gets Y = 60.
		/// The width is Width-1 so the right outline stays visible.
		/// </summary>
		private Rectangle GetBarItemRect(int barItemIndex)
		{
			int X = 0;
			int Y = 0;
			if (_barItemStart ==BarItemStartFrom.FromTop)
				Y = barItemIndex * BAR_ITEM_HEIGHT;
			else
				Y = this.Height - (barItemIndex + 1 ) * BAR_ITEM_HEIGHT -1 ;
			Rectangle rect =new Rectangle(new Point(X,Y),new Size(Width -1,BAR_ITEM_HEIGHT));
			return rect;
		}

		private Color LinearGradientStartColor()
		{
			Color startColor = Color.FromArgb(255,255,255);
			return startColor;
		}
		private Color LinearGradientEndColor()
		{
			Color endColor = Color.FromArgb(213,209,201);
			return endColor;
		}
		
		#endregion
		#endregion
		
		#region Initialization

		private void InitializeComponent()
		{
			this.BackColor = Color.White;
			this.Name = "OfficeNavBarArea";
			this.Size = new System.Drawing.Size(200, 360);
			
			this.MouseUp +=new System.Windows.Forms.MouseEventHandler(this.OfficeNavBarArea_MouseUp);
			this.MouseMove +=new System.Windows.Forms.MouseEventHandler(this.OfficeNavBarArea_MouseMove);
			this.MouseLeave +=new System.EventHandler(this.OfficeNavBarArea_MouseLeave);
			this.MouseDown +=new System.Windows.Forms.MouseEventHandler(this.OfficeNavBarArea_MouseDown);
			this.SizeChanged +=new System.EventHandler(this.OfficeNavBarArea_SizeChanged);
		}

		public virtual void OfficeNavBarArea_SizeChanged(object sender,EventArgs e)
		{
			Invalidate();
		}
		#endregion

		#region Mouse handling
		/// <summary>
		/// Returns the first stored rectangle containing the point, or -1. Rectangle.Contains
		/// excludes the right and bottom edges, so adjacent items never both match.
		/// </summary>
		private int GetPointRectangle(int x,int y)
		{
			int index = -1;
			if (_barItemRect ==null)
				return index;
			for (int i =0 ; i<_barItemRect.Length;i++)
			{
				if (_barItemRect[i].Contains(new Point(x,y)))
					{
					index = i;
					break;}
			}
			return index;
		}

		private void OfficeNavBarArea_MouseLeave(object sender,EventArgs e)
		{
			// Repaints before clearing the index, since MouseLeavePaint reads _mouseOnItemIndex to
			// know which item to restore.
			MouseLeavePaint();						
			_mouseOnItemIndex = -1;
		}
		
		/// <summary>
		/// Returns the hovered item to its gradient, then redraws the selected item in the click
		/// colour. The selected item is drawn second, so it wins if both indexes are equal.
		/// </summary>
		private void MouseLeavePaint()
		{
			
			_bufferImage = new Bitmap(base.ClientRectangle.Width,base.ClientRectangle.Height);
			Color startColor = LinearGradientStartColor();
			Color endColor = LinearGradientEndColor();
			Graphics tempGraphics = Graphics.FromImage(_bufferImage);
			Pen p = new Pen(_borderColor,SINGLE_LINE_WIDTH);
						
		
			if (_mouseOnItemIndex!=-1)
			{
				Rectangle rect = _barItemRect[_mouseOnItemIndex];				
				LinearGradientBrush b = new LinearGradientBrush(rect,startColor,endColor,ANGLE_VALUE,false);		
				tempGraphics.FillRectangle(b,rect);
				b.Dispose();
				tempGraphics.DrawRectangle(p,rect);
				tempGraphics.DrawString(_navBarCollection[_mouseOnItemIndex].Text,this.Font,txtBrush,rect.X + TEXT_X_OFFSET,rect.Y + TEXT_Y_OFFSET);
				DrawItemImage(rect, _navBarCollection[_mouseOnItemIndex].ItemImage,tempGraphics);
			}
			if(_mouseClickItemIndex!=-1)
			{
				Rectangle rect = _barItemRect[_mouseClickItemIndex];
				System.Drawing.Brush b = new SolidBrush(MOUSE_CLICK_ITEM_BACK_COLOR);
				tempGraphics.FillRectangle(b,rect);
				b.Dispose();
				tempGraphics.DrawRectangle(p,rect);
				tempGraphics.DrawString(_navBarCollection[_mouseClickItemIndex].Text,this.Font,txtBrush,rect.X + TEXT_X_OFFSET,rect.Y + TEXT_Y_OFFSET);
				DrawItemImage(rect, _navBarCollection[_mouseClickItemIndex].ItemImage,tempGraphics);
			}
			using (Graphics g = CreateGraphics())
				g.DrawImage(_bufferImage,ClientRectangle);
			tempGraphics.Dispose();
			p.Dispose();
			_bufferImage.Dispose();
		}

		private void OfficeNavBarArea_MouseMove(object sender,MouseEventArgs e)
		{
			int x = e.X;
			int y = e.Y;
			if(_navBarCollection!=null)
			{
				int index = GetPointRectangle(x,y);
				// Moving over empty space is treated like leaving the control, which restores the
				// previously hovered item.
				if (index == -1)
				{
					this.Cursor = System.Windows.Forms.Cursors.Default;
					OfficeNavBarArea_MouseLeave(sender,e);
				}
				else
					this.Cursor = System.Windows.Forms.Cursors.Hand;
				
					// Work is done only when the pointer enters a different item, so moving within
					// one item triggers no repaints.
					if(  index != -1 && index != _mouseOnItemIndex	)
					{
						// Before the flags change, the item still marked MouseOn is returned to
						// its gradient, and the pressed item is repainted with type 1.
						for (int i=0;i<_navBarCollection.Count;i++)
							if (_navBarCollection[i].MouseOn)
							{
								RePaintMouseOnRectangle(i ,1);
								RePaintMouseDownRectangle(_mouseDownItemIndex,1);
								break;
							}
						if (index !=-1)
						{
							_navBarCollection[index].MouseOn = true;
							for (int i=0;i<_navBarCollection.Count;i ++)
								if (index!=i )
									_navBarCollection[i].MouseOn = false;
						}
						// While the button is held, only the pressed item shows the pressed
						// colour, and only when it is not already selected; the hover colour is
						// not used during a drag.
						if(blMouseDown)
						{
							if( _mouseDownItemIndex != -1 && _mouseDownItemIndex == index && _mouseDownItemIndex !=_mouseClickItemIndex)
								RePaintMouseDownRectangle(_mouseDownItemIndex , 0);
						}
						else if (index!=_mouseOnItemIndex && index !=-1)
							RePaintMouseOnRectangle(index,0);	
						_mouseOnItemIndex = index;	
					}					
			}
		}
		
		private void OfficeNavBarArea_MouseDown(object sender,MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				int index = this.GetPointRectangle(e.X,e.Y);
				// The event fires on every left press over an item, including the selected one,
				// and before any repaint.
				if (index !=-1 && callBackEvent !=null)
					callBackEvent(this._navBarCollection[index],new EventArgs());

				// Pressing the item that is already the pressed index skips the flag updates and
				// leaves blMouseDown unchanged, so the final repaint uses whichever branch the
				// current flag picks.
				if ( index != _mouseDownItemIndex)
				{
					blMouseDown = true;
					if (index != -1)
					{
						// Clears the MouseDown flag and colour of the previously pressed item, and
						// marks the new one, so at most one item carries the flag afterwards.
						for (int i =0; i < _navBarCollection.Count ;i ++ )
						{
							if (_navBarCollection[i].MouseDown)
							{
								_navBarCollection[i].MouseDown = false;
								RePaintMouseDownRectangle(i,1);
							}
							if ( index == i)
							{
								_navBarCollection[i].MouseDown = true;
								_mouseDownItemIndex = index;
							}
						}
					}
				}

				// A press on empty space passes -1, which the helper ignores.
				this.RePaintMouseDownRectangle(index,0);
			}
		}

		private void OfficeNavBarArea_MouseUp(object sender,MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				blMouseDown = false;
				if (_navBarCollection == null)
					return;
				int index = this.GetPointRectangle(e.X,e.Y);
				int i =-1;
				// The pressed item is found from the items' flags, not from _mouseDownItemIndex.
				for (int x =0 ; x<_navBarCollection.Count;x++)
				{
					if (_navBarCollection[x].MouseDown)
					{
						i = x;
						break;
					}
				}
				if (i != -1)
				{
					// A release over another item or over empty space keeps the previous
					// selection. Only a release over the pressed item selects it.
					if (index == i)
					{
						_mouseClickItemIndex = index;
						RePaintMouseDownRectangle(_mouseClickItemIndex,0);
					}
					// Pressed and selected indexes become equal, so pressing the selected item
					// again skips the flag-update block in MouseDown.
					_mouseDownItemIndex = _mouseClickItemIndex;
				}
			}
		}
		#endregion

	}
}
