/*
 * Partial definition of the main window that sets up its state, builds the form, and handles
 * teardown. Field initializers run first. Some read localized strings through DmFlash.Rm, and
 * others read connection and behaviour settings from the application configuration file. Both
 * constructors then build the controls, the tab pages and the navigation bar, create the file
 * helper, and hook the navigation click handler. The splash-form constructor also switches the
 * visible links according to the splash state. AddListViewItem turns one contact row into a list
 * entry, and Dispose checks that the database file still exists before releasing components.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using GsmLink;
using System.Data;
using System.Configuration;
using System.Threading;
using Janus.Windows.UI.Dock;
using DeviceManager.Controls;
using System.Text;
using System.Security.Cryptography;
using data = System.Data;

namespace DeviceManager.UI
{
    public partial class DmMainFrame : Form
    {
        //To generate Messages dataset
        public DataSet dsMessagesList = null;
        public DataSet dsSentMessages = null;
        public DataSet dsFailedMessages = null;

        /// <summary>
        /// Field initializers run before the constructor body, so DmFlash.Rm must already be usable
        /// when this form is instantiated.
        /// </summary>
        public string strApplName = DmFlash.Rm.GetString("CodeNo:Txt221");
        public string strSelectedNodeText = "";
        public ArrayList aylProcesses = new ArrayList();
        public int processNumber = 1;
        int xCoordinate = 0;
        int yCoordinate = 0;
        string strNodeBeforeEdit = "";
        /// <summary>
        /// The remaining counters and flags start at zero or false and are changed later by the
        /// form's other members.
        /// </summary>
        int InternetConnectivityTimeOut = 0;
        public bool IsProcessStarted = false;
        public ApplicationEdition eAppEdition = ApplicationEdition.WebEdition;
        public string StandardEditionMessage = DmFlash.Rm.GetString("CodeNo:Txt222");
        public int EdtCount = 0;
        public bool bIsAdmin = false;

        public GsmDevice device = null;
        public int SignalRate = 0;
        public int BatteryIndicator = 0;
        int i = 1;

        /// <summary>
        /// AppSettings returns null for a key that is absent from the configuration file, so each
        /// of these strings may be null and must be checked before use.
        /// </summary>
        public string strComPort = System.Configuration.ConfigurationSettings.AppSettings["ComPort"];
        public string strBaudRate = System.Configuration.ConfigurationSettings.AppSettings["BaudRate"];
        public string strMsgFrom = System.Configuration.ConfigurationSettings.AppSettings["MsgFrom"];
        public string strLogFiles = System.Configuration.ConfigurationSettings.AppSettings["LogFiles"];
        public string strAllowDuplicates = System.Configuration.ConfigurationSettings.AppSettings["AllowDuplicates"];
        public string strAllowLogfileBackup = System.Configuration.ConfigurationSettings.AppSettings["AllowLogfileBackup"];
        public string strCountryPrefix = System.Configuration.ConfigurationSettings.AppSettings["CountryPrefix"];
        public string strAuthentication = System.Configuration.ConfigurationSettings.AppSettings["Authentication"];
        public string strCulture = System.Configuration.ConfigurationSettings.AppSettings["Culture"];

        DataSet dsGroups = new DataSet();
        private string strGroupName = "";

        public DataSet DsTemplates = null;

        // For Logging
        public ArrayList ProcessCollection = new ArrayList();
        public string strAppPath = Application.StartupPath;
        public Hashtable htProcesses = new Hashtable();
        private bool isFirstTime = true;
        private bool isfromofficenavbar = false;
        public string strlogtemplate = "";

        //Log Writer Thread
        public Thread ObjThrLogWriter = null;

        private int NodeId = 0;

        private int SignalQuality = 0;

        public DataSet DsPaste = new DataSet();
        public DataSet DsImport = new DataSet();

        // Database Validation
        private string strDBPath = Application.StartupPath + "\\SMSDB.dat";
        private bool closeform = false;
        private ContextMenu sysTrayMenu = new ContextMenu();
        /// <summary>
        /// The tray menu items get their captions from the localized resources at construction,
        /// before any culture setting from the configuration is applied here.
        /// </summary>
        private MenuItem SendSMSApp = new MenuItem(DmFlash.Rm.GetString("CodeNo:Txt223"));
        private MenuItem Separatorone = new MenuItem("-");
        private MenuItem openApp = new MenuItem(DmFlash.Rm.GetString("CodeNo:Txt224"));
        private MenuItem Separatortwo = new MenuItem("-");
        private MenuItem exitApp = new MenuItem(DmFlash.Rm.GetString("CodeNo:Txt225"));
        public TreeNode TnObj=null;
        public int NodeIndex = 0;
        public bool ChildThreads = false;

        private bool TrialFlag = false;

        private string strUrlType = TemplatWizard.Security.Encrypt("2");
        private string strEncrypt = TemplatWizard.Security.Encrypt("true");
        private OfficeNavBar.NavBarItem objnav = null;
        private Thread ThrUpdater = null;
        public String LvColName = "";
        public String ColOrder = "asc";

        public DmMainFrame()
        {
            // Any failure during setup is shown to the user and not rethrown, so the form can
            // still be returned partly initialized.
            try
            {
                // The nav bar area is created before InitializeComponent so the designer code
                // finds an existing instance.
                officeNavBarAreaTree = new OfficeNavBar.OfficeNavBarArea();

                InitializeComponent();
                InitializeTabControls();
                InitializeTabPages();
                AddItemsToNavBar();
                
                lvDeviceInfo.SetHeaderImageList();

                // The helper is given the form itself, so it is created only after all controls
                // exist.
                fileNormalOps = new DmFileNormalOps(this);

                // The click handler is attached last, after the nav bar has been filled, so
                // building the items does not raise clicks into a half-built form.
                officeNavBarAreaTree.NavBarItemClick += new OfficeNavBar.NavBarClickEventCallBack(officeNavBarAreaTree_NavBarItemClick);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// This overload has no try/catch, so a failure in any setup step propagates to the caller
        /// that passed the splash form.
        /// </summary>
        public DmMainFrame(DmFlash frmSplash)
        {
            InitializeComponent();
            InitializeTabControls();
            InitializeTabPages();
            AddItemsToNavBar();
           
            lvDeviceInfo.SetHeaderImageList();
            fileNormalOps = new DmFileNormalOps(this);

            officeNavBarAreaTree.NavBarItemClick += new OfficeNavBar.NavBarClickEventCallBack(officeNavBarAreaTree_NavBarItemClick);

            // The splash form reference is kept for later use by the rest of the class.
            this.frmSplash = frmSplash;

            // When the splash reports version as true, the CPU id is copied and TrialFlag is set,
            // lnkSignal is hidden and lnkBuyNow is shown. When it is false, the two links are
            // shown the other way round.
            if (frmSplash.version)
            {
                strCPUID = frmSplash.CPUID;
                TrialFlag = true;
                lnkSignal.Visible = false;
                lnkBuyNow.Visible = true;
            }
            else
            {
                lnkSignal.Visible = true;
                lnkBuyNow.Visible = false;
            }
        }
      
        // To add Listview items

        private void AddListViewItem(DataRow Dr)
        {
            // Sub-items are added in a fixed order that must match the column order of
            // lvDeviceInfo. A row missing any of these columns makes the indexer throw, and a
            // DBNull value becomes an empty string.
            ListViewItem lvi = new ListViewItem(Dr["Index"].ToString());
            lvi.SubItems.Add(Dr["PBID"].ToString());
            lvi.SubItems.Add(Dr["FirstName"].ToString());
            lvi.SubItems.Add(Dr["LastName"].ToString());
            lvi.SubItems.Add(Dr["Mobileno"].ToString());
            lvi.SubItems.Add(Dr["HomeTel"].ToString());
            lvi.SubItems.Add(Dr["OfficeTel"].ToString());
            lvi.SubItems.Add(Dr["Address"].ToString());
            lvi.SubItems.Add(Dr["City"].ToString());
            lvi.SubItems.Add(Dr["Postalcode"].ToString());
            lvi.SubItems.Add(Dr["Email"].ToString());
            lvi.SubItems.Add(Dr["URL"].ToString());
            lvi.SubItems.Add(Dr["DOB"].ToString());
            lvDeviceInfo.Items.Add(lvi);
        }

        protected override void Dispose(bool disposing)
        {
            // Check if DB Exists
            if (!File.Exists(strDBPath))
            {
                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:553"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Designer components are released only on an explicit dispose, never from
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
