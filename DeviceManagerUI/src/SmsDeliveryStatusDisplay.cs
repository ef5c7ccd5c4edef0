/*
 * Shows the progress of one SMS sending run and writes a plain-text log of it. The sending side
 * passes its SmsManager to the public Process methods. ProcessData writes the run header.
 * SMSStatus writes one row per number and can write the result back to the template's database.
 * ProcessUpdates refreshes the counters, and ProcessFinish or ProcessError ends the run by closing
 * the form. ProcessData must run before SMSStatus or ProcessFinish, because only its call to
 * FileExist sets the daily log path. Closing the form, by any route, sets KillThread on the
 * manager and deletes sent items.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Globalization;
using System.Collections.Generic;
using System.Threading;
using DeviceManager;

#endregion

namespace DeviceManager.UI
{
	/// <summary>
	/// Progress window for one SMS run. The public Process methods and SMSStatus take its updates,
	/// and all but ProcessError append to the daily file chosen by FileExist.
	/// </summary>
	public class SmsDeliveryStatusDisplay : System.Windows.Forms.Form
	{
		#region Members

		private System.Windows.Forms.ImageList mnuImages;
		private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel0Container;
		private Janus.Windows.UI.Dock.UIPanel pnl1;
		private System.Windows.Forms.Label lblSentMessages;
		private System.Windows.Forms.ProgressBar pbSending;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblValueSent;
		private System.Windows.Forms.Label lblValueFailed;
		private string strSMSLogFilePath = "";
		/// <summary>
		/// Manager given to the constructor. Cancel and Closing use it to stop sending. It stays
		/// null with the parameterless constructor, so those handlers throw and their catch blocks
		/// swallow the error.
		/// </summary>
		DeviceManager.Modules.SmsManager smsManager;
		string strAppPath = "";
		/// <summary>
		/// Holds FileExist's last result. Once true, ProcessData appends nothing more to the file.
		/// </summary>
		bool boolLogFileExist = false;
        /// <summary>
        /// Set after SMSStatus writes the column header, so later rows follow without a new header.
        /// </summary>
        bool boolheader = false;
		Thread t;
		#endregion
		#region Code For Designer Generated

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Nearly every property is read from this form's resource file by key, so layout and texts
		/// change there rather than in code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SmsDeliveryStatusDisplay));
			this.mnuImages = new System.Windows.Forms.ImageList(this.components);
			this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
			this.pnl1 = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanel0Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblSentMessages = new System.Windows.Forms.Label();
			this.pbSending = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblValueSent = new System.Windows.Forms.Label();
			this.lblValueFailed = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnl1)).BeginInit();
			this.SuspendLayout();
			// 
			// mnuImages
			// 
			this.mnuImages.ImageSize = ((System.Drawing.Size)(resources.GetObject("mnuImages.ImageSize")));
			this.mnuImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mnuImages.ImageStream")));
			this.mnuImages.TransparentColor = System.Drawing.Color.Transparent;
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
			this.pnl1.Id = new System.Guid("56274cdf-e180-4924-8e4b-3fd606486118");
			this.uiPanelManager1.Panels.Add(this.pnl1);
			// 
			// Design Time Panel Info
			// 
			this.uiPanelManager1.BeginPanelInfo();
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("56274cdf-e180-4924-8e4b-3fd606486118"), Janus.Windows.UI.Dock.PanelDockStyle.Right, new System.Drawing.Size(514, 119), true);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("56274cdf-e180-4924-8e4b-3fd606486118"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.EndPanelInfo();
			// 
			// pnl1
			// 
			this.pnl1.AccessibleDescription = resources.GetString("pnl1.AccessibleDescription");
			this.pnl1.AccessibleName = resources.GetString("pnl1.AccessibleName");
			this.pnl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnl1.Anchor")));
			this.pnl1.AutoHide = ((bool)(resources.GetObject("pnl1.AutoHide")));
			this.pnl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnl1.BackgroundImage")));
			this.pnl1.CaptionHeight = ((int)(resources.GetObject("pnl1.CaptionHeight")));
			this.pnl1.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
			this.pnl1.Closed = ((bool)(resources.GetObject("pnl1.Closed")));
			this.pnl1.Enabled = ((bool)(resources.GetObject("pnl1.Enabled")));
			this.pnl1.Font = ((System.Drawing.Font)(resources.GetObject("pnl1.Font")));
			this.pnl1.Icon = ((System.Drawing.Icon)(resources.GetObject("pnl1.Icon")));
			this.pnl1.Image = ((System.Drawing.Image)(resources.GetObject("pnl1.Image")));
			this.pnl1.ImageIndex = ((int)(resources.GetObject("pnl1.ImageIndex")));
			this.pnl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnl1.ImeMode")));
			this.pnl1.LargeIcon = ((System.Drawing.Icon)(resources.GetObject("pnl1.LargeIcon")));
			this.pnl1.LargeImage = ((System.Drawing.Image)(resources.GetObject("pnl1.LargeImage")));
			this.pnl1.LargeImageIndex = ((int)(resources.GetObject("pnl1.LargeImageIndex")));
			this.pnl1.Location = ((System.Drawing.Point)(resources.GetObject("pnl1.Location")));
			this.pnl1.MaximumSize = ((System.Drawing.Size)(resources.GetObject("pnl1.MaximumSize")));
			this.pnl1.MinimumSize = ((System.Drawing.Size)(resources.GetObject("pnl1.MinimumSize")));
			this.pnl1.Name = "pnl1";
			this.pnl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnl1.RightToLeft")));
			this.pnl1.Size = ((System.Drawing.Size)(resources.GetObject("pnl1.Size")));
			this.pnl1.TabIndex = ((int)(resources.GetObject("pnl1.TabIndex")));
			this.pnl1.Text = resources.GetString("pnl1.Text");
			this.pnl1.Visible = ((bool)(resources.GetObject("pnl1.Visible")));
			this.pnl1.Click += new System.EventHandler(this.pnl1_Click);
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
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = resources.GetString("btnCancel.AccessibleDescription");
			this.btnCancel.AccessibleName = resources.GetString("btnCancel.AccessibleName");
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCancel.Anchor")));
			this.btnCancel.BackColor = System.Drawing.Color.Lavender;
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCancel.Dock")));
			this.btnCancel.Enabled = ((bool)(resources.GetObject("btnCancel.Enabled")));
			this.btnCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnCancel.FlatStyle")));
			this.btnCancel.Font = ((System.Drawing.Font)(resources.GetObject("btnCancel.Font")));
			this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			this.btnCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.ImageAlign")));
			this.btnCancel.ImageIndex = ((int)(resources.GetObject("btnCancel.ImageIndex")));
			this.btnCancel.ImageList = this.mnuImages;
			this.btnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCancel.ImeMode")));
			this.btnCancel.Location = ((System.Drawing.Point)(resources.GetObject("btnCancel.Location")));
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCancel.RightToLeft")));
			this.btnCancel.Size = ((System.Drawing.Size)(resources.GetObject("btnCancel.Size")));
			this.btnCancel.TabIndex = ((int)(resources.GetObject("btnCancel.TabIndex")));
			this.btnCancel.Text = resources.GetString("btnCancel.Text");
			this.btnCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.TextAlign")));
			this.btnCancel.Visible = ((bool)(resources.GetObject("btnCancel.Visible")));
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblSentMessages
			// 
			this.lblSentMessages.AccessibleDescription = resources.GetString("lblSentMessages.AccessibleDescription");
			this.lblSentMessages.AccessibleName = resources.GetString("lblSentMessages.AccessibleName");
			this.lblSentMessages.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSentMessages.Anchor")));
			this.lblSentMessages.AutoSize = ((bool)(resources.GetObject("lblSentMessages.AutoSize")));
			this.lblSentMessages.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSentMessages.Dock")));
			this.lblSentMessages.Enabled = ((bool)(resources.GetObject("lblSentMessages.Enabled")));
			this.lblSentMessages.Font = ((System.Drawing.Font)(resources.GetObject("lblSentMessages.Font")));
			this.lblSentMessages.Image = ((System.Drawing.Image)(resources.GetObject("lblSentMessages.Image")));
			this.lblSentMessages.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSentMessages.ImageAlign")));
			this.lblSentMessages.ImageIndex = ((int)(resources.GetObject("lblSentMessages.ImageIndex")));
			this.lblSentMessages.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSentMessages.ImeMode")));
			this.lblSentMessages.Location = ((System.Drawing.Point)(resources.GetObject("lblSentMessages.Location")));
			this.lblSentMessages.Name = "lblSentMessages";
			this.lblSentMessages.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSentMessages.RightToLeft")));
			this.lblSentMessages.Size = ((System.Drawing.Size)(resources.GetObject("lblSentMessages.Size")));
			this.lblSentMessages.TabIndex = ((int)(resources.GetObject("lblSentMessages.TabIndex")));
			this.lblSentMessages.Text = resources.GetString("lblSentMessages.Text");
			this.lblSentMessages.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSentMessages.TextAlign")));
			this.lblSentMessages.Visible = ((bool)(resources.GetObject("lblSentMessages.Visible")));
			// 
			// pbSending
			// 
			this.pbSending.AccessibleDescription = resources.GetString("pbSending.AccessibleDescription");
			this.pbSending.AccessibleName = resources.GetString("pbSending.AccessibleName");
			this.pbSending.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbSending.Anchor")));
			this.pbSending.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbSending.BackgroundImage")));
			this.pbSending.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbSending.Dock")));
			this.pbSending.Enabled = ((bool)(resources.GetObject("pbSending.Enabled")));
			this.pbSending.Font = ((System.Drawing.Font)(resources.GetObject("pbSending.Font")));
			this.pbSending.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbSending.ImeMode")));
			this.pbSending.Location = ((System.Drawing.Point)(resources.GetObject("pbSending.Location")));
			this.pbSending.Name = "pbSending";
			this.pbSending.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbSending.RightToLeft")));
			this.pbSending.Size = ((System.Drawing.Size)(resources.GetObject("pbSending.Size")));
			this.pbSending.TabIndex = ((int)(resources.GetObject("pbSending.TabIndex")));
			this.pbSending.Text = resources.GetString("pbSending.Text");
			this.pbSending.Visible = ((bool)(resources.GetObject("pbSending.Visible")));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// lblValueSent
			// 
			this.lblValueSent.AccessibleDescription = resources.GetString("lblValueSent.AccessibleDescription");
			this.lblValueSent.AccessibleName = resources.GetString("lblValueSent.AccessibleName");
			this.lblValueSent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblValueSent.Anchor")));
			this.lblValueSent.AutoSize = ((bool)(resources.GetObject("lblValueSent.AutoSize")));
			this.lblValueSent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblValueSent.Dock")));
			this.lblValueSent.Enabled = ((bool)(resources.GetObject("lblValueSent.Enabled")));
			this.lblValueSent.Font = ((System.Drawing.Font)(resources.GetObject("lblValueSent.Font")));
			this.lblValueSent.Image = ((System.Drawing.Image)(resources.GetObject("lblValueSent.Image")));
			this.lblValueSent.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblValueSent.ImageAlign")));
			this.lblValueSent.ImageIndex = ((int)(resources.GetObject("lblValueSent.ImageIndex")));
			this.lblValueSent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblValueSent.ImeMode")));
			this.lblValueSent.Location = ((System.Drawing.Point)(resources.GetObject("lblValueSent.Location")));
			this.lblValueSent.Name = "lblValueSent";
			this.lblValueSent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblValueSent.RightToLeft")));
			this.lblValueSent.Size = ((System.Drawing.Size)(resources.GetObject("lblValueSent.Size")));
			this.lblValueSent.TabIndex = ((int)(resources.GetObject("lblValueSent.TabIndex")));
			this.lblValueSent.Text = resources.GetString("lblValueSent.Text");
			this.lblValueSent.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblValueSent.TextAlign")));
			this.lblValueSent.Visible = ((bool)(resources.GetObject("lblValueSent.Visible")));
			// 
			// lblValueFailed
			// 
			this.lblValueFailed.AccessibleDescription = resources.GetString("lblValueFailed.AccessibleDescription");
			this.lblValueFailed.AccessibleName = resources.GetString("lblValueFailed.AccessibleName");
			this.lblValueFailed.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblValueFailed.Anchor")));
			this.lblValueFailed.AutoSize = ((bool)(resources.GetObject("lblValueFailed.AutoSize")));
			this.lblValueFailed.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblValueFailed.Dock")));
			this.lblValueFailed.Enabled = ((bool)(resources.GetObject("lblValueFailed.Enabled")));
			this.lblValueFailed.Font = ((System.Drawing.Font)(resources.GetObject("lblValueFailed.Font")));
			this.lblValueFailed.Image = ((System.Drawing.Image)(resources.GetObject("lblValueFailed.Image")));
			this.lblValueFailed.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblValueFailed.ImageAlign")));
			this.lblValueFailed.ImageIndex = ((int)(resources.GetObject("lblValueFailed.ImageIndex")));
			this.lblValueFailed.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblValueFailed.ImeMode")));
			this.lblValueFailed.Location = ((System.Drawing.Point)(resources.GetObject("lblValueFailed.Location")));
			this.lblValueFailed.Name = "lblValueFailed";
			this.lblValueFailed.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblValueFailed.RightToLeft")));
			this.lblValueFailed.Size = ((System.Drawing.Size)(resources.GetObject("lblValueFailed.Size")));
			this.lblValueFailed.TabIndex = ((int)(resources.GetObject("lblValueFailed.TabIndex")));
			this.lblValueFailed.Text = resources.GetString("lblValueFailed.Text");
			this.lblValueFailed.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblValueFailed.TextAlign")));
			this.lblValueFailed.Visible = ((bool)(resources.GetObject("lblValueFailed.Visible")));
			// 
			// SmsDeliveryStatusDisplay
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.btnCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.lblValueFailed);
			this.Controls.Add(this.lblValueSent);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblSentMessages);
			this.Controls.Add(this.pbSending);
			this.Controls.Add(this.pnl1);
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
			this.Name = "SmsDeliveryStatusDisplay";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SmsDeliveryStatusDisplay_Closing);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnl1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
		public SmsDeliveryStatusDisplay()
		{
			InitializeComponent();
		}
		/// <summary>
		/// obj must be an SmsManager, otherwise the cast throws InvalidCastException.
		/// </summary>
		public SmsDeliveryStatusDisplay(object obj, Thread threadStart)
		{
			InitializeComponent();
			smsManager = (DeviceManager.Modules.SmsManager)obj;
			t = threadStart;
			strAppPath = Application.ExecutablePath;
			// C:\App\Dm.exe gives C:\App\logs\sms\. ProcessError appends its own \Logs\sms folder
			// to this.
			strAppPath = Application.StartupPath + "\\" + "logs\\sms\\";
		}
		#region Process Updates
		/// <summary>
		/// Called for each progress step. Any exception, for example a handled count above
		/// ToSendCount making the Value setter throw, skips the remaining steps. The delete and the
		/// count labels then keep their old values.
		/// </summary>
		public void ProcessUpdates(Object obj)
		{
			try
			{
				// Obtaining Updates
				DeviceManager.Modules.SmsManager objSmsManager = (DeviceManager.Modules.SmsManager)obj;

				// 3 sent and 1 failed of 10 gives "4" + Txt411 + "10" + Txt411a.
				lblSentMessages.Text = (objSmsManager.Sent.Count + objSmsManager.Failed.Count) + DmFlash.Rm.GetString("CodeNo:Txt411") + objSmsManager.ToSendCount + DmFlash.Rm.GetString("CodeNo:Txt411a");

				// Updating Progress Bar
				pbSending.Maximum = objSmsManager.ToSendCount;
				pbSending.Value = objSmsManager.Sent.Count + objSmsManager.Failed.Count;

				DeviceManager.UI.modules.DBUtilities objDB = new DeviceManager.UI.modules.DBUtilities();
				// ProcessNumber must convert to an integer. Otherwise FormatException is caught
				// and the count labels are not refreshed.
				objDB.DeleteSentItems(Convert.ToInt32(objSmsManager.ProcessNumber));

				lblValueSent.Text = objSmsManager.Sent.Count.ToString();
				lblValueFailed.Text = objSmsManager.Failed.Count.ToString();
			}
			catch (Exception)
			{
			}
		}
		#endregion
		//Function to be called after function processing
		public void ProcessFinish(object obj)
		{
			// Ends a normal run. It fills the bar, closes the form, appends the summary block, and
			// clears the manager's data source.
			try
			{
				CultureInfo dateFormat = new CultureInfo("en-US");
				string strFormat = "yyyy/MM/dd hh:mm:ss tt";

				DeviceManager.Modules.SmsManager objSmsManager = (DeviceManager.Modules.SmsManager)obj;
				// Maximum shrinks to the handled count so the bar ends full even after an early
				// stop: 40 handled of 100 gives 40/40.
				pbSending.Maximum = objSmsManager.Sent.Count + objSmsManager.Failed.Count;
				pbSending.Value = objSmsManager.Sent.Count + objSmsManager.Failed.Count;
				// Close raises Closing first, which sets KillThread and deletes sent items. The
				// log below is still written afterwards because strSMSLogFilePath stays set.
				this.Close();



				//log file for sms status
				StreamWriter w;
				// Both branches open the file in append mode, and StreamWriter creates the file
				// when it is missing.
				if (File.Exists(strSMSLogFilePath))
				{
					w = new StreamWriter(strSMSLogFilePath, true);
				}
				else
				{
					w = new StreamWriter(strSMSLogFilePath, true);
				}

				//write logs
				string strLog = string.Empty;
				// The summary uses the manager's ToSendCount, SentCount and FailedCount
				// properties, not the list counts used for the bar.
				strLog = "\r\n~~~~~~~~~~~~~~~~~~~~~ " + DmFlash.Rm.GetString("CodeNo:520") + " ~~~~~~~~~~~~~~~~~~~~~~~~~\r\n"
				+ DmFlash.Rm.GetString("CodeNo:Txt412") + objSmsManager.ToSendCount + "\r\n " +
				DmFlash.Rm.GetString("CodeNo:Txt412a") + objSmsManager.SentCount + "\r\n " +
				DmFlash.Rm.GetString("CodeNo:Txt412b") + objSmsManager.FailedCount + "\r\n" +
				"\r\n####################### " + DmFlash.Rm.GetString("CodeNo:Txt413") + DateTime.Now.ToString(strFormat) + " ###################\r\n";

				w.Write(strLog);
				w.Close();

				// If opening or writing the log throws, the catch skips this step and DataSource
				// stays set.
				objSmsManager.DataSource = null;
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Writes the exception held by the manager to a separate date-named log and warns the
		/// user. The file is built from the field path, so for C:\App the file is
		/// C:\App\logs\sms\\Logs\sms&lt;date&gt;.log, not a file inside the created folder.
		/// </summary>
		public void ProcessError(object obj)
		{
			CultureInfo dateFormat = new CultureInfo("en-US");
			string strFormat = "MM/dd/yyyy hh:mm:ss tt";
            
			StreamWriter w;
			string pt = DateTime.Now.ToShortDateString();
			// Slashes from the culture's short date are not allowed in file names, so they become
			// dashes.
			pt = pt.Replace("/", "-");
			string fileName = strAppPath + "\\Logs\\sms" + pt + ".log";
			if (!Directory.Exists(strAppPath + "\\Logs\\sms"))
			{
				// CreateDirectory also creates every missing parent, so the Logs folder that holds
				// the file exists after this call.
				Directory.CreateDirectory(strAppPath + "\\Logs\\sms\\");
			}
			if (File.Exists(fileName))
			{
				w = new StreamWriter(fileName, true);
			}
			else
			{
				w = new StreamWriter(fileName);
			}
			DeviceManager.Modules.SmsManager sm = (DeviceManager.Modules.SmsManager)obj;

			//write error logs in a log file here.
			string strLog = string.Empty;
			// sm.Errors must hold an exception. This method has no catch, so a null Errors or a
			// file error reaches the caller.
			strLog = "\n\n################################### " + DmFlash.Rm.GetString("CodeNo:Txt414") + DateTime.Now.ToString(strFormat) + " ###################################\n\n"
					 + DmFlash.Rm.GetString("CodeNo:Txt415") + sm.Errors.Message + "\n" + sm.Errors.StackTrace + "\n\n" +
			"\n\n###################################  " + DmFlash.Rm.GetString("CodeNo:Txt416") + DateTime.Now.ToString(strFormat) + " ###################################\n\n";

			w.Write(strLog);
			w.Close();
			// The form is the owner, so the warning stays on top of it. Close then raises Closing,
			// which stops the sending thread.
			MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:415"), DmFlash.Rm.GetString("CodeNo:415a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			this.Close();

		}
		//function to be called on init
		public void ProcessData(object Obj)
		{
			// Writes the run header on the first call. Any exception, such as a missing phone
			// column, is only reported by showing its stack trace.
			try
			{
				CultureInfo dateFormat = new CultureInfo("en-US");
				string strFormat = "MM/dd/yyyy hh:mm:ss tt";

				DataTable dtRecepientList = new DataTable();
				string phoneNoField = string.Empty;

				DeviceManager.Modules.SmsManager objSmsManager = (DeviceManager.Modules.SmsManager)Obj;

				//data to send and group name
				dtRecepientList = objSmsManager.DataSource;

				//log file for sms status, write log only onece in a log file.
				StreamWriter w;
				string strLog = string.Empty;
				//create logs headers and contents etc.
				phoneNoField = objSmsManager.PhoneNumberField;
				// On later calls the header is not rebuilt, so strLog stays empty and the file is
				// only opened and closed.
				if (boolLogFileExist)
				{
					w = new StreamWriter(strSMSLogFilePath, true);
				}
				else
				{
					// FileExist also sets strSMSLogFilePath, which every later write in this form
					// uses.
					boolLogFileExist = FileExist(objSmsManager.GroupName);
					w = new StreamWriter(strSMSLogFilePath, true);
					//fill in the campaign Header i.e start of campaign details.
					strLog += "\r\n################# " + DmFlash.Rm.GetString("CodeNo:Txt414") + DateTime.Now.ToString(strFormat) + " ###############\r\n";
					strLog += "SMS " + "\r\n";
					strLog += objSmsManager.SMSMessage + "\r\n";
					strLog += "Receipient List :: " + "\r\n";
					// For a group name ending in the Txt417 text, each recipient number is read
					// from the PhoneNumberField column of the data source. A null DataSource
					// throws here.
					if (objSmsManager.GroupName.EndsWith(DmFlash.Rm.GetString("CodeNo:Txt417")))
					{
						for (int i = 0; i < dtRecepientList.Rows.Count; i++)
						{
							//fill in the receipient list
							strLog += dtRecepientList.Rows[i][phoneNoField].ToString() + "\r\n";
						}
					}
					else
					{
						// Group names that do not end with the Txt417 text must contain "(", so
						// "Sales (42)" logs "Sales ". Without "(", Substring throws and the catch
						// below shows the stack trace.
						strLog += objSmsManager.GroupName.Substring(0, objSmsManager.GroupName.IndexOf("(")) + "\r\n";
					}
				}

				w.Write(strLog);
				w.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.StackTrace);
			}
		}

		#region SMSStatus
		/// <summary>
		/// Appends one row for a number. strstatus equal to the Txt419 text counts as sent; any
		/// other value counts as failed. With FromTemplate set, ObjTemplateManager must not be
		/// null.
		/// </summary>
		public void SMSStatus(string strmobile, string strstatus, bool FromTemplate, DeviceManager.UI.modules.TemplateManager ObjTemplateManager)
		{
			StreamWriter w;
			string strLog = string.Empty;
			string strStatus = string.Empty;
			CultureInfo dateFormat = new CultureInfo("en-US");
			string strFormat = "MM/dd/yyyy hh:mm:ss tt";
			// strSMSLogFilePath is set only by FileExist, which runs on the first ProcessData
			// call. Before that the path is empty and this constructor throws ArgumentException,
			// which is not caught here.
			w = new StreamWriter(strSMSLogFilePath, true);
			// The column header is written once per form instance.
			if (!boolheader)
			{
				strLog += "\r\n################# " + DmFlash.Rm.GetString("CodeNo:Txt418") + "###############\r\n";
				strLog += DmFlash.Rm.GetString("CodeNo:Txt418a") + "\t" + DmFlash.Rm.GetString("CodeNo:Txt418b") + "\t" + DmFlash.Rm.GetString("CodeNo:Txt418c") + "\t" + DmFlash.Rm.GetString("CodeNo:Txt418d") + "\r\n";
				strLog += "__________________\t______\t___________\t__________________________________\r\n";
				boolheader = true;
			}
			if (strstatus == DmFlash.Rm.GetString("CodeNo:Txt419"))
			{
				// PadLeft right-aligns the number under the header's first underline column.
				strLog += strmobile.PadLeft(17) + "\t" + DmFlash.Rm.GetString("CodeNo:Txt419") + "\t" + DateTime.Now.ToString(strFormat);

				// The database update runs only if the template asks for it through its SMSStatus
				// flag.
				if (FromTemplate)
				{
					if (ObjTemplateManager.SMSStatus)
						strStatus = ExecuteStatusQuery(ObjTemplateManager, strmobile, DmFlash.Rm.GetString("CodeNo:Txt419"));
				}
			}
			else
			{
				// Failed rows are padded to 15 and end with a line break here. The tab and update
				// result added below therefore begin the next line, while sent rows keep them on
				// the same line.
				strLog += strmobile.PadLeft(15) + "\t" + DmFlash.Rm.GetString("CodeNo:Txt420") + "\t" + DateTime.Now.ToString(strFormat) + "\r\n";
				if (FromTemplate)
				{
					if (ObjTemplateManager.SMSStatus)
						strStatus = ExecuteStatusQuery(ObjTemplateManager, strmobile, "Failed");
				}
			}
			// With no update run, strStatus is empty, so the row ends in a tab and a line break.
			strLog = strLog + "\t" + strStatus + "\r\n";

			//write the status to the file
			w.Write(strLog);
			w.Close();
		}
		/// <summary>
		/// Builds the status update from the template's StatusQuery and stores it in
		/// StatusExecuteQuery. It then calls the execute method for the template's data source and
		/// returns text for the log row.
		/// </summary>
		private string ExecuteStatusQuery(DeviceManager.UI.modules.TemplateManager ObjTemplateManager, string strmobile, string strStatus)
		{
			System.Text.StringBuilder theQuery = new System.Text.StringBuilder();
			// Doubling single quotes keeps a number such as 12'3 inside a quoted SQL literal as
			// 12''3. StatusQuery is used as a format string: {0} gets the status and {1} gets the
			// mobile number.
			string safeMobile = strmobile == null ? null : strmobile.Replace("'", "''");
			// The database always receives the fixed words Sent or Failed, whatever the resource
			// texts read.
			if (strStatus == DmFlash.Rm.GetString("CodeNo:Txt419"))
			{
				// A null or malformed StatusQuery throws here, outside the try blocks below, so
				// the exception leaves SMSStatus.
				theQuery.AppendFormat(ObjTemplateManager.StatusQuery, "Sent", safeMobile);
			}
			else
			{
				theQuery.AppendFormat(ObjTemplateManager.StatusQuery, "Failed", safeMobile);
			}
			ObjTemplateManager.StatusExecuteQuery = theQuery.ToString();

			// Source names are matched exactly and case-sensitively. Any other name skips the
			// update and returns an empty string. Each failure becomes log text, so one bad update
			// does not stop the run.
			switch (ObjTemplateManager.DataSource)
			{
				case "Sql Server":
					try
					{
						ObjTemplateManager.ExecuteUpdateStatusSqlQuery();
						return "Update Successful";
					}
					catch (Exception ex)
					{
						return "Update Error :" + ex.Message;
					}

				case "Oracle":
					try
					{
						ObjTemplateManager.ExecuteUpdateStatusOracleQuery();
						return "Update Successful";
					}
					catch (Exception ex)
					{
						return "Update Error :" + ex.Message;
					}

				case "MsAccess":
					try
					{
						ObjTemplateManager.ExecuteUpdateStatusAccessQuery();
						return "Update Successful";
					}
					catch (Exception ex)
					{
						return "Update Error :" + ex.Message;
					}

				case "MsExcel":
					try
					{
						ObjTemplateManager.ExecuteUpdateStatusExcelQuery();
						return "Update Successful";
					}
					catch (Exception ex)
					{
						return "Update Error :" + ex.Message;
					}
				case "Others":
					try
					{
						ObjTemplateManager.ExecuteUpdateStatusODBCQuery();
						return "Update Successful";
					}
					catch (Exception ex)
					{
						return "Update Error :" + ex.Message;
					}
			}
			return "";
		}
		#endregion
		#region File logs

		/// <summary>
		/// Sets strSMSLogFilePath to the daily file under the executable's Logs\sms folder and
		/// creates the folder if needed. It returns whether that file already existed.
		/// </summary>
		private bool FileExist(string strGroup)
		{
			string strAppPath = "";
			// This local shadows the field. It holds the executable folder without a trailing
			// backslash, e.g. C:\App\Dm.exe gives C:\App.
			strAppPath = Application.StartupPath ;
			string strMonth = string.Empty; string strDayDate = string.Empty;
			string strYear = string.Empty;
			
			strDayDate = DateTime.Now.DayOfWeek.ToString();
			// Month.ToString gives 1 to 12 with no leading zero, which matches the case labels in
			// GetMonth.
			strMonth = GetMonth(DateTime.Now.Month.ToString());
			strYear = DateTime.Now.Year.ToString();
			// DayOfWeek gives the English enum name, so a Monday the 5th yields "Monday ,<month
			// text> 5,<year>.log".
			string fileName = strDayDate + " ," + strMonth + " " + DateTime.Now.Day + "," + strYear;
			strSMSLogFilePath = strAppPath + "\\Logs\\sms\\" + fileName + ".log";
			if (!Directory.Exists(strAppPath + "\\Logs\\sms"))
			{
				Directory.CreateDirectory(strAppPath + "\\Logs\\sms\\");
			}
			// The result reflects only whether the file existed, not whether this form wrote to
			// it.
			if (File.Exists(strSMSLogFilePath))
				return true;
			else
				return false;
		}
		/// <summary>
		/// Takes the month number 1 to 12 as text. Any other value comes back unchanged.
		/// </summary>
		private string GetMonth(string strMonth)
		{
			// For example, 3 becomes the Txt324 text. A value outside the cases, such as 03, skips
			// every case.
			switch (strMonth)
			{
				case "1":
					strMonth = DmFlash.Rm.GetString("CodeNo:Txt322");
					break;
				case "2":
					strMonth = DmFlash.Rm.GetString("CodeNo:Txt323");
					break;
				case "3":
					strMonth = DmFlash.Rm.GetString("CodeNo:Txt324");
					break;
				case "4":
					strMonth = DmFlash.Rm.GetString("CodeNo:Txt325");
					break;
				case "5":
					strMonth = DmFlash.Rm.GetString("CodeNo:Txt326");
					break;
				case "6":
					strMonth = DmFlash.Rm.GetString("CodeNo:Txt327");
					break;
				case "7":
					strMonth = DmFlash.Rm.GetString("CodeNo:Txt328");
					break;
				case "8":
					strMonth = DmFlash.Rm.GetString("CodeNo:Txt329");
					break;
				case "9":
					strMonth = DmFlash.Rm.GetString("CodeNo:Txt330");
					break;
				case "10":
					strMonth = DmFlash.Rm.GetString("CodeNo:Txt331");
					break;
				case "11":
					strMonth = DmFlash.Rm.GetString("CodeNo:Txt332");
					break;
				case "12":
					strMonth = DmFlash.Rm.GetString("CodeNo:Txt333");
					break;
			}
			return strMonth;
		}
		#endregion

		#region Cancel Submit

		/// <summary>
		/// If ProcessName does not convert to an integer, the exception is swallowed before Close
		/// runs, and the form stays open with KillThread already set.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Close below raises Closing, which repeats both of these steps.
				smsManager.KillThread = true;
				DeviceManager.UI.modules.DBUtilities objDB = new DeviceManager.UI.modules.DBUtilities();
				objDB.DeleteSentItems(Convert.ToInt32(smsManager.ProcessName));
				this.Close();
			}
			catch (Exception)
			{
			}
		}
		#endregion

		/// <summary>
		/// Every close, whether from Cancel, ProcessFinish, ProcessError or the title bar, stops
		/// the sending thread here. e.Cancel is never set, so closing always goes ahead, and errors
		/// are swallowed.
		/// </summary>
		private void SmsDeliveryStatusDisplay_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				smsManager.KillThread = true;
				DeviceManager.UI.modules.DBUtilities objDB = new DeviceManager.UI.modules.DBUtilities();
				objDB.DeleteSentItems(Convert.ToInt32(smsManager.ProcessName));
			}
			catch (Exception)
			{
			}

		}

        private void pnl1_Click(object sender, EventArgs e)
        {

        }
    }
}
