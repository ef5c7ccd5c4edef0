/*
 * Shows a fixed-size dialog that lists the log files in one of two folders under the application
 * startup directory, chosen by DmMainFrame.LogFlag: 0 means the sms folder and any other value
 * means the import folder. DisplayLogs fills the list view with each file's name, readable size
 * and last-write date, and keeps the full paths in strTempLogFiles. DeleteFiles later matches
 * selected names against those paths. Open, Open With, Delete and Select All can be reached from
 * buttons, keys or a context menu, and the menu routes through uiCommandManager_CommandClick to
 * the same handlers. The form cancels every close request except the one made by the cancel
 * button.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.IO;
using System.Web;
using DeviceManager.UI.modules;

namespace DeviceManager.UI
{
	/// <summary>
	/// Lists the message and import log files.
	/// </summary>
	public class DmFrmLogs : System.Windows.Forms.Form
	{
		/// <summary>
		/// Signature used to post the context menu at list-view client coordinates through
		/// BeginInvoke.
		/// </summary>
		delegate void ShowMenu(int x,int y);
		/// <summary>
		/// Passed as ShellExecuteInfo.Show; it is the Win32 show-window code for a normal window.
		/// </summary>
		public const uint SW_NORMAL = 1;
		#region Designer fields
		private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
		private Janus.Windows.UI.Dock.UIPanel uiPanel0;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel0Container;
		private System.Windows.Forms.Label lblPlaceCall;
		private System.Windows.Forms.ImageList mnuImages;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private Janus.Windows.EditControls.UIButton btnView;
		private System.ComponentModel.IContainer components;
		private Janus.Windows.EditControls.UIButton uiButton1;
		#endregion
		private System.Windows.Forms.ListView lstViewImpExp;
		private Janus.Windows.UI.CommandBars.UIContextMenu lvLogMenu;
		public Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;

		/// <summary>
		/// Full paths of the files that DisplayLogs listed most recently. DeleteFiles matches
		/// selected item names against this array, so it must match the current listing.
		/// </summary>
		public string[] strTempLogFiles; 
		private Janus.Windows.UI.CommandBars.UICommand mnuOpen;
		private Janus.Windows.UI.CommandBars.UICommand mnuOpenWith;
		private Janus.Windows.UI.CommandBars.UICommand mnuDelete;
		private Janus.Windows.UI.CommandBars.UICommand mnuOpen1;
		private Janus.Windows.UI.CommandBars.UICommand mnuOpenWith1;
		private Janus.Windows.UI.CommandBars.UICommand mnuDelete1;
		private System.Windows.Forms.Button btnDelete;
		private Janus.Windows.UI.CommandBars.UICommand mnuSelectAll;
		private Janus.Windows.UI.CommandBars.UICommand mnuSelectAll1;
		/// <summary>
		/// Target of the BeginInvoke call in lstViewImpExp_MouseUp; DmFrmLogs_Load subscribes
		/// DmFrmLogs_OnShowListMenu to it.
		/// </summary>
		private DmFrmLogs.ShowMenu showListMenu;

		/// <summary>
		/// Managed copy of the native SHELLEXECUTEINFO, passed by ref to ShellExecuteEx. Field
		/// order must match the native layout, and Size must be set to Marshal.SizeOf before the
		/// call.
		/// </summary>
		[Serializable]
		public struct ShellExecuteInfo
		{
			public int Size;
			public uint Mask;
			public IntPtr hwnd;
			public string Verb;
			public string File;
			public string Parameters;
			public string Directory;
			public uint Show;
			public IntPtr InstApp;
			public IntPtr IDList;
			public string Class;
			public IntPtr hkeyClass;
			public uint HotKey;
			public IntPtr Icon;
			public IntPtr Monitor;
		}

		/// <summary>
		/// SetLastError lets the parameterless Win32Exception in OpenAs pick up the failure code.
		/// </summary>
		[DllImport("shell32.dll", SetLastError = true)]
		public static extern bool ShellExecuteEx(ref ShellExecuteInfo lpExecInfo);

		/// <summary>
		/// Checked by DmFrmLogs_Closing; btnCancel_Click is the only code that sets it.
		/// </summary>
		bool closeform=false;
		private DeviceManager.UI.modules.ListViewColumnSorter lvwColumnSorter;

		public DmFrmLogs()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The sorter is attached after InitializeComponent because lstViewImpExp does not
			// exist before then; column clicks change its column and order.
			lvwColumnSorter = new ListViewColumnSorter();
			this.lstViewImpExp.ListViewItemSorter = lvwColumnSorter;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DmFrmLogs));
			this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
			this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanel0Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.btnDelete = new System.Windows.Forms.Button();
			this.mnuImages = new System.Windows.Forms.ImageList(this.components);
			this.lstViewImpExp = new System.Windows.Forms.ListView();
			this.uiButton1 = new Janus.Windows.EditControls.UIButton();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.lblPlaceCall = new System.Windows.Forms.Label();
			this.btnView = new Janus.Windows.EditControls.UIButton();
			this.lvLogMenu = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.uiCommandManager = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.mnuOpen = new Janus.Windows.UI.CommandBars.UICommand("mnuOpen");
			this.mnuOpenWith = new Janus.Windows.UI.CommandBars.UICommand("mnuOpenWith");
			this.mnuDelete = new Janus.Windows.UI.CommandBars.UICommand("mnuDelete");
			this.mnuSelectAll = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectAll");
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.mnuOpen1 = new Janus.Windows.UI.CommandBars.UICommand("mnuOpen");
			this.mnuOpenWith1 = new Janus.Windows.UI.CommandBars.UICommand("mnuOpenWith");
			this.mnuDelete1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDelete");
			this.mnuSelectAll1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectAll");
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).BeginInit();
			this.uiPanel0.SuspendLayout();
			this.uiPanel0Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lvLogMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
			this.SuspendLayout();
			// 
			// uiPanelManager1
			// 
			this.uiPanelManager1.BuiltInTextsData = resources.GetString("uiPanelManager1.BuiltInTextsData");
			this.uiPanelManager1.ContainerControl = this;
			this.uiPanelManager1.DefaultPanelSettings.AutoHideButtonVisible = ((bool)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.AutoHideButtonVisible")));
			this.uiPanelManager1.DefaultPanelSettings.BorderCaption = ((bool)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.BorderCaption")));
			this.uiPanelManager1.DefaultPanelSettings.CaptionHeight = ((int)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.CaptionHeight")));
			this.uiPanelManager1.DefaultPanelSettings.CaptionVisible = ((bool)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.CaptionVisible")));
			this.uiPanelManager1.DefaultPanelSettings.CloseButtonVisible = ((bool)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.CloseButtonVisible")));
			this.uiPanelManager1.DefaultPanelSettings.ImageSize = ((System.Drawing.Size)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.ImageSize")));
			this.uiPanelManager1.DefaultPanelSettings.LargeImageSize = ((System.Drawing.Size)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.LargeImageSize")));
			this.uiPanelManager1.DefaultPanelSettings.MaximumSize = ((System.Drawing.Size)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.MaximumSize")));
			this.uiPanelManager1.DefaultPanelSettings.MinimumSize = ((System.Drawing.Size)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.MinimumSize")));
			this.uiPanelManager1.DefaultPanelSettings.UseActiveCaptionStyle = ((bool)(resources.GetObject("uiPanelManager1.DefaultPanelSettings.UseActiveCaptionStyle")));
			this.uiPanelManager1.ImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("uiPanelManager1.ImageList")));
			this.uiPanelManager1.LargeImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("uiPanelManager1.LargeImageList")));
			this.uiPanelManager1.LayoutStream = ((System.IO.Stream)(resources.GetObject("uiPanelManager1.LayoutStream")));
			this.uiPanelManager1.PanelPadding.Bottom = ((int)(resources.GetObject("uiPanelManager1.PanelPadding.Bottom")));
			this.uiPanelManager1.PanelPadding.Left = ((int)(resources.GetObject("uiPanelManager1.PanelPadding.Left")));
			this.uiPanelManager1.PanelPadding.Right = ((int)(resources.GetObject("uiPanelManager1.PanelPadding.Right")));
			this.uiPanelManager1.PanelPadding.Top = ((int)(resources.GetObject("uiPanelManager1.PanelPadding.Top")));
			this.uiPanelManager1.TabbedMdi = ((bool)(resources.GetObject("uiPanelManager1.TabbedMdi")));
			this.uiPanelManager1.TabbedMdiSettings.AllowDrag = ((bool)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.AllowDrag")));
			this.uiPanelManager1.TabbedMdiSettings.ImageSize = ((System.Drawing.Size)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.ImageSize")));
			this.uiPanelManager1.TabbedMdiSettings.MaxTabSize = ((int)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.MaxTabSize")));
			this.uiPanelManager1.TabbedMdiSettings.ShowCloseButton = ((bool)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.ShowCloseButton")));
			this.uiPanelManager1.TabbedMdiSettings.TabCaptionTrimming = ((System.Drawing.StringTrimming)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.TabCaptionTrimming")));
			this.uiPanelManager1.TabbedMdiSettings.UseFormIcons = ((bool)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.UseFormIcons")));
			this.uiPanelManager1.TabbedMdiSettings.WindowPadding.Bottom = ((int)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.WindowPadding.Bottom")));
			this.uiPanelManager1.TabbedMdiSettings.WindowPadding.Left = ((int)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.WindowPadding.Left")));
			this.uiPanelManager1.TabbedMdiSettings.WindowPadding.Right = ((int)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.WindowPadding.Right")));
			this.uiPanelManager1.TabbedMdiSettings.WindowPadding.Top = ((int)(resources.GetObject("uiPanelManager1.TabbedMdiSettings.WindowPadding.Top")));
			this.uiPanelManager1.UseThemes = ((bool)(resources.GetObject("uiPanelManager1.UseThemes")));
			this.uiPanel0.Id = new System.Guid("4573fd53-35fc-4ea6-8027-c38aa49eddf8");
			this.uiPanelManager1.Panels.Add(this.uiPanel0);
			this.uiPanelManager1.BeginPanelInfo();
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("4573fd53-35fc-4ea6-8027-c38aa49eddf8"), Janus.Windows.UI.Dock.PanelDockStyle.Left, new System.Drawing.Size(372, 420), true);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("4573fd53-35fc-4ea6-8027-c38aa49eddf8"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.EndPanelInfo();
			// 
			// uiPanel0
			// 
			this.uiPanel0.AccessibleDescription = resources.GetString("uiPanel0.AccessibleDescription");
			this.uiPanel0.AccessibleName = resources.GetString("uiPanel0.AccessibleName");
			this.uiPanel0.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("uiPanel0.Anchor")));
			this.uiPanel0.AutoHide = ((bool)(resources.GetObject("uiPanel0.AutoHide")));
			this.uiPanel0.AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanel0.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiPanel0.BackgroundImage")));
			this.uiPanel0.CaptionHeight = ((int)(resources.GetObject("uiPanel0.CaptionHeight")));
			this.uiPanel0.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanel0.Closed = ((bool)(resources.GetObject("uiPanel0.Closed")));
			this.uiPanel0.Enabled = ((bool)(resources.GetObject("uiPanel0.Enabled")));
			this.uiPanel0.Font = ((System.Drawing.Font)(resources.GetObject("uiPanel0.Font")));
			this.uiPanel0.Icon = ((System.Drawing.Icon)(resources.GetObject("uiPanel0.Icon")));
			this.uiPanel0.Image = ((System.Drawing.Image)(resources.GetObject("uiPanel0.Image")));
			this.uiPanel0.ImageIndex = ((int)(resources.GetObject("uiPanel0.ImageIndex")));
			this.uiPanel0.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("uiPanel0.ImeMode")));
			this.uiPanel0.InnerContainer = this.uiPanel0Container;
			this.uiPanel0.LargeIcon = ((System.Drawing.Icon)(resources.GetObject("uiPanel0.LargeIcon")));
			this.uiPanel0.LargeImage = ((System.Drawing.Image)(resources.GetObject("uiPanel0.LargeImage")));
			this.uiPanel0.LargeImageIndex = ((int)(resources.GetObject("uiPanel0.LargeImageIndex")));
			this.uiPanel0.Location = ((System.Drawing.Point)(resources.GetObject("uiPanel0.Location")));
			this.uiPanel0.MaximumSize = ((System.Drawing.Size)(resources.GetObject("uiPanel0.MaximumSize")));
			this.uiPanel0.MinimumSize = ((System.Drawing.Size)(resources.GetObject("uiPanel0.MinimumSize")));
			this.uiPanel0.Name = "uiPanel0";
			this.uiPanel0.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("uiPanel0.RightToLeft")));
			this.uiPanel0.Size = ((System.Drawing.Size)(resources.GetObject("uiPanel0.Size")));
			this.uiPanel0.TabIndex = ((int)(resources.GetObject("uiPanel0.TabIndex")));
			this.uiPanel0.Text = resources.GetString("uiPanel0.Text");
			this.uiPanel0.Visible = ((bool)(resources.GetObject("uiPanel0.Visible")));
			// 
			// uiPanel0Container
			// 
			this.uiPanel0Container.AccessibleDescription = resources.GetString("uiPanel0Container.AccessibleDescription");
			this.uiPanel0Container.AccessibleName = resources.GetString("uiPanel0Container.AccessibleName");
			this.uiPanel0Container.ActiveControl = null;
			this.uiPanel0Container.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("uiPanel0Container.Anchor")));
			this.uiPanel0Container.AutoScroll = ((bool)(resources.GetObject("uiPanel0Container.AutoScroll")));
			this.uiPanel0Container.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("uiPanel0Container.AutoScrollMargin")));
			this.uiPanel0Container.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("uiPanel0Container.AutoScrollMinSize")));
			this.uiPanel0Container.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiPanel0Container.BackgroundImage")));
			this.uiPanel0Container.Controls.Add(this.btnDelete);
			this.uiPanel0Container.Controls.Add(this.lstViewImpExp);
			this.uiPanel0Container.Controls.Add(this.uiButton1);
			this.uiPanel0Container.Controls.Add(this.btnCancel);
			this.uiPanel0Container.Controls.Add(this.lblPlaceCall);
			this.uiPanel0Container.Controls.Add(this.btnView);
			this.uiPanel0Container.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("uiPanel0Container.Dock")));
			this.uiPanel0Container.Enabled = ((bool)(resources.GetObject("uiPanel0Container.Enabled")));
			this.uiPanel0Container.Font = ((System.Drawing.Font)(resources.GetObject("uiPanel0Container.Font")));
			this.uiPanel0Container.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("uiPanel0Container.ImeMode")));
			this.uiPanel0Container.Location = ((System.Drawing.Point)(resources.GetObject("uiPanel0Container.Location")));
			this.uiPanel0Container.Name = "uiPanel0Container";
			this.uiPanel0Container.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("uiPanel0Container.RightToLeft")));
			this.uiPanel0Container.Size = ((System.Drawing.Size)(resources.GetObject("uiPanel0Container.Size")));
			this.uiPanel0Container.TabIndex = ((int)(resources.GetObject("uiPanel0Container.TabIndex")));
			this.uiPanel0Container.Text = resources.GetString("uiPanel0Container.Text");
			this.uiPanel0Container.Visible = ((bool)(resources.GetObject("uiPanel0Container.Visible")));
			this.uiPanel0Container.Click += new System.EventHandler(this.uiPanel0Container_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.AccessibleDescription = resources.GetString("btnDelete.AccessibleDescription");
			this.btnDelete.AccessibleName = resources.GetString("btnDelete.AccessibleName");
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnDelete.Anchor")));
			this.btnDelete.BackColor = System.Drawing.Color.Lavender;
			this.btnDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDelete.BackgroundImage")));
			this.btnDelete.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnDelete.Dock")));
			this.btnDelete.Enabled = ((bool)(resources.GetObject("btnDelete.Enabled")));
			this.btnDelete.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnDelete.FlatStyle")));
			this.btnDelete.Font = ((System.Drawing.Font)(resources.GetObject("btnDelete.Font")));
			this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
			this.btnDelete.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDelete.ImageAlign")));
			this.btnDelete.ImageIndex = ((int)(resources.GetObject("btnDelete.ImageIndex")));
			this.btnDelete.ImageList = this.mnuImages;
			this.btnDelete.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnDelete.ImeMode")));
			this.btnDelete.Location = ((System.Drawing.Point)(resources.GetObject("btnDelete.Location")));
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnDelete.RightToLeft")));
			this.btnDelete.Size = ((System.Drawing.Size)(resources.GetObject("btnDelete.Size")));
			this.btnDelete.TabIndex = ((int)(resources.GetObject("btnDelete.TabIndex")));
			this.btnDelete.Text = resources.GetString("btnDelete.Text");
			this.btnDelete.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDelete.TextAlign")));
			this.btnDelete.Visible = ((bool)(resources.GetObject("btnDelete.Visible")));
			this.btnDelete.Click += new System.EventHandler(this.button1_Click);
			// 
			// mnuImages
			// 
			this.mnuImages.ImageSize = ((System.Drawing.Size)(resources.GetObject("mnuImages.ImageSize")));
			this.mnuImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mnuImages.ImageStream")));
			this.mnuImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lstViewImpExp
			// 
			this.lstViewImpExp.AccessibleDescription = resources.GetString("lstViewImpExp.AccessibleDescription");
			this.lstViewImpExp.AccessibleName = resources.GetString("lstViewImpExp.AccessibleName");
			this.lstViewImpExp.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lstViewImpExp.Alignment")));
			this.lstViewImpExp.AllowColumnReorder = true;
			this.lstViewImpExp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstViewImpExp.Anchor")));
			this.lstViewImpExp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstViewImpExp.BackgroundImage")));
			this.lstViewImpExp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstViewImpExp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstViewImpExp.Dock")));
			this.lstViewImpExp.Enabled = ((bool)(resources.GetObject("lstViewImpExp.Enabled")));
			this.lstViewImpExp.Font = ((System.Drawing.Font)(resources.GetObject("lstViewImpExp.Font")));
			this.lstViewImpExp.FullRowSelect = true;
			this.lstViewImpExp.GridLines = true;
			this.lstViewImpExp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstViewImpExp.ImeMode")));
			this.lstViewImpExp.LabelEdit = true;
			this.lstViewImpExp.LabelWrap = ((bool)(resources.GetObject("lstViewImpExp.LabelWrap")));
			this.lstViewImpExp.Location = ((System.Drawing.Point)(resources.GetObject("lstViewImpExp.Location")));
			this.lstViewImpExp.Name = "lstViewImpExp";
			this.lstViewImpExp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstViewImpExp.RightToLeft")));
			this.lstViewImpExp.Size = ((System.Drawing.Size)(resources.GetObject("lstViewImpExp.Size")));
			this.lstViewImpExp.TabIndex = ((int)(resources.GetObject("lstViewImpExp.TabIndex")));
			this.lstViewImpExp.Text = resources.GetString("lstViewImpExp.Text");
			this.lstViewImpExp.View = System.Windows.Forms.View.Details;
			this.lstViewImpExp.Visible = ((bool)(resources.GetObject("lstViewImpExp.Visible")));
			this.lstViewImpExp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstViewImpExp_KeyDown);
			this.lstViewImpExp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstViewImpExp_KeyPress);
			this.lstViewImpExp.DoubleClick += new System.EventHandler(this.lstViewImpExp_DoubleClick);
			this.lstViewImpExp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstViewImpExp_MouseUp);
			this.lstViewImpExp.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstViewImpExp_ColumnClick);
			// 
			// uiButton1
			// 
			this.uiButton1.AccessibleDescription = resources.GetString("uiButton1.AccessibleDescription");
			this.uiButton1.AccessibleName = resources.GetString("uiButton1.AccessibleName");
			this.uiButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("uiButton1.Anchor")));
			this.uiButton1.AssociatedUICommand = resources.GetString("uiButton1.AssociatedUICommand");
			this.uiButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uiButton1.BackgroundImage")));
			this.uiButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uiButton1.DisabledImageIndex = ((int)(resources.GetObject("uiButton1.DisabledImageIndex")));
			this.uiButton1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("uiButton1.Dock")));
			this.uiButton1.Enabled = ((bool)(resources.GetObject("uiButton1.Enabled")));
			this.uiButton1.FlatBorderColor = System.Drawing.Color.Navy;
			this.uiButton1.Font = ((System.Drawing.Font)(resources.GetObject("uiButton1.Font")));
			this.uiButton1.HotImageIndex = ((int)(resources.GetObject("uiButton1.HotImageIndex")));
			this.uiButton1.ImageIndex = ((int)(resources.GetObject("uiButton1.ImageIndex")));
			this.uiButton1.ImageList = this.mnuImages;
			this.uiButton1.ImageSize = ((System.Drawing.Size)(resources.GetObject("uiButton1.ImageSize")));
			this.uiButton1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("uiButton1.ImeMode")));
			this.uiButton1.Location = ((System.Drawing.Point)(resources.GetObject("uiButton1.Location")));
			this.uiButton1.Name = "uiButton1";
			this.uiButton1.PressedImageIndex = ((int)(resources.GetObject("uiButton1.PressedImageIndex")));
			this.uiButton1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("uiButton1.RightToLeft")));
			this.uiButton1.Size = ((System.Drawing.Size)(resources.GetObject("uiButton1.Size")));
			this.uiButton1.StateStyles.FormatStyle.BackColor = System.Drawing.Color.Lavender;
			this.uiButton1.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.White;
			this.uiButton1.StateStyles.FormatStyle.ForeColor = System.Drawing.Color.Navy;
			this.uiButton1.TabIndex = ((int)(resources.GetObject("uiButton1.TabIndex")));
			this.uiButton1.Text = resources.GetString("uiButton1.Text");
			this.uiButton1.ToolTipText = resources.GetString("uiButton1.ToolTipText");
			this.uiButton1.UseThemes = ((bool)(resources.GetObject("uiButton1.UseThemes")));
			this.uiButton1.Visible = ((bool)(resources.GetObject("uiButton1.Visible")));
			this.uiButton1.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
			this.uiButton1.Click += new System.EventHandler(this.uiButton1_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = resources.GetString("btnCancel.AccessibleDescription");
			this.btnCancel.AccessibleName = resources.GetString("btnCancel.AccessibleName");
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCancel.Anchor")));
			this.btnCancel.AssociatedUICommand = resources.GetString("btnCancel.AssociatedUICommand");
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.DisabledImageIndex = ((int)(resources.GetObject("btnCancel.DisabledImageIndex")));
			this.btnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCancel.Dock")));
			this.btnCancel.Enabled = ((bool)(resources.GetObject("btnCancel.Enabled")));
			this.btnCancel.FlatBorderColor = System.Drawing.Color.Navy;
			this.btnCancel.Font = ((System.Drawing.Font)(resources.GetObject("btnCancel.Font")));
			this.btnCancel.HotImageIndex = ((int)(resources.GetObject("btnCancel.HotImageIndex")));
			this.btnCancel.ImageIndex = ((int)(resources.GetObject("btnCancel.ImageIndex")));
			this.btnCancel.ImageSize = ((System.Drawing.Size)(resources.GetObject("btnCancel.ImageSize")));
			this.btnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCancel.ImeMode")));
			this.btnCancel.Location = ((System.Drawing.Point)(resources.GetObject("btnCancel.Location")));
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.PressedImageIndex = ((int)(resources.GetObject("btnCancel.PressedImageIndex")));
			this.btnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCancel.RightToLeft")));
			this.btnCancel.Size = ((System.Drawing.Size)(resources.GetObject("btnCancel.Size")));
			this.btnCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.Lavender;
			this.btnCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.White;
			this.btnCancel.StateStyles.FormatStyle.ForeColor = System.Drawing.Color.Navy;
			this.btnCancel.TabIndex = ((int)(resources.GetObject("btnCancel.TabIndex")));
			this.btnCancel.Text = resources.GetString("btnCancel.Text");
			this.btnCancel.ToolTipText = resources.GetString("btnCancel.ToolTipText");
			this.btnCancel.UseThemes = ((bool)(resources.GetObject("btnCancel.UseThemes")));
			this.btnCancel.Visible = ((bool)(resources.GetObject("btnCancel.Visible")));
			this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblPlaceCall
			// 
			this.lblPlaceCall.AccessibleDescription = resources.GetString("lblPlaceCall.AccessibleDescription");
			this.lblPlaceCall.AccessibleName = resources.GetString("lblPlaceCall.AccessibleName");
			this.lblPlaceCall.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPlaceCall.Anchor")));
			this.lblPlaceCall.AutoSize = ((bool)(resources.GetObject("lblPlaceCall.AutoSize")));
			this.lblPlaceCall.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPlaceCall.Dock")));
			this.lblPlaceCall.Enabled = ((bool)(resources.GetObject("lblPlaceCall.Enabled")));
			this.lblPlaceCall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblPlaceCall.Font = ((System.Drawing.Font)(resources.GetObject("lblPlaceCall.Font")));
			this.lblPlaceCall.ForeColor = System.Drawing.Color.Navy;
			this.lblPlaceCall.Image = ((System.Drawing.Image)(resources.GetObject("lblPlaceCall.Image")));
			this.lblPlaceCall.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPlaceCall.ImageAlign")));
			this.lblPlaceCall.ImageIndex = ((int)(resources.GetObject("lblPlaceCall.ImageIndex")));
			this.lblPlaceCall.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPlaceCall.ImeMode")));
			this.lblPlaceCall.Location = ((System.Drawing.Point)(resources.GetObject("lblPlaceCall.Location")));
			this.lblPlaceCall.Name = "lblPlaceCall";
			this.lblPlaceCall.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPlaceCall.RightToLeft")));
			this.lblPlaceCall.Size = ((System.Drawing.Size)(resources.GetObject("lblPlaceCall.Size")));
			this.lblPlaceCall.TabIndex = ((int)(resources.GetObject("lblPlaceCall.TabIndex")));
			this.lblPlaceCall.Text = resources.GetString("lblPlaceCall.Text");
			this.lblPlaceCall.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPlaceCall.TextAlign")));
			this.lblPlaceCall.Visible = ((bool)(resources.GetObject("lblPlaceCall.Visible")));
			// 
			// btnView
			// 
			this.btnView.AccessibleDescription = resources.GetString("btnView.AccessibleDescription");
			this.btnView.AccessibleName = resources.GetString("btnView.AccessibleName");
			this.btnView.ActiveFormatStyle.BackColor = System.Drawing.Color.Lavender;
			this.btnView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnView.Anchor")));
			this.btnView.AssociatedUICommand = resources.GetString("btnView.AssociatedUICommand");
			this.btnView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnView.BackgroundImage")));
			this.btnView.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnView.DisabledImageIndex = ((int)(resources.GetObject("btnView.DisabledImageIndex")));
			this.btnView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnView.Dock")));
			this.btnView.Enabled = ((bool)(resources.GetObject("btnView.Enabled")));
			this.btnView.FlatBorderColor = System.Drawing.Color.Navy;
			this.btnView.Font = ((System.Drawing.Font)(resources.GetObject("btnView.Font")));
			this.btnView.HotImageIndex = ((int)(resources.GetObject("btnView.HotImageIndex")));
			this.btnView.ImageIndex = ((int)(resources.GetObject("btnView.ImageIndex")));
			this.btnView.ImageList = this.mnuImages;
			this.btnView.ImageSize = ((System.Drawing.Size)(resources.GetObject("btnView.ImageSize")));
			this.btnView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnView.ImeMode")));
			this.btnView.Location = ((System.Drawing.Point)(resources.GetObject("btnView.Location")));
			this.btnView.Name = "btnView";
			this.btnView.PressedImageIndex = ((int)(resources.GetObject("btnView.PressedImageIndex")));
			this.btnView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnView.RightToLeft")));
			this.btnView.Size = ((System.Drawing.Size)(resources.GetObject("btnView.Size")));
			this.btnView.StateStyles.FormatStyle.BackColor = System.Drawing.Color.Lavender;
			this.btnView.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.White;
			this.btnView.StateStyles.FormatStyle.ForeColor = System.Drawing.Color.Navy;
			this.btnView.TabIndex = ((int)(resources.GetObject("btnView.TabIndex")));
			this.btnView.Text = resources.GetString("btnView.Text");
			this.btnView.ToolTipText = resources.GetString("btnView.ToolTipText");
			this.btnView.UseThemes = ((bool)(resources.GetObject("btnView.UseThemes")));
			this.btnView.Visible = ((bool)(resources.GetObject("btnView.Visible")));
			this.btnView.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
			this.btnView.Click += new System.EventHandler(this.btnView_Click_1);
			// 
			// lvLogMenu
			// 
			this.lvLogMenu.CommandManager = this.uiCommandManager;
			this.lvLogMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
																							  this.mnuOpen1,
																							  this.mnuOpenWith1,
																							  this.mnuDelete1,
																							  this.mnuSelectAll1});
			this.lvLogMenu.ImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("lvLogMenu.ImageList")));
			this.lvLogMenu.Key = "lvLogMenu";
			this.lvLogMenu.LargeImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("lvLogMenu.LargeImageList")));
			this.lvLogMenu.LargeImageSize = ((System.Drawing.Size)(resources.GetObject("lvLogMenu.LargeImageSize")));
			this.lvLogMenu.SmallImageSize = ((System.Drawing.Size)(resources.GetObject("lvLogMenu.SmallImageSize")));
			this.lvLogMenu.UseThemes = Janus.Windows.UI.InheritableBoolean.True;
			this.lvLogMenu.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// uiCommandManager
			// 
			this.uiCommandManager.AllowMerge = ((bool)(resources.GetObject("uiCommandManager.AllowMerge")));
			this.uiCommandManager.AlwaysShowFullMenus = ((bool)(resources.GetObject("uiCommandManager.AlwaysShowFullMenus")));
			this.uiCommandManager.BottomRebar = this.BottomRebar1;
			this.uiCommandManager.BuiltInTextsData = resources.GetString("uiCommandManager.BuiltInTextsData");
			this.uiCommandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
																									 this.mnuOpen,
																									 this.mnuOpenWith,
																									 this.mnuDelete,
																									 this.mnuSelectAll});
			this.uiCommandManager.ContainerControl = this;
			this.uiCommandManager.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
																											  this.lvLogMenu});
			this.uiCommandManager.DaysForInfrequency = ((int)(resources.GetObject("uiCommandManager.DaysForInfrequency")));
			this.uiCommandManager.EditContextMenu.ImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("uiCommandManager.EditContextMenu.ImageList")));
			this.uiCommandManager.EditContextMenu.LargeImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("uiCommandManager.EditContextMenu.LargeImageList")));
			this.uiCommandManager.EditContextMenu.LargeImageSize = ((System.Drawing.Size)(resources.GetObject("uiCommandManager.EditContextMenu.LargeImageSize")));
			this.uiCommandManager.EditContextMenu.SmallImageSize = ((System.Drawing.Size)(resources.GetObject("uiCommandManager.EditContextMenu.SmallImageSize")));
			this.uiCommandManager.Id = new System.Guid("cb0d5537-cd80-4bd4-9710-0d3247560f23");
			this.uiCommandManager.ImageList = this.mnuImages;
			this.uiCommandManager.LargeImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("uiCommandManager.LargeImageList")));
			this.uiCommandManager.LargeImageSize = ((System.Drawing.Size)(resources.GetObject("uiCommandManager.LargeImageSize")));
			this.uiCommandManager.LayoutStream = ((System.IO.Stream)(resources.GetObject("uiCommandManager.LayoutStream")));
			this.uiCommandManager.LeftRebar = this.LeftRebar1;
			this.uiCommandManager.LockCommandBars = ((bool)(resources.GetObject("uiCommandManager.LockCommandBars")));
			this.uiCommandManager.RightRebar = this.RightRebar1;
			this.uiCommandManager.ShowFullMenuDelay = ((int)(resources.GetObject("uiCommandManager.ShowFullMenuDelay")));
			this.uiCommandManager.ShowQuickCustomizeMenu = ((bool)(resources.GetObject("uiCommandManager.ShowQuickCustomizeMenu")));
			this.uiCommandManager.ShowShortcutInToolTips = ((bool)(resources.GetObject("uiCommandManager.ShowShortcutInToolTips")));
			this.uiCommandManager.ShowToolTips = ((bool)(resources.GetObject("uiCommandManager.ShowToolTips")));
			this.uiCommandManager.SmallImageSize = ((System.Drawing.Size)(resources.GetObject("uiCommandManager.SmallImageSize")));
			this.uiCommandManager.TopRebar = this.TopRebar1;
			this.uiCommandManager.UseFontInFontNames = ((bool)(resources.GetObject("uiCommandManager.UseFontInFontNames")));
			this.uiCommandManager.UseThemes = ((bool)(resources.GetObject("uiCommandManager.UseThemes")));
			this.uiCommandManager.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandManager_CommandClick);
			// 
			// BottomRebar1
			// 
			this.BottomRebar1.AccessibleDescription = resources.GetString("BottomRebar1.AccessibleDescription");
			this.BottomRebar1.AccessibleName = resources.GetString("BottomRebar1.AccessibleName");
			this.BottomRebar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BottomRebar1.Anchor")));
			this.BottomRebar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BottomRebar1.BackgroundImage")));
			this.BottomRebar1.CommandManager = this.uiCommandManager;
			this.BottomRebar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BottomRebar1.Dock")));
			this.BottomRebar1.Enabled = ((bool)(resources.GetObject("BottomRebar1.Enabled")));
			this.BottomRebar1.Font = ((System.Drawing.Font)(resources.GetObject("BottomRebar1.Font")));
			this.BottomRebar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BottomRebar1.ImeMode")));
			this.BottomRebar1.Location = ((System.Drawing.Point)(resources.GetObject("BottomRebar1.Location")));
			this.BottomRebar1.Name = "BottomRebar1";
			this.BottomRebar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BottomRebar1.RightToLeft")));
			this.BottomRebar1.Size = ((System.Drawing.Size)(resources.GetObject("BottomRebar1.Size")));
			this.BottomRebar1.TabIndex = ((int)(resources.GetObject("BottomRebar1.TabIndex")));
			this.BottomRebar1.Text = resources.GetString("BottomRebar1.Text");
			this.BottomRebar1.Visible = ((bool)(resources.GetObject("BottomRebar1.Visible")));
			// 
			// mnuOpen
			// 
			this.mnuOpen.CategoryName = resources.GetString("mnuOpen.CategoryName");
			this.mnuOpen.ControlValue = resources.GetObject("mnuOpen.ControlValue");
			this.mnuOpen.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuOpen.Cursor")));
			this.mnuOpen.DaysForInfrequency = ((int)(resources.GetObject("mnuOpen.DaysForInfrequency")));
			this.mnuOpen.Description = resources.GetString("mnuOpen.Description");
			this.mnuOpen.DisabledImageIndex = ((int)(resources.GetObject("mnuOpen.DisabledImageIndex")));
			this.mnuOpen.HotImageIndex = ((int)(resources.GetObject("mnuOpen.HotImageIndex")));
			this.mnuOpen.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuOpen.Icon")));
			this.mnuOpen.Image = ((System.Drawing.Image)(resources.GetObject("mnuOpen.Image")));
			this.mnuOpen.ImageIndex = ((int)(resources.GetObject("mnuOpen.ImageIndex")));
			this.mnuOpen.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuOpen.ImageReplaceableColor")));
			this.mnuOpen.Key = "mnuOpen";
			this.mnuOpen.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuOpen.LargeDisabledImageIndex")));
			this.mnuOpen.LargeHotImageIndex = ((int)(resources.GetObject("mnuOpen.LargeHotImageIndex")));
			this.mnuOpen.LargeImageIndex = ((int)(resources.GetObject("mnuOpen.LargeImageIndex")));
			this.mnuOpen.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuOpen.LargeSelectedImageIndex")));
			this.mnuOpen.MergeOrder = ((int)(resources.GetObject("mnuOpen.MergeOrder")));
			this.mnuOpen.Name = "mnuOpen";
			this.mnuOpen.SelectedImageIndex = ((int)(resources.GetObject("mnuOpen.SelectedImageIndex")));
			this.mnuOpen.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuOpen.Shortcut")));
			this.mnuOpen.Text = resources.GetString("mnuOpen.Text");
			this.mnuOpen.ToolTipText = resources.GetString("mnuOpen.ToolTipText");
			// 
			// mnuOpenWith
			// 
			this.mnuOpenWith.CategoryName = resources.GetString("mnuOpenWith.CategoryName");
			this.mnuOpenWith.ControlValue = resources.GetObject("mnuOpenWith.ControlValue");
			this.mnuOpenWith.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuOpenWith.Cursor")));
			this.mnuOpenWith.DaysForInfrequency = ((int)(resources.GetObject("mnuOpenWith.DaysForInfrequency")));
			this.mnuOpenWith.Description = resources.GetString("mnuOpenWith.Description");
			this.mnuOpenWith.DisabledImageIndex = ((int)(resources.GetObject("mnuOpenWith.DisabledImageIndex")));
			this.mnuOpenWith.HotImageIndex = ((int)(resources.GetObject("mnuOpenWith.HotImageIndex")));
			this.mnuOpenWith.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuOpenWith.Icon")));
			this.mnuOpenWith.Image = ((System.Drawing.Image)(resources.GetObject("mnuOpenWith.Image")));
			this.mnuOpenWith.ImageIndex = ((int)(resources.GetObject("mnuOpenWith.ImageIndex")));
			this.mnuOpenWith.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuOpenWith.ImageReplaceableColor")));
			this.mnuOpenWith.Key = "mnuOpenWith";
			this.mnuOpenWith.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuOpenWith.LargeDisabledImageIndex")));
			this.mnuOpenWith.LargeHotImageIndex = ((int)(resources.GetObject("mnuOpenWith.LargeHotImageIndex")));
			this.mnuOpenWith.LargeImageIndex = ((int)(resources.GetObject("mnuOpenWith.LargeImageIndex")));
			this.mnuOpenWith.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuOpenWith.LargeSelectedImageIndex")));
			this.mnuOpenWith.MergeOrder = ((int)(resources.GetObject("mnuOpenWith.MergeOrder")));
			this.mnuOpenWith.Name = "mnuOpenWith";
			this.mnuOpenWith.SelectedImageIndex = ((int)(resources.GetObject("mnuOpenWith.SelectedImageIndex")));
			this.mnuOpenWith.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuOpenWith.Shortcut")));
			this.mnuOpenWith.Text = resources.GetString("mnuOpenWith.Text");
			this.mnuOpenWith.ToolTipText = resources.GetString("mnuOpenWith.ToolTipText");
			// 
			// mnuDelete
			// 
			this.mnuDelete.CategoryName = resources.GetString("mnuDelete.CategoryName");
			this.mnuDelete.ControlValue = resources.GetObject("mnuDelete.ControlValue");
			this.mnuDelete.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuDelete.Cursor")));
			this.mnuDelete.DaysForInfrequency = ((int)(resources.GetObject("mnuDelete.DaysForInfrequency")));
			this.mnuDelete.Description = resources.GetString("mnuDelete.Description");
			this.mnuDelete.DisabledImageIndex = ((int)(resources.GetObject("mnuDelete.DisabledImageIndex")));
			this.mnuDelete.HotImageIndex = ((int)(resources.GetObject("mnuDelete.HotImageIndex")));
			this.mnuDelete.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuDelete.Icon")));
			this.mnuDelete.Image = ((System.Drawing.Image)(resources.GetObject("mnuDelete.Image")));
			this.mnuDelete.ImageIndex = ((int)(resources.GetObject("mnuDelete.ImageIndex")));
			this.mnuDelete.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuDelete.ImageReplaceableColor")));
			this.mnuDelete.Key = "mnuDelete";
			this.mnuDelete.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuDelete.LargeDisabledImageIndex")));
			this.mnuDelete.LargeHotImageIndex = ((int)(resources.GetObject("mnuDelete.LargeHotImageIndex")));
			this.mnuDelete.LargeImageIndex = ((int)(resources.GetObject("mnuDelete.LargeImageIndex")));
			this.mnuDelete.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuDelete.LargeSelectedImageIndex")));
			this.mnuDelete.MergeOrder = ((int)(resources.GetObject("mnuDelete.MergeOrder")));
			this.mnuDelete.Name = "mnuDelete";
			this.mnuDelete.SelectedImageIndex = ((int)(resources.GetObject("mnuDelete.SelectedImageIndex")));
			this.mnuDelete.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuDelete.Shortcut")));
			this.mnuDelete.Text = resources.GetString("mnuDelete.Text");
			this.mnuDelete.ToolTipText = resources.GetString("mnuDelete.ToolTipText");
			// 
			// mnuSelectAll
			// 
			this.mnuSelectAll.CategoryName = resources.GetString("mnuSelectAll.CategoryName");
			this.mnuSelectAll.ControlValue = resources.GetObject("mnuSelectAll.ControlValue");
			this.mnuSelectAll.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuSelectAll.Cursor")));
			this.mnuSelectAll.DaysForInfrequency = ((int)(resources.GetObject("mnuSelectAll.DaysForInfrequency")));
			this.mnuSelectAll.Description = resources.GetString("mnuSelectAll.Description");
			this.mnuSelectAll.DisabledImageIndex = ((int)(resources.GetObject("mnuSelectAll.DisabledImageIndex")));
			this.mnuSelectAll.HotImageIndex = ((int)(resources.GetObject("mnuSelectAll.HotImageIndex")));
			this.mnuSelectAll.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuSelectAll.Icon")));
			this.mnuSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("mnuSelectAll.Image")));
			this.mnuSelectAll.ImageIndex = ((int)(resources.GetObject("mnuSelectAll.ImageIndex")));
			this.mnuSelectAll.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuSelectAll.ImageReplaceableColor")));
			this.mnuSelectAll.Key = "mnuSelectAll";
			this.mnuSelectAll.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuSelectAll.LargeDisabledImageIndex")));
			this.mnuSelectAll.LargeHotImageIndex = ((int)(resources.GetObject("mnuSelectAll.LargeHotImageIndex")));
			this.mnuSelectAll.LargeImageIndex = ((int)(resources.GetObject("mnuSelectAll.LargeImageIndex")));
			this.mnuSelectAll.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuSelectAll.LargeSelectedImageIndex")));
			this.mnuSelectAll.MergeOrder = ((int)(resources.GetObject("mnuSelectAll.MergeOrder")));
			this.mnuSelectAll.Name = "mnuSelectAll";
			this.mnuSelectAll.SelectedImageIndex = ((int)(resources.GetObject("mnuSelectAll.SelectedImageIndex")));
			this.mnuSelectAll.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSelectAll.Shortcut")));
			this.mnuSelectAll.Text = resources.GetString("mnuSelectAll.Text");
			this.mnuSelectAll.ToolTipText = resources.GetString("mnuSelectAll.ToolTipText");
			// 
			// LeftRebar1
			// 
			this.LeftRebar1.AccessibleDescription = resources.GetString("LeftRebar1.AccessibleDescription");
			this.LeftRebar1.AccessibleName = resources.GetString("LeftRebar1.AccessibleName");
			this.LeftRebar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LeftRebar1.Anchor")));
			this.LeftRebar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LeftRebar1.BackgroundImage")));
			this.LeftRebar1.CommandManager = this.uiCommandManager;
			this.LeftRebar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LeftRebar1.Dock")));
			this.LeftRebar1.Enabled = ((bool)(resources.GetObject("LeftRebar1.Enabled")));
			this.LeftRebar1.Font = ((System.Drawing.Font)(resources.GetObject("LeftRebar1.Font")));
			this.LeftRebar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LeftRebar1.ImeMode")));
			this.LeftRebar1.Location = ((System.Drawing.Point)(resources.GetObject("LeftRebar1.Location")));
			this.LeftRebar1.Name = "LeftRebar1";
			this.LeftRebar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LeftRebar1.RightToLeft")));
			this.LeftRebar1.Size = ((System.Drawing.Size)(resources.GetObject("LeftRebar1.Size")));
			this.LeftRebar1.TabIndex = ((int)(resources.GetObject("LeftRebar1.TabIndex")));
			this.LeftRebar1.Text = resources.GetString("LeftRebar1.Text");
			this.LeftRebar1.Visible = ((bool)(resources.GetObject("LeftRebar1.Visible")));
			// 
			// RightRebar1
			// 
			this.RightRebar1.AccessibleDescription = resources.GetString("RightRebar1.AccessibleDescription");
			this.RightRebar1.AccessibleName = resources.GetString("RightRebar1.AccessibleName");
			this.RightRebar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RightRebar1.Anchor")));
			this.RightRebar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RightRebar1.BackgroundImage")));
			this.RightRebar1.CommandManager = this.uiCommandManager;
			this.RightRebar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("RightRebar1.Dock")));
			this.RightRebar1.Enabled = ((bool)(resources.GetObject("RightRebar1.Enabled")));
			this.RightRebar1.Font = ((System.Drawing.Font)(resources.GetObject("RightRebar1.Font")));
			this.RightRebar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RightRebar1.ImeMode")));
			this.RightRebar1.Location = ((System.Drawing.Point)(resources.GetObject("RightRebar1.Location")));
			this.RightRebar1.Name = "RightRebar1";
			this.RightRebar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("RightRebar1.RightToLeft")));
			this.RightRebar1.Size = ((System.Drawing.Size)(resources.GetObject("RightRebar1.Size")));
			this.RightRebar1.TabIndex = ((int)(resources.GetObject("RightRebar1.TabIndex")));
			this.RightRebar1.Text = resources.GetString("RightRebar1.Text");
			this.RightRebar1.Visible = ((bool)(resources.GetObject("RightRebar1.Visible")));
			// 
			// TopRebar1
			// 
			this.TopRebar1.AccessibleDescription = resources.GetString("TopRebar1.AccessibleDescription");
			this.TopRebar1.AccessibleName = resources.GetString("TopRebar1.AccessibleName");
			this.TopRebar1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TopRebar1.Anchor")));
			this.TopRebar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TopRebar1.BackgroundImage")));
			this.TopRebar1.CommandManager = this.uiCommandManager;
			this.TopRebar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TopRebar1.Dock")));
			this.TopRebar1.Enabled = ((bool)(resources.GetObject("TopRebar1.Enabled")));
			this.TopRebar1.Font = ((System.Drawing.Font)(resources.GetObject("TopRebar1.Font")));
			this.TopRebar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TopRebar1.ImeMode")));
			this.TopRebar1.Location = ((System.Drawing.Point)(resources.GetObject("TopRebar1.Location")));
			this.TopRebar1.Name = "TopRebar1";
			this.TopRebar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TopRebar1.RightToLeft")));
			this.TopRebar1.Size = ((System.Drawing.Size)(resources.GetObject("TopRebar1.Size")));
			this.TopRebar1.TabIndex = ((int)(resources.GetObject("TopRebar1.TabIndex")));
			this.TopRebar1.Text = resources.GetString("TopRebar1.Text");
			this.TopRebar1.Visible = ((bool)(resources.GetObject("TopRebar1.Visible")));
			// 
			// mnuOpen1
			// 
			this.mnuOpen1.CategoryName = resources.GetString("mnuOpen1.CategoryName");
			this.mnuOpen1.ControlValue = resources.GetObject("mnuOpen1.ControlValue");
			this.mnuOpen1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuOpen1.Cursor")));
			this.mnuOpen1.DaysForInfrequency = ((int)(resources.GetObject("mnuOpen1.DaysForInfrequency")));
			this.mnuOpen1.Description = resources.GetString("mnuOpen1.Description");
			this.mnuOpen1.DisabledImageIndex = ((int)(resources.GetObject("mnuOpen1.DisabledImageIndex")));
			this.mnuOpen1.HotImageIndex = ((int)(resources.GetObject("mnuOpen1.HotImageIndex")));
			this.mnuOpen1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuOpen1.Icon")));
			this.mnuOpen1.Image = ((System.Drawing.Image)(resources.GetObject("mnuOpen1.Image")));
			this.mnuOpen1.ImageIndex = ((int)(resources.GetObject("mnuOpen1.ImageIndex")));
			this.mnuOpen1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuOpen1.ImageReplaceableColor")));
			this.mnuOpen1.Key = "mnuOpen";
			this.mnuOpen1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuOpen1.LargeDisabledImageIndex")));
			this.mnuOpen1.LargeHotImageIndex = ((int)(resources.GetObject("mnuOpen1.LargeHotImageIndex")));
			this.mnuOpen1.LargeImageIndex = ((int)(resources.GetObject("mnuOpen1.LargeImageIndex")));
			this.mnuOpen1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuOpen1.LargeSelectedImageIndex")));
			this.mnuOpen1.MergeOrder = ((int)(resources.GetObject("mnuOpen1.MergeOrder")));
			this.mnuOpen1.Name = "mnuOpen1";
			this.mnuOpen1.SelectedImageIndex = ((int)(resources.GetObject("mnuOpen1.SelectedImageIndex")));
			this.mnuOpen1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuOpen1.Shortcut")));
			this.mnuOpen1.Text = resources.GetString("mnuOpen1.Text");
			this.mnuOpen1.ToolTipText = resources.GetString("mnuOpen1.ToolTipText");
			// 
			// mnuOpenWith1
			// 
			this.mnuOpenWith1.CategoryName = resources.GetString("mnuOpenWith1.CategoryName");
			this.mnuOpenWith1.ControlValue = resources.GetObject("mnuOpenWith1.ControlValue");
			this.mnuOpenWith1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuOpenWith1.Cursor")));
			this.mnuOpenWith1.DaysForInfrequency = ((int)(resources.GetObject("mnuOpenWith1.DaysForInfrequency")));
			this.mnuOpenWith1.Description = resources.GetString("mnuOpenWith1.Description");
			this.mnuOpenWith1.DisabledImageIndex = ((int)(resources.GetObject("mnuOpenWith1.DisabledImageIndex")));
			this.mnuOpenWith1.HotImageIndex = ((int)(resources.GetObject("mnuOpenWith1.HotImageIndex")));
			this.mnuOpenWith1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuOpenWith1.Icon")));
			this.mnuOpenWith1.Image = ((System.Drawing.Image)(resources.GetObject("mnuOpenWith1.Image")));
			this.mnuOpenWith1.ImageIndex = ((int)(resources.GetObject("mnuOpenWith1.ImageIndex")));
			this.mnuOpenWith1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuOpenWith1.ImageReplaceableColor")));
			this.mnuOpenWith1.Key = "mnuOpenWith";
			this.mnuOpenWith1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuOpenWith1.LargeDisabledImageIndex")));
			this.mnuOpenWith1.LargeHotImageIndex = ((int)(resources.GetObject("mnuOpenWith1.LargeHotImageIndex")));
			this.mnuOpenWith1.LargeImageIndex = ((int)(resources.GetObject("mnuOpenWith1.LargeImageIndex")));
			this.mnuOpenWith1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuOpenWith1.LargeSelectedImageIndex")));
			this.mnuOpenWith1.MergeOrder = ((int)(resources.GetObject("mnuOpenWith1.MergeOrder")));
			this.mnuOpenWith1.Name = "mnuOpenWith1";
			this.mnuOpenWith1.SelectedImageIndex = ((int)(resources.GetObject("mnuOpenWith1.SelectedImageIndex")));
			this.mnuOpenWith1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuOpenWith1.Shortcut")));
			this.mnuOpenWith1.Text = resources.GetString("mnuOpenWith1.Text");
			this.mnuOpenWith1.ToolTipText = resources.GetString("mnuOpenWith1.ToolTipText");
			// 
			// mnuDelete1
			// 
			this.mnuDelete1.CategoryName = resources.GetString("mnuDelete1.CategoryName");
			this.mnuDelete1.ControlValue = resources.GetObject("mnuDelete1.ControlValue");
			this.mnuDelete1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuDelete1.Cursor")));
			this.mnuDelete1.DaysForInfrequency = ((int)(resources.GetObject("mnuDelete1.DaysForInfrequency")));
			this.mnuDelete1.Description = resources.GetString("mnuDelete1.Description");
			this.mnuDelete1.DisabledImageIndex = ((int)(resources.GetObject("mnuDelete1.DisabledImageIndex")));
			this.mnuDelete1.HotImageIndex = ((int)(resources.GetObject("mnuDelete1.HotImageIndex")));
			this.mnuDelete1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuDelete1.Icon")));
			this.mnuDelete1.Image = ((System.Drawing.Image)(resources.GetObject("mnuDelete1.Image")));
			this.mnuDelete1.ImageIndex = ((int)(resources.GetObject("mnuDelete1.ImageIndex")));
			this.mnuDelete1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuDelete1.ImageReplaceableColor")));
			this.mnuDelete1.Key = "mnuDelete";
			this.mnuDelete1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuDelete1.LargeDisabledImageIndex")));
			this.mnuDelete1.LargeHotImageIndex = ((int)(resources.GetObject("mnuDelete1.LargeHotImageIndex")));
			this.mnuDelete1.LargeImageIndex = ((int)(resources.GetObject("mnuDelete1.LargeImageIndex")));
			this.mnuDelete1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuDelete1.LargeSelectedImageIndex")));
			this.mnuDelete1.MergeOrder = ((int)(resources.GetObject("mnuDelete1.MergeOrder")));
			this.mnuDelete1.Name = "mnuDelete1";
			this.mnuDelete1.SelectedImageIndex = ((int)(resources.GetObject("mnuDelete1.SelectedImageIndex")));
			this.mnuDelete1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuDelete1.Shortcut")));
			this.mnuDelete1.Text = resources.GetString("mnuDelete1.Text");
			this.mnuDelete1.ToolTipText = resources.GetString("mnuDelete1.ToolTipText");
			// 
			// mnuSelectAll1
			// 
			this.mnuSelectAll1.CategoryName = resources.GetString("mnuSelectAll1.CategoryName");
			this.mnuSelectAll1.ControlValue = resources.GetObject("mnuSelectAll1.ControlValue");
			this.mnuSelectAll1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuSelectAll1.Cursor")));
			this.mnuSelectAll1.DaysForInfrequency = ((int)(resources.GetObject("mnuSelectAll1.DaysForInfrequency")));
			this.mnuSelectAll1.Description = resources.GetString("mnuSelectAll1.Description");
			this.mnuSelectAll1.DisabledImageIndex = ((int)(resources.GetObject("mnuSelectAll1.DisabledImageIndex")));
			this.mnuSelectAll1.HotImageIndex = ((int)(resources.GetObject("mnuSelectAll1.HotImageIndex")));
			this.mnuSelectAll1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuSelectAll1.Icon")));
			this.mnuSelectAll1.Image = ((System.Drawing.Image)(resources.GetObject("mnuSelectAll1.Image")));
			this.mnuSelectAll1.ImageIndex = ((int)(resources.GetObject("mnuSelectAll1.ImageIndex")));
			this.mnuSelectAll1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuSelectAll1.ImageReplaceableColor")));
			this.mnuSelectAll1.Key = "mnuSelectAll";
			this.mnuSelectAll1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuSelectAll1.LargeDisabledImageIndex")));
			this.mnuSelectAll1.LargeHotImageIndex = ((int)(resources.GetObject("mnuSelectAll1.LargeHotImageIndex")));
			this.mnuSelectAll1.LargeImageIndex = ((int)(resources.GetObject("mnuSelectAll1.LargeImageIndex")));
			this.mnuSelectAll1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuSelectAll1.LargeSelectedImageIndex")));
			this.mnuSelectAll1.MergeOrder = ((int)(resources.GetObject("mnuSelectAll1.MergeOrder")));
			this.mnuSelectAll1.Name = "mnuSelectAll1";
			this.mnuSelectAll1.SelectedImageIndex = ((int)(resources.GetObject("mnuSelectAll1.SelectedImageIndex")));
			this.mnuSelectAll1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSelectAll1.Shortcut")));
			this.mnuSelectAll1.Text = resources.GetString("mnuSelectAll1.Text");
			this.mnuSelectAll1.ToolTipText = resources.GetString("mnuSelectAll1.ToolTipText");
			// 
			// DmFrmLogs
			// 
			this.AcceptButton = this.btnView;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScale = false;
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.btnCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.uiPanel0);
			this.Controls.Add(this.TopRebar1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "DmFrmLogs";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DmFrmLogs_Closing);
			this.Load += new System.EventHandler(this.DmFrmLogs_Load);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).EndInit();
			this.uiPanel0.ResumeLayout(false);
			this.uiPanel0Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lvLogMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void DmFrmLogs_Load(object sender, System.EventArgs e)
		{
			lstViewImpExp.View = View.Details;
			// Columns are built before DisplayLogs adds rows, because each row carries three
			// values in the order name, size, date.
			ChangeColumnsLogView();
			DisplayLogs();
			// MouseUp posts through showListMenu, so it must be set before the user can right-click.
			showListMenu += new ShowMenu(DmFrmLogs_OnShowListMenu );
			// Open, Open With and Delete need at least one listed file, so they start disabled
			// when the folder is empty.
			if(lstViewImpExp.Items.Count==0)
			{
				uiButton1.Enabled=false;
				btnView.Enabled=false;
				btnDelete.Enabled=false;
			}
			else
			{
				uiButton1.Enabled=true;
				btnView.Enabled=true;
				btnDelete.Enabled=true;
			}
		}
		public void DisplayLogs()
		{
			try
			{
				string appPath=Application.StartupPath;
				int startPos=0;
				string flag="";
				// LogFlag picks both the folder and the length of the path prefix that is removed
				// from each file name.
				if (Convert.ToInt32(DmMainFrame.LogFlag)==0)
				{
					if(!Directory.Exists(appPath+"\\Logs\\sms"))
					{
						Directory.CreateDirectory(appPath+"\\Logs\\sms\\");
					}
					strTempLogFiles = Directory.GetFiles(Application.StartupPath+"\\Logs\\sms");
					flag=DmFlash.Rm.GetString("CodeNo:Txt40");
					// 10 is the length of the path segment between StartupPath and the file name,
					// with a backslash at each end; the import branch uses 13 for the same reason.
					startPos=10;
				}
				else
				{
					if(!Directory.Exists(appPath+"\\Logs\\import"))
					{
						Directory.CreateDirectory(appPath+"\\Logs\\import\\");
					}
					strTempLogFiles = Directory.GetFiles(Application.StartupPath+"\\Logs\\import");
					flag=DmFlash.Rm.GetString("CodeNo:Txt41");
					startPos=13;
				}
				long fileSize=0;
				lstViewImpExp.Items.Clear();
				lblPlaceCall.Text="";
				DateTime ldt;
				
				// Holds the display names, which are the file names cut from the full paths.
				String[] array=new String[strTempLogFiles.Length];
				for (int i=0;i<strTempLogFiles.Length ;i++)
				{
					// Example: with StartupPath "C:\App" (6 characters) plus 10, the substring
					// starts at index 16, so "C:\App\Logs\sms\a.log" becomes "a.log".
					array[i]= strTempLogFiles[i].ToString().Substring(Application.StartupPath.Length+startPos);

					FileInfo f = new FileInfo(strTempLogFiles[i].ToString());

					ldt=f.LastWriteTime;
					fileSize=Convert.ToInt64(f.Length);
					ListViewItem lstItem=new ListViewItem(array[i].ToString());
					lstItem.SubItems.Add(getFileSize(fileSize).ToString());
					lstItem.SubItems.Add(string.Format("{0:yyyy/MM/dd}",ldt).ToString());
					lstViewImpExp.Items.Add(lstItem);
					// The label is set only inside the loop, so it stays empty when the folder has
					// no files.
					lblPlaceCall.Text=flag;
				}

				lstViewImpExp.Sorting=SortOrder.Ascending;
			}
			catch(Exception ex)
			{
				// An exception stops the loop, so the list can be left partly filled.
				MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Formats a byte count with the unit string for bytes, KB, MB or GB, rounded to two
		/// decimals. Example: 1536 gives 1.5 with the KB unit. Counts of 1 TiB or more match no
		/// branch and return an empty string.
		/// </summary>
		public string getFileSize(long Fsize)
		{
			string size="";
			double fsize=0;
			try
			{
				if(Fsize <1024)
				{
					size = Fsize + DmFlash.Rm.GetString("CodeNo:Txt42");
				}
				else if (Fsize >=1024 && Fsize <1048576)
				{
					fsize=Fsize / 1024.00;

					while(fsize>=1024)
					{
						fsize = fsize / 1024.00;
					}
					size = (Math.Round(fsize,2)).ToString() + DmFlash.Rm.GetString("CodeNo:Txt42a");
				}
				else if (Fsize >=1048576 && Fsize <1073741824)	
				{
					// Example: 5,242,880 bytes becomes 5120 after the first division and 5 after
					// the loop, so the result is "5" with the MB unit.
					fsize=Fsize / 1024.00;
					while(fsize>=1024)
					{
						fsize = fsize / 1024.00;
					}
					size = (Math.Round(fsize,2)).ToString() + DmFlash.Rm.GetString("CodeNo:Txt42b");
				}
				else if (Fsize >=1073741824 && Fsize <1099511627776)
				{
					// Example: 1,073,741,824 bytes becomes 1,048,576, then 1024, then 1, so the
					// result is "1" with the GB unit.
					fsize=Fsize / 1024.00;
					while(fsize>=1024)
					{
						fsize = fsize / 1024;
					}
					size = (Math.Round(fsize,2)).ToString() + DmFlash.Rm.GetString("CodeNo:Txt42c");
				}
				return size;
				
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				return size;
			}	
		}
		private void btnView_Click_1(object sender, System.EventArgs e)
		{
			try
			{
				if (lstViewImpExp.SelectedItems.Count >0)
				{

					// Only the first selected item is opened. Notepad is started for LogFlag 0 or
					// 1, and any other flag value opens nothing.
					if(lstViewImpExp.SelectedItems[0].SubItems[0].Text!=""&&Convert.ToInt32(DmMainFrame.LogFlag)==0)
					{
						System.Diagnostics.Process.Start("notepad", Application.StartupPath+"\\"+"logs\\sms\\"+lstViewImpExp.SelectedItems[0].SubItems[0].Text.ToString());
					}
					else if(lstViewImpExp.SelectedItems[0].SubItems[0].Text!=""&&Convert.ToInt32(DmMainFrame.LogFlag)==1)
					{
						System.Diagnostics.Process.Start("notepad", Application.StartupPath+"\\"+"logs\\import\\"+lstViewImpExp.SelectedItems[0].SubItems[0].Text.ToString());
					}
				}
				else
				{
					MessageBox.Show(DmFlash.Rm.GetString("CodeNo:47"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// The flag must be set before Close, because Closing cancels the close while it is
			// false.
			closeform=true;
			this.Close();
		}

		private void DmFrmLogs_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Every close request that does not come through btnCancel_Click is cancelled.
			e.Cancel = !closeform;
		}

		private void uiButton1_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (lstViewImpExp.SelectedItems.Count >0)
				{
					if (Convert.ToInt32(DmMainFrame.LogFlag)==0)
					{
						// Only the first selected item is passed to OpenAs.
						OpenAs(Application.StartupPath+"\\"+"\\logs\\sms\\" + lstViewImpExp.SelectedItems[0].SubItems[0].Text.ToString());
					}
					else
					{
						OpenAs(Application.StartupPath+"\\"+"\\logs\\import\\" + lstViewImpExp.SelectedItems[0].SubItems[0].Text.ToString());
					}
				}
				else
				{
					MessageBox.Show(DmFlash.Rm.GetString("CodeNo:48"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}			
		}

		/// <summary>
		/// Opens the Windows "Open with" chooser for the file. If ShellExecuteEx fails, this throws
		/// Win32Exception, and uiButton1_Click catches it and shows the message.
		/// </summary>
		private static void OpenAs(string file)
		{
		    var info = new ShellExecuteInfo();
		    // The native call reads the structure size from this field, so it must be set first.
		    info.Size = Marshal.SizeOf(info);
		    info.Verb = "openas";
		    info.File = file;
		    info.Show = SW_NORMAL;
		 
		    if (!ShellExecuteEx(ref info))
		        throw new Win32Exception();
		}

		private void uiPanel0Container_Click(object sender, System.EventArgs e)
		{
		
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
		}

		private void uiCommandManager_CommandClick(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			try
			{
				// The toolbar commands and the context-menu copies (the names ending in 1) share
				// these keys, so this one switch serves both.
				switch (e.Command.Key)
				{
					case "mnuOpen":
						// Open and Open With act on exactly one file here. With two or more
						// selected the command does nothing, which matches the disabled menu
						// items.
						if (lstViewImpExp.SelectedItems.Count==1)
						{						
							btnView_Click_1(sender,e);
						}
						break;
					case "mnuOpenWith":
						if (lstViewImpExp.SelectedItems.Count==1)
						{
							uiButton1_Click(sender,e);
						}
						break;
					case "mnuDelete":
						DeleteFiles();
						break;
					case "mnuSelectAll":
						this.lstViewImpExp.Focus();
						// Selecting every item makes the context menu disable Select All the next
						// time it opens.
						int cnt=lstViewImpExp.Items.Count;
						for (int i=0;i<cnt;i++)
						{
					
							lstViewImpExp.Items[i].Selected=true;
						}
						break;
				}
			}
			catch(Exception  exc)
			{
				MessageBox.Show(exc.Message);
			}

		}
		/// <summary>
		/// Asks for confirmation, then deletes each file whose name matches a selected item,
		/// comparing against every path in strTempLogFiles. The list and strTempLogFiles are
		/// reloaded only after all deletions. If any deletion throws, the rest are skipped, the
		/// error is shown and the list is not refreshed.
		/// </summary>
		public void DeleteFiles()
		{
			try
			{
				// The count is read once. The items are not removed until DisplayLogs runs, so
				// SelectedItems[i] stays valid for the whole loop.
				int cnt=lstViewImpExp.SelectedItems.Count;
				if (cnt > 0)
				{
					DialogResult msg=MessageBox.Show(DmFlash.Rm.GetString("CodeNo:49"),DmFlash.Rm.GetString("CodeNo:49a"),MessageBoxButtons.OKCancel,MessageBoxIcon.Information);
					if(msg==DialogResult.OK)
					{
						for(int i=0;i<cnt;i++)
						{
							for(int j=0;j<strTempLogFiles.Length;j++)
							{
								string filename=Path.GetFileName(strTempLogFiles[j].ToString());
								string selfilename=lstViewImpExp.SelectedItems[i].Text;
								lstViewImpExp.LabelEdit=true;
								if(filename==selfilename)
								{
									FileInfo fi = new FileInfo(strTempLogFiles[j].ToString());
									fi.Delete();
								}
							}
						}
						DisplayLogs();
					}
					// Buttons are only disabled here. Deleting cannot add files, so there is
					// nothing to re-enable.
					if(lstViewImpExp.Items.Count==0)
					{
						uiButton1.Enabled=false;
						btnView.Enabled=false;
						btnDelete.Enabled=false;
					}
				}
				else
				{
					MessageBox.Show(DmFlash.Rm.GetString("CodeNo:50"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Builds the three columns in the order DisplayLogs fills sub-items: name (180 px), size
		/// (60 px) and date (80 px).
		/// </summary>
		public void ChangeColumnsLogView()
		{
			try
			{
				lstViewImpExp.Columns.Clear();
				ColumnHeader colhdr=new ColumnHeader();
				colhdr.Text=DmFlash.Rm.GetString("CodeNo:Txt44");
				colhdr.TextAlign = HorizontalAlignment.Center;
				colhdr.Width = 180;
				lstViewImpExp.Columns.Add(colhdr);
				colhdr = new ColumnHeader();
				colhdr.Text= DmFlash.Rm.GetString("CodeNo:Txt45");
				colhdr.TextAlign = HorizontalAlignment.Center;
				colhdr.Width = 60;
				lstViewImpExp.Columns.Add(colhdr);
				colhdr = new ColumnHeader();
				colhdr.Text= DmFlash.Rm.GetString("CodeNo:Txt46");
				colhdr.TextAlign = HorizontalAlignment.Center;
				colhdr.Width = 80;
				lstViewImpExp.Columns.Add(colhdr);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void lstViewImpExp_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Determine if clicked column is already the column that is being sorted.
			if ( e.Column == lvwColumnSorter.SortColumn )
			{
				// Reverse the current sort direction for this column.
				if (lvwColumnSorter.Order == SortOrder.Ascending)
				{
					lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// Set the column number that is to be sorted; default to ascending.
				lvwColumnSorter.SortColumn = e.Column;
				lvwColumnSorter.Order = SortOrder.Ascending;
			}

			// Perform the sort with these new sort options.
			this.lstViewImpExp.Sort();
		}
		/// <summary>
		/// Wraps the showListMenu field with synchronized add and remove. DmFrmLogs_Load subscribes
		/// to the field directly, not through this event.
		/// </summary>
		private event ShowMenu OnShowListMenu
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				showListMenu += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				showListMenu -= value;
			}
		}

		/// <summary>
		/// Sets each menu item's enabled state from the current selection before showing the menu.
		/// Nothing is shown when no item is selected.
		/// </summary>
		private void DmFrmLogs_OnShowListMenu(int x,int y)
		{
			try
			{
				mnuOpen1.Enabled=Janus.Windows.UI.InheritableBoolean.True;
				mnuOpenWith1.Enabled=Janus.Windows.UI.InheritableBoolean.True;
				mnuDelete1.Enabled=Janus.Windows.UI.InheritableBoolean.True;
				mnuSelectAll1.Enabled=Janus.Windows.UI.InheritableBoolean.True;
				// When every item is already selected, Select All has nothing to do.
				if(lstViewImpExp.SelectedItems.Count==lstViewImpExp.Items.Count)
				{
					mnuSelectAll1.Enabled=Janus.Windows.UI.InheritableBoolean.False;
				}
				// Open and Open With act on one file, so they are disabled when more than one is
				// selected.
				if (lstViewImpExp.SelectedItems.Count > 1)
				{
					mnuOpen1.Enabled=Janus.Windows.UI.InheritableBoolean.False;
					mnuOpenWith1.Enabled=Janus.Windows.UI.InheritableBoolean.False;
				}
				if (lstViewImpExp.SelectedItems.Count==0)
				{
					return;
				}
				this.lvLogMenu.Show(this.lstViewImpExp,x,y);
			}
			catch(Exception)
			{
			}
		}
		private void lstViewImpExp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if (e.Button ==MouseButtons.Right)
				{
					Point newMousePt = new Point(e.X,e.Y);
					ListViewItem lstItem=lstViewImpExp.GetItemAt(e.X,e.Y);
					if(lstItem!=null)
					{
						// BeginInvoke posts the call to the message queue, so the menu opens after
						// MouseUp processing ends and the right-clicked item's selection is
						// already updated. The menu is posted only when the click lands on an
						// item.
						this.BeginInvoke(showListMenu,new object[]{newMousePt.X,newMousePt.Y});
					}				
				}
			}
			catch(Exception)
			{
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			DeleteFiles();
		}

		private void lstViewImpExp_DoubleClick(object sender, System.EventArgs e)
		{
			if(lstViewImpExp.SelectedItems.Count >0 )
			{
				btnView_Click_1(sender,e);
			}
		}

		private void lstViewImpExp_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Ctrl+A selects every row, the same as the Select All command.
			if(e.Control && e.KeyCode==Keys.A)
			{
				int cnt=lstViewImpExp.Items.Count;
				if(cnt>0)
				{
					this.lstViewImpExp.Focus();
					for (int i=0;i<cnt;i++)
					{		
						lstViewImpExp.Items[i].Selected=true;
					}
				}
			}
			// Delete is matched by the key's name string and acts only when something is selected.
			if(e.KeyCode.ToString()=="Delete")
			{
				if(lstViewImpExp.SelectedItems.Count >0 )
				{
					DeleteFiles();
				}
			}
		}

		private void lstViewImpExp_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}
	}
}
