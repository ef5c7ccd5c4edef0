/*
 * Shows a rolling list of log lines in a tab page and appends each line to a daily text file. Each
 * Add method follows the same steps: clear everything once 1000 lines are held, add the text to
 * lbMsgs and a matching bool to arItemType, then call SaveMessage. The owner-draw handler reads
 * arItemType by the same index to pick bold red or regular black text, so the two lists must
 * always grow and clear together. InitializeTab creates lbMsgs, so it must run before any Add
 * method. Right-clicking the list opens a Clear Log menu.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Tab;


namespace DeviceManager.UI.Messages
{
	public class DmTabMesMiniLog : UITabPage
	{
		private System.ComponentModel.IContainer components;
		private UICommandManager uiCommandManager;
		private UICommand mnuClear;
		private UIContextMenu uiContextMenu;
		private UICommand mnuClear1;
		private ListBox lbMsgs;
		private DmMainFrame frmMain;
#pragma warning disable 628
		/// <summary>
		/// Native kernel32 call that SaveMessage uses to read the free space on the log drive
		/// before writing.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("kernel32", EntryPoint="GetDiskFreeSpaceEx", CharSet=CharSet.Auto)]
		private static extern int GetDiskFreeSpaceEx(string lpDirectoryName, out ulong lpFreeBytesAvailable, out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);
#pragma warning restore 628
		private int m_count = 0;
		/// <summary>
		/// Holds one bool per list item, index-aligned with lbMsgs.Items; true means the line is
		/// drawn bold red.
		/// </summary>
		private ArrayList arItemType = new ArrayList();

		/// <summary>
		/// Only stores the frame; no controls exist until InitializeTab is called.
		/// </summary>
		public DmTabMesMiniLog(DmMainFrame frm)
		{
			frmMain = frm;
		}

		public void InitializeTab()
		{
			this.components = new System.ComponentModel.Container();
			this.uiCommandManager = new UICommandManager(this.components);
			this.mnuClear = new UICommand("mnuClear");
			this.uiContextMenu = new UIContextMenu();
			// Both commands use the key "mnuClear": one is registered with the manager and the
			// other is placed in the context menu. CommandClick switches on the key, so a click on
			// either one clears the log.
			this.mnuClear1 = new UICommand("mnuClear");
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager.EditContextMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiContextMenu)).BeginInit();
			// 
			// uiCommandManager
			// 
			this.uiCommandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
																									 this.mnuClear});
			this.uiCommandManager.ContainerControl = this;
			this.uiCommandManager.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
																											 this.uiContextMenu});
			this.uiCommandManager.Id = new System.Guid("35278fed-b017-4a79-8bb7-2e63316448a7");
			this.uiCommandManager.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandManager_CommandClick);
			// 
			// mnuClear
			// 
			this.mnuClear.Key = "mnuClear";
			this.mnuClear.Name = "mnuClear";
			this.mnuClear.Text = "Clear Log";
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
			// 
			// lbMsgs
			// 
			this.lbMsgs = new System.Windows.Forms.ListBox();
			this.lbMsgs.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
			this.lbMsgs.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lbMsgs.Dock = DockStyle.Fill;
			this.lbMsgs.Enabled = true;
			this.lbMsgs.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbMsgs.Location = new System.Drawing.Point(0, 0);
			this.lbMsgs.Name = "lbMsgs";
			this.lbMsgs.Size = new System.Drawing.Size(850, 65);
			this.lbMsgs.Visible = true;
			this.lbMsgs.IntegralHeight=true;
			this.lbMsgs.HorizontalScrollbar=true;
			// With owner drawing, every item is painted by lbMsgs_DrawItem, which reads its style
			// from arItemType.
			this.lbMsgs.DrawMode=DrawMode.OwnerDrawVariable;
			this.lbMsgs.MouseUp+=new MouseEventHandler(lbMsgs_MouseUp);
			this.lbMsgs.DrawItem+= new DrawItemEventHandler(lbMsgs_DrawItem);
			this.Controls.Add(this.lbMsgs);
			
			this.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));

			this.Text = "Mini Log";
		}

		// Functions.
		public void AddMessage(string strMsg)
		{
			// The cap clears the whole list rather than dropping the oldest line. With 1000 items
			// held, the next call clears everything and adds one line, leaving 1.
			if(lbMsgs.Items.Count >= 1000)
			{
				lbMsgs.Items.Clear();
				arItemType.Clear();
				m_count = 0;	
			}
			lbMsgs.Items.Add(strMsg);
			// A false flag draws this line in regular black.
			arItemType.Add(false);
			SetScrollBar();
			this.SaveMessage(ref strMsg);
		}

		private void DmTabMiniLog_OnEmgMsgReceived(string str)
		{
			if(lbMsgs.Items.Count >= 1000)
			{
				lbMsgs.Items.Clear();
				arItemType.Clear();
				m_count = 0;	
			}

			string strMsg;

			strMsg = str;
			int iFind;
			while((iFind = str.IndexOf('\n')) > -1)
			{
				lbMsgs.Items.Add(str.Substring(0, iFind));
				arItemType.Add(true);
				this.SetScrollBar();
				str = str.Substring(iFind + 1);
			}

			if(lbMsgs.Items.Count > 1)
				lbMsgs.SelectedIndex = lbMsgs.Items.Count - 1;
			this.SaveMessage(ref strMsg);
			
			this.ProcessError(strMsg);
		}

		/// <summary>
		/// Adds the line flagged true, so it is drawn bold red, and selects it so the newest line
		/// scrolls into view.
		/// </summary>
		public void AddEmerMessage(string strIP, string strName, string strMsg)
		{
			if(lbMsgs.Items.Count >= 1000)
			{
				lbMsgs.Items.Clear();
				arItemType.Clear();
				m_count = 0;	
			}
			lbMsgs.Items.Add(strMsg);
			arItemType.Add(true);
			this.SetScrollBar();
			lbMsgs.SelectedIndex = lbMsgs.Items.Count - 1;
			this.SaveMessage(ref strMsg);
		}

		public void AddLogMessage(string strMsg)
		{
			try
			{
				if(lbMsgs.Items.Count >= 1000)
				{
					lbMsgs.Items.Clear();
					arItemType.Clear();
					m_count = 0;	
				}
				System.DateTime dt = DateTime.Now;
				// Prefixes the local time with dashes in the time part as well. For example,
				// "Ready" logged at 9:05:03 becomes a line ending in "09-05-03 : Ready".
				strMsg = string.Format("{0:0000}-{1:00}-{2:00} {3:00}-{4:00}-{5:00} : {6}",dt.Year,dt.Month,dt.Day,dt.Hour,dt.Minute,dt.Second,strMsg);
				lbMsgs.Items.Add(strMsg);
				arItemType.Add(false);
				this.SetScrollBar();
				lbMsgs.SelectedIndex = lbMsgs.Items.Count - 1;
				this.SaveMessage(ref strMsg);
			}
			catch (Exception)
			{
			}
		}
		public void AddUIOpMessage(string strMsg)
		{
			try
			{
				if(lbMsgs.Items.Count >= 1000)
				{
					lbMsgs.Items.Clear();
					arItemType.Clear();
					m_count = 0;	
				}
				lbMsgs.Items.Add(strMsg);
				arItemType.Add(false);
				this.SetScrollBar();
				lbMsgs.SelectedIndex = lbMsgs.Items.Count - 1;
				this.SaveMessage(ref strMsg);
			}
			catch (Exception)
			{
			}
		}
		// Events.
		private void uiCommandManager_CommandClick(object sender, CommandEventArgs e)
		{
			switch(e.Command.Key)
			{
				// Both lists are cleared together so the item flags stay aligned with the list
				// rows.
				case "mnuClear": lbMsgs.Items.Clear(); 
					arItemType.Clear();
					m_count = 0;	
					break;
				default: break;
			}
		}

		private void lbMsgs_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				if(e.Button == MouseButtons.Right)
				{
					// e.X and e.Y are already relative to lbMsgs, where the menu is shown.
					Point pt = new Point(e.X, e.Y);

					// Clear Log is enabled only when there is something to clear.
					if(lbMsgs.Items.Count > 0)
						mnuClear1.Enabled = Janus.Windows.UI.InheritableBoolean.True;
					else
						mnuClear1.Enabled = Janus.Windows.UI.InheritableBoolean.False;

					uiContextMenu.Show(lbMsgs, pt.X, pt.Y);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Creates the fixed log folder if it is missing. The file name is built from the current
		/// date, so writes go to a new file each day. A line is appended only when the drive
		/// reports more than 100 bytes available. An IOException is shown in a message box, and
		/// other exceptions are ignored.
		/// </summary>
		private void SaveMessage(ref string strMsg)
		{
			try
			{
				DirectoryInfo di = new DirectoryInfo("c:\\SmsLog");
				if(!di.Exists)
				{
					di.Create();
				}

				System.String strFileName = string.Format("{0}{1}MiniLog_{2:0000}-{3:00}-{4:00}.txt",
					"c:\\SmsLog",
					System.IO.Path.DirectorySeparatorChar,
					System.DateTime.Now.Year,
					System.DateTime.Now.Month,
					System.DateTime.Now.Day);


				ulong u64FreeBytesAvailable;
				ulong u64TotalNumberOfBytes;
				ulong u64TotalNumberOfFreeBytes;

				// The first two characters of the full folder path give the drive letter and
				// colon, for example "c:".
				GetDiskFreeSpaceEx(di.FullName.Substring(0,2), 
					out u64FreeBytesAvailable, out u64TotalNumberOfBytes, out u64TotalNumberOfFreeBytes);

				if(u64FreeBytesAvailable > 100)
				{
					// Append mode adds to the day's file instead of overwriting it, and creates
					// the file if it does not exist.
					StreamWriter sw = new StreamWriter(strFileName, true);
					sw.WriteLine(strMsg);
					sw.Close();
				}
			}
			catch(IOException ex)
			{
				MessageBox.Show(ex.Message.ToString());
			}
			catch (Exception)
			{
			}
		}


		public void ProcessError(string strMsg)
		{
		}

		#region "Scroll bar"
		private void SetScrollBar()
		{
		}

		#endregion
		#region " OwnerDrawing"
		/// <summary>
		/// Draws the background and focus rectangle first, then the text in the style chosen by
		/// that item's flag. When arItemType is empty, only the background is painted.
		/// </summary>
		private void lbMsgs_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			try
			{
				
				e.DrawBackground();
				e.DrawFocusRectangle();				
				if(arItemType.Count > 0)
				{
					if((bool)arItemType[e.Index])
					e.Graphics.DrawString(lbMsgs.Items[e.Index].ToString(), new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold),new SolidBrush(System.Drawing.Color.Red),(RectangleF)e.Bounds);					
					else
						e.Graphics.DrawString(lbMsgs.Items[e.Index].ToString(),new Font("Tahoma", 8.25F,System.Drawing.FontStyle.Regular),new SolidBrush(System.Drawing.Color.Black),(RectangleF)e.Bounds);					
				}
			}
			catch (Exception)
			{
				// A bad index, such as -1 when the list has no items, throws inside the try and
				// ends the paint here without an error.
				return;

			}
		}
		#endregion
	}
}
