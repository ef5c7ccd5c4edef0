/*
 * Dispatches each command raised by the Janus command manager to an action on the main form,
 * chosen by the command's string Key. Most branches first read officeNavBarAreaTree.Tag to learn
 * the active section, such as "Contacts", "Templates", "SmsMessages", "Delivery" or "Schedules".
 * They then cast pnlTopGroups.Controls[0] to the tree for that section and work from its selected
 * node and from the rows selected in lvDeviceInfo. Actions open modal dialogs, export data sets,
 * delete records and rebuild trees. Several branches write form fields that outlive the click. A
 * small helper turns version strings into System.Version values for the update check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Diagnostics;
using System.Resources;
using System.Management;
using System.Timers;
using System.Text.RegularExpressions;
using Microsoft.Win32;

using Chaliy.Windows.Forms;
using DeviceManager.UI.modules;
using SMSEnums;
using DeviceManager;

using Janus.Windows.UI.Dock;
using System.Text;

namespace DeviceManager.UI
{
    /// <summary>
    /// Main Devices Manager User Interface ClassTO eZSMS Manager
    /// </summary>
    public partial class DmMainFrame : System.Windows.Forms.Form
    {
        /// <summary>
        /// Matches e.Command.Key against literal keys, exactly and case-sensitively, so a key with
        /// no case does nothing. One try wraps the whole switch: an exception that no inner catch
        /// takes ends the handler with a box showing its message and stack trace. Whatever the
        /// branch changed before the throw stays changed. Branches never return a value. Their
        /// effects are dialogs, file exports, database calls through DBUtilities, and form fields
        /// such as strSelectedNodeText, DsInbox, DsSentItems, DsTemplateSelectedSMS, LogFlag and
        /// ChildThreadClosingFlag.
        /// </summary>
        private void uiCommandManager_CommandClick(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // Shared by both import branches. Each compares the chosen name with "" and opens the
            // import dialog only when they differ, so a pick that yields "" skips the dialog but
            // still updates the status text.
            string importFileName = "";
            try
            {
                // Command keys are plain strings set on the command bar items. Renaming a command
                // in the designer without renaming its case here makes that command do nothing,
                // with no error.
                switch (e.Command.Key)
                {
                    case "mnuFileImportToXML":
                        {
                            // The navigation tree's Tag names the active section. Tag must be
                            // non-null: calling ToString on null throws NullReferenceException,
                            // which the outer catch shows with its stack trace.
                            string strHelpKeyword = this.officeNavBarAreaTree.Tag.ToString();
                            switch (strHelpKeyword)
                            {                                
                                case "Contacts":
                                    // Only the Contacts section imports. GetFileName is given the
                                    // extension "xml", and its result decides whether the import
                                    // dialog opens at all.
                                    importFileName = Import.GetFileName("xml");
                                    // The wait cursor and the "Importing..." text are set before
                                    // the dialog and replaced after it whether or not a file was
                                    // chosen, so a cancelled pick still ends with "Done".
                                    Cursor.Current = Cursors.WaitCursor;
                                    this.statusBar.Text = "Importing...";
                                    if (importFileName != "")
                                    {
                                        // The same DmFrmXML dialog serves both XML and CSV
                                        // imports. It gets this form as owner and the chosen path.
                                        // ShowDialog(this) blocks until the dialog closes, so
                                        // "Done" is written only after the import dialog has gone.
                                        DmFrmXML modal = new DmFrmXML(this, importFileName);
                                        modal.ShowDialog(this);
                                    }
                                    this.statusBar.Text = "Done";
                                    Cursor.Current = Cursors.Default;
                                    break;
                                case "Templates":
                                    // The other sections only show an information box. The text
                                    // and the caption are both read from the resource manager
                                    // DmFlash.Rm by key, with CodeNo:10a as the caption key in
                                    // most boxes of this handler.
                                    MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:Txt246"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                                case "SmsMessages":
                                    MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:247"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                                case "Delivery":
                                    MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:248"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                            }
                            break;
                        }
                    // Mirrors the XML import branch. Only the extension passed to GetFileName and
                    // the resource keys of the per-section messages differ; the Contacts path uses
                    // the same DmFrmXML dialog.
                    case "mnuFileImportToCSV":
                        {
                            string strHelpKeyword = this.officeNavBarAreaTree.Tag.ToString();
                            switch (strHelpKeyword)
                            {                                
                                case "Contacts":
                                    // The extension argument is the only input that separates a
                                    // CSV pick from an XML pick. The dialog receives just the path
                                    // and is not told the format.
                                    importFileName = Import.GetFileName("csv");
                                    Cursor.Current = Cursors.WaitCursor;
                                    this.statusBar.Text = "Importing...";
                                    if (importFileName != "")
                                    {
                                        DmFrmXML modal = new DmFrmXML(this, importFileName);
                                        modal.ShowDialog(this);
                                    }
                                    this.statusBar.Text = "Done";
                                    Cursor.Current = Cursors.Default;
                                    break;
                                case "Templates":
                                    MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:249"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                                case "SmsMessages":
                                    MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:250"), DmFlash.Rm.GetString("CodeNo:Txt10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;

                                case "Delivery":
                                    MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:251"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                            }
                            break;
                        }
                    // Exports the active section's data to CSV. The wait cursor is set here and
                    // reset after the inner switch. Every inner case ends with break rather than
                    // return, so the reset is reached unless an exception escapes to the outer
                    // catch.
                    case "mnuFileExportToCSV":
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            string strHelpKeyword = this.officeNavBarAreaTree.Tag.ToString();
                            // Cast to the base TreeView so one variable serves every section; the
                            // Contacts branch casts the same control again to DataTreeView. An
                            // empty Controls collection makes the index throw
                            // ArgumentOutOfRangeException, reported by the outer catch.
                            TreeView objTreeView = (TreeView)this.pnlTopGroups.Controls[0];
                            switch (strHelpKeyword)
                            {
                                case "Contacts":
                                    // Contacts export needs a selected group. The option dialog
                                    // gets the format name "CSV" and does the export itself; this
                                    // handler neither reads its result nor passes the group to it.
                                    if (((DataTreeView)this.pnlTopGroups.Controls[0]).SelectedNode != null)
                                    {
                                        DmFrmExportOption modal = new DmFrmExportOption(this, "CSV");
                                        modal.ShowDialog();
                                    }
                                    else
                                    {
                                        MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:252"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }

                                    break;
                                case "Templates":
                                    if (objTreeView.SelectedNode != null)
                                    {
                                        // Templates export writes the form-level DsTemplateColumns
                                        // data set through fileNormalOps. The selected node only
                                        // gates the call and is not passed to it, so the data
                                        // exported is whatever DsTemplateColumns held when the
                                        // command ran.
                                        fileNormalOps.ExportTemplateToCsvFile(DsTemplateColumns);
                                    }
                                    else
                                    {
                                        MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:253"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    break;
                                case "SmsMessages":
                                    // This inner try catches failures of the database calls and of
                                    // the export. Those failures show only their message, without
                                    // the stack trace the outer catch would add.
                                    try
                                    {
                                        if (objTreeView.SelectedNode != null)
                                        {
                                            // A new DBUtilities is created for each command, so no
                                            // connection or state is carried from one click to the
                                            // next.
                                            DBUtilities objdb = new DBUtilities();
                                            // The inbox node is matched with StartsWith rather
                                            // than equality because its text can carry a count,
                                            // for example the label followed by "(3)", as the
                                            // send-message branch writes after a message is read.
                                            if (objTreeView.SelectedNode.Text.StartsWith(DmFlash.Rm.GetString("CodeNo:Txt234")))
                                            {
                                                // The count query runs first. An empty inbox shows a
                                                // message instead of exporting, and the full item
                                                // query then runs only when the count is above zero.
                                                if (objdb.GetInboxItemsCount() > 0)
                                                {
                                                    // DsInbox is a form field. The new DataSet is
                                                    // replaced at once by the query result, so after the
                                                    // export the field holds the inbox data read here.
                                                    DsInbox = new DataSet();
                                                    DsInbox = objdb.GetInboxItems();
                                                    fileNormalOps.ExportTemplateToCsvFile(DsInbox);
                                                }
                                                else
                                                {
                                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:Txt254"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                }
                                            }
                                            else if (objTreeView.SelectedNode.Text == DmFlash.Rm.GetString("CodeNo:Txt240"))
                                            {
                                                // Sent items take a different test. The data is
                                                // fetched first, and the export runs when the result
                                                // has at least one table. That is a table count, not
                                                // a row count, so a returned table with zero rows
                                                // still exports.
                                                DsSentItems = new DataSet();
                                                DsSentItems = objdb.GetSentItems();
                                                if (DsSentItems.Tables.Count > 0)
                                                {
                                                    fileNormalOps.ExportTemplateToCsvFile(DsSentItems);
                                                }
                                                else
                                                {
                                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:255"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                }
                                            }
                                            else if (objTreeView.SelectedNode.Text == DmFlash.Rm.GetString("CodeNo:Txt241"))
                                            {
                                                // The outbox follows the inbox pattern: count first,
                                                // then fetch all outbox messages. The result goes
                                                // into a local data set, not a form field, so
                                                // nothing of it is kept after the export.
                                                if (objdb.GetOutBoxItemsCount() > 0)
                                                {
                                                    DataSet ds = new DataSet();
                                                    ds = objdb.GetAllMessagesFromOutbox();
                                                    fileNormalOps.ExportTemplateToCsvFile(ds);
                                                }
                                                else
                                                {
                                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:256"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Reached only when no node is selected. A selected
                                            // node whose text matches none of the three labels
                                            // passes through every test and does nothing.
                                            MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:257"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.Message);
                                    }
                                    break;
                                case "Schedules":
                                    // Schedules are read from Schedules.xml in the application's
                                    // start-up folder rather than from the database. The path is
                                    // built by plain concatenation with a backslash.
                                    DataSet dsSchedules = new DataSet();
                                    // A missing file leaves dsSchedules with no tables, so control
                                    // reaches the warning below instead of exporting.
                                    if (File.Exists(Application.StartupPath  + @"\Schedules.xml"))
                                    {
                                        // ReadXml infers the tables from the file. A malformed
                                        // file throws, and this case has no local catch, so the
                                        // outer handler shows the error and the cursor reset after
                                        // the switch is skipped.
                                        dsSchedules.ReadXml(Application.StartupPath  + @"\Schedules.xml");
                                    }

                                    // The test is the table count. A file that yields tables still
                                    // exports even if they hold no rows.
                                    if (dsSchedules.Tables.Count > 0)
                                    {
                                        fileNormalOps.ExportTemplateToCsvFile(dsSchedules);
                                    }
                                    else
                                    {
                                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:258"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                    break;

                            }

                            // Reached after every inner case, including sections that matched
                            // nothing, since the inner cases end with break.
                            Cursor.Current = Cursors.Default;

                            break;
                        }

                    // XML export has the same structure as the CSV export. ExportTemplateToXMLFile
                    // and the format name "XML" take the place of their CSV counterparts; the
                    // resource keys of the messages differ.
                    case "mnuFileExportToXML":
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            string strHelpKeyword = this.officeNavBarAreaTree.Tag.ToString();
                            TreeView objTreeView = (TreeView)this.pnlTopGroups.Controls[0];
                            switch (strHelpKeyword)
                            {
                                case "Contacts":
                                    if (((DataTreeView)this.pnlTopGroups.Controls[0]).SelectedNode != null)
                                    {
                                        // The option dialog is given "XML" and, as in the CSV
                                        // path, is shown without an owner argument.
                                        DmFrmExportOption modal = new DmFrmExportOption(this, "XML");
                                        modal.ShowDialog();
                                    }
                                    else
                                    {
                                        MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:259"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    break;
                                case "Templates":
                                    if (objTreeView.SelectedNode != null)
                                    {
                                        fileNormalOps.ExportTemplateToXMLFile(DsTemplateColumns);
                                    }
                                    else
                                    {
                                        MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:260"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    break;
                                case "SmsMessages":
                                    try
                                    {
                                        if (objTreeView.SelectedNode != null)
                                        {
                                            DBUtilities objdb = new DBUtilities();
                                            // The same StartsWith match on the inbox label as the
                                            // CSV path, so a node text carrying a count still
                                            // selects the inbox.
                                            if (objTreeView.SelectedNode.Text.StartsWith(DmFlash.Rm.GetString("CodeNo:Txt234")))
                                            {
                                                if (objdb.GetInboxItemsCount() > 0)
                                                {
                                                    // As in the CSV path, DsInbox here and DsSentItems
                                                    // below are overwritten, so either export leaves
                                                    // these form fields holding the data just queried.
                                                    DsInbox = new DataSet();
                                                    DsInbox = objdb.GetInboxItems();
                                                    fileNormalOps.ExportTemplateToXMLFile(DsInbox);
                                                }
                                                else
                                                {
                                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:261"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                }
                                            }
                                            else if (objTreeView.SelectedNode.Text == DmFlash.Rm.GetString("CodeNo:Txt240"))
                                            {
                                                DsSentItems = new DataSet();
                                                DsSentItems = objdb.GetSentItems();
                                                // Again a table test, not a row test, so sent items
                                                // export whenever the query returns any table.
                                                if (DsSentItems.Tables.Count > 0)
                                                {
                                                    fileNormalOps.ExportTemplateToXMLFile(DsSentItems);
                                                }
                                                else
                                                {
                                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:262"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                }
                                            }
                                            else if (objTreeView.SelectedNode.Text == DmFlash.Rm.GetString("CodeNo:Txt241"))
                                            {
                                                if (objdb.GetOutBoxItemsCount() > 0)
                                                {
                                                    DataSet ds = new DataSet();
                                                    ds = objdb.GetAllMessagesFromOutbox();
                                                    fileNormalOps.ExportTemplateToXMLFile(ds);
                                                }
                                                else
                                                {
                                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:263"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:264"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.Message);
                                    }
                                    break;
                                case "Schedules":
                                    DataSet dsSchedules = new DataSet();
                                    // Reads the same start-up-folder Schedules.xml as the CSV
                                    // path; both exports see the file as it is at the moment of
                                    // the click.
                                    if (File.Exists(Application.StartupPath  + @"\Schedules.xml"))
                                    {
                                        dsSchedules.ReadXml(Application.StartupPath  + @"\Schedules.xml");
                                    }

                                    if (dsSchedules.Tables.Count > 0)
                                    {
                                        fileNormalOps.ExportTemplateToXMLFile(dsSchedules);
                                    }
                                    else
                                    {
                                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:265"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                    break;

                            }
                            Cursor.Current = Cursors.Default;
                            break;
                        }

                    case "mnuFileExit":
                        {
                            // Exit asks for confirmation. Only OK calls CloseMe; Cancel leaves the
                            // form open and the switch ends.
                            if (MessageBox.Show("Are you sure you want to Exit?", "eZSMS Manager", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                CloseMe();
                            }

                            break;
                        }

                    case "mnuQuickSend":
                        {
                            DmFrmShowMessage modal = new DmFrmShowMessage(this);
                            modal.ShowDialog();
                            break;
                        }

                    case "mnuCompactandRepairDatabase":
                        {
                            // Asks before running CompactDB.exe from the start-up folder.
                            // Process.Start returns without waiting for the tool, and exit is then
                            // requested. If the file is missing, Process.Start throws
                            // Win32Exception, the outer catch shows it, and the exit calls after
                            // it do not run.
                            if (MessageBox.Show("Are you sure you want to Compact and Repair Database Now", "eZSMS Manager", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                Process.Start(Application.StartupPath + "\\CompactDB.exe");
                                Application.Exit();
                                CloseMe();
                            }

                            break;
                        }

                    // Adds a root group, only in the Contacts section. The command is enabled
                    // first and disabled again when the selected node reads "All Groups", so its
                    // enabled state follows the node that was selected when it last ran.
                    case "mnuEditAddRootGroup":
                        {
                            try
                            {
                                if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                                {
                                    DataTreeView ObjTreeView = (DataTreeView)pnlTopGroups.Controls[0];
                                    mnuEditAddRootGroup1.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                                    // SelectedNode is read without a null check. With nothing
                                    // selected this throws, and the local catch shows the message
                                    // with its stack trace.
                                    string strNodeText = ObjTreeView.SelectedNode.Text;
                                    TreeView parentTreeView = ObjTreeView.SelectedNode.TreeView;
                                    if ((strNodeText != @"All Groups"))
                                    {
                                        // DmFrmNewGroup gets two true flags. Only an OK result
                                        // leads on, and Tag is tested again after the modal dialog
                                        // returns, so the tree is rebuilt only if the section
                                        // still reads Contacts.
                                        DmFrmNewGroup modal = new DmFrmNewGroup(this, true, true);
                                        if (modal.ShowDialog(this) == DialogResult.OK)
                                        {
                                            if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                                            {
                                                this.BuildContactsTree();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        mnuEditAddRootGroup1.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:266"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message + "\n" + ex.StackTrace);
                            }
                            break;
                        }

                    case "mnuEditDeleteGroup":
                        {
                            // Group deletion is left to DeleteGroup; this case checks neither the
                            // section nor the selection.
                            DeleteGroup();
                            break;
                        }

                    case "cmdSearch":
                        {
                            // Searching is left to SearchNameOrMobile, again with no section check
                            // here.
                            SearchNameOrMobile();
                            break;
                        }

                    case "mnuHelpAbout":
                        {
                            // Opens the About dialog without an owner argument. The mnuToopHelp
                            // case below does exactly the same.
                            DmFrmAbout objAbout = new DmFrmAbout(this);
                            objAbout.ShowDialog();
                            break;
                        }

                    case "mnuSendGrpSMSToAll":
                        {
                            // Group sends hand a fixed literal to SenGrpSMS. "All" is also what
                            // the Send SMS tool, DirectAll and the schedule entry use.
                            SenGrpSMS("All");
                            break;
                        }

                    case "mnuSendGrpSMSToAirtel":
                        {
                            // These entries differ only in the literal handed to SenGrpSMS, which
                            // receives it unchanged, so each literal must match a value SenGrpSMS
                            // handles.
                            SenGrpSMS("Airtel");
                            break;
                        }

                    case "mnuSendGrpSMSToHutch":
                        {
                            SenGrpSMS("Hutch");
                            break;
                        }

                    case "mnuSendGrpSMSToIdea":
                        {
                            SenGrpSMS("Idea");
                            break;
                        }

                    case "mnuSendGrpToBSNL":
                        {
                            SenGrpSMS("BSNL");
                            break;
                        }

                    case "mnuSendGrpToCustom1":
                        {
                            // The two custom entries pass "Custom1" and "Custom2" as their
                            // literals, in the same way as the named ones.
                            SenGrpSMS("Custom1");
                            break;
                        }

                    case "mnuSendGrpToCustom2":
                        {
                            SenGrpSMS("Custom2");
                            break;
                        }

                    case "mnuSendMessage":
                        {
                            // Opens the send or view action that fits the active section.
                            // Schedules are refused with a message, and the return leaves the
                            // whole handler at once.
                            Cursor.Current = Cursors.WaitCursor;

                            if (officeNavBarAreaTree.Tag.ToString() == "Schedules")
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:267"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            TreeView ObjTreeView = (TreeView)pnlTopGroups.Controls[0];

                            // strSelectedNodeText is a form field, so the value outlives this
                            // handler. With no selected node it falls back to "All Groups", the
                            // same text the add-root-group branch treats as its top node.
                            if (ObjTreeView.SelectedNode != null)
                            {
                                strSelectedNodeText = ObjTreeView.SelectedNode.Text.ToString();

                            }

                            else
                            {
                                strSelectedNodeText = "All Groups";
                            }


                            if (officeNavBarAreaTree.Tag.ToString() == "Templates")
                            {

                                System.Data.DataSet dsSelectedSms = new System.Data.DataSet();
                                // In Templates nothing happens when no list rows are selected; the
                                // case simply reaches its closing lines.
                                if (lvDeviceInfo.SelectedItems.Count > 0)
                                {

                                    // The captured data set is stored in DsTemplateSelectedSMS and
                                    // also passed to the dialog, so the form field and the dialog
                                    // refer to the same instance.
                                    dsSelectedSms = this.Capture_SelectedTemplateRows();
                                    DsTemplateSelectedSMS = dsSelectedSms;
                                    // At most 5000 rows go to the send dialog: 5000 rows pass,
                                    // while 5001 show the limit message. Tables[0] is read without
                                    // a table-count check, so the captured set must hold at least
                                    // one table.
                                    if (dsSelectedSms.Tables[0].Rows.Count <= 5000)
                                    {
                                        DmFrmSendSelectedTemplateSMS modal = new DmFrmSendSelectedTemplateSMS(this, dsSelectedSms, ObjTemplateManager);
                                        modal.ShowDialog(this);
                                    }
                                    else
                                    {
                                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:268"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }

                            }
                            else if (officeNavBarAreaTree.Tag.ToString() == "SmsMessages")
                            {
                                try
                                {

                                    if ((ObjTreeView.SelectedNode != null))
                                    {

                                        // In the inbox view the first selected row supplies the
                                        // phone (column 0), the date (column 1) and the reference
                                        // number (column 2). The text passed on is empty here,
                                        // unlike the Send SMS tool path, which reads column 3.
                                        if (ObjTreeView.SelectedNode.Text.StartsWith(DmFlash.Rm.GetString("CodeNo:Txt234")))
                                        {
                                            // SelectedItems[0] assumes at least one selected row.
                                            // With none, the index throws and the local catch
                                            // shows only its message.
                                            string strPhone = this.lvDeviceInfo.SelectedItems[0].SubItems[0].Text;
                                            string strRefNumber = this.lvDeviceInfo.SelectedItems[0].SubItems[2].Text;
                                            string strSmsText = "";
                                            string strDate = this.lvDeviceInfo.SelectedItems[0].SubItems[1].Text;

                                            DBUtilities mySms = new DBUtilities();
                                            // Read status is changed in the database before the
                                            // colour test, so the call runs even for rows already
                                            // shown as read. The reference number is trimmed
                                            // before it is passed.
                                            mySms.ChangeReadStatus(strRefNumber.Trim().ToString());
                                            // Unread rows are drawn in a colour other than black.
                                            // Turning the row black and decrementing InboxCounter
                                            // keeps the node label in step: with the counter at 4,
                                            // opening an unread row makes it 3 and the node text
                                            // the inbox label followed by "(3)".
                                            if (this.lvDeviceInfo.SelectedItems[0].ForeColor != Color.Black)
                                            {
                                                this.entities.InboxCounter = this.entities.InboxCounter - 1;
                                                this.lvDeviceInfo.SelectedItems[0].ForeColor = Color.Black;
                                                ObjTreeView.SelectedNode.Text = DmFlash.Rm.GetString("CodeNo:Txt234") + "(" + this.entities.InboxCounter + ")";
                                            }


                                            // DmFrmShowMessage gets this form, the device and the
                                            // row's fields; on this path strSmsText stays empty.
                                            DmFrmShowMessage modal = new DmFrmShowMessage(this, this.device, strPhone, strRefNumber, strSmsText, strDate);
                                            modal.ShowDialog();

                                        }
                                        else if (ObjTreeView.SelectedNode.Text == DmFlash.Rm.GetString("CodeNo:Txt235"))
                                        {
                                            // The second label opens the same dialog but touches
                                            // neither the read status nor the counter.
                                            string strPhone = this.lvDeviceInfo.SelectedItems[0].SubItems[0].Text;
                                            string strDate = this.lvDeviceInfo.SelectedItems[0].SubItems[1].Text;
                                            string strRefNumber = this.lvDeviceInfo.SelectedItems[0].SubItems[2].Text;
                                            string strSmsText = "";
                                            DmFrmShowMessage modal = new DmFrmShowMessage(this, this.device, strPhone, strRefNumber, strSmsText, strDate);
                                            modal.ShowDialog();

                                        }
                                    }

                                }
                                catch (Exception exSMS)
                                {
                                    MessageBox.Show(exSMS.Message);
                                }
                            }
                            else
                            {
                                // Every other section, Contacts included, sends to the selected
                                // entries through SendSMSToSelected.
                                SendSMSToSelected();
                            }

                            Cursor.Current = Cursors.Default;
                            break;
                        }

                    case "mnuPlaceCall":
                        {
                            // In Contacts, a selected row opens DmFrmPlaceCall and no selection
                            // opens DmFrmPlaceCallToMobile. The three named sections and any other
                            // Tag value all open DmFrmPlaceCallToMobile, so outside Contacts the
                            // branches behave alike.
                            if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                            {
                                if (this.lvDeviceInfo.SelectedItems.Count > 0)
                                {
                                    DmFrmPlaceCall modal = new DmFrmPlaceCall(this);
                                    modal.ShowDialog(this);
                                }
                                else
                                {
                                    DmFrmPlaceCallToMobile modal = new DmFrmPlaceCallToMobile(this);
                                    modal.ShowDialog(this);

                                }
                            }
                            else if (officeNavBarAreaTree.Tag.ToString() == "Templates" || officeNavBarAreaTree.Tag.ToString() == "SmsMessages" || officeNavBarAreaTree.Tag.ToString() == "Schedules")
                            {
                                DmFrmPlaceCallToMobile modal = new DmFrmPlaceCallToMobile(this);
                                modal.ShowDialog(this);
                            }
                            else
                            {
                                DmFrmPlaceCallToMobile modal = new DmFrmPlaceCallToMobile(this);
                                modal.ShowDialog(this);

                            }

                            break;
                        }

                    case "mnuCopy":
                        {
                            try
                            {
                                // Copy and paste catch locally, so a failure shows only its
                                // message. The cursor reset sits inside the try after the call, so
                                // it runs only when the call returns normally.
                                Cursor.Current = Cursors.WaitCursor;
                                this.CopyData();
                                Cursor.Current = Cursors.Default;
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                            break;
                        }

                    case "mnuPaste":
                        {
                            try
                            {
                                Cursor.Current = Cursors.WaitCursor;
                                this.Pastedata();
                                Cursor.Current = Cursors.Default;
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                            break;
                        }

                    case "mnuSelectAll":
                        {
                            // Select All is left to SelectAllData, with no section check here.
                            SelectAllData();
                            break;
                        }

                    case "contextMoveTo":
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            // Move-to works only on selected Contacts rows; other sections and
                            // empty selections each get their own message.
                            if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                            {
                                if (lvDeviceInfo.SelectedItems.Count > 0)
                                {
                                    // Capture_SelectedRows runs before dsSelected is read, so
                                    // whatever it stores there is what DmFrmMoveTo receives.
                                    // Opening the dialog first would hand it the previous
                                    // contents.
                                    this.Capture_SelectedRows();
                                    DmFrmMoveTo modal = new DmFrmMoveTo(dsSelected);
                                    modal.ShowDialog(this);

                                    // The tree is rebuilt only on OK. The dialog is disposed
                                    // explicitly because a form shown with ShowDialog is not
                                    // disposed when it closes.
                                    if (modal.DialogResult == DialogResult.OK)
                                    {
                                        this.BuildContactsTree();
                                    }
                                    modal.Dispose();

                                }
                                else
                                {
                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:269"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:270"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            Cursor.Current = Cursors.Default;
                            break;
                        }

                    case "mnuPlaceCallToMobile":
                        {
                            // A connected device is required before anything else. Then a selected
                            // row opens DmFrmPlaceCall, and no selection gives a warning.
                            if (this.device.IsConnected)
                            {
                                if (this.lvDeviceInfo.SelectedItems.Count > 0)
                                {
                                    DmFrmPlaceCall modal = new DmFrmPlaceCall(this);
                                    modal.ShowDialog(this);
                                }
                                else
                                {
                                    MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:271"), DmFlash.Rm.GetString("CodeNo:271a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            else
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:272"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            break;
                        }

                    case "mnuCom":
                        {
                            // The catch for this case is empty, so any failure in the settings
                            // dialogs or the follow-up calls ends the case with no message, and
                            // the cursor reset inside the try is skipped.
                            try
                            {
                                Cursor.Current = Cursors.WaitCursor;
                                // Editions other than the web edition show DmFrmAppSettings, and
                                // nothing follows it. The web edition shows DmFrmWebAppSettings
                                // and, on OK, switches mode by the SendingOption field as it
                                // stands after the dialog.
                                if (this.eAppEdition != ApplicationEdition.WebEdition)
                                {
                                    DmFrmAppSettings modal = new DmFrmAppSettings(this);
                                    modal.ShowDialog(this);
                                }
                                else
                                {
                                    DmFrmWebAppSettings objWebSettings = new DmFrmWebAppSettings(this);
                                    objWebSettings.ShowDialog(this);
                                    if (objWebSettings.DialogResult == DialogResult.OK)
                                    {
                                        // When true, the call, SIM-delete and SIM-services
                                        // commands are enabled and DevoceOption runs. When false,
                                        // the same three are disabled, WebOption runs and
                                        // NetConnection is started.
                                        if (SendingOption)
                                        {
                                            this.mnuPlaceCall2.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                                            this.mnudelsimmessages1.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                                            this.SimServices1.Enabled = Janus.Windows.UI.InheritableBoolean.True;

                                            // ChildThreadClosingFlag is cleared only when
                                            // ChildThreads is set; both branches handle this the
                                            // same way.
                                            if (this.ChildThreads)
                                            {
                                                ChildThreadClosingFlag = false;
                                            }
                                            this.DevoceOption();

                                            DBUtilities objdb = new DBUtilities();
                                            // Event is set only when the outbox count is above
                                            // zero; with an empty outbox it is left as it was.
                                            if (objdb.GetOutBoxItemsCount() > 0)
                                            {
                                                Event.Set();
                                            }
                                        }
                                        else
                                        {
                                            this.mnuPlaceCall2.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                            this.mnudelsimmessages1.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                            this.SimServices1.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                            this.WebOption();

                                            // NetConnection is enabled and started only on this
                                            // path; the other branch leaves it untouched.
                                            this.NetConnection.Enabled = true;
                                            this.NetConnection.Start();

                                            if (this.ChildThreads)
                                            {
                                                ChildThreadClosingFlag = false;
                                            }

                                            DBUtilities objdb = new DBUtilities();
                                            if (objdb.GetOutBoxItemsCount() > 0)
                                            {
                                                Event.Set();
                                            }

                                        }

                                    }

                                }

                                Cursor.Current = Cursors.Default;
                            }
                            catch (Exception)
                            {
                            }
                            break;
                        }

                    case "mnuEditAddDevice":
                        {
                            // Adds an entry with no section check. After OK the list reloads for
                            // the selected node, or for the first root node when nothing is
                            // selected; Nodes[0] throws on an empty tree.
                            DmFrmNewPhoneBook modal = new DmFrmNewPhoneBook(this);

                            if (modal.ShowDialog() == DialogResult.OK)
                            {

                                if (((TreeView)this.pnlTopGroups.Controls[0]).SelectedNode != null)
                                {
                                    this.entities.ShowDevices(((TreeView)this.pnlTopGroups.Controls[0]).SelectedNode);
                                }
                                else
                                {
                                    this.entities.ShowDevices(((TreeView)this.pnlTopGroups.Controls[0]).Nodes[0]);
                                }
                            }
                            break;
                        }

                    case "mnuMsglogSaveAs":
                        {
                            // The log is saved through fileNormalOps; this command has no section
                            // or selection check.
                            fileNormalOps.ExportToTXTFile();
                            break;
                        }

                    case "Command0":
                        {
                            try
                            {
                                // When NewVersion is already true, the new-version handler runs
                                // directly without contacting anything. Otherwise a fresh
                                // AutoUpdate fetches the remote and local version strings and
                                // compares them.
                                if (NewVersion)
                                {
                                    ObjAutoUpdate_Event_NewVersion();
                                }
                                else
                                {
                                    DataSet RemoteInfo = new DataSet();
                                    string appversion = String.Empty;
                                    string remoteversion = String.Empty;
                                    // NewVersion is passed into the constructor; on this path it
                                    // is always false.
                                    DeviceManager.UI.AutoUpdate ObjAutoUpdate = new DeviceManager.UI.AutoUpdate(NewVersion);
                                    RemoteInfo = ObjAutoUpdate.GettingRemoteFileInfo();
                                    // The remote version comes from column "Appversion" of the
                                    // first row of the first table. A missing table or row leaves
                                    // it empty, which routes to the exception handler below.
                                    if (RemoteInfo.Tables.Count > 0)
                                    {
                                        if (RemoteInfo.Tables[0].Rows.Count > 0)
                                        {
                                            remoteversion = RemoteInfo.Tables[0].Rows[0]["Appversion"].ToString();
                                        }
                                    }
                                    appversion = ObjAutoUpdate.GettingLocalFileInfo();
                                    // If either string is empty, control goes to the exception
                                    // handler rather than a comparison, so ParseVersionString
                                    // never gets an empty string from this call site.
                                    if (remoteversion != "" && appversion != "")
                                    {
                                        // Equal strings skip numeric parsing. Otherwise both
                                        // strings are parsed as versions and compared part by
                                        // part, so "1.10" is newer than "1.9".
                                        if (string.Equals(appversion, remoteversion))
                                        {
                                            ObjAutoUpdate_Eevent_NoUpdates();
                                        }
                                        else if (ParseVersionString(remoteversion) > ParseVersionString(appversion))
                                        {
                                            // Example: local "2" and remote "2.0.1" parse to 2.0
                                            // and 2.0.1. A component that Version leaves undefined
                                            // compares lower than any set one, so the remote
                                            // counts as newer and this branch runs.
                                            ObjAutoUpdate_Eevent_NewUpdates();
                                        }
                                        else
                                        {
                                            // Reached when the remote is equal or older by number.
                                            // Remote "3.0" and local "3.00" differ as strings, but
                                            // both parse to 3.0, so no update is reported.
                                            ObjAutoUpdate_Eevent_NoUpdates();
                                        }
                                    }
                                    else
                                    {
                                        ObjAutoUpdate_Event_Exception();
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                // Failures from every step above end here: the remote query, the
                                // local lookup, a version such as "1.2a" that Version rejects, and
                                // errors raised in the update handlers themselves.
                                ObjAutoUpdate_Event_Exception();
                            }
                            break;
                        }

                    case "mnuFileNewContact":
                        {
                            // A new contact needs the Contacts section and a selected group. The
                            // group text goes into strSelectedNodeText first. The break on no
                            // selection leaves the switch before CheckGroups or any dialog runs.
                            if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                            {
                                DataTreeView objTreeView = (DataTreeView)this.pnlTopGroups.Controls[0];
                                if (objTreeView.SelectedNode != null)
                                {
                                    strSelectedNodeText = objTreeView.SelectedNode.Text;
                                }
                                else
                                {
                                    MessageBox.Show("Please select a Group to add Contact", "eZSMS Manager", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                                }
                                // CheckGroups gates the dialog; false shows a message instead.
                                if (CheckGroups() == true)
                                {
                                    DmFrmNewPhoneBook modal = new DmFrmNewPhoneBook(this);
                                    if (modal.ShowDialog() == DialogResult.OK)
                                    {
                                        // After a successful add, the list reloads for the
                                        // selected node, falling back to the first root node;
                                        // Nodes[0] throws on an empty tree.
                                        if (((DataTreeView)this.pnlTopGroups.Controls[0]).SelectedNode != null)
                                        {
                                            this.entities.ShowDevices(((DataTreeView)this.pnlTopGroups.Controls[0]).SelectedNode);
                                        }
                                        else
                                        {
                                            this.entities.ShowDevices(((DataTreeView)this.pnlTopGroups.Controls[0]).Nodes[0]);

                                        }

                                        // Menu states follow the reloaded list. Any items enable
                                        // schedule, send and export, and Select All is disabled
                                        // only when every item is selected: 3 items with 3
                                        // selected disable it, 3 with 1 selected enable it. An
                                        // empty list disables all four.
                                        if (lvDeviceInfo.Items.Count != 0)
                                        {
                                            mnuSMSSchedule.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                                            if (lvDeviceInfo.Items.Count == lvDeviceInfo.SelectedItems.Count)
                                            {
                                                mnuSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                            }
                                            else
                                            {
                                                mnuSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                                            }
                                            mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                                            mnuFileExport.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                                        }
                                        else
                                        {
                                            mnuSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                            mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                            mnuFileExport.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                            mnuSMSSchedule.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                        }

                                    }



                                }
                                else
                                {
                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:273"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }

                            }
                            else
                            {
                                MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:274"), DmFlash.Rm.GetString("CodeNo:274a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            break;

                        }

                    case "mnuToolNew":
                        {

                            // The three section tests are separate ifs, not else-ifs, and each
                            // reads Tag again, so a later test sees the Tag left by any dialog an
                            // earlier branch showed.
                            if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                            {
                                DataTreeView ObjTreeView = (DataTreeView)pnlTopGroups.Controls[0];
                                // In Contacts, a selected group plus a selected row opens the
                                // entry dialog for that row's column 0, with true as the third
                                // argument. A group alone adds a subgroup, and no group shows a
                                // message.
                                if (ObjTreeView.SelectedNode != null && this.lvDeviceInfo.SelectedItems.Count > 0)
                                {
                                    DmFrmNewPhoneBook modal = new DmFrmNewPhoneBook(this, this.lvDeviceInfo.SelectedItems[0].SubItems[0].Text, true);

                                    if (modal.ShowDialog() == DialogResult.OK)
                                    {
                                        if (ObjTreeView.SelectedNode != null)
                                        {
                                            this.entities.ShowDevices(ObjTreeView.SelectedNode);

                                        }
                                        else
                                        {
                                            this.entities.ShowDevices(ObjTreeView.Nodes[0]);
                                        }
                                    }
                                }
                                else if (ObjTreeView.SelectedNode != null)
                                {
                                    this.AddingSubGroup();

                                }
                                else
                                {
                                    MessageBox.Show("Please select a Group to Add", "eZSMS Manager", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }




                            }
                            if (officeNavBarAreaTree.Tag.ToString() == "Delivery")
                            {
                                // In Delivery a new-group dialog opens. The Contacts rebuild
                                // inside it runs only if Tag reads Contacts once the dialog has
                                // closed.
                                DmFrmNewGroup modal = new DmFrmNewGroup(this, true, true);
                                if (modal.ShowDialog(this) == DialogResult.OK)
                                {
                                    if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                                    {
                                        this.BuildContactsTree();
                                    }
                                }

                            }
                            if (officeNavBarAreaTree.Tag.ToString() == "Templates")
                            {
                                // In Templates the template wizard runs, and the templates tree is
                                // rebuilt whatever the wizard's result.
                                TemplatWizard.Template objTemplate = new TemplatWizard.Template();
                                objTemplate.ShowDialog(this);
                                this.BuildTemplatesTree();
                            }

                            break;
                        }

                    case "mnuToolDelete":
                        {
                            // The tool delete and mnuFileEditContacts both pass the original
                            // sender and arguments to DeleteAll.
                            DeleteAll(sender, e);
                            break;
                        }

                    case "mnuToolPlaceCall":
                        {
                            // The same choice as mnuPlaceCall, except that all non-Contacts
                            // sections share a single else.
                            if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                            {
                                if (this.lvDeviceInfo.SelectedItems.Count > 0)
                                {
                                    DmFrmPlaceCall modal = new DmFrmPlaceCall(this);
                                    modal.ShowDialog(this);
                                }
                                else
                                {
                                    DmFrmPlaceCallToMobile modal = new DmFrmPlaceCallToMobile(this);
                                    modal.ShowDialog(this);

                                }
                            }
                            else
                            {
                                DmFrmPlaceCallToMobile modal = new DmFrmPlaceCallToMobile(this);
                                modal.ShowDialog(this);

                            }

                            break;
                        }

                    case "mnuToolSendSMS":
                        {
                            // Created up front and replaced in the Templates branch before it is
                            // read; the other branches never use it.
                            System.Data.DataSet dsSelectedSms = new System.Data.DataSet();
                            if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                            {
                                // In Contacts, no selection sends to all through SenGrpSMS("All"),
                                // and any selection sends to the selected entries.
                                if (this.lvDeviceInfo.SelectedItems.Count == 0)
                                {
                                    SenGrpSMS("All");
                                }
                                else if (this.lvDeviceInfo.SelectedItems.Count > 0)
                                {
                                    SendSMSToSelected();
                                }
                            }
                            // SmsMessages needs exactly one selected row here; zero or several
                            // rows do nothing in this section.
                            if (officeNavBarAreaTree.Tag.ToString() == "SmsMessages" && this.lvDeviceInfo.SelectedItems.Count == 1)
                            {
                                try
                                {
                                    TreeView ObjTreeView = (TreeView)pnlTopGroups.Controls[0];
                                    if ((ObjTreeView.SelectedNode != null))
                                    {

                                        if (ObjTreeView.SelectedNode.Text.StartsWith(DmFlash.Rm.GetString("CodeNo:Txt234")))
                                        {
                                            string strPhone = this.lvDeviceInfo.SelectedItems[0].SubItems[0].Text;
                                            string strRefNumber = this.lvDeviceInfo.SelectedItems[0].SubItems[2].Text;
                                            // Unlike the mnuSendMessage path, column 3 is read as
                                            // the message text and passed to the dialog, so these
                                            // rows must carry at least four sub-items.
                                            string strSmsText = this.lvDeviceInfo.SelectedItems[0].SubItems[3].Text;
                                            string strDate = this.lvDeviceInfo.SelectedItems[0].SubItems[1].Text;

                                            DBUtilities mySms = new DBUtilities();
                                            mySms.ChangeReadStatus(strRefNumber.Trim().ToString());
                                            // Same read-status update as the send-message branch:
                                            // the database call first, then the colour test, the
                                            // counter decrement and the node relabel.
                                            if (this.lvDeviceInfo.SelectedItems[0].ForeColor != Color.Black)
                                            {
                                                this.entities.InboxCounter = this.entities.InboxCounter - 1;
                                                this.lvDeviceInfo.SelectedItems[0].ForeColor = Color.Black;
                                                ObjTreeView.SelectedNode.Text = DmFlash.Rm.GetString("CodeNo:Txt234") + "(" + this.entities.InboxCounter + ")";
                                            }


                                            DmFrmShowMessage modal = new DmFrmShowMessage(this, this.device, strPhone, strRefNumber, strSmsText, strDate);
                                            modal.ShowDialog();

                                        }
                                        else if (ObjTreeView.SelectedNode.Text == DmFlash.Rm.GetString("CodeNo:Txt235"))
                                        {
                                            string strPhone = this.lvDeviceInfo.SelectedItems[0].SubItems[0].Text;
                                            string strDate = this.lvDeviceInfo.SelectedItems[0].SubItems[1].Text;
                                            string strRefNumber = this.lvDeviceInfo.SelectedItems[0].SubItems[2].Text;
                                            string strSmsText = this.lvDeviceInfo.SelectedItems[0].SubItems[3].Text;
                                            DmFrmShowMessage modal = new DmFrmShowMessage(this, this.device, strPhone, strRefNumber, strSmsText, strDate);
                                            modal.ShowDialog();

                                        }
                                    }
                                }
                                catch (Exception exSMS)
                                {
                                    MessageBox.Show(exSMS.Message);
                                }
                            }
                            if (officeNavBarAreaTree.Tag.ToString() == "Templates")
                            {
                                TreeView ObjTreeView = (TreeView)pnlTopGroups.Controls[0];

                                // With no rows selected, the case sends to every template row in
                                // DsTemplateColumns after the emptiness check; the break after
                                // this block ends the case.
                                if (this.lvDeviceInfo.SelectedItems.Count == 0)
                                {
                                    if (ObjTreeView.SelectedNode != null)
                                    {
                                        strSelectedNodeText = ObjTreeView.SelectedNode.Text.ToString();

                                        // valuecheck becomes 0 when DsTemplateColumns is null, has
                                        // no tables, or has an empty first table. The else-if
                                        // chain tests them in that order, so Tables[0] is read
                                        // only once a table is known to exist.
                                        int valuecheck = 1;
                                        if (DsTemplateColumns == null)
                                        {
                                            valuecheck = 0;
                                        }
                                        else if (DsTemplateColumns.Tables.Count == 0)
                                        {
                                            valuecheck = 0;
                                        }
                                        else if (DsTemplateColumns.Tables[0].Rows.Count == 0)
                                        {
                                            valuecheck = 0;
                                        }

                                        if (valuecheck == 0)
                                        {
                                            MessageBox.Show(DmFlash.Rm.GetString("CodeNo:275"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            // This break leaves the switch at once, so no dialog
                                            // opens for an empty template set.
                                            break;

                                        }
                                        // The unfiltered send dialog gets the whole
                                        // DsTemplateColumns set and ObjTemplateManager, with no
                                        // filter argument.
                                        DmFrmSendTemplateSMS modal = new DmFrmSendTemplateSMS(this, DsTemplateColumns, ObjTemplateManager);
                                        modal.ShowDialog(this);

                                    }
                                    else
                                    {
                                        // No selected node shows a plain box; its text and caption
                                        // both come from the resources.
                                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:276"), DmFlash.Rm.GetString("CodeNo:276a"));
                                    }
                                    break;

                                }

                                // With rows selected, the captured rows are stored in
                                // DsTemplateSelectedSMS, strSelectedNodeText falls back to the
                                // first root node's text, and the rows are captured again before
                                // the size check.
                                if (this.lvDeviceInfo.SelectedItems.Count > 0)
                                {


                                    dsSelectedSms = new System.Data.DataSet();
                                    dsSelectedSms = this.Capture_SelectedTemplateRows();
                                    DsTemplateSelectedSMS = dsSelectedSms;
                                    if (ObjTreeView.SelectedNode != null)
                                    {
                                        strSelectedNodeText = ObjTreeView.SelectedNode.Text.ToString();

                                    }

                                    else
                                    {
                                        // Nodes[0] assumes the tree has a root; an empty tree
                                        // throws, and the outer catch reports it.
                                        strSelectedNodeText = ObjTreeView.Nodes[0].Text.ToString();


                                    }


                                    dsSelectedSms = this.Capture_SelectedTemplateRows();
                                    // The same 5000-row limit as the send-message command; the
                                    // dialog gets the set captured just above.
                                    if (dsSelectedSms.Tables[0].Rows.Count <= 5000)
                                    {
                                        DmFrmSendSelectedTemplateSMS modal = new DmFrmSendSelectedTemplateSMS(this, dsSelectedSms, ObjTemplateManager);
                                        modal.ShowDialog(this);
                                    }
                                    else
                                    {
                                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:277"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        break;

                                    }

                                }
                                else
                                {
                                    if (ObjTreeView.SelectedNode != null)
                                    {
                                        strSelectedNodeText = ObjTreeView.SelectedNode.Text.ToString();

                                    }

                                    else
                                    {
                                        strSelectedNodeText = ObjTreeView.Nodes[0].Text.ToString();


                                    }



                                    dsSelectedSms = this.Capture_SelectedTemplateRows();
                                    if (dsSelectedSms.Tables[0].Rows.Count > 5000)
                                    {
                                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:278"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        break;

                                    }
                                }

                            }
                            break;
                        }

                    case "mnuToopHelp":
                        {
                            DmFrmAbout objAbout = new DmFrmAbout(this);
                            objAbout.ShowDialog();
                            break;
                        }

                    case "mnuFileEditTemplates":
                        {
                            // This case copies the selected rows through CopyData; no selection
                            // shows a message.
                            if (this.lvDeviceInfo.SelectedItems.Count > 0)
                            {
                                this.CopyData();
                            }
                            else
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:279"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }

                            break;
                        }

                    case "mnuFileEditGroups":
                        {
                            TreeView ObjTreeView = (TreeView)pnlTopGroups.Controls[0];
                            // Edit dispatch by section. Contacts edits the one selected entry or
                            // starts label editing on the group node. Templates reopens the wizard
                            // on the node's name. Schedules edits by node text or by the one
                            // selected row.
                            if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                            {
                                if (ObjTreeView.SelectedNode != null)
                                {
                                    // BeginEdit throws InvalidOperationException while LabelEdit
                                    // is false, so it is switched on first; it stays on
                                    // afterwards.
                                    ObjTreeView.LabelEdit = true;
                                    if (this.lvDeviceInfo.SelectedItems.Count == 1)
                                    {
                                        this.btnEdit_Click(sender, e);
                                    }
                                    else
                                    {
                                        // IsEditing stops a second edit from starting on a node
                                        // that is already being edited.
                                        if (!ObjTreeView.SelectedNode.IsEditing)
                                        {
                                            ObjTreeView.SelectedNode.BeginEdit();
                                        }
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:280"), DmFlash.Rm.GetString("CodeNo:280a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            else if (officeNavBarAreaTree.Tag.ToString() == "Templates")
                            {
                                if (ObjTreeView.SelectedNode != null)
                                {
                                    string strNodeText = ObjTreeView.SelectedNode.Text;
                                    TemplatWizard.Template objTemplate = new TemplatWizard.Template(strNodeText);
                                    objTemplate.ShowDialog(this);
                                    // UpdateTemplate gets the name captured before the wizard ran,
                                    // and only then is the tree rebuilt.
                                    this.UpdateTemplate(strNodeText);
                                    this.BuildTemplatesTree();

                                    objTemplate = null;

                                }
                                else
                                {
                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:281"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }

                            }
                            else if (officeNavBarAreaTree.Tag.ToString() == "Schedules")
                            {
                                if (ObjTreeView.SelectedNode != null)
                                {

                                    // Node text wins: a selected node is used even when exactly
                                    // one list row is also selected.
                                    this.EditSchedule(ObjTreeView.SelectedNode.Text);



                                }
                                else if (this.lvDeviceInfo.SelectedItems.Count == 1)
                                {
                                    this.EditSchedule(this.lvDeviceInfo.SelectedItems[0].SubItems[0].Text);
                                }
                                else
                                {
                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:282"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }


                            }

                            break;
                        }

                    case "mnuFileEditContacts":
                        {
                            DeleteAll(sender, e);
                            break;
                        }

                    case "mnuFileEditGroupDelete":
                        {
                            // In Contacts, no selected row deletes the whole group through
                            // DeleteGroup, while selected rows are deleted after a prompt. Other
                            // sections do nothing.
                            if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                            {
                                DataTreeView phoneobj = (DataTreeView)this.pnlTopGroups.Controls[0];
                                if (this.lvDeviceInfo.SelectedItems.Count == 0)
                                {
                                    this.DeleteGroup();
                                }
                                else
                                {
                                    int Selection;
                                    // The prompt starts from the text under CodeNo:274. One row
                                    // appends columns 2 and 3 and another resource text. Several
                                    // rows append the count directly: 4 rows give that text, then
                                    // "4", a space and the CodeNo:283a text.
                                    string msg = DmFlash.Rm.GetString("CodeNo:274");
                                    Selection = this.lvDeviceInfo.SelectedItems.Count;
                                    if (Selection == 1)
                                    {
                                        msg += " " + this.lvDeviceInfo.SelectedItems[0].SubItems[2].Text + this.lvDeviceInfo.SelectedItems[0].SubItems[3].Text + DmFlash.Rm.GetString("CodeNo:275");

                                        if (MessageBox.Show(msg, DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                                        {
                                            // Column 1 holds the record id, converted with
                                            // Convert.ToInt32. Text that is not an integer throws
                                            // FormatException, reported by the outer catch.
                                            DeviceManager.UI.modules.PhonebookDataManager.DeletePhoneData(Convert.ToInt32(this.lvDeviceInfo.SelectedItems[0].SubItems[1].Text));
                                        }

                                        // The list reloads for the selected node whether or not
                                        // the prompt was confirmed. The send and export commands
                                        // then follow the new item count.
                                        this.entities.ShowDevices(phoneobj.SelectedNode);

                                        if (lvDeviceInfo.Items.Count != 0)
                                        {
                                            mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                                            mnuFileExport.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                                        }
                                        else
                                        {
                                            mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                            mnuFileExport.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                        }
                                    }
                                    else
                                    {
                                        msg += Selection.ToString() + " " + DmFlash.Rm.GetString("CodeNo:283a");

                                        if (MessageBox.Show(msg, DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                                        {
                                            // The loop reads SelectedItems.Count on each pass, and
                                            // the list is reloaded only after the loop ends.
                                            for (int i = 0; i < this.lvDeviceInfo.SelectedItems.Count; i++)
                                            {
                                                DeviceManager.UI.modules.PhonebookDataManager.DeletePhoneData(Convert.ToInt32(this.lvDeviceInfo.SelectedItems[i].SubItems[1].Text));

                                            }
                                        }

                                        this.entities.ShowDevices(phoneobj.SelectedNode);

                                        if (lvDeviceInfo.Items.Count != 0)
                                        {
                                            mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                                            mnuFileExport.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                                        }
                                        else
                                        {
                                            mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                            mnuFileExport.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    case "mnuEditRenameGroup":
                        {
                            // Rename only starts in-place label editing on the selected Contacts
                            // group; this case does nothing with the new name.
                            if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                            {
                                TreeView ObjTreeView = (TreeView)pnlTopGroups.Controls[0];
                                if (ObjTreeView.SelectedNode != null)
                                {
                                    ObjTreeView.LabelEdit = true;
                                    if (!ObjTreeView.SelectedNode.IsEditing)
                                    {
                                        ObjTreeView.SelectedNode.BeginEdit();
                                    }

                                }
                                else
                                {
                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:285"), DmFlash.Rm.GetString("CodeNo:285a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            else
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:286"), DmFlash.Rm.GetString("CodeNo:286a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            break;
                        }

                    case "mnuFileEditContactEdit":
                        {
                            if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                            {
                                // Contact edit needs exactly one selected row. No rows and two or
                                // more rows each get their own message.
                                if (this.lvDeviceInfo.SelectedItems.Count == 1)
                                {
                                    this.btnEdit_Click(sender, e);
                                }
                                else if (this.lvDeviceInfo.SelectedItems.Count == 0)
                                {
                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:287"), DmFlash.Rm.GetString("CodeNo:286a"));
                                }
                                else
                                {
                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:288"), DmFlash.Rm.GetString("CodeNo:286a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            else
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:289a"), DmFlash.Rm.GetString("CodeNo:286a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            break;
                        }

                    case "mnuFileEditContactDelete":
                        {
                            if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                            {
                                // Deletion of any non-empty selection is left to btnDelete_Click,
                                // which gets the command's sender and arguments.
                                if (this.lvDeviceInfo.SelectedItems.Count > 0)
                                {
                                    this.btnDelete_Click(sender, e);
                                }
                                else if (this.lvDeviceInfo.SelectedItems.Count == 0)
                                {
                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:290"), DmFlash.Rm.GetString("CodeNo:286a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            else
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:291"), DmFlash.Rm.GetString("CodeNo:286a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            break;
                        }

                    case "mnuFileNewSMSTemplate":
                        {
                            // A new template runs the wizard, rebuilds the tree and then calls
                            // Templateafterselectcontext; other sections get a message.
                            if (officeNavBarAreaTree.Tag.ToString() == "Templates")
                            {
                                TemplatWizard.Template objTemplate = new TemplatWizard.Template();
                                objTemplate.ShowDialog(this);
                                this.BuildTemplatesTree();
                                this.Templateafterselectcontext();
                            }
                            else
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:292"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            break;
                        }

                    case "mnuFileNewGreeting":
                        {
                            // New and edit greeting open the same DmGreetings dialog; new and edit
                            // signature likewise share Signatures.
                            DmGreetings objGreetings = new DmGreetings(this);
                            objGreetings.ShowDialog();
                            break;
                        }

                    case "mnuFileNewSignature":
                        {
                            Signatures objSignatures = new Signatures(this);
                            objSignatures.ShowDialog();
                            break;
                        }

                    case "mnuFileEditGreetings":
                        {
                            DmGreetings objGreetings = new DmGreetings(this);
                            objGreetings.ShowDialog();
                            break;
                        }

                    case "mnuFileEditSignatures":
                        {
                            Signatures objSignatures = new Signatures(this);
                            objSignatures.ShowDialog();
                            break;
                        }

                    case "mnuFileEditTemplateDelete":
                        //Do the deleting
                        {
                            // The delete prompt includes the template name. The node leaves the
                            // tree only when DeleteTemplate returns true. When the last root node
                            // goes, the list is cleared and templatecontext runs.
                            if (officeNavBarAreaTree.Tag.ToString() == "Templates")
                            {
                                //Create an instance of the tree view selected
                                TreeView phoneobj = (TreeView)this.pnlTopGroups.Controls[0];
                                if (officeNavBarAreaTree.Tag.ToString() == "Templates")
                                {
                                    if (phoneobj.SelectedNode != null)
                                    {
                                        TreeNode objTreeNode = null;
                                        //Assign the node selected
                                        objTreeNode = phoneobj.SelectedNode;
                                        //hold the value of the template
                                        string strTemplateName = phoneobj.SelectedNode.Text;
                                        //Display a message to ask whether a delete is required
                                        if (MessageBox.Show(DmFlash.Rm.GetString("CodeNo:293") + phoneobj.SelectedNode.Text + "\"" + " Template.", DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                                        {
                                            // DeleteTemplate is given the name read before the
                                            // prompt, not the node, so templates are identified by
                                            // their node text.
                                            if (DeviceManager.UI.modules.TemplateManager.DeleteTemplate(strTemplateName))
                                            {
                                                phoneobj.Nodes.Remove(objTreeNode);
                                                if (phoneobj.Nodes.Count == 0)
                                                {
                                                    this.lvDeviceInfo.Items.Clear();
                                                    this.templatecontext();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:294"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                            }

                            break;
                        }

                    case "mnuFileEditTemplateEdit":
                        {


                            // Editing a template runs the wizard on the node's name, then
                            // UpdateTemplate with that name, then rebuilds the tree; other
                            // sections get a warning.
                            TreeView phoneobj = (TreeView)this.pnlTopGroups.Controls[0];
                            if (officeNavBarAreaTree.Tag.ToString() == "Templates")
                            {
                                if (phoneobj.SelectedNode != null)
                                {
                                    string strTemplateName = phoneobj.SelectedNode.Text;
                                    TemplatWizard.Template objTemplate = new TemplatWizard.Template(strTemplateName);
                                    objTemplate.ShowDialog(this);
                                    this.UpdateTemplate(strTemplateName);
                                    this.BuildTemplatesTree();
                                    objTemplate = null;
                                }
                                else
                                {
                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:296"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            else
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:297"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            break;
                        }

                    case "mnuFileBackup":
                        {
                            try
                            {
                                // Backup failures raised while creating or showing the dialog show
                                // the message with a resource caption.
                                BackupDatabase.BackupRestoreUtil modal = new BackupDatabase.BackupRestoreUtil(this);
                                modal.ShowDialog(this);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, DmFlash.Rm.GetString("CodeNo:298"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            break;
                        }

                    case "mnuEditTemplate":
                        {
                            TreeView tmpTree = (TreeView)this.pnlTopGroups.Controls[0];
                            // SelectedNode is read without a null check; with no selection the
                            // outer catch reports the exception.
                            string strTemplateName = tmpTree.SelectedNode.Text;
                            TemplatWizard.Template objTemplate = new TemplatWizard.Template(strTemplateName);
                            objTemplate.ShowDialog(this);
                            this.UpdateTemplate(strTemplateName);
                            this.BuildTemplatesTree();
                            objTemplate = null;
                            break;
                        }

                    case "mnuDeleteTemplate":
                        {
                            // Works like the template delete entry but without a section check and
                            // with a fixed prompt. A false result from DeleteTemplate shows a
                            // message instead of leaving the tree as it was without comment.
                            TreeView phoneobj = (TreeView)this.pnlTopGroups.Controls[0];
                            if (phoneobj.SelectedNode != null)
                            {
                                TreeNode objTreeNode = phoneobj.SelectedNode;
                                string strTemplateName = phoneobj.SelectedNode.Text;
                                if (MessageBox.Show(DmFlash.Rm.GetString("CodeNo:299"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                                {
                                    if (DeviceManager.UI.modules.TemplateManager.DeleteTemplate(strTemplateName))
                                    {
                                        phoneobj.Nodes.Remove(objTreeNode);
                                        if (phoneobj.Nodes.Count == 0)
                                        {
                                            this.lvDeviceInfo.Items.Clear();
                                            this.templatecontext();
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:300"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:301"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            break;
                        }

                    case "TemplateRefresh":
                        {
                            TreeView phoneobj = (TreeView)this.pnlTopGroups.Controls[0];

                            // Refresh reruns the tree's after-select handler with arguments built
                            // around the current node, which may be null when nothing is selected.
                            TreeViewEventArgs e1 = new TreeViewEventArgs(phoneobj.SelectedNode);
                            this.TreeAfterSelectHandler(this, e1);

                            break;
                        }

                    case "mnuTemplateAll":
                        {
                            // Sends to all template rows after the same null, table and row checks
                            // used in the other template sends.
                            int valuecheck = 1;
                            if (DsTemplateColumns == null)
                            {
                                valuecheck = 0;
                            }
                            else if (DsTemplateColumns.Tables.Count == 0)
                            {
                                valuecheck = 0;
                            }
                            else if (DsTemplateColumns.Tables[0].Rows.Count == 0)
                            {
                                valuecheck = 0;
                            }

                            if (valuecheck == 0)
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:302"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;

                            }
                            DmFrmSendTemplateSMS modal = new DmFrmSendTemplateSMS(this, DsTemplateColumns, ObjTemplateManager);
                            modal.ShowDialog(this);
                            break;
                        }

                    case "mnuTemplateAirtel":
                        {
                            // Each filtered template send repeats the emptiness check and passes a
                            // fixed literal as the third argument of DmFrmSendTemplateSMS. Every
                            // one except mnuTemplateHutch then calls RefreshData, whether or not
                            // the dialog opened.
                            int valuecheck = 1;

                            if (DsTemplateColumns == null)
                            {
                                valuecheck = 0;
                            }
                            else if (DsTemplateColumns.Tables.Count == 0)
                            {
                                valuecheck = 0;
                            }
                            else if (DsTemplateColumns.Tables[0].Rows.Count == 0)
                            {
                                valuecheck = 0;
                            }

                            if (valuecheck == 0)
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:303"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                DmFrmSendTemplateSMS modal = new DmFrmSendTemplateSMS(this, DsTemplateColumns, "Airtel", ObjTemplateManager);
                                modal.ShowDialog(this);
                            }

                            this.RefreshData();
                            break;
                        }

                    case "mnuTemplateHutch":
                        {

                            int valuecheck = 1;
                            if (DsTemplateColumns == null)
                            {
                                valuecheck = 0;
                            }
                            else if (DsTemplateColumns.Tables.Count == 0)
                            {
                                valuecheck = 0;
                            }
                            else if (DsTemplateColumns.Tables[0].Rows.Count == 0)
                            {
                                valuecheck = 0;
                            }

                            if (valuecheck == 0)
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:304"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                DmFrmSendTemplateSMS modal = new DmFrmSendTemplateSMS(this, DsTemplateColumns, "Hutch", ObjTemplateManager);
                                modal.ShowDialog(this);
                            }

                            break;
                        }

                    case "mnuTemplateIdea":
                        {

                            int valuecheck = 1;
                            if (DsTemplateColumns == null)
                            {
                                valuecheck = 0;
                            }
                            else if (DsTemplateColumns.Tables.Count == 0)
                            {
                                valuecheck = 0;
                            }
                            else if (DsTemplateColumns.Tables[0].Rows.Count == 0)
                            {
                                valuecheck = 0;
                            }

                            if (valuecheck == 0)
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:305"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                DmFrmSendTemplateSMS modal = new DmFrmSendTemplateSMS(this, DsTemplateColumns, "Idea", ObjTemplateManager);
                                modal.ShowDialog(this);
                            }

                            this.RefreshData();
                            break;
                        }

                    case "mnuTemplateBSNL":
                        {

                            int valuecheck = 1;
                            if (DsTemplateColumns == null)
                            {
                                valuecheck = 0;
                            }
                            else if (DsTemplateColumns.Tables.Count == 0)
                            {
                                valuecheck = 0;
                            }
                            else if (DsTemplateColumns.Tables[0].Rows.Count == 0)
                            {
                                valuecheck = 0;
                            }

                            if (valuecheck == 0)
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:306"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                DmFrmSendTemplateSMS modal = new DmFrmSendTemplateSMS(this, DsTemplateColumns, "BSNL", ObjTemplateManager);
                                modal.ShowDialog(this);
                            }

                            this.RefreshData();
                            break;
                        }

                    case "mnuTemplateCustom1":
                        {

                            int valuecheck = 1;
                            if (DsTemplateColumns == null)
                            {
                                valuecheck = 0;
                            }
                            else if (DsTemplateColumns.Tables.Count == 0)
                            {
                                valuecheck = 0;
                            }
                            else if (DsTemplateColumns.Tables[0].Rows.Count == 0)
                            {
                                valuecheck = 0;
                            }

                            if (valuecheck == 0)
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:307"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                DmFrmSendTemplateSMS modal = new DmFrmSendTemplateSMS(this, DsTemplateColumns, "Custom1", ObjTemplateManager);
                                modal.ShowDialog(this);
                            }

                            this.RefreshData();
                            break;
                        }

                    case "mnuTemplateCustom2":
                        {

                            int valuecheck = 1;
                            if (DsTemplateColumns == null)
                            {
                                valuecheck = 0;
                            }
                            else if (DsTemplateColumns.Tables.Count == 0)
                            {
                                valuecheck = 0;
                            }
                            else if (DsTemplateColumns.Tables[0].Rows.Count == 0)
                            {
                                valuecheck = 0;
                            }

                            if (valuecheck == 0)
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:308"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                DmFrmSendTemplateSMS modal = new DmFrmSendTemplateSMS(this, DsTemplateColumns, "Custom2", ObjTemplateManager);
                                modal.ShowDialog(this);
                            }

                            this.RefreshData();
                            break;
                        }

                    case "mnuHelpRegister":
                        {
                            try
                            {
                                // Failures while creating or showing the registration form show a
                                // fixed resource message instead of the exception's own text.
                                RegForm regform = new RegForm();
                                regform.ShowDialog(this);
                               
                            }
                            catch (Exception)
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:309"), DmFlash.Rm.GetString("CodeNo:309a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }

                            break;
                        }

                    case "mnuToolSearch":
                        {
                            // Search opens DmFrmSearch only in Contacts; other sections get a
                            // message.
                            if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                            {
                                DmFrmSearch modal = new DmFrmSearch(this);
                                modal.ShowDialog();
                            }
                            else
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:310"), DmFlash.Rm.GetString("CodeNo:310a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }

                            break;
                        }

                    case "mnuViewLogsSMS":
                        {
                            // The two log entries differ only in the LogFlag value written before
                            // the same DmFrmLogs form is created: 0 here and 1 for the import and
                            // export logs. The form is disposed after it closes.
                            LogFlag = 0;
                            DmFrmLogs modal = new DmFrmLogs();
                            modal.ShowDialog(this);
                            modal.Dispose();
                            break;
                        }

                    case "mnuViewLogsImpExp":
                        {
                            LogFlag = 1;
                            DmFrmLogs modal = new DmFrmLogs();
                            modal.ShowDialog(this);
                            modal.Dispose();
                            break;
                        }

                    case "mnuViewLogsCall":
                        {
                            // Call logs only show a message; no log form opens.
                            MessageBox.Show(DmFlash.Rm.GetString("CodeNo:311"), DmFlash.Rm.GetString("CodeNo:311a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        }

                    case "mnudelsimmessages":
                        {
                            // Device messages are deleted only after OK. The boolean from
                            // DeleteAllMessages picks one of two messages, and an exception shows
                            // a third with a stop icon. The breaks in the try and the catch leave
                            // the switch, so the last break is reached only on Cancel.
                            if (MessageBox.Show(DmFlash.Rm.GetString("CodeNo:312"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                            {
                                try
                                {
                                    Cursor.Current = Cursors.WaitCursor;
                                    bool flag = this.device.DeleteAllMessages();
                                    if (flag)
                                    {
                                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:313"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else
                                    {
                                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:314"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    Cursor.Current = Cursors.Default;
                                    break;
                                }
                                catch (Exception)
                                {
                                    Cursor.Current = Cursors.Default;
                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:315"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    break;
                                }
                            }
                            break;
                        }

                    case "mnuEditSchedule":
                        {


                            TreeView objTreeView = (TreeView)pnlTopGroups.Controls[0];
                            // The same section dispatch as mnuFileEditGroups, with the same
                            // resource keys for the warnings.
                            if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                            {
                                if (objTreeView.SelectedNode != null)
                                {
                                    objTreeView.LabelEdit = true;
                                    if (this.lvDeviceInfo.SelectedItems.Count == 1)
                                    {
                                        this.btnEdit_Click(sender, e);
                                    }
                                    else
                                    {
                                        if (!objTreeView.SelectedNode.IsEditing)
                                        {
                                            objTreeView.SelectedNode.BeginEdit();
                                        }
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:280"), DmFlash.Rm.GetString("CodeNo:280a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            else if (officeNavBarAreaTree.Tag.ToString() == "Templates")
                            {
                                if (objTreeView.SelectedNode != null)
                                {
                                    string strNodeText = objTreeView.SelectedNode.Text;
                                    TemplatWizard.Template objTemplate = new TemplatWizard.Template(strNodeText);
                                    objTemplate.ShowDialog(this);
                                    this.UpdateTemplate(strNodeText);
                                    this.BuildTemplatesTree();

                                    objTemplate = null;
                                }
                                else
                                {
                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:281"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            else if (officeNavBarAreaTree.Tag.ToString() == "Schedules")
                            {
                                if (objTreeView.SelectedNode != null)
                                {

                                    this.EditSchedule(objTreeView.SelectedNode.Text);



                                }
                                else if (this.lvDeviceInfo.SelectedItems.Count == 1)
                                {
                                    this.EditSchedule(this.lvDeviceInfo.SelectedItems[0].SubItems[0].Text);
                                }
                                else
                                {
                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:282"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }


                            }
                            break;
                        }

                    case "mnuDeleteSchedule":
                        // DeleteSchedule runs before ScheduleContext. If it throws,
                        // ScheduleContext is skipped and the message is shown with its stack
                        // trace.
                        try
                        {
                            DeleteSchedule();
                            this.ScheduleContext();
                        }
                        catch (Exception exsch)
                        {
                            MessageBox.Show(exsch.Message + "\n\n" + exsch.StackTrace);
                        }
                        break;

                    case "LvAddContact":
                        // The same flow as mnuFileNewContact, but the menu updates use
                        // mnuSelectAll2 and enable it whenever the list has items, however many of
                        // them are selected.
                        if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                        {
                            TreeView objTreeView = (TreeView)this.pnlTopGroups.Controls[0];
                            if (objTreeView.SelectedNode != null)
                            {
                                strSelectedNodeText = objTreeView.SelectedNode.Text.ToString();
                            }
                            else
                            {
                                MessageBox.Show("Please select a Group to add Contact", "eZSMS Manager", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;
                            }
                            if (CheckGroups() == true)
                            {
                                DmFrmNewPhoneBook modal = new DmFrmNewPhoneBook(this);
                                if (modal.ShowDialog() == DialogResult.OK)
                                {
                                    if (((TreeView)this.pnlTopGroups.Controls[0]).SelectedNode != null)
                                    {
                                        this.entities.ShowDevices(((TreeView)this.pnlTopGroups.Controls[0]).SelectedNode);
                                    }
                                    else
                                    {
                                        this.entities.ShowDevices(((TreeView)this.pnlTopGroups.Controls[0]).Nodes[0]);

                                    }

                                    if (lvDeviceInfo.Items.Count != 0)
                                    {
                                        mnuSelectAll2.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                                        mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                                        mnuFileExport.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                                        mnuSMSSchedule.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                                    }
                                    else
                                    {
                                        mnuSelectAll2.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                        mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                        mnuFileExport.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                        mnuSMSSchedule.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                                    }
                                }



                            }
                            else
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:317"),
                                                DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            MessageBox.Show(DmFlash.Rm.GetString("CodeNo:318"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        break;

                    case "LvEditContact":
                        if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                        {
                            // In Contacts, editing is left to btnEdit_Click. In Schedules exactly
                            // one selected row is edited, and the list is repainted either way.
                            this.btnEdit_Click(sender, e);
                        }
                        else if (officeNavBarAreaTree.Tag.ToString() == "Schedules")
                        {
                            if (this.lvDeviceInfo.SelectedItems.Count == 1)
                            {
                                this.EditSchedule(this.lvDeviceInfo.SelectedItems[0].SubItems[0].Text);
                            }
                            else
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:319"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            this.lvDeviceInfo.Refresh();
                        }
                        else
                        {
                            MessageBox.Show(DmFlash.Rm.GetString("CodeNo:320"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        break;

                    case "LvDeleteContact":
                        // Contact deletion from the list's context menu has no section check here.
                        this.btnDelete_Click(sender, e);
                        break;

                    case "DirectAll":
                        SenGrpSMS("All");
                        break;

                    case "mnuSMSSchedule":
                        // Declared in the case without braces, so its scope is the whole switch
                        // block, and no other case can declare a local of the same name.
                        TreeView Objtrv = (TreeView)this.pnlTopGroups.Controls[0];
                        if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                        {
                            if (Objtrv.SelectedNode != null)
                            {
                                // In Contacts with a group selected, a non-empty list sends to
                                // all. No selected node does nothing, and an empty list shows an
                                // error.
                                if (this.lvDeviceInfo.Items.Count > 0)
                                {
                                    this.SenGrpSMS("All");
                                }
                                else
                                {
                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:551"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error);
                                }
                            }
                        }
                        else if (officeNavBarAreaTree.Tag.ToString() == "Templates")
                        {

                            // In Templates the same emptiness check gates the unfiltered template
                            // send.
                            int valuecheck = 1;
                            if (DsTemplateColumns == null)
                            {
                                valuecheck = 0;
                            }
                            else if (DsTemplateColumns.Tables.Count == 0)
                            {
                                valuecheck = 0;
                            }
                            else if (DsTemplateColumns.Tables[0].Rows.Count == 0)
                            {
                                valuecheck = 0;
                            }

                            if (valuecheck == 0)
                            {
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:302"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                break;

                            }
                            DmFrmSendTemplateSMS modal = new DmFrmSendTemplateSMS(this, DsTemplateColumns, ObjTemplateManager);
                            modal.ShowDialog(this);
                        }
                        break;

                    case "TvNewTemplate":
                        try
                        {
                            // After the wizard, if objnav's text equals the resource under
                            // CodeNo:530, the web browser is shown instead of the list. Otherwise
                            // the list is shown and the active section's tree is rebuilt. A null
                            // objnav skips every view change, and the empty catch swallows all
                            // errors.
                            TemplatWizard.Template objTemplate = new TemplatWizard.Template();
                            objTemplate.ShowDialog(this);
                            if (objnav != null)
                            {
                                if (objnav.Text == DmFlash.Rm.GetString("CodeNo:530"))
                                {
                                    this.axWebBrowser1.Visible = true;
                                    lvDeviceInfo.Visible = false;
                                }
                                else
                                {
                                    this.axWebBrowser1.Visible = false;
                                    lvDeviceInfo.Visible = true;
                                    if (officeNavBarAreaTree.Tag.ToString() == "Templates")
                                    {

                                        this.BuildTemplatesTree();
                                        this.Templateafterselectcontext();
                                    }
                                    else if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
                                    {
                                        this.BuildContactsTree();
                                    }
                                    else if (officeNavBarAreaTree.Tag.ToString() == "SmsMessages")
                                    {
                                        this.BuildSmsMessagesTree();
                                    }
                                    else if (officeNavBarAreaTree.Tag.ToString() == "Schedules")
                                    {
                                        this.BuildSchedulesTree();
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                        break;

                    case "AddSubGroup":
                        // Also declared at switch scope. The spelling differs from Objtrv above by
                        // case, which C# treats as a different name.
                        DataTreeView ObjTrv = (DataTreeView)this.pnlTopGroups.Controls[0];
                        if (ObjTrv.SelectedNode != null)
                        {
                            this.AddingSubGroup();
                        }
                        else
                        {
                            MessageBox.Show("Please select a Group to Add", "eZSMS Manager", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        break;

                    case "SimServices":
                        // global:: starts the lookup from the root namespace, so a member of this
                        // form with the same simple name cannot hide the type.
                        global::DeviceManager.UI.SimServices ObjSimServices = new global::DeviceManager.UI.SimServices(this);
                        ObjSimServices.ShowDialog(this);
                        break;

                    case "mnuChangePassword":
                        DmFrmChangePassword MemberPassword = new DmFrmChangePassword();
                        MemberPassword.ShowDialog();
                        // Mono's finalizer lays out a dropped dialog that owns its message box,
                        // off the UI thread and with its fonts freed: a closed dialog is disposed.
                        MemberPassword.Dispose();
                        break;

                    case "mnuEditScheduleEdit":
                        // This entry runs Pastedata, the action behind mnuPaste, but without that
                        // case's local catch, so a failure here goes to the outer catch with its
                        // stack trace.
                        this.Pastedata();
                        break;

                    case "Help":
                        {
                            //instance of HelpProvider
                            HelpProvider hlp = new HelpProvider();
                            // A new HelpProvider is created on each click with a relative
                            // namespace. Help.ShowHelp is then given the full path of the same
                            // file in the start-up folder.
                            hlp.HelpNamespace = "eZSMS Manager.chm";
                            hlp.SetShowHelp(this, true);

                            string helpFile = Application.StartupPath + "\\eZSMS Manager.chm";
                            System.Windows.Forms.Help.ShowHelp(this, helpFile);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The last resort for every case without its own catch: the message and stack
                // trace are shown, and the handler returns normally.
                MessageBox.Show(ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Turns a version string into System.Version. Surrounding whitespace is trimmed, and a
        /// bare major number gets ".0" appended because Version needs at least two parts: "7"
        /// becomes 7.0, and " 1.2.3 " becomes 1.2.3. Non-numeric parts, more than four parts or an
        /// empty string make the Version constructor throw, and the update check catches that.
        /// </summary>
        private static Version ParseVersionString(string value)
        {
            string trimmed = value.Trim();
            // Only a missing dot triggers the suffix. "1." already has a dot and is passed
            // through, where Version rejects its empty second part.
            if (trimmed.IndexOf('.') < 0)
            {
                trimmed += ".0";
            }
            return new Version(trimmed);
        }
    }
}
