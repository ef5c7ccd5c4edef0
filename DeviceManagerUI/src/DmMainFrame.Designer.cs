namespace DeviceManager.UI {
	public partial class DmMainFrame : System.Windows.Forms.Form {
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DmMainFrame));
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.mnuImages = new System.Windows.Forms.ImageList(this.components);
			this.lvLargeImages = new System.Windows.Forms.ImageList(this.components);
			this.tvImages = new System.Windows.Forms.ImageList(this.components);
			this.colFindIP = new System.Windows.Forms.ColumnHeader();
			this.colFindName = new System.Windows.Forms.ColumnHeader();
			this.colFindPath = new System.Windows.Forms.ColumnHeader();
			this.colFindLink = new System.Windows.Forms.ColumnHeader();
			this.uiCommandManager = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.d = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.mnuFile1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFile");
			this.mnuEdit1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEdit");
			this.mnuView1 = new Janus.Windows.UI.CommandBars.UICommand("mnuView");
			this.mnuTools1 = new Janus.Windows.UI.CommandBars.UICommand("mnuTools");
			this.mnuSettings1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSettings");
			this.mnuHelp1 = new Janus.Windows.UI.CommandBars.UICommand("mnuHelp");
			this.uiCommandBar2 = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.mnuToolNew1 = new Janus.Windows.UI.CommandBars.UICommand("mnuToolNew");
			this.Separator22 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuEditSchedule2 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditSchedule");
			this.mnuToolDelete1 = new Janus.Windows.UI.CommandBars.UICommand("mnuToolDelete");
			this.Separator7 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuCopy2 = new Janus.Windows.UI.CommandBars.UICommand("mnuCopy");
			this.mnuPaste2 = new Janus.Windows.UI.CommandBars.UICommand("mnuPaste");
			this.Separator23 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.LvAddContact3 = new Janus.Windows.UI.CommandBars.UICommand("LvAddContact");
			this.mnuToolSendSMS1 = new Janus.Windows.UI.CommandBars.UICommand("mnuToolSendSMS");
			this.mnuQuickSend1 = new Janus.Windows.UI.CommandBars.UICommand("mnuQuickSend");
			this.Separator3 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.TvNewTemplate2 = new Janus.Windows.UI.CommandBars.UICommand("TvNewTemplate");
			this.mnuSMSSchedule1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSMSSchedule");
			this.Separator24 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuToolSearch1 = new Janus.Windows.UI.CommandBars.UICommand("mnuToolSearch");
			this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuFile = new Janus.Windows.UI.CommandBars.UICommand("mnuFile");
			this.mnuFileNew1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileNew");
			this.Separator4 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuFileImport2 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileImport");
			this.mnuFileExport2 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileExport");
			this.Separator13 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuFileBackup1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileBackup");
			this.Separator5 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuFileExit1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileExit");
			this.mnuEdit = new Janus.Windows.UI.CommandBars.UICommand("mnuEdit");
			this.mnuFileEditGroups1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileEditGroups");
			this.mnuFileEditContacts1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileEditContacts");
			this.Separator20 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuFileEditTemplates1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileEditTemplates");
			this.mnuEditScheduleEdit1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditScheduleEdit");
			this.mnuSelectAll2 = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectAll");
			this.mnuView = new Janus.Windows.UI.CommandBars.UICommand("mnuView");
			this.mnuViewLogs1 = new Janus.Windows.UI.CommandBars.UICommand("mnuViewLogs");
			this.mnuTools = new Janus.Windows.UI.CommandBars.UICommand("mnuTools");
			this.mnuToolSendSMS2 = new Janus.Windows.UI.CommandBars.UICommand("mnuToolSendSMS");
			this.mnuPlaceCall2 = new Janus.Windows.UI.CommandBars.UICommand("mnuPlaceCall");
			this.mnuLog = new Janus.Windows.UI.CommandBars.UICommand("mnuLog");
			this.mnuHelp = new Janus.Windows.UI.CommandBars.UICommand("mnuHelp");
			this.Help1 = new Janus.Windows.UI.CommandBars.UICommand("Help");
			this.Separator25 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.Command01 = new Janus.Windows.UI.CommandBars.UICommand("Command0");
			this.mnuHelpRegister1 = new Janus.Windows.UI.CommandBars.UICommand("mnuHelpRegister");
			this.Separator9 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuHelpAbout1 = new Janus.Windows.UI.CommandBars.UICommand("mnuHelpAbout");
			this.mnuFileImport = new Janus.Windows.UI.CommandBars.UICommand("mnuFileImport");
			this.mnuFileImportToCSV1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileImportToCSV");
			this.mnuFileImportToXML1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileImportToXML");
			this.mnuFileExport = new Janus.Windows.UI.CommandBars.UICommand("mnuFileExport");
			this.mnuFileExportToCSV1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileExportToCSV");
			this.mnuFileExportToXML1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileExportToXML");
			this.mnuFileExit = new Janus.Windows.UI.CommandBars.UICommand("mnuFileExit");
			this.mnuEditAddRootGroup = new Janus.Windows.UI.CommandBars.UICommand("mnuEditAddRootGroup");
			this.mnuEditRenameGroup = new Janus.Windows.UI.CommandBars.UICommand("mnuEditRenameGroup");
			this.mnuEditDeleteGroup = new Janus.Windows.UI.CommandBars.UICommand("mnuEditDeleteGroup");
			this.mnuEditAddDevice = new Janus.Windows.UI.CommandBars.UICommand("mnuEditAddDevice");
			this.mnuViewEntity = new Janus.Windows.UI.CommandBars.UICommand("mnuViewEntity");
			this.mnuViewStyle = new Janus.Windows.UI.CommandBars.UICommand("mnuViewStyle");
			this.mnuToolsOptions = new Janus.Windows.UI.CommandBars.UICommand("mnuToolsOptions");
			this.mnuOccasions1 = new Janus.Windows.UI.CommandBars.UICommand("mnuOccasions");
			this.mnuLuckyDraw1 = new Janus.Windows.UI.CommandBars.UICommand("mnuLuckyDraw");
			this.mnuPlaceCallToMobile1 = new Janus.Windows.UI.CommandBars.UICommand("mnuPlaceCallToMobile");
			this.mnuHelpAbout = new Janus.Windows.UI.CommandBars.UICommand("mnuHelpAbout");
			this.mnuFileExportToCSV = new Janus.Windows.UI.CommandBars.UICommand("mnuFileExportToCSV");
			this.mnuFileExportToXML = new Janus.Windows.UI.CommandBars.UICommand("mnuFileExportToXML");
			this.mnuState = new Janus.Windows.UI.CommandBars.UICommand("mnuState");
			this.cmdFind = new Janus.Windows.UI.CommandBars.UICommand("cmdFind");
			this.lblFind = new Janus.Windows.UI.CommandBars.UICommand("lblFind");
			this.mnuProperties = new Janus.Windows.UI.CommandBars.UICommand("mnuProperties");
			this.mnuSendSMS = new Janus.Windows.UI.CommandBars.UICommand("mnuSendGrpSMS");
			this.mnuSendGrpSMSToAll1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSendGrpSMSToAll");
			this.mnuSendGrpSMSToAirtel1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSendGrpSMSToAirtel");
			this.mnuSendGrpSMSToHutch1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSendGrpSMSToHutch");
			this.mnuSendGrpSMSToIdea1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSendGrpSMSToIdea");
			this.mnuSendGrpToBSNL1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSendGrpToBSNL");
			this.mnuSendGrpToCustom11 = new Janus.Windows.UI.CommandBars.UICommand("mnuSendGrpToCustom1");
			this.mnuSendGrpToCustom21 = new Janus.Windows.UI.CommandBars.UICommand("mnuSendGrpToCustom2");
			this.mnuSendSMS2 = new Janus.Windows.UI.CommandBars.UICommand("mnuSendSMS");
			this.mnuFileImportToCSV = new Janus.Windows.UI.CommandBars.UICommand("mnuFileImportToCSV");
			this.mnuFileImportToXML = new Janus.Windows.UI.CommandBars.UICommand("mnuFileImportToXML");
			this.mnuSendGrpSMSToAll = new Janus.Windows.UI.CommandBars.UICommand("mnuSendGrpSMSToAll");
			this.mnuSendGrpSMSToAirtel = new Janus.Windows.UI.CommandBars.UICommand("mnuSendGrpSMSToAirtel");
			this.mnuSendGrpSMSToHutch = new Janus.Windows.UI.CommandBars.UICommand("mnuSendGrpSMSToHutch");
			this.mnuSendGrpSMSToIdea = new Janus.Windows.UI.CommandBars.UICommand("mnuSendGrpSMSToIdea");
			this.mnuSettings = new Janus.Windows.UI.CommandBars.UICommand("mnuSettings");
			this.mnuCom1 = new Janus.Windows.UI.CommandBars.UICommand("mnuCom");
			this.Separator14 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnudelsimmessages1 = new Janus.Windows.UI.CommandBars.UICommand("mnudelsimmessages");
			this.SimServices1 = new Janus.Windows.UI.CommandBars.UICommand("SimServices");
			this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuChangePassword1 = new Janus.Windows.UI.CommandBars.UICommand("mnuChangePassword");
			this.mnuCompactandRepairDatabase1 = new Janus.Windows.UI.CommandBars.UICommand("mnuCompactandRepairDatabase");
			this.Separator21 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuFileNewGreeting3 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileNewGreeting");
			this.mnuFileNewSignature3 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileNewSignature");
			this.mnuSettingsNetTypes = new Janus.Windows.UI.CommandBars.UICommand("mnuSettingsNetTypes");
			this.mnuCom = new Janus.Windows.UI.CommandBars.UICommand("mnuCom");
			this.mnuSendGrpSMSToBSNL = new Janus.Windows.UI.CommandBars.UICommand("mnuSendGrpSMSToBSNL");
			this.mnuSendGrpToBSNL = new Janus.Windows.UI.CommandBars.UICommand("mnuSendGrpToBSNL");
			this.mnuOccasions = new Janus.Windows.UI.CommandBars.UICommand("mnuOccasions");
			this.lblIn = new Janus.Windows.UI.CommandBars.UICommand("lblIn");
			this.dlSearch = new Janus.Windows.UI.CommandBars.UICommand("dlSearch");
			this.mnuPlaceCall = new Janus.Windows.UI.CommandBars.UICommand("mnuPlaceCall");
			this.mnuPlaceCallToMobile = new Janus.Windows.UI.CommandBars.UICommand("mnuPlaceCallToMobile");
			this.cmdSearch = new Janus.Windows.UI.CommandBars.UICommand("cmdSearch");
			this.mnuLuckyDraw = new Janus.Windows.UI.CommandBars.UICommand("mnuLuckyDraw");
			this.mnuMsglogClear = new Janus.Windows.UI.CommandBars.UICommand("mnuMsglogClear");
			this.mnuMsglogSaveAs = new Janus.Windows.UI.CommandBars.UICommand("mnuMsglogSaveAs");
			this.Command0 = new Janus.Windows.UI.CommandBars.UICommand("Command0");
			this.mnuFileNew = new Janus.Windows.UI.CommandBars.UICommand("mnuFileNew");
			this.mnuEditAddRootGroup5 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditAddRootGroup");
			this.AddSubGroup2 = new Janus.Windows.UI.CommandBars.UICommand("AddSubGroup");
			this.mnuFileNewContact1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileNewContact");
			this.Separator10 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuFileNewSMSTemplate1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileNewSMSTemplate");
			this.Separator8 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuFileNewGreeting1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileNewGreeting");
			this.mnuFileNewSignature1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileNewSignature");
			this.mnuFileNewSMSTemplate = new Janus.Windows.UI.CommandBars.UICommand("mnuFileNewSMSTemplate");
			this.mnuFileNewGreeting = new Janus.Windows.UI.CommandBars.UICommand("mnuFileNewGreeting");
			this.mnuFileNewSignature = new Janus.Windows.UI.CommandBars.UICommand("mnuFileNewSignature");
			this.mnuFileContacts = new Janus.Windows.UI.CommandBars.UICommand("mnuFileContacts");
			this.mnuFileImport1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileImport");
			this.mnuFileExport1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileExport");
			this.mnuFileEditContacts = new Janus.Windows.UI.CommandBars.UICommand("mnuFileEditContacts");
			this.mnuFileEditGroups = new Janus.Windows.UI.CommandBars.UICommand("mnuFileEditGroups");
			this.mnuFileEditTemplates = new Janus.Windows.UI.CommandBars.UICommand("mnuFileEditTemplates");
			this.mnuFileEditGreetings = new Janus.Windows.UI.CommandBars.UICommand("mnuFileEditGreetings");
			this.mnuFileEditSignatures = new Janus.Windows.UI.CommandBars.UICommand("mnuFileEditSignatures");
			this.mnuFileEditContactEdit = new Janus.Windows.UI.CommandBars.UICommand("mnuFileEditContactEdit");
			this.mnuFileEditContactDelete = new Janus.Windows.UI.CommandBars.UICommand("mnuFileEditContactDelete");
			this.mnuFileEditGroupEdit = new Janus.Windows.UI.CommandBars.UICommand("mnuFileEditGroupEdit");
			this.mnuFileEditGroupDelete = new Janus.Windows.UI.CommandBars.UICommand("mnuFileEditGroupDelete");
			this.mnuFileEditTemplateEdit = new Janus.Windows.UI.CommandBars.UICommand("mnuFileEditTemplateEdit");
			this.mnuFileEditTemplateDelete = new Janus.Windows.UI.CommandBars.UICommand("mnuFileEditTemplateDelete");
			this.mnuFileEditGreetingEdit = new Janus.Windows.UI.CommandBars.UICommand("mnuFileEditGreetingEdit");
			this.mnuFileEditGreetingDelete = new Janus.Windows.UI.CommandBars.UICommand("mnuFileEditGreetingDelete");
			this.mnuFileEditSignatureEdit = new Janus.Windows.UI.CommandBars.UICommand("mnuFileEditSignatureEdit");
			this.mnuFileEditSignatureDelete = new Janus.Windows.UI.CommandBars.UICommand("mnuFileEditSignatureDelete");
			this.mnuViewLogs = new Janus.Windows.UI.CommandBars.UICommand("mnuViewLogs");
			this.mnuViewLogsSMS1 = new Janus.Windows.UI.CommandBars.UICommand("mnuViewLogsSMS");
			this.Separator15 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuViewLogsImpExp1 = new Janus.Windows.UI.CommandBars.UICommand("mnuViewLogsImpExp");
			this.mnuViewLogsCall = new Janus.Windows.UI.CommandBars.UICommand("mnuViewLogsCall");
			this.mnuViewLogsSMS = new Janus.Windows.UI.CommandBars.UICommand("mnuViewLogsSMS");
			this.mnuHelpRegister = new Janus.Windows.UI.CommandBars.UICommand("mnuHelpRegister");
			this.mnuNewDropDown = new Janus.Windows.UI.CommandBars.UICommand("mnuNewDropDown");
			this.CC = new Janus.Windows.UI.CommandBars.UICommand("CC");
			this.mnuFileBackup = new Janus.Windows.UI.CommandBars.UICommand("mnuFileBackup");
			this.mnuToolSendSMS = new Janus.Windows.UI.CommandBars.UICommand("mnuToolSendSMS");
			this.mnuToolPlaceCall = new Janus.Windows.UI.CommandBars.UICommand("mnuToolPlaceCall");
			this.mnuToopHelp = new Janus.Windows.UI.CommandBars.UICommand("mnuToopHelp");
			this.mnuToolSearch = new Janus.Windows.UI.CommandBars.UICommand("mnuToolSearch");
			this.mnuToolNew = new Janus.Windows.UI.CommandBars.UICommand("mnuToolNew");
			this.mnuEditAddRootGroup1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditAddRootGroup");
			this.AddSubGroup3 = new Janus.Windows.UI.CommandBars.UICommand("AddSubGroup");
			this.mnuFileNewContact2 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileNewContact");
			this.Separator11 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuFileNewSMSTemplate2 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileNewSMSTemplate");
			this.Separator12 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuFileNewGreeting2 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileNewGreeting");
			this.mnuFileNewSignature2 = new Janus.Windows.UI.CommandBars.UICommand("mnuFileNewSignature");
			this.mnuFileNewContact = new Janus.Windows.UI.CommandBars.UICommand("mnuFileNewContact");
			this.mnuToolDelete = new Janus.Windows.UI.CommandBars.UICommand("mnuToolDelete");
			this.uiCommand1 = new Janus.Windows.UI.CommandBars.UICommand("Edit Template ...");
			this.mnuEditTemplate = new Janus.Windows.UI.CommandBars.UICommand("mnuEditTemplate");
			this.mnuNewTemplate = new Janus.Windows.UI.CommandBars.UICommand("mnuNewTemplate");
			this.mnuDeleteTemplate = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteTemplate");
			this.mnuSendSMSTemplate = new Janus.Windows.UI.CommandBars.UICommand("mnuSendSMSTemplate");
			this.mnuTemplateAll1 = new Janus.Windows.UI.CommandBars.UICommand("mnuTemplateAll");
			this.mnuTemplateAirtel1 = new Janus.Windows.UI.CommandBars.UICommand("mnuTemplateAirtel");
			this.mnuTemplateHutch1 = new Janus.Windows.UI.CommandBars.UICommand("mnuTemplateHutch");
			this.mnuTemplateIdea1 = new Janus.Windows.UI.CommandBars.UICommand("mnuTemplateIdea");
			this.mnuTemplateBSNL1 = new Janus.Windows.UI.CommandBars.UICommand("mnuTemplateBSNL");
			this.mnuTemplateCustom11 = new Janus.Windows.UI.CommandBars.UICommand("mnuTemplateCustom1");
			this.mnuTemplateCustom21 = new Janus.Windows.UI.CommandBars.UICommand("mnuTemplateCustom2");
			this.mnuTemplateAll = new Janus.Windows.UI.CommandBars.UICommand("mnuTemplateAll");
			this.mnuTemplateAirtel = new Janus.Windows.UI.CommandBars.UICommand("mnuTemplateAirtel");
			this.mnuTemplateHutch = new Janus.Windows.UI.CommandBars.UICommand("mnuTemplateHutch");
			this.mnuTemplateIdea = new Janus.Windows.UI.CommandBars.UICommand("mnuTemplateIdea");
			this.mnuTemplateBSNL = new Janus.Windows.UI.CommandBars.UICommand("mnuTemplateBSNL");
			this.dfsfddf = new Janus.Windows.UI.CommandBars.UICommand("dfsfddf");
			this.Command1 = new Janus.Windows.UI.CommandBars.UICommand("Command1");
			this.mnuToolSearchLabel = new Janus.Windows.UI.CommandBars.UICommand("mnuToolSearchLabel");
			this.mnuToolSearchLabelSearch = new Janus.Windows.UI.CommandBars.UICommand("mnuToolSearchLabelSearch");
			this.mnuTooSearchLabelText = new Janus.Windows.UI.CommandBars.UICommand("mnuTooSearchLabelText");
			this.mnuToolSearchLabel2 = new Janus.Windows.UI.CommandBars.UICommand("mnuToolSearchLabel2");
			this.mnuToolSearchDropDown = new Janus.Windows.UI.CommandBars.UICommand("mnuToolSearchDropDown");
			this.contextMoveTo = new Janus.Windows.UI.CommandBars.UICommand("contextMoveTo");
			this.mnudelsimmessages = new Janus.Windows.UI.CommandBars.UICommand("mnudelsimmessages");
			this.mnuSendGrpToCustom1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSendGrpToCustom1");
			this.mnuSendGrpToCustom2 = new Janus.Windows.UI.CommandBars.UICommand("mnuSendGrpToCustom2");
			this.mnuTemplateCustom1 = new Janus.Windows.UI.CommandBars.UICommand("mnuTemplateCustom1");
			this.mnuTemplateCustom2 = new Janus.Windows.UI.CommandBars.UICommand("mnuTemplateCustom2");
			this.TemplateRefresh = new Janus.Windows.UI.CommandBars.UICommand("TemplateRefresh");
			this.mnuEditSchedule = new Janus.Windows.UI.CommandBars.UICommand("mnuEditSchedule");
			this.mnuDeleteSchedule = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteSchedule");
			this.mnuViewLogsImpExp = new Janus.Windows.UI.CommandBars.UICommand("mnuViewLogsImpExp");
			this.OpenLog = new Janus.Windows.UI.CommandBars.UICommand("OpenLog");
			this.OpenASLog = new Janus.Windows.UI.CommandBars.UICommand("OpenASLog");
			this.DeleteLog = new Janus.Windows.UI.CommandBars.UICommand("DeleteLog");
			this.OpenLogFile = new Janus.Windows.UI.CommandBars.UICommand("OpenLogFile");
			this.LvAddContact = new Janus.Windows.UI.CommandBars.UICommand("LvAddContact");
			this.LvEditContact = new Janus.Windows.UI.CommandBars.UICommand("LvEditContact");
			this.LvDeleteContact = new Janus.Windows.UI.CommandBars.UICommand("LvDeleteContact");
			this.DirectAll = new Janus.Windows.UI.CommandBars.UICommand("DirectAll");
			this.TvNewTemplate = new Janus.Windows.UI.CommandBars.UICommand("TvNewTemplate");
			this.AddSubGroup = new Janus.Windows.UI.CommandBars.UICommand("AddSubGroup");
			this.mnuEditScheduleEdit = new Janus.Windows.UI.CommandBars.UICommand("mnuEditScheduleEdit");
			this.mnuCopy = new Janus.Windows.UI.CommandBars.UICommand("mnuCopy");
			this.mnuPaste = new Janus.Windows.UI.CommandBars.UICommand("mnuPaste");
			this.SimServices = new Janus.Windows.UI.CommandBars.UICommand("SimServices");
			this.mnuSelectAll = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectAll");
			this.mnuSendMessage = new Janus.Windows.UI.CommandBars.UICommand("mnuSendMessage");
			this.mnuChangePassword = new Janus.Windows.UI.CommandBars.UICommand("mnuChangePassword");
			this.mnuSMSSchedule = new Janus.Windows.UI.CommandBars.UICommand("mnuSMSSchedule");
			this.mnuQuickSend = new Janus.Windows.UI.CommandBars.UICommand("mnuQuickSend");
			this.Help = new Janus.Windows.UI.CommandBars.UICommand("Help");
			this.mnuCompactandRepairDatabase = new Janus.Windows.UI.CommandBars.UICommand("mnuCompactandRepairDatabase");
			this.tvSelGroupMenu = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.mnuEditRenameGroup3 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditRenameGroup");
			this.mnuEditDeleteGroup3 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditDeleteGroup");
			this.DirectAll1 = new Janus.Windows.UI.CommandBars.UICommand("DirectAll");
			this.Separator16 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.AddSubGroup1 = new Janus.Windows.UI.CommandBars.UICommand("AddSubGroup");
			this.mnuEditAddRootGroup4 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditAddRootGroup");
			this.LvAddContact1 = new Janus.Windows.UI.CommandBars.UICommand("LvAddContact");
			this.lvMnu = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.mnuSendMessage1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSendMessage");
			this.mnuPlaceCall1 = new Janus.Windows.UI.CommandBars.UICommand("mnuPlaceCall");
			this.Separator6 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.LvAddContact2 = new Janus.Windows.UI.CommandBars.UICommand("LvAddContact");
			this.LvEditContact1 = new Janus.Windows.UI.CommandBars.UICommand("LvEditContact");
			this.LvDeleteContact1 = new Janus.Windows.UI.CommandBars.UICommand("LvDeleteContact");
			this.Separator19 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.mnuCopy1 = new Janus.Windows.UI.CommandBars.UICommand("mnuCopy");
			this.mnuPaste1 = new Janus.Windows.UI.CommandBars.UICommand("mnuPaste");
			this.mnuSelectAll1 = new Janus.Windows.UI.CommandBars.UICommand("mnuSelectAll");
			this.Separator17 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.contextMoveTo1 = new Janus.Windows.UI.CommandBars.UICommand("contextMoveTo");
			this.msgLogmnu = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.mnuMsglogClear1 = new Janus.Windows.UI.CommandBars.UICommand("mnuMsglogClear");
			this.mnuMsglogSaveAs1 = new Janus.Windows.UI.CommandBars.UICommand("mnuMsglogSaveAs");
			this.tvtemplatemenu = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.mnuEditTemplate1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditTemplate");
			this.mnuDeleteTemplate1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteTemplate");
			this.mnuTemplateAll2 = new Janus.Windows.UI.CommandBars.UICommand("mnuTemplateAll");
			this.TemplateRefresh1 = new Janus.Windows.UI.CommandBars.UICommand("TemplateRefresh");
			this.Separator18 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
			this.TvNewTemplate1 = new Janus.Windows.UI.CommandBars.UICommand("TvNewTemplate");
			this.lvScheduleMenu = new Janus.Windows.UI.CommandBars.UIContextMenu();
			this.mnuEditSchedule1 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditSchedule");
			this.mnuDeleteSchedule1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteSchedule");
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.cmbSearch = new System.Windows.Forms.ComboBox();
			this.pbRed = new System.Windows.Forms.PictureBox();
			this.pbGreen = new System.Windows.Forms.PictureBox();
			this.btnSearch = new Janus.Windows.EditControls.UIButton();
			this.mnuEditAddRootGroup3 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditAddRootGroup");
			this.mnuEditDeleteDevice3 = new Janus.Windows.UI.CommandBars.UICommand("mnuEditDeleteDevice");
			this.uiPanelManager = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
			this.pnlProps = new Janus.Windows.UI.Dock.UIPanel();
			this.pnlPropsContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
			this.pnlEntities = new Janus.Windows.UI.Dock.UIPanel();
			this.pnlEntitiesContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.lvDeviceInfo = new DeviceManager.Controls.DmSortListView(this.components);
			this.colIndex = new System.Windows.Forms.ColumnHeader();
			this.colUserId = new System.Windows.Forms.ColumnHeader();
			this.colFirstName = new System.Windows.Forms.ColumnHeader();
			this.colLastName = new System.Windows.Forms.ColumnHeader();
			this.colMobileNo = new System.Windows.Forms.ColumnHeader();
			this.colPhoneRes = new System.Windows.Forms.ColumnHeader();
			this.colPhoneOffice = new System.Windows.Forms.ColumnHeader();
			this.colAddress = new System.Windows.Forms.ColumnHeader();
			this.colCity = new System.Windows.Forms.ColumnHeader();
			this.colPostalCode = new System.Windows.Forms.ColumnHeader();
			this.colEmail = new System.Windows.Forms.ColumnHeader();
			this.colWebsite = new System.Windows.Forms.ColumnHeader();
			this.colDOB = new System.Windows.Forms.ColumnHeader();
			this.pnlBottomGroups = new System.Windows.Forms.Panel();
			this.officeNavBarAreaTree = new OfficeNavBar.OfficeNavBarArea();
			this.pnlTopGroups = new System.Windows.Forms.Panel();
			this.btnDelete = new Janus.Windows.EditControls.UIButton();
			this.btnEdit = new Janus.Windows.EditControls.UIButton();
			this.btnAdd = new Janus.Windows.EditControls.UIButton();
			this.mnuFile2 = new Janus.Windows.UI.CommandBars.UICommand("mnuFile");
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.mnuFile3 = new Janus.Windows.UI.CommandBars.UICommand("mnuFile");
			this.mnuUpdates1 = new Janus.Windows.UI.CommandBars.UICommand("mnuFile");
			this.uiPanel0Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanel();
			this.mnuView2 = new Janus.Windows.UI.CommandBars.UICommand("mnuView");
			this.progressBar2 = new Framework.Controls.XpProgressBar();
			this.AllGroups = new DeviceManager.UI.modules.ApplicationData();
			this.LogTimer = new System.Windows.Forms.Timer(this.components);
			this.Mfpbar = new Framework.Controls.XpProgressBar();
			this.NetConnection = new System.Windows.Forms.Timer(this.components);
			this.lnkSignal = new System.Windows.Forms.LinkLabel();
			this.lnkBuyNow = new System.Windows.Forms.LinkLabel();
			this.lnkOffline = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.d)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandBar2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tvSelGroupMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lvMnu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.msgLogmnu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tvtemplatemenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lvScheduleMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
			this.TopRebar1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlProps)).BeginInit();
			this.pnlProps.SuspendLayout();
			this.pnlPropsContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlEntities)).BeginInit();
			this.pnlEntities.SuspendLayout();
			this.pnlEntitiesContainer.SuspendLayout();
			this.pnlBottomGroups.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AllGroups)).BeginInit();
			this.SuspendLayout();
			//
			// statusBar
			//
			this.statusBar.AccessibleDescription = resources.GetString("statusBar.AccessibleDescription");
			this.statusBar.AccessibleName = resources.GetString("statusBar.AccessibleName");
			this.statusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusBar.Anchor")));
			this.statusBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusBar.BackgroundImage")));
			this.statusBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statusBar.Dock")));
			this.statusBar.Enabled = ((bool)(resources.GetObject("statusBar.Enabled")));
			this.statusBar.Font = ((System.Drawing.Font)(resources.GetObject("statusBar.Font")));
			this.statusBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusBar.ImeMode")));
			this.statusBar.Location = ((System.Drawing.Point)(resources.GetObject("statusBar.Location")));
			this.statusBar.Name = "statusBar";
			this.statusBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statusBar.RightToLeft")));
			this.statusBar.Size = ((System.Drawing.Size)(resources.GetObject("statusBar.Size")));
			this.statusBar.TabIndex = ((int)(resources.GetObject("statusBar.TabIndex")));
			this.statusBar.Text = resources.GetString("statusBar.Text");
			this.statusBar.Visible = ((bool)(resources.GetObject("statusBar.Visible")));
			//
			// mnuImages
			//
			this.mnuImages.ImageSize = ((System.Drawing.Size)(resources.GetObject("mnuImages.ImageSize")));
			this.mnuImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mnuImages.ImageStream")));
			this.mnuImages.TransparentColor = System.Drawing.Color.Transparent;
			//
			// lvLargeImages
			//
			this.lvLargeImages.ImageSize = ((System.Drawing.Size)(resources.GetObject("lvLargeImages.ImageSize")));
			this.lvLargeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("lvLargeImages.ImageStream")));
			this.lvLargeImages.TransparentColor = System.Drawing.Color.Transparent;
			//
			// tvImages
			//
			this.tvImages.ImageSize = ((System.Drawing.Size)(resources.GetObject("tvImages.ImageSize")));
			this.tvImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("tvImages.ImageStream")));
			this.tvImages.TransparentColor = System.Drawing.Color.Transparent;
			//
			// colFindIP
			//
			this.colFindIP.Text = resources.GetString("colFindIP.Text");
			this.colFindIP.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colFindIP.TextAlign")));
			this.colFindIP.Width = ((int)(resources.GetObject("colFindIP.Width")));
			//
			// colFindName
			//
			this.colFindName.Text = resources.GetString("colFindName.Text");
			this.colFindName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colFindName.TextAlign")));
			this.colFindName.Width = ((int)(resources.GetObject("colFindName.Width")));
			//
			// colFindPath
			//
			this.colFindPath.Text = resources.GetString("colFindPath.Text");
			this.colFindPath.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colFindPath.TextAlign")));
			this.colFindPath.Width = ((int)(resources.GetObject("colFindPath.Width")));
			//
			// colFindLink
			//
			this.colFindLink.Text = resources.GetString("colFindLink.Text");
			this.colFindLink.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colFindLink.TextAlign")));
			this.colFindLink.Width = ((int)(resources.GetObject("colFindLink.Width")));
			//
			// uiCommandManager
			//
			this.uiCommandManager.AllowMerge = ((bool)(resources.GetObject("uiCommandManager.AllowMerge")));
			this.uiCommandManager.AlwaysShowFullMenus = ((bool)(resources.GetObject("uiCommandManager.AlwaysShowFullMenus")));
			this.uiCommandManager.BottomRebar = this.BottomRebar1;
			this.uiCommandManager.BuiltInTextsData = resources.GetString("uiCommandManager.BuiltInTextsData");
			this.uiCommandManager.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
																											this.d,
																											this.uiCommandBar2});
			this.uiCommandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
																									  this.mnuFile,
																									  this.mnuEdit,
																									  this.mnuView,
																									  this.mnuTools,
																									  this.mnuLog,
																									  this.mnuHelp,
																									  this.mnuFileImport,
																									  this.mnuFileExport,
																									  this.mnuFileExit,
																									  this.mnuEditAddRootGroup,
																									  this.mnuEditRenameGroup,
																									  this.mnuEditDeleteGroup,
																									  this.mnuEditAddDevice,
																									  this.mnuViewEntity,
																									  this.mnuViewStyle,
																									  this.mnuToolsOptions,
																									  this.mnuHelpAbout,
																									  this.mnuFileExportToCSV,
																									  this.mnuFileExportToXML,
																									  this.mnuState,
																									  this.cmdFind,
																									  this.lblFind,
																									  this.mnuProperties,
																									  this.mnuSendSMS,
																									  this.mnuSendSMS2,
																									  this.mnuFileImportToCSV,
																									  this.mnuFileImportToXML,
																									  this.mnuSendGrpSMSToAll,
																									  this.mnuSendGrpSMSToAirtel,
																									  this.mnuSendGrpSMSToHutch,
																									  this.mnuSendGrpSMSToIdea,
																									  this.mnuSettings,
																									  this.mnuSettingsNetTypes,
																									  this.mnuCom,
																									  this.mnuSendGrpSMSToBSNL,
																									  this.mnuSendGrpToBSNL,
																									  this.mnuOccasions,
																									  this.lblIn,
																									  this.dlSearch,
																									  this.mnuPlaceCall,
																									  this.mnuPlaceCallToMobile,
																									  this.cmdSearch,
																									  this.mnuLuckyDraw,
																									  this.mnuMsglogClear,
																									  this.mnuMsglogSaveAs,
																									  this.Command0,
																									  this.mnuFileNew,
																									  this.mnuFileNewSMSTemplate,
																									  this.mnuFileNewGreeting,
																									  this.mnuFileNewSignature,
																									  this.mnuFileContacts,
																									  this.mnuFileEditContacts,
																									  this.mnuFileEditGroups,
																									  this.mnuFileEditTemplates,
																									  this.mnuFileEditGreetings,
																									  this.mnuFileEditSignatures,
																									  this.mnuFileEditContactEdit,
																									  this.mnuFileEditContactDelete,
																									  this.mnuFileEditGroupEdit,
																									  this.mnuFileEditGroupDelete,
																									  this.mnuFileEditTemplateEdit,
																									  this.mnuFileEditTemplateDelete,
																									  this.mnuFileEditGreetingEdit,
																									  this.mnuFileEditGreetingDelete,
																									  this.mnuFileEditSignatureEdit,
																									  this.mnuFileEditSignatureDelete,
																									  this.mnuViewLogs,
																									  this.mnuViewLogsCall,
																									  this.mnuViewLogsSMS,
																									  this.mnuHelpRegister,
																									  this.mnuNewDropDown,
																									  this.CC,
																									  this.mnuFileBackup,
																									  this.mnuToolSendSMS,
																									  this.mnuToolPlaceCall,
																									  this.mnuToopHelp,
																									  this.mnuToolSearch,
																									  this.mnuToolNew,
																									  this.mnuFileNewContact,
																									  this.mnuToolDelete,
																									  this.uiCommand1,
																									  this.mnuEditTemplate,
																									  this.mnuNewTemplate,
																									  this.mnuDeleteTemplate,
																									  this.mnuSendSMSTemplate,
																									  this.mnuTemplateAll,
																									  this.mnuTemplateAirtel,
																									  this.mnuTemplateHutch,
																									  this.mnuTemplateIdea,
																									  this.mnuTemplateBSNL,
																									  this.dfsfddf,
																									  this.Command1,
																									  this.mnuToolSearchLabel,
																									  this.mnuToolSearchLabelSearch,
																									  this.mnuTooSearchLabelText,
																									  this.mnuToolSearchLabel2,
																									  this.mnuToolSearchDropDown,
																									  this.contextMoveTo,
																									  this.mnudelsimmessages,
																									  this.mnuSendGrpToCustom1,
																									  this.mnuSendGrpToCustom2,
																									  this.mnuTemplateCustom1,
																									  this.mnuTemplateCustom2,
																									  this.TemplateRefresh,
																									  this.mnuEditSchedule,
																									  this.mnuDeleteSchedule,
																									  this.mnuViewLogsImpExp,
																									  this.OpenLog,
																									  this.OpenASLog,
																									  this.DeleteLog,
																									  this.OpenLogFile,
																									  this.LvAddContact,
																									  this.LvEditContact,
																									  this.LvDeleteContact,
																									  this.DirectAll,
																									  this.TvNewTemplate,
																									  this.AddSubGroup,
																									  this.mnuEditScheduleEdit,
																									  this.mnuCopy,
																									  this.mnuPaste,
																									  this.SimServices,
																									  this.mnuSelectAll,
																									  this.mnuSendMessage,
																									  this.mnuChangePassword,
																									  this.mnuSMSSchedule,
																									  this.mnuQuickSend,
																									  this.Help,
																									  this.mnuCompactandRepairDatabase});
			this.uiCommandManager.ContainerControl = this;
			this.uiCommandManager.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
																											this.tvSelGroupMenu,
																											this.lvMnu,
																											this.msgLogmnu,
																											this.tvtemplatemenu,
																											this.lvScheduleMenu});
			this.uiCommandManager.DaysForInfrequency = ((int)(resources.GetObject("uiCommandManager.DaysForInfrequency")));
			((Janus.Windows.UI.CommandBars.UIContextMenu)(this.uiCommandManager.EditContextMenu)).ImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("uiCommandManager.EditContextMenu.ImageList")));
			((Janus.Windows.UI.CommandBars.UIContextMenu)(this.uiCommandManager.EditContextMenu)).LargeImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("uiCommandManager.EditContextMenu.LargeImageList")));
			((Janus.Windows.UI.CommandBars.UIContextMenu)(this.uiCommandManager.EditContextMenu)).LargeImageSize = ((System.Drawing.Size)(resources.GetObject("uiCommandManager.EditContextMenu.LargeImageSize")));
			((Janus.Windows.UI.CommandBars.UIContextMenu)(this.uiCommandManager.EditContextMenu)).SmallImageSize = ((System.Drawing.Size)(resources.GetObject("uiCommandManager.EditContextMenu.SmallImageSize")));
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
			this.BottomRebar1.CommandBarsFormatStyle.ForeColor = System.Drawing.Color.Navy;
			this.BottomRebar1.CommandManager = this.uiCommandManager;
			this.BottomRebar1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BottomRebar1.Dock")));
			this.BottomRebar1.Enabled = ((bool)(resources.GetObject("BottomRebar1.Enabled")));
			this.BottomRebar1.Font = ((System.Drawing.Font)(resources.GetObject("BottomRebar1.Font")));
			this.BottomRebar1.FormatStyle.ForeColor = System.Drawing.Color.Navy;
			this.BottomRebar1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BottomRebar1.ImeMode")));
			this.BottomRebar1.Location = ((System.Drawing.Point)(resources.GetObject("BottomRebar1.Location")));
			this.BottomRebar1.Name = "BottomRebar1";
			this.BottomRebar1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BottomRebar1.RightToLeft")));
			this.BottomRebar1.Size = ((System.Drawing.Size)(resources.GetObject("BottomRebar1.Size")));
			this.BottomRebar1.TabIndex = ((int)(resources.GetObject("BottomRebar1.TabIndex")));
			this.BottomRebar1.Text = resources.GetString("BottomRebar1.Text");
			this.BottomRebar1.Visible = ((bool)(resources.GetObject("BottomRebar1.Visible")));
			this.BottomRebar1.VisualStyle = Janus.Windows.UI.VisualStyle.OfficeXP;
			//
			// d
			//
			this.d.AccessibleDescription = resources.GetString("d.AccessibleDescription");
			this.d.AccessibleName = resources.GetString("d.AccessibleName");
			this.d.AllowDelete = ((bool)(resources.GetObject("d.AllowDelete")));
			this.d.AllowRename = ((bool)(resources.GetObject("d.AllowRename")));
			this.d.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("d.Anchor")));
			this.d.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("d.BackgroundImage")));
			this.d.CommandBarType = Janus.Windows.UI.CommandBars.CommandBarType.MenuBar;
			this.d.CommandManager = this.uiCommandManager;
			this.d.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
																					 this.mnuFile1,
																					 this.mnuEdit1,
																					 this.mnuView1,
																					 this.mnuTools1,
																					 this.mnuSettings1,
																					 this.mnuHelp1});
			this.d.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("d.Cursor")));
			this.d.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("d.Dock")));
			this.d.Enabled = ((bool)(resources.GetObject("d.Enabled")));
			this.d.FloatingLocation = ((System.Drawing.Point)(resources.GetObject("d.FloatingLocation")));
			this.d.FloatingSize = ((System.Drawing.Size)(resources.GetObject("d.FloatingSize")));
			this.d.Font = ((System.Drawing.Font)(resources.GetObject("d.Font")));
			this.d.ImageList = this.mnuImages;
			this.d.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("d.ImeMode")));
			this.d.Key = "mnuMain";
			this.d.LargeImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("d.LargeImageList")));
			this.d.Location = ((System.Drawing.Point)(resources.GetObject("d.Location")));
			this.d.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
			this.d.Name = "d";
			this.d.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("d.RightToLeft")));
			this.d.RowIndex = ((int)(resources.GetObject("d.RowIndex")));
			this.d.Size = ((System.Drawing.Size)(resources.GetObject("d.Size")));
			this.d.TabIndex = ((int)(resources.GetObject("d.TabIndex")));
			this.d.Text = resources.GetString("d.Text");
			this.d.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			this.d.Visible = ((bool)(resources.GetObject("d.Visible")));
			this.d.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.d.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandBar1_CommandClick);
			//
			// mnuFile1
			//
			this.mnuFile1.AllowFloatingChildren = Janus.Windows.UI.InheritableBoolean.False;
			this.mnuFile1.CategoryName = resources.GetString("mnuFile1.CategoryName");
			this.mnuFile1.Checked = Janus.Windows.UI.InheritableBoolean.False;
			this.mnuFile1.ControlValue = resources.GetObject("mnuFile1.ControlValue");
			this.mnuFile1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFile1.Cursor")));
			this.mnuFile1.DaysForInfrequency = ((int)(resources.GetObject("mnuFile1.DaysForInfrequency")));
			this.mnuFile1.DefaultItem = Janus.Windows.UI.InheritableBoolean.False;
			this.mnuFile1.Description = resources.GetString("mnuFile1.Description");
			this.mnuFile1.DisabledImageIndex = ((int)(resources.GetObject("mnuFile1.DisabledImageIndex")));
			this.mnuFile1.Enabled = Janus.Windows.UI.InheritableBoolean.True;
			this.mnuFile1.HotImageIndex = ((int)(resources.GetObject("mnuFile1.HotImageIndex")));
			this.mnuFile1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFile1.Icon")));
			this.mnuFile1.Image = ((System.Drawing.Image)(resources.GetObject("mnuFile1.Image")));
			this.mnuFile1.ImageIndex = ((int)(resources.GetObject("mnuFile1.ImageIndex")));
			this.mnuFile1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFile1.ImageReplaceableColor")));
			this.mnuFile1.IsEditableControl = Janus.Windows.UI.InheritableBoolean.False;
			this.mnuFile1.Key = "mnuFile";
			this.mnuFile1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFile1.LargeDisabledImageIndex")));
			this.mnuFile1.LargeHotImageIndex = ((int)(resources.GetObject("mnuFile1.LargeHotImageIndex")));
			this.mnuFile1.LargeImageIndex = ((int)(resources.GetObject("mnuFile1.LargeImageIndex")));
			this.mnuFile1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFile1.LargeSelectedImageIndex")));
			this.mnuFile1.MdiList = Janus.Windows.UI.InheritableBoolean.False;
			this.mnuFile1.MergeOrder = ((int)(resources.GetObject("mnuFile1.MergeOrder")));
			this.mnuFile1.MergeType = Janus.Windows.UI.CommandBars.CommandMergeType.MergeItems;
			this.mnuFile1.Name = "mnuFile1";
			this.mnuFile1.SelectedImageIndex = ((int)(resources.GetObject("mnuFile1.SelectedImageIndex")));
			this.mnuFile1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFile1.Shortcut")));
			this.mnuFile1.ShowTextInContainers = Janus.Windows.UI.InheritableBoolean.False;
			this.mnuFile1.Text = resources.GetString("mnuFile1.Text");
			this.mnuFile1.ToolTipText = resources.GetString("mnuFile1.ToolTipText");
			this.mnuFile1.Visible = Janus.Windows.UI.InheritableBoolean.True;
			//
			// mnuEdit1
			//
			this.mnuEdit1.AllowFloatingChildren = Janus.Windows.UI.InheritableBoolean.False;
			this.mnuEdit1.CategoryName = resources.GetString("mnuEdit1.CategoryName");
			this.mnuEdit1.Checked = Janus.Windows.UI.InheritableBoolean.False;
			this.mnuEdit1.ControlValue = resources.GetObject("mnuEdit1.ControlValue");
			this.mnuEdit1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuEdit1.Cursor")));
			this.mnuEdit1.DaysForInfrequency = ((int)(resources.GetObject("mnuEdit1.DaysForInfrequency")));
			this.mnuEdit1.DefaultItem = Janus.Windows.UI.InheritableBoolean.False;
			this.mnuEdit1.Description = resources.GetString("mnuEdit1.Description");
			this.mnuEdit1.DisabledImageIndex = ((int)(resources.GetObject("mnuEdit1.DisabledImageIndex")));
			this.mnuEdit1.Enabled = Janus.Windows.UI.InheritableBoolean.True;
			this.mnuEdit1.HotImageIndex = ((int)(resources.GetObject("mnuEdit1.HotImageIndex")));
			this.mnuEdit1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuEdit1.Icon")));
			this.mnuEdit1.Image = ((System.Drawing.Image)(resources.GetObject("mnuEdit1.Image")));
			this.mnuEdit1.ImageIndex = ((int)(resources.GetObject("mnuEdit1.ImageIndex")));
			this.mnuEdit1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuEdit1.ImageReplaceableColor")));
			this.mnuEdit1.Key = "mnuEdit";
			this.mnuEdit1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuEdit1.LargeDisabledImageIndex")));
			this.mnuEdit1.LargeHotImageIndex = ((int)(resources.GetObject("mnuEdit1.LargeHotImageIndex")));
			this.mnuEdit1.LargeImageIndex = ((int)(resources.GetObject("mnuEdit1.LargeImageIndex")));
			this.mnuEdit1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuEdit1.LargeSelectedImageIndex")));
			this.mnuEdit1.MdiList = Janus.Windows.UI.InheritableBoolean.False;
			this.mnuEdit1.MergeOrder = ((int)(resources.GetObject("mnuEdit1.MergeOrder")));
			this.mnuEdit1.MergeType = Janus.Windows.UI.CommandBars.CommandMergeType.MergeItems;
			this.mnuEdit1.Name = "mnuEdit1";
			this.mnuEdit1.SelectedImageIndex = ((int)(resources.GetObject("mnuEdit1.SelectedImageIndex")));
			this.mnuEdit1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEdit1.Shortcut")));
			this.mnuEdit1.Text = resources.GetString("mnuEdit1.Text");
			this.mnuEdit1.ToolTipText = resources.GetString("mnuEdit1.ToolTipText");
			this.mnuEdit1.Visible = Janus.Windows.UI.InheritableBoolean.True;
			//
			// mnuView1
			//
			this.mnuView1.CategoryName = resources.GetString("mnuView1.CategoryName");
			this.mnuView1.ControlValue = resources.GetObject("mnuView1.ControlValue");
			this.mnuView1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuView1.Cursor")));
			this.mnuView1.DaysForInfrequency = ((int)(resources.GetObject("mnuView1.DaysForInfrequency")));
			this.mnuView1.Description = resources.GetString("mnuView1.Description");
			this.mnuView1.DisabledImageIndex = ((int)(resources.GetObject("mnuView1.DisabledImageIndex")));
			this.mnuView1.HotImageIndex = ((int)(resources.GetObject("mnuView1.HotImageIndex")));
			this.mnuView1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuView1.Icon")));
			this.mnuView1.Image = ((System.Drawing.Image)(resources.GetObject("mnuView1.Image")));
			this.mnuView1.ImageIndex = ((int)(resources.GetObject("mnuView1.ImageIndex")));
			this.mnuView1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuView1.ImageReplaceableColor")));
			this.mnuView1.Key = "mnuView";
			this.mnuView1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuView1.LargeDisabledImageIndex")));
			this.mnuView1.LargeHotImageIndex = ((int)(resources.GetObject("mnuView1.LargeHotImageIndex")));
			this.mnuView1.LargeImageIndex = ((int)(resources.GetObject("mnuView1.LargeImageIndex")));
			this.mnuView1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuView1.LargeSelectedImageIndex")));
			this.mnuView1.MergeOrder = ((int)(resources.GetObject("mnuView1.MergeOrder")));
			this.mnuView1.Name = "mnuView1";
			this.mnuView1.SelectedImageIndex = ((int)(resources.GetObject("mnuView1.SelectedImageIndex")));
			this.mnuView1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuView1.Shortcut")));
			this.mnuView1.Text = resources.GetString("mnuView1.Text");
			this.mnuView1.ToolTipText = resources.GetString("mnuView1.ToolTipText");
			//
			// mnuTools1
			//
			this.mnuTools1.AllowFloatingChildren = Janus.Windows.UI.InheritableBoolean.False;
			this.mnuTools1.CategoryName = resources.GetString("mnuTools1.CategoryName");
			this.mnuTools1.Checked = Janus.Windows.UI.InheritableBoolean.False;
			this.mnuTools1.ControlValue = resources.GetObject("mnuTools1.ControlValue");
			this.mnuTools1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuTools1.Cursor")));
			this.mnuTools1.DaysForInfrequency = ((int)(resources.GetObject("mnuTools1.DaysForInfrequency")));
			this.mnuTools1.DefaultItem = Janus.Windows.UI.InheritableBoolean.False;
			this.mnuTools1.Description = resources.GetString("mnuTools1.Description");
			this.mnuTools1.DisabledImageIndex = ((int)(resources.GetObject("mnuTools1.DisabledImageIndex")));
			this.mnuTools1.Enabled = Janus.Windows.UI.InheritableBoolean.True;
			this.mnuTools1.HotImageIndex = ((int)(resources.GetObject("mnuTools1.HotImageIndex")));
			this.mnuTools1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuTools1.Icon")));
			this.mnuTools1.Image = ((System.Drawing.Image)(resources.GetObject("mnuTools1.Image")));
			this.mnuTools1.ImageIndex = ((int)(resources.GetObject("mnuTools1.ImageIndex")));
			this.mnuTools1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuTools1.ImageReplaceableColor")));
			this.mnuTools1.Key = "mnuTools";
			this.mnuTools1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuTools1.LargeDisabledImageIndex")));
			this.mnuTools1.LargeHotImageIndex = ((int)(resources.GetObject("mnuTools1.LargeHotImageIndex")));
			this.mnuTools1.LargeImageIndex = ((int)(resources.GetObject("mnuTools1.LargeImageIndex")));
			this.mnuTools1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuTools1.LargeSelectedImageIndex")));
			this.mnuTools1.MdiList = Janus.Windows.UI.InheritableBoolean.False;
			this.mnuTools1.MergeOrder = ((int)(resources.GetObject("mnuTools1.MergeOrder")));
			InitializeComponentPart2();
			InitializeComponentPart3();
			InitializeComponentPart4();
			InitializeComponentPart5();
			InitializeComponentPart6();
			InitializeComponentPart7();
			InitializeComponentPart8();
			InitializeComponentPart9();
			InitializeComponentPart10();
			InitializeComponentPart11();
			InitializeComponentPart12();
			InitializeComponentPart13();
			InitializeComponentPart14();
		}
		#endregion
	}
}
