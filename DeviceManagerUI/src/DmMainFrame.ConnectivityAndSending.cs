/*
 * Keeps the main window's connectivity display and SMS sending in step with background work.
 * Network checks run on a worker thread started from a timer, and their results come back through
 * event handlers that marshal onto the UI thread, recolor the signal and status controls, and
 * signal the shared AutoResetEvent. SendingMessages waits on that event, then starts one or more
 * SmsManagerDemo sender threads over the outbox and joins them all. If failures remain, it sets a
 * timed retry interval. The rest handles outbox dialogs, inbox sounds, update prompts and small UI
 * events.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;  
using System.Collections;
using System.Threading;
using System.Web;
using System.Configuration;
using System.Runtime.InteropServices;
using DeviceManager.UI.modules;
using GsmLink;
using DeviceManager.Modules;
using OfficeNavBar;
using TemplatWizard;

namespace DeviceManager.UI
{
	/// <summary>
	/// Summary description for DmMainFrame.
	/// </summary>
	public partial class DmMainFrame : System.Windows.Forms.Form
	{	

	
       #region Class Level Variable Declarationss
		public static int SentCount=0;
		public static int FailedCount = 0;
		public static int TotalCount =0;

		private static int callcount=0;
		public  delegate void InvokeMethodFromThread();
		private delegate void ShowMenu(int x, int y);
		
		public static bool IsInvokeRequired=false;
		public static bool IsThreadStarted=false;
		public static bool IsNetworkThreadStarted=false;
		public static bool IsTimerScheduleThreadStarted=false;
		public static int RetryCount=0;
		public static bool statusquery=false;

		public static bool AutoUpdate=false;
		public static bool NewVersion=false;
		public static DataSet ds=null;
		public static DataSet dsSelected=null;
		public static bool SendFlag=false;
		public static ArrayList aylSelectedNos=null;
		public static ArrayList aylSelectedNames=null;
		
		
		/// <summary>
		/// Decrypted once when the type is first used; an exception here surfaces as a
		/// TypeInitializationException on first access to any static member of the form.
		/// </summary>
		public static string strEncryptUrl = Security.Decrypt(ConfigurationSettings.AppSettings["EncryptUrl"]);
        public static DataSet DsTemplateTotalSMS=null;
        public static DataSet DsTemplateSelectedSMS=null;

		public static int LogFlag=1;


		public static string OutBoxStatus= DmFlash.Rm.GetString("CodeNo:Txt74") + ">>";

		public static string uid="";
		public static string UnicodeUrl="";
		public static string pwd="";
		public static string Sender="";
		public static string url="";
		public static string CreditsUrl="";
		public static string SenderNumber="";


		public static bool SendingOption=true;
		public static double AvailCredits=0;
		
       public static int WebRequestTimeOut=0;
		/// <summary>
		/// Shared wake-up signal: the connectivity handler sets it, and the SendingMessages loop
		/// waits on it before each sending pass.
		/// </summary>
		public static AutoResetEvent Event = null;
		/// <summary>
		/// Wait timeout in milliseconds for the sending loop; -1 means wait with no timeout.
		/// Writers take SmsManagerDemo.AutoResetTimeIntervalLock.
		/// </summary>
		public static int AutoResetTimeInterval=-1;
		/// <summary>
		/// While true the sending loop keeps running; it is read both before waiting and after
		/// waking, so clearing it and setting Event stops the loop without starting another pass.
		/// </summary>
		public static bool AutoResetEventFlag=true;
		public static bool ChildThreadClosingFlag=true;
		public static string strCPUID="";
	    private static bool AutoDetectFlag = true;
		#endregion

		/// <summary>
		/// Applies a stop notification's status and credentials to the status bar and signal
		/// controls, then shows an information box. There is no InvokeRequired check here, so the
		/// caller must already be on the UI thread.
		/// </summary>
		private void Obj_NotifyConnectivity(object obj)
		{
			try
			{
				Stopdevice ObjStopFrame = (Stopdevice)obj;
				statusBar.Text = ObjStopFrame.StatusText;
				string strTemp = ObjStopFrame.Credentials;
				// Credentials are split on ':' and the second part is read as a signal number. For
				// "abc:40", strArr[1] is "40", and 40 <= 50 gives the red warning link; "abc:70"
				// gives black with the link hidden. A value with no ':' is drawn red with no link.
				// A non-numeric second part throws and is shown in the catch.
				string[] strArr = strTemp.Split(':');
				if (strArr.Length>1)
				{
					if (Convert.ToInt32(strArr[1])<=50)
					{
						label1.ForeColor = System.Drawing.Color.Red;
						lnkSignal.LinkColor = System.Drawing.Color.Red;
						lnkSignal.Text = DmFlash.Rm.GetString("CodeNo:532");
						lnkSignal.Visible = true;
						lnkSignal.LinkBehavior = LinkBehavior.AlwaysUnderline;

					}
					else
					{
						label1.ForeColor = System.Drawing.Color.Black;
						lnkSignal.LinkColor = System.Drawing.Color.Black;
						lnkSignal.Visible = false;
					}
				
				}
				else
				{
					label1.ForeColor = System.Drawing.Color.Red;
					lnkSignal.LinkColor = System.Drawing.Color.Black;
					lnkSignal.Visible = false;
				}
				label1.Text = ObjStopFrame.Credentials;
				progressBar2.Text = "Web";
                progressBar2.Position = 0; 
				MessageBox.Show(DmFlash.Rm.GetString("CodeNo:380F"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information); 
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		
		private void ObjNetConnectivity_NotifyNetConnectivity(object obj,bool temp)
		{
			// Notifications arrive on the network thread, so the call is re-posted to the UI
			// thread with the same arguments and this invocation returns at once.
			if (InvokeRequired)
			{
				BeginInvoke(new NetConnectivity.NotifyNetConnection(ObjNetConnectivity_NotifyNetConnectivity), new object[] { obj, temp });
				return;
			}
			try
			{
				NetConnectivity ObjNetConnectivity = (NetConnectivity)obj;
				// The bool chooses which of the two indicator pictures is visible.
				if (temp)
				{
					pbGreen.Visible =true;
					pbRed.Visible = false;
				}
				else
				{
					pbGreen.Visible =false;
					pbRed.Visible = true;
				}
				statusBar.Text= ObjNetConnectivity.StatusText;
				string strTemp = ObjNetConnectivity.Credentials;
				string[] strArr = strTemp.Split(':');
				if (strArr.Length>1)
				{
					if (Convert.ToInt32(strArr[1])<=50)
					{
						label1.ForeColor = System.Drawing.Color.Red;
						lnkSignal.LinkColor = System.Drawing.Color.Red;
						lnkSignal.Text = DmFlash.Rm.GetString("CodeNo:532");
						lnkSignal.Visible = true;
						lnkSignal.LinkBehavior = LinkBehavior.AlwaysUnderline;

					}
					else
					{
						label1.ForeColor = System.Drawing.Color.Black;
						lnkSignal.ForeColor = System.Drawing.Color.Black;
						lnkSignal.Visible = false;
					}
				
				}
				else
				{
					label1.ForeColor = System.Drawing.Color.Red;
					lnkSignal.ForeColor = System.Drawing.Color.Black;
					lnkSignal.Visible = false;
				}
				// Wakes the sending loop after each connectivity result, so queued messages are
				// tried once the link state is known.
				Event.Set();
				label1.Text = ObjNetConnectivity.Credentials;
				// Only the exact text "Offline" swaps the label for the clickable offline link.
				if (label1.Text == "Offline")
				{
					label1.Visible = false;
					lnkOffline.Visible = true;
				}
				else
				{
					label1.Visible = true;
					lnkOffline.Visible = false;
				}
				progressBar2.Text =DmFlash.Rm.GetString("CodeNo:Txt382");
                progressBar2.Position = 0; 

			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// The timer is stopped at entry and restarted at the end, so each interval counts from the
		/// end of the previous handler. Connectivity polling only runs when SendingOption is false.
		/// </summary>
		private void NetConnection_Tick(object sender, System.EventArgs e)
		{
			NetConnection.Stop();
			if(SendingOption==false)
			{
				// At most one network thread is started here. The flag is then set under the
				// shared lock on every tick, even when it is already true.
				if (IsNetworkThreadStarted==false)
				{	
					NetConnectivity ObjNetConnectivity = new NetConnectivity();
					ObjNetConnectivity.NotifyNetConnectivity += new NetConnectivity.NotifyNetConnection(ObjNetConnectivity_NotifyNetConnectivity);
					Thread ObjNetConnectivityThread = new Thread(new ThreadStart(ObjNetConnectivity.Start));
					ObjNetConnectivityThread.Name = "Device Stop Thread";
					ObjNetConnectivityThread.Start();
				}
			lock(NetConnectivity.LockonNetworkThread)
			{
				IsNetworkThreadStarted=true;
			}
			}
			NetConnection.Start();
		}

		/// <summary>
		/// When the outbox holds any rows, the prompt offers only OK, and an OK result starts
		/// sending the outbox.
		/// </summary>
		private void GetMessagesFromOutBox()
		{
			DeviceManager.UI.modules.DBUtilities objDBUtilities = new DeviceManager.UI.modules.DBUtilities();
			if (objDBUtilities.GetAllMessagesFromOutbox().Tables[0].Rows.Count>0)
			{
				if (MessageBox.Show(DmFlash.Rm.GetString("CodeNo:382"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information)==DialogResult.OK)
					SendMessagesFromOutbox();
			}
		}

		private void Mfpbar_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				if (objnav!=null)
				{
					// Unless the nav bar shows the text of that one resource string, the selected
					// tree node's text (or empty) is copied into the properties panel.
					if (!objnav.Text.Equals(DmFlash.Rm.GetString("CodeNo:530")))
					{
						TreeView Mtree =(TreeView)pnlTopGroups.Controls[0];
						if (Mtree.SelectedNode!=null)
						{
							pnlProps.Text =Mtree.SelectedNode.Text;
						}
						else
						{
							pnlProps.Text="";
						}
					}
				}
				mnuSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.False;
				DeviceManager.UI.modules.DBUtilities objDBUtilities = new DeviceManager.UI.modules.DBUtilities();
				// Export is enabled only when the outbox has items.
				if (objDBUtilities.GetOutBoxItemsCount()>0)
				{
				mnuFileExport.Enabled = Janus.Windows.UI.InheritableBoolean.True;
				}
				else
				{
				mnuFileExport.Enabled = Janus.Windows.UI.InheritableBoolean.False;
				}
				// ShowDialog blocks until the outbox window closes, so ResetForm runs after the
				// user is done with it.
				ObjOutBox.ShowDialog();
				ObjOutBox.ResetForm();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

		}

		private void pnlEntities_Click(object sender, System.EventArgs e)
		{
			
		}

		private void label1_MouseHover(object sender, System.EventArgs e)
		{
			try
			{
			ToolTip TT = new ToolTip();
		// Uses the same "x:number" parse as the notify handlers. A label with no ':' or with a
		// non-numeric part throws, and the empty catch leaves no tooltip.
		string strTemp = label1.Text;
		string[] strArr = strTemp.Split(':');
	
				if (Convert.ToInt32(strArr[1])<=50)
				{
					TT.SetToolTip(label1, DmFlash.Rm.GetString("CodeNo:532"));
				}
			}
			catch(Exception) 
			{
              
			}
		}

		private void lnkSignal_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Only acts when SendingOption is false and the link has text.
				if ((SendingOption==false)&&(lnkSignal.Text!=""))
				{
					OptionInWeb();
					GetWebBrowser();
				}
			}
			catch(Exception ex)
			{
			MessageBox.Show(ex.Message);
			}
		}




		private void lvDeviceInfo_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try
			{
				// In Contacts view only the MobileNo, FirstName and LastName headers (spaces
				// removed) are kept as the sort column.
				if(officeNavBarAreaTree.Tag.ToString()=="Contacts")
				{
					LvColName=lvDeviceInfo.Columns[e.Column].Text.Replace(" ","").Trim();
					if((LvColName == "MobileNo") || (LvColName == "FirstName") || (LvColName == "LastName"))
						LvColName = LvColName;
					else
						LvColName = "";
				}
				else
				{
					LvColName = lvDeviceInfo.Columns[e.Column].Text;
					if(LvColName.Replace(" ","").Trim()!="")
						LvColName="";
					else
						LvColName="";
				}
				// Reads the list's current sort order by its enum name to pick the direction
				// string.
				if(lvDeviceInfo.SortOrder.ToString()=="Ascending")
				{
					ColOrder="asc";
				}
				else
				{
					ColOrder="desc";
				}
           }
			catch(Exception)
			{
				
			}
		}

		/// <summary>
		/// Worker loop. Each pass waits on Event or the timeout, picks the thread count, resets the
		/// timeout to -1, runs all senders to completion, and sets a timed retry only if the outbox
		/// still has failures.
		/// </summary>
		private void SendingMessages()
		{ 
			DeviceManager.UI.modules.DBUtilities objDbUtilities = new DeviceManager.UI.modules.DBUtilities();
			try
			{
			
				while(AutoResetEventFlag==true)
			{
			try
			{
		
				// With AutoResetTimeInterval at -1 this waits until Event is set; with a
				// configured value it also wakes on timeout to retry failed items.
				Event.WaitOne(AutoResetTimeInterval,false);


				// When SendingOption is true a single sender thread is used; otherwise the
				// configured count is used.
				if(SendingOption==true)
				{
					NoOfThreads=1;					
				}
				else
				{
					NoOfThreads = ConfigNoOfThreads;
				}
				// Resetting to -1 before the batch means the next wait has no timeout unless this
				// pass ends with failures or an exception.
				lock (SmsManagerDemo.AutoResetTimeIntervalLock)
				{
					AutoResetTimeInterval=-1;
				}
	
				if(AutoResetEventFlag==true)
				{
					// One SmsManagerDemo per thread index. Each gets the device and sending mode,
					// is started with NewThread(count), and has its credit-update event subscribed
					// after it starts.
					SmsManagerDemo[] SmsManagerObj = new SmsManagerDemo[NoOfThreads];		
					objDbUtilities.UpdateOutboxStatus();
					for(int count=0;count<NoOfThreads;count++)
					{					
						SmsManagerObj[count]=new SmsManagerDemo();
						SmsManagerObj[count].Device = device;
						SmsManagerObj[count].SendingOption = SendingOption;
						SmsManagerObj[count].NewThread(count);	
						SmsManagerObj[count].EventUpdateCredits+=new UpdateCredits(smsmngr_EventUpdateCredits);
					}
					ChildThreads = true;														
					// Joins every sender that exposes a thread handle, so ChildThreads stays true
					// until the whole batch has finished.
					for(int count=0; count<NoOfThreads; count++)
					{
						if (SmsManagerObj[count].ThreadHandle != null)
							SmsManagerObj[count].ThreadHandle.Join();
					}
					ChildThreads = false;
					ChildThreadClosingFlag = true;
					// Example: if 3 outbox rows failed, the next wait uses
					// ConfigAutoResetTimeInterval, so the loop retries after that delay even
					// without a new signal.
					if(objDbUtilities.GetOutBoxFailedCount()>0)
					{	
						lock (SmsManagerDemo.AutoResetTimeIntervalLock)
						{
							AutoResetTimeInterval = ConfigAutoResetTimeInterval;
						}
					}
				}
			}
			catch(Exception)
			{
				// Any error in a pass also sets the retry timeout, so the loop tries again after
				// the configured delay.
				ChildThreads = false;
				lock (SmsManagerDemo.AutoResetTimeIntervalLock)
				{
					AutoResetTimeInterval = ConfigAutoResetTimeInterval;
				}
			}
		    }
			}
			catch(Exception)
			{
			}
		}


		/// <summary>
		/// Each call adds another set of handlers, so calling it twice for the same device makes
		/// each event fire its handler twice.
		/// </summary>
		public void BindDeviceEvents()
		{				
			device.Connected			+= new EventHandler(Connected);
			device.Disconnected			+= new EventHandler(Disconnected);
			device.BatteryLevelChanged	+= new BatteryLevelChangedEventHandler(BatteryLevelChanged);
			device.SignalQualityChanged	+= new SignalQualityChangedEventHandler(SignalQualityChanged);
			device.MessageReceived      += new MessageReceivedEventHandler(MessageReceived);
		}

		/// <summary>
		/// Bit flags in the Win32 PlaySound style, combined with '|'. SND_FILENAME | SND_ASYNC is
		/// 0x20001, which plays a file path without blocking.
		/// </summary>
		[Flags]
		public enum SoundFlags : int
		{
			SND_SYNC = 0x0,
			SND_ASYNC = 0x1,
			SND_NODEFAULT = 0x2,
			SND_MEMORY = 0x4,
			SND_LOOP = 0x8,
			SND_NOSTOP = 0x10,
			SND_NOWAIT = 0x00002000,
			SND_ALIAS = 0x00010000,
			SND_ALIAS_ID = 0x00110000,
			SND_FILENAME = 0x00020000,
			SND_RESOURCE = 0x00040004,
		}
		
		private void InboxAlert()
		{
			//This part plays wav files -> using an API.
			//It has a built in Beep -> just for compatibility
			int ierror = 0;
			// The notification sound is looked up next to the executable; if it is missing, or
			// PlaySound returns false, a short beep is used instead.
			string sfile = Application.StartupPath + "\\notify.wav";
			try 
			{
				if (System.IO.File.Exists(sfile) == true) 
				{
					if (PlaySound(sfile, IntPtr.Zero, SoundFlags.SND_FILENAME | SoundFlags.SND_ASYNC) == false) 
					{
						Beep(3000, 50);
					}
				}
				else 
				{
					Beep(3000, 50);
				}
			}
			catch 
			{
				// On an exception, the beep happens only if a Win32 error code was recorded.
				ierror = Marshal.GetLastWin32Error();
				if (ierror != 0) 
				{
					Beep(3000, 50);
				}
			}
		}

		private void ObjAutoUpdate_Eevent_NewUpdates()
		{
			try
			{
				// On Yes, an updater executable next to the application is launched and the window
				// closes. If the launch throws, the empty catch leaves the window open.
				if(MessageBox.Show(this,"A Newer Version/Updates found Would you like to download and Update Now", "eZSMSManger Updater", MessageBoxButtons.YesNo , MessageBoxIcon.Information)==DialogResult.Yes)
				{
					System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, "quameRen.exe"));
					CloseMe();
				}   
			}
			catch(Exception)
			{
				 
			}
		}

		private void ObjAutoUpdate_Eevent_NoUpdates()
		{
          MessageBox.Show(this,"You are running the latest version of eZSMS.", "eZSMSManger Updater", MessageBoxButtons.OK , MessageBoxIcon.Information);
		}

		private void ObjAutoUpdate_Event_Exception()
		{
			string strTemp ="Unable to connect to server.\n\nIt seems that you don't have internet connection\n\nor you are behind the firewall,\n\nConect to internet and try updates later";

			MessageBox.Show(this,strTemp, "eZSMSManger Updater", MessageBoxButtons.OK , MessageBoxIcon.Error);
		}

		private void ObjAutoUpdate_Event_NewVersion()
		{
			if(MessageBox.Show(this,"Your eZSMS Updates already downloaded, would you like to Install eZSMS Updates Now?","eZSMS Manager",MessageBoxButtons.YesNo , MessageBoxIcon.Information)==DialogResult.Yes)
			{
				// The installer is launched only when the temp folder and all three setup files
				// exist. Every outcome clears the Newversion setting, and each failure path also
				// sets NewVersion to false.
				if(Directory.Exists(Application.StartupPath +"\\temp"))
				{
					if(File.Exists(Application.StartupPath  +"\\temp\\SMSSetUp.msi"))
					{
						if(File.Exists(Application.StartupPath +"\\temp\\Setup.Exe"))
						{
							if(File.Exists(Application.StartupPath +"\\temp\\Setup.Ini"))
							{

								System.Diagnostics.Process.Start(Application.StartupPath +"\\temp\\Setup.Exe");
								this.UpdateConfiguration();
								this.CloseMe();
							}
							else
							{
								MessageBox.Show("eZSMS downloads are unavailable or corrupted\n Please check for updates again","eZSMS Manager",MessageBoxButtons.OK , MessageBoxIcon.Information);
								this.UpdateConfiguration();
								NewVersion=false;
							}
						}
						else
						{
							MessageBox.Show("eZSMS downloads are unavailable or corrupted\n Please check for updates again","eZSMS Manager",MessageBoxButtons.OK , MessageBoxIcon.Information);
							this.UpdateConfiguration();
							NewVersion=false;
						}
					}
					else
					{
						MessageBox.Show("eZSMS downloads are unavailable or corrupted\n Please check for updates again","eZSMS Manager",MessageBoxButtons.OK , MessageBoxIcon.Information);
						this.UpdateConfiguration();
						NewVersion=false;
					}
				}
				else
				{
					MessageBox.Show("eZSMS downloads are unavailable or corrupted\n Please check for updates again","eZSMS Manager",MessageBoxButtons.OK , MessageBoxIcon.Information);
					this.UpdateConfiguration();
					NewVersion=false;
				}
			}

		}

		private void UpdateConfiguration()
		{
			// The application config file is read as a DataSet. The second table is treated as
			// key/value rows with the key in column 0 and the value in column 1.
			DataSet ds = new DataSet();
			ds.ReadXml(Application.ExecutablePath +".config");
			
			// With fewer than two tables nothing is changed or written. Otherwise every row keyed
			// "Newversion" is set to "false", and WriteXml regenerates the whole file from the
			// DataSet.
			if(ds.Tables.Count>1)
			{
				for(int i=0; i<ds.Tables[1].Rows.Count; i++)
				{
					if(ds.Tables[1].Rows[i][0].ToString()=="Newversion")
					{
						ds.Tables[1].Rows[i][1]="false";
							
					}
				}
				ds.Tables[1].AcceptChanges();

				ds.WriteXml(Application.ExecutablePath +".config");
			}


		}

		private void lnkBuyCredits_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start("http://shop.example/catalog/daa5515e-a331-44fd-b9d3-dae6cc8cb54b.aspx");
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void officeNavBarAreaTree_Resize(object sender, System.EventArgs e)
		{
			
			// A tree collapsed to zero width is given 10 pixels so it does not vanish.
			if (officeNavBarAreaTree.Width ==0)
			{
				officeNavBarAreaTree.Width=10;
			}
		}

		private void lnkOffline_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// After confirmation, a wait cursor is shown while WebOption runs and restored
			// afterwards.
			if (MessageBox.Show("Are you sure you want to connect the internet","eZSMS Manager",MessageBoxButtons.OKCancel,MessageBoxIcon.Information)==DialogResult.OK)
			{	
				Cursor.Current = Cursors.WaitCursor;
				WebOption();
				Cursor.Current = Cursors.Default;
			}
		}

	}
}
