/*
 * A Janus tab page that lists tree devices whose address or name contains a search text, with a
 * right-click menu to clear the list. The constructor only stores the main frame, so InitializeTab
 * must run before the list view, context menu or event handlers exist. FindIP, FindName and
 * FindIPAndName walk a TreeNode subtree recursively, parse each node's colon-separated Tag, and
 * pass matches to ShowPath or ShowLink. Those two add a row per address or fill in an existing
 * row. Find clears the list, returns on an empty search text, and then starts FindIP from a null
 * node.
 */
using Janus.Windows.UI.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI.Tab;
using System.ComponentModel;

namespace DeviceManager.UI.Messages
{
    public class DmTabMesFindEntities : UITabPage
    {
        #region Variables
        /// <summary>
        /// Owns the command manager so that it is tied to this container's lifetime.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private UICommandManager uiCommandManager;
        private UICommand mnuClear;
        private UIContextMenu uiContextMenu;
        private UICommand mnuClear1;

        /// <summary>
        /// Columns are IP address, name, path and links. ShowPath and ShowLink index SubItems 2 and
        /// 3 by that order.
        /// </summary>
        public DeviceManager.Controls.DmSortListView lvFind;
        private ColumnHeader colFindIP1;
        private ColumnHeader colFindName1;
        private ColumnHeader colFindPath1;
        private ColumnHeader colFindLink1;
        #endregion
        private DmMainFrame frmMain;
        public DmTabMesFindEntities(DmMainFrame frm)
        {
            this.frmMain = frm;
        }


        #region Methods

        /// <summary>
        /// Builds the command manager, context menu and list view, then subscribes the handlers.
        /// Each BeginInit below is matched by an EndInit so the Janus components apply their
        /// settings together.
        /// </summary>
        public void InitializeTab()
        {
            this.components = new System.ComponentModel.Container();
            this.uiCommandManager = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.mnuClear = new Janus.Windows.UI.CommandBars.UICommand("mnuClear");
            this.uiContextMenu = new Janus.Windows.UI.CommandBars.UIContextMenu();
            // A second command with the same key "mnuClear" goes into the context menu, so
            // clicking it reaches the "mnuClear" branch of uiCommandManager_CommandClick.
            this.mnuClear1 = new Janus.Windows.UI.CommandBars.UICommand("mnuClear");

            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager.EditContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiContextMenu)).BeginInit();

