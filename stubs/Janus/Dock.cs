// Stands in for Janus.Windows.UI.Dock (Janus Systems' docking panels: UIPanelManager, UIPanel,
// UIPanelInnerContainer). Written from the callers in CustomAction and DeviceManager: a registered panel takes the dock
// side and size given by AddDockPanelInfo, shows its Text as a caption and is filled by its
// InnerContainer.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Janus.Windows.UI.Dock
{
	public enum PanelDockStyle { Left, Right, Top, Bottom, Fill }

	public enum PanelCaptionStyle { Light, Dark }

	public enum CaptionDoubleClickAction { Auto, None }

	public class UIPanelCollection : List<UIPanel>
	{
	}

	/// <summary>Settings the manager gives its panels.</summary>
	public class PanelSettings
	{
		public bool AutoHideButtonVisible { get; set; }
		public bool BorderCaption { get; set; }
		public Color BorderCaptionColor { get; set; }
		public Color BorderPanelColor { get; set; }
		public int CaptionHeight { get; set; }
		public bool CaptionVisible { get; set; }
		public bool CloseButtonVisible { get; set; }
		public Size ImageSize { get; set; }
		public Size LargeImageSize { get; set; }
		public Size MaximumSize { get; set; }
		public Size MinimumSize { get; set; }
		public StateStyles TabStateStyles { get; } = new StateStyles();
		public bool UseActiveCaptionStyle { get; set; }
	}

	public class TabbedMdiSettings
	{
		public bool AllowDrag { get; set; }
		public Size ImageSize { get; set; }
		public int MaxTabSize { get; set; }
		public bool ShowCloseButton { get; set; }
		public StringTrimming TabCaptionTrimming { get; set; }
		public bool UseFormIcons { get; set; }
		public PaddingSettings WindowPadding { get; } = new PaddingSettings();
	}

	public class UIPanelManager : Component, ISupportInitialize
	{
		public UIPanelManager()
		{
		}

		public UIPanelManager(IContainer container)
		{
			container.Add(this);
		}

		public UIPanelCollection Panels { get; } = new UIPanelCollection();
		public Control ContainerControl { get; set; }
		public PanelSettings DefaultPanelSettings { get; } = new PanelSettings();
		public PaddingSettings PanelPadding { get; } = new PaddingSettings();
		public TabbedMdiSettings TabbedMdiSettings { get; } = new TabbedMdiSettings();
		public FormatStyle TabStripFormatStyle { get; } = new FormatStyle();
		public Color BackColorAutoHideStrip { get; set; }
		public Color BackColorSplitter { get; set; }
		public ImageList ImageList { get; set; }
		public ImageList LargeImageList { get; set; }
		public Stream LayoutStream { get; set; }
		public string BuiltInTextsData { get; set; }
		public bool TabbedMdi { get; set; }
		public bool UseThemes { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void BeginPanelInfo()
		{
		}

		public void EndPanelInfo()
		{
		}

		/// <summary>Docks the registered panel with this Id on that side, at that size.</summary>
		public void AddDockPanelInfo(Guid id, PanelDockStyle dockStyle, Size size, bool visible)
		{
			UIPanel panel = Panels.Find(delegate(UIPanel p) { return p != null && p.Id == id; });
			if (panel != null)
				panel.SetDock(dockStyle, size);
		}

		/// <summary>Floating panels are not offered: the panels stay docked.</summary>
		public void AddFloatingPanelInfo(Guid id, Point location, Size size, bool visible)
		{
		}
	}

	/// <summary>A docked panel with a caption bar showing its Text.</summary>
	public class UIPanel : Panel, ISupportInitialize
	{
		UIPanelInnerContainer inner;
		bool docked;
		PanelDockStyle dockStyle;
		Size dockSize;

		public UIPanel()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public Guid Id { get; set; }
		public FormatStyle CaptionFormatStyle { get; } = new FormatStyle();
		public PanelCaptionStyle CaptionStyle { get; set; }
		public CaptionDoubleClickAction CaptionDoubleClickAction { get; set; }
		public int CaptionHeight { get; set; }
		public Color BorderCaptionColor { get; set; }
		public Color BorderPanelColor { get; set; }
		public Point FloatingLocation { get; set; }
		public Icon Icon { get; set; }
		public Icon LargeIcon { get; set; }
		public Image Image { get; set; }
		public Image LargeImage { get; set; }
		public int ImageIndex { get; set; }
		public int LargeImageIndex { get; set; }
		public bool AutoHide { get; set; }
		public bool Closed { get; set; }
		public InheritableBoolean AllowPanelDrag { get; set; }
		public InheritableBoolean AllowPanelDrop { get; set; }
		public InheritableBoolean AutoHideButtonVisible { get; set; }
		public InheritableBoolean CloseButtonVisible { get; set; }
		public InheritableBoolean UseActiveCaptionStyle { get; set; }

		public UIPanelInnerContainer InnerContainer
		{
			get { return inner; }
			set
			{
				if (inner != null)
					Controls.Remove(inner);
				inner = value;
				if (inner != null)
				{
					Controls.Add(inner);
					PerformLayout();
				}
			}
		}

		int CaptionSize
		{
			get { return CaptionHeight > 0 ? CaptionHeight : (CaptionFormatStyle.Font ?? Font).Height + 6; }
		}

		internal void SetDock(PanelDockStyle style, Size size)
		{
			docked = true;
			dockStyle = style;
			dockSize = size;
			ApplyDock();
		}

		void ApplyDock()
		{
			if (!docked)
				return;
			switch (dockStyle)
			{
				case PanelDockStyle.Left:
				case PanelDockStyle.Right:
					Dock = dockStyle == PanelDockStyle.Left ? DockStyle.Left : DockStyle.Right;
					Width = dockSize.Width;
					break;
				case PanelDockStyle.Top:
				case PanelDockStyle.Bottom:
					Dock = dockStyle == PanelDockStyle.Top ? DockStyle.Top : DockStyle.Bottom;
					Height = dockSize.Height;
					break;
				default:
					Dock = DockStyle.Fill;
					break;
			}
		}

		public void BeginInit()
		{
		}

		/// <summary>The designer sets Size after the dock info: the dock info wins, as it does in Janus.</summary>
		public void EndInit()
		{
			ApplyDock();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			int caption = CaptionSize;
			if (Padding.Top != caption)
				Padding = new Padding(0, caption, 0, 0);
			base.OnLayout(levent);
			if (inner != null)
				inner.SetBounds(0, caption, ClientSize.Width, Math.Max(0, ClientSize.Height - caption));
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle bar = new Rectangle(0, 0, ClientSize.Width, CaptionSize);
			bool dark = CaptionStyle == PanelCaptionStyle.Dark;
			using (Brush back = new SolidBrush(dark ? SystemColors.ActiveCaption : SystemColors.Control))
				e.Graphics.FillRectangle(back, bar);
			Color fore = CaptionFormatStyle.ForeColor;
			if (fore.IsEmpty)
				fore = dark ? SystemColors.ActiveCaptionText : SystemColors.ControlText;
			TextRenderer.DrawText(e.Graphics, Text, CaptionFormatStyle.Font ?? Font, bar, fore,
				TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}
	}

	/// <summary>The client area of a UIPanel, below its caption.</summary>
	public class UIPanelInnerContainer : ContainerControl
	{
	}
}
