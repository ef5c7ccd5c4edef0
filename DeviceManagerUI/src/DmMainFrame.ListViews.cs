/*
 * Rebuilds the main window's shared list view, lvDeviceInfo, for whichever navigation area and
 * tree node is active, and keeps menu commands enabled or disabled to match the list's contents
 * and selection. TreeAfterSelectHandler branches on the navigation area's Tag string ("Schedules",
 * "SmsMessages", "Delivery", "Templates"), resets the headers through the ChangeColumnsFor…
 * methods, then fills rows through the entities helper or, for templates, through
 * BindTemplateData. BindTemplateData loads one row of DsTemplates into a new TemplateManager and
 * runs that row's query. The result goes into DsTemplateColumns, which
 * ChangeColumnsForTemplateView reads to build headers, and is then copied to DsTemplateTotalSMS.
 * DefineSchemeForDataSets creates the three delivery-status data sets that the Delivery branch
 * displays. Most failures are caught where they happen and shown in a message box rather than
 * rethrown.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Diagnostics;
using System.Xml.XPath;
using TemplatWizard;
using System.Web.Services;
using DeviceManager.UI.modules;
using DeviceManager.Controls;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Microsoft.Win32;

namespace DeviceManager.UI
{
    /// <summary>
    /// The main mobile manager window.
    /// </summary>
	public partial class DmMainFrame : System.Windows.Forms.Form
	{
        /// <summary>
        /// Changes the columns.
        /// </summary>
        public void ChangeColumnsForInboxView()
        {
            
                // Clears both the columns and the items before adding four localized headers, so
                // rows from the previous view never remain under the wrong headers. Widths are
                // fixed pixel values (125, 125, 155, 300). Any exception is shown in a message box
                // and leaves only the columns added before the failure.
                try
                {
                    lvDeviceInfo.Columns.Clear();
                    lvDeviceInfo.Items.Clear();
                    lvDeviceInfo.Columns.Add(DmFlash.Rm.GetString("CodeNo:Txt173"), 125, HorizontalAlignment.Left);
                    lvDeviceInfo.Columns.Add(DmFlash.Rm.GetString("CodeNo:Txt174"), 125, HorizontalAlignment.Left);
                    lvDeviceInfo.Columns.Add(DmFlash.Rm.GetString("CodeNo:Txt418c"), 155, HorizontalAlignment.Left);
                    lvDeviceInfo.Columns.Add(DmFlash.Rm.GetString("CodeNo:Txt81"), 300, HorizontalAlignment.Left);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
        }

        /// <summary>
        /// Changes the columns.
        /// </summary>
        public void ChangeColumnsForContactsView(TreeNode tnSelNode)
        {

            // Stays 0 when no node is passed, so the status bar then reads "0" followed by the
            // localized item suffix.
            int countOfItems = 0;
            try
            {
                // Suspends repainting while twelve columns are rebuilt; the matching EndUpdate is
                // the last statement of this try block.
                lvDeviceInfo.BeginUpdate();
                lvDeviceInfo.Items.Clear();
                lvDeviceInfo.Columns.Clear();
                // The first header has width 0, so it is invisible but still takes sub-item index
                // 0. The eleven visible columns that follow are 100 pixels each.
                lvDeviceInfo.Columns.Add(DmFlash.Rm.GetString("CodeNo:535"), 0, HorizontalAlignment.Left);
                lvDeviceInfo.Columns.Add(DmFlash.Rm.GetString("CodeNo:Txt29b"), 100, HorizontalAlignment.Left);
                lvDeviceInfo.Columns.Add(DmFlash.Rm.GetString("CodeNo:Txt29c"), 100, HorizontalAlignment.Left);
                lvDeviceInfo.Columns.Add(DmFlash.Rm.GetString("CodeNo:Txt29e"), 100, HorizontalAlignment.Left);
                lvDeviceInfo.Columns.Add(DmFlash.Rm.GetString("CodeNo:330b"), 100, HorizontalAlignment.Left);
                lvDeviceInfo.Columns.Add(DmFlash.Rm.GetString("CodeNo:330c"), 100, HorizontalAlignment.Left);
                lvDeviceInfo.Columns.Add(DmFlash.Rm.GetString("CodeNo:Txt29h"), 100, HorizontalAlignment.Left);
                lvDeviceInfo.Columns.Add(DmFlash.Rm.GetString("CodeNo:Txt29i"), 100, HorizontalAlignment.Left);
                lvDeviceInfo.Columns.Add(DmFlash.Rm.GetString("CodeNo:Txt29k"), 100, HorizontalAlignment.Left);
                lvDeviceInfo.Columns.Add(DmFlash.Rm.GetString("CodeNo:Txt29d"), 100, HorizontalAlignment.Left);
                lvDeviceInfo.Columns.Add(DmFlash.Rm.GetString("CodeNo:534"), 100, HorizontalAlignment.Left);
                lvDeviceInfo.Columns.Add(DmFlash.Rm.GetString("CodeNo:Txt29l"), 100, HorizontalAlignment.Left);
                if (tnSelNode != null)
                {
                    // entities.ShowDevices fills the rows for the selected node and returns how
                    // many it added; that number is shown in the status bar below.
                    countOfItems = entities.ShowDevices(tnSelNode);
                    pnlProps.Text = DmFlash.Rm.GetString("CodeNo:Txt295") + " " + tnSelNode.Text;
                }
                statusBar.Text = countOfItems.ToString() + " " + DmFlash.Rm.GetString("CodeNo:Txt296");
                lvDeviceInfo.EndUpdate();
            }

            catch (Exception ex)
            {
                 MessageBox.Show(ex.Message);
            }
        }


        public void PopulateSendingListView()
        {
        }

        public void PopulateSentListView()
        {
        }

        public void PopulateFailedListView()
        {
        }



        /// <summary>
        /// Runs after a node is selected in the groups tree. Four independent if blocks test
        /// officeNavBarAreaTree.Tag, and at most one matches because the tag has a single value.
        /// The status bar is then set to the resulting item count. Flag records whether a template
        /// row matching the node was found.
        /// </summary>
        private void TreeAfterSelectHandler(object sender, TreeViewEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            bool Flag = false;
            try
            {
                // BeginUpdate is paired with EndUpdate in the finally block, which also resets the
                // cursor, so both run even when a branch throws.
                lvDeviceInfo.BeginUpdate();


                // Takes the first child control of pnlTopGroups as the groups tree. If that child
                // is not a TreeView, the cast throws and the outer catch reports it.
                TreeView tvGroups = (TreeView)pnlTopGroups.Controls[0];
                // Tag.ToString() is evaluated for each area test; a null Tag throws here and is
                // handled by the outer catch.
                if (officeNavBarAreaTree.Tag.ToString() == "Schedules")
                {
                    try
                    {
                        pnlProps.Text = DmFlash.Rm.GetString("CodeNo:Txt360");
                        // Only a node with non-empty text loads schedule data. Otherwise the
                        // columns are reset and the default header is shown.
                        if (tvGroups.SelectedNode.Text != "")
                        {
                            ChangeColumnsForScheduleView();

                            DataSet scheduleDs = new DataSet();
                            // The XML file is read from the application's startup folder. When it
                            // is absent the DataSet keeps zero tables, and the else branch below
                            // shows the default header instead of rows.
                            if (File.Exists(Application.StartupPath  + "\\Schedules.xml"))
                            {
                                scheduleDs.ReadXml(Application.StartupPath  + "\\Schedules.xml");
                            }
                            if (scheduleDs.Tables.Count > 0)
                            {
                                // The whole schedule data set is passed along with the node text,
                                // which entities uses to choose which entries to list.
                                entities.AddScheduleListViewItems(scheduleDs, tvGroups.SelectedNode.Text);
                                pnlProps.Text = tvGroups.SelectedNode.Text;
                            }
                            else
                            {
                                pnlProps.Text = DmFlash.Rm.GetString("CodeNo:Txt360");
                            }
                        }
                        else
                        {
                            ChangeColumnsForScheduleView();
                            pnlProps.Text = DmFlash.Rm.GetString("CodeNo:Txt360");
                        }
                        // Edit Templates is enabled only when some rows are selected after the
                        // reload.
                        if (lvDeviceInfo.SelectedItems.Count > 0)
                            mnuFileEditTemplates.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                        else
                            mnuFileEditTemplates.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                    }
                    catch (Exception exmainframe)
                    {
                        MessageBox.Show(exmainframe.Message);
                    }
                }
                if (officeNavBarAreaTree.Tag.ToString() == "SmsMessages")
                {

                    tvGroups.ImageIndex = 54;
                    if (tvGroups.SelectedNode == null)
                    {
                        lvDeviceInfo.Items.Clear();
                        if (lvDeviceInfo.Items.Count == 0)
                        {
                            pnlProps.Text = DmFlash.Rm.GetString("CodeNo:Txt234");
                        }
                        else
                        {
                            pnlProps.Text = DmFlash.Rm.GetString("CodeNo:Txt297") + "  (" + lvDeviceInfo.Items.Count + ")";
                        }
                    }
                    else
                    {
                        // Node text is compared with localized resource strings, so matching
                        // follows the current UI language. The inbox node needs an exact match,
                        // while the other two use StartsWith and still match when extra text
                        // follows the label.
                        if (tvGroups.SelectedNode.Text == DmFlash.Rm.GetString("CodeNo:Txt235"))
                        {
                            ChangeColumnsForInboxView();
                            // A new DBUtilities instance is created on each selection; its
                            // GetSentItems result is handed to entities to build the rows.
                            DeviceManager.UI.modules.DBUtilities objdb = new DeviceManager.UI.modules.DBUtilities();
                            entities.AddInboxListViewItems(objdb.GetSentItems());


                            pnlProps.Text = tvGroups.SelectedNode.Text;
                            SMSMessagesMenuOptions();
                        }
                        else if (tvGroups.SelectedNode.Text.StartsWith(DmFlash.Rm.GetString("CodeNo:Txt234")))
                        {
                            PopulateInboxSMSListView();
                            pnlProps.Text = DmFlash.Rm.GetString("CodeNo:Txt234");
                            // Select All and Export are both disabled on an empty list. With rows
                            // present, Select All is disabled only when every row is already
                            // selected: for example, 4 rows with 4 selected gives False, and 4
                            // with 2 gives True.
                            if (lvDeviceInfo.Items.Count == 0)
                            {
                                mnuSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                mnuFileExport.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                            }
                            else
                            {
                                if (lvDeviceInfo.Items.Count == lvDeviceInfo.SelectedItems.Count)
                                    mnuSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                else
                                    mnuSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                                mnuFileExport.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                            }
                        }
                        else if (tvGroups.SelectedNode.Text.StartsWith(DmFlash.Rm.GetString("CodeNo:Txt294")))
                        {
                            // Clears the list and disables Select All and Send SMS, then opens
                            // ObjOutBox modally. ShowDialog blocks until the dialog closes, and
                            // only then is ResetForm called.
                            lvDeviceInfo.Items.Clear();
                            pnlProps.Text = tvGroups.SelectedNode.Text;
                            mnuSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                            DeviceManager.UI.modules.DBUtilities objdbutilities = new DeviceManager.UI.modules.DBUtilities();
                            // Export depends on the outbox row count reported by the database, not
                            // on the list view, which is empty at this point.
                            if (objdbutilities.GetOutBoxItemsCount() > 0)
                                mnuFileExport.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                            else
                                mnuFileExport.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                            mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                            ObjOutBox.ShowDialog();
                            ObjOutBox.ResetForm();
                        }
                    }
                }
                // Shows one of three in-memory data sets built by DefineSchemeForDataSets. When
                // there is no selection, or the node matches neither the sent nor the failed
                // label, the full message list is shown. Each header appends the item count read
                // after the rows are added.
                if (officeNavBarAreaTree.Tag.ToString() == "Delivery")
                {
                    tvGroups.ImageIndex = 54;
                    if (tvGroups.SelectedNode == null)
                    {
                        entities.AddStatusListViewItems(dsMessagesList);
                        pnlProps.Text = DmFlash.Rm.GetString("CodeNo:Txt300") + " " + lvDeviceInfo.Items.Count;
                    }
                    else
                    {
                        if (tvGroups.SelectedNode.Text == DmFlash.Rm.GetString("CodeNo:Txt301"))
                        {
                            entities.AddStatusListViewItems(dsSentMessages);
                            pnlProps.Text = DmFlash.Rm.GetString("CodeNo:Txt302") + " " + lvDeviceInfo.Items.Count;
                        }
                        else if (tvGroups.SelectedNode.Text == DmFlash.Rm.GetString("CodeNo:Txt303"))
                        {
                            entities.AddStatusListViewItems(dsFailedMessages);
                            pnlProps.Text = DmFlash.Rm.GetString("CodeNo:Txt304") + " " + lvDeviceInfo.Items.Count;
                        }
                        else
                        {
                            entities.AddStatusListViewItems(dsMessagesList);
                            pnlProps.Text = DmFlash.Rm.GetString("CodeNo:Txt305") + " " + lvDeviceInfo.Items.Count;
                        }
                    }
                }
                // Searches the first table of DsTemplates for the first row whose Template value
                // equals the trimmed node text. A null SelectedNode throws on the next line and is
                // reported by the outer catch.
                if (officeNavBarAreaTree.Tag.ToString() == "Templates")
                {
                    pnlProps.Text = DmFlash.Rm.GetString("CodeNo:Txt306") + " " + tvGroups.SelectedNode.Text;
                    if (DsTemplates.Tables.Count > 0)
                    {
                        int TotalRows = DsTemplates.Tables[0].Rows.Count;
                        for (int intRow = 0; intRow < TotalRows; intRow++)
                        {
                            if (DsTemplates.Tables[0].Rows[intRow]["Template"].ToString() == tvGroups.SelectedNode.Text.Trim())
                            {
                                // Keeps the matched template name and row index in fields, so
                                // other members can use them after this handler returns.
                                strlogtemplate = tvGroups.SelectedNode.Text.Trim();
                                intTemplateRow = intRow;
                                Flag = true;
                                break;
                            }
                        }
                        // Binding runs only after a match. Otherwise this branch neither clears
                        // nor refills the list, so the previous rows stay visible.
                        if (Flag)
                        {
                            BindTemplateData(intTemplateRow);
                            Templateafterselectcontext();
                        }
                    }
                }
                // Runs for every area and counts whatever the chosen branch left in the list.
                statusBar.Text = lvDeviceInfo.Items.Count.ToString() + " " + DmFlash.Rm.GetString("CodeNo:Txt306a");
            }
            catch (Exception ex)
            {
                // This catch shows the stack trace along with the message, unlike the other
                // handlers in this file.
                MessageBox.Show(ex.Message + "\n" + ex.StackTrace + "\n");
            }
            finally
            {
                lvDeviceInfo.EndUpdate();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies template row intTemplateRow into a fresh TemplateManager, runs that template's
        /// query for its data source type, and shows the result rows. The finally block always
        /// stores DsTemplateColumns in DsTemplateTotalSMS and sets the Schedule menu from the list
        /// count. This includes the early return for the standard edition, where DsTemplateColumns
        /// has not yet been replaced and still holds the previous result.
        /// </summary>
        private void BindTemplateData(int intTemplateRow)
        {
            try
            {
                // In the standard edition only templates whose data source is "MsExcel" can be
                // bound; any other source shows the edition message and stops here.
                if (eAppEdition == ApplicationEdition.STANDARD_EDITION && DsTemplates.Tables[0].Rows[intTemplateRow]["DataSource"].ToString().Trim() != "MsExcel")
                {
                    MessageBox.Show(StandardEditionMessage.ToString(), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // A new manager is created for every bind and receives this form, so settings
                // never carry over from a previously selected template.
                ObjTemplateManager = new TemplateManager(this);

                // The connection fields are trimmed; DataSource must be trimmed because the switch
                // below compares exact strings. Template, query and field-name values are copied
                // untrimmed.
                ObjTemplateManager.DataSource = DsTemplates.Tables[0].Rows[intTemplateRow]["DataSource"].ToString().Trim();
                ObjTemplateManager.DataBase = DsTemplates.Tables[0].Rows[intTemplateRow]["DataBase"].ToString().Trim();
                ObjTemplateManager.Server = DsTemplates.Tables[0].Rows[intTemplateRow]["Server"].ToString().Trim();
                // The stored user id and password pass through Security.Decrypt before they are
                // handed to the manager.
                ObjTemplateManager.UserId = Security.Decrypt(DsTemplates.Tables[0].Rows[intTemplateRow]["UserId"].ToString().Trim());
                if (DsTemplates.Tables[0].Rows[intTemplateRow]["SavePassword"].ToString().Trim() == "False")
                {
                    ObjTemplateManager.Password = Security.Decrypt(DsTemplates.Tables[0].Rows[intTemplateRow]["Password"].ToString().Trim());
                }
                else
                {
                    ObjTemplateManager.Password = Security.Decrypt(DsTemplates.Tables[0].Rows[intTemplateRow]["Password"].ToString().Trim());
                }
                ObjTemplateManager.Template = DsTemplates.Tables[0].Rows[intTemplateRow]["Template"].ToString();
                ObjTemplateManager.Query = DsTemplates.Tables[0].Rows[intTemplateRow]["Query"].ToString();
                ObjTemplateManager.PhoneField = DsTemplates.Tables[0].Rows[intTemplateRow]["PhoneNumberField"].ToString();
                ObjTemplateManager.LastNameField = DsTemplates.Tables[0].Rows[intTemplateRow]["LastNameField"].ToString();
                ObjTemplateManager.FirstNameField = DsTemplates.Tables[0].Rows[intTemplateRow]["FirstNameField"].ToString();
                ObjTemplateManager.Message = DsTemplates.Tables[0].Rows[intTemplateRow]["Message"].ToString();
                // Convert.ToBoolean throws on DBNull or unparsable text, which aborts the bind
                // through the outer catch.
                ObjTemplateManager.SMSStatus = Convert.ToBoolean(DsTemplates.Tables[0].Rows[intTemplateRow]["SMSStatus"]);
                ObjTemplateManager.StatusQuery = DsTemplates.Tables[0].Rows[intTemplateRow]["StatusQuery"].ToString();
                ObjTemplateManager.Authentication = DsTemplates.Tables[0].Rows[intTemplateRow]["Authentication"].ToString();
                ObjTemplateManager.BitmapPath = DsTemplates.Tables[0].Rows[intTemplateRow]["BitmapPath"].ToString();
                // Has its own try, so a table without a PickedUpQuery column makes the query empty
                // instead of aborting the whole bind.
                try
                {
                    if (DsTemplates.Tables[0].Rows[intTemplateRow]["PickedUpQuery"].ToString() != "")
                        ObjTemplateManager.PickedUpQuery = DsTemplates.Tables[0].Rows[intTemplateRow]["PickedUpQuery"].ToString();
                    else
                        ObjTemplateManager.PickedUpQuery = "";
                }
                catch (Exception)
                {
                    ObjTemplateManager.PickedUpQuery = "";
                }

                // Reset before querying, so a data source that matches no case leaves an empty
                // DataSet with zero tables. The finally block then copies that to
                // DsTemplateTotalSMS.
                DsTemplateColumns = new DataSet();
                // Matching is exact and case-sensitive. An unlisted value runs no query and leaves
                // the list rows as they were.
                switch (ObjTemplateManager.DataSource)
                {

                    case "Sql Server":
                        try
                        {
                            // "Windows" authentication uses ExecuteOSSqlQuery; any other
                            // Authentication value uses ExecuteSqlQuery.
                            if (ObjTemplateManager.Authentication == "Windows") DsTemplateColumns = ObjTemplateManager.ExecuteOSSqlQuery();
                            else DsTemplateColumns = ObjTemplateManager.ExecuteSqlQuery();
                            // Zero result tables produce an informational message and an empty
                            // list, instead of the exception ChangeColumnsForTemplateView would
                            // otherwise swallow.
                            if (DsTemplateColumns.Tables.Count > 0)
                            {
                                ChangeColumnsForTemplateView();
                                ObjTemplateManager.ShowTemplates(DsTemplateColumns);
                            }
                            else
                            {
                                MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:342"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                lvDeviceInfo.Items.Clear();
                            }
                        }
                        catch (Exception)
                        {

                            lvDeviceInfo.Items.Clear();
                        }

                        break;
                    case "Oracle":
                        // This case has no inner try, so an Oracle failure reaches the outer
                        // catch, which shows the message and stack trace.
                        DsTemplateColumns = ObjTemplateManager.ExecuteOracleQuery();
                        if (DsTemplateColumns.Tables.Count > 0)
                        {
                            ChangeColumnsForTemplateView();
                            ObjTemplateManager.ShowTemplates(DsTemplateColumns);
                        }
                        else
                        {
                            MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:343"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            lvDeviceInfo.Items.Clear();
                        }
                        break;

                    case "MsAccess":
                        try
                        {
                            // The Access, Excel and ODBC cases do not check the table count. With
                            // zero tables, ChangeColumnsForTemplateView catches its own exception
                            // after clearing the list.
                            DsTemplateColumns = ObjTemplateManager.ExecuteAccessQuery();
                            ChangeColumnsForTemplateView();
                            ObjTemplateManager.ShowTemplates(DsTemplateColumns);
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(exc.Message);
                        }
                       
                        break;
                    case "MsExcel":
                        try
                        {
                            DsTemplateColumns = ObjTemplateManager.ExecuteExcelQuery();
                            ChangeColumnsForTemplateView();
                            ObjTemplateManager.ShowTemplates(DsTemplateColumns);
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(exc.Message);
                        }
                        
                        break;
                    case "Others":
                        try
                        {
                            DsTemplateColumns = ObjTemplateManager.ExecuteODBCQuery();
                            ChangeColumnsForTemplateView();
                            ObjTemplateManager.ShowTemplates(DsTemplateColumns);
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(exc.Message);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n" + ex.StackTrace);
            }
            finally
            {
                // A reference assignment, so both fields point to the same DataSet object. The
                // Schedule menu is then enabled only if the bind left rows in the list.
                DsTemplateTotalSMS = DsTemplateColumns;
                if (lvDeviceInfo.Items.Count > 0)
                {
                    mnuSMSSchedule.Enabled = Janus.Windows.UI.InheritableBoolean.True;

                }
                else
                {

                    mnuSMSSchedule.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                }
            }
        }

        /// <summary>
        /// Builds headers from the first table of DsTemplateColumns, which must already be set. A
        /// hidden width-0 "Index" column comes first, then one 100-pixel column per data column
        /// with its name uppercased. For example, columns FirstName and Phone give INDEX (hidden),
        /// FIRSTNAME, PHONE. With zero tables the exception is swallowed after Clear, leaving only
        /// the Index column.
        /// </summary>
        public void ChangeColumnsForTemplateView()
        {
            try
            {
                lvDeviceInfo.Columns.Clear();
                lvDeviceInfo.Items.Clear();
                lvDeviceInfo.Columns.Add("Index", 0, HorizontalAlignment.Left);
                int colCount = DsTemplateColumns.Tables[0].Columns.Count;
                DataTable dt = DsTemplateColumns.Tables[0];
                for (int i = 0; i < colCount; i++)
                {
                    lvDeviceInfo.Columns.Add(dt.Columns[i].ColumnName.ToUpper(), 100, HorizontalAlignment.Left);
                }

            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Creates dsMessagesList, dsSentMessages and dsFailedMessages, each holding one table with
        /// the columns FirstName, LastName, MobileNo, Time and Status. Columns created from just a
        /// name hold strings. Each data set gets its own DataTable and DataColumn instances,
        /// because a column can belong to only one table and a table to only one DataSet; reusing
        /// an instance would make Add throw.
        /// </summary>
        private void DefineSchemeForDataSets()
        {
            DataTable dtMessageList = null;
            DataColumn dColFirstName = null;
            DataColumn dColLastName = null;
            DataColumn dColMobileNo = null;
            DataColumn dColTime = null;
            DataColumn dColStatus = null;

            try
            {
                //dsMessagesList
                dsMessagesList = new DataSet();
                dtMessageList = new DataTable();
                dColFirstName = new DataColumn("FirstName");
                dColLastName = new DataColumn("LastName");
                dColMobileNo = new DataColumn("MobileNo");
                dColTime = new DataColumn("Time");
                dColStatus = new DataColumn("Status");
                dtMessageList.Columns.Add(dColFirstName);
                dtMessageList.Columns.Add(dColLastName);
                dtMessageList.Columns.Add(dColMobileNo);
                dtMessageList.Columns.Add(dColTime);
                dtMessageList.Columns.Add(dColStatus);
                dsMessagesList.Tables.Add(dtMessageList);

                //dsSentMessages
                dsSentMessages = new DataSet();
                // The local variables are pointed at new instances here, because the previous
                // objects now belong to dsMessagesList.
                dtMessageList = new DataTable();
                dColFirstName = new DataColumn("FirstName");
                dColLastName = new DataColumn("LastName");
                dColMobileNo = new DataColumn("MobileNo");
                dColTime = new DataColumn("Time");
                dColStatus = new DataColumn("Status");
                dtMessageList.Columns.Add(dColFirstName);
                dtMessageList.Columns.Add(dColLastName);
                dtMessageList.Columns.Add(dColMobileNo);
                dtMessageList.Columns.Add(dColTime);
                dtMessageList.Columns.Add(dColStatus);
                dsSentMessages.Tables.Add(dtMessageList);

                //dsFailedMessages
                dsFailedMessages = new DataSet();
                dtMessageList = new DataTable();
                dColFirstName = new DataColumn("FirstName");
                dColLastName = new DataColumn("LastName");
                dColMobileNo = new DataColumn("MobileNo");
                dColTime = new DataColumn("Time");
                dColStatus = new DataColumn("Status");
                dtMessageList.Columns.Add(dColFirstName);
                dtMessageList.Columns.Add(dColLastName);
                dtMessageList.Columns.Add(dColMobileNo);
                dtMessageList.Columns.Add(dColTime);
                dtMessageList.Columns.Add(dColStatus);
                dsFailedMessages.Tables.Add(dtMessageList);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Recomputes the enabled state of menu commands whenever the list selection changes, and
        /// does nothing while no tree node is selected. Later assignments override earlier ones:
        /// the general rules near the end apply in every area and decide Select All last.
        /// </summary>
        private void lvDeviceInfo_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                TreeView tvGroups = (TreeView)pnlTopGroups.Controls[0];
                if (tvGroups.SelectedNode != null)
                {
                    if (officeNavBarAreaTree.Tag.ToString() == "Contacts" || officeNavBarAreaTree.Tag.ToString() == "Templates")
                    {
                        pnlProps.Text = DmFlash.Rm.GetString("CodeNo:Txt308a") + " " + tvGroups.SelectedNode.Text;
                    }
                    if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                    {
                        mnuFileEditContacts.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                        mnuToolDelete.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                        mnuEditSchedule.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                        mnuCopy.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                        mnuPaste.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                        // The non-short-circuit & evaluates both sides. The node text is compared
                        // with the literal "All Groups", not a localized string, so this block
                        // runs only when that exact text is shown and nothing is selected.
                        if ((lvDeviceInfo.SelectedItems.Count == 0) & (tvGroups.SelectedNode.Text == "All Groups"))
                        {
                            mnuFileEditContacts.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                            mnuToolDelete.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                            mnuFileEditGroups1.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                            mnuEditSchedule.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                            mnuCopy.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                        }
                        // Edit Groups and Edit Schedule need exactly one selected contact, which
                        // overrides the broader enabling above.
                        if (lvDeviceInfo.SelectedItems.Count == 1)
                        {
                            mnuFileEditGroups1.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                            mnuEditSchedule.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                        }
                        else
                        {
                            mnuFileEditGroups1.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                            mnuEditSchedule.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                        }
                    }
                    if (officeNavBarAreaTree.Tag.ToString() == "Templates")
                    {
                        // In Templates the contact and group edit commands are the inverse of the
                        // selection: enabled with no selection, disabled once any row is selected.
                        if (lvDeviceInfo.SelectedItems.Count > 0)
                        {
                            mnuFileEditContacts.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                            mnuFileEditGroups1.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                            mnuEditSchedule.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                        }
                        else
                        {
                            mnuFileEditContacts.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                            mnuFileEditGroups1.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                            mnuEditSchedule.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                        }

                    }
                    if (officeNavBarAreaTree.Tag.ToString() == "SmsMessages")
                    {
                        if (lvDeviceInfo.SelectedItems.Count == 0)
                        {
                            mnuFileEditContacts.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                            mnuToolDelete.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                            mnuEditSchedule.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                        }
                        // Together with the zero check below, Send SMS ends up enabled only for
                        // exactly one selected message: 0 gives False, 1 gives True, 2 or more
                        // give False.
                        if (lvDeviceInfo.SelectedItems.Count > 1)
                        {
                            mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                        }
                        else
                        {
                            mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                        }
                        // Delete is switched on for a single selection but is not switched off
                        // here when two or more rows are selected.
                        if (lvDeviceInfo.SelectedItems.Count == 1)
                        {
                            mnuToolDelete.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                        }
                        if (lvDeviceInfo.SelectedItems.Count==0)
                        {
                            mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                        }
                    }
                    // Applies to every area after the area-specific rules. The Select All value
                    // set here is then replaced by the comparison that follows.
                    if (lvDeviceInfo.SelectedItems.Count == 0)
                    {
                        mnuFileEditTemplates.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                        mnuSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                        mnuCopy.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                    }
                    else
                    {
                        mnuFileEditTemplates.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                        mnuSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                        mnuCopy.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                    }
                    // Select All is off whenever every row is selected, including an empty list
                    // where 0 equals 0. For example, 5 rows with 2 selected enables it.
                    if (lvDeviceInfo.SelectedItems.Count == lvDeviceInfo.Items.Count)
                    {
                        mnuSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                    }
                    else
                    {
                        mnuSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                    }

                    // Shows the total and the selected count, such as 12 followed by the item
                    // suffix and then "( 3 " with the selected suffix " )".
                    statusBar.Text = lvDeviceInfo.Items.Count.ToString() + " " + DmFlash.Rm.GetString("CodeNo:Txt296") + "   ( " + lvDeviceInfo.SelectedItems.Count.ToString() + " " + DmFlash.Rm.GetString("CodeNo:Txt368a") + " )";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
