/*
 * Drives the main window's context menus and the template data lookups behind them. A right
 * mouse-up on the device list or on a tree posts one of the ShowMenu events through BeginInvoke
 * with the click's x and y. The matching handler then enables or disables menu items from the
 * navigation area's Tag, the item and selection counts of lvDeviceInfo and the clipboard, and
 * shows the menu at that point. GetNumbersForTemplates and UpdateTemplate read stored template
 * rows from TemplateManager.GetTemplates, fill a TemplateManager with them and run the template's
 * query against the data source named in the row. Almost every handler ends in an empty catch, so
 * a failure leaves the menu unshown or the data unchanged rather than surfacing an error.
 */
namespace DeviceManager.UI
{
    using DeviceManager.UI.modules;
    using Janus.Windows.EditControls;
    using Janus.Windows.UI;
    using Janus.Windows.UI.CommandBars;
    using Janus.Windows.UI.Tab;
    using Microsoft.Win32;
    using SMSEnums;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Media;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    public partial class DmMainFrame : Form
    {
        /// <summary>
        /// Finds the first stored template row whose Template column equals strTemplate exactly,
        /// copies its connection and query settings into a new TemplateManager held in
        /// ObjscheduleTemplateManager, and returns the numbers that the template produces. If no
        /// row matches, or GetTemplates returns no table or no rows, the result is the empty
        /// DataSet created below. The field is replaced before the search even starts, so after an
        /// unmatched call it holds a fresh manager with no settings.
        /// </summary>
        private DataSet GetNumbersForTemplates(string strTemplate, string strNetworkType)
        {
            DataSet templates = new DataSet();
            // Stays an empty DataSet unless a query below succeeds, so callers get an empty set
            // rather than null on a miss or on a failure that is caught.
            DataSet numbers = new DataSet();
            templates = TemplateManager.GetTemplates();
            this.ObjscheduleTemplateManager = new TemplateManager();
            if ((templates.Tables.Count > 0) && (templates.Tables[0].Rows.Count > 0))
            {
                for (int i = 0; i < templates.Tables[0].Rows.Count; i++)
                {
                    // The comparison is ordinal and case-sensitive, so "Weekly" does not match
                    // "weekly".
                    if (templates.Tables[0].Rows[i]["Template"].ToString() != strTemplate)
                    {
                        continue;
                    }
                    this.ObjscheduleTemplateManager.DataSource = templates.Tables[0].Rows[i]["DataSource"].ToString().Trim();
                    this.ObjscheduleTemplateManager.DataBase = templates.Tables[0].Rows[i]["DataBase"].ToString().Trim();
                    this.ObjscheduleTemplateManager.Server = templates.Tables[0].Rows[i]["Server"].ToString().Trim();
                    // The stored user id and password are kept encrypted in the template row and
                    // decrypted here through TemplatWizard.Security before being used to connect.
                    this.ObjscheduleTemplateManager.UserId = TemplatWizard.Security.Decrypt(templates.Tables[0].Rows[i]["UserId"].ToString().Trim());
                    if (templates.Tables[0].Rows[i]["SavePassword"].ToString().Trim() == "False")
                    {
                        this.ObjscheduleTemplateManager.Password = TemplatWizard.Security.Decrypt(templates.Tables[0].Rows[i]["Password"].ToString().Trim());
                    }
                    else
                    {
                        this.ObjscheduleTemplateManager.Password = TemplatWizard.Security.Decrypt(templates.Tables[0].Rows[i]["Password"].ToString().Trim());
                    }
                    this.ObjscheduleTemplateManager.Template = templates.Tables[0].Rows[i]["Template"].ToString();
                    this.ObjscheduleTemplateManager.Query = templates.Tables[0].Rows[i]["Query"].ToString();
                    this.ObjscheduleTemplateManager.PhoneField = templates.Tables[0].Rows[i]["PhoneNumberField"].ToString();
                    this.ObjscheduleTemplateManager.LastNameField = templates.Tables[0].Rows[i]["LastNameField"].ToString();
                    this.ObjscheduleTemplateManager.FirstNameField = templates.Tables[0].Rows[i]["FirstNameField"].ToString();
                    this.ObjscheduleTemplateManager.Message = templates.Tables[0].Rows[i]["Message"].ToString();
                    // Convert.ToBoolean reads the stored flag; this line sits outside any try, so
                    // a value it cannot convert ends the method with an exception.
                    this.ObjscheduleTemplateManager.SMSStatus = Convert.ToBoolean(templates.Tables[0].Rows[i]["SMSStatus"]);
                    this.ObjscheduleTemplateManager.StatusQuery = templates.Tables[0].Rows[i]["StatusQuery"].ToString();
                    this.ObjscheduleTemplateManager.Authentication = templates.Tables[0].Rows[i]["Authentication"].ToString();
                    this.ObjscheduleTemplateManager.BitmapPath = templates.Tables[0].Rows[i]["BitmapPath"].ToString();
                    // PickedUpQuery gets the StatusQuery text when the row has one and an empty
                    // string otherwise, including when reading the column fails.
                    try
                    {
                        if (templates.Tables[0].Rows[i]["StatusQuery"].ToString() != "")
                        {
                            this.ObjscheduleTemplateManager.PickedUpQuery = templates.Tables[0].Rows[i]["StatusQuery"].ToString();
                        }
                        else
                        {
                            this.ObjscheduleTemplateManager.PickedUpQuery = "";
                        }
                    }
                    catch (Exception)
                    {
                        this.ObjscheduleTemplateManager.PickedUpQuery = "";
                    }
                    // An empty network type means the numbers come from the template's own query;
                    // any other value hands the lookup to Templateutilities.GetNetworkNumbers with
                    // the phone field and the filled manager.
                    if (strNetworkType == "")
                    {
                        // The DataSource text picks the query method; a value not listed here
                        // matches no case, so numbers stays empty.
                        switch (this.ObjscheduleTemplateManager.DataSource)
                        {
                            case "Sql Server":
                                try
                                {
                                    // Sql Server templates choose between the
                                    // Windows-authenticated and the user-id-and-password query
                                    // from the Authentication column.
                                    if (this.ObjscheduleTemplateManager.Authentication == "Windows")
                                    {
                                        numbers = this.ObjscheduleTemplateManager.ExecuteOSSqlQuery();
                                    }
                                    else
                                    {
                                        numbers = this.ObjscheduleTemplateManager.ExecuteSqlQuery();
                                    }
                                }
                                catch (Exception)
                                {
                                }
                                break;
                            // The Oracle call is not wrapped in a try, so an exception from it
                            // reaches the caller, whereas failures in the other sources are caught
                            // and leave numbers empty.
                            case "Oracle":
                                numbers = this.ObjscheduleTemplateManager.ExecuteOracleQuery();
                                break;
                            case "MsAccess":
                                try
                                {
                                    numbers = this.ObjscheduleTemplateManager.ExecuteAccessQuery();
                                }
                                catch (Exception)
                                {
                                }
                                break;
                            case "MsExcel":
                                try
                                {
                                    numbers = this.ObjscheduleTemplateManager.ExecuteExcelQuery();
                                }
                                catch (Exception)
                                {
                                }
                                break;
                            case "Others":
                                try
                                {
                                    numbers = this.ObjscheduleTemplateManager.ExecuteODBCQuery();
                                }
                                catch (Exception)
                                {
                                }
                                break;
                        }
                    }
                    else
                    {
                        numbers = Templateutilities.GetNetworkNumbers(strNetworkType, this.ObjscheduleTemplateManager.PhoneField, this.ObjscheduleTemplateManager);
                    }
                    // Only the first matching row is used; later rows with the same template name
                    // are never read.
                    break;
                }
            }
            return numbers;
        }

        /// <summary>
        /// Reloads the query and authentication of the named template into the existing
        /// ObjTemplateManager, runs that query, and refreshes the template view with the resulting
        /// columns. The data source is not read from the row here, so ObjTemplateManager.DataSource
        /// must already be set by the caller.
        /// </summary>
        private void UpdateTemplate(string strTemplate)
        {
            DataSet templates = new DataSet();
            string query = "";
            string authentication = "";
            // Unlike GetNumbersForTemplates, the loop below indexes Tables[0] without checking the
            // table count, so GetTemplates must return at least one table.
            templates = TemplateManager.GetTemplates();
            // DsTemplates is refreshed from a second GetTemplates call so the form's copy of the
            // template list matches the data read here.
            this.DsTemplates = TemplateManager.GetTemplates();
            int i = 0;
            while (i < templates.Tables[0].Rows.Count)
            {
                if (templates.Tables[0].Rows[i]["Template"].ToString() == strTemplate)
                {
                    query = templates.Tables[0].Rows[i]["Query"].ToString();
                    authentication = templates.Tables[0].Rows[i]["Authentication"].ToString();
                    break;
                }
                i++;
            }
            // When no row matches, the manager still receives empty query and authentication
            // strings.
            this.ObjTemplateManager.Query = query;
            this.ObjTemplateManager.Authentication = authentication;
            switch (this.ObjTemplateManager.DataSource)
            {
                case "Sql Server":
                    try
                    {
                        // DsTemplateColumns is cleared before each query so a failed query leaves
                        // it empty rather than holding the previous template's columns.
                        this.DsTemplateColumns = new DataSet();
                        if (this.ObjTemplateManager.Authentication == "Windows")
                        {
                            this.DsTemplateColumns = this.ObjTemplateManager.ExecuteOSSqlQuery();
                        }
                        else
                        {
                            this.DsTemplateColumns = this.ObjTemplateManager.ExecuteSqlQuery();
                        }
                        // The view is updated only after DsTemplateColumns holds the new result;
                        // if the query throws, these calls are skipped and the catch leaves the
                        // view as it was.
                        this.ChangeColumnsForTemplateView();
                        this.ObjTemplateManager.ShowTemplates(this.DsTemplateColumns);
                        // Only the Sql Server path rebuilds the templates tree after showing the
                        // columns.
                        this.BuildTemplatesTree();
                    }
                    catch (Exception)
                    {
                    }
                    break;
                // For Oracle the columns are cleared and no query runs.
                case "Oracle":
                    this.DsTemplateColumns = new DataSet();
                    break;
                case "MsAccess":
                    try
                    {
                        this.DsTemplateColumns = new DataSet();
                        this.DsTemplateColumns = this.ObjTemplateManager.ExecuteAccessQuery();
                        this.ChangeColumnsForTemplateView();
                        this.ObjTemplateManager.ShowTemplates(this.DsTemplateColumns);
                    }
                    catch (Exception)
                    {
                    }
                    break;
                // A data source matching no case here, such as "Others", leaves DsTemplateColumns
                // untouched.
                case "MsExcel":
                    try
                    {
                        this.DsTemplateColumns = new DataSet();
                        this.DsTemplateColumns = this.ObjTemplateManager.ExecuteExcelQuery();
                        this.ChangeColumnsForTemplateView();
                        this.ObjTemplateManager.ShowTemplates(this.DsTemplateColumns);
                    }
                    catch (Exception)
                    {
                    }
                    break;
            }
        }

        private void uiCommandManager_CommandPopup(object sender, CommandEventArgs e)
        {
        }

        public void EnableEditMenuItems(TreeNode tnSelNode)
        {
        }

        private void OnIdle(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each event carries the x and y of a right-click; the MouseUp handlers below raise them
        /// through BeginInvoke, so the attached handler runs later on the UI thread after the mouse
        /// event returns.
        /// </summary>
        private  event ShowMenu OnShowTreeMenu;
        private  event ShowMenu OnShowListMenu;
        private  event ShowMenu OnShowTemplateMenu;
        private  event ShowMenu OnShowScheduleMenu;
       
        private void lvDeviceInfo_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // The mouse position, already relative to the list, is posted as it is. Any
                    // exception is swallowed, so a failed right-click shows no menu and raises no
                    // error.
                    Point point = new Point(e.X, e.Y);
                    ListViewItem itemAt = this.lvDeviceInfo.GetItemAt(e.X, e.Y);
                    // The result of GetItemAt is not used; the menu is posted whether or not an
                    // item lies under the pointer.
                    base.BeginInvoke(this.OnShowListMenu, new object[] { point.X, point.Y });
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Selects the group node under the click, sets the group menu items, loads that group's
        /// contacts into dsSelected and shows tvSelGroupMenu at the click point. It expects the
        /// first control of pnlTopGroups to be a TreeView; otherwise the cast throws and the catch
        /// ends the method without a menu.
        /// </summary>
        private void DmMainFrame_OnShowTreeMenu(int x, int y)
        {
            try
            {
                TreeView view = (TreeView)this.pnlTopGroups.Controls[0];
                TreeNode nodeAt = view.GetNodeAt(x, y);
                Point point = new Point(x, y);
                // A click on empty space gives a null node, so SelectedNode becomes null and the
                // Text read below throws; the catch then ends the method and no menu appears.
                view.SelectedNode = nodeAt;
                // The "All Groups" node cannot be renamed, deleted or used to add a root group;
                // its DirectAll item is enabled only when the list holds at least one item.
                if (view.SelectedNode.Text == "All Groups")
                {
                    this.mnuEditRenameGroup.Enabled = InheritableBoolean.False;
                    this.mnuEditDeleteGroup3.Enabled = InheritableBoolean.False;
                    this.mnuEditAddRootGroup.Enabled = InheritableBoolean.False;
                    if (this.lvDeviceInfo.Items.Count == 0)
                    {
                        this.DirectAll.Enabled = InheritableBoolean.False;
                    }
                    else
                    {
                        this.DirectAll.Enabled = InheritableBoolean.True;
                    }
                }
                else
                {
                    this.mnuEditRenameGroup.Enabled = InheritableBoolean.True;
                    this.mnuEditDeleteGroup3.Enabled = InheritableBoolean.True;
                    this.mnuEditAddRootGroup.Enabled = InheritableBoolean.True;
                    this.DirectAll.Enabled = InheritableBoolean.True;
                }
                // The node's Tag is converted to an int group id; a Tag of "5" loads the contacts
                // of group 5, while a Tag that is not numeric throws and no menu is shown.
                dsSelected = GroupManager.GetGroupContacts(Convert.ToInt32(view.SelectedNode.Tag));
                this.tvSelGroupMenu.Show(view, point.X, point.Y);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Template tree counterpart of the group menu: it selects the node under the click and
        /// shows tvtemplatemenu, but does nothing when the click hits no node.
        /// </summary>
        private void DmMainFrame_OnShowTemplateTreeMenu(int x, int y)
        {
            try
            {
                TreeView view = (TreeView)this.pnlTopGroups.Controls[0];
                TreeNode nodeAt = view.GetNodeAt(x, y);
                Point point = new Point(x, y);
                if (nodeAt != null)
                {
                    view.SelectedNode = nodeAt;
                    if (this.lvDeviceInfo.Items.Count == 0)
                    {
                        // mnuTemplateAll is enabled only when the list shows at least one item.
                        this.mnuTemplateAll.Enabled = InheritableBoolean.False;
                    }
                    else
                    {
                        this.mnuTemplateAll.Enabled = InheritableBoolean.True;
                    }
                    this.tvtemplatemenu.Show(view, point.X, point.Y);
                }
            }
            catch (Exception)
            {
            }
        }

        private void tvGeneral_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // Tree coordinates are posted unchanged, and the handler uses them against the
                    // same tree control.
                    base.BeginInvoke(this.OnShowTreeMenu, new object[] { e.X, e.Y });
                }
            }
            catch (Exception)
            {
            }
        }

        private void tvTemplate_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    base.BeginInvoke(this.OnShowTemplateMenu, new object[] { e.X, e.Y });
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The base layout runs between SuspendLayout and ResumeLayout(false); passing false keeps
        /// ResumeLayout from forcing another layout pass from inside this one.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            try
            {
                base.SuspendLayout();
                base.OnLayout(e);
                base.ResumeLayout(false);
            }
            catch (Exception)
            {
            }
        }

