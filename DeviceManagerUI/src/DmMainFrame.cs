/*
 * Declares the main window's fields and three native Windows calls: a wininet check for an
 * internet connection, winmm sound playback and a kernel32 tone. The fields hold the window's
 * Janus command manager and its many menu, toolbar and context-menu commands, its docking panels
 * and rebars, the device list and its column headers, timers, datasets, helper objects and four
 * menu-handler delegates. No field has an initializer here, so each starts at its default, null or
 * zero, until it is assigned, and code that reads one must run after that. Public fields let other
 * classes read and replace these parts directly.
 */
using System;
using System.Runtime.InteropServices;

namespace DeviceManager.UI
{
	public partial class DmMainFrame : System.Windows.Forms.Form
	{
		/// <summary>
		/// wininet is named without an extension, and the runtime adds .dll when loading it on
		/// Windows. The call returns true when the machine reports a connection and writes
		/// connection-type flags into lpdwFlags, and dwReserved must be 0, as in
		/// InternetGetConnectedState(out flags, 0). The bool result is marshalled from the 4-byte
		/// Win32 BOOL by default. A true result reflects the local connection setup, not that a
		/// given remote server can be reached.
		/// </summary>
		[DllImport("wininet")]
		public static extern bool InternetGetConnectedState(out int lpdwFlags,int dwReserved) ;

		/// <summary>
		/// SetLastError=true makes the runtime keep the Win32 error code, so
		/// Marshal.GetLastWin32Error read right after a false return gives the reason; the other
		/// two imports do not ask for this. No CharSet is given, so pszSound is marshalled as ANSI,
		/// and a file path with characters outside the system code page may not reach winmm intact.
		/// hMod only matters when the sound names a resource, so IntPtr.Zero fits file or alias
		/// playback. Being private, it can only be called from this class.
		/// </summary>
		[DllImport("winmm.dll", SetLastError=true)]
		static extern bool PlaySound(string pszSound, IntPtr hMod, SoundFlags sf);

