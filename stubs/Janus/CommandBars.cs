// Stands in for Janus.Windows.UI.CommandBars (Janus Systems' command bars: UICommandManager,
// UICommand, UICommandBar, UIRebar, UIContextMenu). Written from the callers in DeviceManager: the commands
// become WinForms MenuStrip/ToolStrip/ContextMenuStrip items; a click raises CommandClick with the
// command; every command sharing a Key is one command, whose root (in the manager's Commands)
// gives Text, Image, Enabled, Visible and Checked to instances that leave them unset (Default).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Janus.Windows.UI.CommandBars
{
	public enum CommandType { Command, Separator, Label, ComboBox, ComboBoxCommand, ControlContainer, MenuGroup, DynamicList }

	public enum CommandStyle { Default, Text, Image, TextImage, Toolbar }

	public enum CommandMergeType { NoMerge, MergeItems, Remove, MapCommands }

	public enum CommandBarType { Toolbar, MenuBar }

	public delegate void CommandEventHandler(object sender, CommandEventArgs e);

	public class CommandEventArgs : EventArgs
	{
		public CommandEventArgs(UICommand command)
		{
			Command = command;
		}

		public UICommand Command { get; private set; }
	}

	public class UICommandCollection : List<UICommand>
	{
	}

	public class UIContextMenuCollection : List<UIContextMenu>
	{
	}

	/// <summary>Command bars of a manager or a rebar; a rebar's bars become its child controls.</summary>
	public class UICommandBarCollection : List<UICommandBar>
	{
		readonly Control host;

		public UICommandBarCollection()
		{
		}

		internal UICommandBarCollection(Control host)
		{
			this.host = host;
		}

		public new void AddRange(IEnumerable<UICommandBar> bars)
		{
			foreach (UICommandBar bar in bars)
			{
				if (bar == null)
					continue;
				Add(bar);
				if (host != null && bar.Parent != host)
					host.Controls.Add(bar);
			}
		}
	}

	/// <summary>
	/// One command. A root command sits in UICommandManager.Commands and holds the sub-commands
	/// of a menu; instances with the same Key sit in bars, menus and context menus.
	/// </summary>
	public class UICommand : Component
	{
		internal UICommandManager manager;
		readonly List<ToolStripItem> items = new List<ToolStripItem>();
		InheritableBoolean enabled, visible, isChecked;
		string text;
		Image image;
		Control control;

		public UICommand()
		{
		}

		public UICommand(string key)
		{
			Key = key;
		}

		public string Key { get; set; }
		public string Name { get; set; }
		public string ToolTipText { get; set; }
		public string Description { get; set; }
		public string CategoryName { get; set; }
		public CommandType CommandType { get; set; }
		public CommandStyle CommandStyle { get; set; }
		public CommandMergeType MergeType { get; set; }
		public UICommandCollection Commands { get; } = new UICommandCollection();
		public Shortcut Shortcut { get; set; }
		public int ImageIndex { get; set; } = -1;
		public int DisabledImageIndex { get; set; } = -1;
		public int HotImageIndex { get; set; } = -1;
		public int SelectedImageIndex { get; set; } = -1;
		public int LargeImageIndex { get; set; } = -1;
		public int LargeDisabledImageIndex { get; set; } = -1;
		public int LargeHotImageIndex { get; set; } = -1;
		public int LargeSelectedImageIndex { get; set; } = -1;
		public Icon Icon { get; set; }
		public Color ImageReplaceableColor { get; set; }
		public Cursor Cursor { get; set; }
		public object ControlValue { get; set; }
		public int ControlWidth { get; set; }
		public int DaysForInfrequency { get; set; }
		public int MergeOrder { get; set; }
		public InheritableBoolean AllowFloatingChildren { get; set; }
		public InheritableBoolean DefaultItem { get; set; }
		public InheritableBoolean IsEditableControl { get; set; }
		public InheritableBoolean MdiList { get; set; }
		public InheritableBoolean ShowTextInContainers { get; set; }

		public string Text
		{
			get { return text; }
			set { text = value; Refresh(); }
		}

		public Image Image
		{
			get { return image; }
			set { image = value; Refresh(); }
		}

		public InheritableBoolean Enabled
		{
			get { return enabled; }
			set { enabled = value; Refresh(); }
		}

		public InheritableBoolean Visible
		{
			get { return visible; }
			set { visible = value; Refresh(); }
		}

		public InheritableBoolean Checked
		{
			get { return isChecked; }
			set { isChecked = value; Refresh(); }
		}

		/// <summary>The edit box of a Label command, the combo box of a ComboBox command (one per Key).</summary>
		public Control Control
		{
			get
			{
				UICommand root = Root;
				if (root != this)
					return root.Control;
				if (control == null)
				{
					if (CommandType == CommandType.Label)
						control = new TextBox();
					else if (CommandType == CommandType.ComboBox || CommandType == CommandType.ComboBoxCommand)
						control = new System.Windows.Forms.ComboBox();
				}
				return control;
			}
		}

		UICommand Root
		{
			get
			{
				UICommand root = manager == null ? null : manager.RootOf(Key);
				return root ?? this;
			}
		}

		void Refresh()
		{
			if (manager != null)
				manager.Refresh(Key);
			else
				UpdateItems();
		}

		/// <summary>Makes the WinForms item that shows this command in a bar or menu.</summary>
		internal ToolStripItem CreateItem(UICommandManager owner, UICommandBar bar, bool inMenu, ImageList images)
		{
			manager = owner;
			owner.Track(this);
			UICommand root = Root;
			CommandType type = CommandType != CommandType.Command ? CommandType : root.CommandType;
			ToolStripItem item;
			if (type == CommandType.Separator)
				item = new ToolStripSeparator();
			else if (root.Control != null)
			{
				// Mono's host sizes to the control's preferred size, hence the minimum width; its
				// finalizer disposes the control off the UI thread, which can crash: the strip disposes it.
				root.Control.MinimumSize = new Size(root.ControlWidth > 0 ? root.ControlWidth : 120, 0);
				item = new ToolStripControlHost(root.Control);
				GC.SuppressFinalize(item);
			}
			else
			{
				UICommandCollection sub = root.Commands.Count > 0 ? root.Commands : Commands;
				if (inMenu || sub.Count > 0)
				{
					ToolStripDropDownItem dropDown = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
					foreach (UICommand child in sub)
					{
						if (child != null && child.Key != Key)
							dropDown.DropDownItems.Add(child.CreateItem(owner, bar, true, images));
					}
					item = dropDown;
				}
				else
					item = new ToolStripButton();
				if (sub.Count == 0)
					item.Click += delegate { owner.OnCommandClick(this, bar); };
				Shortcut shortcut = Shortcut != Shortcut.None ? Shortcut : root.Shortcut;
				ToolStripMenuItem menuItem = item as ToolStripMenuItem;
				if (menuItem != null && shortcut != Shortcut.None && ToolStripManager.IsValidShortcut((Keys)shortcut))
					menuItem.ShortcutKeys = (Keys)shortcut;
				int index = ImageIndex >= 0 ? ImageIndex : root.ImageIndex;
				if (images != null && index >= 0 && index < images.Images.Count)
					item.Tag = images.Images[index];
			}
			items.Add(item);
			UpdateItems();
			return item;
		}

		/// <summary>Shows the command's current state on its items: own value, else the root's.</summary>
		internal void UpdateItems()
		{
			UICommand root = Root;
			bool on = Inherit.Resolve(enabled, root.enabled, true);
			bool shown = Inherit.Resolve(visible, root.visible, true);
			bool ticked = Inherit.Resolve(isChecked, root.isChecked, false);
			string caption = string.IsNullOrEmpty(text) ? root.text : text;
			string tip = string.IsNullOrEmpty(ToolTipText) ? root.ToolTipText : ToolTipText;
			foreach (ToolStripItem item in items)
			{
				item.Enabled = on;
				item.Visible = shown;
				if (item is ToolStripControlHost || item is ToolStripSeparator)
					continue;
				item.Text = caption;
				item.ToolTipText = tip;
				item.Image = image ?? root.image ?? item.Tag as Image;
				if (!(item is ToolStripMenuItem))
					item.DisplayStyle = item.Image != null ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
				ToolStripMenuItem menuItem = item as ToolStripMenuItem;
				if (menuItem != null)
					menuItem.Checked = ticked;
				ToolStripButton button = item as ToolStripButton;
				if (button != null)
					button.Checked = ticked;
			}
		}
	}

	/// <summary>Owns the root commands, the command bars and the context menus of a form.</summary>
	public class UICommandManager : Component, ISupportInitialize
	{
		readonly List<UICommand> shown = new List<UICommand>();

		public UICommandManager()
		{
		}

		public UICommandManager(IContainer container)
		{
			container.Add(this);
		}

		public event CommandEventHandler CommandClick;

		public UICommandCollection Commands { get; } = new UICommandCollection();
		public UICommandBarCollection CommandBars { get; } = new UICommandBarCollection();
		public UIContextMenuCollection ContextMenus { get; } = new UIContextMenuCollection();
		public UIContextMenu EditContextMenu { get; } = new UIContextMenu();
		public Control ContainerControl { get; set; }
		public UIRebar TopRebar { get; set; }
		public UIRebar BottomRebar { get; set; }
		public UIRebar LeftRebar { get; set; }
		public UIRebar RightRebar { get; set; }
		public ImageList ImageList { get; set; }
		public ImageList LargeImageList { get; set; }
		public Size SmallImageSize { get; set; }
		public Size LargeImageSize { get; set; }
		public Guid Id { get; set; }
		public Stream LayoutStream { get; set; }
		public string BuiltInTextsData { get; set; }
		public bool AllowMerge { get; set; }
		public bool AlwaysShowFullMenus { get; set; }
		public bool LockCommandBars { get; set; }
		public bool ShowQuickCustomizeMenu { get; set; }
		public bool ShowShortcutInToolTips { get; set; }
		public bool ShowToolTips { get; set; }
		public bool UseFontInFontNames { get; set; }
		public bool UseThemes { get; set; }
		public int DaysForInfrequency { get; set; }
		public int ShowFullMenuDelay { get; set; }

		public void BeginInit()
		{
		}

		/// <summary>Links the commands and builds the bars (a bar in no rebar goes to the top or bottom one).</summary>
		public void EndInit()
		{
			foreach (UIContextMenu menu in ContextMenus)
			{
				if (menu != null && menu.CommandManager == null)
					menu.CommandManager = this;
			}
			foreach (UICommandBar bar in CommandBars)
			{
				if (bar == null)
					continue;
				if (bar.CommandManager == null)
					bar.CommandManager = this;
				UIRebar rebar = bar.Dock == DockStyle.Bottom ? BottomRebar : TopRebar;
				if (bar.Parent == null && rebar != null)
					rebar.CommandBars.AddRange(new UICommandBar[] { bar });
				bar.Build();
			}
		}

		internal UICommand RootOf(string key)
		{
			return Commands.Find(delegate(UICommand c) { return c != null && c.Key == key; });
		}

		internal void Track(UICommand command)
		{
			foreach (UICommand root in Commands)
			{
				if (root != null)
					root.manager = this;
			}
			if (!shown.Contains(command))
				shown.Add(command);
		}

		/// <summary>A root's change shows on every command of its Key.</summary>
		internal void Refresh(string key)
		{
			foreach (UICommand command in shown)
			{
				if (command.Key == key)
					command.UpdateItems();
			}
		}

		internal void OnCommandClick(UICommand command, UICommandBar bar)
		{
			CommandEventArgs e = new CommandEventArgs(command);
			if (bar != null)
				bar.OnCommandClick(e);
			if (CommandClick != null)
				CommandClick(this, e);
		}
	}

	/// <summary>A menu bar (MenuStrip) or toolbar (ToolStrip) built from Commands.</summary>
	public class UICommandBar : Control, ISupportInitialize
	{
		ToolStrip strip;

		public event CommandEventHandler CommandClick;

		public UICommandCollection Commands { get; } = new UICommandCollection();
		public UICommandManager CommandManager { get; set; }
		public CommandBarType CommandBarType { get; set; }
		public CommandStyle CommandsStyle { get; set; }
		public StateStyles CommandsStateStyles { get; } = new StateStyles();
		public string Key { get; set; }
		public ImageList ImageList { get; set; }
		public ImageList LargeImageList { get; set; }
		public Point FloatingLocation { get; set; }
		public Size FloatingSize { get; set; }
		public int RowIndex { get; set; }
		public bool AllowDelete { get; set; }
		public bool AllowRename { get; set; }
		public InheritableBoolean AllowCustomize { get; set; }
		public InheritableBoolean AllowMerge { get; set; }
		public InheritableBoolean LockCommandBar { get; set; }
		public InheritableBoolean ShowCustomizeButton { get; set; }
		public InheritableBoolean ShowToolTips { get; set; }
		public InheritableBoolean UseThemes { get; set; }
		public InheritableBoolean Wrappable { get; set; }
		public VisualStyle VisualStyle { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			Build();
		}

		internal void OnCommandClick(CommandEventArgs e)
		{
			if (CommandClick != null)
				CommandClick(this, e);
		}

		/// <summary>Builds the strip once, when the bar has its manager.</summary>
		internal void Build()
		{
			if (strip != null || CommandManager == null)
				return;
			bool menuBar = CommandBarType == CommandBarType.MenuBar;
			strip = menuBar ? new MenuStrip() : new ToolStrip();
			strip.Dock = DockStyle.Fill;
			strip.GripStyle = ToolStripGripStyle.Hidden;
			ImageList images = ImageList ?? CommandManager.ImageList;
			foreach (UICommand command in Commands)
			{
				if (command != null)
					strip.Items.Add(command.CreateItem(CommandManager, this, menuBar, images));
			}
			Controls.Add(strip);
			Height = strip.PreferredSize.Height;
			if (Parent != null)
				Parent.PerformLayout();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			Build();
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			return strip != null ? strip.PreferredSize : base.GetPreferredSize(proposedSize);
		}
	}

	/// <summary>The strip along a form's edge that stacks its command bars, one per row.</summary>
	public class UIRebar : Control, ISupportInitialize
	{
		public UIRebar()
		{
			CommandBars = new UICommandBarCollection(this);
		}

		public UICommandBarCollection CommandBars { get; private set; }
		public UICommandManager CommandManager { get; set; }
		public FormatStyle FormatStyle { get; } = new FormatStyle();
		public FormatStyle CommandBarsFormatStyle { get; } = new FormatStyle();
		public VisualStyle VisualStyle { get; set; }

		public void BeginInit()
		{
		}

		/// <summary>Builds the rebar's bars, with the rebar's manager where a bar names none.</summary>
		public void EndInit()
		{
			foreach (UICommandBar bar in CommandBars)
			{
				if (bar.CommandManager == null)
					bar.CommandManager = CommandManager;
				bar.Build();
			}
			PerformLayout();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			int height = 0;
			foreach (Control child in Controls)
			{
				if (child is UICommandBar)
				{
					int barHeight = child.GetPreferredSize(Size.Empty).Height;
					child.SetBounds(0, height, Width, barHeight);
					height += barHeight;
				}
			}
			foreach (Control child in Controls)
			{
				if (!(child is UICommandBar))
					height = Math.Max(height, child.Bottom);
			}
			if ((Dock == DockStyle.Top || Dock == DockStyle.Bottom) && Height != height)
				Height = height;
			else if ((Dock == DockStyle.Left || Dock == DockStyle.Right) && Controls.Count == 0 && Width != 0)
				Width = 0;
			base.OnLayout(e);
		}
	}

	/// <summary>A context menu (ContextMenuStrip) built from Commands on first Show.</summary>
	public class UIContextMenu : Component, ISupportInitialize
	{
		ContextMenuStrip strip;

		public UICommandCollection Commands { get; } = new UICommandCollection();
		public UICommandManager CommandManager { get; set; }
		public string Key { get; set; }
		public ImageList ImageList { get; set; }
		public ImageList LargeImageList { get; set; }
		public Size SmallImageSize { get; set; }
		public Size LargeImageSize { get; set; }
		public InheritableBoolean UseThemes { get; set; }
		public VisualStyle VisualStyle { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>Pops the menu at (x, y) in the control's client coordinates.</summary>
		public void Show(Control control, int x, int y)
		{
			if (strip == null)
			{
				strip = new ContextMenuStrip();
				ImageList images = ImageList ?? CommandManager.ImageList;
				foreach (UICommand command in Commands)
				{
					if (command != null)
						strip.Items.Add(command.CreateItem(CommandManager, null, true, images));
				}
			}
			strip.Show(control, new Point(x, y));
		}
	}
}