            // 
            // uiCommandManager
            // 
            this.uiCommandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuClear});
            // The command manager attaches to this tab page as its container.
            this.uiCommandManager.ContainerControl = this;
            this.uiCommandManager.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this.uiContextMenu});
            this.uiCommandManager.Id = new System.Guid("1249e8e4-66b1-478d-8132-1e475283ca58");
            // Both mnuClear and mnuClear1 carry key "mnuClear", so one handler serves them.
            this.uiCommandManager.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandManager_CommandClick);	
            // 
            // mnuClear
            // 
            this.mnuClear.Key = "mnuClear";
            this.mnuClear.Name = "mnuClear";
            this.mnuClear.Text = "Clear";
            // 
            // uiContextMenu
            // 
            this.uiContextMenu.CommandManager = this.uiCommandManager;
            this.uiContextMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuClear1});
            this.uiContextMenu.Key = "ContextMenu";
            // 
            // mnuClear1
            // 
            this.mnuClear1.Key = "mnuClear";
            this.mnuClear1.Name = "mnuClear1";

            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager.EditContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiContextMenu)).EndInit();

            #region Get Devices

            this.colFindIP1 = new System.Windows.Forms.ColumnHeader();
            this.colFindName1 = new System.Windows.Forms.ColumnHeader();
            this.colFindPath1 = new System.Windows.Forms.ColumnHeader();
            this.colFindLink1 = new System.Windows.Forms.ColumnHeader();
            // DmSortListView adds SearchString, SetHeaderImageList and SetComparerTypes, which are
            // used below.
            this.lvFind = new DeviceManager.Controls.DmSortListView();
            // 
            // lvFind
            // 
            this.lvFind.AllowDrop = false;
            this.lvFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lvFind.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvFind.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFindIP1,
            this.colFindName1,
            this.colFindPath1,
            this.colFindLink1});
            // Fill docking sizes the list to the tab, so the Size set below is only a starting
            // value.
            this.lvFind.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFind.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvFind.FullRowSelect = true;
            this.lvFind.GridLines = true;
            this.lvFind.Location = new System.Drawing.Point(0, 0);
            this.lvFind.Name = "lvFind";
            this.lvFind.Size = new System.Drawing.Size(850, 65);
            this.lvFind.TabIndex = 0;
            this.lvFind.View = System.Windows.Forms.View.Details;
            this.lvFind.Visible = true;
            // With single selection, lvFind_DoubleClick sees at most one selected item.
            this.lvFind.MultiSelect = false;
            // Right-button releases open the Clear menu; see lvFind_MouseUp.
            this.lvFind.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvFind_MouseUp);
            this.lvFind.DoubleClick += new System.EventHandler(this.lvFind_DoubleClick);
            // 
            // colFindIP1
            // 
            this.colFindIP1.Text = "IP Address";
            this.colFindIP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.colFindIP1.Width = 110;
            // 
            // colFindName1
            // 
            this.colFindName1.Text = "Name";
            this.colFindName1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.colFindName1.Width = 110;
            // 
            // colFindPath1
            // 
            this.colFindPath1.Text = "Path";
            this.colFindPath1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.colFindPath1.Width = 250;
            // 
            // colFindLink1
            // 
            this.colFindLink1.Text = "Link(s)";
            this.colFindLink1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.colFindLink1.Width = 300;
            this.Controls.Add(this.lvFind);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text = "Searched Devices";
            this.lvFind.SetHeaderImageList();

            // One comparer type per column, in column order: the IP column gets ListViewDotNumSort
            // and the other three get ListViewTextSort. The array must have the same length and
            // order as the Columns added above.
            System.Type[] vtTypes = new System.Type[] { typeof(DeviceManager.Controls.ListViewDotNumSort), 
                                                        typeof(DeviceManager.Controls.ListViewTextSort),
                                                        typeof(DeviceManager.Controls.ListViewTextSort),
                                                        typeof(DeviceManager.Controls.ListViewTextSort)}; 
            this.lvFind.SetComparerTypes(vtTypes);
            #endregion
            // Subscribes the private event that lvFind_MouseUp raises through BeginInvoke. Without
            // this, invoking OnShowMenu would have no delegate to call.
            OnShowMenu += new ShowMenu(DmTabFind_OnShowMenu);
        }

        /// <summary>
        /// Handles the command manager's CommandClick. Only the "mnuClear" key is acted on, and it
        /// empties the result list.
        /// </summary>
        private void uiCommandManager_CommandClick(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            if (e.Command.Key == "mnuClear")
            {
                lvFind.Items.Clear();
            }
        }

        #region Events
        /// <summary>
        /// This delegate type lets the context menu be shown through BeginInvoke, which needs a
        /// Delegate and an argument array.
        /// </summary>
        private delegate void ShowMenu(int x, int y);
        private event ShowMenu OnShowMenu;

        /// <summary>
        /// x and y are relative to lvFind, because they come from lvFind's MouseEventArgs.
        /// </summary>
        private void DmTabFind_OnShowMenu(int x, int y)
        {
            uiContextMenu.Show(this.lvFind, x, y);
        }
        /// <summary>
        /// Clear is enabled only when the list has rows. The menu is posted with BeginInvoke, so it
        /// opens after this mouse-up handler returns. Any exception thrown here is discarded.
        /// </summary>
        private void lvFind_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    Point mousePos = new Point(e.X, e.Y);

                    if (lvFind.Items.Count > 0)
                    {
                        mnuClear1.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                    }

                    else
                    {
                        mnuClear1.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                    }	
                    this.BeginInvoke(OnShowMenu, new object[] {mousePos.X, mousePos.Y});
                }
            }
            catch (Exception) { }

        }
        #endregion

        #region Find
        /// <summary>
        /// Adds or updates the Path column for a device-type node, keyed by IP. The path is
        /// FullPath cut at its last backslash. For example, "Site\Floor1\Router" gives
        /// "Site\Floor1". A FullPath with no backslash makes LastIndexOf return -1, and Substring
        /// then throws.
        /// </summary>
        private void ShowPath(string strIP, string strName, TreeNode tnNode)
        {
            int nIndex;
            // A result above -1 is treated as the index of the row that already holds this IP,
            // with the search starting at row 0.
            nIndex = lvFind.SearchString(strIP, 0);

            if (nIndex > -1)
            {
                // On an existing row the Path column is overwritten, not appended.
                lvFind.Items[nIndex].SubItems[2].Text = tnNode.FullPath.Substring(0,tnNode.FullPath.LastIndexOf('\\'));
                return;
            }

            ListViewItem lvi;
            lvi = lvFind.Items.Add(strIP);
            // A new row gets name, path and an empty Links column, so ShowLink can later tell ""
            // from an existing link.
            lvi.SubItems.AddRange(new string[] { strName, tnNode.FullPath.Substring(0, tnNode.FullPath.LastIndexOf('\\')), "" });

        }

        /// <summary>
        /// Records the parent path of a link-type node in the Links column of the row for this IP.
        /// Several link nodes for one IP are joined with ", ". For example, "A" followed by "B"
        /// gives "A, B".
        /// </summary>
        private void ShowLink(string strIP, string strName, TreeNode tnNode)
        {
            int nIndex;
            nIndex = lvFind.SearchString(strIP, 0);

            if (nIndex > -1)
            {
                if (lvFind.Items[nIndex].SubItems[3].Text == "")
                    lvFind.Items[nIndex].SubItems[3].Text = tnNode.FullPath.Substring(0, tnNode.FullPath.LastIndexOf('\\'));
                else
                    lvFind.Items[nIndex].SubItems[3].Text += ", " + tnNode.FullPath.Substring(0, tnNode.FullPath.LastIndexOf('\\'));
                return;
            }

            ListViewItem lvi;
            lvi = lvFind.Items.Add(strIP);
            // A new link row leaves Path empty. ShowPath may fill it in later.
            lvi.SubItems.AddRange(new string[] { strName, "", tnNode.FullPath.Substring(0, tnNode.FullPath.LastIndexOf('\\'))});

        }

        /// <summary>
        /// Recursive search on the IP part of each child's Tag. The first character of the Tag is
        /// read as a digit. 0 means a container to descend into, 1 to 6 means a device handled by
        /// ShowPath, and any other digit means a link handled by ShowLink. A null node has no
        /// children to visit. strFind is passed by ref but never changed.
        /// </summary>
        private void FindIP(TreeNode tnNode, ref string strFind)
        {
            int intCount = 0;
            TreeNodeCollection tnColl = null;
            if(tnNode!=null)
            {
                intCount = tnNode.Nodes.Count;
                tnColl = tnNode.Nodes;
            }
            for (int i = 0; i < intCount; i++)
            {
                int intTag;

                // Tag number
                intTag = Convert.ToInt32(tnColl[i].Tag.ToString().Substring(0, 1));
                if (intTag == 0)
                {
                    FindIP(tnColl[i], ref strFind);
                }
                else if (intTag >= 1 && intTag <= 6)
                {
                    string[] strValue;

                    strValue = tnColl[i].Tag.ToString().Split(':');
                    if (strValue[1].IndexOf(strFind) > -1)
                        ShowPath(strValue[1], strValue[2], tnColl[i]);
                }
                else
                {
                    string[] strValue;

                    strValue = tnColl[i].Tag.ToString().Split(':');
                    if (strValue[1].IndexOf(strFind) > -1)
                        ShowLink(strValue[1], strValue[2], tnColl[i]);
                }
            }
        }

        /// <summary>
        /// Same walk as FindIP, but it matches the name part of the Tag.
        /// </summary>
        private void FindName(TreeNode tnNode, ref string strFind)
        {
            int intCount = 0;
            TreeNodeCollection tnColl = null;
            if (tnNode != null)
            {
                intCount = tnNode.Nodes.Count;
                tnColl = tnNode.Nodes;
            }
            for (int i = 0; i < intCount; i++)
            {
                int intTag;

                // Tag number
                intTag = Convert.ToInt32(tnColl[i].Tag.ToString().Substring(0, 1));
                if (intTag == 0)
                {
                    FindName(tnColl[i], ref strFind);
                }
                else if (intTag >= 1 && intTag <= 6)
                {
                    string[] strValue;

                    strValue = tnColl[i].Tag.ToString().Split(':');
                    // Only the name is lowered before the search. An upper-case letter in strFind
                    // therefore never matches here.
                    if (strValue[2].ToLower().IndexOf(strFind) > -1)
                        ShowPath(strValue[1], strValue[2], tnColl[i]);
                }
                else
                {
                    string[] strValue;

                    strValue = tnColl[i].Tag.ToString().Split(':');
                    if (strValue[2].ToLower().IndexOf(strFind) > -1)
                        ShowLink(strValue[1], strValue[2], tnColl[i]);
                }
            }
        }

        /// <summary>
        /// Same walk again, but a node matches when either the IP contains strFind or the lowered
        /// name does.
        /// </summary>
        private void FindIPAndName(TreeNode tnNode, ref string strFind)
        {
            int intCount = 0;
            TreeNodeCollection tnColl = null;
            if (tnNode != null)
            {
                intCount = tnNode.Nodes.Count;
                tnColl = tnNode.Nodes;
            }
            for (int i = 0; i < intCount; i++)
            {
                int intTag;

                // Tag number
                intTag = Convert.ToInt32(tnColl[i].Tag.ToString().Substring(0, 1));
                if (intTag == 0)
                {
                    FindIPAndName(tnColl[i], ref strFind);
                }
                else if (intTag >= 1 && intTag <= 6)
                {
                    string[] strValue;

                    strValue = tnColl[i].Tag.ToString().Split(':');
                    if (strValue[1].IndexOf(strFind) > -1|| strValue[2].ToLower().IndexOf(strFind) > -1)
                        ShowPath(strValue[1], strValue[2], tnColl[i]);
                }
                else
                {
                    string[] strValue;

                    strValue = tnColl[i].Tag.ToString().Split(':');
                    if (strValue[1].IndexOf(strFind) > -1 || strValue[2].ToLower().IndexOf(strFind) > -1)
                        ShowLink(strValue[1], strValue[2], tnColl[i]);
                }
            }
        }

        /// <summary>
        /// Clears the previous results on every call, including an empty search. The nSearchOption
        /// value is not read here.
        /// </summary>
        public void Find(string strFind, int nSearchOption)
        {
            lvFind.Items.Clear();
            if (strFind == "")
                return;
            FindIP(null, ref strFind);
        }

        #endregion

        #region Double click
        /// <summary>
        /// Takes the single selected row when one exists. MultiSelect is false, so index 0 is the
        /// only possible selection.
        /// </summary>
        private void lvFind_DoubleClick(object sender, System.EventArgs e)
        {
            ListViewItem lvi;

            if (lvFind.SelectedItems.Count > 0)
            {
                lvi = lvFind.SelectedItems[0];
            }
        }
        #endregion
        #endregion
    }
}
