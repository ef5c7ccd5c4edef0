/*
 * Handles keyboard actions on the templates tree, deletes inbox items, and drives scheduled SMS
 * sending from a Schedules.xml file in the application's startup folder. StartSchedules first
 * calls SetSchedulesNextInvokeTime, which moves past-due NextInvokeTime values into the future and
 * writes the file back. It then rereads the file and registers one EventScheduler schedule per
 * row, each with ObjSchedule_OnTrigger as its handler. When a schedule fires,
 * ObjSchedule_OnTrigger rereads the file under a shared lock, finds the recipients from a group or
 * a template, fills an OutBox and hands it to a worker thread. Each schedule row names its own
 * culture, and the thread culture is switched to it before that row's dates are parsed, then set
 * back to the saved culture at the end.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.IO;
using System.Threading;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI;
using Janus.Windows.UI.Tab;
using GsmLink;
using EventScheduler;
using DeviceManager.UI.modules;
using DeviceManager.Controls;
using OfficeNavBar;
using eZSMSManager.Modules;
using DeviceManager.Modules;
using TemplatWizard;
using System.Web.Mail;

namespace DeviceManager.UI
{
    public partial class DmMainFrame : System.Windows.Forms.Form
    {
        /// <summary>
        /// Both branches act only while the navigation area's Tag is "Templates". Matching on the
        /// KeyData string means modifier combinations do not match, because their string includes
        /// the modifier names (for example "F2, Shift").
        /// </summary>
        private void tvTemplates_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData.ToString() == "F2" && this.officeNavBarAreaTree.Tag.ToString() == "Templates")
            {
                // Assumes the templates TreeView is the first control in pnlTopGroups; other
                // handlers here rely on the same layout for their own trees.
                TreeView tvTemplates = (TreeView)this.pnlTopGroups.Controls[0];
                if (tvTemplates.SelectedNode != null)
                {
                    string templateName = tvTemplates.SelectedNode.Text;
                    Template objTemplate = new Template(templateName);
                    // ShowDialog is modal, so UpdateTemplate and the tree rebuild run only after
                    // the dialog is closed.
                    objTemplate.ShowDialog(this);
                    UpdateTemplate(templateName);
                    // The whole tree is rebuilt from its source rather than the existing node
                    // being patched.
                    BuildTemplatesTree();
                    objTemplate = null;
                }
                else
                    System.Windows.Forms.MessageBox.Show(DmFlash.Rm.GetString("CodeNo:347"),
                        DmFlash.Rm.GetString("CodeNo:10a"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (e.KeyData.ToString() == "Delete" && this.officeNavBarAreaTree.Tag.ToString() == "Templates")
            {
                TreeView tvTemplates = (TreeView)this.pnlTopGroups.Controls[0];
                if (this.officeNavBarAreaTree.Tag.ToString() == "Templates")
                {
                    if (tvTemplates.SelectedNode != null)
                    {
                        // The node and its name are captured before the confirmation box, so the
                        // removal and the delete both use the selection as it was when the key was
                        // pressed.
                        TreeNode ndTemplate = null;
                        ndTemplate = tvTemplates.SelectedNode;
                        String strTemplateName = tvTemplates.SelectedNode.Text;
                        if (System.Windows.Forms.MessageBox.Show(DmFlash.Rm.GetString("CodeNo:348") +
                             tvTemplates.SelectedNode.Text + DmFlash.Rm.GetString("CodeNo:348a"),
                             DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.YesNo,
                             MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // The node is removed from the tree only when DeleteTemplate returns
                            // true; otherwise the tree stays as it was.
                            if (DeviceManager.UI.modules.TemplateManager.DeleteTemplate(strTemplateName))
                            {
                                tvTemplates.Nodes.Remove(ndTemplate);
                                // Removing the last template also clears the detail list and calls
                                // templatecontext.
                                if (tvTemplates.Nodes.Count == 0)
                                {
                                    lvDeviceInfo.Items.Clear();
                                    this.templatecontext();
                                }
                            }
                        }
                    }
                    else
                        System.Windows.Forms.MessageBox.Show(DmFlash.Rm.GetString("CodeNo:349"),
                            DmFlash.Rm.GetString("CodeNo:10a"),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                    System.Windows.Forms.MessageBox.Show(DmFlash.Rm.GetString("CodeNo:350"),
                        DmFlash.Rm.GetString("CodeNo:10a"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// After a Yes confirmation, deletes every selected list item from the inbox store, then
        /// reloads the list from the database. InboxCounter goes down by one for each deleted item
        /// whose ForeColor is not black. The tree node and pnlProps show "label (count)", or only
        /// the label once the count is zero. Any exception is shown in a message box.
        /// </summary>
        private void DeleteInboxItems()
        {
            DeviceManager.UI.modules.DBUtilities db = null;
            DataSet dsGetInbox = null;
            try
            {
                db = new DeviceManager.UI.modules.DBUtilities();
                dsGetInbox = new DataSet();
                // SelectedNode of this tree receives the caption text below, so a node must be
                // selected when this runs.
                TreeView tvInbox = (TreeView)this.pnlTopGroups.Controls[0];
                if (this.lvDeviceInfo.SelectedItems.Count > 0)
                {
                    int iCountSelectedItems;
                    if (System.Windows.Forms.MessageBox.Show(
                        DmFlash.Rm.GetString("CodeNo:351") + " " +
                        this.lvDeviceInfo.SelectedItems.Count + " " +
                        DmFlash.Rm.GetString("CodeNo:351a"),
                        DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // SelectedItems is read on each pass, and the list itself is cleared only
                        // after the loop, so the selection stays the same while the items are
                        // being deleted.
                        for (iCountSelectedItems = 0; iCountSelectedItems < this.lvDeviceInfo.SelectedItems.Count; iCountSelectedItems++)
                        {
                            // Only items not drawn in black lower the counter. For example,
                            // deleting three items of which two are non-black lowers InboxCounter
                            // by 2.
                            if (this.lvDeviceInfo.SelectedItems[iCountSelectedItems].ForeColor != Color.Black)
                            {
                                this.entities.InboxCounter--;
                                tvInbox.SelectedNode.Text = DmFlash.Rm.GetString("CodeNo:Txt234") +
                                    "  (" + this.entities.InboxCounter + ")";
                                this.pnlProps.Text = DmFlash.Rm.GetString("CodeNo:Txt234") +
                                     " (" + this.entities.InboxCounter + ")";
                            }
                            else
                                tvInbox.SelectedNode.Text = DmFlash.Rm.GetString("CodeNo:Txt234") +
                                    " (" + this.entities.InboxCounter + ")";
                            // This caption update sits outside the if/else and runs for every
                            // selected item.
                            this.pnlProps.Text = DmFlash.Rm.GetString("CodeNo:Txt234") +
                                     " (" + this.entities.InboxCounter + ")";
                            // The key for the database delete is the text of the item's third
                            // column (SubItems[2]).
                            db.DeleteFromInbox(this.lvDeviceInfo.SelectedItems[iCountSelectedItems].SubItems[2].Text.ToString());
                        }
                        db = null;
                        dsGetInbox = null;
                        // A new DBUtilities reads back the remaining inbox rows, and the list is
                        // rebuilt from them with AddInboxListViewItems1.
                        db = new DeviceManager.UI.modules.DBUtilities();
                        dsGetInbox = db.GetInboxItems();
                        this.lvDeviceInfo.Items.Clear();
                        this.entities.AddInboxListViewItems1(dsGetInbox);
                        this.pnlProps.Text = tvInbox.SelectedNode.Text;
                        // Sets the final captions from the counter: the bare label at zero,
                        // otherwise the label followed by the count in parentheses.
                        if (this.entities.InboxCounter == 0)
                        {
                            tvInbox.SelectedNode.Text = DmFlash.Rm.GetString("CodeNo:Txt234");
                            this.pnlProps.Text = DmFlash.Rm.GetString("CodeNo:Txt234");
                        }
                        else
                        {
                            tvInbox.SelectedNode.Text = DmFlash.Rm.GetString("CodeNo:Txt234") +
                                " (" + this.entities.InboxCounter + ")";
                            this.pnlProps.Text = DmFlash.Rm.GetString("CodeNo:Txt234") +
                                 " (" + this.entities.InboxCounter + ")";
                        }
                    }
                }
                else
                    System.Windows.Forms.MessageBox.Show(DmFlash.Rm.GetString("CodeNo:352"),
                        DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
            }
            catch (Exception ee)
            {
                System.Windows.Forms.MessageBox.Show(ee.Message);
            }
        }

        private void uiCommandBar2_CommandClick(object sender,
            Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            
        }

        private void pbRed_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Adds one node per row of the first table in Schedules.xml, using the ScheduleName column
        /// as the node text. The names are sorted with the default string comparer, which compares
        /// using the current culture. If the file is missing or has no tables, the tree is left
        /// unchanged. Read errors are shown in a message box.
        /// </summary>
        private void FillSchedules(TreeView tvSchedules)
        {
            DataSet dsSource = new DataSet();


            try
            {
                if (System.IO.File.Exists(Application.StartupPath
                 + @"\Schedules.xml"))
                {
                    dsSource.ReadXml(Application.StartupPath
                          + @"\Schedules.xml");
                    if (dsSource.Tables.Count > 0)
                    {
                        int MaxValue = Convert.ToInt32(dsSource.Tables[0].Rows.Count);
                        // The array is sized to the row count, so every slot is filled before
                        // Array.Sort runs.
                        string[] ArrToBeSorted = new string[MaxValue];

                        for (int i = 0; i < dsSource.Tables[0].Rows.Count; i++)
                        {



                            TreeNode nd = new TreeNode();
                            nd.Text = dsSource.Tables[0].Rows[i]["ScheduleName"].ToString();
                            nd.Tag = dsSource.Tables[0].Rows[i]["ScheduleName"].ToString();
                            ArrToBeSorted[i] = nd.Text.ToString();

                        }

                        Array.Sort(ArrToBeSorted);

                        foreach (String str in ArrToBeSorted)
                        {
                            // Nodes are added as plain text in sorted order after the loop, so the
                            // order of rows in the file does not affect the tree.
                            tvSchedules.Nodes.Add(str);
                        }

                    }
                }
            }
            catch (Exception ee)
            {
                System.Windows.Forms.MessageBox.Show(ee.Message);
            }

        }

        /// <summary>
        /// Selects the node under the click point before showing lvScheduleMenu, so the menu's
        /// commands work on that node. A click that lands on no node shows no menu. The stack trace
        /// of any exception is shown in a message box.
        /// </summary>
        private void DmMainFrame_OnShowScheduleMenu(int x, int y)
        {
            try
            {
                TreeView tvSchedules = (TreeView)this.pnlTopGroups.Controls[0];
                // GetNodeAt and the menu both take the mouse event's client coordinates.
                TreeNode nd = tvSchedules.GetNodeAt(x, y);
                Point pt = new Point(x, y);
                if (nd != null)
                {
                    tvSchedules.SelectedNode = nd;
                    // The menu opens at the click point, positioned relative to the tree.
                    this.lvScheduleMenu.Show(tvSchedules, pt.X, pt.Y);
                }
            }
            catch (Exception ee)
            {
                System.Windows.Forms.MessageBox.Show(ee.StackTrace);
            }
        }

        /// <summary>
        /// Only the right button opens the menu. BeginInvoke queues the call on the UI thread to
        /// run after this MouseUp handler returns. Any exception here is swallowed.
        /// </summary>
        private void tvSchedules_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // The coordinates are boxed into an object array that matches
                    // showScheduleMenu's (int, int) parameters.
                    this.BeginInvoke(this.showScheduleMenu, new object[2] { e.X, e.Y });
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Creates an SmsManagerDemo bound to the current device and runs its GetMessages on a new
        /// thread. The handlers are attached before Start, so none of the events raised during the
        /// run are missed. callcount makes each thread name distinct: the first call gives "ezSms
        /// Outbox0", the next "ezSms Outbox1". Exceptions thrown while setting up are shown in a
        /// message box.
        /// </summary>
        public void SendMessagesFromOutbox()
        {
            try
            {
                Thread smsProcess;
                SmsManagerDemo smsmngr = new SmsManagerDemo();
                smsmngr.Device = this.device;
                smsProcess = new Thread(new ThreadStart(smsmngr.GetMessages));
                smsProcess.Name = "ezSms Outbox" + callcount;
                callcount = callcount + 1;
                smsmngr.NotifyError += new NotifyErrorProcessDemo(ProcessError);
                // The anonymous delegate adapts the one-argument NotifyStatusProcessDemo signature
                // to SMSStatus, passing null as the second argument.
                smsmngr.NotifyProcess += new NotifyStatusProcessDemo(delegate(SmsManagerDemo s) { SMSStatus(s, null); });
                smsmngr.EventUpdateCredits += new UpdateCredits(smsmngr_EventUpdateCredits);
                // IsThreadStarted is set before the thread starts, so it is already true when
                // GetMessages begins.
                IsThreadStarted = true;
                smsProcess.Start();
            }
            catch (Exception ee)
            {
                System.Windows.Forms.MessageBox.Show(ee.Message);
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Registers a schedule for each row of Schedules.xml. The file is read, past-due times are
        /// moved forward and saved by SetSchedulesNextInvokeTime, and then the tables are cleared
        /// and the file is read again, so the schedules are built from the updated NextInvokeTime
        /// values. Columns are read by position: column 2 is the schedule name, which
        /// ObjSchedule_OnTrigger also matches on; column 4 is the type; column 6 is the start time.
        /// The column order in the file therefore matters.
        /// </summary>
        private void StartSchedules()
        {
            DataSet ds = null;

            try
            {
                ds = new DataSet();
                if (System.IO.File.Exists(Application.StartupPath
                     + "\\Schedules.xml"))
                {

                    ds.ReadXml(Application.StartupPath
                         + "\\Schedules.xml");
                    this.SetSchedulesNextInvokeTime(ds);
                    ds.Tables.Clear();
                    ds.ReadXml(Application.StartupPath
                         + "\\Schedules.xml");
                    string s = string.Empty;
                    // Saves the thread's culture name so it can be set back after the per-row
                    // culture switches below.
                    string currentmessagectr = System.Threading.Thread.CurrentThread.CurrentCulture.Name;
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            EventScheduler.Schedule sc = null;
                            for (int i = ds.Tables[0].Rows.Count, j = 0; j < i; j++)
                            {
                                #region Schedule Creation
                                // The "Cultuer" column name must match the file as written.
                                // Setting the row's culture before Convert.ToDateTime makes the
                                // stored date strings parse in the culture they were written in.
                                s = ds.Tables[0].Rows[j]["Cultuer"].ToString();
                                CultureInfo ci = new CultureInfo(s);
                                System.Threading.Thread.CurrentThread.CurrentCulture = ci;

                                // The type string is compared with the ScheduleType enum names.
                                // The checks are separate ifs, so at most one of them matches a
                                // given row. ONETIME rows whose time has already passed are
                                // skipped with continue and never registered.
                                if (ds.Tables[0].Rows[j][4].ToString() == ScheduleType.ONETIME.ToString())
                                {
                                    if (DateTime.Compare(Convert.ToDateTime(ds.Tables[0].Rows[j][6]), DateTime.Now) < 0)
                                        continue;

                                    sc = new EventScheduler.OneTimeSchedule(ds.Tables[0].Rows[j][2].ToString(),
                                        Convert.ToDateTime(ds.Tables[0].Rows[j][6]));
                                    sc.OnTrigger += new EventScheduler.Invoke(ObjSchedule_OnTrigger);
                                }
                                // An INTERVAL schedule takes the Interval value and only the
                                // time-of-day parts of RunFromTime and RunToTime, and it is
                                // limited to the weekdays listed in RunOnlyOn.
                                if (ds.Tables[0].Rows[j][4].ToString() == ScheduleType.INTERVAL.ToString())
                                {
                                    sc = new EventScheduler.IntervalSchedule(ds.Tables[0].Rows[j][2].ToString(),
                                       Convert.ToDateTime(ds.Tables[0].Rows[j][6]),
                                       Convert.ToInt32(ds.Tables[0].Rows[j]["Interval"]),
                                       Convert.ToDateTime(ds.Tables[0].Rows[j]["RunFromTime"]).TimeOfDay,
                                       Convert.ToDateTime(ds.Tables[0].Rows[j]["RunToTime"].ToString()).TimeOfDay);
                                    EventScheduler.SchedulerUtilities.SetScheduleWeekDays(ref sc, ds.Tables[0].Rows[j]["RunOnlyOn"].ToString());
                                    sc.OnTrigger += new EventScheduler.Invoke(ObjSchedule_OnTrigger);
                                }
                                // A DAILY schedule takes its start time and its RunOnlyOn
                                // weekdays, and it has no interval or time window.
                                if (ds.Tables[0].Rows[j][4].ToString() == ScheduleType.DAILY.ToString())
                                {
                                    sc = new EventScheduler.DailySchedule(ds.Tables[0].Rows[j][2].ToString(),
                                        Convert.ToDateTime(ds.Tables[0].Rows[j][6]));
                                    EventScheduler.SchedulerUtilities.SetScheduleWeekDays(ref sc, ds.Tables[0].Rows[j]["RunOnlyOn"].ToString());
                                    sc.OnTrigger += new EventScheduler.Invoke(ObjSchedule_OnTrigger);
                                }
                                if (ds.Tables[0].Rows[j][4].ToString() == ScheduleType.WEEKLY.ToString())
                                {
                                    sc = new EventScheduler.WeeklySchedule(ds.Tables[0].Rows[j][2].ToString(),
                                        Convert.ToDateTime(ds.Tables[0].Rows[j][6]));
                                    sc.OnTrigger += new EventScheduler.Invoke(ObjSchedule_OnTrigger);

                                }
                                if (ds.Tables[0].Rows[j][4].ToString() == ScheduleType.MONTHLY.ToString())
                                {
                                    sc = new EventScheduler.MonthlySchedule(ds.Tables[0].Rows[j][2].ToString(),
                                        Convert.ToDateTime(ds.Tables[0].Rows[j][6]));
                                    sc.OnTrigger += new EventScheduler.Invoke(ObjSchedule_OnTrigger);
                                }
                                string strVariablevalue = "";

                                // Each schedule is registered with an empty variable value.
                                EventScheduler.Scheduler.AddSchedule(sc, strVariablevalue);
                                #endregion
                            }
                        }
                    }
                    // The saved culture is set back only on this path, after all rows have been
                    // processed.
                    System.Globalization.CultureInfo ci1 = new CultureInfo(currentmessagectr);
                    System.Threading.Thread.CurrentThread.CurrentCulture = ci1;
                }
            }
            catch (Exception ee)
            {
                System.Windows.Forms.MessageBox.Show(ee.Message);
            }
        }

        /// <summary>
        /// For every row that is not ONETIME and whose NextInvokeTime has passed, computes the next
        /// future time according to the schedule type. The new value is stored as a string
        /// formatted in the row's culture, so a later Convert.ToDateTime in that same culture reads
        /// it back. ONETIME rows and rows with future times are left as they are. Whenever the
        /// first table has rows, the whole dataset is written back over Schedules.xml.
        /// </summary>
        private void SetSchedulesNextInvokeTime(DataSet DsTempSchedules)
        {
            try
            {
                DateTime NextInvoke = new DateTime();
                string[] arrWeekDays = new string[7];
                int DataRows = 0;

                String currentmessagectr = System.Threading.Thread.CurrentThread.CurrentCulture.Name;
                string strCulturevariables = String.Empty;
                string strDateTimeFormat = string.Empty;

                if (DsTempSchedules.Tables.Count > 0)
                {
                    if (DsTempSchedules.Tables[0].Rows.Count > 0)
                    {
                        DataRows = DsTempSchedules.Tables[0].Rows.Count;
                        for (int i = 0; i < DataRows; i++)
                        {
                            #region Update Schedules  Invoke Time
                            strCulturevariables = DsTempSchedules.Tables[0].Rows[i]["Cultuer"].ToString();
                            System.Globalization.CultureInfo ci = new CultureInfo(strCulturevariables);
                            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
                            strDateTimeFormat = DsTempSchedules.Tables[0].Rows[i]["DateTimeFormat"].ToString();
                            NextInvoke = Convert.ToDateTime(DsTempSchedules.Tables[0].Rows[i]["NextInvokeTime"]);
                            if (DateTime.Compare(NextInvoke, System.DateTime.Now) < 0
                                && !(DsTempSchedules.Tables[0].Rows[i]["ScheduleType"].ToString()
                                    == ScheduleType.ONETIME.ToString()))
                            {
                                // INTERVAL rows go through SetNextInvokeTime, which honours both
                                // the RunOnlyOn weekdays and the interval step.
                                if (DsTempSchedules.Tables[0].Rows[i]["ScheduleType"].ToString() ==
                                     ScheduleType.INTERVAL.ToString())
                                {
                                    string strWeekDays = DsTempSchedules.Tables[0].Rows[i]["RunOnlyOn"].ToString();
                                    int interval = Convert.ToInt32(DsTempSchedules.Tables[0].Rows[i]["Interval"].ToString());
                                    DateTime DtNextInvoke = DmMainFrame.SetNextInvokeTime(strWeekDays, interval,
                                        Convert.ToDateTime(DsTempSchedules.Tables[0].Rows[i]["NextInvokeTime"]));
                                    DsTempSchedules.Tables[0].Rows[i]["NextInvokeTime"] = DtNextInvoke.ToString();
                                }
                                else if (DsTempSchedules.Tables[0].Rows[i]["ScheduleType"].ToString()
                                    == ScheduleType.DAILY.ToString())
                                {
                                    // DAILY rows move forward in whole days to an allowed weekday,
                                    // keeping the same time of day.
                                    string strWeekDays = DsTempSchedules.Tables[0].Rows[i]["RunOnlyOn"].ToString();
                                    DateTime DtNextInvoke = DmMainFrame.SetDailyNextInvokeTime(strWeekDays,
                                        Convert.ToDateTime(DsTempSchedules.Tables[0].Rows[i]["NextInvokeTime"]));
                                    DsTempSchedules.Tables[0].Rows[i]["NextInvokeTime"] = DtNextInvoke.ToString();
                                }

                                else if (DsTempSchedules.Tables[0].Rows[i]["ScheduleType"].ToString() ==
                                    ScheduleType.WEEKLY.ToString())
                                {
                                    // WEEKLY rows add 7 days until the time is no longer in the
                                    // past. For example, a time 10 days ago goes to 3 days ago and
                                    // then to 4 days ahead, keeping the same weekday and hour.
                                    DateTime DateValues = Convert.ToDateTime(DsTempSchedules.Tables[0].Rows[i]["NextInvokeTime"].ToString());
                                    bool WeekEnd = false;
                                    while (!WeekEnd)
                                    {
                                        if (DateTime.Compare(DateValues, System.DateTime.Now) < 0)
                                        {
                                            DateValues = DateValues.AddDays(7);
                                        }
                                        else
                                        {
                                            WeekEnd = true;
                                        }
                                    }
                                    DsTempSchedules.Tables[0].Rows[i]
                                        ["NextInvokeTime"] = DateValues.ToString();
                                }

                                else if (DsTempSchedules.Tables[0].Rows[i]["ScheduleType"].ToString() ==
                                    ScheduleType.MONTHLY.ToString())
                                {
                                    // MONTHLY rows add one month at a time. AddMonths clamps the
                                    // day to the end of a shorter month, so the 31st of January
                                    // becomes the 28th or 29th of February, and later steps keep
                                    // that clamped day.
                                    DateTime DateValues = Convert.ToDateTime(DsTempSchedules.Tables[0].Rows[i]["NextInvokeTime"].ToString());
                                    bool month = false;
                                    while (!month)
                                    {
                                        if (DateTime.Compare(DateValues, System.DateTime.Now) < 0)
                                        {
                                            DateValues = DateValues.AddMonths(1);
                                        }
                                        else
                                        {
                                            month = true;
                                        }
                                    }
                                    DsTempSchedules.Tables[0].Rows[i]
                                        ["NextInvokeTime"] = DateValues.ToString();
                                }
                            }
                            #endregion
                        }
                        // Overwrites the file with every row, including rows that were not
                        // changed.
                        DsTempSchedules.WriteXml(Application.StartupPath
                             + "\\Schedules.xml");
                    }
                }
                System.Globalization.CultureInfo ci1 = new CultureInfo(currentmessagectr);
                System.Threading.Thread.CurrentThread.CurrentCulture = ci1;
            }
            catch (Exception ee)
            {
                System.Windows.Forms.MessageBox.Show(ee.Message);
            }
        }

        /// <summary>
        /// Moves DtNextInvoke forward until it lies strictly after the current time and falls on an
        /// allowed weekday. The current time is captured once, at entry. A weekday is allowed when
        /// the first two letters of its DayOfWeek name, which are always English (for example "Mo"
        /// or "Tu"), appear anywhere in strWeekDays. Disallowed days are skipped one day at a time,
        /// keeping the time of day. Past times on an allowed day move forward by interval / 60
        /// whole minutes, using integer division, so an interval of 300 gives steps of 5 minutes.
        /// </summary>
        public static DateTime SetNextInvokeTime(string strWeekDays,
            int interval, DateTime DtNextInvoke)
        {
            #region Update Schedule
            DateTime currenttime = DateTime.Now;
            bool validtime = false;
            String cm = currenttime.DayOfWeek.ToString();
            while (!validtime)
            {
                cm = DtNextInvoke.DayOfWeek.ToString();
                cm = cm.Substring(0, 2);
                int iValue = DateTime.Compare(DtNextInvoke, currenttime);
                int dc = strWeekDays.IndexOf(cm.Substring(0, 2));
                // Worked example: with "Mo" and "We" in strWeekDays, an interval of 900, a start
                // of Tuesday 10:00 and a current time of Wednesday 10:07, the loop first skips
                // Tuesday to reach Wednesday 10:00. That is allowed but past, so it steps 15
                // minutes to 10:15 and returns it.
                if (DateTime.Compare(DtNextInvoke, currenttime) <= 0
                    && (strWeekDays.IndexOf(cm.Substring(0, 2)) >= 0))
                {
                    // Inside this branch the time is never later than now, so the loop always
                    // takes the else and adds the step. A time exactly equal to now is also moved
                    // forward.
                    if (DateTime.Compare(DtNextInvoke, currenttime) > 0)
                    {
                        validtime = true;
                    }
                    else
                    {
                        DtNextInvoke = DtNextInvoke.AddMinutes(interval / 60);
                    }
                }
                else if (DateTime.Compare(DtNextInvoke, currenttime) >= 0
                   && (strWeekDays.IndexOf(cm.Substring(0, 2)) >= 0))
                {
                    validtime = true;
                }
                else
                {
                    DtNextInvoke = DtNextInvoke.AddDays(1);
                }
            }
            #endregion
            return DtNextInvoke;
        }

        /// <summary>
        /// Adds whole days, keeping the time of day, until the date is strictly after the current
        /// time and its two-letter English weekday prefix appears in strWeekDays. For example, with
        /// only "Mo" allowed, Friday 08:00 checked at Friday 09:00 moves through Saturday and
        /// Sunday and returns Monday 08:00.
        /// </summary>
        public static DateTime SetDailyNextInvokeTime(string strWeekDays, DateTime DtNextInvoke)
        {
            #region Update Schedule
            DateTime currenttime = DateTime.Now;
            bool validtime = false;
            String cm = currenttime.DayOfWeek.ToString();
            while (!validtime)
            {
                cm = DtNextInvoke.DayOfWeek.ToString();
                if (strWeekDays.IndexOf(cm.Substring(0, 2)) >= 0)
                {
                    if (DateTime.Compare(DtNextInvoke, currenttime) > 0)
                    {
                        validtime = true;
                    }
                    else
                    {
                        DtNextInvoke = DtNextInvoke.AddDays(1);
                    }
                }
                else
                {
                    DtNextInvoke = DtNextInvoke.AddDays(1);
                }
            }
            #endregion
            return DtNextInvoke;
        }

        /// <summary>
        /// Splits strWeekDays on commas and marks a day when an entry exactly equals that day's
        /// localized resource string. The match is case-sensitive and does not trim, so an entry
        /// with a leading space matches nothing. All seven days are then passed to SetWeekDay, so
        /// any day not listed is explicitly turned off on the schedule.
        /// </summary>
        public static void SetScheduleWeekDays(ref EventScheduler.Schedule sc, string strWeekDays)
        {
            #region Set Week Days
            string[] arrWeekDays = strWeekDays.Split(Convert.ToChar(","));
            bool Sunday = false;
            bool Monday = false;
            bool Tuesday = false;
            bool Wednesday = false;
            bool Thursday = false;
            bool Friday = false;
            bool Saturday = false;

            for (int i = 0; i < arrWeekDays.Length; i++)
            {
                if (arrWeekDays[i].ToString() == DmFlash.Rm.GetString("CodeNo:Txt338"))
                    Monday = true;
                if (arrWeekDays[i].ToString() == DmFlash.Rm.GetString("CodeNo:Txt339"))
                    Tuesday = true;
                if (arrWeekDays[i].ToString() == DmFlash.Rm.GetString("CodeNo:Txt340"))
                    Wednesday = true;
                if (arrWeekDays[i].ToString() == DmFlash.Rm.GetString("CodeNo:Txt341"))
                    Thursday = true;
                if (arrWeekDays[i].ToString() == DmFlash.Rm.GetString("CodeNo:Txt342"))
                    Friday = true;
                if (arrWeekDays[i].ToString() == DmFlash.Rm.GetString("CodeNo:Txt343"))
                    Saturday = true;
                if (arrWeekDays[i].ToString() == DmFlash.Rm.GetString("CodeNo:Txt344"))
                    Sunday = true;
            }

            sc.SetWeekDay(DayOfWeek.Sunday, Sunday);
            sc.SetWeekDay(DayOfWeek.Monday, Monday);
            sc.SetWeekDay(DayOfWeek.Tuesday, Tuesday);
            sc.SetWeekDay(DayOfWeek.Wednesday, Wednesday);
            sc.SetWeekDay(DayOfWeek.Thursday, Thursday);
            sc.SetWeekDay(DayOfWeek.Friday, Friday);
            sc.SetWeekDay(DayOfWeek.Saturday, Saturday);
            #endregion
        }

        private void officeNavBarAreaTree_Load(object sender, EventArgs e)
        {

        }

        private void pnlTopGroups_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Runs when a registered schedule fires. It holds RegUtil.schedulelockvariable, so it
        /// never overlaps with other code that locks the same object. It rereads Schedules.xml,
        /// loads the first row whose column 2 equals scheduleName, and finds the recipients. It
        /// then builds an OutBox, inserts it on a new thread and records a sent item. If no row
        /// matches, all the string fields stay empty.
        /// </summary>
        public void ObjSchedule_OnTrigger(string scheduleName)
        {
            lock (eZSMSManager.Modules.RegUtil.schedulelockvariable)
            {
                Thread thdr = null;
                DataSet dsSchedules = new DataSet();
                DataSet dSendersSchedule = new DataSet();
                string strType = string.Empty;
                string strTemplate = string.Empty;
                string strNetwork = string.Empty;
                string strCheckFlash = string.Empty;
                string strMessage = string.Empty;
                string strGreetExt = string.Empty;
                string strGreeting = string.Empty;
                string strSigExt = string.Empty;
                string strSignature = string.Empty;
                string strPhoneField = string.Empty;
                string strRecursion = string.Empty;
                bool blnIsUniCode = false;
                string strBitmapPath = string.Empty;
                string strGroupName = string.Empty;
                dsSchedules.ReadXml(Application.StartupPath
                         + @"\Schedules.xml");

                if (dsSchedules.Tables.Count > 0)
                {
                    if (dsSchedules.Tables[0].Rows.Count > 0)
                    {
                        for (int i = dsSchedules.Tables[0].Rows.Count,
                            j = 0; j < i; j++)
                        {
                            // The loop stops at the first matching row, so with duplicate names
                            // only the first row is used.
                            if (dsSchedules.Tables[0].Rows[j][2].ToString() == scheduleName)
                            {
                                strType = dsSchedules.Tables[0].Rows[j]["Type"].ToString();
                                strTemplate = dsSchedules.Tables[0].Rows[j]["TemplateName"].ToString();
                                strNetwork = dsSchedules.Tables[0].Rows[j]["Network"].ToString();
                                strCheckFlash = dsSchedules.Tables[0].Rows[j]["MessageType"].ToString();
                                strMessage = dsSchedules.Tables[0].Rows[j]["Message"].ToString();
                                strGreetExt = dsSchedules.Tables[0].Rows[j]["Greetings"].ToString();
                                strGreeting = dsSchedules.Tables[0].Rows[j]["GreetingsValue"].ToString();
                                strSigExt = dsSchedules.Tables[0].Rows[j]["Signature"].ToString();
                                strSignature = dsSchedules.Tables[0].Rows[j]["SignatureValue"].ToString();
                                strPhoneField = dsSchedules.Tables[0].Rows[j]["PhoneNumberField"].ToString();
                                strRecursion = dsSchedules.Tables[0].Rows[j]["Recursion"].ToString();
                                blnIsUniCode = Convert.ToBoolean(dsSchedules.Tables[0].Rows[j]["UniCodeOption"]);
                                strBitmapPath = dsSchedules.Tables[0].Rows[j]["BitmapPath"].ToString();
                                break;
                            }
                        }
                        // When the type equals this resource string, strTemplate holds a numeric
                        // group id. The trigger returns without sending if that group no longer
                        // exists.
                        if (strType == DmFlash.Rm.GetString("CodeNo:Txt236"))
                        {
                            if (GroupManager.IsGroupExists(Convert.ToInt32(strTemplate)))
                            {
                                dSendersSchedule = GroupManager.GetGroupNames(Convert.ToInt32(strTemplate));
                                // The group name comes from the first row returned for the id.
                                strGroupName = dSendersSchedule.Tables[0].Rows[0]["Groupname"].ToString();
                                // A Recursion value of exactly "True" selects GetAllGroupPhones;
                                // any other value selects GetGroupPhones.
                                if (strRecursion == "True")
                                {
                                    dsSchedules = GroupManager.GetAllGroupPhones(strGroupName, strNetwork,
                                    Convert.ToInt32(strTemplate));
                                }
                                else
                                {
                                    dsSchedules = GroupManager.GetGroupPhones(strGroupName, strNetwork,
                                        Convert.ToInt32(strTemplate));
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            // Otherwise strTemplate is a template name, and the numbers come from
                            // that template filtered by network. A missing template ends the
                            // trigger without sending.
                            if (this.IsTemplateNameExist(strTemplate))
                            {
                                dsSchedules = GetNumbersForTemplates(strTemplate, strNetwork);
                            }
                            else
                            {
                                return;
                            }
                        }
                        OutBox outbx = new OutBox();

                        // A picture message is sent only when SendingOption is on and the text
                        // contains the "<%Picture%>" marker. The bitmap must exist and pass
                        // device.IsValidBitmap; otherwise a status-bar message is shown and
                        // nothing is queued.
                        if (SendingOption == true && strMessage.IndexOf("<%Picture%>") >= 0)
                        {
                            if (System.IO.File.Exists(strBitmapPath))
                            {
                                if (device.IsValidBitmap(strBitmapPath))
                                {
                                    outbx.FilePath = strBitmapPath;
                                }
                                else
                                {
                                    this.statusBar.Text = DmFlash.Rm.GetString("CodeNo:Txt345");
                                    return;
                                }
                            }
                            else
                            {
                                this.statusBar.Text = DmFlash.Rm.GetString("CodeNo:Txt346");
                                return;
                            }
                        }

                        // dsSchedules now holds the recipient rows, replacing the schedule data
                        // read earlier.
                        outbx.DataSource = dsSchedules.Tables[0];
                        outbx.SMSMessage = strMessage;
                        // A Normal message is used only when MessageType equals this resource
                        // string; any other value, including empty, gives Flash.
                        if (strCheckFlash == DmFlash.Rm.GetString("CodeNo:Txt347"))
                        {
                            outbx.SMSMessageType = MessageType.Normal;
                        }
                        else
                        {
                            outbx.SMSMessageType = MessageType.Flash;
                        }
                        if (blnIsUniCode == true)
                        {
                            outbx.UniCodeSupport = true;
                        }
                        else
                        {
                            outbx.UniCodeSupport = false;
                        }
                        outbx.Templates = ObjscheduleTemplateManager;
                        outbx.Salutation = strGreeting;
                        outbx.From = strSignature;
                        outbx.PhoneNumberField = strPhoneField;
                        outbx.Signature = strSigExt;
                        outbx.ToField = strGreetExt;
                        outbx.Source = strType;
                        outbx.SMSStatus = statusquery;
                        outbx.FilePath = strBitmapPath;
                        // For "Contacts", the group name is looked up from the numeric id;
                        // otherwise strTemplate is used as the group name unchanged.
                        if (outbx.Source == "Contacts")
                        {
                            outbx.GroupName = GroupManager.GetInsertGroupName(Convert.ToInt32(strTemplate));
                        }
                        else
                        {
                            outbx.GroupName = strTemplate;
                        }
                        Random rd = new Random();
                        // Random.Next(10000) returns a value from 0 to 9999.
                        outbx.SentItemId = rd.Next(10000);
                        // InsertIntoOutBox runs on its own thread while this method goes straight
                        // on to record the sent item, so the two can run at the same time.
                        thdr = new Thread(new ThreadStart(outbx.InsertIntoOutBox));
                        thdr.Start();
                        CultureInfo ci = new CultureInfo("en-US");
                        DeviceManager.UI.modules.DBUtilities db = new DeviceManager.UI.modules.DBUtilities();
                        // The timestamp uses a 12-hour clock with an AM/PM designator, formatted
                        // under the current culture's separators. Under en-US, 15:05:09 becomes
                        // "03:05:09 PM".
                        db.InsertSentItems(outbx.From.ToString(), outbx.GroupName.ToString(), outbx.SMSMessage.ToString(), DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss tt"),outbx.SentItemId);
                    }
                }
            }
        }

    }
}
