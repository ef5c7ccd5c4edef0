/*
 * A modal Windows Forms dialog that changes the stored password. OK checks the three trimmed text
 * boxes in turn, verifies the old password against the value from DBUtilities.GetPassword, and
 * writes a freshly salted PBKDF2 hash through DataManager.UpdatePWD. The stored value can be a
 * "salt:hash" string or an unhashed password, and PasswordMatches accepts either. The closeform
 * flag, read by the Closing handler, keeps the dialog open until an update succeeds or Cancel is
 * clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace DeviceManager.UI
{
	public class DmFrmChangePassword : System.Windows.Forms.Form 
	{
		private Janus.Windows.EditControls.UIButton btnCancel;
		private Janus.Windows.EditControls.UIButton btnOk;
		private System.Windows.Forms.Label ConfPwd;
		private System.Windows.Forms.Label NewPwd;
		private System.Windows.Forms.TextBox txtConfPwd;
		private System.Windows.Forms.TextBox txtNewPwd;
		private System.Windows.Forms.TextBox txtOldPwd;
		private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
		private Janus.Windows.UI.Dock.UIPanel uiPanel0;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel0Container;
		/// <summary>
		/// The Closing handler cancels every close while this is false. It is set only after a
		/// successful update or by Cancel.
		/// </summary>
		private bool closeform=false;
		private System.Windows.Forms.Label OldPwd;
		private System.Windows.Forms.ImageList mnuImages;
		private System.ComponentModel.IContainer components;
		
		public DmFrmChangePassword()
		{
			
			InitializeComponent();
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
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DmFrmChangePassword));
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.mnuImages = new System.Windows.Forms.ImageList(this.components);
			this.btnOk = new Janus.Windows.EditControls.UIButton();
			this.ConfPwd = new System.Windows.Forms.Label();
			this.NewPwd = new System.Windows.Forms.Label();
			this.txtConfPwd = new System.Windows.Forms.TextBox();
			this.txtNewPwd = new System.Windows.Forms.TextBox();
			this.txtOldPwd = new System.Windows.Forms.TextBox();
			this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
			this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanel0Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.OldPwd = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).BeginInit();
			this.uiPanel0.SuspendLayout();
			this.uiPanel0Container.SuspendLayout();
			this.SuspendLayout();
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
			this.btnCancel.ImageList = this.mnuImages;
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
			this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.System;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// mnuImages
			// 
			this.mnuImages.ImageSize = ((System.Drawing.Size)(resources.GetObject("mnuImages.ImageSize")));
			this.mnuImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mnuImages.ImageStream")));
			this.mnuImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnOk
			// 
			this.btnOk.AccessibleDescription = resources.GetString("btnOk.AccessibleDescription");
			this.btnOk.AccessibleName = resources.GetString("btnOk.AccessibleName");
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOk.Anchor")));
			this.btnOk.AssociatedUICommand = resources.GetString("btnOk.AssociatedUICommand");
			this.btnOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOk.BackgroundImage")));
			this.btnOk.DisabledImageIndex = ((int)(resources.GetObject("btnOk.DisabledImageIndex")));
			this.btnOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOk.Dock")));
			this.btnOk.Enabled = ((bool)(resources.GetObject("btnOk.Enabled")));
			this.btnOk.FlatBorderColor = System.Drawing.Color.Navy;
			this.btnOk.Font = ((System.Drawing.Font)(resources.GetObject("btnOk.Font")));
			this.btnOk.HotImageIndex = ((int)(resources.GetObject("btnOk.HotImageIndex")));
			this.btnOk.ImageIndex = ((int)(resources.GetObject("btnOk.ImageIndex")));
			this.btnOk.ImageList = this.mnuImages;
			this.btnOk.ImageSize = ((System.Drawing.Size)(resources.GetObject("btnOk.ImageSize")));
			this.btnOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOk.ImeMode")));
			this.btnOk.Location = ((System.Drawing.Point)(resources.GetObject("btnOk.Location")));
			this.btnOk.Name = "btnOk";
			this.btnOk.PressedImageIndex = ((int)(resources.GetObject("btnOk.PressedImageIndex")));
			this.btnOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOk.RightToLeft")));
			this.btnOk.Size = ((System.Drawing.Size)(resources.GetObject("btnOk.Size")));
			this.btnOk.StateStyles.FormatStyle.BackColor = System.Drawing.Color.Lavender;
			this.btnOk.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.White;
			this.btnOk.StateStyles.FormatStyle.ForeColor = System.Drawing.Color.Navy;
			this.btnOk.TabIndex = ((int)(resources.GetObject("btnOk.TabIndex")));
			this.btnOk.Text = resources.GetString("btnOk.Text");
			this.btnOk.ToolTipText = resources.GetString("btnOk.ToolTipText");
			this.btnOk.UseThemes = ((bool)(resources.GetObject("btnOk.UseThemes")));
			this.btnOk.Visible = ((bool)(resources.GetObject("btnOk.Visible")));
			this.btnOk.VisualStyle = Janus.Windows.UI.VisualStyle.System;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// ConfPwd
			// 
			this.ConfPwd.AccessibleDescription = resources.GetString("ConfPwd.AccessibleDescription");
			this.ConfPwd.AccessibleName = resources.GetString("ConfPwd.AccessibleName");
			this.ConfPwd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ConfPwd.Anchor")));
			this.ConfPwd.AutoSize = ((bool)(resources.GetObject("ConfPwd.AutoSize")));
			this.ConfPwd.BackColor = System.Drawing.SystemColors.Control;
			this.ConfPwd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ConfPwd.Dock")));
			this.ConfPwd.Enabled = ((bool)(resources.GetObject("ConfPwd.Enabled")));
			this.ConfPwd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ConfPwd.Font = ((System.Drawing.Font)(resources.GetObject("ConfPwd.Font")));
			this.ConfPwd.ForeColor = System.Drawing.Color.Navy;
			this.ConfPwd.Image = ((System.Drawing.Image)(resources.GetObject("ConfPwd.Image")));
			this.ConfPwd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ConfPwd.ImageAlign")));
			this.ConfPwd.ImageIndex = ((int)(resources.GetObject("ConfPwd.ImageIndex")));
			this.ConfPwd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ConfPwd.ImeMode")));
			this.ConfPwd.Location = ((System.Drawing.Point)(resources.GetObject("ConfPwd.Location")));
			this.ConfPwd.Name = "ConfPwd";
			this.ConfPwd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ConfPwd.RightToLeft")));
			this.ConfPwd.Size = ((System.Drawing.Size)(resources.GetObject("ConfPwd.Size")));
			this.ConfPwd.TabIndex = ((int)(resources.GetObject("ConfPwd.TabIndex")));
			this.ConfPwd.Text = resources.GetString("ConfPwd.Text");
			this.ConfPwd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ConfPwd.TextAlign")));
			this.ConfPwd.Visible = ((bool)(resources.GetObject("ConfPwd.Visible")));
			// 
			// NewPwd
			// 
			this.NewPwd.AccessibleDescription = resources.GetString("NewPwd.AccessibleDescription");
			this.NewPwd.AccessibleName = resources.GetString("NewPwd.AccessibleName");
			this.NewPwd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("NewPwd.Anchor")));
			this.NewPwd.AutoSize = ((bool)(resources.GetObject("NewPwd.AutoSize")));
			this.NewPwd.BackColor = System.Drawing.SystemColors.Control;
			this.NewPwd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("NewPwd.Dock")));
			this.NewPwd.Enabled = ((bool)(resources.GetObject("NewPwd.Enabled")));
			this.NewPwd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.NewPwd.Font = ((System.Drawing.Font)(resources.GetObject("NewPwd.Font")));
			this.NewPwd.ForeColor = System.Drawing.Color.Navy;
			this.NewPwd.Image = ((System.Drawing.Image)(resources.GetObject("NewPwd.Image")));
			this.NewPwd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("NewPwd.ImageAlign")));
			this.NewPwd.ImageIndex = ((int)(resources.GetObject("NewPwd.ImageIndex")));
			this.NewPwd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("NewPwd.ImeMode")));
			this.NewPwd.Location = ((System.Drawing.Point)(resources.GetObject("NewPwd.Location")));
			this.NewPwd.Name = "NewPwd";
			this.NewPwd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("NewPwd.RightToLeft")));
			this.NewPwd.Size = ((System.Drawing.Size)(resources.GetObject("NewPwd.Size")));
			this.NewPwd.TabIndex = ((int)(resources.GetObject("NewPwd.TabIndex")));
			this.NewPwd.Text = resources.GetString("NewPwd.Text");
			this.NewPwd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("NewPwd.TextAlign")));
			this.NewPwd.Visible = ((bool)(resources.GetObject("NewPwd.Visible")));
			// 
			// txtConfPwd
			// 
			this.txtConfPwd.AccessibleDescription = resources.GetString("txtConfPwd.AccessibleDescription");
			this.txtConfPwd.AccessibleName = resources.GetString("txtConfPwd.AccessibleName");
			this.txtConfPwd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtConfPwd.Anchor")));
			this.txtConfPwd.AutoSize = ((bool)(resources.GetObject("txtConfPwd.AutoSize")));
			this.txtConfPwd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtConfPwd.BackgroundImage")));
			this.txtConfPwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtConfPwd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtConfPwd.Dock")));
			this.txtConfPwd.Enabled = ((bool)(resources.GetObject("txtConfPwd.Enabled")));
			this.txtConfPwd.Font = ((System.Drawing.Font)(resources.GetObject("txtConfPwd.Font")));
			this.txtConfPwd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtConfPwd.ImeMode")));
			this.txtConfPwd.Location = ((System.Drawing.Point)(resources.GetObject("txtConfPwd.Location")));
			this.txtConfPwd.MaxLength = ((int)(resources.GetObject("txtConfPwd.MaxLength")));
			this.txtConfPwd.Multiline = ((bool)(resources.GetObject("txtConfPwd.Multiline")));
			this.txtConfPwd.Name = "txtConfPwd";
			this.txtConfPwd.PasswordChar = ((char)(resources.GetObject("txtConfPwd.PasswordChar")));
			this.txtConfPwd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtConfPwd.RightToLeft")));
			this.txtConfPwd.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtConfPwd.ScrollBars")));
			this.txtConfPwd.Size = ((System.Drawing.Size)(resources.GetObject("txtConfPwd.Size")));
			this.txtConfPwd.TabIndex = ((int)(resources.GetObject("txtConfPwd.TabIndex")));
			this.txtConfPwd.Text = resources.GetString("txtConfPwd.Text");
			this.txtConfPwd.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtConfPwd.TextAlign")));
			this.txtConfPwd.Visible = ((bool)(resources.GetObject("txtConfPwd.Visible")));
			this.txtConfPwd.WordWrap = ((bool)(resources.GetObject("txtConfPwd.WordWrap")));
			// 
			// txtNewPwd
			// 
			this.txtNewPwd.AccessibleDescription = resources.GetString("txtNewPwd.AccessibleDescription");
			this.txtNewPwd.AccessibleName = resources.GetString("txtNewPwd.AccessibleName");
			this.txtNewPwd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtNewPwd.Anchor")));
			this.txtNewPwd.AutoSize = ((bool)(resources.GetObject("txtNewPwd.AutoSize")));
			this.txtNewPwd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtNewPwd.BackgroundImage")));
			this.txtNewPwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtNewPwd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtNewPwd.Dock")));
			this.txtNewPwd.Enabled = ((bool)(resources.GetObject("txtNewPwd.Enabled")));
			this.txtNewPwd.Font = ((System.Drawing.Font)(resources.GetObject("txtNewPwd.Font")));
			this.txtNewPwd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtNewPwd.ImeMode")));
			this.txtNewPwd.Location = ((System.Drawing.Point)(resources.GetObject("txtNewPwd.Location")));
			this.txtNewPwd.MaxLength = ((int)(resources.GetObject("txtNewPwd.MaxLength")));
			this.txtNewPwd.Multiline = ((bool)(resources.GetObject("txtNewPwd.Multiline")));
			this.txtNewPwd.Name = "txtNewPwd";
			this.txtNewPwd.PasswordChar = ((char)(resources.GetObject("txtNewPwd.PasswordChar")));
			this.txtNewPwd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtNewPwd.RightToLeft")));
			this.txtNewPwd.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtNewPwd.ScrollBars")));
			this.txtNewPwd.Size = ((System.Drawing.Size)(resources.GetObject("txtNewPwd.Size")));
			this.txtNewPwd.TabIndex = ((int)(resources.GetObject("txtNewPwd.TabIndex")));
			this.txtNewPwd.Text = resources.GetString("txtNewPwd.Text");
			this.txtNewPwd.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtNewPwd.TextAlign")));
			this.txtNewPwd.Visible = ((bool)(resources.GetObject("txtNewPwd.Visible")));
			this.txtNewPwd.WordWrap = ((bool)(resources.GetObject("txtNewPwd.WordWrap")));
			// 
			// txtOldPwd
			// 
			this.txtOldPwd.AccessibleDescription = resources.GetString("txtOldPwd.AccessibleDescription");
			this.txtOldPwd.AccessibleName = resources.GetString("txtOldPwd.AccessibleName");
			this.txtOldPwd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtOldPwd.Anchor")));
			this.txtOldPwd.AutoSize = ((bool)(resources.GetObject("txtOldPwd.AutoSize")));
			this.txtOldPwd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtOldPwd.BackgroundImage")));
			this.txtOldPwd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtOldPwd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtOldPwd.Dock")));
			this.txtOldPwd.Enabled = ((bool)(resources.GetObject("txtOldPwd.Enabled")));
			this.txtOldPwd.Font = ((System.Drawing.Font)(resources.GetObject("txtOldPwd.Font")));
			this.txtOldPwd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtOldPwd.ImeMode")));
			this.txtOldPwd.Location = ((System.Drawing.Point)(resources.GetObject("txtOldPwd.Location")));
			this.txtOldPwd.MaxLength = ((int)(resources.GetObject("txtOldPwd.MaxLength")));
			this.txtOldPwd.Multiline = ((bool)(resources.GetObject("txtOldPwd.Multiline")));
			this.txtOldPwd.Name = "txtOldPwd";
			this.txtOldPwd.PasswordChar = ((char)(resources.GetObject("txtOldPwd.PasswordChar")));
			this.txtOldPwd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtOldPwd.RightToLeft")));
			this.txtOldPwd.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtOldPwd.ScrollBars")));
			this.txtOldPwd.Size = ((System.Drawing.Size)(resources.GetObject("txtOldPwd.Size")));
			this.txtOldPwd.TabIndex = ((int)(resources.GetObject("txtOldPwd.TabIndex")));
			this.txtOldPwd.Text = resources.GetString("txtOldPwd.Text");
			this.txtOldPwd.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtOldPwd.TextAlign")));
			this.txtOldPwd.Visible = ((bool)(resources.GetObject("txtOldPwd.Visible")));
			this.txtOldPwd.WordWrap = ((bool)(resources.GetObject("txtOldPwd.WordWrap")));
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
			// 
			// uiPanel0
			// 
			this.uiPanel0.Id = new System.Guid("b7bf2e00-3c54-4102-8219-41490ad3694a");
			this.uiPanelManager1.Panels.Add(this.uiPanel0);
			this.uiPanelManager1.BeginPanelInfo();
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("b7bf2e00-3c54-4102-8219-41490ad3694a"), Janus.Windows.UI.Dock.PanelDockStyle.Top, new System.Drawing.Size(354, 183), true);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("b7bf2e00-3c54-4102-8219-41490ad3694a"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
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
			this.uiPanel0Container.Controls.Add(this.btnOk);
			this.uiPanel0Container.Controls.Add(this.btnCancel);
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
			// 
			// OldPwd
			// 
			this.OldPwd.AccessibleDescription = resources.GetString("OldPwd.AccessibleDescription");
			this.OldPwd.AccessibleName = resources.GetString("OldPwd.AccessibleName");
			this.OldPwd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("OldPwd.Anchor")));
			this.OldPwd.AutoSize = ((bool)(resources.GetObject("OldPwd.AutoSize")));
			this.OldPwd.BackColor = System.Drawing.SystemColors.Control;
			this.OldPwd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("OldPwd.Dock")));
			this.OldPwd.Enabled = ((bool)(resources.GetObject("OldPwd.Enabled")));
			this.OldPwd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OldPwd.Font = ((System.Drawing.Font)(resources.GetObject("OldPwd.Font")));
			this.OldPwd.ForeColor = System.Drawing.Color.Navy;
			this.OldPwd.Image = ((System.Drawing.Image)(resources.GetObject("OldPwd.Image")));
			this.OldPwd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("OldPwd.ImageAlign")));
			this.OldPwd.ImageIndex = ((int)(resources.GetObject("OldPwd.ImageIndex")));
			this.OldPwd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("OldPwd.ImeMode")));
			this.OldPwd.Location = ((System.Drawing.Point)(resources.GetObject("OldPwd.Location")));
			this.OldPwd.Name = "OldPwd";
			this.OldPwd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("OldPwd.RightToLeft")));
			this.OldPwd.Size = ((System.Drawing.Size)(resources.GetObject("OldPwd.Size")));
			this.OldPwd.TabIndex = ((int)(resources.GetObject("OldPwd.TabIndex")));
			this.OldPwd.Text = resources.GetString("OldPwd.Text");
			this.OldPwd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("OldPwd.TextAlign")));
			this.OldPwd.Visible = ((bool)(resources.GetObject("OldPwd.Visible")));
			// 
			// DmFrmChangePassword
			// 
			this.AcceptButton = this.btnOk;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.Silver;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.btnCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.OldPwd);
			this.Controls.Add(this.txtOldPwd);
			this.Controls.Add(this.NewPwd);
			this.Controls.Add(this.txtNewPwd);
			this.Controls.Add(this.ConfPwd);
			this.Controls.Add(this.txtConfPwd);
			this.Controls.Add(this.uiPanel0);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "DmFrmChangePassword";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DmFrmChangePassword_Closing);
			this.Load += new System.EventHandler(this.DmFrmChangePassword_Load);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).EndInit();
			this.uiPanel0.ResumeLayout(false);
			this.uiPanel0Container.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#region Janus Controls Events
		
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The checks run in order: old password given, new password given, new equals
				// confirmation. Every value is trimmed, so surrounding spaces never reach the
				// stored password.
				if(txtOldPwd.Text.Trim()!="")
				{
					if(txtNewPwd.Text.Trim()!="")
					{
						if(txtNewPwd.Text.Trim()==txtConfPwd.Text.Trim())
						{		
							string pwd=DeviceManager.UI.modules.DBUtilities.GetPassword();

							// The old password must match the stored value before anything is
							// written.
							if(PasswordMatches(txtOldPwd.Text.Trim(),pwd))
							{
								bool	flag=true;				
	
								// A null salt makes HashPassword draw a new random salt on every
								// change. Only the row with Id 1 is updated.
								string strSQL="update authentication set pword='"+HashPassword(txtNewPwd.Text.Trim(),null).Replace("'","''")+"' where Id=1";
								flag=DeviceManager.UI.modules.DataManager.UpdatePWD(strSQL);

								if(flag==true)
								{	
									MessageBox.Show(DmFlash.Rm.GetString("CodeNo:24"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
									// The flag must be set before Close, or the Closing handler
									// would cancel the close.
									closeform=true;
									Close();
								}
								else
								{
									MessageBox.Show(DmFlash.Rm.GetString("CodeNo:25"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
								}
							}
							else
							{
								MessageBox.Show(DmFlash.Rm.GetString("CodeNo:26"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Error);
							}
						}
						else
						{
							MessageBox.Show(DmFlash.Rm.GetString("CodeNo:27"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
						
					}
					else
					{
						MessageBox.Show(DmFlash.Rm.GetString("CodeNo:28"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}
				else
				{
					MessageBox.Show(DmFlash.Rm.GetString("CodeNo:29"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
				
			}
			catch(Exception exp)
			{
				// Any exception shows only its message, and the dialog stays open.
				MessageBox.Show(exp.Message);
			}
		}
		
		#endregion // Janus Controls Events

		/// <summary>
		/// The stored form of a password: the salt and the password's PBKDF2 (SHA-256) hash, both
		/// in Base64, as "salt:hash". A null salt gives a new random one.
		/// </summary>
		private static string HashPassword(string password, byte[] salt)
		{
			// The result has a fixed length: 16 salt bytes give 24 Base64 characters, then ":",
			// then 32 hash bytes give 44 characters, 69 in all.
			if(salt==null)
			{
				salt=new byte[16];
				new RNGCryptoServiceProvider().GetBytes(salt);
			}
			Rfc2898DeriveBytes hash=new Rfc2898DeriveBytes(password,salt,10000,HashAlgorithmName.SHA256);
			return Convert.ToBase64String(salt)+":"+Convert.ToBase64String(hash.GetBytes(32));
		}

		/// <summary>
		/// True when the password matches the stored one. A password stored before it was hashed
		/// (the shipped default among them) is compared as it stands.
		/// </summary>
		private static bool PasswordMatches(string password, string stored)
		{
			// The value counts as hashed only if it has exactly two parts and the first decodes to
			// 16 bytes. Hashing the candidate with that salt must rebuild the whole stored string.
			string[] parts=stored.Split(':');
			try
			{
				byte[] salt=Convert.FromBase64String(parts[0]);
				if(parts.Length==2 && salt.Length==16)
				{
					return HashPassword(password,salt)==stored;
				}
			}
			catch(FormatException)
			{
			}
			// Reached when the value is not in hashed form, including when Base64 decoding fails.
			return password==stored;
		}


		private void DmFrmChangePassword_Load(object sender, System.EventArgs e)
		{
			// With DialogResult OK, a click on OK also tries to close the form, which Closing
			// blocks unless the update succeeded.
			btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnCancel.DialogResult= System.Windows.Forms.DialogResult.Cancel;
		}

		private void DmFrmChangePassword_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !closeform;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			closeform=true;
			this.Close();
		}

	}
}
