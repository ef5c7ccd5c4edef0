/*
 * Builds the main form's message tab control and its two tab pages, fills the navigation bar, and
 * loads SMS web gateway settings into static fields. AccessWebOptions reads one data row and turns
 * it into credentials and URL format strings, whose placeholder layout depends on strCPUID and
 * strEncryptUrl. The other members move the contacts tree build onto the UI thread, open a contact
 * or message when the list view is double-clicked, and stop the device and updater thread before
 * the application exits. InitializeTabPages adds pages to tcMsgView, so InitializeTabControls must
 * run first to create it.
 */
namespace DeviceManager.UI
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Threading;
	using System.Management;
	using System.Resources;
	using System.Reflection;
	using System.Text;
	using System.Xml.Serialization;
	using DeviceManager.UI.modules;
	using GsmLink;
	using SMSEnums;
	using TemplatWizard = TemplatWizard.Security;
	using Microsoft.Win32;
	using OfficeNavBar;
	using Janus.Windows.UI.Dock;
	using Janus.Windows.UI.Tab;
	using DeviceManager.Controls;
	using DeviceManager.UI.Messages;


	/// <summary>
	/// Summary description for DmMainFrame.
	/// </summary>

	public partial class DmMainFrame : System.Windows.Forms.Form
	{
		private void InitializeTabControls()
		{
			// Create an instance of a ResourceManager.
			ResourceManager res_man = new ResourceManager(typeof(DmMainFrame));

			// Dock Fill takes precedence over the Anchor and Location set here, so the tab control
			// fills its parent whatever those values are.
			this.tcMsgView = new Janus.Windows.UI.Tab.UITab();
			// 
			// tcMsgView
			// 
			this.tcMsgView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.tcMsgView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcMsgView.Enabled = true;
			this.tcMsgView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tcMsgView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.tcMsgView.Location = new System.Drawing.Point(-1, -1);
			// Name and Text are read from the shared resource manager DmFlash.Rm by key.
			this.tcMsgView.Name = DmFlash.Rm.GetString("CodeNo:Txt226");
			this.tcMsgView.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
			this.tcMsgView.Size = new System.Drawing.Size(846, 92);
			this.tcMsgView.TabIndex = 0;
			this.tcMsgView.Text = DmFlash.Rm.GetString("CodeNo:Txt227");
			this.tcMsgView.Visible = true;
			this.tcMsgView.UseThemes = false;
			this.tcMsgView.TabStripAlignment = Janus.Windows.UI.Tab.TabStripAlignment.Right;
			this.tcMsgView.TabStripFormatStyle.BackColor = Color.LightBlue;
			this.tcMsgView.TabsStateStyles.SelectedFormatStyle.BackColor = Color.BurlyWood;
			this.tcMsgView.TabsStateStyles.SelectedFormatStyle.BackColorGradient = Color.White;
			this.tcMsgView.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.VS2005;
		}

		private void InitializeTabPages()
		{
			//Initialize the controls
			this.entities = new DmEntities(this);
			this.tabMiniLog = new DmTabMesMiniLog(this);
			this.tabMiniLog.InitializeTab();
			this.tabMiniLog.Location = new System.Drawing.Point(0, 0);
			this.tabFindDevices = new DmTabMesFindEntities(this);
			this.tabFindDevices.InitializeTab();
			this.tabFindDevices.Location = new System.Drawing.Point(0, 0);

			//Suspend Layout
			((System.ComponentModel.ISupportInitialize)(this.tcMsgView)).BeginInit();
			this.tcMsgView.SuspendLayout();

			//Add to tab
			this.tcMsgView.TabPages.Add(this.tabMiniLog);
			this.tcMsgView.TabPages.Add(this.tabFindDevices);

			//Resume layout
			((System.ComponentModel.ISupportInitialize)(this.tcMsgView)).EndInit();
			this.tcMsgView.ResumeLayout(false);
		}
		
		/// <summary>
		/// Only row 0 of table 0 is read: column 1 feeds uid, 2 pwd, 3 Sender, 5 SenderNumber, 4
		/// the base of url and UnicodeUrl, and 6 the base of CreditsUrl. Any exception, such as an
		/// empty table, is shown in a message box; fields assigned before the failure keep their
		/// new values and the rest keep their old ones.
		/// </summary>
		public static void AccessWebOptions()
		{
			try
			{
				DataSet dsWebOptions = new DataSet();
				dsWebOptions  = DataManager.DisplayWebOptions();
				if(strCPUID == "")
				{
					// The comparison is case-sensitive, so only the exact text "true" selects this
					// branch. Here uid and pwd are used as stored and Sender and SenderNumber are
					// encrypted; the else branch decrypts uid and pwd and keeps the sender fields
					// as stored.
					if(strEncryptUrl == "true")
					{
						uid				= dsWebOptions.Tables[0].Rows[0][1].ToString();
						pwd				= dsWebOptions.Tables[0].Rows[0][2].ToString();
						Sender			= TemplatWizard.Encrypt(dsWebOptions.Tables[0].Rows[0][3].ToString());
						SenderNumber	= TemplatWizard.Encrypt(dsWebOptions.Tables[0].Rows[0][5].ToString());
						// Callers fill the placeholders by index: {0} user id, {1} password, {2}
						// type, {3} sender name, {4} sender number, {5} mobile number, {6}
						// message, then encrypt and SMSType. The base is concatenated directly
						// with no separator, so it must carry its own trailing slash.
						url				= dsWebOptions.Tables[0].Rows[0][4].ToString() + "SendSMS.aspx?mobileno={5}&message={6}&userid={0}&password={1}&sendername={3}&sendernumber={4}&type={2}&encrypt={7}";
						UnicodeUrl		= dsWebOptions.Tables[0].Rows[0][4].ToString() + "SendSMS.aspx?mobileno={5}&message={6}&userid={0}&password={1}&sendername={3}&sendernumber={4}&type={2}&encrypt={7}&SMSType={8}";
						CreditsUrl		= dsWebOptions.Tables[0].Rows[0][6].ToString() + "GetCredits.aspx?userid={0}&password={1}&encrypt={2}&type={3}";
					}
					else
					{
						uid				= TemplatWizard.Decrypt(dsWebOptions.Tables[0].Rows[0][1].ToString());
						pwd				= TemplatWizard.Decrypt(dsWebOptions.Tables[0].Rows[0][2].ToString());
						Sender			= dsWebOptions.Tables[0].Rows[0][3].ToString();
						SenderNumber	= dsWebOptions.Tables[0].Rows[0][5].ToString();
						url				= dsWebOptions.Tables[0].Rows[0][4].ToString() + "SendSMS.aspx?mobileno={5}&message={6}&userid={0}&password={1}&sendername={3}&sendernumber={4}&type={2}";
						UnicodeUrl		= dsWebOptions.Tables[0].Rows[0][4].ToString() + "SendSMS.aspx?mobileno={5}&message={6}&userid={0}&password={1}&sendername={3}&sendernumber={4}&type={2}&SMSType={7}";
						CreditsUrl		= dsWebOptions.Tables[0].Rows[0][6].ToString() + "GetCredits.aspx?userid={0}&password={1}&&type={2}";
					}
				}
				else
				{
					// With a non-empty strCPUID, every URL gets an extra uid placeholder, shifting
					// the later indices up by one. For example, the encrypted UnicodeUrl uses {7}
					// for uid, {8} for encrypt and {9} for SMSType, where the branch above uses
					// {7} and {8}.
					if(strEncryptUrl == "true")
					{
						uid				= dsWebOptions.Tables[0].Rows[0][1].ToString();
						pwd				= dsWebOptions.Tables[0].Rows[0][2].ToString();
						Sender			= TemplatWizard.Encrypt(dsWebOptions.Tables[0].Rows[0][3].ToString());
						SenderNumber	= TemplatWizard.Encrypt(dsWebOptions.Tables[0].Rows[0][5].ToString());
						url				= dsWebOptions.Tables[0].Rows[0][4].ToString() + "SendSMS.aspx?mobileno={5}&message={6}&userid={0}&password={1}&sendername={3}&sendernumber={4}&type={2}&uid={7}&encrypt={8}";
						UnicodeUrl		= dsWebOptions.Tables[0].Rows[0][4].ToString() + "SendSMS.aspx?mobileno={5}&message={6}&userid={0}&password={1}&sendername={3}&sendernumber={4}&type={2}&uid={7}&encrypt={8}&SMSType={9}";
						CreditsUrl		= dsWebOptions.Tables[0].Rows[0][6].ToString() + "GetCredits.aspx?userid={0}&password={1}&encrypt={2}&type={3}&uid={4}";
					}
					else
					{
						uid				= TemplatWizard.Decrypt(dsWebOptions.Tables[0].Rows[0][1].ToString());
						pwd				= TemplatWizard.Decrypt(dsWebOptions.Tables[0].Rows[0][2].ToString());
						Sender			= dsWebOptions.Tables[0].Rows[0][3].ToString();
						SenderNumber	= dsWebOptions.Tables[0].Rows[0][5].ToString();
						url				= dsWebOptions.Tables[0].Rows[0][4].ToString() + "SendSMS.aspx?mobileno={5}&message={6}&userid={0}&password={1}&sendername={3}&sendernumber={4}&type={2}&uid={7}";
						UnicodeUrl		= dsWebOptions.Tables[0].Rows[0][4].ToString() + "SendSMS.aspx?mobileno={5}&message={6}&userid={0}&password={1}&sendername={3}&sendernumber={4}&type={2}&uid={7}&SMSType={8}";
						CreditsUrl		= dsWebOptions.Tables[0].Rows[0][6].ToString() + "GetCredits.aspx?userid={0}&password={1}&type={2}&uid={3}";
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Images are picked by fixed index, so mnuImages must hold at least 116 images (index
		/// 115). Otherwise the exception is shown in a message box and the navigation bar is not
		/// attached.
		/// </summary>
		public void AddItemsToNavBar()
		{
			NavBarCollection nbi	= null;
			NavBarItem InboxItem	= null;
			NavBarItem sentItem		= null;
			NavBarItem ContctsItem	= null;
			NavBarItem TemplItem	= null;
			NavBarItem CalendarItem	= null;

			try
			{
				nbi						= new NavBarCollection();
				
				//Add Messages to the Navigation Bar
				CalendarItem			= new NavBarItem(DmFlash.Rm.GetString("CodeNo:530"));
				CalendarItem.ItemImage	= this.mnuImages.Images[85];
				
				InboxItem				= new NavBarItem(DmFlash.Rm.GetString("CodeNo:Txt360"));
				InboxItem.ItemImage		= this.mnuImages.Images[83];
				
				sentItem				= new NavBarItem(DmFlash.Rm.GetString("CodeNo:Txt299a"));
				sentItem.ItemImage		= this.mnuImages.Images[115];

				ContctsItem				= new NavBarItem(DmFlash.Rm.GetString("CodeNo:Txt236"));
				ContctsItem.ItemImage	= this.mnuImages.Images[82];

				TemplItem				= new NavBarItem(DmFlash.Rm.GetString("CodeNo:Txt233"));
				TemplItem.ItemImage		= this.mnuImages.Images[84];
				
				// The array order sets the display order of the five items.
				NavBarItem[] navBarItemColl = new NavBarItem[] {CalendarItem, InboxItem, sentItem, ContctsItem, TemplItem};
				nbi.AddRange(navBarItemColl);

				// The filled tree is attached only after all items are in the collection, and is
				// then placed in the bottom groups panel.
				officeNavBarAreaTree.NavBarItems = nbi;
				this.pnlBottomGroups.Controls.Add(this.officeNavBarAreaTree);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,DmFlash.Rm.GetString("CodeNo:Txt232"),MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// This relies on the static IsInvokeRequired flag rather than the control's own
		/// InvokeRequired. When the flag is set, BeginInvoke queues BuildContactsTree on the UI
		/// thread and returns without waiting for it.
		/// </summary>
		public void InitTreeView()
		{
			if(DmMainFrame.IsInvokeRequired == false)
				BuildContactsTree();
			else
				this.BeginInvoke(new InvokeMethodFromThread(this.BuildContactsTree));
		}

        /// <summary>
        /// Returns true only when there are two or more group rows; one row or none gives false.
        /// </summary>
        private bool CheckGroups()
        {
            DataSet dsGroups=new DataSet();
            dsGroups=GroupManager.GetGroupNames();
            if(dsGroups.Tables[0].Rows.Count>1)           
            {               
                    return true;          
            }
            else
            {
                return false;
            }
        }

		/// <summary>
		/// Only refreshes the dsGroups field; no control is touched here.
		/// </summary>
		public void ShowTreeView()
		{
			dsGroups = GroupManager.GetGroupNames();
		}

		public void CloseMe()
		{	
			// Once only: Application.Exit below closes this form, whose Closing calls CloseMe again.
			if(closeform) return;
			closeform = true;
			try
			{
				// Both flags are cleared before Event is set, so any code released by the signal
				// already sees them false.
				DmMainFrame.AutoResetEventFlag		= false;
				DmMainFrame.ChildThreadClosingFlag	= false;
				
				DmMainFrame.Event.Set();

				if(device.IsConnected)
					device.Stop(); //calling the serial/gsm stop method

				try
				{
					// A ThreadAbortException from stopping the updater is swallowed, and other
					// errors are shown; in both cases shutdown carries on.
					if(this.ThrUpdater != null && this.ThrUpdater.IsAlive == true)
					{
						this.ThrUpdater.Abort(); //Abort the thread
					}
				}
				catch(ThreadAbortException)
				{
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				DmMainFrame.SendingOption	= true;

				Application.Exit();			
			}
            catch(Exception)
            {
				// Any failure earlier in shutdown still ends in Application.Exit.
				Application.Exit();
            }
		}

		/// <summary>
		/// The navigation bar's Tag picks the mode: in Contacts mode the selected row is shown and
		/// the edit handler runs; in SmsMessages mode a message form opens for the selected row.
		/// </summary>
		private void lvDeviceInfo_DoubleClick(object sender, System.EventArgs e)
		{
			#region Show Contact Details
			if(this.officeNavBarAreaTree.Tag.ToString() == "Contacts")
			{
				if(this.lvDeviceInfo.SelectedItems.Count > 0)
					this.entities.ShowDevices(this.lvDeviceInfo.SelectedItems[0].Index);

				// The edit handler is called even when no row is selected.
				btnEdit_Click(sender, e);
			}
			#endregion 

			#region Show Message
			if(this.officeNavBarAreaTree.Tag.ToString() == "SmsMessages")
			{
				try
				{
					// The first control in the top groups panel is taken to be the folder tree.
					TreeView tv		= (TreeView)this.pnlTopGroups.Controls[0];
					if(tv.SelectedNode != null)
					{
						//Inbox
						if(tv.SelectedNode.Text.StartsWith(DmFlash.Rm.GetString("CodeNo:Txt234")))
						{
							// With no row selected, SelectedItems[0] throws and the catch below
							// shows the message.
							string fromNo		= this.lvDeviceInfo.SelectedItems[0].SubItems[0].Text;
							string fromDte		= this.lvDeviceInfo.SelectedItems[0].SubItems[2].Text;
							string fromTme		= this.lvDeviceInfo.SelectedItems[0].SubItems[3].Text;
							string fromSig		= this.lvDeviceInfo.SelectedItems[0].SubItems[1].Text;

							DBUtilities db		= new DBUtilities();
							// The read status is keyed on the trimmed date text and is updated
							// before the unread check.
							db.ChangeReadStatus(fromDte.Trim().ToString());

							// A non-black fore colour marks an unread row. For example, with a
							// counter of 3 the counter drops to 2, the row turns black and the
							// node reads the inbox label plus "(2)", while the panel gets " (2)"
							// with a space. At 0 the suffix is dropped.
							if(this.lvDeviceInfo.SelectedItems[0].ForeColor != Color.Black)
							{
								//Decrement count...
								this.entities.InboxCounter--;
								this.lvDeviceInfo.SelectedItems[0].ForeColor = Color.Black;

								if(this.entities.InboxCounter == 0)
								{
									tv.SelectedNode.Text		= DmFlash.Rm.GetString("CodeNo:Txt234");
									this.pnlProps.Text			= DmFlash.Rm.GetString("CodeNo:Txt234");
								}
								else
								{
									tv.SelectedNode.Text		= DmFlash.Rm.GetString("CodeNo:Txt234") + "(" + this.entities.InboxCounter + ")";
									this.pnlProps.Text			= DmFlash.Rm.GetString("CodeNo:Txt234") + " (" + this.entities.InboxCounter + ")";
								}
							}

							// ShowDialog blocks until the message form is closed.
							DmFrmShowMessage frmShowMessage	= new DmFrmShowMessage(this, device, fromNo, fromDte, fromTme, fromSig);
							frmShowMessage.ShowDialog();
						}
						else if(tv.SelectedNode.Text == DmFlash.Rm.GetString("CodeNo:Txt235"))
						{
							string fromNo		= this.lvDeviceInfo.SelectedItems[0].SubItems[0].Text;
							string fromSig		= this.lvDeviceInfo.SelectedItems[0].SubItems[1].Text;
							string fromDte		= this.lvDeviceInfo.SelectedItems[0].SubItems[2].Text;
							string fromTme		= this.lvDeviceInfo.SelectedItems[0].SubItems[3].Text;

							DmFrmShowMessage frmShowMessage	= new DmFrmShowMessage(this, device, fromNo, fromDte, fromTme, fromSig);
							frmShowMessage.ShowDialog();
						}
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
			#endregion
		}

		/// <summary>
		/// Returns the folder of the running assembly by cutting the path at its last backslash,
		/// for example "C:\App\dm.exe" gives "C:\App" with no trailing separator. A path with no
		/// backslash makes LastIndexOf return -1, and Substring then throws.
		/// </summary>
		public string GetExecutingLocation()
		{
			string strLocation	= Assembly.GetExecutingAssembly().Location;
			int intPosition		= strLocation.LastIndexOf((char)'\\');
			return strLocation.Substring(0, intPosition);
		}
	}
}
