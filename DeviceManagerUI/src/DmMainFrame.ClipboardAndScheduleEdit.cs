/*
 * Main-form actions for the list view, the clipboard, inbox logs, editing and deleting schedules,
 * and menu state. CopyData turns the selected rows of lvDeviceInfo into tab-separated, quoted text
 * on the clipboard. Pastedata parses clipboard text back into a new table in DsPaste and then
 * opens DmFrmXML. Most methods branch on the string in officeNavBarAreaTree.Tag, such as
 * "Contacts", "Templates", "Schedules" or "SmsMessages", and that value decides which work runs.
 * EditSchedule and PopulateSchedule both read Schedules.xml from the startup folder, and
 * EditSchedule calls PopulateSchedule afterwards to rebuild the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Runtime.InteropServices;
using System.IO;
using System.Resources;
using System.Drawing.Printing;
using System.Management;
using Janus.Windows.UI.Dock;

using DeviceManager.Controls;
using DeviceManager.UI.modules;
using OfficeNavBar;
using AxSHDocVw;


namespace DeviceManager.UI
{
	public partial class DmMainFrame : System.Windows.Forms.Form
	{
		public void SelectAllData()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				lvDeviceInfo.SelectedIndexChanged-=new EventHandler(lvDeviceInfo_SelectedIndexChanged_1);
				
				int Count = lvDeviceInfo.Items.Count ;
				lvDeviceInfo.Focus();
				for(int i=0;i<Count;i++)
				{
					lvDeviceInfo.Items[i].Selected=true;
				}
				lvDeviceInfo.SelectedIndexChanged+=new EventHandler(lvDeviceInfo_SelectedIndexChanged_1);
				// Once every item is selected, Select All has nothing left to do, so it is
				// disabled here and template editing is enabled.
				this.mnuFileEditTemplates.Enabled = Janus.Windows.UI.InheritableBoolean.True;
				this.mnuSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.False;
				Cursor.Current = Cursors.Default;
			}
			catch(Exception ex)
			{
				this.lvDeviceInfo.SelectedIndexChanged+=new EventHandler(lvDeviceInfo_SelectedIndexChanged_1);
				MessageBox.Show(ex.Message);
			}
		}

		public void CopyData()
		{
			try
			{
				lvDeviceInfo.Focus();
				int Rowcount=1;
				int ColumnCount=0;
				int ItemCount =lvDeviceInfo.Items.Count ;
				// The column count comes from the first selected row's subitems, and every other
				// selected row is read to that same width. If a row has fewer subitems, the
				// SubItems indexer throws, and the catch below shows the message. If nothing is
				// selected, the count stays 0 and nothing is copied.
				if(lvDeviceInfo.SelectedItems.Count>0)
				{
					ColumnCount =lvDeviceInfo.SelectedItems[0].SubItems.Count ;
				}
				else
				{
					ColumnCount=0;
				}
				if(ColumnCount!=0)
				{
					System.Text.StringBuilder sb=new System.Text.StringBuilder(ItemCount*ColumnCount*5);
					DialogResult dr=DialogResult.Yes ;
					// Lists with more than 20000 items need the user's confirmation first.
					// Answering No leaves dr at No, and the method copies nothing.
					if(ItemCount>20000)
						dr=MessageBox.Show(Rm.GetString("CodeNo:Txt364"),Rm.GetString("CodeNo:10a"),MessageBoxButtons.YesNo,MessageBoxIcon.Question);
					if(dr==DialogResult.Yes)
					{
						ListView.ListViewItemCollection listcoll=lvDeviceInfo.Items ;
						int Columncol=lvDeviceInfo.Columns.Count ;
						//add column names in clipboard

                        if (officeNavBarAreaTree.Tag.ToString() =="Contacts")
						{
							// In the Contacts view the header holds only the list's column titles,
							// with no serial-number column in front.
							for(int i=0;i<Columncol;i++)
							{
								sb=sb.Append("\"" + lvDeviceInfo.Columns[i].Text  + "\"");
								if(i<Columncol-1)
								{
									sb.Append("\t");
								}
							}
							sb=sb.Append("\r\n");
							statusBar.Text=Rm.GetString("CodeNo:Txt365");
							for(int i=0;i<ItemCount;i++)
							{
								if(listcoll[i].Selected)
								{
									// The running row number is written first, and the loop then
									// starts at subitem 1, so the number takes the place of
									// subitem 0. With subitems A, B, C the row becomes
									// 1\t"B"\t"C".
									sb.Append(Rowcount);
									for(int j=1;j<ColumnCount;j++)
									{
										sb.Append("\t");
									    sb.Append("\"" + listcoll[i].SubItems[j].Text + "\"")  ;
									}
									sb.Append("\r\n");
									Rowcount++;
								}
							}
						}
						else
						{
							// In every other view an extra "S.No" header is added, and each row
							// writes its number and then all subitems starting at 0. With subitems
							// A, B, C the row becomes 1\t"A"\t"B"\t"C".
							sb.Append("S.No\t");
							for(int i=0;i<Columncol;i++)
							{
								sb.Append("\"" + lvDeviceInfo.Columns[i].Text  + "\"");
								if(i<Columncol-1)
								{
									sb.Append("\t");
								}
							}
							sb.Append("\r\n");
							statusBar.Text=Rm.GetString("CodeNo:Txt366");
							for(int i=0;i<ItemCount;i++)
							{
								if(listcoll[i].Selected)
								{
									// Rowcount counts only the selected rows, so the numbers run
									// 1, 2, 3 even when unselected rows lie between them.
									sb.Append(Rowcount);
									for(int j=0;j<ColumnCount;j++)
									{
										sb.Append("\t");
							     		sb.Append("\"" + listcoll[i].SubItems[j].Text +"\"");
									}
									sb.Append("\r\n");
									Rowcount++;
								}
							}
						}

						Clipboard.SetDataObject(sb.ToString());
						lvDeviceInfo.Focus();
						statusBar.Text =Rm.GetString("CodeNo:Txt367");
						// This overwrites the message set just above, so the status bar ends up
						// showing the total item count and the selected count.
						statusBar.Text= lvDeviceInfo.Items.Count.ToString() + " " + Rm.GetString("CodeNo:Txt368") + "  ( " + lvDeviceInfo.SelectedItems.Count.ToString() + " " + Rm.GetString("CodeNo:Txt368a")+ ")";
					}	
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		public void Pastedata()
		{
			try
			{
				// Pasting works only in the Contacts view. Any other view gets an information
				// message.
				if(officeNavBarAreaTree.Tag.ToString() =="Contacts")
				{
					this.DsPaste.Tables.Clear();
					IDataObject iData=Clipboard.GetDataObject() ;
					if(iData.GetDataPresent(DataFormats.UnicodeText))
					{
						// Trim removes trailing whitespace, including a final CRLF, so a clipboard
						// ending in a newline does not create an empty last row.
						string s=  iData.GetData(DataFormats.UnicodeText).ToString().Trim();
						// CRLF pairs are swapped for '\b' so that one char Split can break the
						// text into lines. A bare LF does not end a line here.
						string sr=s.Replace("\r\n","\b");
						string[] strArray=sr.Split('\b');
						int r=strArray.Length;
						// The first line supplies the column names. Each name is trimmed of double
						// quotes and spaces, so "Name" becomes the column Name. Every column is a
						// string column.
						string[] strArray1=strArray[0].Split('\t');
						char[] chrr ={'"',' '};
						DataTable dt =new DataTable();
						 
						DialogResult dr=DialogResult.Yes ;
						// A single line is header only, with no data rows, so the method returns
						// before building a table. The status-bar update at the end of the try
						// block is skipped in that case.
						if(r==1)
						{
							MessageBox.Show("There is no Records to paste, First row treated as Columns","eZSMS Manager",MessageBoxButtons.OK,MessageBoxIcon.Information);
							return;
						}
						if(r>20000)
							dr=MessageBox.Show(Rm.GetString("CodeNo:368"),Rm.GetString("CodeNo:10a"),MessageBoxButtons.YesNo,MessageBoxIcon.Question);
						if(dr==DialogResult.Yes)
						{
							statusBar.Text =Rm.GetString("CodeNo:368a");
							for(int i=0;i<strArray1.Length ;i++)
							{ 
								DataColumn dc =new DataColumn(strArray1[i].Trim(chrr),System.Type.GetType("System.String"));
								dt.Columns.Add(dc);
							}
							this.DsPaste.Tables.Add(dt);
							for(int j=1;j<r;j++)
							{
								DataRow dr1=dt.NewRow() ;
								string[] strArray2=strArray[j].Split('\t');
								for(int n=0;n<strArray2.Length;n++)
								{	
									// Fields are placed by their position. A line with fewer
									// fields leaves the remaining columns null. A line with more
									// fields than there are columns throws, and the catch block
									// shows the message. Example: "Ann"\t"123" under Name and
									// Phone gives Name=Ann and Phone=123.
									dr1[n]=strArray2[n].Trim(chrr);
								}
								this.DsPaste.Tables[0].Rows.Add(dr1);
							}

						      string cols="From Paste";
						      // The "From Paste" text and this form are handed to DmFrmXML, which
						      // is shown as a modal dialog after DsPaste has been filled.
						      DmFrmXML dxml=new DmFrmXML(this,cols);
						      dxml.ShowDialog(this);
							statusBar.Text =Rm.GetString("CodeNo:Txt369a");
						}	
					}
				}
				else
				{
					MessageBox.Show(this,Rm.GetString("CodeNo:369"),Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				statusBar.Text =lvDeviceInfo.Items.Count.ToString() +" "+ Rm.GetString("CodeNo:Txt362a") + "  ( " + lvDeviceInfo.SelectedItems.Count.ToString() + " " + Rm.GetString("CodeNo:Txt310a")+ ")";
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// This overload adds a template-name line and a keyword line to the log block. It swallows
		/// every exception, so a logging failure never reaches the caller.
		/// </summary>
		private void InBoxLogWriter(string MobileNumber,string Message,string TemplateName,string KeyWord)
		{
			try
			{
				StreamWriter LogStream;
				string emap="";
				emap = Application.StartupPath;
				string logwri="";
				DateTime CurrentTime;
				string currentday;
				currentday=Rm.GetString("CodeNo:Txt370");
				CurrentTime = DateTime.Now;
				// The file name is a resource prefix plus today's short date in the current
				// culture, with '/' replaced by '_'. That gives one log file per day under
				// StartupPath\Logs\sms, and the slashes would otherwise be read as folders.
				currentday = currentday +  CurrentTime.ToShortDateString();
				currentday=currentday.Replace("/","_");
				string LogFile=emap + "\\Logs\\sms\\" + currentday + ".log";
				if(!Directory.Exists(emap + "\\Logs\\sms"))
				{
					Directory.CreateDirectory(emap + "\\Logs\\sms\\");
				}
				// An existing day's file is opened for appending. Otherwise a new file is created.
				if(File.Exists(LogFile))
				{
					LogStream= new StreamWriter(LogFile,true);
				}
				else
				{
					LogStream= new StreamWriter(LogFile);
				}
				logwri=logwri + "\r\n######################### " + Rm.GetString("CodeNo:Txt371") + DateTime.Now.ToString() + " #######################\r\n";
				logwri=logwri + Rm.GetString("CodeNo:Txt371a") + TemplateName + "\r\n";
				logwri=logwri + "KeyWord : " + KeyWord + "\r\n";
				logwri=logwri + "---------------------------------------------------------------------------------\r\n";
				logwri=logwri + Rm.GetString("CodeNo:Txt373") + "\t" + Rm.GetString("CodeNo:324a") + "\r\n";
				logwri=logwri + "---------------------------------------------------------------------------------";
				// Each entry is one block: a banner with the start time, a column heading between
				// dashed rules, the number and message separated by two tabs, and a closing banner
				// with the time.
				logwri=logwri + "\r\n" + MobileNumber + "\t\t" + Message;
				logwri=logwri + "\r\n\r\n######################### " + Rm.GetString("CodeNo:Txt374") + DateTime.Now.ToString() + " #########################\r\n\r\n";
				LogStream.Write(logwri); 
				logwri="";
				LogStream.Close();
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// This overload writes the same daily block without the template and keyword lines. It has
		/// no try block, so directory or file errors pass up to the caller.
		/// </summary>
		private void InBoxLogWriter(string MobileNumber,string Message)
		{
			StreamWriter LogStream;
			string emap="";
			emap = Application.StartupPath;
			string logwri="";
			DateTime CurrentTime;
			string currentday;
			currentday=Rm.GetString("CodeNo:Txt370");
			CurrentTime = DateTime.Now.Date ;
			currentday = currentday +  CurrentTime.ToShortDateString();
			currentday=currentday.Replace("/","_");
			string LogFile=emap + "\\Logs\\sms\\" + currentday + ".log";
			if(!Directory.Exists(emap + "\\Logs\\sms"))
			{
				Directory.CreateDirectory(emap + "\\Logs\\sms\\");
			}
			if(File.Exists(LogFile))
			{
				LogStream= new StreamWriter(LogFile,true);
			}
			else
			{
				LogStream= new StreamWriter(LogFile);
			}
			logwri=logwri + "\r\n######################### " + Rm.GetString("CodeNo:Txt371") + System.DateTime.Now.ToString() + " #######################\r\n";
			logwri=logwri + "---------------------------------------------------------------------------------\r\n";
			logwri=logwri + Rm.GetString("CodeNo:Txt373") + "\t" + Rm.GetString("CodeNo:324a") + "\r\n";
			logwri=logwri + "---------------------------------------------------------------------------------";
			logwri=logwri + "\r\n" + MobileNumber + "\t\t" + Message;
			logwri=logwri + "\r\n\r\n######################### " + Rm.GetString("CodeNo:Txt374") + System.DateTime.Now.ToString() + " #########################\r\n\r\n";
			LogStream.Write(logwri); 
			LogStream.Close();
		}
		private void EditSchedule(string ScheduleName)
		{
			try
			{
				// Schedules can be edited only while the Schedules view is active.
				if(officeNavBarAreaTree.Tag.ToString() =="Schedules")
				{
					DataSet DSchedules=new DataSet();
					
					string typeSchedule="";string TemplateName="";string network="";
					
					if(System.IO.File.Exists(Application.StartupPath + "\\" + "Schedules.xml"))
					{
						DSchedules.ReadXml(Application.StartupPath+"\\"+"Schedules.xml");
						if(DSchedules.Tables.Count>0 && DSchedules.Tables[0].Rows.Count>0)
						{															
							for(int i=0;i<DSchedules.Tables[0].Rows.Count;i++)
							{	
								// The first row whose ScheduleName matches supplies the type,
								// template name and network. If no row matches, all three stay
								// empty strings.
								if(ScheduleName==DSchedules.Tables[0].Rows[i]["ScheduleName"].ToString())
								{
									typeSchedule=DSchedules.Tables[0].Rows[i]["Type"].ToString();
									TemplateName=DSchedules.Tables[0].Rows[i]["TemplateName"].ToString();
									network=DSchedules.Tables[0].Rows[i]["Network"].ToString();
									break;	
								}

							}
						}
					}
					
					// For any type other than "Templates", TemplateName holds a numeric group id
					// and is parsed with Convert.ToInt32. An empty or non-numeric value throws
					// FormatException, which the catch block shows.
					if(typeSchedule!="Templates")
					{
						if(GroupManager.IsGroupExists(Convert.ToInt32(TemplateName)))
						{
							DataSet ds=GroupManager.GetGroupNames(Convert.ToInt32(TemplateName));
							DataSet oDSParent=new DataSet();
							string ParentId = "0";
							string TempParent = ds.Tables[0].Rows[0]["GroupName"].ToString();
							// When the group's first name is "all groups" in any letter case, the
							// parent id stays "0". Otherwise the parent id is read from the first
							// ParentGID row returned by GetParentId.
							if(TempParent.ToLower()=="all groups")
							{
								oDSParent=GroupManager.GetParentId(Convert.ToInt32(TemplateName));
								// The true argument together with the schedule name opens the
								// group send form for the existing schedule. The form is disposed
								// once its modal dialog closes.
								DmFrmSendGrpSMS  scheduleSmsForm = new DmFrmSendGrpSMS(this,true, ScheduleName, network,Convert.ToInt32(TemplateName),Convert.ToInt32(ParentId));
								scheduleSmsForm.ShowDialog();
								scheduleSmsForm.Dispose();
							}
							else
							{
								oDSParent=GroupManager.GetParentId(Convert.ToInt32(TemplateName));
								ParentId=oDSParent.Tables[0].Rows[0]["ParentGID"].ToString();
								DmFrmSendGrpSMS  scheduleSmsForm = new DmFrmSendGrpSMS(this,true, ScheduleName, network,Convert.ToInt32(TemplateName),Convert.ToInt32(ParentId));
								scheduleSmsForm.ShowDialog();
								scheduleSmsForm.Dispose();
							}
						}
						else
						{
							MessageBox.Show(Rm.GetString("CodeNo:370"),Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
						}
					}
					else
					{
						if(IsTemplateNameExist(TemplateName))
						{
							DataSet oDsTemp=new DataSet();
							// GetNumbersForTemplates returning null is the case for which the
							// template form is not opened and a message is shown instead.
							oDsTemp=GetNumbersForTemplates(TemplateName,network);
						
							if(oDsTemp!=null)
							{
								DmFrmSendTemplateSMS  scheduleSmsForm1  = new DmFrmSendTemplateSMS(this,true, ScheduleName, oDsTemp,ObjscheduleTemplateManager, network);
								scheduleSmsForm1.ShowDialog();
							}
							else
							{
								MessageBox.Show(Rm.GetString("CodeNo:371"),Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
							}
						}
						else
						{
							MessageBox.Show(Rm.GetString("CodeNo:372"),Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
						}
					}
					
					// The schedule list is rebuilt after the dialog, and also after each message
					// box path, so changes made in the form show up.
					PopulateSchedule();
				}
				else
				{
					MessageBox.Show(Rm.GetString("CodeNo:373"),Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
 
		public void PopulateSchedule()
		{
			// The columns are switched to the schedule layout before any rows are added from the
			// XML.
			ChangeColumnsForScheduleView();

			DataSet DSchedules=new DataSet();
						
			if(System.IO.File.Exists(Application.StartupPath + "\\" + "Schedules.xml"))
			{
				DSchedules.ReadXml(Application.StartupPath+"\\"+"Schedules.xml");
			}
							
			// If Schedules.xml is missing or holds no tables, DSchedules has zero tables and only
			// the panel text is set. The tree, the toolbar image at index 81 and the panel title
			// are updated in every case.
			if(DSchedules.Tables.Count>0)
			{	
				entities.AddScheduleListViewItems(DSchedules);
			}
			else
			{
				pnlProps.Text = Rm.GetString("CodeNo:Txt360");
			}
			this.BuildSchedulesTree();
			this.mnuToolNew.Image=mnuImages.Images[81];
			pnlEntities.Text=Rm.GetString("CodeNo:Txt360");
		}
		
		private void DeleteAll(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
		{
			try
			{
				
				// Each view is checked in its own if statement, and the status-bar count at the
				// end is updated whichever one ran. pnlTopGroups.Controls[0] is cast to TreeView,
				// so any other control there throws and is caught.
				if(officeNavBarAreaTree.Tag.ToString()=="SmsMessages")
				{
					TreeView dt=(TreeView)this.pnlTopGroups.Controls[0];
					if(dt.SelectedNode!=null)
					{
						// In the message view, a selected node whose text starts with one resource
						// string deletes inbox items. A node whose text equals another resource
						// string uses the normal delete button handler.
						if(dt.SelectedNode.Text.StartsWith(Rm.GetString("CodeNo:Txt234")))
						{
							DeleteInboxItems();
							InboxMenuOptions();
						}
						if (dt.SelectedNode.Text ==Rm.GetString("CodeNo:Txt235" ))
						{
							this.btnDelete_Click(sender,e);
						}
					}
				}

				if(officeNavBarAreaTree.Tag.ToString()=="Contacts")
				{
					this.btnDelete_Click(sender,e);
				}
				if(officeNavBarAreaTree.Tag.ToString()=="Templates")
				{
					TreeView dt=(TreeView)this.pnlTopGroups.Controls[0];
					if(officeNavBarAreaTree.Tag.ToString()=="Templates")
					{
						if(dt.SelectedNode!=null)
						{
							TreeNode tn=null;
							tn=dt.SelectedNode;
							string strTemplate = dt.SelectedNode.Text.ToString();
							if (MessageBox.Show(Rm.GetString("CodeNo:374")+ " " + dt.SelectedNode.Text + " " + Rm.GetString("CodeNo:374a"), "eZSMS Manager", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) 
							{
								// The tree node is removed only when DeleteTemplate reports
								// success. When the last template node goes, the list is cleared
								// and the template context is reset.
								if(TemplateManager.DeleteTemplate(strTemplate))
								{
									dt.Nodes.Remove(tn);
									if(dt.Nodes.Count==0)
									{
										lvDeviceInfo.Items.Clear();
										templatecontext();
									}
								}
							}
						}
						else
						{
							MessageBox.Show(Rm.GetString("CodeNo:375"),Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
						}
					}
					else
					{
						MessageBox.Show(Rm.GetString("CodeNo:376"),Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
				}
				if(officeNavBarAreaTree.Tag.ToString()=="Schedules")
				{
					// The selected schedules are deleted, and then the schedule context is
					// refreshed.
					DeleteSchedule();
					ScheduleContext();
				}

				statusBar.Text=lvDeviceInfo.Items.Count.ToString() + " "+Rm.GetString("CodeNo:Txt376");
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void DTvContacts_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyCode ignores modifier keys, so Delete with Shift or Ctrl still calls DeleteGroup,
			// in any view.
			if (e.KeyCode.ToString() == "Delete" ) 
			{
				DeleteGroup();
			}
		
			// KeyData includes the modifiers, so only a plain F2 matches this string. Shift+F2
			// turns into "F2, Shift".
			if (e.KeyData.ToString() == "F2" ) 
			{
				TreeView dt=(TreeView)this.pnlTopGroups.Controls[0];
				if(officeNavBarAreaTree.Tag.ToString()=="Contacts")
				{
					if(dt.SelectedNode!=null)
					{
						// Label editing is turned on for the tree. If exactly one list item is
						// selected, F2 edits that contact through the edit button handler and
						// skips renaming the tree node.
						dt.LabelEdit =true;
						if(lvDeviceInfo.SelectedItems.Count==1)
						{
							this.btnEdit_Click(sender,e);
							return;
						}
						if(!dt.SelectedNode.IsEditing && dt.SelectedNode!=null )
						{	
							dt.SelectedNode.BeginEdit();				
						}
					}
					else
					{
						MessageBox.Show(Rm.GetString("CodeNo:337"),Rm.GetString("CodeNo:377a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				}
			}
		}

		private void lvDeviceInfo_Click(object sender, System.EventArgs e)
		{
			if(officeNavBarAreaTree.Tag.ToString()=="SmsMessages")
			{
				if(lvDeviceInfo.SelectedItems.Count>0)
				{
					this.mnuFileEditContacts.Enabled = Janus.Windows.UI.InheritableBoolean.True;
					this.mnuFileEditTemplates.Enabled = Janus.Windows.UI.InheritableBoolean.True;
					this.mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.True;
					this.mnuToolDelete.Enabled = Janus.Windows.UI.InheritableBoolean.True;
					
					// Select All is offered only while some items are still unselected.
					if(this.lvDeviceInfo.Items.Count == this.lvDeviceInfo.SelectedItems.Count)
					{
						this.mnuSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.False;
					}
					else
					{
						this.mnuSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.True;
					}
					
					// Sending an SMS stays enabled only when exactly one message is selected.
					if(lvDeviceInfo.SelectedItems.Count>1)
					{
						this.mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.False;
					}
					else
					{
						this.mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.True;
					}
					
				}
			}
			if(officeNavBarAreaTree.Tag.ToString()=="Contacts")
			{
				this.mnuFileEditContacts.Enabled = Janus.Windows.UI.InheritableBoolean.True;
				this.mnuFileEditTemplates.Enabled = Janus.Windows.UI.InheritableBoolean.True;
				this.mnuToolDelete .Enabled= Janus.Windows.UI.InheritableBoolean.True;
				this.mnuFileEditGroups1.Enabled = Janus.Windows.UI.InheritableBoolean.True;
				
				if(this.lvDeviceInfo.Items.Count == this.lvDeviceInfo.SelectedItems.Count)
				{
					this.mnuSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.False;
				}
				else
				{
					this.mnuSelectAll.Enabled = Janus.Windows.UI.InheritableBoolean.True;
				}
				
				// The earlier True for group editing is replaced here: group editing is enabled
				// only when exactly one contact is selected.
				if(this.lvDeviceInfo.SelectedItems.Count==1)
				{
					this.mnuFileEditGroups1.Enabled = Janus.Windows.UI.InheritableBoolean.True;
				}
				else
				{
					this.mnuFileEditGroups1.Enabled = Janus.Windows.UI.InheritableBoolean.False;
				}
			}
			
			if(officeNavBarAreaTree.Tag.ToString()=="Templates")
			{
				this.mnuFileEditTemplates .Enabled= Janus.Windows.UI.InheritableBoolean.True;
				// In the template view, Delete is enabled only when no list item is selected, so
				// deleting applies to the template node in the tree.
				if(lvDeviceInfo.SelectedItems.Count>0)
				{
					this.mnuToolDelete.Enabled=Janus.Windows.UI.InheritableBoolean.False;
				}
				else
				{
					this.mnuToolDelete.Enabled=Janus.Windows.UI.InheritableBoolean.True;
				}
			}
			if(officeNavBarAreaTree.Tag.ToString()=="Schedules")
			{
				this.mnuFileEditTemplates .Enabled= Janus.Windows.UI.InheritableBoolean.True;
			}
		}
 
		private void DTvContacts_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A right click and a left click each show their own resource message.
			if (e.Button == MouseButtons.Right)
			{
				MessageBox.Show(Rm.GetString("CodeNo:378") );
			}
			if (e.Button == MouseButtons.Left)
			{
				MessageBox.Show(Rm.GetString("CodeNo:379") );
			}
		}
 
		public void UpdateProgressBar(int total, int tosend)
		{
			
			// With nothing left to send the bar is hidden and its range is not touched.
			if(tosend == 0)
			{
				this.Mfpbar.Visible =false;
				return;
			}
			Mfpbar.PositionMax = total;
			// The position counts the messages already sent. With total 50 and tosend 20 the
			// maximum is 50, the position is 30, and the text shows 20 followed by the resource
			// suffix.
			Mfpbar.Position =total -tosend;
			if(tosend ==0)
			{
				this.Mfpbar.Visible =false;
			}
			else
			{
				Mfpbar.Text ="" + tosend + "  " + Rm.GetString("CodeNo:Txt377") ;
				this.Mfpbar.Visible =true;
			}
		}
	}
}
