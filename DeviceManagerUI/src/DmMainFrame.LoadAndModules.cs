using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Chaliy.Windows.Forms;
using DeviceManager.Modules;
using DeviceManager.UI.modules;
using Janus.Windows.UI;
using Janus.Windows.UI.Dock;
using Microsoft.Win32;

namespace DeviceManager.UI
{
	/// <summary>
	/// The main frame's start-up, its left-hand trees per module and the enabling of commands
	/// per module.
	/// </summary>
	public partial class DmMainFrame : System.Windows.Forms.Form
	{
		private System.Resources.ResourceManager res;
		/// <summary>Context-menu delegates posted with BeginInvoke: group tree, list, schedules tree.</summary>
		private ShowMenu showTreeMenu;
		private ShowMenu showListMenu;
		private ShowMenu showScheduleMenu;

		/// <summary>The form's own resources, read by InitializeComponentPart8.</summary>
		private System.Resources.ResourceManager Res
		{
			get
			{
				if (res == null)
					res = new System.Resources.ResourceManager(typeof(DmMainFrame));
				return res;
			}
		}

		/// <summary>The menu bar.</summary>
		private Janus.Windows.UI.CommandBars.UICommandBar tbrStandard
		{
			get { return this.d; }
		}

		/// <summary>
		/// What the other parts leave unset: the left panel (group tree over the nav bar), the
		/// bottom panel with the message tabs, the list view and the context-menu delegates.
		/// </summary>
		private void InitializeComponentPart13()
		{
			// 
			// pnlEntities
			// 
			this.pnlEntities.InnerContainer = this.pnlEntitiesContainer;
			this.pnlEntities.Name = "pnlEntities";
			this.pnlEntities.Size = new System.Drawing.Size(200, 506);
			this.uiPanelManager.AddDockPanelInfo(this.pnlEntities.Id, PanelDockStyle.Left, new System.Drawing.Size(200, 506), true);
			this.pnlEntitiesContainer.Controls.Add(this.pnlTopGroups);
			this.pnlEntitiesContainer.Controls.Add(this.pnlBottomGroups);
			this.pnlEntitiesContainer.Name = "pnlEntitiesContainer";
			this.pnlTopGroups.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTopGroups.Name = "pnlTopGroups";
			this.pnlTopGroups.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTopGroups_Paint);
			this.pnlBottomGroups.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottomGroups.Height = 152;
			this.pnlBottomGroups.Name = "pnlBottomGroups";
			this.officeNavBarAreaTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.officeNavBarAreaTree.Name = "officeNavBarAreaTree";
			this.officeNavBarAreaTree.Load += new System.EventHandler(this.officeNavBarAreaTree_Load);
			this.officeNavBarAreaTree.Resize += new System.EventHandler(this.officeNavBarAreaTree_Resize);
			// 
			// pnlProps fills what the other panels leave
			// 
			this.uiPanelManager.AddDockPanelInfo(this.pnlProps.Id, PanelDockStyle.Fill, this.pnlProps.Size, true);
			// 
			// uiPanel0: the message tabs along the bottom
			// 
			this.uiPanel0.Id = new System.Guid("4e131dd7-e126-4349-8f7e-adb1b7b23513");
			this.uiPanel0.InnerContainer = this.uiPanel0Container;
			this.uiPanel0.Name = "uiPanel0";
			this.uiPanel0.Text = "Messages";
			this.uiPanelManager.Panels.Add(this.uiPanel0);
			this.uiPanelManager.AddDockPanelInfo(this.uiPanel0.Id, PanelDockStyle.Bottom, new System.Drawing.Size(846, 120), true);
			this.uiPanel0Container.Name = "uiPanel0Container";
			this.Controls.Add(this.uiPanel0);
			// 
			// lvDeviceInfo
			// 
			this.lvDeviceInfo.HideSelection = false;
			this.lvDeviceInfo.Name = "lvDeviceInfo";
			this.lvDeviceInfo.View = System.Windows.Forms.View.Details;
			this.lvDeviceInfo.Click += new System.EventHandler(this.lvDeviceInfo_Click);
			this.lvDeviceInfo.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvDeviceInfo_ColumnClick);
			this.lvDeviceInfo.DoubleClick += new System.EventHandler(this.lvDeviceInfo_DoubleClick);
			this.lvDeviceInfo.ItemActivate += new System.EventHandler(this.lvDeviceInfo_ItemActivate);
			this.lvDeviceInfo.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvDeviceInfo_ItemCheck);
			this.lvDeviceInfo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvDeviceInfo_KeyDown);
			this.lvDeviceInfo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvDeviceInfo_KeyPress);
			this.lvDeviceInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvDeviceInfo_MouseDown);
			this.lvDeviceInfo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvDeviceInfo_MouseUp);
			this.lvDeviceInfo.SelectedIndexChanged += new System.EventHandler(this.lvDeviceInfo_SelectedIndexChanged);
			// 
			// the device's state at the right of the status bar; the old list buttons stay hidden
			// 
			System.Windows.Forms.AnchorStyles bottomRight = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.label1.Anchor = bottomRight;
			this.label1.Location = new System.Drawing.Point(665, 662);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.MouseHover += new System.EventHandler(this.label1_MouseHover);
			this.progressBar2.Anchor = bottomRight;
			this.progressBar2.Location = new System.Drawing.Point(790, 661);
			this.progressBar2.Name = "progressBar2";
			this.progressBar2.Size = new System.Drawing.Size(90, 16);
			this.progressBar1.Anchor = bottomRight;
			this.progressBar1.Location = new System.Drawing.Point(890, 662);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(90, 14);
			this.label2.Name = "label2";
			this.label2.Visible = false;
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Visible = false;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Visible = false;
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Visible = false;
			// 
			// the search text that SearchNameOrMobile reads, on the bar beside the search field combo
			// 
			Control searchText = this.mnuTooSearchLabelText.Control;
			searchText.Anchor = this.cmbSearch.Anchor;
			searchText.Location = new System.Drawing.Point(580, 1);
			searchText.Size = new System.Drawing.Size(130, 21);
			this.TopRebar1.Controls.Add(searchText);
			// 
			// context menus
			// 
			this.treeMenuHandler = new ShowMenu(this.DmMainFrame_OnShowTreeMenu);
			this.listMenuHandler = new ShowMenu(this.DmMainFrame_OnShowListMenu);
			this.templateTreeMenuHandler = new ShowMenu(this.DmMainFrame_OnShowTemplateTreeMenu);
			this.scheduleMenuHandler = new ShowMenu(this.DmMainFrame_OnShowScheduleMenu);
			this.OnShowTreeMenu += this.treeMenuHandler;
			this.OnShowListMenu += this.listMenuHandler;
			this.OnShowTemplateMenu += this.templateTreeMenuHandler;
			this.OnShowScheduleMenu += this.scheduleMenuHandler;
			this.showTreeMenu = this.treeMenuHandler;
			this.showListMenu = this.listMenuHandler;
			this.showScheduleMenu = this.scheduleMenuHandler;
			// The send-by-network popups, beside the send-to-all commands of the group and template menus.
			this.tvSelGroupMenu.Commands.Insert(this.tvSelGroupMenu.Commands.IndexOf(this.DirectAll1) + 1, this.mnuSendSMS);
			this.tvtemplatemenu.Commands.Insert(this.tvtemplatemenu.Commands.IndexOf(this.mnuTemplateAll2) + 1, this.mnuSendSMSTemplate);
			// Art the resources leave out: blank images up to the highest index the code reads.
			while (this.mnuImages.Images.Count < 116)
				this.mnuImages.Images.Add(new Bitmap(16, 16));
			while (this.tvImages.Images.Count < 60)
				this.tvImages.Images.Add(new Bitmap(16, 16));
		}

		/// <summary>
		/// Start-up: the shared objects, the settings, the web options, the device, the schedules,
		/// the outbox sender and the timers; then the Contacts module.
		/// </summary>
		private void DmMainFrame_Load(object sender, System.EventArgs e)
		{
			// The message tabs are made after InitializeComponent (InitializeTabControls).
			this.uiPanel0Container.Controls.Add(this.tcMsgView);
			// Dock order: menu and toolbar, status bar, message tabs, left panel; the list fills the rest.
			this.uiPanel0.SendToBack();
			this.statusBar.SendToBack();
			this.TopRebar1.SendToBack();
			this.pnlProps.BringToFront();
			this.mnuTooSearchLabelText.Control.BringToFront();
			this.cmbSearch.BringToFront();
			this.btnSearch.BringToFront();
			this.pbRed.BringToFront();
			this.pbGreen.BringToFront();

			this.TextChanged += new System.EventHandler(this.DmMainFrame_TextChanged);

			Event = new AutoResetEvent(false);
			ObjTaskbar = new TaskbarNotifier();
			ObjTaskbar.CloseClick += new EventHandler(CloseClick);
			ObjTaskbar.TitleClick += new EventHandler(TitleClick);
			ObjTaskbar.ContentClick += new EventHandler(ContentClick);
			ObjLogWriter = new LogWriter(this);
			ObjOutBox = new DmFrmOutbox(this);

			ConfigNoOfThreads = ReadSetting("ConfigNoOfThreads", 1);
			ConfigAutoResetTimeInterval = ReadSetting("ConfigAutoResetTimeInterval", -1);
			RetryCount = ReadSetting("RetryCount", 0);
			WebRequestTimeOut = ReadSetting("WebRequestTimeOut", 30000);
			NewVersion = ConfigurationSettings.AppSettings["Newversion"] == "true";

			AccessWebOptions();
			DefineSchemeForDataSets();
			StartDevice();
			StartSchedules();

			AutoResetEventFlag = true;
			Thread thrSender = new Thread(new ThreadStart(SendingMessages));
			thrSender.Name = "eZSMS Outbox Sender";
			thrSender.IsBackground = true;
			thrSender.Start();

			this.LogTimer.Interval = 10000;
			this.LogTimer.Tick += new EventHandler(LogTimer_Tick);
			this.timer1.Tick += new EventHandler(timer1_Tick);
			this.LogTimer.Start();
			this.timer1.Start();
			SystemEvents.TimeChanged += new EventHandler(SystemEvents_TimeChanged);
			SystemEvents.SessionEnding += new SessionEndingEventHandler(SystemEvents_SessionEnding);

			if (this.officeNavBarAreaTree.NavBarItems != null && this.officeNavBarAreaTree.NavBarItems.Count > 3)
				officeNavBarAreaTree_NavBarItemClick(this.officeNavBarAreaTree.NavBarItems[3], EventArgs.Empty);
		}

		private static int ReadSetting(string key, int defaultValue)
		{
			int value;
			return int.TryParse(ConfigurationSettings.AppSettings[key], out value) ? value : defaultValue;
		}

		/// <summary>
		/// Switches the module. The nav bar holds, in order: Calendar (the web page), Schedules,
		/// the SMS messages (inbox, sent items, outbox), Contacts and Templates.
		/// </summary>
		private void officeNavBarAreaTree_NavBarItemClick(object sender, EventArgs e)
		{
			string[] modules = new string[] { "Calendar", "Schedules", "SmsMessages", "Contacts", "Templates" };
			int index = -1;
			for (int i = 0; i < officeNavBarAreaTree.NavBarItems.Count; i++)
			{
				if (officeNavBarAreaTree.NavBarItems[i] == sender)
					index = i;
			}
			if (index < 0 || index >= modules.Length)
				return;
			objnav = (OfficeNavBar.NavBarItem)sender;
			isfromofficenavbar = true;
			officeNavBarAreaTree.Tag = modules[index];
			pnlEntities.Text = objnav.Text;
			bool web = modules[index] == "Calendar";
			axWebBrowser1.Visible = web;
			lvDeviceInfo.Visible = !web;
			lvDeviceInfo.Items.Clear();
			pnlProps.Text = "";
			switch (modules[index])
			{
				case "Calendar":
					GetWebBrowser();
					break;
				case "Schedules":
					PopulateSchedule();
					ScheduleContext();
					break;
				case "SmsMessages":
					ChangeColumnsForInboxView();
					BuildSmsMessagesTree();
					SMSMessagesMenuOptions();
					break;
				case "Contacts":
					BuildContactsTree();
					TreeView tvContacts = (TreeView)pnlTopGroups.Controls[0];
					if (tvContacts.SelectedNode != null)
						ChangeColumnsForContactsView(tvContacts.SelectedNode);
					MenuOptions();
					break;
				case "Templates":
					lvDeviceInfo.Columns.Clear();
					BuildTemplatesTree();
					templatecontext();
					break;
			}
			isfromofficenavbar = false;
		}

		/// <summary>Puts a tree in the top of the left panel, in place of the one there.</summary>
		private void ShowTree(TreeView tree)
		{
			tree.Dock = DockStyle.Fill;
			tree.HideSelection = false;
			tree.ImageList = this.tvImages;
			pnlTopGroups.SuspendLayout();
			while (pnlTopGroups.Controls.Count > 0)
			{
				Control old = pnlTopGroups.Controls[0];
				pnlTopGroups.Controls.Remove(old);
				old.Dispose();
			}
			pnlTopGroups.Controls.Add(tree);
			pnlTopGroups.ResumeLayout();
		}

		/// <summary>The groups as a DataTreeView over ApplicationData (node Tag = GID), "All Groups" selected.</summary>
		public void BuildContactsTree()
		{
			AllGroups = ApplicationData.Groups();
			DataTreeView DTvContacts = new DataTreeView();
			DTvContacts.Name = "DTvContacts";
			DTvContacts.DataSource = AllGroups;
			DTvContacts.DataMember = "Test";
			DTvContacts.IDColumn = "ID";
			DTvContacts.NameColumn = "Name";
			DTvContacts.ParentIDColumn = "ParentID";
			DTvContacts.ValueColumn = "ID";
			DTvContacts.AfterSelect += new TreeViewEventHandler(DTvContacts_AfterSelect);
			DTvContacts.BeforeSelect += new TreeViewCancelEventHandler(DTvContacts_BeforeSelect);
			DTvContacts.AfterLabelEdit += new NodeLabelEditEventHandler(DTvContacts_AfterLabelEdit);
			DTvContacts.BeforeLabelEdit += new NodeLabelEditEventHandler(DTvContacts_BeforeLabelEdit);
			DTvContacts.KeyDown += new KeyEventHandler(DTvContacts_KeyDown);
			DTvContacts.MouseUp += new MouseEventHandler(DTvContacts_MouseUp);
			ShowTree(DTvContacts);
			DTvContacts.ExpandAll();
			if (DTvContacts.Nodes.Count > 0)
				DTvContacts.SelectedNode = DTvContacts.Nodes[0];
		}

		/// <summary>One node per template of Templates.xml.</summary>
		public void BuildTemplatesTree()
		{
			DsTemplates = TemplateManager.GetTemplates();
			TreeView tvTemplates = new TreeView();
			tvTemplates.Name = "tvTemplates";
			if (DsTemplates.Tables.Count > 0 && DsTemplates.Tables[0].Columns.Contains("Template"))
			{
				foreach (DataRow dr in DsTemplates.Tables[0].Rows)
					tvTemplates.Nodes.Add(dr["Template"].ToString());
			}
			tvTemplates.AfterSelect += new TreeViewEventHandler(TreeAfterSelectHandler);
			tvTemplates.KeyDown += new KeyEventHandler(tvTemplates_KeyDown);
			tvTemplates.MouseUp += new MouseEventHandler(tvTemplate_MouseUp);
			ShowTree(tvTemplates);
		}

		/// <summary>Inbox (with its unread count), sent items and outbox.</summary>
		public void BuildSmsMessagesTree()
		{
			TreeView tvSmsMessages = new TreeView();
			tvSmsMessages.Name = "tvSmsMessages";
			tvSmsMessages.Nodes.Add(DmFlash.Rm.GetString("CodeNo:Txt234") + "(" + DBUtilities.GetUnreadSmsCountFromInbox() + ")");
			tvSmsMessages.Nodes.Add(DmFlash.Rm.GetString("CodeNo:Txt235"));
			tvSmsMessages.Nodes.Add(DmFlash.Rm.GetString("CodeNo:Txt294"));
			tvSmsMessages.AfterSelect += new TreeViewEventHandler(TreeAfterSelectHandler);
			tvSmsMessages.Click += new EventHandler(tvSmsMessages_Click);
			ShowTree(tvSmsMessages);
		}

		/// <summary>One node per schedule of Schedules.xml.</summary>
		public void BuildSchedulesTree()
		{
			DataSet ds = EventScheduler.XMLWriter.ReadXml();
			TreeView tvSchedules = new TreeView();
			tvSchedules.Name = "tvSchedules";
			if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Columns.Contains("ScheduleName"))
			{
				foreach (DataRow dr in ds.Tables[0].Rows)
					tvSchedules.Nodes.Add(dr["ScheduleName"].ToString());
			}
			tvSchedules.AfterSelect += new TreeViewEventHandler(TreeAfterSelectHandler);
			tvSchedules.KeyDown += new KeyEventHandler(tvSchedules_KeyDown);
			tvSchedules.MouseUp += new MouseEventHandler(tvSchedules_MouseUp);
			ShowTree(tvSchedules);
		}

		/// <summary>The columns AddScheduleListViewItems fills.</summary>
		public void ChangeColumnsForScheduleView()
		{
			lvDeviceInfo.Columns.Clear();
			lvDeviceInfo.Items.Clear();
			string[] columns = new string[] { "Schedule", "Type", "Group / Template", "Start Time", "Next Run", "Interval", "Run Only On", "From", "To", "Network" };
			foreach (string column in columns)
				lvDeviceInfo.Columns.Add(column, 100, HorizontalAlignment.Left);
		}

		private static InheritableBoolean Flag(bool on)
		{
			return on ? InheritableBoolean.True : InheritableBoolean.False;
		}

		/// <summary>Commands on the listed rows follow the list: export and select all need rows.</summary>
		private void ListOptions()
		{
			int count = lvDeviceInfo.Items.Count;
			mnuFileExport.Enabled = Flag(count > 0);
			mnuSelectAll.Enabled = Flag(count > 0 && count != lvDeviceInfo.SelectedItems.Count);
		}

		/// <summary>Contacts module: groups and contacts can be added, imported, searched and sent to.</summary>
		private void MenuOptions()
		{
			ListOptions();
			mnuFileNewContact.Enabled = InheritableBoolean.True;
			LvAddContact.Enabled = InheritableBoolean.True;
			mnuFileImport.Enabled = InheritableBoolean.True;
			mnuToolSearch.Enabled = InheritableBoolean.True;
			mnuToolSendSMS.Enabled = InheritableBoolean.True;
			mnuFileEditContacts.Enabled = InheritableBoolean.True;
			mnuFileEditGroups1.Enabled = Flag(lvDeviceInfo.SelectedItems.Count == 1);
			mnuFileEditTemplates.Enabled = InheritableBoolean.False;
			mnuToolDelete.Enabled = InheritableBoolean.True;
			mnuSMSSchedule.Enabled = Flag(lvDeviceInfo.Items.Count > 0);
		}

		/// <summary>Templates module before a template is chosen: only a new template can be made.</summary>
		private void templatecontext()
		{
			TreeView tv = pnlTopGroups.Controls.Count > 0 ? pnlTopGroups.Controls[0] as TreeView : null;
			bool any = tv != null && tv.Nodes.Count > 0;
			TvNewTemplate.Enabled = InheritableBoolean.True;
			mnuFileEditTemplates.Enabled = Flag(any && tv.SelectedNode != null);
			mnuToolDelete.Enabled = Flag(any && tv.SelectedNode != null);
			mnuFileNewContact.Enabled = InheritableBoolean.False;
			mnuFileImport.Enabled = InheritableBoolean.False;
			mnuToolSearch.Enabled = InheritableBoolean.False;
			mnuToolSendSMS.Enabled = InheritableBoolean.False;
			mnuSMSSchedule.Enabled = InheritableBoolean.False;
			ListOptions();
		}

		/// <summary>Templates module with a template's rows listed: they can be sent, scheduled and exported.</summary>
		private void Templateafterselectcontext()
		{
			templatecontext();
			bool rows = lvDeviceInfo.Items.Count > 0;
			mnuToolSendSMS.Enabled = Flag(rows);
			mnuSMSSchedule.Enabled = Flag(rows);
		}

		/// <summary>Schedules module: a chosen schedule can be edited or deleted.</summary>
		private void ScheduleContext()
		{
			TreeView tv = pnlTopGroups.Controls.Count > 0 ? pnlTopGroups.Controls[0] as TreeView : null;
			bool any = (tv != null && tv.Nodes.Count > 0) || lvDeviceInfo.Items.Count > 0;
			mnuFileEditTemplates.Enabled = Flag(any);
			mnuToolDelete.Enabled = Flag(any);
			mnuFileNewContact.Enabled = InheritableBoolean.False;
			mnuFileImport.Enabled = InheritableBoolean.False;
			mnuToolSendSMS.Enabled = InheritableBoolean.False;
			mnuSMSSchedule.Enabled = InheritableBoolean.False;
			ListOptions();
		}

		/// <summary>Inbox: messages can be read, deleted and exported; not sent.</summary>
		private void InboxMenuOptions()
		{
			ListOptions();
			mnuToolDelete.Enabled = Flag(lvDeviceInfo.Items.Count > 0);
			mnuToolSendSMS.Enabled = InheritableBoolean.False;
			mnuFileNewContact.Enabled = InheritableBoolean.False;
			mnuFileImport.Enabled = InheritableBoolean.False;
			mnuSMSSchedule.Enabled = InheritableBoolean.False;
		}

		/// <summary>SMS messages module (sent items and the rest): like the inbox.</summary>
		private void SMSMessagesMenuOptions()
		{
			InboxMenuOptions();
			mnuFileEditTemplates.Enabled = InheritableBoolean.False;
		}

		/// <summary>Device sending: the web poll stops and the modem on ComPort is started.</summary>
		private void DevoceOption()
		{
			SendingOption = true;
			NetConnection.Stop();
			lnkOffline.Visible = false;
			label1.Visible = true;
			StartDevice();
		}

		/// <summary>
		/// Web sending: the device is stopped and the gateway's credits are asked for on a worker
		/// thread; the answer comes back through Obj_NotifyConnectivity.
		/// </summary>
		private void WebOption()
		{
			SendingOption = false;
			AccessWebOptions();
			Stopdevice ObjStopdevice = new Stopdevice(device, device != null && device.IsConnected);
			NotifyFinish notify = new NotifyFinish(delegate(object obj) { BeginInvoke(new NotifyFinish(Obj_NotifyConnectivity), new object[] { obj }); });
			ObjStopdevice.NotifySuccess += notify;
			ObjStopdevice.NotifyFailed += new NotifyError(notify);
			ObjStopdevice.NotifyConnectivity += new NotifyConnction(notify);
			Thread ObjStopThread = new Thread(new ThreadStart(ObjStopdevice.Start));
			ObjStopThread.Name = "Device Stop Thread";
			ObjStopThread.IsBackground = true;
			ObjStopThread.Start();
		}

		/// <summary>Web sending with low credits: the list gives way to the web page.</summary>
		private void OptionInWeb()
		{
			lvDeviceInfo.Visible = false;
			axWebBrowser1.Visible = true;
			mnuToolDelete.Enabled = InheritableBoolean.False;
			mnuSelectAll.Enabled = InheritableBoolean.False;
			mnuFileExport.Enabled = InheritableBoolean.False;
		}

		/// <summary>Shows the web page pane in the middle of the window.</summary>
		private void GetWebBrowser()
		{
			axWebBrowser1.Dock = DockStyle.Fill;
			axWebBrowser1.Visible = true;
			axWebBrowser1.BringToFront();
			pnlProps.Text = objnav != null ? objnav.Text : "";
		}

		/// <summary>The gateway's balance after a send ("Success:&lt;credits&gt;"), shown as the poll shows it.</summary>
		private void smsmngr_EventUpdateCredits(string strCredits)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new UpdateCredits(smsmngr_EventUpdateCredits), new object[] { strCredits });
				return;
			}
			double credits;
			if (!double.TryParse(strCredits, out credits))
				return;
			AvailCredits = credits;
			label1.Text = "Cr : " + strCredits;
			label1.ForeColor = credits <= 50 ? Color.Red : Color.Black;
		}
	}
}
