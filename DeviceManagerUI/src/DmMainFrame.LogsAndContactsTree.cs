/*
 * Runs several parts of the main window: connecting to a GSM device or falling back to online
 * sending with a credit display, starting the log writer and schedule threads, deleting and
 * editing schedules, and handling the contact-group tree. Most handlers find the active tree
 * through pnlTopGroups.Controls[0], and officeNavBarAreaTree.Tag ("Schedules" or "Contacts")
 * decides which actions are allowed. Group renames depend on call order: BeforeLabelEdit stores
 * strNodeBeforeEdit and NodeId, and AfterLabelEdit reads them. Schedule changes are written to
 * Schedules.xml first, then the tree and list view are rebuilt from that file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Threading;
using System.Management;
using System.IO;
using System.Configuration;
using Microsoft.Win32;

using Chaliy.Windows.Forms;
using GsmLink;
using System.Text;

namespace DeviceManager.UI
{
	/// <summary>
	/// Summary description for DmMainFrame.
	/// </summary>
	public partial class DmMainFrame : System.Windows.Forms.Form
	{
	 
		/// <summary>
		/// Reads Templates.xml from the startup folder on every call and scans the first table for
		/// an exact, case-sensitive match in the Template column. For example, with a stored row
		/// "Hi", the input "hi" returns false. On a match it also sets the statusquery field from
		/// that row's SMSStatus column. When there is no match or no table, it returns false and
		/// leaves statusquery unchanged.
		/// </summary>
		bool IsTemplateNameExist(string strTemplate)
		{
			DataSet dsTemplate=new DataSet();
			bool TemplateExist=false;
			// ReadXml throws if the file is missing; no File.Exists check is made here.
			dsTemplate.ReadXml(Application.StartupPath +@"\Templates.xml");
			if(dsTemplate.Tables.Count>0)
			{
				if(dsTemplate.Tables[0].Rows.Count>0)
				{
					for(int i=0;i<dsTemplate.Tables[0].Rows.Count;i++)
					{
						if(dsTemplate.Tables[0].Rows[i]["Template"].ToString()==strTemplate)
						{
							TemplateExist=true;
							// Columns read from XML without a schema hold strings, so SMSStatus
							// must read "True" or "False" (case-insensitive), or Convert throws
							// FormatException.
							statusquery=Convert.ToBoolean(dsTemplate.Tables[0].Rows[i]["SMSStatus"]);
							break;
						}
					}
				}
			}
			return TemplateExist;
		}

		#region Log Thread

		/// <summary>
		/// Starts the writer thread only on the first tick; after ObjThrLogWriter is assigned,
		/// later ticks do nothing. The thread runs ObjLogWriter.StartLogWriter.
		/// </summary>
		private void LogTimer_Tick(object sender, System.EventArgs e)
		{   
			if(ObjThrLogWriter==null)
			{
				ObjThrLogWriter=new Thread(new ThreadStart(ObjLogWriter.StartLogWriter));
				ObjThrLogWriter.Name="eZSMS LogWriter"; 
				ObjThrLogWriter.Start();
			}            
		}
		#endregion

		/// <summary>
		/// Reloads the view for the current selection by passing a built TreeViewEventArgs to
		/// TreeAfterSelectHandler. If no node is selected, the handler receives a null node.
		/// </summary>
		void RefreshData()
		{
			TreeView TVGroups=(TreeView)pnlTopGroups.Controls[0];
			TreeViewEventArgs tt=new TreeViewEventArgs(TVGroups.SelectedNode);
			TreeAfterSelectHandler(this,tt);
		}

		#region Custom Functions

		//custom function
		void StartDevice()
		{   
			// SendingOption picks the mode: true connects to a GSM device over a serial port, and
			// false uses modules.WebSMS and shows the credit balance. The finally block starts
			// NetConnection on every path, including the early returns in the credit checks and
			// the outer catch.
			try
			{   /////////////////////////////////////////////////////////////////////////////////////////////
				//Verification to avoid offline mode with the Trial Version.
				if(frmSplash.version && TrialFlag)
				{	//Start with Offline Mode and set the Offline flags.
					// When both flags are set, this forces the web path below and clears both
					// flags, so the switch happens only once.
					SendingOption=false;
					frmSplash.version=false;
					TrialFlag=false;
				}
				//////////////////////////////////////////////////////////////////////////////////////////////
				string strAutoDetectVal="";
				GsmDevice SDevice=null;

				Cursor.Current=Cursors.WaitCursor;

				if (SendingOption)
				{ 
					lnkOffline.Visible=false;
					progressBar2.Text="0%";
					label1.Text="";
					label1.ForeColor=Color.Black;
					lnkSignal.Visible=true;
					lnkSignal.LinkColor=Color.Blue;
					lnkSignal.Text=DmFlash.Rm.GetString("CodeNo:531");
					lnkSignal.LinkBehavior=LinkBehavior.NeverUnderline;
	
					// Only the exact value "Yes" turns on auto-detection. AutoDetectFlag is
					// cleared before scanning, so the scan runs once per flag set and later calls
					// use the stored strComPort.
					strAutoDetectVal=ConfigurationSettings.AppSettings["AutodetectDevice"];

					if(strAutoDetectVal=="Yes" && AutoDetectFlag)
					{
						AutoDetectFlag=false;
						//searches the GSM in the registry 
						RegistryKey ObjRegKey=Registry.LocalMachine;
						// Under this registry key, each value's data is the name of a serial port
						// Windows currently knows, such as COM3.
						ObjRegKey=ObjRegKey.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM");
						string[] strValueNames=ObjRegKey.GetValueNames();
						// Ports are tried in registry order. The first one that reports
						// IsConnected with SignalQuality of 0 or more gets its port stored, its
						// events bound and Connected raised, and the loop stops. If no port
						// qualifies, no events are bound and Connected is not raised.
						for(int iLoop=0;iLoop<strValueNames.Length;iLoop++)
						{  
							SDevice=new GsmDevice("GSMDevice",GsmLink.Comm.CommDriverFactory.GetCommDriver(ObjRegKey.GetValue(strValueNames[iLoop]).ToString()),ObjRegKey.GetValue(strValueNames[iLoop]).ToString());
							SDevice.Start();
							device=SDevice;
							if(SDevice.IsConnected && SDevice.SignalQuality>=0)
							{
								device=SDevice;
								strComPort=SDevice.Port;
								BindDeviceEvents();
								Connected(this, new EventArgs());
								break;
							}
							else
								SDevice=null;
						}
					}
					else
					{
						// The manual path opens the port in strComPort. On success it shows the
						// green indicator, binds events and raises Connected; on failure it shows
						// the red indicator and a message.
						device=new GsmLink.GsmDevice("Device",GsmLink.Comm.CommDriverFactory.GetCommDriver(strComPort),strComPort);
						device.Start();
						if(device.IsConnected)
						{
							statusBar.Text=DmFlash.Rm.GetString("CodeNo:Txt349");
							strComPort=device.Port;
							pbRed.Visible=false;
							pbGreen.Visible=true;		
							BindDeviceEvents();
							Connected(this, new EventArgs());
						}
						else
						{			
							statusBar.Text=DmFlash.Rm.GetString("CodeNo:Txt350");
							progressBar2.Text="0%";
							label1.Text="";
							pbRed.Visible=true;
							pbGreen.Visible=false;
							MessageBox.Show(DmFlash.Rm.GetString("CodeNo:Txt351"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
						}			
					}
				}
				else
				{
					try
					{
						progressBar2.Text=DmFlash.Rm.GetString("CodeNo:Txt352");
						// The offline path still assigns a GsmDevice with no port, so device is
						// not null afterwards.
						device= new GsmLink.GsmDevice();
						
						//A library function to verify if you have a valid connection with the Internet
						int iFlags;
						// InternetGetConnectedState is the WinINet check; only its boolean result
						// is used, and iFlags is ignored.
						if (InternetGetConnectedState(out iFlags, 0))
						{	
							pbRed.Visible=false;
							pbGreen.Visible=true;
							progressBar2.Text=DmFlash.Rm.GetString("CodeNo:Txt352");
					
							// Negative results are status codes. Each of -1, -2, -3 and -4 sets a
							// red state and returns early without updating the status bar. -3
							// hides the label and shows the offline link, as when no connection
							// exists.
							AvailCredits=modules.WebSMS.GetNumberOfCredits();
							
							label1.Visible=true;
							lnkOffline.Visible=false;

							
							if(AvailCredits==-1)
							{   
								label1.ForeColor=Color.Red;
								lnkSignal.Visible=false;
								label1.Text=DmFlash.Rm.GetString("CodeNo:Txt382a");
								return;
							}
							if(AvailCredits==-2)
							{   
								label1.ForeColor=Color.Red;
								lnkSignal.Visible=false;
								label1.Text="Inactive User";
								return;
							}
							if(AvailCredits==-3)
							{   
								label1.ForeColor=Color.Red;
								lnkSignal.Visible=false;
								label1.Visible=false;
								lnkOffline.Visible=true;
								return;
							}
							if(AvailCredits==-4)
							{   
								label1.ForeColor=Color.Red;
								lnkSignal.Visible=false;
								label1.Text="Trial Expired";
								return;
							}
							// Math.Round uses banker's rounding. 50.4 becomes 50 and shows the red
							// low-credit link; 50.6 becomes 51 and shows black text. 50.5 rounds
							// to even (50) and counts as low.
							if(Math.Round(AvailCredits)<=50)
							{
								label1.ForeColor=Color.Red;
								lnkSignal.Visible=true;
								lnkSignal.LinkColor=Color.Red;
								lnkSignal.Text=DmFlash.Rm.GetString("CodeNo:532");
								lnkSignal.LinkBehavior=LinkBehavior.AlwaysUnderline;
							}
							else
							{
								label1.ForeColor=Color.Black;
								lnkSignal.Visible=false;
							}
							// Any non-negative balance is shown after a resource text, and call
							// placing is disabled in this mode.
							label1.Text=DmFlash.Rm.GetString("CodeNo:Txt386")+AvailCredits.ToString();
							statusBar.Text=DmFlash.Rm.GetString("CodeNo:Txt352a");
							mnuPlaceCall2.Enabled=Janus.Windows.UI.InheritableBoolean.False;
						}
						else
						{
							label1.ForeColor=Color.Red;
							progressBar2.Text=DmFlash.Rm.GetString("CodeNo:Txt352");
							label1.Visible=false;
							lnkOffline.Visible=true;
							pbRed.Visible=true;
							pbGreen.Visible=false;
							statusBar.Text=DmFlash.Rm.GetString("CodeNo:Txt355");
							lnkSignal.Visible=false;
						}		
					}
					catch (System.Exception )
					{
						// A failure anywhere in the web path is handled here with the offline link
						// and a status message, so it never reaches the outer catch.
						label1.ForeColor=Color.Red;
						label1.Visible=false;
						lnkOffline.Visible=true;
						statusBar.Text=DmFlash.Rm.GetString("CodeNo:Txt356a");
						lnkSignal.Visible=false;
					}		
				}

				Cursor.Current=Cursors.Default;	
				
				
			}
			catch (System.Exception )
			{
				statusBar.Text=DmFlash.Rm.GetString("CodeNo:Txt357");
				MessageBox.Show(DmFlash.Rm.GetString("CodeNo:Txt358"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			finally
			{
				NetConnection.Start();
			}
		}

		/// <summary>
		/// A clock change re-registers schedules on a separate thread. IsTimerScheduleThreadStarted
		/// blocks a second thread while one is running, and ReassignSchedules clears it when it
		/// finishes.
		/// </summary>
		void SystemEvents_TimeChanged(object sender, EventArgs e)
		{	
			if(!IsTimerScheduleThreadStarted)//avoid re-schedule to be call in short time
			{
				Thread ThrTimerSchedule=new Thread(new ThreadStart(ReassignSchedules));
				ThrTimerSchedule.Name="eZSMS Timer Schedules";
				ThrTimerSchedule.Start();
				IsTimerScheduleThreadStarted=true;
			}
		}

		/// <summary>
		/// Removes every schedule named in Schedules.xml from EventScheduler.Scheduler, then calls
		/// StartSchedules to register them again against the new clock, except in the Tester
		/// edition. If the file is missing, only the restart step runs.
		/// </summary>
		void ReassignSchedules()
		{
			DataSet dsSchedules=new DataSet();
			if(File.Exists(Application.StartupPath+"\\Schedules.xml"))
			{
				dsSchedules.ReadXml(Application.StartupPath+"\\Schedules.xml");
				if(dsSchedules.Tables.Count>0)
				{
					if(dsSchedules.Tables[0].Rows.Count>0)
					{
						int rows=dsSchedules.Tables[0].Rows.Count;
						for(int i=0;i<rows;i++)
						{
							EventScheduler.Scheduler.RemoveSchedule(dsSchedules.Tables[0].Rows[i]["ScheduleName"].ToString());
						}
					}
				}
			}
			if(eAppEdition!=AppEdition.Tester)
			{
				StartSchedules();
			}
			IsTimerScheduleThreadStarted=false;
		}

		void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
		{
				// Closes the form through CloseMe when Windows reports a logoff or shutdown.
				CloseMe();
		}

		void DeleteSchedule()
		{
			DataSet dsSchedules=null;
			try
			{
				// Deletion is only allowed while the navigation area shows schedules. A selected
				// tree node is handled first; otherwise the selected list items are used;
				// otherwise a message is shown.
				if(officeNavBarAreaTree.Tag.ToString()=="Schedules")
				{   
					TreeView tView=(TreeView)pnlTopGroups.Controls[0];
					// If the file holds no table, the Tables[0] access below throws, and the catch
					// shows the exception message.
					dsSchedules=EventScheduler.XMLWriter.ReadXml();
					if(tView.SelectedNode!=null)		
					{ 	
						if(MessageBox.Show(DmFlash.Rm.GetString("CodeNo:353"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
						{        
							for(int i=0;i<dsSchedules.Tables[0].Rows.Count;i++)
							{
								if(dsSchedules.Tables[0].Rows[i]["ScheduleName"].ToString()==tView.SelectedNode.Text)
								{  
									// Delete only marks the row, so Rows.Count stays the same, but
									// WriteXml leaves the marked row out of the file.
									dsSchedules.Tables[0].Rows[i].Delete();
									dsSchedules.WriteXml(Application.StartupPath +@"\Schedules.xml");
									// This branch removes one schedule directly from the scheduler
									// and the tree, and clears the list view once the tree is
									// empty.
									EventScheduler.Scheduler.RemoveSchedule(tView.SelectedNode.Text);
									TreeNode nds=tView.SelectedNode;
									nds.Remove();
									if(tView.Nodes.Count==0)
										lvDeviceInfo.Items.Clear();
									break; 
								}
							}
							pnlProps.Text=DmFlash.Rm.GetString("CodeNo:Txt360");
						}
					}
					else if(lvDeviceInfo.SelectedItems.Count>0)			
					{	
						if(MessageBox.Show(DmFlash.Rm.GetString("CodeNo:354"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
						{        
							// Each selected item deletes its first matching row, and the file is
							// rewritten after each deletion.
							for(int a=0;a<lvDeviceInfo.SelectedItems.Count;a++)
							{
								for(int i=0;i<dsSchedules.Tables[0].Rows.Count;i++)
								{
									if(dsSchedules.Tables[0].Rows[i]["ScheduleName"].ToString()==lvDeviceInfo.SelectedItems[a].Text)
									{  
										dsSchedules.Tables[0].Rows[i].Delete();
										dsSchedules.WriteXml(Application.StartupPath +@"\Schedules.xml");
										break; 
									}
								}
							}
							// Rereads the file so the list view and tree are rebuilt from what was
							// actually written. An empty file clears the list instead.
							dsSchedules=EventScheduler.XMLWriter.ReadXml();
							if(dsSchedules.Tables.Count>0)
								entities.AddScheduleListViewItems(dsSchedules);
							else
								lvDeviceInfo.Items.Clear();

							BuildSchedulesTree();
							pnlProps.Text=DmFlash.Rm.GetString("CodeNo:Txt360");
						}
					}
					else
					{
						MessageBox.Show(DmFlash.Rm.GetString("CodeNo:355"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				}
				else
				{
					MessageBox.Show(DmFlash.Rm.GetString("CodeNo:356"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
		
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message);
			}
			finally
			{
				dsSchedules=EventScheduler.XMLWriter.ReadXml();
			}

		}
		#endregion
		#region Control Events
		private void tvSchedules_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{  
			// Comparing KeyData.ToString() only matches the bare key. Shift+Delete gives "Delete,
			// Shift" and does nothing.
			if(e.KeyData.ToString()=="Delete")
			{  
				if(officeNavBarAreaTree.Tag.ToString()=="Schedules")
				{
					DeleteSchedule();
					// After deleting, ScheduleContext is called to refresh the schedule context.
					ScheduleContext();
				}
			}
			if(e.KeyData.ToString()=="F2")
			{   
				if(officeNavBarAreaTree.Tag.ToString()=="Schedules")
				{   
					// F2 edits the selected tree node if there is one, otherwise the single
					// selected list item. With zero or several items selected, a warning is shown.
					TreeView tView=(TreeView)pnlTopGroups.Controls[0];
					if(tView.SelectedNode!=null)		
					{	
						EditSchedule(tView.SelectedNode.Text);
					}
					else if(lvDeviceInfo.SelectedItems.Count==1)		
					{
						EditSchedule(lvDeviceInfo.SelectedItems[0].SubItems[0].Text);
					}
					else
					{
						MessageBox.Show(DmFlash.Rm.GetString("CodeNo:357"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					}
				}
			}
		}

		public void ShowOutBox()
		{   
			// Shows the out-box form first, then resets its fields.
			ObjOutBox.Show();
			ObjOutBox.ResetForm();
		}
		private void tvSmsMessages_Click(object sender, System.EventArgs e)
		{
		}
		
		private void DTvContacts_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{   
			try
			{
				// BeginUpdate and EndUpdate wrap the fill so the list redraws once. The item count
				// is read before the labels are updated.
				lvDeviceInfo.BeginUpdate();
				this.Cursor=Cursors.WaitCursor;
				entities.ShowDevices(e.Node);
				int cnt=lvDeviceInfo.Items.Count;
				lvDeviceInfo.EndUpdate();
				pnlProps.Text=DmFlash.Rm.GetString("CodeNo:Txt362")+" "+e.Node.Text;
				statusBar.Text=cnt.ToString()+" "+DmFlash.Rm.GetString("CodeNo:Txt362a");
				this.Cursor=Cursors.Default;
				DataTreeView tv= (DataTreeView)pnlTopGroups.Controls[0];
				// The node text is read from the tree's current SelectedNode rather than from
				// e.Node.
				string strNodeVal=tv.SelectedNode.Text;
				if(strNodeVal=="All Groups" )
				{ 
					MenuOptions();
		
					// The "All Groups" root loads contacts from every group into dsSelected and
					// disables adding a root group.
					dsSelected=modules.GroupManager.GetALLGroupsContacts();//Storing All Groups contacts in a DATA SET

					mnuEditAddRootGroup.Enabled=Janus.Windows.UI.InheritableBoolean.False;
					mnuEditAddRootGroup1.Enabled=Janus.Windows.UI.InheritableBoolean.False;
					AddSubGroup.Enabled=Janus.Windows.UI.InheritableBoolean.True;
	
					mnuFileNewContact.Enabled=Janus.Windows.UI.InheritableBoolean.True;
					mnuToolSearch.Enabled=Janus.Windows.UI.InheritableBoolean.True;
					mnuFileImport.Enabled=Janus.Windows.UI.InheritableBoolean.True;
	
					LvAddContact.Enabled=Janus.Windows.UI.InheritableBoolean.True;
				}
				else
				{		
					// Any other node uses its Tag as the group id; a null Tag converts to 0.
					dsSelected=modules.GroupManager.GetGroupContacts(Convert.ToInt32(tv.SelectedNode.Tag));
					LvAddContact.Enabled=Janus.Windows.UI.InheritableBoolean.True;
					mnuEditAddRootGroup.Enabled=Janus.Windows.UI.InheritableBoolean.True;
					mnuEditAddRootGroup1.Enabled=Janus.Windows.UI.InheritableBoolean.True;
					AddSubGroup.Enabled=Janus.Windows.UI.InheritableBoolean.True;
	
					mnuFileNewContact.Enabled=Janus.Windows.UI.InheritableBoolean.True;
					string strClip="";
					
					IDataObject iData=System.Windows.Forms.Clipboard.GetDataObject();
					
					// Paste and the matching edit item are enabled only when the clipboard holds
					// text that is not blank after trimming.
					if (iData != null && iData.GetDataPresent(DataFormats.Text)) 
					{
						strClip=((String)(iData.GetData(DataFormats.Text))).Trim();
					}
					if (strClip != "" )
					{   
						mnuEditScheduleEdit1.Enabled=Janus.Windows.UI.InheritableBoolean.True;
						mnuPaste.Enabled=Janus.Windows.UI.InheritableBoolean.True;
					}
					else
					{
						mnuEditScheduleEdit1.Enabled=Janus.Windows.UI.InheritableBoolean.False;
						mnuPaste.Enabled=Janus.Windows.UI.InheritableBoolean.False;
					}
	
					mnuFileEditTemplates.Enabled=Janus.Windows.UI.InheritableBoolean.False;
				
					if(lvDeviceInfo.Items.Count==0)
					{
						mnuFileExport.Enabled=Janus.Windows.UI.InheritableBoolean.False;
						mnuToolSendSMS.Enabled=Janus.Windows.UI.InheritableBoolean.True;
						mnuSMSSchedule.Enabled=Janus.Windows.UI.InheritableBoolean.False;
						mnuSelectAll.Enabled=Janus.Windows.UI.InheritableBoolean.False;
					}
					else
					{
						mnuFileExport.Enabled=Janus.Windows.UI.InheritableBoolean.True;
						mnuToolSendSMS.Enabled=Janus.Windows.UI.InheritableBoolean.True;
						mnuSMSSchedule.Enabled=Janus.Windows.UI.InheritableBoolean.True;
						// Select-all is disabled when every row is already selected, for example 3
						// items with 3 selected.
						if(lvDeviceInfo.Items.Count==lvDeviceInfo.SelectedItems.Count)
							mnuSelectAll.Enabled=Janus.Windows.UI.InheritableBoolean.False;
						else
							mnuSelectAll.Enabled=Janus.Windows.UI.InheritableBoolean.True;
				
					}
					mnuFileEditGroups1.Enabled=Janus.Windows.UI.InheritableBoolean.True;
					mnuFileEditContacts.Enabled=Janus.Windows.UI.InheritableBoolean.True;
					mnuToolDelete.Enabled=Janus.Windows.UI.InheritableBoolean.True;
					mnuEditSchedule.Enabled=Janus.Windows.UI.InheritableBoolean.True;
				}
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message);
			}
		}
		private void DTvContacts_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{	
			TreeView tv= (TreeView)pnlTopGroups.Controls[0];
			// GetNodeCount(true) counts descendants at every depth. SendFlag is true when the node
			// under the pointer has any, and stays unchanged when the click misses every node.
			TreeNode tn=tv.GetNodeAt(e.X,e.Y);
			Point p=new Point(e.X,e.Y);
			p=tv.PointToClient(p);
	
			if(tn!=null)
			{ 
				if(tn.GetNodeCount(true)>0)
				{
					SendFlag=true;
				}
				else
				{
					SendFlag=false;
				}
			}
			try
			{
				if(e.Button==MouseButtons.Right)
				{
					// BeginInvoke queues showTreeMenu to run after this mouse event finishes,
					// passing the raw event coordinates.
					BeginInvoke(showTreeMenu,new object[]{e.X,e.Y});
				}
			}
			catch (System.Exception )
			{
				
			}
		}
		
		private void DTvContacts_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{   
			// Checks run in order: a null label (edit cancelled) restores the old text; then an
			// empty label, the name "All Groups" in any case, a length outside 1–49 or only
			// whitespace, and any of @ . , ! ' are each rejected. A name equal to the old one,
			// ignoring case, is cancelled silently. For example, "A.B" fails the character check
			// and a 50-character name fails the length check.
			int iStatus=0;
			if(e.Label!=null)
			{
				if(e.Label!="")
				{
					if(string.Compare(e.Label,"All Groups",true)!=0)
					{
						if(e.Label.Length>0 && e.Label.Length<50 && e.Label.Trim().Length>0)
						{
							if(e.Label.IndexOfAny(new char[] { '@', '.', ',', '!', '\'' })==-1)
							{
								if(string.Compare(e.Label,strNodeBeforeEdit,true)!=0)
								{
									// Saves the trimmed name using the old name and NodeId, both
									// stored by BeforeLabelEdit. Only a return value of 1 keeps
									// the edit; any other value restores the old text.
									iStatus=modules.GroupManager.UpdateGroupName(e.Label.Trim(),strNodeBeforeEdit,strNodeBeforeEdit,NodeId);
									if(iStatus==1)
									{
										e.Node.EndEdit(false);
									}
									else
									{
										MessageBox.Show(DmFlash.Rm.GetString("CodeNo:358"),DmFlash.Rm.GetString("CodeNo:358a"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
										e.Node.Text=strNodeBeforeEdit;
										e.CancelEdit=true;
									}
								}
								else
								{
									e.CancelEdit=true;
								}
							}
							else
							{
								e.CancelEdit=true;
								MessageBox.Show(this,DmFlash.Rm.GetString("CodeNo:359"),DmFlash.Rm.GetString("CodeNo:359a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
							}

						}	
						else
						{
							e.CancelEdit=true;
							MessageBox.Show(this,DmFlash.Rm.GetString("CodeNo:360"),DmFlash.Rm.GetString("CodeNo:360a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
							e.Node.Text=strNodeBeforeEdit;
							e.CancelEdit=true;
						}
					}
					else
					{
						MessageBox.Show(this,DmFlash.Rm.GetString("CodeNo:361"),DmFlash.Rm.GetString("CodeNo:361a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
						e.Node.Text=strNodeBeforeEdit;
						e.CancelEdit=true;
					}
				}
				else
				{
					MessageBox.Show(this,DmFlash.Rm.GetString("CodeNo:362"),DmFlash.Rm.GetString("CodeNo:362a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
					e.Node.Text=strNodeBeforeEdit;
					e.CancelEdit=true;
				}
			}
			else
			{
				e.Node.Text=strNodeBeforeEdit;
				e.CancelEdit=true;
			}
		}

		private void DTvContacts_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{   
			// Stores the old text and the parent's group id for AfterLabelEdit, and blocks
			// renaming the "All Groups" root.
			strNodeBeforeEdit=e.Node.Text;
			if(strNodeBeforeEdit=="All Groups")
			{
				MessageBox.Show(DmFlash.Rm.GetString("CodeNo:363"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
				e.CancelEdit=true;
				return;
			}	
			NodeId=Convert.ToInt32(e.Node.Parent.Tag);
		}

		void DeleteGroup()
		{   
			try
			{   DataTreeView tv= (DataTreeView)pnlTopGroups.Controls[0];
				if(tv.SelectedNode!=null)
				{
					string strNodeVal=tv.SelectedNode.Text;
					// The group id comes from the node's Tag. The node is removed from the tree
					// only after DeleteGroups returns, so a throw leaves the tree unchanged.
					int iDelVal=Convert.ToInt32(tv.SelectedNode.Tag);
					if(strNodeVal!="All Groups")
					{					    
						TreeNode nd=null;
						nd=tv.SelectedNode;
						if(MessageBox.Show(DmFlash.Rm.GetString("CodeNo:364")+" "+tv.SelectedNode.Text+" "+DmFlash.Rm.GetString("CodeNo:364a") , DmFlash.Rm.GetString("CodeNo:364b"),MessageBoxButtons.YesNo,MessageBoxIcon.Information)==DialogResult.Yes )
						{
							modules.GroupManager.DeleteGroups(iDelVal);
							nd.Remove();
						}
					}
					else
					{
						MessageBox.Show(DmFlash.Rm.GetString("CodeNo:365"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					}
				}
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message);
			}
		}

		/// <summary>
		/// Grp_id comes from the selected node's Tag and Sub_Grp_Id from its parent's Tag. For "All
		/// Groups", Sub_Grp_Id stays 0. The selected text is stored in strSelectedNodeText, and the
		/// dialog is shown modally and disposed after it closes.
		/// </summary>
		void SenGrpSMS(string network)
		{
			int Grp_id=0;
			int Sub_Grp_Id=0;
			System.Windows.Forms.TreeNode SelectedNode=null;
			SelectedNode=((DataTreeView)pnlTopGroups.Controls[0]).SelectedNode;
			if(SelectedNode != null)
			{
				strSelectedNodeText = SelectedNode.Text;        
				if(strSelectedNodeText != "All Groups")
				{
					Grp_id=Convert.ToInt32(SelectedNode.Tag);
					Sub_Grp_Id=Convert.ToInt32(SelectedNode.Parent.Tag);            
				}
				else
				{
					Grp_id=Convert.ToInt32(SelectedNode.Tag);        
				}
				DmFrmSendGrpSMS FrmSendMsg = new DmFrmSendGrpSMS(this,network,Grp_id,Sub_Grp_Id);
				FrmSendMsg.ShowDialog(this);	
				FrmSendMsg.Dispose();
			} 
			else 
			{
				MessageBox.Show("Please select a Group or Contact to Send SMS","eZSMS Manager",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}
		void SendSMSToSelected()
		{
			// Capture_SelectedRows fills dsSelected. At most 5000 rows are allowed, so 5000 opens
			// the send form and 5001 shows a message instead.
			Capture_SelectedRows();
			if(dsSelected.Tables[0].Rows.Count <= 5000)
			{
				DmFrmSendSelectedGrpSMS FrmSendMsg2 = new DmFrmSendSelectedGrpSMS(this);
				FrmSendMsg2.ShowDialog(this);	
			}
			else
			{
				MessageBox.Show(DmFlash.Rm.GetString("CodeNo:366"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information); 
			}
		}

		
		private void CloseClick(object obj, EventArgs ea) 
		{ 
		}
		private void TitleClick(object obj, EventArgs ea) 
		{
			// A click on the title opens the same message view as a click on the content.
			ContentClick(obj, ea);
		}
		private void ContentClick(object obj, EventArgs ea) 
		{
			// The sender must be a TaskbarNotifier; the cast throws for any other object. Its
			// number, timestamp and text fill a modal message form.
			TaskbarNotifier tn = (TaskbarNotifier)obj;
			DmFrmShowMessage objFrmShowMessage=new DmFrmShowMessage(this,tn.MobleNo,tn.DateTimeStamp,tn.Message);
			objFrmShowMessage.ShowDialog();
		}

		private void DTvContacts_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
		
		}

		void AddingSubGroup()
		{  
			// Sub-groups can only be added while the navigation area shows contacts. The tree is
			// rebuilt only when the dialog returns OK and the area still shows contacts.
			if(officeNavBarAreaTree.Tag.ToString()=="Contacts")
			{   
				DmFrmNewGroup frm=new DmFrmNewGroup(this,true,true,true);
				DialogResult result=frm.ShowDialog(this);
			
				if(result==DialogResult.OK)
				{
					if(officeNavBarAreaTree.Tag.ToString()=="Contacts")
					{
						BuildContactsTree();
					}
				}
			}
			else
			{ 
				MessageBox.Show(DmFlash.Rm.GetString("CodeNo:367"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
			}	
		}
		#endregion
	}
}