        private void DmMainFrame_TextChanged(object sender, EventArgs e)
        {
            // Every change of the window caption brings the mini log tab to the front of
            // tcMsgView.
            this.tcMsgView.SelectedTab = this.tabMiniLog;
        }

        /// <summary>
        /// On a new tree selection the find box is cleared, the properties panel header becomes the
        /// node text plus " --&gt; Contacts", the node text is kept in strGroupName and the list is
        /// refilled for that node.
        /// </summary>
        private void tvDevices_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.cmdFind.Control.Text = "";
            this.pnlProps.Text = e.Node.Text + " --> Contacts";
            this.strGroupName = e.Node.Text;
            this.entities.ShowDevices(e.Node);
        }

        public void ChangeTabs(TreeNode tnSelNode, bool bInActive)
        {
        }

        private void lvDeviceInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void mnuAddGroup_Click(object sender, EventArgs e)
        {
            DmFrmNewGroup form = new DmFrmNewGroup(this, false, true);
            // The contacts tree is rebuilt only when the dialog returns OK and the navigation area
            // is showing contacts; in other areas the tree is left as it is.
            if ((form.ShowDialog(this) == DialogResult.OK) && (this.officeNavBarAreaTree.Tag.ToString() == "Contacts"))
            {
                this.BuildContactsTree();
            }
        }

        private void mnuDelGroup_Click(object sender, EventArgs e)
        {
        }

        private void mnuSndSMS_Click(object sender, EventArgs e)
        {
            // The group SMS window is opened modelessly, so this handler returns at once.
            DmFrmSendGrpSMS mdiChild = new DmFrmSendGrpSMS(this);
            mdiChild.Show();
        }

        /// <summary>
        /// Sets the enabled state of the list context menu items for whichever navigation area is
        /// active and shows lvMnu at the click point. Each region below handles one value of
        /// officeNavBarAreaTree.Tag, so at most one region runs, and items a region does not set
        /// keep their previous state. Most regions use three cases: an empty list, a list with
        /// nothing selected, and a list with a selection.
        /// </summary>
        private void DmMainFrame_OnShowListMenu(int x, int y)
        {
            try
            {
                #region Enable or Disable Menu items for Devices List
                if (this.officeNavBarAreaTree.Tag.ToString() == "Contacts")
                {
                    if (this.lvDeviceInfo.Items.Count == 0)
                    {
                        this.mnuSendMessage.Enabled = InheritableBoolean.False;
                        this.LvEditContact.Enabled = InheritableBoolean.False;
                        this.LvDeleteContact.Enabled = InheritableBoolean.False;
                        this.mnuCopy.Enabled = InheritableBoolean.False;
                        this.mnuPaste.Enabled = InheritableBoolean.False;
                        this.mnuSelectAll.Enabled = InheritableBoolean.False;
                        this.contextMoveTo.Enabled = InheritableBoolean.False;
                    }
                    else if (this.lvDeviceInfo.SelectedItems.Count == 0)
                    {
                        this.mnuSendMessage.Enabled = InheritableBoolean.False;
                        this.LvEditContact.Enabled = InheritableBoolean.False;
                        this.LvDeleteContact.Enabled = InheritableBoolean.False;
                        this.mnuCopy.Enabled = InheritableBoolean.False;
                        this.mnuPaste.Enabled = InheritableBoolean.False;
                        // With items present but none selected, Select All is the only
                        // selection-based action offered.
                        this.mnuSelectAll.Enabled = InheritableBoolean.True;
                        this.contextMoveTo.Enabled = InheritableBoolean.False;
                    }
                    else
                    {
                        this.mnuSendMessage.Enabled = InheritableBoolean.True;
                        this.mnuPlaceCall.Enabled = InheritableBoolean.True;
                        this.LvAddContact.Enabled = InheritableBoolean.True;
                        // Editing needs exactly one selected contact; deleting, copying and moving
                        // accept any number.
                        if (this.lvDeviceInfo.SelectedItems.Count == 1)
                        {
                            this.LvEditContact.Enabled = InheritableBoolean.True;
                        }
                        else
                        {
                            this.LvEditContact.Enabled = InheritableBoolean.False;
                        }
                        this.LvDeleteContact.Enabled = InheritableBoolean.True;
                        this.mnuCopy.Enabled = InheritableBoolean.True;
                        this.mnuPaste.Enabled = InheritableBoolean.False;
                        // Select All is disabled once everything is selected: 5 of 5 selected
                        // disables it, 2 of 5 leaves it enabled.
                        if (this.lvDeviceInfo.Items.Count == this.lvDeviceInfo.SelectedItems.Count)
                        {
                            this.mnuSelectAll.Enabled = InheritableBoolean.False;
                        }
                        else
                        {
                            this.mnuSelectAll.Enabled = InheritableBoolean.True;
                        }
                        this.contextMoveTo.Enabled = InheritableBoolean.True;
                    }
                    // Adding a contact is always possible in the contacts area, whatever the list
                    // holds.
                    this.LvAddContact.Enabled = InheritableBoolean.True;
                    string clipboardText = "";
                    // Paste is decided last from the clipboard, overriding the paste states set
                    // above: it is enabled only when the clipboard holds text that is not blank
                    // after trimming.
                    IDataObject dataObject = Clipboard.GetDataObject();
                    if (dataObject != null && dataObject.GetDataPresent(DataFormats.Text))
                    {
                        clipboardText = dataObject.GetData(DataFormats.Text).ToString().Trim();
                    }
                    if (clipboardText != "")
                    {
                        this.mnuPaste.Enabled = InheritableBoolean.True;
                    }
                    else
                    {
                        this.mnuPaste.Enabled = InheritableBoolean.False;
                    }
                }
                #endregion

                #region Enable or Disable Menu items for Templates List
                // Templates cannot be added, edited, deleted, moved or pasted from this menu; only
                // send, copy and Select All depend on the list and selection.
                if (this.officeNavBarAreaTree.Tag.ToString() == "Templates")
                {
                    this.LvAddContact.Enabled = InheritableBoolean.False;
                    this.LvEditContact.Enabled = InheritableBoolean.False;
                    this.LvDeleteContact.Enabled = InheritableBoolean.False;
                    this.contextMoveTo.Enabled = InheritableBoolean.False;
                    this.mnuPaste.Enabled = InheritableBoolean.False;
                    if (this.lvDeviceInfo.Items.Count == 0)
                    {
                        this.mnuSendMessage.Enabled = InheritableBoolean.False;
                        this.mnuCopy.Enabled = InheritableBoolean.False;
                        this.mnuSelectAll.Enabled = InheritableBoolean.False;
                    }
                    else if (this.lvDeviceInfo.SelectedItems.Count == 0)
                    {
                        this.mnuSendMessage.Enabled = InheritableBoolean.False;
                        this.mnuCopy.Enabled = InheritableBoolean.False;
                        this.mnuSelectAll.Enabled = InheritableBoolean.True;
                    }
                    else
                    {
                        this.mnuSendMessage.Enabled = InheritableBoolean.True;
                        this.mnuCopy.Enabled = InheritableBoolean.True;
                        if (this.lvDeviceInfo.Items.Count == this.lvDeviceInfo.SelectedItems.Count)
                        {
                            this.mnuSelectAll.Enabled = InheritableBoolean.False;
                        }
                        else
                        {
                            this.mnuSelectAll.Enabled = InheritableBoolean.True;
                        }
                    }
                }
                #endregion

                #region Enable or Disable Menu items for Schedules List
                // For schedules, sending, adding, pasting, Select All and moving are always off;
                // edit, delete and copy need at least one selected row.
                if (this.officeNavBarAreaTree.Tag.ToString() == "Schedules")
                {
                    this.mnuSendMessage.Enabled = InheritableBoolean.False;
                    this.LvAddContact.Enabled = InheritableBoolean.False;
                    this.mnuPaste.Enabled = InheritableBoolean.False;
                    this.mnuSelectAll.Enabled = InheritableBoolean.False;
                    this.contextMoveTo.Enabled = InheritableBoolean.False;
                    if (this.lvDeviceInfo.Items.Count == 0)
                    {
                        this.LvEditContact.Enabled = InheritableBoolean.False;
                        this.LvDeleteContact.Enabled = InheritableBoolean.False;
                        this.mnuCopy.Enabled = InheritableBoolean.False;
                    }
                    else if (this.lvDeviceInfo.SelectedItems.Count == 0)
                    {
                        this.LvEditContact.Enabled = InheritableBoolean.False;
                        this.LvDeleteContact.Enabled = InheritableBoolean.False;
                        this.mnuCopy.Enabled = InheritableBoolean.False;
                    }
                    else
                    {
                        this.LvEditContact.Enabled = InheritableBoolean.True;
                        this.LvDeleteContact.Enabled = InheritableBoolean.True;
                        this.mnuCopy.Enabled = InheritableBoolean.True;
                    }
                }
                #endregion

                #region Enable or Disable Menu items for Sent Inbox List
                if (this.officeNavBarAreaTree.Tag.ToString() == "SmsMessages")
                {
                    // The label text is looked up by key, and when the selected tree node shows
                    // that label the whole list menu is switched off except placing a call.
                    string strLabel = DmFlash.Rm.GetString("CodeNo:Txt241");
                    // The selected node of the first pnlTopGroups control is read without a null
                    // check, so with no selected node the comparison throws and the catch ends the
                    // method before the menu is shown.
                    TreeView view = (TreeView)this.pnlTopGroups.Controls[0];
                    if (view.SelectedNode.Text == strLabel)
                    {
                        this.LvAddContact.Enabled = InheritableBoolean.False;
                        this.LvEditContact.Enabled = InheritableBoolean.False;
                        this.mnuPaste.Enabled = InheritableBoolean.False;
                        this.contextMoveTo.Enabled = InheritableBoolean.False;
                        this.mnuSendMessage.Enabled = InheritableBoolean.False;
                        this.LvDeleteContact.Enabled = InheritableBoolean.False;
                        this.mnuCopy.Enabled = InheritableBoolean.False;
                        this.mnuSelectAll.Enabled = InheritableBoolean.False;
                        this.mnuPlaceCall.Enabled = InheritableBoolean.True;
                        // This branch also disables the main mnuToolSendSMS item, which lies
                        // outside the list menu.
                        this.mnuToolSendSMS.Enabled = InheritableBoolean.False;
                    }
                    else
                    {
                        this.LvAddContact.Enabled = InheritableBoolean.False;
                        this.LvEditContact.Enabled = InheritableBoolean.False;
                        this.mnuPaste.Enabled = InheritableBoolean.False;
                        this.contextMoveTo.Enabled = InheritableBoolean.False;
                        if (this.lvDeviceInfo.Items.Count == 0)
                        {
                            this.mnuSendMessage.Enabled = InheritableBoolean.False;
                            this.LvDeleteContact.Enabled = InheritableBoolean.False;
                            this.mnuCopy.Enabled = InheritableBoolean.False;
                            this.mnuSelectAll.Enabled = InheritableBoolean.False;
                        }
                        else if (this.lvDeviceInfo.SelectedItems.Count == 0)
                        {
                            this.mnuSendMessage.Enabled = InheritableBoolean.False;
                            this.LvDeleteContact.Enabled = InheritableBoolean.False;
                            this.mnuCopy.Enabled = InheritableBoolean.False;
                            this.mnuSelectAll.Enabled = InheritableBoolean.True;
                        }
                        else
                        {
                            // Sending from a message list is allowed only with exactly one message
                            // selected.
                            if (this.lvDeviceInfo.SelectedItems.Count == 1)
                            {
                                this.mnuSendMessage.Enabled = InheritableBoolean.True;
                            }
                            else
                            {
                                this.mnuSendMessage.Enabled = InheritableBoolean.False;
                            }
                            this.LvDeleteContact.Enabled = InheritableBoolean.True;
                            this.mnuCopy.Enabled = InheritableBoolean.True;
                            if (this.lvDeviceInfo.Items.Count == this.lvDeviceInfo.SelectedItems.Count)
                            {
                                this.mnuSelectAll.Enabled = InheritableBoolean.False;
                            }
                            else
                            {
                                this.mnuSelectAll.Enabled = InheritableBoolean.True;
                            }
                        }
                    } 
                }
                #endregion

                #region Enable or Disable Menu Items for specific Circumstances
                // This check comes after all regions, so when SendingOption is not true it turns
                // off Place Call even where a region above enabled it.
                if (SendingOption != true)
                {
                    this.mnuPlaceCall.Enabled = InheritableBoolean.False;
                }
                #endregion

                // x and y are relative to lvDeviceInfo, matching the coordinates posted by
                // lvDeviceInfo_MouseUp.
                this.lvMnu.Show(this.lvDeviceInfo, x, y);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Opens the new contact dialog modally, then sets the toolbar's Select All, Send SMS,
        /// Export and Schedule items from the list's item count, whatever the dialog returned.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            DmFrmNewPhoneBook mdiChild = new DmFrmNewPhoneBook(this);
            mdiChild.ShowDialog();
            if (this.lvDeviceInfo.Items.Count == 0)
            {
                this.mnuSelectAll2.Enabled = InheritableBoolean.False;
                this.mnuToolSendSMS.Enabled = InheritableBoolean.False;
                this.mnuFileExport.Enabled = InheritableBoolean.False;
                this.mnuSMSSchedule.Enabled = InheritableBoolean.False;
            }
            else
            {
                this.mnuSelectAll2.Enabled = InheritableBoolean.True;
                this.mnuToolSendSMS.Enabled = InheritableBoolean.True;
                this.mnuFileExport.Enabled = InheritableBoolean.True;
                this.mnuSMSSchedule.Enabled = InheritableBoolean.False;
            }
        }

        private void AddPhoneBook(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Edits the first selected contact and, when the dialog returns OK, refreshes the list and
        /// dsSelected before updating the toolbar items from the new item count. With nothing
        /// selected, it only shows a message looked up from resource keys.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (this.lvDeviceInfo.SelectedItems.Count == 0)
            {
                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:321"), DmFlash.Rm.GetString("CodeNo:321a"));
            }
            else
            {
                // SubItems[0] of a ListViewItem is the item's own text, so the editor is opened
                // with the first selected row's first column; other selected rows are ignored.
                DmFrmNewPhoneBook mdiChild = new DmFrmNewPhoneBook(this, this.lvDeviceInfo.SelectedItems[0].SubItems[0].Text);
                if (mdiChild.ShowDialog() == DialogResult.OK)
                {
                    // After the edit the list is refilled for the selected group, or for the first
                    // root node when no group is selected, and dsSelected is reloaded to match
                    // that choice.
                    if (((TreeView)this.pnlTopGroups.Controls[0]).SelectedNode != null)
                    {
                        this.entities.ShowDevices(((TreeView)this.pnlTopGroups.Controls[0]).SelectedNode);
                        dsSelected = GroupManager.GetGroupContacts(Convert.ToInt32(((TreeView)this.pnlTopGroups.Controls[0]).SelectedNode.Tag));
                    }
                    else
                    {
                        this.entities.ShowDevices(((TreeView)this.pnlTopGroups.Controls[0]).Nodes[0]);
                        dsSelected = GroupManager.GetALLGroupsContacts();
                    }
                    // The toolbar states follow the refreshed list, so an edit that empties the
                    // shown group disables Select All, Send SMS, Export and Schedule.
                    if (this.lvDeviceInfo.Items.Count == 0)
                    {
                        this.mnuSelectAll2.Enabled = InheritableBoolean.False;
                        this.mnuToolSendSMS.Enabled = InheritableBoolean.False;
                        this.mnuFileExport.Enabled = InheritableBoolean.False;
                        this.mnuSMSSchedule.Enabled = InheritableBoolean.False;
                    }
                    else
                    {
                        this.mnuSelectAll2.Enabled = InheritableBoolean.True;
                        this.mnuToolSendSMS.Enabled = InheritableBoolean.True;
                        this.mnuFileExport.Enabled = InheritableBoolean.True;
                        this.mnuSMSSchedule.Enabled = InheritableBoolean.True;
                    }
                }
            }
        }
    }
}