		/// <summary>
		/// freq is in hertz and duration in milliseconds. The call returns only after the tone
		/// ends, so Beep(800, 200) made on the UI thread leaves the window unresponsive for 200 ms.
		/// It is public and static, so any class can call it without an instance of the form.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern bool Beep(int freq, int duration);
		/// <summary>
		/// This and the other public fields are plain fields, not properties, so any class holding
		/// the form can read or overwrite them with no check and no change notice; code that keeps
		/// its own copy of one still points at the old object if the field is later replaced.
		/// </summary>
		public TaskbarNotifier ObjTaskbar;
		/// <summary>
		/// A string field starts as null, not as an empty string, so a test with
		/// string.IsNullOrEmpty covers both the unset and the blank state.
		/// </summary>
		public string strMobileNumber;
		public DmFlash frmSplash;
		/// <summary>
		/// Holding the TreeNode keeps the object alive even after it is removed from its tree; its
		/// TreeView property is then null, so code that uses this reference after a node is deleted
		/// needs to check that first.
		/// </summary>
		private System.Windows.Forms.TreeNode mySelectedNode;
		public System.Windows.Forms.StatusBar statusBar;
		/// <summary>
		/// Images in an ImageList are addressed by position, so inserting or removing an image
		/// shifts every later index that tree nodes, list items or menus refer to.
		/// </summary>
		public System.Windows.Forms.ImageList tvImages;
		private System.Windows.Forms.ImageList lvLargeImages;
		private System.Windows.Forms.ImageList mnuImages;
		private System.ComponentModel.IContainer components;
		public DmEntities entities;
		public DeviceManager.UI.Messages.DmTabMesMiniLog tabMiniLog;
		public DeviceManager.UI.Messages.DmTabMesFindEntities tabFindDevices;
		public DmFileNormalOps fileNormalOps;
		private System.Windows.Forms.ColumnHeader colFindIP;
		private System.Windows.Forms.ColumnHeader colFindPath;
		private System.Windows.Forms.ColumnHeader colFindLink;
		private System.Windows.Forms.ColumnHeader colFindName;
		public Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		/// <summary>
		/// The UICommand fields from here on include many names that differ only by a trailing
		/// digit; each is a separate field that may hold a separate object, so code that must act
		/// on every placement of a command has to reach each of these fields.
		/// </summary>
		private Janus.Windows.UI.CommandBars.UICommand mnuFile;
		private Janus.Windows.UI.CommandBars.UICommand mnuEdit;
		private Janus.Windows.UI.CommandBars.UICommand mnuView;
		private Janus.Windows.UI.CommandBars.UICommand mnuTools;
		private Janus.Windows.UI.CommandBars.UICommand mnuLog;
		private Janus.Windows.UI.CommandBars.UICommand mnuHelp;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileImport;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileExport;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileExit;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditAddRootGroup;
		public Janus.Windows.UI.CommandBars.UICommand mnuEditRenameGroup;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditDeleteGroup;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditAddDevice;
		private Janus.Windows.UI.CommandBars.UICommand mnuViewEntity;
		private Janus.Windows.UI.CommandBars.UICommand mnuViewStyle;
		private Janus.Windows.UI.CommandBars.UICommand mnuToolsOptions;
		private Janus.Windows.UI.CommandBars.UICommand mnuHelpAbout;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileExportToCSV;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileExportToXML;
		private Janus.Windows.UI.CommandBars.UICommand mnuFile1;
		private Janus.Windows.UI.CommandBars.UICommand mnuEdit1;
		private Janus.Windows.UI.CommandBars.UICommand mnuTools1;
		private Janus.Windows.UI.CommandBars.UICommand mnuHelp1;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileExportToCSV1;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileExportToXML1;
		private Janus.Windows.UI.CommandBars.UICommandBar uiCommandBar2;
		private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager;
		public Janus.Windows.UI.Dock.UIPanel pnlEntities;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer pnlEntitiesContainer;
		public Janus.Windows.UI.Dock.UIPanel pnlProps;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer pnlPropsContainer;
		public DeviceManager.Controls.DmSortListView lvDeviceInfo;
		private Janus.Windows.UI.CommandBars.UIContextMenu tvSelGroupMenu;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditAddRootGroup3;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditDeleteGroup3;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditDeleteDevice3;
		private Janus.Windows.UI.CommandBars.UICommand mnuState;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		private Janus.Windows.UI.CommandBars.UICommand cmdFind;
		private Janus.Windows.UI.CommandBars.UICommand lblFind;
		private Janus.Windows.UI.Tab.UITab tcMsgView;
		public Janus.Windows.UI.CommandBars.UICommand mnuEditRenameGroup3;
		private Janus.Windows.UI.CommandBars.UICommand mnuProperties;
		private Janus.Windows.UI.CommandBars.UICommand mnuFile2;
		/// <summary>
		/// Declaration order here does not fix column order: a ListView item's subitem index
		/// follows the order in which the headers are added to the list, so code that reads
		/// SubItems by number depends on that order.
		/// </summary>
		private System.Windows.Forms.ColumnHeader colIndex;
		private System.Windows.Forms.ColumnHeader colFirstName;
		private System.Windows.Forms.ColumnHeader colLastName;
		private System.Windows.Forms.ColumnHeader colMobileNo;
		private System.Windows.Forms.ColumnHeader colPhoneRes;
		private System.Windows.Forms.ColumnHeader colPhoneOffice;
		private System.Windows.Forms.ColumnHeader colAddress;
		private System.Windows.Forms.ColumnHeader colCity;
		private System.Windows.Forms.ColumnHeader colPostalCode;
		private System.Windows.Forms.ColumnHeader colEmail;
		private System.Windows.Forms.ColumnHeader colWebsite;
		private Janus.Windows.EditControls.UIButton btnAdd;
		private Janus.Windows.EditControls.UIButton btnEdit;
		private Janus.Windows.EditControls.UIButton btnDelete;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditAddRootGroup4;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendSMS;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendSMS2;
		private Janus.Windows.UI.CommandBars.UIContextMenu lvMnu;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileImportToCSV;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileImportToCSV1;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileImportToXML;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileImportToXML1;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendGrpSMSToAll;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendGrpSMSToAll1;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendGrpSMSToAirtel;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendGrpSMSToAirtel1;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendGrpSMSToHutch;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendGrpSMSToHutch1;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendGrpSMSToIdea;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendGrpSMSToIdea1;
		private Janus.Windows.UI.CommandBars.UICommand mnuSettings;
		private Janus.Windows.UI.CommandBars.UICommand mnuSettings1;
		private Janus.Windows.UI.CommandBars.UICommand mnuSettingsNetTypes;
		private Janus.Windows.UI.CommandBars.UICommand mnuCom;
		private Janus.Windows.UI.CommandBars.UICommand mnuCom1;
		/// <summary>
		/// A System.Windows.Forms.Timer raises Tick on the UI thread through the message loop, so a
		/// handler may touch controls directly and ticks never overlap, but a slow handler delays
		/// both the next tick and the window's painting. Interval is in milliseconds.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// A standard ProgressBar throws ArgumentOutOfRangeException when Value is set outside
		/// Minimum to Maximum, so a computed value has to be clamped to that range first.
		/// </summary>
		private System.Windows.Forms.ProgressBar progressBar1;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendGrpSMSToBSNL;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendGrpToBSNL;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendGrpToBSNL1;
		private Janus.Windows.UI.CommandBars.UICommand mnuOccasions;
		private Janus.Windows.UI.CommandBars.UICommand mnuOccasions1;
		private Janus.Windows.UI.CommandBars.UICommand lblIn;
		private Janus.Windows.UI.CommandBars.UICommand dlSearch;
		private Janus.Windows.EditControls.UIButton btnSearch;
		private System.Windows.Forms.PictureBox pbRed;
		private System.Windows.Forms.PictureBox pbGreen;
		private Janus.Windows.UI.CommandBars.UICommand mnuPlaceCall;
		private Janus.Windows.UI.CommandBars.UICommand mnuPlaceCall1;
		private Janus.Windows.UI.CommandBars.UICommand mnuPlaceCallToMobile;
		private Janus.Windows.UI.CommandBars.UICommand mnuPlaceCallToMobile1;
		private System.Windows.Forms.ColumnHeader colDOB;
		private Janus.Windows.UI.CommandBars.UICommand cmdSearch;
		private Janus.Windows.UI.CommandBars.UICommand mnuLuckyDraw;
		private Janus.Windows.UI.CommandBars.UICommand mnuLuckyDraw1;
		private Janus.Windows.UI.CommandBars.UIContextMenu msgLogmnu;
		private Janus.Windows.UI.CommandBars.UICommand mnuMsglogClear;
		private Janus.Windows.UI.CommandBars.UICommand mnuMsglogClear1;
		private Janus.Windows.UI.CommandBars.UICommand mnuMsglogSaveAs;
		private Janus.Windows.UI.CommandBars.UICommand mnuMsglogSaveAs1;
		private Janus.Windows.UI.CommandBars.UICommand mnuFile3;
		private System.Windows.Forms.ColumnHeader colUserId;
		private Janus.Windows.UI.CommandBars.UICommand Command0;
		private Janus.Windows.UI.CommandBars.UICommand mnuUpdates1;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileExit1;
		private Janus.Windows.UI.CommandBars.UICommand mnuHelpAbout1;
		private Janus.Windows.UI.CommandBars.UICommand Separator9;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileNew;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileNew1;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileNewSMSTemplate;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileNewGreeting;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileNewSignature;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileNewSMSTemplate1;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileNewGreeting1;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileNewSignature1;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditAddRootGroup5;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileContacts;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileImport1;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileExport1;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileEditContacts;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileEditContacts1;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileEditGroups;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileEditTemplates;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileEditGreetings;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileEditSignatures;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileEditTemplates1;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileEditContactEdit;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileEditContactDelete;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileEditGroupEdit;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileEditGroupDelete;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileEditTemplateEdit;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileEditTemplateDelete;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileEditGreetingEdit;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileEditGreetingDelete;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileEditSignatureEdit;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileEditSignatureDelete;
		private Janus.Windows.UI.CommandBars.UICommand mnuPlaceCall2;
		private Janus.Windows.UI.CommandBars.UICommand mnuView1;
		private Janus.Windows.UI.CommandBars.UICommand mnuViewLogs;
		private Janus.Windows.UI.CommandBars.UICommand mnuViewLogs1;
		private Janus.Windows.UI.CommandBars.UICommand mnuViewLogsCall;
		private Janus.Windows.UI.CommandBars.UICommand mnuViewLogsSMS;
		private Janus.Windows.UI.CommandBars.UICommand mnuViewLogsSMS1;
		private Janus.Windows.UI.CommandBars.UICommand mnuHelpRegister;
		private Janus.Windows.UI.CommandBars.UICommand mnuHelpRegister1;
		private Janus.Windows.UI.CommandBars.UICommand mnuNewDropDown;
		private Janus.Windows.UI.CommandBars.UICommand CC;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileBackup;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileBackup1;
		private OfficeNavBar.OfficeNavBarArea officeNavBarAreaTree;
		private Janus.Windows.UI.CommandBars.UICommand mnuToolSendSMS;
		private Janus.Windows.UI.CommandBars.UICommand mnuToolSendSMS1;
		private Janus.Windows.UI.CommandBars.UICommand mnuToolPlaceCall;
		private Janus.Windows.UI.CommandBars.UICommand mnuToopHelp;
		private Janus.Windows.UI.CommandBars.UICommand Separator2;
		private Janus.Windows.UI.CommandBars.UICommand mnuToolSearch;
		private Janus.Windows.UI.CommandBars.UICommand mnuToolSearch1;
		private Janus.Windows.UI.CommandBars.UICommand Separator3;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel0Container;
		private Janus.Windows.UI.Dock.UIPanel uiPanel0;
		private Janus.Windows.UI.CommandBars.UICommand Separator4;
		private Janus.Windows.UI.CommandBars.UICommand Separator5;
		private Janus.Windows.UI.CommandBars.UICommand mnuToolNew;
		private Janus.Windows.UI.CommandBars.UICommand mnuToolNew1;
		private Janus.Windows.UI.CommandBars.UICommand Separator7;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileNewSMSTemplate2;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileNewGreeting2;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileNewSignature2;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditAddRootGroup1;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileNewContact;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileNewContact1;
		private Janus.Windows.UI.CommandBars.UICommand Separator8;
		private Janus.Windows.UI.CommandBars.UICommand Separator10;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileNewContact2;
		private Janus.Windows.UI.CommandBars.UICommand Separator11;
		private Janus.Windows.UI.CommandBars.UICommand Separator12;
		private Janus.Windows.UI.CommandBars.UICommand mnuToolDelete;
		private Janus.Windows.UI.CommandBars.UICommand mnuToolDelete1;
		public System.Windows.Forms.Panel pnlTopGroups;
		private System.Windows.Forms.Panel pnlBottomGroups;
		/// <summary>
		/// These three DataSet fields are null until assigned. A DataSet keeps its tables in memory
		/// and does not write back to any store by itself, so changes made to it reach storage only
		/// through whatever adapter or save code runs on it.
		/// </summary>
		private System.Data.DataSet DsTemplateColumns;
		private System.Data.DataSet DsInbox;
		private System.Data.DataSet DsSentItems;
		private Janus.Windows.UI.CommandBars.UIContextMenu tvtemplatemenu;
		private Janus.Windows.UI.CommandBars.UICommand uiCommand1;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditTemplate;
		private Janus.Windows.UI.CommandBars.UICommand mnuNewTemplate;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteTemplate;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendSMSTemplate;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditTemplate1;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteTemplate1;
		private Janus.Windows.UI.CommandBars.UICommand mnuTemplateAll;
		private Janus.Windows.UI.CommandBars.UICommand mnuTemplateAirtel;
		private Janus.Windows.UI.CommandBars.UICommand mnuTemplateHutch;
		private Janus.Windows.UI.CommandBars.UICommand mnuTemplateIdea;
		private Janus.Windows.UI.CommandBars.UICommand mnuTemplateBSNL;
		private Janus.Windows.UI.CommandBars.UICommand mnuTemplateAll1;
		private Janus.Windows.UI.CommandBars.UICommand mnuTemplateAirtel1;
		private Janus.Windows.UI.CommandBars.UICommand mnuTemplateHutch1;
		private Janus.Windows.UI.CommandBars.UICommand mnuTemplateIdea1;
		private Janus.Windows.UI.CommandBars.UICommand mnuTemplateBSNL1;
		/// <summary>
		/// The int starts at 0, which is also a valid first row index, so 0 cannot by itself mean
		/// that no template row has been chosen.
		/// </summary>
		private int intTemplateRow;
		private Janus.Windows.UI.CommandBars.UICommand dfsfddf;
		private Janus.Windows.UI.CommandBars.UICommand Command1;
		private Janus.Windows.UI.CommandBars.UICommand mnuView2;
		private Janus.Windows.UI.CommandBars.UICommand mnuToolSearchLabel;
		private Janus.Windows.UI.CommandBars.UICommand mnuToolSearchLabelSearch;
		private Janus.Windows.UI.CommandBars.UICommand mnuTooSearchLabelText;
		private Janus.Windows.UI.CommandBars.UICommand mnuToolSearchLabel2;
		private Janus.Windows.UI.CommandBars.UICommand mnuToolSearchDropDown;
		/// <summary>
		/// A ComboBox reports SelectedIndex as -1 and SelectedItem as null when nothing is
		/// selected, so code reading the search choice has to handle both.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbSearch;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileImport2;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileExport2;
		private Janus.Windows.UI.CommandBars.UICommand Separator13;
		private Janus.Windows.UI.CommandBars.UICommand mnuToolSendSMS2;
		private Janus.Windows.UI.CommandBars.UICommand contextMoveTo;
		private Janus.Windows.UI.CommandBars.UICommand Separator6;
		private Janus.Windows.UI.CommandBars.UICommand contextMoveTo1;
		private Janus.Windows.UI.CommandBars.UICommand mnudelsimmessages;
		private Janus.Windows.UI.CommandBars.UICommand Separator14;
		private Janus.Windows.UI.CommandBars.UICommand mnudelsimmessages1;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendGrpToCustom1;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendGrpToCustom2;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendGrpToCustom11;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendGrpToCustom21;
		private Janus.Windows.UI.CommandBars.UICommand mnuTemplateCustom1;
		private Janus.Windows.UI.CommandBars.UICommand mnuTemplateCustom11;
		private Janus.Windows.UI.CommandBars.UICommand mnuTemplateCustom2;
		private Janus.Windows.UI.CommandBars.UICommand mnuTemplateCustom21;
		private Janus.Windows.UI.CommandBars.UICommand TemplateRefresh;
		private Janus.Windows.UI.CommandBars.UICommand TemplateRefresh1;
		private Framework.Controls.XpProgressBar progressBar2;
		private Janus.Windows.UI.CommandBars.UIContextMenu lvScheduleMenu;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditSchedule;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteSchedule;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditSchedule1;
		private Janus.Windows.UI.CommandBars.UICommand mnuDeleteSchedule1;
		private Janus.Windows.UI.CommandBars.UICommand Separator15;
		private Janus.Windows.UI.CommandBars.UICommand mnuViewLogsImpExp;
		private Janus.Windows.UI.CommandBars.UICommand mnuViewLogsImpExp1;
		/// <summary>
		/// The two fields share a type but are separate references; state set through one is seen
		/// through the other only if both are assigned the same instance.
		/// </summary>
		private DeviceManager.UI.modules.TemplateManager ObjTemplateManager;
		private DeviceManager.UI.modules.TemplateManager ObjscheduleTemplateManager;
		private DmFrmOutbox ObjOutBox;
		private Janus.Windows.UI.CommandBars.UICommand OpenLog;
		private Janus.Windows.UI.CommandBars.UICommand OpenASLog;
		private Janus.Windows.UI.CommandBars.UICommand DeleteLog;
		private Janus.Windows.UI.CommandBars.UICommand OpenLogFile;
		private DeviceManager.UI.modules.LogWriter ObjLogWriter;
		/// <summary>
		/// This timer follows the same rules as timer1: Tick runs on the UI thread and a slow
		/// handler stalls the window.
		/// </summary>
		private System.Windows.Forms.Timer LogTimer;
		private Janus.Windows.UI.CommandBars.UICommand Separator16;
		private Janus.Windows.UI.CommandBars.UICommand Separator17;
		private Janus.Windows.UI.CommandBars.UICommand LvAddContact;
		private Janus.Windows.UI.CommandBars.UICommand LvAddContact1;
		private Janus.Windows.UI.CommandBars.UICommand LvEditContact;
		private Janus.Windows.UI.CommandBars.UICommand LvDeleteContact;
		private Janus.Windows.UI.CommandBars.UICommand LvAddContact2;
		private Janus.Windows.UI.CommandBars.UICommand LvEditContact1;
		private Janus.Windows.UI.CommandBars.UICommand LvDeleteContact1;
		private Janus.Windows.UI.CommandBars.UICommand DirectAll;
		private Janus.Windows.UI.CommandBars.UICommand DirectAll1;
		private Janus.Windows.UI.CommandBars.UICommand TvNewTemplate;
		private Janus.Windows.UI.CommandBars.UICommand TvNewTemplate1;
		private Janus.Windows.UI.CommandBars.UICommand Separator18;
		private Janus.Windows.UI.CommandBars.UICommand AddSubGroup;
		private Janus.Windows.UI.CommandBars.UICommand AddSubGroup1;
		private DeviceManager.UI.modules.ApplicationData AllGroups;
		private Janus.Windows.UI.CommandBars.UICommand AddSubGroup2;
		private Janus.Windows.UI.CommandBars.UICommand AddSubGroup3;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditScheduleEdit;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditScheduleEdit1;
		private Janus.Windows.UI.CommandBars.UICommand mnuCopy;
		private Janus.Windows.UI.CommandBars.UICommand mnuCopy1;
		private Janus.Windows.UI.CommandBars.UICommand mnuPaste;
		private Janus.Windows.UI.CommandBars.UICommand mnuPaste1;
		private Janus.Windows.UI.CommandBars.UICommand SimServices;
		private Janus.Windows.UI.CommandBars.UICommand SimServices1;
		private Janus.Windows.UI.CommandBars.UICommand mnuSelectAll;
		private Janus.Windows.UI.CommandBars.UICommand mnuSelectAll1;
		private Janus.Windows.UI.CommandBars.UICommand Separator19;
		private Janus.Windows.UI.CommandBars.UICommand Separator20;
		private Janus.Windows.UI.CommandBars.UICommand mnuSelectAll2;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileEditGroups1;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendMessage;
		private Janus.Windows.UI.CommandBars.UICommand mnuSendMessage1;
		private Janus.Windows.UI.CommandBars.UICommand mnuTemplateAll2;
		private Framework.Controls.XpProgressBar Mfpbar;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileNewGreeting3;
		private Janus.Windows.UI.CommandBars.UICommand mnuFileNewSignature3;
		private Janus.Windows.UI.CommandBars.UICommand Separator1;
		private Janus.Windows.UI.CommandBars.UICommand mnuChangePassword;
		private Janus.Windows.UI.CommandBars.UICommand mnuChangePassword1;
		private Janus.Windows.UI.CommandBars.UICommand Separator21;
		/// <summary>
		/// Because Tick runs on the UI thread, any blocking check made from this timer's handler
		/// freezes the window for as long as the check takes.
		/// </summary>
		private System.Windows.Forms.Timer NetConnection;
		/// <summary>
		/// An ActiveX control hosted through AxHost needs a single-threaded apartment, so creating
		/// this form on an MTA thread throws ThreadStateException.
		/// </summary>
		private AxSHDocVw.AxWebBrowser axWebBrowser1;
		/// <summary>
		/// A LinkLabel only raises LinkClicked; it opens nothing by itself, so any navigation
		/// happens in that event's handler.
		/// </summary>
		private System.Windows.Forms.LinkLabel lnkSignal;
		/// <summary>
		/// Both counts start at 0. If they are updated from more than one thread, ++ on an int
		/// field is a separate read, add and write that another thread can interleave, so such
		/// updates need Interlocked or a lock to avoid lost counts.
		/// </summary>
		private int NoOfThreads;
		private int ConfigNoOfThreads;
		private Janus.Windows.UI.CommandBars.UICommand mnuEditSchedule2;
		private Janus.Windows.UI.CommandBars.UICommand Separator22;
		private Janus.Windows.UI.CommandBars.UICommand mnuCopy2;
		private Janus.Windows.UI.CommandBars.UICommand mnuPaste2;
		private Janus.Windows.UI.CommandBars.UICommand Separator23;
		private Janus.Windows.UI.CommandBars.UICommand LvAddContact3;
		private Janus.Windows.UI.CommandBars.UICommand Separator24;
		private Janus.Windows.UI.CommandBars.UICommand TvNewTemplate2;
		private Janus.Windows.UI.CommandBars.UICommand mnuSMSSchedule;
		private Janus.Windows.UI.CommandBars.UICommand mnuSMSSchedule1;
		private Janus.Windows.UI.CommandBars.UICommand Command01;
		private int ConfigAutoResetTimeInterval;
		private Janus.Windows.UI.CommandBars.UICommand mnuQuickSend;
		private Janus.Windows.UI.CommandBars.UICommand mnuQuickSend1;
		private Janus.Windows.UI.CommandBars.UICommandBar d;
		private Janus.Windows.UI.CommandBars.UICommand Help;
		private Janus.Windows.UI.CommandBars.UICommand Help1;
		private Janus.Windows.UI.CommandBars.UICommand Separator25;
		private System.Windows.Forms.LinkLabel lnkBuyNow;
		private Janus.Windows.UI.CommandBars.UICommand mnuCompactandRepairDatabase;
		private Janus.Windows.UI.CommandBars.UICommand mnuCompactandRepairDatabase1;
		private System.Windows.Forms.LinkLabel lnkOffline;
		/// <summary>
		/// These four delegate fields are null until assigned, and invoking a null delegate throws
		/// NullReferenceException, so calls through them need a null check or ?.Invoke. A delegate
		/// bound to an instance method also keeps that instance alive for as long as the field
		/// holds it.
		/// </summary>
		private DmMainFrame.ShowMenu treeMenuHandler;
		private DmMainFrame.ShowMenu listMenuHandler;
		private DmMainFrame.ShowMenu templateTreeMenuHandler;
		private DmMainFrame.ShowMenu scheduleMenuHandler;
	}
}
