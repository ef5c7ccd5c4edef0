/*
 * Collects one message for a contact group and either queues it for every recipient at once or
 * records it as a schedule to run later. The message can carry an optional greeting, signature,
 * Unicode option and bitmap. On send, btnSend_Click copies the control values into string fields
 * and fetches the recipients into dsPhones. It then picks one of three paths: InsertintoOutBox,
 * which hands an OutBox to a background thread; UpdateSchedule, which rewrites a row of
 * Schedules.xml; or CreateSchedule, which writes the scheduler's XML and registers a live
 * schedule. FilePath, filled by inserting or generating a picture, feeds every path, and
 * ObjScheduler, filled by btnSchedule_Click, decides between them. Text and option handlers call
 * NoofMessages, which counts message parts over the text plus ExtraText, and the closeform flag
 * decides whether the Closing handler lets the form close.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data;
using System.Resources;
using System.Threading;
using Microsoft.Win32;
using System.Management;
using System.Net;
using System.Text;
using System.IO;
using Chaliy.Windows.Forms;

namespace DeviceManager.UI
{
    /// <summary>
    /// A form for sending one message to every phone number in a contact group, either now through
    /// the outbox or later through a schedule. It also edits an existing schedule read from
    /// Schedules.xml next to the executable.
    /// </summary>
    public class DmFrmSendGrpSMS : System.Windows.Forms.Form
    {
        private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
        private Janus.Windows.UI.Dock.UIPanel uiPnlGrpSMS;
        private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPnlGrpSMSContainer;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Label lblMsgType;
        private Janus.Windows.EditControls.UIComboBox cmbMsgType;
        private System.Windows.Forms.Label label1;
        private Janus.Windows.EditControls.UIButton btnCancel;
        private Janus.Windows.EditControls.UIButton btnSend;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.TextBox txtFrom;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.CheckBox chkGreetings;
        private System.Windows.Forms.CheckBox chkSignature;
        private System.Windows.Forms.GroupBox grpGreetings;
        private System.Windows.Forms.GroupBox grpsignature;
        private System.Windows.Forms.ComboBox cmbDear;
        private System.Windows.Forms.ComboBox cmbName;
        private System.Windows.Forms.ComboBox cmbSignature;
        private System.Windows.Forms.TextBox txtName;
        private string strMobileNumber;
        private System.Windows.Forms.CheckBox chkSpeedSend;
        private System.Windows.Forms.ImageList mnuImages;
        private Janus.Windows.EditControls.UIButton btnSchedule;
        /// <summary>
        /// Holds the thread most recently started by InsertintoOutBox. Nothing in this form waits
        /// on it, so the outbox keeps running after the form closes.
        /// </summary>
        private System.Threading.Thread ObjThrOutBox;
        private System.Windows.Forms.CheckBox chkContacts;
        private System.Windows.Forms.Button btnGroups;
        private System.Windows.Forms.Label lblSelGroup;
        private System.Windows.Forms.CheckBox chkUni;
        private System.Windows.Forms.GroupBox grpPicture;
        private System.Windows.Forms.Button btnInsertPicture;
        private System.Windows.Forms.PictureBox SMSPicture;
        private byte Total;
        private byte Sent;
        private System.Windows.Forms.CheckBox chkCreatePictureSMS;
        private byte Failed;
        private int flag = 0;
        /// <summary>
        /// Read by DmFrmSendGrpSMS_Closing to allow or veto closing. btnSend_Click and a confirmed
        /// cancel set it to true, and a declined cancel sets it back to false.
        /// </summary>
        private bool closeform = false;
        /// <summary>
        /// The owning main frame. It supplies the selected group text, the device object used for
        /// part counting and bitmap checks, the list sort settings and the schedule trigger
        /// callback.
        /// </summary>
        private DmMainFrame frmMain = null;
        /// <summary>
        /// Passed to both phone lookups and stored as the Network value of a schedule. The plain
        /// two-argument constructor leaves it empty.
        /// </summary>
        private string NetworkType = string.Empty;
        /// <summary>
        /// Receives the extra-character estimate from Length() on Load and whenever the signature
        /// checkbox is toggled.
        /// </summary>
        private int inttotallength = 0;
        /// <summary>
        /// strDear through strGroup are copied from the controls in btnSend_Click, and
        /// InsertintoOutBox sends these copies rather than reading the controls again. Because the
        /// fields live as long as the form, values from an earlier attempt stay in them until they
        /// are overwritten or cleared.
        /// </summary>
        private string strDear = "";
        private string strField = "";
        private string strSignature = "";
        private string strName = "";
        private string strFrom = "";
        private string strGroup = "";
        private string strMsg = "";
        private string strSendDate = "";
        /// <summary>
        /// Recipient rows found by btnSend_Click. InsertintoOutBox and CheckValidity both read
        /// Tables[0], so both depend on a lookup having succeeded first.
        /// </summary>
        private DataSet dsPhones = null;
        /// <summary>
        /// The message text as it was just before a picture was generated from it. Unchecking the
        /// create-picture box swaps this text back in for the marker.
        /// </summary>
        private string strSMS = "";
        /// <summary>
        /// True only through the schedule-edit constructor. It makes Load fill the form from
        /// Schedules.xml and makes btnSend_Click update a schedule instead of sending.
        /// </summary>
        private bool bScheduleEdit = false;
        /// <summary>
        /// Set to true just before chkCreatePictureSMS_CheckedChanged unchecks its own box on the
        /// "already created" path, so that the re-entrant call skips restoring strSMS.
        /// </summary>
        private bool status = false;
        private string strScheduleName = "";
        private DataSet dsSchedules = null;
        /// <summary>
        /// Null until the schedule button is pressed. After that, bIsEdit and bFromSchedule on this
        /// object choose which branch btnSend_Click takes.
        /// </summary>
        private EventScheduler.SchedulerUI ObjScheduler = null;
        /// <summary>
        /// Group id used for phone lookups and written as TemplateName by UpdateSchedule.
        /// btnGroups_Click replaces it with the chosen node's id.
        /// </summary>
        private int GroupId = 0;
        /// <summary>
        /// Parent group id that CreateSchedule uses to find a named group's id. Choosing "all
        /// groups" in btnGroups_Click leaves it unchanged.
        /// </summary>
        private int ParentId = 0;
        private int MsgLength = 0;
        /// <summary>
        /// Path of the bitmap to send. It is set by inserting a picture, by generating one, or by
        /// restoring a schedule, and it stays empty when none of these has succeeded.
        /// </summary>
        private string FilePath = "";
        /// <summary>
        /// Set only in btnSend_Click when a second picture marker is found, and reset there before
        /// returning. While it is true, InsertintoOutBox does not pass FilePath on.
        /// </summary>
        private bool multiplepictureflag = false;
        private ArrayList smslist = new ArrayList();

        /// <summary>
        /// Plain constructor with no network type and group ids of 0. Load still reads the selected
        /// group from the main frame.
        /// </summary>
        public DmFrmSendGrpSMS(DmMainFrame mainFrm)
        {
            InitializeComponent();
            frmMain = mainFrm;
        }

        /// <summary>
        /// Schedule-edit entry point. ScheduleName must match a ScheduleName row in Schedules.xml
        /// for Load to fill the form.
        /// </summary>
        public DmFrmSendGrpSMS(DmMainFrame mainFrm, bool IsScheduleEdit, string ScheduleName, string NetworkType, int groupid, int parentid)
        {
            // The constructor only stores its arguments. Load is what reads bScheduleEdit and
            // strScheduleName and fills the controls.
            InitializeComponent();
            this.NetworkType = NetworkType;
            frmMain = mainFrm;
            bScheduleEdit = IsScheduleEdit;
            strScheduleName = ScheduleName;
            GroupId = groupid;
            ParentId = parentid;
        }

        public DmFrmSendGrpSMS(DmMainFrame mainFrm, string NetworkType)
        {
            // NetworkType is kept for the phone lookup and for schedules, while GroupId and
            // ParentId stay at 0.
            InitializeComponent();
            this.NetworkType = NetworkType;
            frmMain = mainFrm;
        }

        public DmFrmSendGrpSMS(DmMainFrame mainFrm, string NetworkType, int groupid, int parentid)
        {
            // Opens the form for a known group, with ids that btnSend_Click and CreateSchedule use
            // until btnGroups_Click replaces them.
            InitializeComponent();
            this.NetworkType = NetworkType;
            frmMain = mainFrm;
            GroupId = groupid;
            ParentId = parentid;
        }

        /// <summary>
        /// Disposes the designer container, which owns the panel manager and the image list created
        /// with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls from the form's resources and wires their events. It sets btnSend as
        /// AcceptButton and btnCancel, which carries DialogResult.Cancel, as CancelButton. The
        /// message box has both KeyPress and TextChanged wired so that the count updates while
        /// typing, and Load and Closing are hooked here too.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ResourceManager resources = new ResourceManager(typeof(DmFrmSendGrpSMS));
            this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            this.uiPnlGrpSMS = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPnlGrpSMSContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.chkCreatePictureSMS = new CheckBox();
            this.grpPicture = new GroupBox();
            this.btnInsertPicture = new Button();
            this.SMSPicture = new PictureBox();
            this.chkUni = new CheckBox();
            this.lblSelGroup = new Label();
            this.btnGroups = new Button();
            this.chkContacts = new CheckBox();
            this.chkSpeedSend = new CheckBox();
            this.grpsignature = new GroupBox();
            this.txtName = new TextBox();
            this.cmbSignature = new ComboBox();
            this.grpGreetings = new GroupBox();
            this.cmbName = new ComboBox();
            this.cmbDear = new ComboBox();
            this.chkSignature = new CheckBox();
            this.chkGreetings = new CheckBox();
            this.lblLength = new Label();
            this.btnSend = new Janus.Windows.EditControls.UIButton();
            this.mnuImages = new ImageList(this.components);
            this.btnCancel = new Janus.Windows.EditControls.UIButton();
            this.label1 = new Label();
            this.cmbMsgType = new Janus.Windows.EditControls.UIComboBox();
            this.lblMsgType = new Label();
            this.lblGroup = new Label();
            this.txtMessage = new TextBox();
            this.txtFrom = new TextBox();
            this.lblFrom = new Label();
            this.btnSchedule = new Janus.Windows.EditControls.UIButton();
            ((ISupportInitialize)this.uiPanelManager1).BeginInit();
            ((ISupportInitialize)this.uiPnlGrpSMS).BeginInit();
            this.uiPnlGrpSMS.SuspendLayout();
            this.uiPnlGrpSMSContainer.SuspendLayout();
            this.grpPicture.SuspendLayout();
            this.grpsignature.SuspendLayout();
            this.grpGreetings.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiPanelManager1
            // 
            this.uiPanelManager1.BuiltInTextsData = resources.GetString("uiPanelManager1.BuiltInTextsData");
            this.uiPanelManager1.ContainerControl = this;
            this.uiPanelManager1.DefaultPanelSettings.AutoHideButtonVisible = (bool)resources.GetObject("uiPanelManager1.DefaultPanelSettings.AutoHideButtonVisible");
            this.uiPanelManager1.DefaultPanelSettings.BorderCaption = (bool)resources.GetObject("uiPanelManager1.DefaultPanelSettings.BorderCaption");
            this.uiPanelManager1.DefaultPanelSettings.CaptionHeight = (int)resources.GetObject("uiPanelManager1.DefaultPanelSettings.CaptionHeight");
            this.uiPanelManager1.DefaultPanelSettings.CaptionVisible = (bool)resources.GetObject("uiPanelManager1.DefaultPanelSettings.CaptionVisible");
            this.uiPanelManager1.DefaultPanelSettings.CloseButtonVisible = (bool)resources.GetObject("uiPanelManager1.DefaultPanelSettings.CloseButtonVisible");
            this.uiPanelManager1.DefaultPanelSettings.ImageSize = (Size)resources.GetObject("uiPanelManager1.DefaultPanelSettings.ImageSize");
            this.uiPanelManager1.DefaultPanelSettings.LargeImageSize = (Size)resources.GetObject("uiPanelManager1.DefaultPanelSettings.LargeImageSize");
            this.uiPanelManager1.DefaultPanelSettings.MaximumSize = (Size)resources.GetObject("uiPanelManager1.DefaultPanelSettings.MaximumSize");
            this.uiPanelManager1.DefaultPanelSettings.MinimumSize = (Size)resources.GetObject("uiPanelManager1.DefaultPanelSettings.MinimumSize");
            this.uiPanelManager1.DefaultPanelSettings.UseActiveCaptionStyle = (bool)resources.GetObject("uiPanelManager1.DefaultPanelSettings.UseActiveCaptionStyle");
            this.uiPanelManager1.ImageList = (ImageList)resources.GetObject("uiPanelManager1.ImageList");
            this.uiPanelManager1.LargeImageList = (ImageList)resources.GetObject("uiPanelManager1.LargeImageList");
            this.uiPanelManager1.LayoutStream = (Stream)resources.GetObject("uiPanelManager1.LayoutStream");
            this.uiPanelManager1.PanelPadding.Bottom = (int)resources.GetObject("uiPanelManager1.PanelPadding.Bottom");
            this.uiPanelManager1.PanelPadding.Left = (int)resources.GetObject("uiPanelManager1.PanelPadding.Left");
            this.uiPanelManager1.PanelPadding.Right = (int)resources.GetObject("uiPanelManager1.PanelPadding.Right");
            this.uiPanelManager1.PanelPadding.Top = (int)resources.GetObject("uiPanelManager1.PanelPadding.Top");
            this.uiPanelManager1.TabbedMdi = (bool)resources.GetObject("uiPanelManager1.TabbedMdi");
            this.uiPanelManager1.TabbedMdiSettings.AllowDrag = (bool)resources.GetObject("uiPanelManager1.TabbedMdiSettings.AllowDrag");
            this.uiPanelManager1.TabbedMdiSettings.ImageSize = (Size)resources.GetObject("uiPanelManager1.TabbedMdiSettings.ImageSize");
            this.uiPanelManager1.TabbedMdiSettings.MaxTabSize = (int)resources.GetObject("uiPanelManager1.TabbedMdiSettings.MaxTabSize");
            this.uiPanelManager1.TabbedMdiSettings.ShowCloseButton = (bool)resources.GetObject("uiPanelManager1.TabbedMdiSettings.ShowCloseButton");
            this.uiPanelManager1.TabbedMdiSettings.TabCaptionTrimming = (StringTrimming)resources.GetObject("uiPanelManager1.TabbedMdiSettings.TabCaptionTrimming");
            this.uiPanelManager1.TabbedMdiSettings.UseFormIcons = (bool)resources.GetObject("uiPanelManager1.TabbedMdiSettings.UseFormIcons");
            this.uiPanelManager1.TabbedMdiSettings.WindowPadding.Bottom = (int)resources.GetObject("uiPanelManager1.TabbedMdiSettings.WindowPadding.Bottom");
            this.uiPanelManager1.TabbedMdiSettings.WindowPadding.Left = (int)resources.GetObject("uiPanelManager1.TabbedMdiSettings.WindowPadding.Left");
            this.uiPanelManager1.TabbedMdiSettings.WindowPadding.Right = (int)resources.GetObject("uiPanelManager1.TabbedMdiSettings.WindowPadding.Right");
            this.uiPanelManager1.TabbedMdiSettings.WindowPadding.Top = (int)resources.GetObject("uiPanelManager1.TabbedMdiSettings.WindowPadding.Top");
            this.uiPanelManager1.UseThemes = (bool)resources.GetObject("uiPanelManager1.UseThemes");
            this.uiPnlGrpSMS.Id = new Guid("839b88d8-50f3-43fb-8157-4b949615d39d");
            this.uiPanelManager1.Panels.Add(this.uiPnlGrpSMS);
            // 
            // Design Time Panel Info:
            // 
            this.uiPanelManager1.BeginPanelInfo();
            this.uiPanelManager1.AddDockPanelInfo(new Guid("839b88d8-50f3-43fb-8157-4b949615d39d"), Janus.Windows.UI.Dock.PanelDockStyle.Fill, new Size(394, 471), true);
            this.uiPanelManager1.AddFloatingPanelInfo(new Guid("839b88d8-50f3-43fb-8157-4b949615d39d"), new Point(-1, -1), new Size(-1, -1), false);
            this.uiPanelManager1.EndPanelInfo();
            // 
            // uiPnlGrpSMS
            // 
            this.uiPnlGrpSMS.AccessibleDescription = resources.GetString("uiPnlGrpSMS.AccessibleDescription");
            this.uiPnlGrpSMS.AccessibleName = resources.GetString("uiPnlGrpSMS.AccessibleName");
            this.uiPnlGrpSMS.Anchor = (AnchorStyles)resources.GetObject("uiPnlGrpSMS.Anchor");
            this.uiPnlGrpSMS.AutoHide = (bool)resources.GetObject("uiPnlGrpSMS.AutoHide");
            this.uiPnlGrpSMS.BackgroundImage = (Image)resources.GetObject("uiPnlGrpSMS.BackgroundImage");
            this.uiPnlGrpSMS.CaptionHeight = (int)resources.GetObject("uiPnlGrpSMS.CaptionHeight");
            this.uiPnlGrpSMS.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPnlGrpSMS.Closed = (bool)resources.GetObject("uiPnlGrpSMS.Closed");
            this.uiPnlGrpSMS.Enabled = (bool)resources.GetObject("uiPnlGrpSMS.Enabled");
            this.uiPnlGrpSMS.Font = (System.Drawing.Font)resources.GetObject("uiPnlGrpSMS.Font");
            this.uiPnlGrpSMS.Icon = (System.Drawing.Icon)resources.GetObject("uiPnlGrpSMS.Icon");
            this.uiPnlGrpSMS.Image = (Image)resources.GetObject("uiPnlGrpSMS.Image");
            this.uiPnlGrpSMS.ImageIndex = (int)resources.GetObject("uiPnlGrpSMS.ImageIndex");
            this.uiPnlGrpSMS.ImeMode = (ImeMode)resources.GetObject("uiPnlGrpSMS.ImeMode");
            this.uiPnlGrpSMS.InnerContainer = this.uiPnlGrpSMSContainer;
            this.uiPnlGrpSMS.LargeIcon = (System.Drawing.Icon)resources.GetObject("uiPnlGrpSMS.LargeIcon");
            this.uiPnlGrpSMS.LargeImage = (Image)resources.GetObject("uiPnlGrpSMS.LargeImage");
            this.uiPnlGrpSMS.LargeImageIndex = (int)resources.GetObject("uiPnlGrpSMS.LargeImageIndex");
            this.uiPnlGrpSMS.Location = (Point)resources.GetObject("uiPnlGrpSMS.Location");
            this.uiPnlGrpSMS.MaximumSize = (Size)resources.GetObject("uiPnlGrpSMS.MaximumSize");
            this.uiPnlGrpSMS.MinimumSize = (Size)resources.GetObject("uiPnlGrpSMS.MinimumSize");
            this.uiPnlGrpSMS.Name = "uiPnlGrpSMS";
            this.uiPnlGrpSMS.RightToLeft = (RightToLeft)resources.GetObject("uiPnlGrpSMS.RightToLeft");
            this.uiPnlGrpSMS.Size = (Size)resources.GetObject("uiPnlGrpSMS.Size");
            this.uiPnlGrpSMS.TabIndex = (int)resources.GetObject("uiPnlGrpSMS.TabIndex");
            this.uiPnlGrpSMS.Text = resources.GetString("uiPnlGrpSMS.Text");
            this.uiPnlGrpSMS.Visible = (bool)resources.GetObject("uiPnlGrpSMS.Visible");
            // 
            // uiPnlGrpSMSContainer
            // 
            this.uiPnlGrpSMSContainer.AccessibleDescription = resources.GetString("uiPnlGrpSMSContainer.AccessibleDescription");
            this.uiPnlGrpSMSContainer.AccessibleName = resources.GetString("uiPnlGrpSMSContainer.AccessibleName");
            this.uiPnlGrpSMSContainer.ActiveControl = null;
            this.uiPnlGrpSMSContainer.Anchor = (AnchorStyles)resources.GetObject("uiPnlGrpSMSContainer.Anchor");
            this.uiPnlGrpSMSContainer.AutoScroll = (bool)resources.GetObject("uiPnlGrpSMSContainer.AutoScroll");
            this.uiPnlGrpSMSContainer.AutoScrollMargin = (Size)resources.GetObject("uiPnlGrpSMSContainer.AutoScrollMargin");
            this.uiPnlGrpSMSContainer.AutoScrollMinSize = (Size)resources.GetObject("uiPnlGrpSMSContainer.AutoScrollMinSize");
            this.uiPnlGrpSMSContainer.BackgroundImage = (Image)resources.GetObject("uiPnlGrpSMSContainer.BackgroundImage");
            this.uiPnlGrpSMSContainer.Controls.Add(this.chkCreatePictureSMS);
            this.uiPnlGrpSMSContainer.Controls.Add(this.grpPicture);
            this.uiPnlGrpSMSContainer.Controls.Add(this.chkUni);
            this.uiPnlGrpSMSContainer.Controls.Add(this.lblSelGroup);
            this.uiPnlGrpSMSContainer.Controls.Add(this.btnGroups);
            this.uiPnlGrpSMSContainer.Controls.Add(this.chkContacts);
            this.uiPnlGrpSMSContainer.Controls.Add(this.chkSpeedSend);
            this.uiPnlGrpSMSContainer.Controls.Add(this.grpsignature);
            this.uiPnlGrpSMSContainer.Controls.Add(this.grpGreetings);
            this.uiPnlGrpSMSContainer.Controls.Add(this.chkSignature);
            this.uiPnlGrpSMSContainer.Controls.Add(this.chkGreetings);
            this.uiPnlGrpSMSContainer.Controls.Add(this.lblLength);
            this.uiPnlGrpSMSContainer.Controls.Add(this.btnSend);
            this.uiPnlGrpSMSContainer.Controls.Add(this.btnCancel);
            this.uiPnlGrpSMSContainer.Controls.Add(this.label1);
            this.uiPnlGrpSMSContainer.Controls.Add(this.cmbMsgType);
            this.uiPnlGrpSMSContainer.Controls.Add(this.lblMsgType);
            this.uiPnlGrpSMSContainer.Controls.Add(this.lblGroup);
            this.uiPnlGrpSMSContainer.Controls.Add(this.txtMessage);
            this.uiPnlGrpSMSContainer.Controls.Add(this.txtFrom);
            this.uiPnlGrpSMSContainer.Controls.Add(this.lblFrom);
            this.uiPnlGrpSMSContainer.Controls.Add(this.btnSchedule);
            this.uiPnlGrpSMSContainer.Dock = (DockStyle)resources.GetObject("uiPnlGrpSMSContainer.Dock");
            this.uiPnlGrpSMSContainer.Enabled = (bool)resources.GetObject("uiPnlGrpSMSContainer.Enabled");
            this.uiPnlGrpSMSContainer.Font = (System.Drawing.Font)resources.GetObject("uiPnlGrpSMSContainer.Font");
            this.uiPnlGrpSMSContainer.ImeMode = (ImeMode)resources.GetObject("uiPnlGrpSMSContainer.ImeMode");
            this.uiPnlGrpSMSContainer.Location = (Point)resources.GetObject("uiPnlGrpSMSContainer.Location");
            this.uiPnlGrpSMSContainer.Name = "uiPnlGrpSMSContainer";
            this.uiPnlGrpSMSContainer.RightToLeft = (RightToLeft)resources.GetObject("uiPnlGrpSMSContainer.RightToLeft");
            this.uiPnlGrpSMSContainer.Size = (Size)resources.GetObject("uiPnlGrpSMSContainer.Size");
            this.uiPnlGrpSMSContainer.TabIndex = (int)resources.GetObject("uiPnlGrpSMSContainer.TabIndex");
            this.uiPnlGrpSMSContainer.Text = resources.GetString("uiPnlGrpSMSContainer.Text");
            this.uiPnlGrpSMSContainer.Visible = (bool)resources.GetObject("uiPnlGrpSMSContainer.Visible");
            this.uiPnlGrpSMSContainer.Click += new EventHandler(this.uiPnlGrpSMSContainer_Click);
            // 
            // chkCreatePictureSMS
            // 
            this.chkCreatePictureSMS.AccessibleDescription = resources.GetString("chkCreatePictureSMS.AccessibleDescription");
            this.chkCreatePictureSMS.AccessibleName = resources.GetString("chkCreatePictureSMS.AccessibleName");
            this.chkCreatePictureSMS.Anchor = (AnchorStyles)resources.GetObject("chkCreatePictureSMS.Anchor");
            this.chkCreatePictureSMS.Appearance = (Appearance)resources.GetObject("chkCreatePictureSMS.Appearance");
            this.chkCreatePictureSMS.BackgroundImage = (Image)resources.GetObject("chkCreatePictureSMS.BackgroundImage");
            this.chkCreatePictureSMS.CheckAlign = (ContentAlignment)resources.GetObject("chkCreatePictureSMS.CheckAlign");
            this.chkCreatePictureSMS.Dock = (DockStyle)resources.GetObject("chkCreatePictureSMS.Dock");
            this.chkCreatePictureSMS.Enabled = (bool)resources.GetObject("chkCreatePictureSMS.Enabled");
            this.chkCreatePictureSMS.FlatStyle = (FlatStyle)resources.GetObject("chkCreatePictureSMS.FlatStyle");
            this.chkCreatePictureSMS.Font = (System.Drawing.Font)resources.GetObject("chkCreatePictureSMS.Font");
            this.chkCreatePictureSMS.ForeColor = Color.Navy;
            this.chkCreatePictureSMS.Image = (Image)resources.GetObject("chkCreatePictureSMS.Image");
            this.chkCreatePictureSMS.ImageAlign = (ContentAlignment)resources.GetObject("chkCreatePictureSMS.ImageAlign");
            this.chkCreatePictureSMS.ImageIndex = (int)resources.GetObject("chkCreatePictureSMS.ImageIndex");
            this.chkCreatePictureSMS.ImeMode = (ImeMode)resources.GetObject("chkCreatePictureSMS.ImeMode");
            this.chkCreatePictureSMS.Location = (Point)resources.GetObject("chkCreatePictureSMS.Location");
            this.chkCreatePictureSMS.Name = "chkCreatePictureSMS";
            this.chkCreatePictureSMS.RightToLeft = (RightToLeft)resources.GetObject("chkCreatePictureSMS.RightToLeft");
            this.chkCreatePictureSMS.Size = (Size)resources.GetObject("chkCreatePictureSMS.Size");
            this.chkCreatePictureSMS.TabIndex = (int)resources.GetObject("chkCreatePictureSMS.TabIndex");
            this.chkCreatePictureSMS.Text = resources.GetString("chkCreatePictureSMS.Text");
            this.chkCreatePictureSMS.TextAlign = (ContentAlignment)resources.GetObject("chkCreatePictureSMS.TextAlign");
            this.chkCreatePictureSMS.Visible = (bool)resources.GetObject("chkCreatePictureSMS.Visible");
            this.chkCreatePictureSMS.CheckStateChanged += new EventHandler(this.chkCreatePictureSMS_CheckStateChanged);
            this.chkCreatePictureSMS.CheckedChanged += new EventHandler(this.chkCreatePictureSMS_CheckedChanged);
            // 
            // grpPicture
            // 
            this.grpPicture.AccessibleDescription = resources.GetString("grpPicture.AccessibleDescription");
            this.grpPicture.AccessibleName = resources.GetString("grpPicture.AccessibleName");
            this.grpPicture.Anchor = (AnchorStyles)resources.GetObject("grpPicture.Anchor");
            this.grpPicture.BackgroundImage = (Image)resources.GetObject("grpPicture.BackgroundImage");
            this.grpPicture.Controls.Add(this.btnInsertPicture);
            this.grpPicture.Controls.Add(this.SMSPicture);
            this.grpPicture.Dock = (DockStyle)resources.GetObject("grpPicture.Dock");
            this.grpPicture.Enabled = (bool)resources.GetObject("grpPicture.Enabled");
            this.grpPicture.Font = (System.Drawing.Font)resources.GetObject("grpPicture.Font");
            this.grpPicture.ImeMode = (ImeMode)resources.GetObject("grpPicture.ImeMode");
            this.grpPicture.Location = (Point)resources.GetObject("grpPicture.Location");
            this.grpPicture.Name = "grpPicture";
            this.grpPicture.RightToLeft = (RightToLeft)resources.GetObject("grpPicture.RightToLeft");
            this.grpPicture.Size = (Size)resources.GetObject("grpPicture.Size");
            this.grpPicture.TabIndex = (int)resources.GetObject("grpPicture.TabIndex");
            this.grpPicture.TabStop = false;
            this.grpPicture.Text = resources.GetString("grpPicture.Text");
            this.grpPicture.Visible = (bool)resources.GetObject("grpPicture.Visible");
            // 
            // btnInsertPicture
            // 
            this.btnInsertPicture.AccessibleDescription = resources.GetString("btnInsertPicture.AccessibleDescription");
            this.btnInsertPicture.AccessibleName = resources.GetString("btnInsertPicture.AccessibleName");
            this.btnInsertPicture.Anchor = (AnchorStyles)resources.GetObject("btnInsertPicture.Anchor");
            this.btnInsertPicture.BackColor = Color.Lavender;
            this.btnInsertPicture.BackgroundImage = (Image)resources.GetObject("btnInsertPicture.BackgroundImage");
            this.btnInsertPicture.Dock = (DockStyle)resources.GetObject("btnInsertPicture.Dock");
            this.btnInsertPicture.Enabled = (bool)resources.GetObject("btnInsertPicture.Enabled");
            this.btnInsertPicture.FlatStyle = (FlatStyle)resources.GetObject("btnInsertPicture.FlatStyle");
            this.btnInsertPicture.Font = (System.Drawing.Font)resources.GetObject("btnInsertPicture.Font");
            this.btnInsertPicture.Image = (Image)resources.GetObject("btnInsertPicture.Image");
            this.btnInsertPicture.ImageAlign = (ContentAlignment)resources.GetObject("btnInsertPicture.ImageAlign");
            this.btnInsertPicture.ImageIndex = (int)resources.GetObject("btnInsertPicture.ImageIndex");
            this.btnInsertPicture.ImeMode = (ImeMode)resources.GetObject("btnInsertPicture.ImeMode");
            this.btnInsertPicture.Location = (Point)resources.GetObject("btnInsertPicture.Location");
            this.btnInsertPicture.Name = "btnInsertPicture";
            this.btnInsertPicture.RightToLeft = (RightToLeft)resources.GetObject("btnInsertPicture.RightToLeft");
            this.btnInsertPicture.Size = (Size)resources.GetObject("btnInsertPicture.Size");
            this.btnInsertPicture.TabIndex = (int)resources.GetObject("btnInsertPicture.TabIndex");
            this.btnInsertPicture.Text = resources.GetString("btnInsertPicture.Text");
            this.btnInsertPicture.TextAlign = (ContentAlignment)resources.GetObject("btnInsertPicture.TextAlign");
            this.btnInsertPicture.Visible = (bool)resources.GetObject("btnInsertPicture.Visible");
            this.btnInsertPicture.Click += new EventHandler(this.btnInsertPicture_Click);
            // 
            // SMSPicture
            // 
            this.SMSPicture.AccessibleDescription = resources.GetString("SMSPicture.AccessibleDescription");
            this.SMSPicture.AccessibleName = resources.GetString("SMSPicture.AccessibleName");
            this.SMSPicture.Anchor = (AnchorStyles)resources.GetObject("SMSPicture.Anchor");
            this.SMSPicture.BackColor = SystemColors.Control;
            this.SMSPicture.BackgroundImage = (Image)resources.GetObject("SMSPicture.BackgroundImage");
            this.SMSPicture.Dock = (DockStyle)resources.GetObject("SMSPicture.Dock");
            this.SMSPicture.Enabled = (bool)resources.GetObject("SMSPicture.Enabled");
            this.SMSPicture.Font = (System.Drawing.Font)resources.GetObject("SMSPicture.Font");
            this.SMSPicture.Image = (Image)resources.GetObject("SMSPicture.Image");
            this.SMSPicture.ImeMode = (ImeMode)resources.GetObject("SMSPicture.ImeMode");
            this.SMSPicture.Location = (Point)resources.GetObject("SMSPicture.Location");
            this.SMSPicture.Name = "SMSPicture";
            this.SMSPicture.RightToLeft = (RightToLeft)resources.GetObject("SMSPicture.RightToLeft");
            this.SMSPicture.Size = (Size)resources.GetObject("SMSPicture.Size");
            this.SMSPicture.SizeMode = (PictureBoxSizeMode)resources.GetObject("SMSPicture.SizeMode");
            this.SMSPicture.TabIndex = (int)resources.GetObject("SMSPicture.TabIndex");
            this.SMSPicture.TabStop = false;
            this.SMSPicture.Text = resources.GetString("SMSPicture.Text");
            this.SMSPicture.Visible = (bool)resources.GetObject("SMSPicture.Visible");
            // 
            // chkUni
            // 
            this.chkUni.AccessibleDescription = resources.GetString("chkUni.AccessibleDescription");
            this.chkUni.AccessibleName = resources.GetString("chkUni.AccessibleName");
            this.chkUni.Anchor = (AnchorStyles)resources.GetObject("chkUni.Anchor");
            this.chkUni.Appearance = (Appearance)resources.GetObject("chkUni.Appearance");
            this.chkUni.BackgroundImage = (Image)resources.GetObject("chkUni.BackgroundImage");
            this.chkUni.CheckAlign = (ContentAlignment)resources.GetObject("chkUni.CheckAlign");
            this.chkUni.Dock = (DockStyle)resources.GetObject("chkUni.Dock");
            this.chkUni.Enabled = (bool)resources.GetObject("chkUni.Enabled");
            this.chkUni.FlatStyle = (FlatStyle)resources.GetObject("chkUni.FlatStyle");
            this.chkUni.Font = (System.Drawing.Font)resources.GetObject("chkUni.Font");
            this.chkUni.ForeColor = Color.Navy;
            this.chkUni.Image = (Image)resources.GetObject("chkUni.Image");
            this.chkUni.ImageAlign = (ContentAlignment)resources.GetObject("chkUni.ImageAlign");
            this.chkUni.ImageIndex = (int)resources.GetObject("chkUni.ImageIndex");
            this.chkUni.ImeMode = (ImeMode)resources.GetObject("chkUni.ImeMode");
            this.chkUni.Location = (Point)resources.GetObject("chkUni.Location");
            this.chkUni.Name = "chkUni";
            this.chkUni.RightToLeft = (RightToLeft)resources.GetObject("chkUni.RightToLeft");
            this.chkUni.Size = (Size)resources.GetObject("chkUni.Size");
            this.chkUni.TabIndex = (int)resources.GetObject("chkUni.TabIndex");
            this.chkUni.Text = resources.GetString("chkUni.Text");
            this.chkUni.TextAlign = (ContentAlignment)resources.GetObject("chkUni.TextAlign");
            this.chkUni.Visible = (bool)resources.GetObject("chkUni.Visible");
            this.chkUni.CheckedChanged += new EventHandler(this.chkUni_CheckedChanged);
            // 
            // lblSelGroup
            // 
            this.lblSelGroup.AccessibleDescription = resources.GetString("lblSelGroup.AccessibleDescription");
            this.lblSelGroup.AccessibleName = resources.GetString("lblSelGroup.AccessibleName");
            this.lblSelGroup.Anchor = (AnchorStyles)resources.GetObject("lblSelGroup.Anchor");
            this.lblSelGroup.AutoSize = (bool)resources.GetObject("lblSelGroup.AutoSize");
            this.lblSelGroup.BackColor = SystemColors.ActiveCaptionText;
            this.lblSelGroup.BorderStyle = BorderStyle.FixedSingle;
            this.lblSelGroup.Dock = (DockStyle)resources.GetObject("lblSelGroup.Dock");
            this.lblSelGroup.Enabled = (bool)resources.GetObject("lblSelGroup.Enabled");
            this.lblSelGroup.Font = (System.Drawing.Font)resources.GetObject("lblSelGroup.Font");
            this.lblSelGroup.Image = (Image)resources.GetObject("lblSelGroup.Image");
            this.lblSelGroup.ImageAlign = (ContentAlignment)resources.GetObject("lblSelGroup.ImageAlign");
            this.lblSelGroup.ImageIndex = (int)resources.GetObject("lblSelGroup.ImageIndex");
            this.lblSelGroup.ImeMode = (ImeMode)resources.GetObject("lblSelGroup.ImeMode");
            this.lblSelGroup.Location = (Point)resources.GetObject("lblSelGroup.Location");
            this.lblSelGroup.Name = "lblSelGroup";
            this.lblSelGroup.RightToLeft = (RightToLeft)resources.GetObject("lblSelGroup.RightToLeft");
            this.lblSelGroup.Size = (Size)resources.GetObject("lblSelGroup.Size");
            this.lblSelGroup.TabIndex = (int)resources.GetObject("lblSelGroup.TabIndex");
            this.lblSelGroup.Text = resources.GetString("lblSelGroup.Text");
            this.lblSelGroup.TextAlign = (ContentAlignment)resources.GetObject("lblSelGroup.TextAlign");
            this.lblSelGroup.Visible = (bool)resources.GetObject("lblSelGroup.Visible");
            // 
            // btnGroups
            // 
            this.btnGroups.AccessibleDescription = resources.GetString("btnGroups.AccessibleDescription");
            this.btnGroups.AccessibleName = resources.GetString("btnGroups.AccessibleName");
            this.btnGroups.Anchor = (AnchorStyles)resources.GetObject("btnGroups.Anchor");
            this.btnGroups.BackgroundImage = (Image)resources.GetObject("btnGroups.BackgroundImage");
            this.btnGroups.Dock = (DockStyle)resources.GetObject("btnGroups.Dock");
            this.btnGroups.Enabled = (bool)resources.GetObject("btnGroups.Enabled");
            this.btnGroups.FlatStyle = (FlatStyle)resources.GetObject("btnGroups.FlatStyle");
            this.btnGroups.Font = (System.Drawing.Font)resources.GetObject("btnGroups.Font");
            this.btnGroups.Image = (Image)resources.GetObject("btnGroups.Image");
            this.btnGroups.ImageAlign = (ContentAlignment)resources.GetObject("btnGroups.ImageAlign");
            this.btnGroups.ImageIndex = (int)resources.GetObject("btnGroups.ImageIndex");
            this.btnGroups.ImeMode = (ImeMode)resources.GetObject("btnGroups.ImeMode");
            this.btnGroups.Location = (Point)resources.GetObject("btnGroups.Location");
            this.btnGroups.Name = "btnGroups";
            this.btnGroups.RightToLeft = (RightToLeft)resources.GetObject("btnGroups.RightToLeft");
            this.btnGroups.Size = (Size)resources.GetObject("btnGroups.Size");
            this.btnGroups.TabIndex = (int)resources.GetObject("btnGroups.TabIndex");
            this.btnGroups.Text = resources.GetString("btnGroups.Text");
            this.btnGroups.TextAlign = (ContentAlignment)resources.GetObject("btnGroups.TextAlign");
            this.btnGroups.Visible = (bool)resources.GetObject("btnGroups.Visible");
            this.btnGroups.Click += new EventHandler(this.btnGroups_Click);
            // 
            // chkContacts
            // 
            this.chkContacts.AccessibleDescription = resources.GetString("chkContacts.AccessibleDescription");
            this.chkContacts.AccessibleName = resources.GetString("chkContacts.AccessibleName");
            this.chkContacts.Anchor = (AnchorStyles)resources.GetObject("chkContacts.Anchor");
            this.chkContacts.Appearance = (Appearance)resources.GetObject("chkContacts.Appearance");
            this.chkContacts.BackgroundImage = (Image)resources.GetObject("chkContacts.BackgroundImage");
            this.chkContacts.CheckAlign = (ContentAlignment)resources.GetObject("chkContacts.CheckAlign");
            this.chkContacts.Dock = (DockStyle)resources.GetObject("chkContacts.Dock");
            this.chkContacts.Enabled = (bool)resources.GetObject("chkContacts.Enabled");
            this.chkContacts.FlatStyle = (FlatStyle)resources.GetObject("chkContacts.FlatStyle");
            this.chkContacts.Font = (System.Drawing.Font)resources.GetObject("chkContacts.Font");
            this.chkContacts.ForeColor = Color.Navy;
            this.chkContacts.Image = (Image)resources.GetObject("chkContacts.Image");
            this.chkContacts.ImageAlign = (ContentAlignment)resources.GetObject("chkContacts.ImageAlign");
            this.chkContacts.ImageIndex = (int)resources.GetObject("chkContacts.ImageIndex");
            this.chkContacts.ImeMode = (ImeMode)resources.GetObject("chkContacts.ImeMode");
            this.chkContacts.Location = (Point)resources.GetObject("chkContacts.Location");
            this.chkContacts.Name = "chkContacts";
            this.chkContacts.RightToLeft = (RightToLeft)resources.GetObject("chkContacts.RightToLeft");
            this.chkContacts.Size = (Size)resources.GetObject("chkContacts.Size");
            this.chkContacts.TabIndex = (int)resources.GetObject("chkContacts.TabIndex");
            this.chkContacts.Text = resources.GetString("chkContacts.Text");
            this.chkContacts.TextAlign = (ContentAlignment)resources.GetObject("chkContacts.TextAlign");
            this.chkContacts.Visible = (bool)resources.GetObject("chkContacts.Visible");
            // 
            // chkSpeedSend
            // 
            this.chkSpeedSend.AccessibleDescription = resources.GetString("chkSpeedSend.AccessibleDescription");
            this.chkSpeedSend.AccessibleName = resources.GetString("chkSpeedSend.AccessibleName");
            this.chkSpeedSend.Anchor = (AnchorStyles)resources.GetObject("chkSpeedSend.Anchor");
            this.chkSpeedSend.Appearance = (Appearance)resources.GetObject("chkSpeedSend.Appearance");
            this.chkSpeedSend.BackgroundImage = (Image)resources.GetObject("chkSpeedSend.BackgroundImage");
            this.chkSpeedSend.CheckAlign = (ContentAlignment)resources.GetObject("chkSpeedSend.CheckAlign");
            this.chkSpeedSend.Dock = (DockStyle)resources.GetObject("chkSpeedSend.Dock");
            this.chkSpeedSend.Enabled = (bool)resources.GetObject("chkSpeedSend.Enabled");
            this.chkSpeedSend.FlatStyle = (FlatStyle)resources.GetObject("chkSpeedSend.FlatStyle");
            this.chkSpeedSend.Font = (System.Drawing.Font)resources.GetObject("chkSpeedSend.Font");
            this.chkSpeedSend.ForeColor = Color.Navy;
            this.chkSpeedSend.Image = (Image)resources.GetObject("chkSpeedSend.Image");
            this.chkSpeedSend.ImageAlign = (ContentAlignment)resources.GetObject("chkSpeedSend.ImageAlign");
            this.chkSpeedSend.ImageIndex = (int)resources.GetObject("chkSpeedSend.ImageIndex");
            this.chkSpeedSend.ImeMode = (ImeMode)resources.GetObject("chkSpeedSend.ImeMode");
            this.chkSpeedSend.Location = (Point)resources.GetObject("chkSpeedSend.Location");
            this.chkSpeedSend.Name = "chkSpeedSend";
            this.chkSpeedSend.RightToLeft = (RightToLeft)resources.GetObject("chkSpeedSend.RightToLeft");
            this.chkSpeedSend.Size = (Size)resources.GetObject("chkSpeedSend.Size");
            this.chkSpeedSend.TabIndex = (int)resources.GetObject("chkSpeedSend.TabIndex");
            this.chkSpeedSend.Text = resources.GetString("chkSpeedSend.Text");
            this.chkSpeedSend.TextAlign = (ContentAlignment)resources.GetObject("chkSpeedSend.TextAlign");
            this.chkSpeedSend.Visible = (bool)resources.GetObject("chkSpeedSend.Visible");
            // 
            // grpsignature
            // 
            this.grpsignature.AccessibleDescription = resources.GetString("grpsignature.AccessibleDescription");
            this.grpsignature.AccessibleName = resources.GetString("grpsignature.AccessibleName");
            this.grpsignature.Anchor = (AnchorStyles)resources.GetObject("grpsignature.Anchor");
            this.grpsignature.BackgroundImage = (Image)resources.GetObject("grpsignature.BackgroundImage");
            this.grpsignature.Controls.Add(this.txtName);
            this.grpsignature.Controls.Add(this.cmbSignature);
            this.grpsignature.Dock = (DockStyle)resources.GetObject("grpsignature.Dock");
            this.grpsignature.Enabled = (bool)resources.GetObject("grpsignature.Enabled");
            this.grpsignature.Font = (System.Drawing.Font)resources.GetObject("grpsignature.Font");
            this.grpsignature.ImeMode = (ImeMode)resources.GetObject("grpsignature.ImeMode");
            this.grpsignature.Location = (Point)resources.GetObject("grpsignature.Location");
            this.grpsignature.Name = "grpsignature";
            this.grpsignature.RightToLeft = (RightToLeft)resources.GetObject("grpsignature.RightToLeft");
            this.grpsignature.Size = (Size)resources.GetObject("grpsignature.Size");
            this.grpsignature.TabIndex = (int)resources.GetObject("grpsignature.TabIndex");
            this.grpsignature.TabStop = false;
            this.grpsignature.Text = resources.GetString("grpsignature.Text");
            this.grpsignature.Visible = (bool)resources.GetObject("grpsignature.Visible");
            // 
            // txtName
            // 
            this.txtName.AccessibleDescription = resources.GetString("txtName.AccessibleDescription");
            this.txtName.AccessibleName = resources.GetString("txtName.AccessibleName");
            this.txtName.Anchor = (AnchorStyles)resources.GetObject("txtName.Anchor");
            this.txtName.AutoSize = (bool)resources.GetObject("txtName.AutoSize");
            this.txtName.BackgroundImage = (Image)resources.GetObject("txtName.BackgroundImage");
            this.txtName.BorderStyle = BorderStyle.FixedSingle;
            this.txtName.Dock = (DockStyle)resources.GetObject("txtName.Dock");
            this.txtName.Enabled = (bool)resources.GetObject("txtName.Enabled");
            this.txtName.Font = (System.Drawing.Font)resources.GetObject("txtName.Font");
            this.txtName.ImeMode = (ImeMode)resources.GetObject("txtName.ImeMode");
            this.txtName.Location = (Point)resources.GetObject("txtName.Location");
            this.txtName.MaxLength = (int)resources.GetObject("txtName.MaxLength");
            this.txtName.Multiline = (bool)resources.GetObject("txtName.Multiline");
            this.txtName.Name = "txtName";
            this.txtName.PasswordChar = (char)resources.GetObject("txtName.PasswordChar");
            this.txtName.RightToLeft = (RightToLeft)resources.GetObject("txtName.RightToLeft");
            this.txtName.ScrollBars = (ScrollBars)resources.GetObject("txtName.ScrollBars");
            this.txtName.Size = (Size)resources.GetObject("txtName.Size");
            this.txtName.TabIndex = (int)resources.GetObject("txtName.TabIndex");
            this.txtName.Text = resources.GetString("txtName.Text");
            this.txtName.TextAlign = (HorizontalAlignment)resources.GetObject("txtName.TextAlign");
            this.txtName.Visible = (bool)resources.GetObject("txtName.Visible");
            this.txtName.WordWrap = (bool)resources.GetObject("txtName.WordWrap");
            this.txtName.KeyPress += new KeyPressEventHandler(this.txtName_KeyPress);
            this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);
            // 
            // cmbSignature
            // 
            this.cmbSignature.AccessibleDescription = resources.GetString("cmbSignature.AccessibleDescription");
            this.cmbSignature.AccessibleName = resources.GetString("cmbSignature.AccessibleName");
            this.cmbSignature.Anchor = (AnchorStyles)resources.GetObject("cmbSignature.Anchor");
            this.cmbSignature.BackgroundImage = (Image)resources.GetObject("cmbSignature.BackgroundImage");
            this.cmbSignature.Dock = (DockStyle)resources.GetObject("cmbSignature.Dock");
            this.cmbSignature.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSignature.Enabled = (bool)resources.GetObject("cmbSignature.Enabled");
            this.cmbSignature.Font = (System.Drawing.Font)resources.GetObject("cmbSignature.Font");
            this.cmbSignature.ImeMode = (ImeMode)resources.GetObject("cmbSignature.ImeMode");
            this.cmbSignature.IntegralHeight = (bool)resources.GetObject("cmbSignature.IntegralHeight");
            this.cmbSignature.ItemHeight = (int)resources.GetObject("cmbSignature.ItemHeight");
            this.cmbSignature.Items.AddRange(new object[] {
                resources.GetString("cmbSignature.Items")});
            this.cmbSignature.Location = (Point)resources.GetObject("cmbSignature.Location");
            this.cmbSignature.MaxDropDownItems = (int)resources.GetObject("cmbSignature.MaxDropDownItems");
            this.cmbSignature.MaxLength = (int)resources.GetObject("cmbSignature.MaxLength");
            this.cmbSignature.Name = "cmbSignature";
            this.cmbSignature.RightToLeft = (RightToLeft)resources.GetObject("cmbSignature.RightToLeft");
            this.cmbSignature.Size = (Size)resources.GetObject("cmbSignature.Size");
            this.cmbSignature.TabIndex = (int)resources.GetObject("cmbSignature.TabIndex");
            this.cmbSignature.Text = resources.GetString("cmbSignature.Text");
            this.cmbSignature.Visible = (bool)resources.GetObject("cmbSignature.Visible");
            this.cmbSignature.Validating += new CancelEventHandler(this.cmbSignature_Validating);
            this.cmbSignature.Click += new EventHandler(this.cmbSignature_Click);
            this.cmbSignature.SelectedIndexChanged += new EventHandler(this.cmbSignature_SelectedIndexChanged);
            // 
            // grpGreetings
            // 
            this.grpGreetings.AccessibleDescription = resources.GetString("grpGreetings.AccessibleDescription");
            this.grpGreetings.AccessibleName = resources.GetString("grpGreetings.AccessibleName");
            this.grpGreetings.Anchor = (AnchorStyles)resources.GetObject("grpGreetings.Anchor");
            this.grpGreetings.BackgroundImage = (Image)resources.GetObject("grpGreetings.BackgroundImage");
            this.grpGreetings.Controls.Add(this.cmbName);
            this.grpGreetings.Controls.Add(this.cmbDear);
            this.grpGreetings.Dock = (DockStyle)resources.GetObject("grpGreetings.Dock");
            this.grpGreetings.Enabled = (bool)resources.GetObject("grpGreetings.Enabled");
            this.grpGreetings.Font = (System.Drawing.Font)resources.GetObject("grpGreetings.Font");
            this.grpGreetings.ImeMode = (ImeMode)resources.GetObject("grpGreetings.ImeMode");
            this.grpGreetings.Location = (Point)resources.GetObject("grpGreetings.Location");
            this.grpGreetings.Name = "grpGreetings";
            this.grpGreetings.RightToLeft = (RightToLeft)resources.GetObject("grpGreetings.RightToLeft");
            this.grpGreetings.Size = (Size)resources.GetObject("grpGreetings.Size");
            this.grpGreetings.TabIndex = (int)resources.GetObject("grpGreetings.TabIndex");
            this.grpGreetings.TabStop = false;
            this.grpGreetings.Text = resources.GetString("grpGreetings.Text");
            this.grpGreetings.Visible = (bool)resources.GetObject("grpGreetings.Visible");
            // 
            // cmbName
            // 
            this.cmbName.AccessibleDescription = resources.GetString("cmbName.AccessibleDescription");
            this.cmbName.AccessibleName = resources.GetString("cmbName.AccessibleName");
            this.cmbName.Anchor = (AnchorStyles)resources.GetObject("cmbName.Anchor");
            this.cmbName.BackgroundImage = (Image)resources.GetObject("cmbName.BackgroundImage");
            this.cmbName.Dock = (DockStyle)resources.GetObject("cmbName.Dock");
            this.cmbName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbName.Enabled = (bool)resources.GetObject("cmbName.Enabled");
            this.cmbName.Font = (System.Drawing.Font)resources.GetObject("cmbName.Font");
            this.cmbName.ImeMode = (ImeMode)resources.GetObject("cmbName.ImeMode");
            this.cmbName.IntegralHeight = (bool)resources.GetObject("cmbName.IntegralHeight");
            this.cmbName.ItemHeight = (int)resources.GetObject("cmbName.ItemHeight");
            this.cmbName.Items.AddRange(new object[] {
                resources.GetString("cmbName.Items"),
                resources.GetString("cmbName.Items1")});
            this.cmbName.Location = (Point)resources.GetObject("cmbName.Location");
            this.cmbName.MaxDropDownItems = (int)resources.GetObject("cmbName.MaxDropDownItems");
            this.cmbName.MaxLength = (int)resources.GetObject("cmbName.MaxLength");
            this.cmbName.Name = "cmbName";
            this.cmbName.RightToLeft = (RightToLeft)resources.GetObject("cmbName.RightToLeft");
            this.cmbName.Size = (Size)resources.GetObject("cmbName.Size");
            this.cmbName.TabIndex = (int)resources.GetObject("cmbName.TabIndex");
            this.cmbName.Text = resources.GetString("cmbName.Text");
            this.cmbName.Visible = (bool)resources.GetObject("cmbName.Visible");
            this.cmbName.SelectedIndexChanged += new EventHandler(this.cmbName_SelectedIndexChanged);
            // 
            // cmbDear
            // 
            this.cmbDear.AccessibleDescription = resources.GetString("cmbDear.AccessibleDescription");
            this.cmbDear.AccessibleName = resources.GetString("cmbDear.AccessibleName");
            this.cmbDear.Anchor = (AnchorStyles)resources.GetObject("cmbDear.Anchor");
            this.cmbDear.BackgroundImage = (Image)resources.GetObject("cmbDear.BackgroundImage");
            this.cmbDear.Dock = (DockStyle)resources.GetObject("cmbDear.Dock");
            this.cmbDear.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDear.Enabled = (bool)resources.GetObject("cmbDear.Enabled");
            this.cmbDear.Font = (System.Drawing.Font)resources.GetObject("cmbDear.Font");
            this.cmbDear.ImeMode = (ImeMode)resources.GetObject("cmbDear.ImeMode");
            this.cmbDear.IntegralHeight = (bool)resources.GetObject("cmbDear.IntegralHeight");
            this.cmbDear.ItemHeight = (int)resources.GetObject("cmbDear.ItemHeight");
            this.cmbDear.Items.AddRange(new object[] {
                resources.GetString("cmbDear.Items")});
            this.cmbDear.Location = (Point)resources.GetObject("cmbDear.Location");
            this.cmbDear.MaxDropDownItems = (int)resources.GetObject("cmbDear.MaxDropDownItems");
            this.cmbDear.MaxLength = (int)resources.GetObject("cmbDear.MaxLength");
            this.cmbDear.Name = "cmbDear";
            this.cmbDear.RightToLeft = (RightToLeft)resources.GetObject("cmbDear.RightToLeft");
            this.cmbDear.Size = (Size)resources.GetObject("cmbDear.Size");
            this.cmbDear.TabIndex = (int)resources.GetObject("cmbDear.TabIndex");
            this.cmbDear.Text = resources.GetString("cmbDear.Text");
            this.cmbDear.Visible = (bool)resources.GetObject("cmbDear.Visible");
            this.cmbDear.SelectedIndexChanged += new EventHandler(this.cmbDear_SelectedIndexChanged);
            // 
            // chkSignature
            // 
            this.chkSignature.AccessibleDescription = resources.GetString("chkSignature.AccessibleDescription");
            this.chkSignature.AccessibleName = resources.GetString("chkSignature.AccessibleName");
            this.chkSignature.Anchor = (AnchorStyles)resources.GetObject("chkSignature.Anchor");
            this.chkSignature.Appearance = (Appearance)resources.GetObject("chkSignature.Appearance");
            this.chkSignature.BackgroundImage = (Image)resources.GetObject("chkSignature.BackgroundImage");
            this.chkSignature.CheckAlign = (ContentAlignment)resources.GetObject("chkSignature.CheckAlign");
            this.chkSignature.Dock = (DockStyle)resources.GetObject("chkSignature.Dock");
            this.chkSignature.Enabled = (bool)resources.GetObject("chkSignature.Enabled");
            this.chkSignature.FlatStyle = (FlatStyle)resources.GetObject("chkSignature.FlatStyle");
            this.chkSignature.Font = (System.Drawing.Font)resources.GetObject("chkSignature.Font");
            this.chkSignature.ForeColor = Color.Navy;
            this.chkSignature.Image = (Image)resources.GetObject("chkSignature.Image");
            this.chkSignature.ImageAlign = (ContentAlignment)resources.GetObject("chkSignature.ImageAlign");
            this.chkSignature.ImageIndex = (int)resources.GetObject("chkSignature.ImageIndex");
            this.chkSignature.ImeMode = (ImeMode)resources.GetObject("chkSignature.ImeMode");
            this.chkSignature.Location = (Point)resources.GetObject("chkSignature.Location");
            this.chkSignature.Name = "chkSignature";
            this.chkSignature.RightToLeft = (RightToLeft)resources.GetObject("chkSignature.RightToLeft");
            this.chkSignature.Size = (Size)resources.GetObject("chkSignature.Size");
            this.chkSignature.TabIndex = (int)resources.GetObject("chkSignature.TabIndex");
            this.chkSignature.Text = resources.GetString("chkSignature.Text");
            this.chkSignature.TextAlign = (ContentAlignment)resources.GetObject("chkSignature.TextAlign");
            this.chkSignature.Visible = (bool)resources.GetObject("chkSignature.Visible");
            this.chkSignature.MouseDown += new MouseEventHandler(this.chkSignature_MouseDown);
            this.chkSignature.CheckedChanged += new EventHandler(this.chkSignature_CheckedChanged);
            // 
            // chkGreetings
            // 
            this.chkGreetings.AccessibleDescription = resources.GetString("chkGreetings.AccessibleDescription");
            this.chkGreetings.AccessibleName = resources.GetString("chkGreetings.AccessibleName");
            this.chkGreetings.Anchor = (AnchorStyles)resources.GetObject("chkGreetings.Anchor");
            this.chkGreetings.Appearance = (Appearance)resources.GetObject("chkGreetings.Appearance");
            this.chkGreetings.BackgroundImage = (Image)resources.GetObject("chkGreetings.BackgroundImage");
            this.chkGreetings.CheckAlign = (ContentAlignment)resources.GetObject("chkGreetings.CheckAlign");
            this.chkGreetings.Dock = (DockStyle)resources.GetObject("chkGreetings.Dock");
            this.chkGreetings.Enabled = (bool)resources.GetObject("chkGreetings.Enabled");
            this.chkGreetings.FlatStyle = (FlatStyle)resources.GetObject("chkGreetings.FlatStyle");
            this.chkGreetings.Font = (System.Drawing.Font)resources.GetObject("chkGreetings.Font");
            this.chkGreetings.ForeColor = Color.Navy;
            this.chkGreetings.Image = (Image)resources.GetObject("chkGreetings.Image");
            this.chkGreetings.ImageAlign = (ContentAlignment)resources.GetObject("chkGreetings.ImageAlign");
            this.chkGreetings.ImageIndex = (int)resources.GetObject("chkGreetings.ImageIndex");
            this.chkGreetings.ImeMode = (ImeMode)resources.GetObject("chkGreetings.ImeMode");
            this.chkGreetings.Location = (Point)resources.GetObject("chkGreetings.Location");
            this.chkGreetings.Name = "chkGreetings";
            this.chkGreetings.RightToLeft = (RightToLeft)resources.GetObject("chkGreetings.RightToLeft");
            this.chkGreetings.Size = (Size)resources.GetObject("chkGreetings.Size");
            this.chkGreetings.TabIndex = (int)resources.GetObject("chkGreetings.TabIndex");
            this.chkGreetings.Text = resources.GetString("chkGreetings.Text");
            this.chkGreetings.TextAlign = (ContentAlignment)resources.GetObject("chkGreetings.TextAlign");
            this.chkGreetings.Visible = (bool)resources.GetObject("chkGreetings.Visible");
            this.chkGreetings.CheckedChanged += new EventHandler(this.chkGreetings_CheckedChanged);
            // 
            // lblLength
            // 
            this.lblLength.AccessibleDescription = resources.GetString("lblLength.AccessibleDescription");
            this.lblLength.AccessibleName = resources.GetString("lblLength.AccessibleName");
            this.lblLength.Anchor = (AnchorStyles)resources.GetObject("lblLength.Anchor");
            this.lblLength.AutoSize = (bool)resources.GetObject("lblLength.AutoSize");
            this.lblLength.Dock = (DockStyle)resources.GetObject("lblLength.Dock");
            this.lblLength.Enabled = (bool)resources.GetObject("lblLength.Enabled");
            this.lblLength.FlatStyle = FlatStyle.Flat;
            this.lblLength.Font = (System.Drawing.Font)resources.GetObject("lblLength.Font");
            this.lblLength.ForeColor = Color.Navy;
            this.lblLength.Image = (Image)resources.GetObject("lblLength.Image");
            this.lblLength.ImageAlign = (ContentAlignment)resources.GetObject("lblLength.ImageAlign");
            this.lblLength.ImageIndex = (int)resources.GetObject("lblLength.ImageIndex");
            this.lblLength.ImeMode = (ImeMode)resources.GetObject("lblLength.ImeMode");
            this.lblLength.Location = (Point)resources.GetObject("lblLength.Location");
            this.lblLength.Name = "lblLength";
            this.lblLength.RightToLeft = (RightToLeft)resources.GetObject("lblLength.RightToLeft");
            this.lblLength.Size = (Size)resources.GetObject("lblLength.Size");
            this.lblLength.TabIndex = (int)resources.GetObject("lblLength.TabIndex");
            this.lblLength.Text = resources.GetString("lblLength.Text");
            this.lblLength.TextAlign = (ContentAlignment)resources.GetObject("lblLength.TextAlign");
            this.lblLength.Visible = (bool)resources.GetObject("lblLength.Visible");
            // 
            // btnSend
            // 
            this.btnSend.AccessibleDescription = resources.GetString("btnSend.AccessibleDescription");
            this.btnSend.AccessibleName = resources.GetString("btnSend.AccessibleName");
            this.btnSend.Anchor = (AnchorStyles)resources.GetObject("btnSend.Anchor");
            this.btnSend.AssociatedUICommand = resources.GetString("btnSend.AssociatedUICommand");
            this.btnSend.BackgroundImage = (Image)resources.GetObject("btnSend.BackgroundImage");
            this.btnSend.DisabledImageIndex = (int)resources.GetObject("btnSend.DisabledImageIndex");
            this.btnSend.Dock = (DockStyle)resources.GetObject("btnSend.Dock");
            this.btnSend.Enabled = (bool)resources.GetObject("btnSend.Enabled");
            this.btnSend.FlatBorderColor = Color.Navy;
            this.btnSend.Font = (System.Drawing.Font)resources.GetObject("btnSend.Font");
            this.btnSend.HotImageIndex = (int)resources.GetObject("btnSend.HotImageIndex");
            this.btnSend.ImageIndex = (int)resources.GetObject("btnSend.ImageIndex");
            this.btnSend.ImageList = this.mnuImages;
            this.btnSend.ImageSize = (Size)resources.GetObject("btnSend.ImageSize");
            this.btnSend.ImeMode = (ImeMode)resources.GetObject("btnSend.ImeMode");
            this.btnSend.Location = (Point)resources.GetObject("btnSend.Location");
            this.btnSend.Name = "btnSend";
            this.btnSend.PressedImageIndex = (int)resources.GetObject("btnSend.PressedImageIndex");
            this.btnSend.RightToLeft = (RightToLeft)resources.GetObject("btnSend.RightToLeft");
            this.btnSend.Size = (Size)resources.GetObject("btnSend.Size");
            this.btnSend.StateStyles.FormatStyle.BackColor = Color.Lavender;
            this.btnSend.StateStyles.FormatStyle.BackColorGradient = Color.White;
            this.btnSend.StateStyles.FormatStyle.ForeColor = Color.Navy;
            this.btnSend.TabIndex = (int)resources.GetObject("btnSend.TabIndex");
            this.btnSend.Text = resources.GetString("btnSend.Text");
            this.btnSend.ToolTipText = resources.GetString("btnSend.ToolTipText");
            this.btnSend.UseThemes = (bool)resources.GetObject("btnSend.UseThemes");
            this.btnSend.Visible = (bool)resources.GetObject("btnSend.Visible");
            this.btnSend.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            // 
            // mnuImages
            // 
            this.mnuImages.ImageSize = (Size)resources.GetObject("mnuImages.ImageSize");
            this.mnuImages.ImageStream = (ImageListStreamer)resources.GetObject("mnuImages.ImageStream");
            this.mnuImages.TransparentColor = Color.Transparent;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = resources.GetString("btnCancel.AccessibleDescription");
            this.btnCancel.AccessibleName = resources.GetString("btnCancel.AccessibleName");
            this.btnCancel.Anchor = (AnchorStyles)resources.GetObject("btnCancel.Anchor");
            this.btnCancel.AssociatedUICommand = resources.GetString("btnCancel.AssociatedUICommand");
            this.btnCancel.BackgroundImage = (Image)resources.GetObject("btnCancel.BackgroundImage");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.DisabledImageIndex = (int)resources.GetObject("btnCancel.DisabledImageIndex");
            this.btnCancel.Dock = (DockStyle)resources.GetObject("btnCancel.Dock");
            this.btnCancel.Enabled = (bool)resources.GetObject("btnCancel.Enabled");
            this.btnCancel.FlatBorderColor = Color.Navy;
            this.btnCancel.Font = (System.Drawing.Font)resources.GetObject("btnCancel.Font");
            this.btnCancel.HotImageIndex = (int)resources.GetObject("btnCancel.HotImageIndex");
            this.btnCancel.ImageIndex = (int)resources.GetObject("btnCancel.ImageIndex");
            this.btnCancel.ImageList = this.mnuImages;
            this.btnCancel.ImageSize = (Size)resources.GetObject("btnCancel.ImageSize");
            this.btnCancel.ImeMode = (ImeMode)resources.GetObject("btnCancel.ImeMode");
            this.btnCancel.Location = (Point)resources.GetObject("btnCancel.Location");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PressedImageIndex = (int)resources.GetObject("btnCancel.PressedImageIndex");
            this.btnCancel.RightToLeft = (RightToLeft)resources.GetObject("btnCancel.RightToLeft");
            this.btnCancel.Size = (Size)resources.GetObject("btnCancel.Size");
            this.btnCancel.StateStyles.FormatStyle.BackColor = Color.Lavender;
            this.btnCancel.StateStyles.FormatStyle.BackColorGradient = Color.White;
            this.btnCancel.StateStyles.FormatStyle.ForeColor = Color.Navy;
            this.btnCancel.TabIndex = (int)resources.GetObject("btnCancel.TabIndex");
            this.btnCancel.Text = resources.GetString("btnCancel.Text");
            this.btnCancel.ToolTipText = resources.GetString("btnCancel.ToolTipText");
            this.btnCancel.UseThemes = (bool)resources.GetObject("btnCancel.UseThemes");
            this.btnCancel.Visible = (bool)resources.GetObject("btnCancel.Visible");
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
            this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
            this.label1.Anchor = (AnchorStyles)resources.GetObject("label1.Anchor");
            this.label1.AutoSize = (bool)resources.GetObject("label1.AutoSize");
            this.label1.Dock = (DockStyle)resources.GetObject("label1.Dock");
            this.label1.Enabled = (bool)resources.GetObject("label1.Enabled");
            this.label1.FlatStyle = FlatStyle.Flat;
            this.label1.Font = (System.Drawing.Font)resources.GetObject("label1.Font");
            this.label1.ForeColor = Color.Navy;
            this.label1.Image = (Image)resources.GetObject("label1.Image");
            this.label1.ImageAlign = (ContentAlignment)resources.GetObject("label1.ImageAlign");
            this.label1.ImageIndex = (int)resources.GetObject("label1.ImageIndex");
            this.label1.ImeMode = (ImeMode)resources.GetObject("label1.ImeMode");
            this.label1.Location = (Point)resources.GetObject("label1.Location");
            this.label1.Name = "label1";
            this.label1.RightToLeft = (RightToLeft)resources.GetObject("label1.RightToLeft");
            this.label1.Size = (Size)resources.GetObject("label1.Size");
            this.label1.TabIndex = (int)resources.GetObject("label1.TabIndex");
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = (ContentAlignment)resources.GetObject("label1.TextAlign");
            this.label1.Visible = (bool)resources.GetObject("label1.Visible");
            // 
            // cmbMsgType
            // 
            this.cmbMsgType.AccessibleDescription = resources.GetString("cmbMsgType.AccessibleDescription");
            this.cmbMsgType.AccessibleName = resources.GetString("cmbMsgType.AccessibleName");
            this.cmbMsgType.Anchor = (AnchorStyles)resources.GetObject("cmbMsgType.Anchor");
            this.cmbMsgType.AutoSize = (bool)resources.GetObject("cmbMsgType.AutoSize");
            this.cmbMsgType.BackgroundImage = (Image)resources.GetObject("cmbMsgType.BackgroundImage");
            this.cmbMsgType.CharacterCasing = (CharacterCasing)resources.GetObject("cmbMsgType.CharacterCasing");
            this.cmbMsgType.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cmbMsgType.Dock = (DockStyle)resources.GetObject("cmbMsgType.Dock");
            this.cmbMsgType.DropListFont = (System.Drawing.Font)resources.GetObject("cmbMsgType.DropListFont");
            this.cmbMsgType.Enabled = (bool)resources.GetObject("cmbMsgType.Enabled");
            this.cmbMsgType.FlatBorderColor = Color.Black;
            this.cmbMsgType.Font = (System.Drawing.Font)resources.GetObject("cmbMsgType.Font");
            this.cmbMsgType.ForeColor = Color.Black;
            this.cmbMsgType.HasImage = (bool)resources.GetObject("cmbMsgType.HasImage");
            this.cmbMsgType.HasText = (bool)resources.GetObject("cmbMsgType.HasText");
            this.cmbMsgType.ImageList = (ImageList)resources.GetObject("cmbMsgType.ImageList");
            this.cmbMsgType.ImeMode = (ImeMode)resources.GetObject("cmbMsgType.ImeMode");
            this.cmbMsgType.IncludeLiterals = (bool)resources.GetObject("cmbMsgType.IncludeLiterals");
            this.cmbMsgType.Location = (Point)resources.GetObject("cmbMsgType.Location");
            this.cmbMsgType.Name = "cmbMsgType";
            this.cmbMsgType.RightToLeft = (RightToLeft)resources.GetObject("cmbMsgType.RightToLeft");
            this.cmbMsgType.Size = (Size)resources.GetObject("cmbMsgType.Size");
            this.cmbMsgType.TabIndex = (int)resources.GetObject("cmbMsgType.TabIndex");
            this.cmbMsgType.Text = resources.GetString("cmbMsgType.Text");
            this.cmbMsgType.UseThemes = (bool)resources.GetObject("cmbMsgType.UseThemes");
            this.cmbMsgType.Visible = (bool)resources.GetObject("cmbMsgType.Visible");
            this.cmbMsgType.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmbMsgType.SelectedIndexChanged += new EventHandler(this.cmbMsgType_SelectedIndexChanged);
            // 
            // lblMsgType
            // 
            this.lblMsgType.AccessibleDescription = resources.GetString("lblMsgType.AccessibleDescription");
            this.lblMsgType.AccessibleName = resources.GetString("lblMsgType.AccessibleName");
            this.lblMsgType.Anchor = (AnchorStyles)resources.GetObject("lblMsgType.Anchor");
            this.lblMsgType.AutoSize = (bool)resources.GetObject("lblMsgType.AutoSize");
            this.lblMsgType.Dock = (DockStyle)resources.GetObject("lblMsgType.Dock");
            this.lblMsgType.Enabled = (bool)resources.GetObject("lblMsgType.Enabled");
            this.lblMsgType.FlatStyle = FlatStyle.Flat;
            this.lblMsgType.Font = (System.Drawing.Font)resources.GetObject("lblMsgType.Font");
            this.lblMsgType.ForeColor = Color.Navy;
            this.lblMsgType.Image = (Image)resources.GetObject("lblMsgType.Image");
            this.lblMsgType.ImageAlign = (ContentAlignment)resources.GetObject("lblMsgType.ImageAlign");
            this.lblMsgType.ImageIndex = (int)resources.GetObject("lblMsgType.ImageIndex");
            this.lblMsgType.ImeMode = (ImeMode)resources.GetObject("lblMsgType.ImeMode");
            this.lblMsgType.Location = (Point)resources.GetObject("lblMsgType.Location");
            this.lblMsgType.Name = "lblMsgType";
            this.lblMsgType.RightToLeft = (RightToLeft)resources.GetObject("lblMsgType.RightToLeft");
            this.lblMsgType.Size = (Size)resources.GetObject("lblMsgType.Size");
            this.lblMsgType.TabIndex = (int)resources.GetObject("lblMsgType.TabIndex");
            this.lblMsgType.Text = resources.GetString("lblMsgType.Text");
            this.lblMsgType.TextAlign = (ContentAlignment)resources.GetObject("lblMsgType.TextAlign");
            this.lblMsgType.Visible = (bool)resources.GetObject("lblMsgType.Visible");
            this.lblMsgType.Click += new EventHandler(this.lblMsgType_Click);
            // 
            // lblGroup
            // 
            this.lblGroup.AccessibleDescription = resources.GetString("lblGroup.AccessibleDescription");
            this.lblGroup.AccessibleName = resources.GetString("lblGroup.AccessibleName");
            this.lblGroup.Anchor = (AnchorStyles)resources.GetObject("lblGroup.Anchor");
            this.lblGroup.AutoSize = (bool)resources.GetObject("lblGroup.AutoSize");
            this.lblGroup.Dock = (DockStyle)resources.GetObject("lblGroup.Dock");
            this.lblGroup.Enabled = (bool)resources.GetObject("lblGroup.Enabled");
            this.lblGroup.FlatStyle = FlatStyle.Flat;
            this.lblGroup.Font = (System.Drawing.Font)resources.GetObject("lblGroup.Font");
            this.lblGroup.ForeColor = Color.Navy;
            this.lblGroup.Image = (Image)resources.GetObject("lblGroup.Image");
            this.lblGroup.ImageAlign = (ContentAlignment)resources.GetObject("lblGroup.ImageAlign");
            this.lblGroup.ImageIndex = (int)resources.GetObject("lblGroup.ImageIndex");
            this.lblGroup.ImeMode = (ImeMode)resources.GetObject("lblGroup.ImeMode");
            this.lblGroup.Location = (Point)resources.GetObject("lblGroup.Location");
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.RightToLeft = (RightToLeft)resources.GetObject("lblGroup.RightToLeft");
            this.lblGroup.Size = (Size)resources.GetObject("lblGroup.Size");
            this.lblGroup.TabIndex = (int)resources.GetObject("lblGroup.TabIndex");
            this.lblGroup.Text = resources.GetString("lblGroup.Text");
            this.lblGroup.TextAlign = (ContentAlignment)resources.GetObject("lblGroup.TextAlign");
            this.lblGroup.Visible = (bool)resources.GetObject("lblGroup.Visible");
            // 
            // txtMessage
            // 
            this.txtMessage.AcceptsReturn = true;
            this.txtMessage.AcceptsTab = true;
            this.txtMessage.AccessibleDescription = resources.GetString("txtMessage.AccessibleDescription");
            this.txtMessage.AccessibleName = resources.GetString("txtMessage.AccessibleName");
            this.txtMessage.Anchor = (AnchorStyles)resources.GetObject("txtMessage.Anchor");
            this.txtMessage.AutoSize = (bool)resources.GetObject("txtMessage.AutoSize");
            this.txtMessage.BackgroundImage = (Image)resources.GetObject("txtMessage.BackgroundImage");
            this.txtMessage.BorderStyle = BorderStyle.FixedSingle;
            this.txtMessage.Dock = (DockStyle)resources.GetObject("txtMessage.Dock");
            this.txtMessage.Enabled = (bool)resources.GetObject("txtMessage.Enabled");
            this.txtMessage.Font = (System.Drawing.Font)resources.GetObject("txtMessage.Font");
            this.txtMessage.ImeMode = (ImeMode)resources.GetObject("txtMessage.ImeMode");
            this.txtMessage.Location = (Point)resources.GetObject("txtMessage.Location");
            this.txtMessage.MaxLength = (int)resources.GetObject("txtMessage.MaxLength");
            this.txtMessage.Multiline = (bool)resources.GetObject("txtMessage.Multiline");
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.PasswordChar = (char)resources.GetObject("txtMessage.PasswordChar");
            this.txtMessage.RightToLeft = (RightToLeft)resources.GetObject("txtMessage.RightToLeft");
            this.txtMessage.ScrollBars = (ScrollBars)resources.GetObject("txtMessage.ScrollBars");
            this.txtMessage.Size = (Size)resources.GetObject("txtMessage.Size");
            this.txtMessage.TabIndex = (int)resources.GetObject("txtMessage.TabIndex");
            this.txtMessage.Text = resources.GetString("txtMessage.Text");
            this.txtMessage.TextAlign = (HorizontalAlignment)resources.GetObject("txtMessage.TextAlign");
            this.txtMessage.Visible = (bool)resources.GetObject("txtMessage.Visible");
            this.txtMessage.WordWrap = (bool)resources.GetObject("txtMessage.WordWrap");
            this.txtMessage.KeyPress += new KeyPressEventHandler(this.txtMessage_KeyPress);
            this.txtMessage.TextChanged += new EventHandler(this.txtMessage_TextChanged);
            // 
            // txtFrom
            // 
            this.txtFrom.AccessibleDescription = resources.GetString("txtFrom.AccessibleDescription");
            this.txtFrom.AccessibleName = resources.GetString("txtFrom.AccessibleName");
            this.txtFrom.Anchor = (AnchorStyles)resources.GetObject("txtFrom.Anchor");
            this.txtFrom.AutoSize = (bool)resources.GetObject("txtFrom.AutoSize");
            this.txtFrom.BackgroundImage = (Image)resources.GetObject("txtFrom.BackgroundImage");
            this.txtFrom.BorderStyle = BorderStyle.FixedSingle;
            this.txtFrom.Dock = (DockStyle)resources.GetObject("txtFrom.Dock");
            this.txtFrom.Enabled = (bool)resources.GetObject("txtFrom.Enabled");
            this.txtFrom.Font = (System.Drawing.Font)resources.GetObject("txtFrom.Font");
            this.txtFrom.ImeMode = (ImeMode)resources.GetObject("txtFrom.ImeMode");
            this.txtFrom.Location = (Point)resources.GetObject("txtFrom.Location");
            this.txtFrom.MaxLength = (int)resources.GetObject("txtFrom.MaxLength");
            this.txtFrom.Multiline = (bool)resources.GetObject("txtFrom.Multiline");
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.PasswordChar = (char)resources.GetObject("txtFrom.PasswordChar");
            this.txtFrom.RightToLeft = (RightToLeft)resources.GetObject("txtFrom.RightToLeft");
            this.txtFrom.ScrollBars = (ScrollBars)resources.GetObject("txtFrom.ScrollBars");
            this.txtFrom.Size = (Size)resources.GetObject("txtFrom.Size");
            this.txtFrom.TabIndex = (int)resources.GetObject("txtFrom.TabIndex");
            this.txtFrom.Text = resources.GetString("txtFrom.Text");
            this.txtFrom.TextAlign = (HorizontalAlignment)resources.GetObject("txtFrom.TextAlign");
            this.txtFrom.Visible = (bool)resources.GetObject("txtFrom.Visible");
            this.txtFrom.WordWrap = (bool)resources.GetObject("txtFrom.WordWrap");
            this.txtFrom.TextChanged += new EventHandler(this.txtFrom_TextChanged);
            // 
            // lblFrom
            // 
            this.lblFrom.AccessibleDescription = resources.GetString("lblFrom.AccessibleDescription");
            this.lblFrom.AccessibleName = resources.GetString("lblFrom.AccessibleName");
            this.lblFrom.Anchor = (AnchorStyles)resources.GetObject("lblFrom.Anchor");
            this.lblFrom.AutoSize = (bool)resources.GetObject("lblFrom.AutoSize");
            this.lblFrom.Dock = (DockStyle)resources.GetObject("lblFrom.Dock");
            this.lblFrom.Enabled = (bool)resources.GetObject("lblFrom.Enabled");
            this.lblFrom.FlatStyle = FlatStyle.Flat;
            this.lblFrom.Font = (System.Drawing.Font)resources.GetObject("lblFrom.Font");
            this.lblFrom.ForeColor = Color.Navy;
            this.lblFrom.Image = (Image)resources.GetObject("lblFrom.Image");
            this.lblFrom.ImageAlign = (ContentAlignment)resources.GetObject("lblFrom.ImageAlign");
            this.lblFrom.ImageIndex = (int)resources.GetObject("lblFrom.ImageIndex");
            this.lblFrom.ImeMode = (ImeMode)resources.GetObject("lblFrom.ImeMode");
            this.lblFrom.Location = (Point)resources.GetObject("lblFrom.Location");
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.RightToLeft = (RightToLeft)resources.GetObject("lblFrom.RightToLeft");
            this.lblFrom.Size = (Size)resources.GetObject("lblFrom.Size");
            this.lblFrom.TabIndex = (int)resources.GetObject("lblFrom.TabIndex");
            this.lblFrom.Text = resources.GetString("lblFrom.Text");
            this.lblFrom.TextAlign = (ContentAlignment)resources.GetObject("lblFrom.TextAlign");
            this.lblFrom.Visible = (bool)resources.GetObject("lblFrom.Visible");
            // 
            // btnSchedule
            // 
            this.btnSchedule.AccessibleDescription = resources.GetString("btnSchedule.AccessibleDescription");
            this.btnSchedule.AccessibleName = resources.GetString("btnSchedule.AccessibleName");
            this.btnSchedule.Anchor = (AnchorStyles)resources.GetObject("btnSchedule.Anchor");
            this.btnSchedule.AssociatedUICommand = resources.GetString("btnSchedule.AssociatedUICommand");
            this.btnSchedule.BackgroundImage = (Image)resources.GetObject("btnSchedule.BackgroundImage");
            this.btnSchedule.DisabledImageIndex = (int)resources.GetObject("btnSchedule.DisabledImageIndex");
            this.btnSchedule.Dock = (DockStyle)resources.GetObject("btnSchedule.Dock");
            this.btnSchedule.Enabled = (bool)resources.GetObject("btnSchedule.Enabled");
            this.btnSchedule.FlatBorderColor = Color.Navy;
            this.btnSchedule.Font = (System.Drawing.Font)resources.GetObject("btnSchedule.Font");
            this.btnSchedule.HotImageIndex = (int)resources.GetObject("btnSchedule.HotImageIndex");
            this.btnSchedule.ImageIndex = (int)resources.GetObject("btnSchedule.ImageIndex");
            this.btnSchedule.ImageList = this.mnuImages;
            this.btnSchedule.ImageSize = (Size)resources.GetObject("btnSchedule.ImageSize");
            this.btnSchedule.ImeMode = (ImeMode)resources.GetObject("btnSchedule.ImeMode");
            this.btnSchedule.Location = (Point)resources.GetObject("btnSchedule.Location");
            this.btnSchedule.Name = "btnSchedule";
            this.btnSchedule.PressedImageIndex = (int)resources.GetObject("btnSchedule.PressedImageIndex");
            this.btnSchedule.RightToLeft = (RightToLeft)resources.GetObject("btnSchedule.RightToLeft");
            this.btnSchedule.Size = (Size)resources.GetObject("btnSchedule.Size");
            this.btnSchedule.StateStyles.FormatStyle.BackColor = Color.Lavender;
            this.btnSchedule.StateStyles.FormatStyle.BackColorGradient = Color.White;
            this.btnSchedule.StateStyles.FormatStyle.ForeColor = Color.Navy;
            this.btnSchedule.TabIndex = (int)resources.GetObject("btnSchedule.TabIndex");
            this.btnSchedule.Text = resources.GetString("btnSchedule.Text");
            this.btnSchedule.ToolTipText = resources.GetString("btnSchedule.ToolTipText");
            this.btnSchedule.UseThemes = (bool)resources.GetObject("btnSchedule.UseThemes");
            this.btnSchedule.Visible = (bool)resources.GetObject("btnSchedule.Visible");
            this.btnSchedule.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.btnSchedule.Click += new EventHandler(this.btnSchedule_Click);
            // 
            // DmFrmSendGrpSMS
            // 
            this.AcceptButton = this.btnSend;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = (Size)resources.GetObject("$this.AutoScaleBaseSize");
            this.AutoScroll = (bool)resources.GetObject("$this.AutoScroll");
            this.AutoScrollMargin = (Size)resources.GetObject("$this.AutoScrollMargin");
            this.AutoScrollMinSize = (Size)resources.GetObject("$this.AutoScrollMinSize");
            this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            this.CancelButton = this.btnCancel;
            this.ClientSize = (Size)resources.GetObject("$this.ClientSize");
            this.ControlBox = false;
            this.Controls.Add(this.uiPnlGrpSMS);
            this.Enabled = (bool)resources.GetObject("$this.Enabled");
            this.Font = (System.Drawing.Font)resources.GetObject("$this.Font");
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.ImeMode = (ImeMode)resources.GetObject("$this.ImeMode");
            this.Location = (Point)resources.GetObject("$this.Location");
            this.MaximizeBox = false;
            this.MaximumSize = (Size)resources.GetObject("$this.MaximumSize");
            this.MinimizeBox = false;
            this.MinimumSize = (Size)resources.GetObject("$this.MinimumSize");
            this.Name = "DmFrmSendGrpSMS";
            this.RightToLeft = (RightToLeft)resources.GetObject("$this.RightToLeft");
            this.ShowInTaskbar = false;
            this.StartPosition = (FormStartPosition)resources.GetObject("$this.StartPosition");
            this.Text = resources.GetString("$this.Text");
            this.Closing += new CancelEventHandler(this.DmFrmSendGrpSMS_Closing);
            this.Load += new EventHandler(this.DmFrmSendGrpSMS_Load);
            ((ISupportInitialize)this.uiPanelManager1).EndInit();
            ((ISupportInitialize)this.uiPnlGrpSMS).EndInit();
            this.uiPnlGrpSMS.ResumeLayout(false);
            this.uiPnlGrpSMSContainer.ResumeLayout(false);
            this.grpPicture.ResumeLayout(false);
            this.grpsignature.ResumeLayout(false);
            this.grpGreetings.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void DmFrmSendGrpSMS_Load(object sender, System.EventArgs e)
        {
            flag = 1;
            // New sends start from the node selected in the main frame. In edit mode, the schedule
            // row's group name replaces this further down.
            lblSelGroup.Text = frmMain.strSelectedNodeText;
            // Each item gets display text from resources and a value of "Normal" or "Flash". Index
            // 0 must stay Normal and index 1 Flash, because InsertintoOutBox and
            // cmbMsgType_SelectedIndexChanged test the index only.
            cmbMsgType.Items.Add(DmFlash.Rm.GetString("CodeNo:Txt347"), "Normal");
            cmbMsgType.Items.Add(DmFlash.Rm.GetString("CodeNo:Txt114"), "Flash");

            // DisplayMember and ValueMember name the same column, so SelectedValue gives the same
            // greeting text that the combo shows.
            DataSet dsGreetings = DeviceManager.UI.modules.Templateutilities.GetGreetings();
            if (dsGreetings != null)
            {
                cmbDear.DataSource = dsGreetings.Tables[0];
                cmbDear.DisplayMember = "Greeting";
                cmbDear.ValueMember = "Greeting";
                // Defaults to the last greeting row. This throws for an empty table.
                cmbDear.SelectedIndex = dsGreetings.Tables[0].Rows.Count - 1;
            }

            // Bound the same way as the greetings, so SelectedValue of cmbSignature is the
            // signature text itself.
            DataSet dsSignatures = DeviceManager.UI.modules.Templateutilities.GetSignatures();
            if (dsSignatures != null)
            {
                cmbSignature.DataSource = dsSignatures.Tables[0];
                cmbSignature.DisplayMember = "Signature";
                cmbSignature.ValueMember = "Signature";
                // Defaults to the last signature row.
                cmbSignature.SelectedIndex = dsSignatures.Tables[0].Rows.Count - 1;
            }

            // Without SendingOption, the Flash item at index 1 is removed, leaving Normal only.
            if (!DmMainFrame.SendingOption)
            {
                cmbMsgType.Items.RemoveAt(1);
                cmbMsgType.SelectedIndex = 0;
            }

            // Computed with the checkbox states set by the designer, before any schedule values
            // are restored.
            inttotallength = Length();
            grpsignature.Enabled = chkSignature.Checked;
            grpGreetings.Enabled = chkGreetings.Checked;

            DataSet dsConfig = new DataSet();
            // The application's own config file is read as a DataSet. Rows of Tables[1] are
            // treated as key/value pairs, and only MsgFrom is used. It seeds both the signature
            // name and the From box.
            dsConfig.ReadXml(Application.ExecutablePath + ".config");
            // The loop stops at the first MsgFrom row. If there is none, strFrom stays empty and
            // both boxes keep their designer text.
            for (int row = 0; row < dsConfig.Tables[1].Rows.Count; row++)
            {
                if (dsConfig.Tables[1].Rows[row][0].ToString() == "MsgFrom")
                {
                    strFrom = dsConfig.Tables[1].Rows[row][1].ToString();
                    txtName.Text = strFrom;
                    txtFrom.Text = strFrom;
                    break;
                }
            }

            // Called by hand so the part count reflects the bound combo boxes and the loaded name.
            cmbName_SelectedIndexChanged(sender, e);

            // Only new sends decide the contacts option here. In edit mode the schedule's
            // Recursion value sets it below.
            if (!bScheduleEdit)
            {
                // "All Groups" never offers the contacts option. Other groups offer it only when
                // SendFlag is set.
                if (((DataTreeView)frmMain.pnlTopGroups.Controls[0]).SelectedNode.Text == "All Groups")
                {
                    chkContacts.Enabled = false;
                }
                else if (DmMainFrame.SendFlag)
                {
                    chkContacts.Enabled = true;
                }
                else
                {
                    chkContacts.Enabled = false;
                }
            }

            // Defaults are applied here. In edit mode the schedule row below overrides them.
            cmbMsgType.SelectedIndex = 0;
            // Selects the first of the two resource-defined name fields. Its text, with spaces
            // removed, names the contact column that Length and ExtraText read.
            cmbName.SelectedIndex = 0;

            if (bScheduleEdit)
            {
                // The file is read fresh on every load. The loop below takes the first row whose
                // ScheduleName matches exactly, and if none matches, the defaults stay but the
                // edit caption is still applied.
                dsSchedules = new DataSet();
                dsSchedules.ReadXml(Application.StartupPath  + "\\Schedules.xml");
                for (int row = 0; row < dsSchedules.Tables[0].Rows.Count; row++)
                {
                    DataRow schedule = dsSchedules.Tables[0].Rows[row];
                    if (schedule["ScheduleName"].ToString() == strScheduleName)
                    {
                        // TemplateName is the group id written by UpdateSchedule or
                        // CreateSchedule.
                        DataSet dsGroup = DeviceManager.UI.modules.GroupManager.GetGroupNames(Convert.ToInt32(schedule["TemplateName"].ToString()));
                        // Shows the name from the first row that GetGroupNames returns for the
                        // stored id.
                        lblSelGroup.Text = dsGroup.Tables[0].Rows[0]["GroupName"].ToString();

                        // Any stored value other than "Normal" selects the Flash caption. The
                        // choice is made by setting Text, not the index.
                        if (schedule["MessageType"].ToString() == "Normal")
                        {
                            cmbMsgType.Text = DmFlash.Rm.GetString("CodeNo:Txt347");
                        }
                        else
                        {
                            cmbMsgType.Text = DmFlash.Rm.GetString("CodeNo:Txt114");
                        }

                        // Compared with the string "True", which UpdateSchedule writes as "True"
                        // or "False".
                        if (schedule["Recursion"].ToString() == "True")
                        {
                            chkContacts.Enabled = true;
                            chkContacts.Checked = true;
                        }
                        else
                        {
                            chkContacts.Enabled = false;
                            chkContacts.Checked = false;
                        }

                        // An empty Greetings value means greetings are off. Any other value is
                        // restored into the combo boxes as text.
                        if (schedule["Greetings"].ToString() == "")
                        {
                            grpGreetings.Enabled = false;
                            chkGreetings.Checked = false;
                        }
                        else
                        {
                            grpGreetings.Enabled = true;
                            chkGreetings.Checked = true;
                            cmbDear.Text = schedule["Greetings"].ToString();
                            cmbName.Text = schedule["GreetingsValue"].ToString();
                        }

                        if (schedule["Signature"].ToString() == "")
                        {
                            grpsignature.Enabled = false;
                            chkSignature.Checked = false;
                        }
                        else
                        {
                            grpsignature.Enabled = true;
                            chkSignature.Checked = true;
                            cmbSignature.Text = schedule["Signature"].ToString();
                            txtName.Text = schedule["SignatureValue"].ToString();
                        }

                        // Convert.ToBoolean parses the stored "True" or "False" text.
                        chkUni.Checked = Convert.ToBoolean(schedule["UniCodeOption"]);

                        string bitmapPath = schedule["BitmapPath"].ToString();
                        // The picture is restored only if the file still exists and passes
                        // IsValidBitmap. Otherwise FilePath stays empty.
                        if (File.Exists(bitmapPath) && frmMain.device.IsValidBitmap(bitmapPath))
                        {
                            SMSPicture.SizeMode = PictureBoxSizeMode.CenterImage;
                            SMSPicture.Image = Image.FromFile(bitmapPath);
                            FilePath = bitmapPath;
                        }

                        // The message is set last, so the TextChanged handler runs its
                        // picture-marker checks and its recount with the picture and options
                        // already restored.
                        txtMessage.Text = schedule["Message"].ToString();
                        break;
                    }
                }
                // Edit mode swaps the send button's caption for a resource string.
                btnSend.Text = DmFlash.Rm.GetString("CodeNo:Txt106l");
                // Skips the default send caption, keeping the edit caption.
                return;
            }

            btnSend.Text = DmFlash.Rm.GetString("CodeNo:Txt107m");
        }

        private void btnSend_Click(object sender, System.EventArgs e)
        {
            // Set back to the default cursor at the end of the method. The early returns before
            // that point skip the reset.
            Cursor.Current = Cursors.WaitCursor;
            // The Trim test already covers the empty string.
            if (txtMessage.Text.Trim().Length == 0 || txtMessage.Text == string.Empty)
            {
                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:114"), DmFlash.Rm.GetString("CodeNo:114a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The position of the first picture marker. It is the base for the duplicate-marker
            // search and for the 45-character limit check below.
            int pictureIndex = txtMessage.Text.IndexOf("<%Picture%>");
            if (pictureIndex >= 0)
            {
                if (SMSPicture.Image != null)
                {
                    // The user confirms sending as a picture message, and choosing Cancel ends the
                    // click with nothing sent.
                    if (MessageBox.Show(DmFlash.Rm.GetString("CodeNo:115"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                    {
                        return;
                    }
                    // "<%Picture%>" is 11 characters, so this search starts just past the first
                    // marker and only finds a second one. With the marker at index 5, the search
                    // starts at 16.
                    if (txtMessage.Text.IndexOf("<%Picture%>", pictureIndex + 11) >= 0)
                    {
                        multiplepictureflag = true;
                    }
                    if (multiplepictureflag)
                    {
                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:116"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        multiplepictureflag = false;
                        return;
                    }
                    string fullMessage = txtMessage.Text + AfterPictureMessage();
                    // Everything after the marker, including the signature that
                    // AfterPictureMessage appends, must fit in 45 characters. With the marker at
                    // 0, 30 characters of text plus "Regards,\nAB" (11) gives 41, which passes.
                    if (fullMessage.Substring(pictureIndex + 11).Length > 45)
                    {
                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:117"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    // A marker with no picture loaded is rejected before any lookup is made.
                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:118"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // A non-empty strCPUID only triggers a purchase prompt; the send still continues.
            // Errors from opening the page are ignored.
            if (DmMainFrame.strCPUID != "")
            {
                try
                {
                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:36"), "Please Purchase eZSMS License", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    System.Diagnostics.Process.Start("http://shop.example/catalog/license.aspx");
                }
                catch (Exception)
                {
                }
            }

            if (chkUni.Checked)
            {
                int messageLength;
                string extraText = ExtraText();
                string fullMessage = txtMessage.Text + extraText;
                frmMain.device.NumberOfParts(fullMessage, out messageLength);
            }

            // These fields, not the controls, are what InsertintoOutBox sends.
            if (chkGreetings.Checked)
            {
                // SelectedValue is the greeting text because of the binding in Load. Spaces are
                // removed from strField so that it matches the contact column name that Length and
                // ExtraText use.
                strDear = cmbDear.SelectedValue.ToString();
                strField = cmbName.Text.Replace(" ", "");
            }
            if (chkSignature.Checked)
            {
                // The signature text and the trimmed name go to the outbox as Signature and From.
                strSignature = cmbSignature.SelectedValue.ToString();
                strName = txtName.Text.Trim();
            }
            // The From box is captured here, while the outbox's From is given strName, the
            // signature name.
            strFrom = txtFrom.Text;
            strMsg = txtMessage.Text;
            strSendDate = DateTime.Now.ToShortDateString();
            // The group label at send time, which may be a group chosen through btnGroups_Click,
            // is what the phone lookup and the sent-items record use.
            strGroup = lblSelGroup.Text;

            // If the lookup throws, dsPhones keeps its previous value, which is null on a first
            // attempt. The null branch below then reports it.
            try
            {
                // The checkbox chooses GetAllGroupPhones over GetGroupPhones. The same flag is
                // stored as a schedule's Recursion value.
                if (chkContacts.Checked)
                {
                    dsPhones = DeviceManager.UI.modules.GroupManager.GetAllGroupPhones(strGroup, NetworkType, GroupId);
                }
                else
                {
                    dsPhones = DeviceManager.UI.modules.GroupManager.GetGroupPhones(strGroup, NetworkType, GroupId);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            // Null here means the lookup failed on this first attempt, or never ran. A table with
            // no rows gets its own message, and in both cases the form stays open.
            if (dsPhones != null)
            {
                if (dsPhones.Tables[0].Rows.Count > 0)
                {
                    // Lets the Close calls below pass the Closing check.
                    closeform = true;
                    try
                    {
                        // In schedule-edit mode with no scheduler dialog opened, the existing
                        // Schedules.xml row is rewritten. If the scheduler was opened in edit
                        // mode, the schedule is rebuilt instead. Outside edit mode, the message
                        // goes straight to the outbox unless the scheduler dialog asked for a
                        // schedule.
                        if (bScheduleEdit)
                        {
                            if (ObjScheduler == null)
                            {
                                UpdateSchedule(strScheduleName);
                                Close();
                            }
                            else if (ObjScheduler.bIsEdit)
                            {
                                CreateSchedule();
                                Close();
                            }
                            else
                            {
                                UpdateSchedule(strScheduleName);
                                Close();
                            }
                        }
                        else if (ObjScheduler == null)
                        {
                            InsertintoOutBox();
                            Close();
                        }
                        else if (ObjScheduler.bFromSchedule)
                        {
                            CreateSchedule();
                            Close();
                        }
                        else
                        {
                            InsertintoOutBox();
                            Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure in updating, scheduling or queuing is shown here, and the form
                        // stays open because Close is only reached after success.
                        MessageBox.Show(this, ex.Message, DmFlash.Rm.GetString("CodeNo:120"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:121"), DmFlash.Rm.GetString("CodeNo:121a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:122"), DmFlash.Rm.GetString("CodeNo:121a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            Cursor.Current = Cursors.Default;
            // This runs on every path that gets here, including an empty group or a failed lookup.
            // After that, a close that does not go through btnCancel is no longer vetoed.
            closeform = true;
        }

        /// <summary>
        /// Asks a web service how many credits the account has and compares that with the number of
        /// recipients. It reads dsPhones, so it must run after btnSend_Click has filled it, and it
        /// returns true only when the reply starts with "Success" and the credits cover every
        /// recipient row.
        /// </summary>
        private bool CheckValidity()
        {
            try
            {
                StringBuilder url = new StringBuilder();
                // Builds the request address from the format string in CreditsUrl, with uid and
                // pwd as its first two arguments.
                url.AppendFormat(DmMainFrame.CreditsUrl, DmMainFrame.uid, DmMainFrame.pwd);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url.ToString());
                request.Timeout = DmMainFrame.WebRequestTimeOut;
                WebResponse response = request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                // The reply is decoded as UTF-8, and only its first line is read.
                Encoding encoding = Encoding.GetEncoding("utf-8");
                StreamReader reader = new StreamReader(responseStream, encoding);
                string result = reader.ReadLine();
                reader.Close();
                response.Close();

                // The first response line is expected as "Success:<credits>". Anything else is
                // reported as a failure.
                if (result.StartsWith("Success"))
                {
                    // The credits are the text between the first and second colon. A reply of
                    // "Success" with no colon leaves parts one element long, and the
                    // IndexOutOfRangeException lands in the catch below.
                    string[] parts = result.Split(':');
                    int credits = Convert.ToInt32(parts[1]);
                    // One credit is counted per recipient row, not per message part. "Success:120"
                    // with 150 recipients returns false.
                    if (credits < dsPhones.Tables[0].Rows.Count)
                    {
                        MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:123"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    return true;
                }

                MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:124"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception)
            {
                // Any network, parse or format error ends up here and blocks the send.
                MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:125"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Rewrites the Schedules.xml row named strTempscheduleName from the current controls and
        /// fields. The schedule's timing columns are left as they are, and only the content columns
        /// are replaced.
        /// </summary>
        private void UpdateSchedule(string strTempscheduleName)
        {
            DataSet dsSchedule = new DataSet();
            dsSchedule.ReadXml(Application.StartupPath  + "\\Schedules.xml");
            // Nothing is written when the file has no schedule rows. Otherwise the whole file is
            // rewritten, whether or not a row matched.
            if (dsSchedule.Tables.Count > 0 && dsSchedule.Tables[0].Rows.Count > 0)
            {
                int rowCount = dsSchedule.Tables[0].Rows.Count;
                for (int row = 0; row < rowCount; row++)
                {
                    DataRow schedule = dsSchedule.Tables[0].Rows[row];
                    if (schedule["ScheduleName"].ToString() == strTempscheduleName)
                    {
                        // Type and PhoneNumberField get the same constants that CreateSchedule
                        // writes to its XML writer.
                        schedule["Type"] = "Contacts";
                        schedule["PhoneNumberField"] = "Mobileno";
                        schedule["Message"] = txtMessage.Text.Trim();
                        // TemplateName holds the group id, which Load reads back with
                        // Convert.ToInt32.
                        schedule["TemplateName"] = GroupId;
                        schedule["MessageType"] = cmbMsgType.Text.Trim();
                        schedule["Network"] = NetworkType;
                        // Saved as is, which can be an empty string when no picture was chosen or
                        // restored. Load then finds no file there and shows no picture.
                        schedule["BitmapPath"] = FilePath;

                        if (chkGreetings.Checked)
                        {
                            schedule["Greetings"] = cmbDear.Text;
                            // Spaces are removed in the same way as in strField, so the stored
                            // value matches a contact column name.
                            schedule["GreetingsValue"] = cmbName.Text.Replace(" ", "");
                        }
                        else
                        {
                            schedule["Greetings"] = "";
                            schedule["GreetingsValue"] = "";
                        }

                        if (chkSignature.Checked)
                        {
                            schedule["Signature"] = cmbSignature.Text;
                            schedule["SignatureValue"] = txtName.Text;
                        }
                        else
                        {
                            schedule["Signature"] = "";
                            schedule["SignatureValue"] = "";
                        }

                        // Stored as the text "True" or "False", which Load compares against and
                        // uses to set the contacts checkbox.
                        schedule["Recursion"] = chkContacts.Checked ? "True" : "False";

                        // This changes the form's Unicode checkbox rather than the row. The stored
                        // option on the next line is still taken from chkUni.Checked.
                        chkUni.Enabled = DmMainFrame.SendingOption;

                        schedule["UniCodeOption"] = chkUni.Checked ? "True" : "False";
                        break;
                    }
                }
                // WriteXml writes the whole DataSet back, so every other schedule row is saved
                // again unchanged.
                dsSchedule.WriteXml(Application.StartupPath  + "\\Schedules.xml");
            }
        }

        /// <summary>
        /// Attached to every schedule that CreateSchedule builds. When a schedule fires, it passes
        /// the schedule's name to the main frame, which carries out the run.
        /// </summary>
        public void ObjSchedule_OnTrigger(string scheduleName)
        {
            frmMain.ObjSchedule_OnTrigger(scheduleName);
        }

        /// <summary>
        /// Fills the scheduler dialog's XML writer from the form, writes its file, and then
        /// registers a live schedule of the matching type. It is reached only from btnSend_Click
        /// branches where ObjScheduler is set.
        /// </summary>
        private void CreateSchedule()
        {
            int groupId = 0;
            // PhoneNumaerField is the writer's member name as it stands. The values mirror those
            // used in UpdateSchedule.
            ObjScheduler.ObjXmlWriter.Type = "Contacts";
            ObjScheduler.ObjXmlWriter.PhoneNumaerField = "Mobileno";
            ObjScheduler.ObjXmlWriter.Message = txtMessage.Text.Trim();
            // "All Groups" takes its id from GetGroupId. Any other group is looked up by name
            // under ParentId.
            if (lblSelGroup.Text == "All Groups")
            {
                groupId = DeviceManager.UI.modules.GroupManager.GetGroupId();
            }
            else
            {
                groupId = DeviceManager.UI.modules.GroupManager.GettingGroupId(lblSelGroup.Text, ParentId);
            }
            // The group id is stored as text in TemplateName, and Load reads it back with
            // Convert.ToInt32.
            ObjScheduler.ObjXmlWriter.TemplateName = groupId.ToString();
            // SelectedValue is "Normal" or "Flash", the values given in Load, which Load compares
            // against when editing.
            ObjScheduler.ObjXmlWriter.MessageType = cmbMsgType.SelectedValue.ToString();
            ObjScheduler.ObjXmlWriter.Network = NetworkType;

            if (chkGreetings.Checked)
            {
                ObjScheduler.ObjXmlWriter.Greetings = cmbDear.Text;
                ObjScheduler.ObjXmlWriter.GreetingsValue = cmbName.Text.Replace(" ", "");
            }
            else
            {
                ObjScheduler.ObjXmlWriter.Greetings = "";
                ObjScheduler.ObjXmlWriter.GreetingsValue = "";
            }

            if (chkSignature.Checked)
            {
                ObjScheduler.ObjXmlWriter.Signature = cmbSignature.Text;
                ObjScheduler.ObjXmlWriter.SignatureValue = txtName.Text;
            }
            else
            {
                ObjScheduler.ObjXmlWriter.Signature = "";
                ObjScheduler.ObjXmlWriter.SignatureValue = "";
            }

            // Stored as a bool here, while UpdateSchedule writes the strings "True" and "False"
            // for the same column.
            ObjScheduler.ObjXmlWriter.Recursion = chkContacts.Checked;

            // In edit mode the old schedule is removed before the new XML is written under the
            // scheduler's name.
            if (ObjScheduler.bIsEdit)
            {
                EventScheduler.SchedulerUtilities.RemoveSchedule(ObjScheduler.strScheduleName);
            }

            ObjScheduler.ObjXmlWriter.UniCodeOption = chkUni.Checked;
            ObjScheduler.ObjXmlWriter.BitmapPath = FilePath;
            // The XML is written before the in-memory schedule below is built, so the file holds
            // the schedule even if building or registering it fails.
            ObjScheduler.ObjXmlWriter.WritingXMLFile();

            EventScheduler.Schedule schedule = null;
            if (ObjScheduler.ObjXmlWriter.ScheduleType == EventScheduler.ScheduleType.ONETIME)
            {
                // A one-time schedule needs only the name and the next invoke time.
                schedule = new EventScheduler.OneTimeSchedule(ObjScheduler.ObjXmlWriter.ScheduleName, ObjScheduler.ObjXmlWriter.NextInvokeTime);
                schedule.OnTrigger += new EventScheduler.Invoke(ObjSchedule_OnTrigger);
            }
            // Only interval and daily schedules get the week-day restriction from RunOnlyOn.
            if (ObjScheduler.ObjXmlWriter.ScheduleType == EventScheduler.ScheduleType.INTERVAL)
            {
                // An interval schedule also takes the interval and the window from RunFromTime to
                // RunToTime in which it may fire.
                schedule = new EventScheduler.IntervalSchedule(ObjScheduler.ObjXmlWriter.ScheduleName, ObjScheduler.ObjXmlWriter.NextInvokeTime, ObjScheduler.ObjXmlWriter.Interval, ObjScheduler.ObjXmlWriter.RunFromTime, ObjScheduler.ObjXmlWriter.RunToTime);
                EventScheduler.SchedulerUtilities.SetScheduleWeekDays(ref schedule, ObjScheduler.ObjXmlWriter.RunOnlyOn);
                schedule.OnTrigger += new EventScheduler.Invoke(ObjSchedule_OnTrigger);
            }
            if (ObjScheduler.ObjXmlWriter.ScheduleType == EventScheduler.ScheduleType.DAILY)
            {
                schedule = new EventScheduler.DailySchedule(ObjScheduler.ObjXmlWriter.ScheduleName, ObjScheduler.ObjXmlWriter.NextInvokeTime);
                EventScheduler.SchedulerUtilities.SetScheduleWeekDays(ref schedule, ObjScheduler.ObjXmlWriter.RunOnlyOn);
                schedule.OnTrigger += new EventScheduler.Invoke(ObjSchedule_OnTrigger);
            }
            if (ObjScheduler.ObjXmlWriter.ScheduleType == EventScheduler.ScheduleType.WEEKLY)
            {
                // Weekly and monthly schedules are built from the name and the next invoke time
                // alone, with no week-day list.
                schedule = new EventScheduler.WeeklySchedule(ObjScheduler.ObjXmlWriter.ScheduleName, ObjScheduler.ObjXmlWriter.NextInvokeTime);
                schedule.OnTrigger += new EventScheduler.Invoke(ObjSchedule_OnTrigger);
            }
            if (ObjScheduler.ObjXmlWriter.ScheduleType == EventScheduler.ScheduleType.MONTHLY)
            {
                schedule = new EventScheduler.MonthlySchedule(ObjScheduler.ObjXmlWriter.ScheduleName, ObjScheduler.ObjXmlWriter.NextInvokeTime);
                schedule.OnTrigger += new EventScheduler.Invoke(ObjSchedule_OnTrigger);
            }

            // Editing re-adds under the old name. A new schedule passes an empty name.
            if (ObjScheduler.bIsEdit)
            {
                EventScheduler.Scheduler.AddSchedule(schedule, ObjScheduler.strScheduleName);
                return;
            }
            EventScheduler.Scheduler.AddSchedule(schedule, "");
        }

        /// <summary>
        /// Queues the send for the recipients in dsPhones, using the fields that btnSend_Click
        /// copied. It writes a sent-items record first and then starts the outbox on a new thread.
        /// </summary>
        private void InsertintoOutBox()
        {
            try
            {
                OutBox outBox = new OutBox();
                // An empty LvColName means no sort column is set in the main frame, so the rows go
                // to the outbox in lookup order.
                if (frmMain.LvColName != "")
                {
                    // Clone copies only the schema. Rows are imported in the main frame's list
                    // sort order, so the outbox walks recipients in that order.
                    DataSet dsSorted = dsPhones.Clone();
                    // An empty filter selects all rows. The column is bracketed so names with
                    // spaces parse, e.g. "[Name] ASC".
                    DataRow[] sortedRows = dsPhones.Tables[0].Select("", "[" + frmMain.LvColName + "] " + frmMain.ColOrder);
                    foreach (DataRow row in sortedRows)
                    {
                        dsSorted.Tables[0].ImportRow(row);
                    }
                    outBox.DataSource = dsSorted.Tables[0];
                }
                else
                {
                    outBox.DataSource = dsPhones.Tables[0];
                }

                // The copied message is trimmed here. strDear, strName, strSignature and strField
                // are passed untrimmed.
                outBox.SMSMessage = strMsg.Trim();
                // Index 0 is always Normal, and any other index is treated as Flash. This relies
                // on the order of the items added in Load.
                if (cmbMsgType.SelectedIndex == 0)
                {
                    outBox.SMSMessageType = MessageType.Normal;
                }
                else
                {
                    outBox.SMSMessageType = MessageType.Flash;
                }
                outBox.UniCodeSupport = chkUni.Checked;
                if (!multiplepictureflag)
                {
                    outBox.FilePath = FilePath;
                }
                // Templates is cleared, and the outbox takes its greeting and signature from
                // Salutation, Signature and ToField instead.
                outBox.Templates = null;
                outBox.Salutation = strDear;
                // From is the signature name in strName. It stays whatever it was before, possibly
                // empty, when the signature is off and strName was never set.
                outBox.From = strName;
                outBox.PhoneNumberField = "Mobileno";
                outBox.GroupName = strGroup;
                outBox.Signature = strSignature;
                // ToField names the contact column whose value fills the greeting, such as
                // "firstname".
                outBox.ToField = strField;
                outBox.Source = "Contacts";

                // The id is in 0..9999 and is shared by the sent-items record and the outbox run.
                Random random = new Random();
                outBox.SentItemId = random.Next(10000);

                // The sent-items record is written on the UI thread before the outbox thread
                // starts, so it exists even if the outbox later fails.
                DeviceManager.UI.modules.DBUtilities dbUtilities = new DeviceManager.UI.modules.DBUtilities();
                // Single quotes in the message are doubled before it reaches InsertSentItems.
                dbUtilities.InsertSentItems(outBox.From.ToString(), outBox.GroupName.ToString(), outBox.SMSMessage.Replace("'", "''"), DateTime.Now.ToString(), outBox.SentItemId);
                // The outbox runs on its own thread so the form can close at once. The thread is
                // not joined.
                ObjThrOutBox = new Thread(new ThreadStart(outBox.InsertIntoOutBox));
                ObjThrOutBox.Start();
            }
            catch (Exception ex)
            {
                // Only failures in building the outbox, writing sent items or starting the thread
                // are caught here. Exceptions thrown inside InsertIntoOutBox on the new thread do
                // not reach this catch.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Asks for confirmation. OK sets closeform before Close so the Closing handler lets the
        /// form close.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:126"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                closeform = true;
                Close();
                return;
            }
            // Keeps the Closing handler vetoing the close that btnCancel's DialogResult would
            // otherwise trigger.
            closeform = false;
        }

        /// <summary>
        /// Estimates how many characters the greeting and signature add, matching ExtraText piece
        /// by piece. totalLength is assigned only after both parts are done, so an exception
        /// anywhere returns 0.
        /// </summary>
        private int Length()
        {
            int totalLength = 0;
            try
            {
                int greetingLength = 0;
                int signatureLength = 0;
                int longestName = 0;
                if (chkGreetings.Checked)
                {
                    // Reads the group by its label text, not GroupId.
                    DataSet dsGroupPhones = DeviceManager.UI.modules.GroupManager.GetGroupPhones(lblSelGroup.Text);
                    // An empty group leaves longestName at 0. The ",\n" and salutation lengths are
                    // still added.
                    if (dsGroupPhones.Tables[0].Rows.Count > 0)
                    {
                        string column = cmbName.Text.ToString().Replace(" ", "");
                        // The column is the combo text without spaces, so "first name" reads
                        // column "firstname".
                        longestName = dsGroupPhones.Tables[0].Rows[0][column].ToString().Length;
                        // Starts at row 1 because row 0 already seeded longestName. A missing
                        // column throws, which returns 0 through the catch.
                        for (int row = 1; row < dsGroupPhones.Tables[0].Rows.Count; row++)
                        {
                            if (dsGroupPhones.Tables[0].Rows[row][column].ToString().Length > longestName)
                            {
                                longestName = dsGroupPhones.Tables[0].Rows[row][column].ToString().Length;
                            }
                        }
                    }
                    // This mirrors ExtraText: the longest name plus ",\n" (2), and the salutation
                    // plus a space (1) unless it is "None". A salutation "Hi" with a 6-character
                    // longest name gives 6 + 2 + 2 + 1 = 11.
                    greetingLength += longestName + 2;
                    if (cmbDear.Text != "None")
                    {
                        greetingLength += cmbDear.Text.Length + 1;
                    }
                }
                if (chkSignature.Checked)
                {
                    // The name plus ExtraText's trailing space (1), and the signature text plus
                    // ",\n" (2) unless it is "None". "Regards" with a 4-character name gives 4 + 1
                    // + 7 + 2 = 14.
                    signatureLength += txtName.Text.Trim().Length + 1;
                    if (cmbSignature.Text != "None")
                    {
                        signatureLength += cmbSignature.Text.Length + 2;
                    }
                }
                totalLength = greetingLength + signatureLength;
                return totalLength;
            }
            catch (Exception)
            {
                return totalLength;
            }
        }

        private void txtMessage_TextChanged(object sender, System.EventArgs e)
        {
            // ChangePicture runs first so a blank message unchecks create-picture before counting.
            ChangePicture();
            NoofMessages();
            // Checks whether the text holds the picture marker, which inserting or generating a
            // picture adds.
            if (txtMessage.Text.IndexOf("<%Picture%>") >= 0)
            {
                // Picture messages disable Unicode and drop the Flash item. Index 1 is assumed to
                // be Flash.
                chkUni.Checked = false;
                chkUni.Enabled = false;
                label1.Visible = true;
                label1.Text = DmFlash.Rm.GetString("CodeNo:Txt112");
                if (cmbMsgType.Items.Contains(DmFlash.Rm.GetString("CodeNo:Txt114")))
                {
                    cmbMsgType.Items.RemoveAt(1);
                    cmbMsgType.SelectedIndex = 0;
                }
                // This message appears on every text change for as long as the marker is present
                // and no picture is loaded.
                if (SMSPicture.Image == null)
                {
                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:127"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                // Unicode becomes available again but is not re-checked. Its previous state was
                // cleared when the marker appeared.
                chkUni.Enabled = true;
                label1.Visible = false;
                btnInsertPicture.Text = DmFlash.Rm.GetString("CodeNo:Txt113");
                if (DmMainFrame.SendingOption)
                {
                    // The re-added Flash item carries display text only. The items added in Load
                    // also carry a value.
                    Janus.Windows.EditControls.UIComboBoxItem flashItem = new Janus.Windows.EditControls.UIComboBoxItem();
                    flashItem.Text = DmFlash.Rm.GetString("CodeNo:Txt114");
                    if (!cmbMsgType.Items.Contains(DmFlash.Rm.GetString("CodeNo:Txt114")))
                    {
                        // Flash is put back at index 1 to keep the index mapping used by
                        // InsertintoOutBox.
                        cmbMsgType.Items.Insert(1, flashItem);
                    }
                }
                // Removing the marker drops the preview image, but FilePath keeps its value.
                SMSPicture.Image = null;
            }
        }

        private void txtFrom_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void chkGreetings_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the group box is enabled here. The greeting values are copied at send time.
            if (chkGreetings.Checked)
            {
                grpGreetings.Enabled = true;
            }
            else
            {
                // Clearing the copies keeps a greeting captured by an earlier send attempt out of
                // a later send made with greetings off.
                strDear = "";
                strField = "";
                grpGreetings.Enabled = false;
            }
            NoofMessages();
        }

        private void chkSignature_CheckedChanged(object sender, System.EventArgs e)
        {
            // Toggling resets the name to strFrom, discarding any edit in txtName.
            inttotallength = Length();
            txtName.Text = strFrom;
            // The group box follows the checkbox, matching what Load sets up.
            grpsignature.Enabled = chkSignature.Checked;
            NoofMessages();
        }

        private void txtName_TextChanged(object sender, System.EventArgs e)
        {
            // Recounts on every name change, because the name is part of the signature text that
            // ExtraText adds.
            NoofMessages();
        }

        private void uiPnlGrpSMSContainer_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// KeyPress fires before the character is inserted, so this count lags one key. TextChanged
        /// recounts afterwards.
        /// </summary>
        private void txtMessage_KeyPress(object sender, KeyPressEventArgs e)
        {
            ChangePicture();
            NoofMessages();
        }

        /// <summary>
        /// Creating a picture is offered only for non-blank text. Blank text also unchecks it.
        /// </summary>
        private void ChangePicture()
        {
            if (txtMessage.Text.Trim().Length > 0)
            {
                chkCreatePictureSMS.Enabled = true;
                return;
            }
            // Unchecking re-enters chkCreatePictureSMS_CheckedChanged only if the box was checked.
            // With status false, its restore branch runs, and on blank text there is no marker to
            // replace.
            chkCreatePictureSMS.Checked = false;
            chkCreatePictureSMS.Enabled = false;
        }

        private void cmbName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The name column only affects the count when greetings are on, so the recount is
            // skipped otherwise.
            if (chkGreetings.Checked)
            {
                NoofMessages();
            }
        }

        private void cmbDear_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The salutation text changes the greeting length, so the count is refreshed.
            NoofMessages();
        }

        private void cmbSignature_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            NoofMessages();
        }

        private void chkSignature_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void cmbSignature_Validating(object sender, CancelEventArgs e)
        {
        }

        private void cmbSignature_Click(object sender, System.EventArgs e)
        {
        }

        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress runs before the key's character is inserted, so the count here lags one key
            // behind the TextChanged recount.
            NoofMessages();
        }

        private void cmbMsgType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 is the Normal item, and every other index gets the Flash hint text.
            if (cmbMsgType.SelectedIndex == 0)
            {
                label1.Text = DmFlash.Rm.GetString("CodeNo:Txt115");
                return;
            }
            label1.Text = DmFlash.Rm.GetString("CodeNo:Txt116");
        }

        private void btnSchedule_Click(object sender, System.EventArgs e)
        {
            // Edition 0 cannot schedule. Editing opens the scheduler on the existing name and
            // leaves the send caption unchanged.
            try
            {
                if (frmMain.eAppEdition == 0)
                {
                    MessageBox.Show(frmMain.StandardEditionMessage.ToString(), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (bScheduleEdit)
                {
                    // In edit mode the scheduler opens on the existing schedule name. ObjScheduler
                    // is kept whatever the dialog returns, and btnSend_Click then branches on its
                    // bIsEdit.
                    ObjScheduler = new EventScheduler.SchedulerUI(strScheduleName, true);
                    ObjScheduler.ShowDialog();
                }
                else
                {
                    ObjScheduler = new EventScheduler.SchedulerUI();
                    ObjScheduler.ShowDialog();
                    // ObjScheduler is kept even when the dialog is cancelled. btnSend_Click then
                    // checks bFromSchedule to decide between scheduling and sending now.
                    if (ObjScheduler.DialogResult == DialogResult.OK)
                    {
                        btnSend.Text = DmFlash.Rm.GetString("CodeNo:Txt117");
                    }
                    else
                    {
                        btnSend.Text = DmFlash.Rm.GetString("CodeNo:Txt118");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Updates lblLength with the character and part count for the text as it will be sent. Any
        /// exception, such as a missing contact column, is swallowed and leaves the label
        /// unchanged.
        /// </summary>
        private void NoofMessages()
        {
            try
            {
                int charCount = 0;
                string extraText = ExtraText();
                string fullMessage = "";
                int parts = 0;
                // A message with the marker is counted as picture parts from FilePath, with no
                // character count shown.
                if (txtMessage.Text.IndexOf("<%Picture%>") < 0)
                {
                    // The counted text includes ExtraText, so the greeting and the signature both
                    // add to the parts.
                    fullMessage = txtMessage.Text + extraText;
                    if (chkUni.Checked)
                    {
                        // Unicode text is counted by the device's UCS-2 rule, and other text by
                        // its default rule. Both also return a character count through charCount.
                        parts = frmMain.device.NumberOfUCS2Parts(fullMessage, out charCount);
                    }
                    else
                    {
                        parts = frmMain.device.NumberOfParts(fullMessage, out charCount);
                    }
                    if (!DmMainFrame.SendingOption && fullMessage.Length > 160 && !chkUni.Checked)
                    {
                        // Without SendingOption, plain text over 160 characters is counted as
                        // length / 153 + 1 parts, overriding the device count. 200 characters
                        // gives 1 + 1 = 2 parts.
                        parts = fullMessage.Length / 153 + 1;
                    }

                    // For one part or fewer, the label shows the literal 1 instead of the computed
                    // count.
                    if (parts > 1)
                    {
                        lblLength.Text = DmFlash.Rm.GetString("CodeNo:Txt119") + " " + charCount + "            " + DmFlash.Rm.GetString("CodeNo:Txt119a") + " " + parts.ToString();
                    }
                    else
                    {
                        lblLength.Text = DmFlash.Rm.GetString("CodeNo:Txt119") + " " + charCount + "           " + DmFlash.Rm.GetString("CodeNo:Txt119a") + " 1";
                    }
                }
                else
                {
                    // With the marker present, the count comes from the picture file at FilePath,
                    // and only parts are shown.
                    parts = frmMain.device.NumOfPicMessages(FilePath, null, "sdfsdfsdfsdf");
                    lblLength.Text = DmFlash.Rm.GetString("CodeNo:Txt119a") + " " + parts.ToString();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the greeting and signature text that is appended for counting. The greeting uses
        /// the longest name in DmMainFrame.dsSelected, while Length reads the group phones by
        /// label, so the two can differ if those datasets differ. Any exception returns whatever
        /// has been built, which is the empty string.
        /// </summary>
        private string ExtraText()
        {
            string extraText = "";
            try
            {
                string greeting = "";
                string salutation;
                string longestName = "";
                string signature = "";
                int longestLength = 0;
                if (chkGreetings.Checked)
                {
                    DataSet dsSelected = DmMainFrame.dsSelected;
                    // A salutation of "None" drops the salutation word and its space but keeps the
                    // name and ",\n".
                    if (cmbDear.SelectedValue.ToString() != "None")
                    {
                        salutation = cmbDear.Text.ToString() + " ";
                    }
                    else
                    {
                        salutation = "";
                    }
                    // With no selected rows, the greeting is only the salutation followed by
                    // ",\n".
                    if (dsSelected.Tables.Count > 0 && dsSelected.Tables[0].Rows.Count > 0)
                    {
                        string column = cmbName.Text.ToString().Replace(" ", "");
                        // Seeding from row 0 but leaving longestName empty means that when row 0
                        // is the longest, the loop never assigns it. The fallback below covers
                        // that case.
                        longestLength = dsSelected.Tables[0].Rows[0][column].ToString().Length;
                        int rowCount = dsSelected.Tables[0].Rows.Count;
                        for (int row = 0; row < rowCount; row++)
                        {
                            int length = dsSelected.Tables[0].Rows[row][column].ToString().Length;
                            if (length > longestLength)
                            {
                                longestName = dsSelected.Tables[0].Rows[row][column].ToString();
                                longestLength = length;
                            }
                        }
                        // Reached when no later row is strictly longer than row 0, including a
                        // single-row table.
                        if (longestName == "")
                        {
                            longestName = dsSelected.Tables[0].Rows[0][column].ToString();
                        }
                    }
                    greeting = salutation + longestName;
                    // The greeting ends in ",\n". "Hi " plus a 6-character name plus ",\n" is 11
                    // characters, the same figure Length computes.
                    greeting += ",\n";
                }
                if (chkSignature.Checked)
                {
                    if (cmbSignature.SelectedValue.ToString() != "None")
                    {
                        // Produces the signature text, then ",\n", then the name. For "Regards"
                        // and "AB" this is "Regards,\nAB", and the line below adds a space.
                        signature = cmbSignature.Text.ToString() + ",\n" + txtName.Text;
                    }
                    else
                    {
                        signature = txtName.Text;
                    }
                    // The trailing space is counted by Length as the +1 on the name.
                    signature += " ";
                }
                extraText = greeting + signature;
                return extraText;
            }
            catch (Exception)
            {
                return extraText;
            }
        }

        private string AfterPictureMessage()
        {
            // Unlike ExtraText, there is no trailing space here. When the signature is "None", the
            // name is put on its own line with a leading "\n".
            string signature = "";
            // Empty when the signature is off. btnSend_Click adds this to the message before
            // checking the 45-character limit after the marker.
            if (chkSignature.Checked)
            {
                if (cmbSignature.SelectedValue.ToString() != "None")
                {
                    signature = cmbSignature.Text.ToString() + ",\n" + txtName.Text;
                }
                else
                {
                    signature = "\n" + txtName.Text;
                }
            }
            return signature;
        }

        private void btnGroups_Click(object sender, System.EventArgs e)
        {
            // The group picker is modal. If it is not closed with OK, the group, its ids and the
            // contacts option stay as they were.
            SelectGroup selectGroup = new SelectGroup();
            selectGroup.ShowDialog(this);
            if (selectGroup.DialogResult == DialogResult.OK)
            {
                // The check is case-insensitive. For all groups the contacts option is disabled
                // and cleared, and ParentId is left as it was.
                if (selectGroup.GroupName.ToLower() == "all groups")
                {
                    chkContacts.Enabled = false;
                    chkContacts.Checked = false;
                    lblSelGroup.Text = selectGroup.GroupName;
                    strGroup = lblSelGroup.Text;
                    // For all groups, GroupId takes the picker's NodeId while ParentId keeps its
                    // previous value.
                    GroupId = selectGroup.NodeId;
                    return;
                }
                // Other groups offer the contacts option only when SendFlag is set. The checkbox's
                // checked state is kept.
                chkContacts.Enabled = DmMainFrame.SendFlag;
                lblSelGroup.Text = selectGroup.GroupName;
                strGroup = lblSelGroup.Text;
                GroupId = selectGroup.NodeId;
                ParentId = selectGroup.ParentId;
            }
        }

        private void DmFrmSendGrpSMS_Closing(object sender, CancelEventArgs e)
        {
            // Closing is vetoed unless closeform is set. btnCancel carries DialogResult.Cancel, so
            // without this a declined confirmation would still close the form.
            e.Cancel = !closeform;
        }

        private void btnInsertPicture_Click(object sender, System.EventArgs e)
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                // Only .bmp files are offered, and the device's IsValidBitmap check decides
                // whether the chosen file is accepted.
                dialog.DefaultExt = "BMP";
                dialog.Filter = "BMP Files | *.bmp";
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (frmMain.device.IsValidBitmap(dialog.FileName))
                    {
                        FilePath = dialog.FileName;
                        SMSPicture.SizeMode = PictureBoxSizeMode.CenterImage;
                        // The preview, FilePath and the marker are set only after the device
                        // accepts the file, so a rejected file leaves the previous picture in
                        // place.
                        SMSPicture.Image = Image.FromFile(FilePath);
                        // The marker is appended only once, however many pictures are chosen.
                        if (txtMessage.Text.IndexOf("<%Picture%>") < 0)
                        {
                            txtMessage.Text = txtMessage.Text + "<%Picture%>";
                        }
                        // A bitmap forces non-Unicode. txtMessage_TextChanged also unchecks
                        // Unicode when the marker appears.
                        chkUni.Enabled = false;
                    }
                    else
                    {
                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:129"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // A cancelled file dialog only changes the button caption and leaves FilePath
                    // unchanged.
                    btnInsertPicture.Text = DmFlash.Rm.GetString("CodeNo:Txt126");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void chkUni_CheckedChanged(object sender, System.EventArgs e)
        {
            // Switching between Unicode and default counting changes the part count, so the label
            // is refreshed.
            NoofMessages();
        }

        private void lblMsgType_Click(object sender, System.EventArgs e)
        {
        }

        private void chkCreatePictureSMS_CheckedChanged(object sender, System.EventArgs e)
        {
            // Shows a wait cursor while the picture is rendered. The cursor is reset at the end of
            // the handler.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (chkCreatePictureSMS.Checked)
                {
                    if (txtMessage.Text.IndexOf("<%Picture%>") >= 0)
                    {
                        MessageBox.Show("Picture Message is already created", "eZSMS Manager", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // This marks the uncheck below as programmatic. Setting Checked re-enters
                        // this handler, and status keeps the else branch from replacing the marker
                        // with strSMS.
                        status = true;
                        chkCreatePictureSMS.Checked = false;
                        return;
                    }
                    status = false;
                    // Generated pictures go to a Pictures folder under the startup path, which is
                    // created the first time it is needed.
                    string picturePath = Path.Combine(Application.StartupPath, "Pictures");
                    if (!Directory.Exists(picturePath))
                    {
                        Directory.CreateDirectory(picturePath);
                    }
                    // CreatePic renders ImageText. CreateImage and createbitmap run in that order,
                    // and the file that is saved is the object's bwimage.
                    DeviceManager.UI.modules.CreatePic createPic = new DeviceManager.UI.modules.CreatePic();
                    createPic.ImageText = txtMessage.Text;
                    // The typed text is kept so that unchecking can put it back in place of the
                    // marker.
                    strSMS = txtMessage.Text;
                    // The file name is the current time as text, with '/', ':' and ' ' turned into
                    // '_', and has no extension. It therefore follows the culture's date format,
                    // and two pictures made in the same second share a path.
                    picturePath = Path.Combine(picturePath, DateTime.Now.ToString().Replace("/", "_").Replace(":", "_").Replace(" ", "_"));
                    Bitmap bitmap = createPic.CreateImage();
                    bitmap = createPic.createbitmap(bitmap);
                    createPic.bwimage.Save(picturePath);
                    // The generated file is used only if the device accepts it. Otherwise the
                    // checkbox is cleared, which re-enters this handler.
                    if (frmMain.device.IsValidBitmap(picturePath))
                    {
                        SMSPicture.Image = Image.FromFile(picturePath);
                        FilePath = picturePath;
                        // The whole message becomes the marker. The text now lives only in the
                        // generated image and in strSMS.
                        txtMessage.Text = "<%Picture%>";
                    }
                    else
                    {
                        SMSPicture.Image = null;
                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:129"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        chkCreatePictureSMS.Checked = false;
                    }
                }
                else if (!status)
                {
                    SMSPicture.Image = null;
                    // Restores the text saved when the picture was created. This runs only when
                    // the uncheck did not come from the "already created" path.
                    txtMessage.Text = txtMessage.Text.Replace("<%Picture%>", strSMS);
                }
            }
            catch (Exception)
            {
                // Unchecking here re-enters the handler with status false, unless it was set on
                // the "already created" path. The restore branch then replaces any marker with
                // strSMS.
                MessageBox.Show("Failed to create the image", "eZSMS Manager", MessageBoxButtons.OK, MessageBoxIcon.Error);
                chkCreatePictureSMS.Checked = false;
            }
            this.Cursor = Cursors.Default;
        }

        private void chkCreatePictureSMS_CheckStateChanged(object sender, System.EventArgs e)
        {
        }

        public static int intsendingcount = 0;
    }
}
