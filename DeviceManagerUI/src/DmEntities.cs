/*
 * Fills the main form's shared list view, lvDeviceInfo, from query results: contact status rows,
 * inbox messages, schedules and phone book entries. Each filler clears the list first and then
 * adds one item per row, or per row that passes a filter, so the method called last decides what
 * the list shows. All form access goes through the DmMainFrame given to the constructor.
 * ShowDevices(TreeNode) runs the phone book query for a tree node and hands the rows to
 * AddListViewItems. DeleteGroup removes a group and its contacts through GroupManager.
 */
namespace DeviceManager.UI
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using DeviceManager.UI.modules;

    public class DmEntities
    {

        /// <summary>
        /// Form whose lvDeviceInfo and pnlProps controls are filled; it is set only by the
        /// constructor that takes a DmMainFrame.
        /// </summary>
        private DmMainFrame frmMain;
        /// <summary>
        /// Number of rows marked "No" in column 5 during the last AddInboxListViewItems1 call; it
        /// is reset to 0 at the start of each call, so it is 0 when the DataSet has no tables.
        /// </summary>
        public int InboxCounter = 0;


        /// <summary>
        /// The form reference is stored here for every filler, which all dereference it.
        /// </summary>
        public DmEntities(DmMainFrame mainFrm)
        {
            this.frmMain = mainFrm;
        }

        /// <summary>
        /// frmMain stays null with this constructor, so the fillers and ShowDevices need the other
        /// one.
        /// </summary>
        public DmEntities()
        {
        }

        public void RemoveDevices(TreeNode tnNode, int nSupport)
        {
        }

        public void ShowDevices(int nIndex)
        {
        }

        public void AddStatusListViewItems(DataSet dsStatus, string titleMessage)
        {
            try
            {
                // Clearing first makes the list show only this DataSet; an exception mid-loop
                // leaves the items added before it, because each item is added one at a time.
                this.frmMain.lvDeviceInfo.Items.Clear();
                for (int i = 0; i < dsStatus.Tables[0].Rows.Count; i++)
                {
                    // The row must have FirstName, LastName, Mobileno, Time and Status columns;
                    // these five values become the item text and four subitems, in that order.
                    ListViewItem item = new ListViewItem(dsStatus.Tables[0].Rows[i]["FirstName"].ToString());
                    item.SubItems.Add(dsStatus.Tables[0].Rows[i]["LastName"].ToString());
                    item.SubItems.Add(dsStatus.Tables[0].Rows[i]["Mobileno"].ToString());
                    item.SubItems.Add(dsStatus.Tables[0].Rows[i]["Time"].ToString());
                    item.SubItems.Add(dsStatus.Tables[0].Rows[i]["Status"].ToString());

                    this.frmMain.lvDeviceInfo.Items.Add(item);
                }
                // The count is read after the loop, so it equals the rows added; for example, a
                // title of "Sent: " with three rows gives "Sent: 3".
                this.frmMain.pnlProps.Text = titleMessage + this.frmMain.lvDeviceInfo.Items.Count;

            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Same fill as the titled overload, but the panel text is left unchanged.
        /// </summary>
        public void AddStatusListViewItems(DataSet dsStatus)
        {
            try
            {
                this.frmMain.lvDeviceInfo.Items.Clear();
                for (int i = 0; i < dsStatus.Tables[0].Rows.Count; i++)
                {
                    ListViewItem item = new ListViewItem(dsStatus.Tables[0].Rows[i]["FirstName"].ToString());
                    item.SubItems.Add(dsStatus.Tables[0].Rows[i]["LastName"].ToString());
                    item.SubItems.Add(dsStatus.Tables[0].Rows[i]["Mobileno"].ToString());
                    item.SubItems.Add(dsStatus.Tables[0].Rows[i]["Time"].ToString());
                    item.SubItems.Add(dsStatus.Tables[0].Rows[i]["Status"].ToString());

                    this.frmMain.lvDeviceInfo.Items.Add(item);
                }
            }
            catch (Exception exc)
            {
            }
        }

        public void AddInboxListViewItems(DataSet dsStatus)
        {
            try
            {
                this.frmMain.lvDeviceInfo.Items.Clear();

                DateTime dtUniCode;
                int iCount = dsStatus.Tables[0].Rows.Count;
                DataTable dtInbox = dsStatus.Tables[0];
                DataRow drInbox;
                // The items are built into an array sized to the row count and added in one
                // AddRange call at the end, so the list changes once.
                ListViewItem[] ss = new ListViewItem[iCount];
                for (int i = 0; i < iCount; i++)
                {
                    drInbox = dtInbox.Rows[i];
                    ss[i] =
                        new ListViewItem(new string[]
                                           {drInbox[0].ToString() },-1
                        );
                    // Column 2 must hold a DateTime. A DBNull or other type throws
                    // InvalidCastException before AddRange, so the list is left empty after the
                    // Clear.
                    dtUniCode = (DateTime)drInbox[2];
                    ss[i].SubItems.AddRange(new string[] { 
                                             drInbox[1].ToString(),
                    string.Format("{0:yyyy/MM/dd hh:mm:ss tt}",   dtUniCode),
                    drInbox[3].ToString()
}
                    );

                }
                this.frmMain.lvDeviceInfo.Items.AddRange(ss);

            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Inbox fill that shows columns 1 to 4 and colours each item by column 5, counting the
        /// unread rows in InboxCounter.
        /// </summary>
        public void AddInboxListViewItems1(DataSet dsStatus)
        {
            try
            {
                InboxCounter = 0;
                this.frmMain.lvDeviceInfo.Items.Clear();

                // A DataSet with no tables leaves the list cleared and InboxCounter at 0 instead
                // of failing on Tables[0].
                if (dsStatus.Tables.Count > 0)
                {
                    int iCount = dsStatus.Tables[0].Rows.Count;
                    DataTable dtInbox = dsStatus.Tables[0];
                    DataRow drInbox;
                    ListViewItem[] ss = new ListViewItem[iCount];
                    for (int i = 0; i < iCount; i++)
                    {
                        drInbox = dtInbox.Rows[i];
                        ss[i] = new ListViewItem(drInbox[1].ToString());
                        ss[i].SubItems.AddRange(
                                 new string[] {
                            drInbox[2].ToString(),
                                    drInbox[3].ToString(),
                            drInbox[4].ToString()
                    });

                        // The comparison is exact and case-sensitive: only the text "No" gives
                        // blue and a count; anything else, including an empty value, gives black.
                        if (drInbox[5].ToString() == "No")
                        {
                            ss[i].ForeColor = Color.Blue;
                            this.InboxCounter++;
                        }
                        else
                        {
                            ss[i].ForeColor = System.Drawing.Color.Black;
                        }
                    }
                    this.frmMain.lvDeviceInfo.Items.AddRange(ss);
                }
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// DataTable variant of the status fill, with the same five columns and no panel title.
        /// </summary>
        public void AddStatusListViewItems(DataTable dtStatus)
        {
            try
            {
                this.frmMain.lvDeviceInfo.Items.Clear();
                for (int i = 0; i < dtStatus.Rows.Count; i++)
                {
                    ListViewItem item = new ListViewItem(dtStatus.Rows[i]["FirstName"].ToString());
                    item.SubItems.Add(dtStatus.Rows[i]["LastName"].ToString());
                    item.SubItems.Add(dtStatus.Rows[i]["Mobileno"].ToString());
                    item.SubItems.Add(dtStatus.Rows[i]["Time"].ToString());
                    item.SubItems.Add(dtStatus.Rows[i]["Status"].ToString());

                    this.frmMain.lvDeviceInfo.Items.Add(item);
                }
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Shows at most one schedule: the first row whose ScheduleName equals the argument
        /// exactly. The break at the end skips any later rows with the same name.
        /// </summary>
        public void AddScheduleListViewItems(DataSet dsStatus, string ScheduleName)
        {
            try
            {
                this.frmMain.lvDeviceInfo.Items.Clear();
                int nCount = dsStatus.Tables[0].Rows.Count;
                for (int i = 0; i < nCount; i++)
                {
                    if (dsStatus.Tables[0].Rows[i]["ScheduleName"].ToString() == ScheduleName)
                    {
                        ListViewItem item = new ListViewItem(dsStatus.Tables[0].Rows[i]["ScheduleName"].ToString());
                        item.SubItems.Add(dsStatus.Tables[0].Rows[i]["ScheduleType"].ToString());

                        // For "Contacts" rows, TemplateName holds a group id. It is converted to
                        // int and looked up, and the first returned GroupName is shown, or an
                        // empty string if there is none. A non-numeric id throws FormatException
                        // and ends the fill.
                        if (dsStatus.Tables[0].Rows[i]["Type"].ToString() == "Contacts")
                        {
                            DataSet dsGroup = GroupManager.GetGroupNames(Convert.ToInt32(dsStatus.Tables[0].Rows[i]["TemplateName"]));
                            item.SubItems.Add(dsGroup.Tables[0].Rows.Count > 0 ? dsGroup.Tables[0].Rows[0]["GroupName"].ToString() : string.Empty);
                        }
                        else
                        {
                            item.SubItems.Add(dsStatus.Tables[0].Rows[i]["TemplateName"].ToString());
                        }

                        item.SubItems.Add(dsStatus.Tables[0].Rows[i]["StartTime"].ToString());
                        item.SubItems.Add(dsStatus.Tables[0].Rows[i]["NextInvokeTime"].ToString());
                        item.SubItems.Add(dsStatus.Tables[0].Rows[i]["Interval"].ToString());
                        item.SubItems.Add(dsStatus.Tables[0].Rows[i]["RunOnlyOn"].ToString());
                        item.SubItems.Add(dsStatus.Tables[0].Rows[i]["RunFromTime"].ToString());
                        item.SubItems.Add(dsStatus.Tables[0].Rows[i]["RunToTime"].ToString());
                        item.SubItems.Add(dsStatus.Tables[0].Rows[i]["Network"].ToString());

                        this.frmMain.lvDeviceInfo.Items.Add(item);
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Lists every schedule row with the same eleven columns as the single-schedule overload,
        /// subject to the SendingOption filter below.
        /// </summary>
        public void AddScheduleListViewItems(DataSet dsStatus)
        {
            try
            {
                this.frmMain.lvDeviceInfo.Items.Clear();
                int nCount = dsStatus.Tables[0].Rows.Count;
                for (int i = 0; i < nCount; i++)
                {
                    ListViewItem item = new ListViewItem(dsStatus.Tables[0].Rows[i]["ScheduleName"].ToString());
                    item.SubItems.Add(dsStatus.Tables[0].Rows[i]["ScheduleType"].ToString());

                    if (dsStatus.Tables[0].Rows[i]["Type"].ToString() == "Contacts")
                    {
                        DataSet dsGroup = GroupManager.GetGroupNames(Convert.ToInt32(dsStatus.Tables[0].Rows[i]["TemplateName"]));
                        item.SubItems.Add(dsGroup.Tables[0].Rows.Count > 0 ? dsGroup.Tables[0].Rows[0]["GroupName"].ToString() : string.Empty);
                    }
                    else
                    {
                        item.SubItems.Add(dsStatus.Tables[0].Rows[i]["TemplateName"].ToString());
                    }

                    item.SubItems.Add(dsStatus.Tables[0].Rows[i]["StartTime"].ToString());
                    item.SubItems.Add(dsStatus.Tables[0].Rows[i]["NextInvokeTime"].ToString());
                    item.SubItems.Add(dsStatus.Tables[0].Rows[i]["Interval"].ToString());
                    item.SubItems.Add(dsStatus.Tables[0].Rows[i]["RunOnlyOn"].ToString());
                    item.SubItems.Add(dsStatus.Tables[0].Rows[i]["RunFromTime"].ToString());
                    item.SubItems.Add(dsStatus.Tables[0].Rows[i]["RunToTime"].ToString());
                    item.SubItems.Add(dsStatus.Tables[0].Rows[i]["Network"].ToString());

                    // When the static SendingOption flag is false, a row is skipped if its Message
                    // contains "<%Picture%>" or its UniCodeOption reads "True". The item is still
                    // built but never added.
                    if (DmMainFrame.SendingOption)
                    {
                        this.frmMain.lvDeviceInfo.Items.Add(item);
                    }
                    else
                    {
                        if (dsStatus.Tables[0].Rows[i]["Message"].ToString().IndexOf("<%Picture%>") < 0 &&
                                            !(dsStatus.Tables[0].Rows[i]["UniCodeOption"].ToString() == "True"))
                            this.frmMain.lvDeviceInfo.Items.Add(item);
                    }
                }
            }
            catch (Exception exc)
            {
            }
        }


        /// <summary>
        /// Phone book fill. The item shows column 0, then columns 2, 3, 6, 7, 8, 9, 10, 12, 5 and
        /// 11, then the first space-separated part of column 4. Column 1 is not shown, and each row
        /// needs at least 13 columns.
        /// </summary>
        public void AddListViewItems(DataSet dsPhoneNos)
        {
            try
            {
                this.frmMain.lvDeviceInfo.Items.Clear();

                int iCount = dsPhoneNos.Tables[0].Rows.Count;
                DataTable dtPhoneBook = dsPhoneNos.Tables[0];
                DataRow drPhoneBook;
                ListViewItem[] ss = new ListViewItem[iCount];
                for (int i = 0; i < iCount; i++)
                {
                    drPhoneBook = dtPhoneBook.Rows[i];

                    ss[i] = new ListViewItem(drPhoneBook[0].ToString());
                    // Split always returns at least one element, so tmpNos[0] exists; "555 123"
                    // gives "555", and an empty value gives "".
                    string[] tmpNos = drPhoneBook[4].ToString().Split(' ');
                    ss[i].SubItems.AddRange(new string[] {
                              drPhoneBook[2].ToString(),
                              drPhoneBook[3].ToString(),
                              drPhoneBook[6].ToString(),
                              drPhoneBook[7].ToString(),

                              drPhoneBook[8].ToString(),
                              drPhoneBook[9].ToString(),
                              drPhoneBook[10].ToString(),           

                              drPhoneBook[12].ToString(),  
          drPhoneBook[5].ToString(), 
 drPhoneBook[11].ToString(),
                 tmpNos[0].ToString()
                }
                          );
                }
                this.frmMain.lvDeviceInfo.Items.AddRange(ss);
            }
            catch (Exception exc)
            {
                // Unlike the other fillers, this one passes the exception on to the caller;
                // ShowDevices catches it, shows its message and returns -1.
                throw exc;
            }
        }

        /// <summary>
        /// Returns the number of phone book rows for the node, or -1 after showing a message box if
        /// the query or fill throws.
        /// </summary>
        public int ShowDevices(TreeNode tnSelNode)
        {
            string strQry = "";
            string tmpName = tnSelNode.Text;
            // The Tag conversion runs before the try, so a Tag that is not a number throws
            // straight to the caller instead of returning -1.
            int tmpIndex = Convert.ToInt32(tnSelNode.Tag);
            try
            {
                // A node whose text is exactly "All Groups" selects every contact regardless of
                // its Tag.
                if (tmpName == "All Groups")
                {
                    strQry = "select * from PhoneBook";
                }
                else
                {
                    // The group id comes from the node Tag; a Tag of 4 gives "select * from
                    // PhoneBook where GID in (4)".
                    strQry = "select * from PhoneBook where GID in (" + tmpIndex + ")";
                }
                DataSet dsTemp = DataManager.ExecuteQuery(strQry);
                // With zero rows the list is only cleared, so AddListViewItems runs only when
                // there is something to show; the return value is the row count in both cases.
                if (dsTemp.Tables[0].Rows.Count > 0)
                {
                    this.AddListViewItems(dsTemp);
                }
                else
                {
                    this.frmMain.lvDeviceInfo.Items.Clear();
                }
                return (dsTemp.Tables[0].Rows.Count);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return (-1);

            }

        }

        public void DeleteGroup(TreeView tvDelete)
        {
            try
            {
                // The group id is the selected node's Tag. The group is deleted before its
                // contacts, and if that first call throws, the contacts call is not reached. A
                // null SelectedNode throws inside the try, so nothing is deleted.
                GroupManager.DeleteGroup(Convert.ToInt32(tvDelete.SelectedNode.Tag.ToString()));
                GroupManager.DeleteGroupContacts(Convert.ToInt32(tvDelete.SelectedNode.Tag.ToString()));
            }
            catch (Exception exc)
            {

            }
        }

    }
}
