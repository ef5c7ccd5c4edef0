/*
 * Handles the inbox and delivery side of the main form. Errors from an SMS manager are appended to
 * a per-day log file, and progress snapshots from running send processes are merged into the
 * sending, sent and failed tables. Unread messages are pulled from a connected device into the
 * inbox store, skipping any whose timestamp text is already stored. Each incoming batch raises a
 * taskbar popup and is matched against keyword templates in Templates.xml, whose update queries
 * run against the template's data source; unmatched messages go to the inbox. The list view is
 * then refreshed with phonebook names, transactions are logged, month numbers are mapped to
 * resource strings, and contact groups can be deleted with the Delete key.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Xml;
using TemplatWizard;
using GsmLink;
using SMSEnums;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Tab;
using OfficeNavBar;
namespace DeviceManager.UI
{
	public partial class DmMainFrame : Form
	{		
		#region Other functions
		#region Error Log Function
	/// <summary>
	/// Appends one block holding the message and stack trace of the passed manager's Errors to a
	/// log file named after today's short date, under Logs\sms beneath strAppPath. The argument
	/// must be a DeviceManager.Modules.SmsManagerDemo, or the cast throws InvalidCastException.
	/// </summary>
	public void ProcessError(object obj){
			
			string strCurrentDate,strLogFile;
			StreamWriter sLogFile;
			strCurrentDate=System.DateTime.Now.ToShortDateString();
			// Slashes in the culture's short date would be read as directory separators in the log
			// path, so they are turned into dashes before the file name is built.
			strCurrentDate = strCurrentDate.Replace("/","-");
			strLogFile=strAppPath+@"\Logs\sms\" +  strCurrentDate + ".log";
			// The folder is created first because StreamWriter does not create missing directories
			// and would throw DirectoryNotFoundException.
			if(!System.IO.Directory.Exists(strAppPath+@"\Logs\sms")){
				System.IO.Directory.CreateDirectory(strAppPath+@"\Logs\sms\");
			}
			// An existing log is opened in append mode so earlier entries of the same day are
			// kept; otherwise a new file is created.
			if((System.IO.File.Exists(strLogFile)))
			{
				sLogFile =new StreamWriter(strLogFile,true);
			}
			else{
				sLogFile =new StreamWriter(strLogFile);
			}
			DeviceManager.Modules.SmsManagerDemo objSMSManager=(DeviceManager.Modules.SmsManagerDemo)obj;
			string strErr=string.Empty;
			System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
			// Twelve-hour clock with an AM/PM designator. The same stamp is used in both the
			// header and the footer banner.
			string strDateFormat = "MM/dd/yyyy hh:mm:ss tt";
			DateTime dt=System.DateTime.Now;
			string strDate = dt.ToString(strDateFormat);
			strErr+="\n\n################################### " + DmFlash.Rm.GetString("CodeNo:Txt360") + strDate + " ###################################\n\n";
			
			strErr+="\n\n " + DmFlash.Rm.GetString("CodeNo:Txt312") + " \n--------------------\n\n"+objSMSManager.Errors.Message+"\n"+objSMSManager.Errors.StackTrace+"\n\n"; 
			strErr+="\n\n################################### " + DmFlash.Rm.GetString("CodeNo:Txt313") + strDate + " ###################################\n\n";
			// The whole block is built in memory first, so the file gets a single write and is
			// then closed.
			sLogFile.Write(strErr);
			sLogFile.Close();	

		}
		/// <summary>
		/// Stores the latest Sending, Sent and Failed lists of one SmsManager in htProcesses under
		/// its ProcessName, then rebuilds all three status datasets from every stored process.
		/// Several processes can therefore appear together, and a newer call for the same name
		/// replaces that process's older snapshot. Any exception, including a bad cast, is shown in
		/// a message box.
		/// </summary>
		public void ProcessUpdates(object obj){			
  			
			try
          	{
				
			// Each list entry is a comma-joined string whose first three fields are first name,
			// last name and mobile number. For example "first,last,number" splits into three
			// parts. An entry with fewer than three fields throws IndexOutOfRangeException, which
			// the outer catch reports.
			char[] cSplit = {Convert.ToChar(",")};

			DeviceManager.Modules.SmsManager objSMSManager=(DeviceManager.Modules.SmsManager)obj;
			// The slot order is 0 for Sending, 1 for Sent and 2 for Failed, and the loops below
			// read the same indexes.
			ArrayList[] alValues=new ArrayList[3];
			alValues[0]=objSMSManager.Sending;			
			alValues[1]=objSMSManager.Sent;
			alValues[2]=objSMSManager.Failed;
			
			// The indexer adds a new key or overwrites the existing entry for this process name.
			htProcesses[objSMSManager.ProcessName]=alValues;
			
			// The tables are cleared and then refilled from every process, so rows from earlier
			// calls are not duplicated. Clearing keeps the existing columns.
			if(dsMessagesList.Tables.Count>0){
				dsMessagesList.Tables[0].Clear();
			}
			if(dsFailedMessages.Tables.Count>0){
				dsFailedMessages.Tables[0].Clear();
			}
			if(dsSentMessages.Tables.Count>0){					
				dsSentMessages.Tables[0].Clear();					
			}
			
			foreach(DictionaryEntry dHashEntry in htProcesses){
				// Processes stored with a null value are skipped.
				if(dHashEntry.Value != null){
					ArrayList[] alCache=new ArrayList[3];
					alCache=(ArrayList[])dHashEntry.Value;
					
					ArrayList alItem=new ArrayList();
					
					alItem=alCache[0];
					for(int i=0;i < alItem.Count; i++){						
						string[] strFail = alItem[i].ToString().Split(cSplit);
						
						DataRow drMessagesList=dsMessagesList.Tables[0].NewRow();						
						drMessagesList["FirstName"]=strFail[0].ToString();
						drMessagesList["LastName"]=strFail[1].ToString();
						drMessagesList["MobileNo"]=strFail[2].ToString();
						// Time is left empty in all three tables. Only the sending rows use a
						// literal status; sent and failed rows take a resource string.
						drMessagesList["Time"]="";
						drMessagesList["Status"]="Sending";						
						dsMessagesList.Tables[0].Rows.Add(drMessagesList);						
					}
					
					alItem=alCache[1];
					for(int i=0;i < alItem.Count; i++){						
						string[] strEach2 = alItem[i].ToString().Split(cSplit);
						
						DataRow drSent=dsSentMessages.Tables[0].NewRow();						
						drSent["FirstName"]=strEach2[0].ToString();
						drSent["LastName"]=strEach2[1].ToString();
						drSent["MobileNo"]=strEach2[2].ToString();
						drSent["Time"]="";
						drSent["Status"]=DmFlash.Rm.GetString("CodeNo:Txt314a");
						dsSentMessages.Tables[0].Rows.Add(drSent);						
					}
					
					alItem=alCache[2];
					for(int i=0;i < alItem.Count; i++){						
						string[] strEach3 = alItem[i].ToString().Split(cSplit);
						
						DataRow drFailed=dsFailedMessages.Tables[0].NewRow();						
						drFailed["FirstName"]=strEach3[0].ToString();
						drFailed["LastName"]=strEach3[1].ToString();
						drFailed["MobileNo"]=strEach3[2].ToString();
						drFailed["Time"]="";
						drFailed["Status"]=DmFlash.Rm.GetString("CodeNo:Txt360");
						dsFailedMessages.Tables[0].Rows.Add(drFailed);						
					}
				}
			}

			// The list view is refreshed only while the navigation area's Tag is "Delivery".
			if(officeNavBarAreaTree.Tag.ToString()=="Delivery")
			{
				// The first control of pnlTopGroups must be a TreeView, or the cast throws and the
				// catch reports it.
				System.Windows.Forms.TreeView tvContacts1=(System.Windows.Forms.TreeView)((System.Windows.Forms.Panel)pnlTopGroups).Controls[0];
				if(tvContacts1.SelectedNode!=null){
					// The selected node's caption is compared with localized resource captions to
					// choose the dataset to show. A caption matching none of them shows nothing,
					// and no selection shows the sending list through the overload without a
					// caption.
					if(tvContacts1.SelectedNode.Text==DmFlash.Rm.GetString("CodeNo:Txt314") ){
						entities.AddStatusListViewItems(dsMessagesList,DmFlash.Rm.GetString("CodeNo:Txt316a"));
					};
					if(tvContacts1.SelectedNode.Text==DmFlash.Rm.GetString("CodeNo:Txt317") ){
						entities.AddStatusListViewItems(dsSentMessages,DmFlash.Rm.GetString("CodeNo:Txt317a"));
					};
					if(tvContacts1.SelectedNode.Text==DmFlash.Rm.GetString("CodeNo:Txt318") ){
						entities.AddStatusListViewItems(dsFailedMessages,DmFlash.Rm.GetString("CodeNo:Txt318a"));
					};
				}else{
					entities.AddStatusListViewItems(dsMessagesList);
				}
				
			}
		}
		catch(Exception ex){
			MessageBox.Show(ex.Message);
		}
	}

		#region GET INBOX ITEMS
		/// <summary>
		/// Only hides the register menu item. Nothing here shows it again.
		/// </summary>
		public void ShowHideRegister(){
			mnuHelpRegister.Visible=Janus.Windows.UI.InheritableBoolean.False;
		}
		#region GetMessagesFromDevice
		/// <summary>
		/// When the device is connected, loads the stored inbox once, then inserts each unread
		/// device message whose formatted timestamp is not already a SentDate in it. A failure on
		/// one message is swallowed so the rest still go through, and outer failures are ignored
		/// silently. isFirstTime is cleared only after a connected pass.
		/// </summary>
		private void GetMessagesFromDevice()
		{
			try
			{				
				string szMessage = "";

				DeviceManager.UI.modules.DBUtilities objDBUtilities=null;
				if (device.IsConnected){
					DataSet dsDeviceInbox=new DataSet("DeviceInbox");
					objDBUtilities=new DeviceManager.UI.modules.DBUtilities();
					dsDeviceInbox=objDBUtilities.GetInboxItems();

                    System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
					string strSentDate="";
					foreach (SmsMessage sms in device.GetMessages(MessageStatus.Unread,false))
					{
						try{
						// In a custom format "/" becomes the current culture's date separator. The
						// result must equal the stored SentDate text exactly for IsUniqueMessage
						// to find it.
						strSentDate=String.Format("{0:yyyy/MM/dd hh:mm:ss tt}",sms.TimeStamp);
						// dsDeviceInbox is not reloaded inside the loop. Two unread messages with
						// the same timestamp text in one pass are therefore both inserted.
						if(IsUniqueMessage(dsDeviceInbox,strSentDate)){
							if (sms.EncodingScheme==EncodingScheme.Text)
							{
								szMessage=(string)sms.Body;
							}					
							else{
								// Non-text bodies are stored as the encoding scheme's hash code
								// followed by a resource text, not as their content.
								szMessage=sms.EncodingScheme.GetHashCode().ToString()+" "+DmFlash.Rm.GetString("CodeNo:Txt319");
							}
							
							// The counter is incremented before the insert, so it still grows if
							// InsertIntoInbox throws.
							entities.InboxCounter++;
							objDBUtilities.InsertIntoInbox(sms.Destination,sms.Sender,szMessage,sms.TimeStamp);
						}
						}catch(Exception){
						}
					}
					isFirstTime=false;
				}
			}
			catch(Exception)
			{
			}
		}
		#endregion
		/// <summary>
		/// Scans the first table row by row and compares the SentDate column's string form with the
		/// given text. It returns false on the first equal value. No tables or no rows give true,
		/// and any difference in formatting also counts as unique.
		/// </summary>
		private bool IsUniqueMessage(DataSet dsInbox,string strTimeStamp){
			bool isUnique=true;
			if(dsInbox.Tables.Count>0){
				foreach(DataRow dr1 in dsInbox.Tables[0].Rows) 
				{
					if(dr1["SentDate"].ToString()==strTimeStamp)
					{
						isUnique=false;
						break;
					}
				}
			}
			return isUnique;
		}
		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal, for example
		/// O'Neil becomes O''Neil. Null is returned unchanged.
		/// </summary>
		private static string EscapeSqlText(string strValue)
		{
			if(strValue==null){
				return strValue;
			}
			return strValue.Replace("'","''");
		}
		#region MessageReceived
		/// <summary>
		/// Handles a batch of received messages. It plays the inbox alert, updates the inbox node
		/// caption and configures the taskbar popup. For each message it then loads the templates
		/// and runs any matching template's update query, or stores the message in the inbox when
		/// no keyword matches. Finally it updates the status bar and, in the SMS view, reloads the
		/// inbox list with contact names.
		/// </summary>
		private void MessageReceived(object sender,MessageReceivedEventArgs e) 
		{
            
			DeviceManager.UI.modules.DBUtilities objDBUtilities=null;
			string szMessage = "";				
			System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
			System.Windows.Forms.TreeView tvContacts=(System.Windows.Forms.TreeView)((System.Windows.Forms.Panel)pnlTopGroups).Controls[0];
			// GetLength(0) is the number of messages in the batch. With zero nothing is done, and
			// the status bar is not touched.
			int iSMSCount=e.Messages.GetLength(0);
			
			if(iSMSCount>0)
			{
				DataSet dsDeviceInbox=new DataSet("DeviceInbox");
				objDBUtilities=new DeviceManager.UI.modules.DBUtilities();

				try{
					InboxAlert();
				
					if(officeNavBarAreaTree.Tag.ToString()=="SmsMessages")
					{
						// The caption shows InboxCounter plus one whatever the batch size: a
						// counter of 4 gives "(5)". A null SelectedNode throws here and is
						// reported by the catch below.
						if(tvContacts.SelectedNode.Text.StartsWith(DmFlash.Rm.GetString("CodeNo:Txt234")))
						{
							int iCount=Convert.ToInt32(entities.InboxCounter);iCount++;
							tvContacts.SelectedNode.Text=DmFlash.Rm.GetString("CodeNo:Txt234") + "(" + iCount.ToString() + ")";
						}
					}
					// The popup flags are reset on every batch before any Show call below.
					ObjTaskbar.CloseClickable=true;
					ObjTaskbar.TitleClickable=true;
					ObjTaskbar.ContentClickable=true;
					ObjTaskbar.EnableSelectionRectangle=true;
					ObjTaskbar.KeepVisibleOnMousOver=true;
					ObjTaskbar.ReShowOnMouseOver=true;					            
				}
				catch(Exception ex){
					MessageBox.Show(ex.Message);
				}
				
				for(int j = 0; j < iSMSCount; j++)
				{
					
					// Non-text messages are shown and stored as the encoding scheme's hash code
					// plus a resource text instead of their body.
					if (e.Messages[j].EncodingScheme==EncodingScheme.Text)
						szMessage=(string)e.Messages[j].Body;						

					else{
						szMessage=e.Messages[j].EncodingScheme.GetHashCode().ToString() + " " + DmFlash.Rm.GetString("CodeNo:Txt321");						
					}

					int iMatchRow=0;
					// Templates.xml next to the executable is read again for every message, so
					// template edits apply to the next message. DTDs are ignored and no resolver
					// is set, so no external resources are fetched while reading.
					DataSet dsTemp = new DataSet();
					XmlReaderSettings xrsTemplates=new XmlReaderSettings();
					xrsTemplates.DtdProcessing=DtdProcessing.Ignore;
					xrsTemplates.XmlResolver=null;
					using(XmlReader xrTemplates=XmlReader.Create(System.Windows.Forms.Application.StartupPath+@"\Templates.xml",xrsTemplates))
					{
						dsTemp.ReadXml(xrTemplates);
					}
					// The trimmed body is split on single spaces, and the first token is the
					// keyword: "BAL 1234" gives "BAL". An empty body gives one empty token.
					string[] strTextValue=((e.Messages[j].Body).ToString()).Trim().Split(' ');
					string strKeyWord="";
					bool IsMatch=false;

						if((dsTemp.Tables.Count != 0) && (dsTemp.Tables[0].Rows.Count!=0))
						{
							// The popup below is shown inside this loop, once for each template
							// row, before that row's keyword is checked.
							for(int i=0;i<dsTemp.Tables[0].Rows.Count;i++)
							{
									strKeyWord=strTextValue[0];
									DeviceManager.UI.modules.TemplateManager updateDetails=new DeviceManager.UI.modules.TemplateManager();

									System.Text.StringBuilder sbUpdateQuery=new System.Text.StringBuilder();									
									string strDestMobile="",strSenderName="";
									// A destination starting with "+" is cut to its last 10
									// characters for the phonebook lookup, e.g. "+911234567890"
									// becomes "1234567890". Any other destination is shown as is,
									// cut to 15 characters.
									if((e.Messages[j].Destination.ToString()).StartsWith("+")){
										strDestMobile=((e.Messages[j].Destination.ToString()).Substring((e.Messages[j].Destination.ToString()).Length-10));
										strSenderName=(DeviceManager.UI.modules.PhonebookDataManager.GetContactNameForInbox(strDestMobile));
									}else{
										strSenderName=e.Messages[j].Destination.ToString();
										if(strSenderName.Length>15){
											strSenderName=strSenderName.Substring(0,15);
										}
									}
									string strSMS="";
									// The popup text is limited to 50 characters. The full text is
									// put into Message only when a sender name is shown.
									if(szMessage.Length>50){
										strSMS=szMessage.Substring(0,50);
									}else{
										strSMS=szMessage;
									}
									if(strSenderName.Length>0){
										ObjTaskbar.Show(strSenderName,strSMS,e.Messages[j].TimeStamp.ToString(),500,3000,500);
										ObjTaskbar.Message=szMessage;
									}else{
										ObjTaskbar.Show(e.Messages[j].Destination.ToString(),szMessage,e.Messages[j].TimeStamp.ToString(),500,3000,500);
									}
									// A template with Update "True" and a blank keyword runs for
									// every message, whatever its first word. It does not set
									// IsMatch, so the message is still handled by the no-match
									// branch unless another template matches.
									if((dsTemp.Tables[0].Rows[i]["Update"].ToString()=="True") && (dsTemp.Tables[0].Rows[i]["KeyWord"].ToString().Trim()==""))
									{
										UpdateEmptyKeyWordTemplate(dsTemp.Tables[0].Rows[i],updateDetails,sbUpdateQuery,e.Messages[j].Body.ToString(),e.Messages[j].Destination.ToString());
									}
									// Case-insensitive comparison of the template's trimmed
									// keyword with the first token. A blank keyword also matches
									// an empty body.
									if((dsTemp.Tables[0].Rows[i]["KeyWord"].ToString().Trim().ToLower()==strKeyWord.ToLower()))
									{
										// IsMatch keeps the message out of the no-match inbox
										// insert below, so it reaches the inbox only if this
										// template's InboxCopy is "True".
										iMatchRow=i;
										IsMatch=true;
										updateDetails.DataSource=dsTemp.Tables[0].Rows[iMatchRow]["DataSource"].ToString();
										updateDetails.DataBase=dsTemp.Tables[0].Rows[iMatchRow]["DataBase"].ToString();
										updateDetails.Server=dsTemp.Tables[0].Rows[iMatchRow]["Server"].ToString();
										// UserId and Password are stored encrypted in
										// Templates.xml and decrypted before use.
										updateDetails.UserId=Security.Decrypt(dsTemp.Tables[0].Rows[iMatchRow]["UserId"].ToString());
										updateDetails.UpdateQuery=dsTemp.Tables[0].Rows[iMatchRow]["UpdateQuery"].ToString();
										updateDetails.KeyWord=dsTemp.Tables[0].Rows[iMatchRow]["KeyWord"].ToString();
										updateDetails.Template=dsTemp.Tables[0].Rows[iMatchRow]["Template"].ToString();
										updateDetails.Authentication=dsTemp.Tables[0].Rows[iMatchRow]["Authentication"].ToString();
										if(dsTemp.Tables[0].Rows[iMatchRow]["SavePassword"].ToString()=="True")
										{
											updateDetails.Password=Security.Decrypt(dsTemp.Tables[0].Rows[iMatchRow]["Password"].ToString());
										}
										else
										{
											updateDetails.Password=Security.Decrypt(dsTemp.Tables[0].Rows[iMatchRow]["Password"].ToString());
										}
										// When InboxCopy is "True" the message is also saved to
										// the inbox before the update, and the full destination
										// fills {1}. Otherwise only its last 10 characters do.
										if(dsTemp.Tables[0].Rows[iMatchRow]["InboxCopy"].ToString()=="True")
										{
											try{
												objDBUtilities.InsertIntoInbox(e.Messages[j].Destination.ToString(),e.Messages[j].Sender.ToString(),szMessage,e.Messages[j].TimeStamp);
												// UpdateQuery is a composite format string: {0}
												// takes the escaped body and {1} the escaped
												// destination, e.g. "... SET Msg='{0}' WHERE
												// Mobile='{1}'". Malformed placeholders throw
												// FormatException, which the outer catch logs.
												sbUpdateQuery.AppendFormat(updateDetails.UpdateQuery,EscapeSqlText(e.Messages[j].Body.ToString()),EscapeSqlText(e.Messages[j].Destination));
												updateDetails.UpdateQuery=sbUpdateQuery.ToString();
												// The DataSource text selects the executor. A value
												// matching no case runs nothing and logs nothing.
												switch(updateDetails.DataSource)
												{
													case "Sql Server":
														try
														{
															// "Windows" authentication uses the OS-authenticated
															// executor. Any other value uses the one given the
															// stored user id and password.
															if(updateDetails.Authentication=="Windows")
															{
																updateDetails.ExecuteOSUpdateSqlQuery();
															}
															else
															{
																updateDetails.ExecuteUpdateSqlQuery();
															}
														}
														catch(Exception eSQL) {
															// A failed update is logged with destination, body,
															// template and keyword and then swallowed, so the
															// remaining templates and messages are still
															// processed.
															InBoxLogWriter(e.Messages[j].Destination.ToString(),e.Messages[j].Body.ToString(),updateDetails.Template,updateDetails.KeyWord);            
														}
														break;
													case "Oracle":
														try
														{
															updateDetails.ExecuteUpdateOracleQuery();
														}
														catch(Exception eOracle){
															InBoxLogWriter(e.Messages[j].Destination.ToString(),e.Messages[j].Body.ToString(),updateDetails.Template,updateDetails.KeyWord);            
														}
														break;
													case "MsAccess":
														try
														{
															updateDetails.ExecuteUpdateAccessQuery();											   
														}
														catch(Exception eAccess){
															InBoxLogWriter(e.Messages[j].Destination.ToString(),e.Messages[j].Body.ToString(),updateDetails.Template,updateDetails.KeyWord);            
														}
														break;
													case "MsExcel":
														try
														{
															updateDetails.ExecuteUpdateExcelQuery();											   
														}
														catch(Exception eExcel){
															InBoxLogWriter(e.Messages[j].Destination.ToString(),e.Messages[j].Body.ToString(),updateDetails.Template,updateDetails.KeyWord);            
														}
														break;
													case "Others":
														try
														{
															updateDetails.ExecuteUpdateODBCQuery();											   
														}
														catch(Exception eOthers){
															InBoxLogWriter(e.Messages[j].Destination.ToString(),e.Messages[j].Body.ToString(),updateDetails.Template,updateDetails.KeyWord);                     
														}
														break;                              
												}
											}
											catch(Exception ex)
											{
												InBoxLogWriter(e.Messages[j].Destination.ToString(),e.Messages[j].Body.ToString(),updateDetails.Template,updateDetails.KeyWord);            
											}
										}
										else
										{
											// Math.Max keeps the Substring start from going
											// negative. A 7-character number starts at 0 and is
											// used whole, and a 13-character one keeps its last
											// 10.
											string strSender=e.Messages[j].Destination;
											int n=strSender.Length;
											int m=Math.Max(0,n-10);
											sbUpdateQuery.AppendFormat(updateDetails.UpdateQuery,EscapeSqlText(e.Messages[j].Body.ToString()),EscapeSqlText(strSender.Substring(m)));
											updateDetails.UpdateQuery=sbUpdateQuery.ToString();
											try
											{
												
												switch(updateDetails.DataSource)
												{
													case "Sql Server":
														try
														{
															if(updateDetails.Authentication=="Windows")
															{
																updateDetails.ExecuteOSUpdateSqlQuery();
															}
															else
															{
																updateDetails.ExecuteUpdateSqlQuery();
															}
														}
														catch(Exception eSQL) {
															InBoxLogWriter(e.Messages[j].Destination.ToString(),e.Messages[j].Body.ToString(),updateDetails.Template,updateDetails.KeyWord);            
														}
														break;
													case "Oracle":
														try
														{
															updateDetails.ExecuteUpdateOracleQuery();
														}
														catch(Exception eOracle){
															InBoxLogWriter(e.Messages[j].Destination.ToString(),e.Messages[j].Body.ToString(),updateDetails.Template,updateDetails.KeyWord);            
														}
														break;
													case "MsAccess":
														try
														{
															updateDetails.ExecuteUpdateAccessQuery();											   
														}
														catch(Exception eAccess){
															InBoxLogWriter(e.Messages[j].Destination.ToString(),e.Messages[j].Body.ToString(),updateDetails.Template,updateDetails.KeyWord);            
														}
														break;
													case "MsExcel":
														try
														{
															updateDetails.ExecuteUpdateExcelQuery();											   
														}
														catch(Exception eExcel){
															InBoxLogWriter(e.Messages[j].Destination.ToString(),e.Messages[j].Body.ToString(),updateDetails.Template,updateDetails.KeyWord);            
														}
														break;
													case "Others":
														try
														{
															updateDetails.ExecuteUpdateODBCQuery();											   
														}
														catch(Exception eOthers){
															InBoxLogWriter(e.Messages[j].Destination.ToString(),e.Messages[j].Body.ToString(),updateDetails.Template,updateDetails.KeyWord);            
														}
														break;                              
												}
											}
											catch(Exception ex)
											{
												InBoxLogWriter(e.Messages[j].Destination.ToString(),e.Messages[j].Body.ToString(),updateDetails.Template,updateDetails.KeyWord);            
											}
										}
									}								
							}
						}
					// Messages that matched no keyword are stored in the inbox. When templates
					// exist, this popup follows the ones already shown in the loop above.
					if(!IsMatch)
					{
						try{
							objDBUtilities.InsertIntoInbox(e.Messages[j].Destination.ToString(),e.Messages[j].Sender.ToString(),szMessage,e.Messages[j].TimeStamp);

							string strShowSms="";
							string strContactNo="";
							string strSenderName="";
							if((e.Messages[j].Destination.ToString()).StartsWith("+")){
								strContactNo=((e.Messages[j].Destination.ToString()).Substring((e.Messages[j].Destination.ToString()).Length-10));
								strSenderName=(DeviceManager.UI.modules.PhonebookDataManager.GetContactNameForInbox(strContactNo));
							}else{
								strSenderName=e.Messages[j].Destination.ToString();
								if(strSenderName.Length>15){
									strSenderName=strSenderName.Substring(0,15);
								}
							}
							
							if(szMessage.Length>50){
								strShowSms=szMessage.Substring(0,50);
							}else{
								strShowSms=szMessage;
							}
							if(strSenderName.Length>0){
								ObjTaskbar.Show(strSenderName,strShowSms,e.Messages[j].TimeStamp.ToString(),500,3000,500);
								ObjTaskbar.Message=szMessage;
							}else{
								ObjTaskbar.Show(e.Messages[j].Destination.ToString(),szMessage,e.Messages[j].TimeStamp.ToString(),500,3000,500);
							}
							
						}
						catch(Exception ex){
							// On failure the two-argument log overload records the destination and
							// the text, and the next message is still processed.
							InBoxLogWriter(e.Messages[j].Destination.ToString(),szMessage);
						
						}
					}
					
				}
				// The count is the whole batch, including messages consumed by keyword templates.
				statusBar.Text = "" + e.Messages.GetLength(0).ToString() + " Messages(s) Received";
				if(officeNavBarAreaTree.Tag.ToString()=="SmsMessages")
				{
					// Before Unread SMS info refreshed, remove all items from List View
					if(tvContacts.SelectedNode!=null && tvContacts.SelectedNode.Text.StartsWith(DmFlash.Rm.GetString("CodeNo:Txt234")))
					{
						// The inbox is reloaded from storage, so messages saved above appear. It
						// is bound once with raw numbers and bound again after names are filled
						// in.
						DataSet dsInbox=objDBUtilities.GetInboxItems();
						lvDeviceInfo.Items.Clear();
						ChangeColumnsForInboxView();
						entities.AddInboxListViewItems1(dsInbox);

						// One connection and command are reused for every phonebook lookup and
						// closed at the end only if left open.
						OleDbConnection cnTemp=new OleDbConnection();
						cnTemp= DeviceManager.UI.modules.DataManager.GetConnection();
						System.Data.OleDb.OleDbCommand cmdTemp=new System.Data.OleDb.OleDbCommand();
						string strSenderName="";

						if(dsInbox.Tables.Count>0)
						{
							int szCount=dsInbox.Tables[0].Rows.Count;
							if(szCount>0){
								for(int i = 0; i < szCount; i++){
									string strTempMobileNo=dsInbox.Tables[0].Rows[i]["FromMobile"].ToString();

									// Only the last 10 characters are looked up: "911234567890"
									// gives "1234567890". Shorter numbers are looked up whole.
									if(strTempMobileNo.Length>10){
										strTempMobileNo=strTempMobileNo.Substring(strTempMobileNo.Length-10);
									}
									strSenderName=DeviceManager.UI.modules.PhonebookDataManager.GetContactNameForInbox(strTempMobileNo,cnTemp,cmdTemp);
									if(strSenderName.Length > 0){											
										 // Rows with a known contact are rewritten as
										 // "Name(number)" in the dataset only, just for display.
										 dsInbox.Tables[0].Rows[i]["FromMobile"]=strSenderName + "(" + dsInbox.Tables[0].Rows[i]["FromMobile"].ToString() + ")";
									}

								}
							}
						}
						entities.AddInboxListViewItems1(dsInbox);
						// The properties panel caption copies the inbox node's current text.
						pnlProps.Text=tvContacts.SelectedNode.Text;
						
						if(cnTemp.State==ConnectionState.Open){
							cnTemp.Close();
						}
					}
				}
			}
        } 
		#endregion
		/// <summary>
		/// Fills the template manager from a blank-keyword template row and formats its update
		/// query with the escaped SMS as {0} and the escaped full mobile as {1}. It then runs the
		/// executor chosen by DataSource. Every failure, including a format error, is logged with
		/// mobile, SMS, template and keyword and swallowed. An unknown DataSource runs nothing.
		/// </summary>
		private void UpdateEmptyKeyWordTemplate(System.Data.DataRow Dr, DeviceManager.UI.modules.TemplateManager ObjTemplate, System.Text.StringBuilder sbUpdateQuery, string strSMS, string strMobile)
		{
			try
			{				
				ObjTemplate.DataSource=Dr["DataSource"].ToString();
				ObjTemplate.DataBase=Dr["DataBase"].ToString();
				ObjTemplate.Server=Dr["Server"].ToString();
				ObjTemplate.UserId=Security.Decrypt(Dr["UserId"].ToString());
				ObjTemplate.UpdateQuery=Dr["UpdateQuery"].ToString();
				ObjTemplate.KeyWord=Dr["KeyWord"].ToString();
				ObjTemplate.Template=Dr["Template"].ToString();
				ObjTemplate.Authentication=Dr["Authentication"].ToString();
				if(Dr["SavePassword"].ToString()=="True")
				{
					ObjTemplate.Password=Security.Decrypt(Dr["Password"].ToString());
				}
				else
				{
					ObjTemplate.Password=Security.Decrypt(Dr["Password"].ToString());
				}		
				// The formatted query is appended to the builder passed in, and its full text
				// becomes the query that is run.
				sbUpdateQuery.AppendFormat(ObjTemplate.UpdateQuery,EscapeSqlText(strSMS),EscapeSqlText(strMobile));
				ObjTemplate.UpdateQuery=sbUpdateQuery.ToString();
				switch(ObjTemplate.DataSource)
				{
					case "Sql Server":
						try
						{
							if(ObjTemplate.Authentication=="Windows")
							{
								ObjTemplate.ExecuteOSUpdateSqlQuery();
							}
							else
							{
								ObjTemplate.ExecuteUpdateSqlQuery();
							}
						}
						catch(Exception eSQL){							
							
							InBoxLogWriter(strMobile,strSMS,ObjTemplate.Template,ObjTemplate.KeyWord);            
						}
						break;
					case "Oracle":
						try
						{
							ObjTemplate.ExecuteUpdateOracleQuery();
						}
						catch(Exception eOracle){
							InBoxLogWriter(strMobile,strSMS,ObjTemplate.Template,ObjTemplate.KeyWord);            
						}
						break;
					case "MsAccess":
						try
						{
							ObjTemplate.ExecuteUpdateAccessQuery();											   
						}
						catch(Exception eAccess){
							InBoxLogWriter(strMobile,strSMS,ObjTemplate.Template,ObjTemplate.KeyWord);            
						}
						break;
					case "MsExcel":
						try
						{
							ObjTemplate.ExecuteUpdateExcelQuery();											   
						}
						catch(Exception eExcel){
							InBoxLogWriter(strMobile,strSMS,ObjTemplate.Template,ObjTemplate.KeyWord);            
						}
						break;
					case "Others":
						try
						{
							ObjTemplate.ExecuteUpdateODBCQuery();											   
						}
						catch(Exception eOthers){
							InBoxLogWriter(strMobile,strSMS,ObjTemplate.Template,ObjTemplate.KeyWord);            
						}
						break;                              
				}
			}
			catch(Exception ex)
			{
				InBoxLogWriter(strMobile,strSMS,ObjTemplate.Template,ObjTemplate.KeyWord);            
			}
		}
	

		#region PopulateInboxSMSListView
		/// <summary>
		/// Loads the inbox, replaces the second column of each row with "Name(number)" when the
		/// phonebook knows the number, binds the rows to the list view and sets the panel caption
		/// with the unread count. Errors are shown with their stack trace, and the connection is
		/// closed in finally whether or not loading succeeded.
		/// </summary>
		private void PopulateInboxSMSListView(){
			
			System.Data.OleDb.OleDbConnection objConnection=new OleDbConnection();
            try
            {
	            DeviceManager.UI.modules.DBUtilities objDBUtilities=null;
				DataSet dsDeviceInbox=new DataSet("DeviceInbox");
				objDBUtilities=new DeviceManager.UI.modules.DBUtilities();
		        dsDeviceInbox=objDBUtilities.GetInboxItems();
				objConnection= DeviceManager.UI.modules.DataManager.GetConnection();
				System.Data.OleDb.OleDbCommand cmdTemp=new System.Data.OleDb.OleDbCommand();
				string strContactName="";
				if(dsDeviceInbox.Tables.Count>0)
				{
					int szCount=dsDeviceInbox.Tables[0].Rows.Count;
					if(szCount>0){
						
						DataTable dbInbox= dsDeviceInbox.Tables[0];
						DataRow drContact;
						for(int i = 0; i < szCount; i++){
							
							drContact=dbInbox.Rows[i];
							// The sender number is read by position from the second column. Only
							// its last 10 characters are used for the lookup.
							string strTempMobileNo=drContact[1].ToString();
							if(strTempMobileNo.Length>10){
								strTempMobileNo=strTempMobileNo.Substring(strTempMobileNo.Length-10);
							}
							strContactName=DeviceManager.UI.modules.PhonebookDataManager.GetContactNameForInbox(strTempMobileNo,objConnection,cmdTemp);
							if(strContactName.Length > 0){											
								drContact[1]=strContactName + "(" + drContact[1].ToString() + ")";
							}
						}
					}
				}
				entities.AddInboxListViewItems1(dsDeviceInbox);
				int iUnreadSms=DeviceManager.UI.modules.DBUtilities.GetUnreadSmsCountFromInbox();
				
				// With 0 unread the caption is the plain inbox text. With 3 it becomes "caption
				// (3)".
				if(iUnreadSms==0){
					pnlProps.Text=DmFlash.Rm.GetString("CodeNo:Txt234");
				}else{
						pnlProps.Text=DmFlash.Rm.GetString("CodeNo:Txt234")+" ("+iUnreadSms.ToString()+")";
				}
        
          	}
			catch(Exception ex)
			{
	            MessageBox.Show(this,ex.Message+ "\n" + ex.StackTrace,DmFlash.Rm.GetString("CodeNo:140"),MessageBoxButtons.OK,MessageBoxIcon.Error);
			}finally{
				if(objConnection.State==ConnectionState.Open){
					objConnection.Close();
				}
			}
        }
		#endregion

		#endregion
		#endregion
		#endregion

		#region SMSStatus
		/// <summary>
		/// "Sent" and "Failed" both write LManager.MessageLog to the transaction log. "NotSent" and
		/// any other status write nothing.
		/// </summary>
		public void SMSStatus(object Obj,string strstatus)
		{
			switch (strstatus)
			{
				case "Sent":
					DeviceManager.UI.modules.DBUtilities.InsertTransactionLog(LManager.MessageLog);
					break;
				case "Failed":
					DeviceManager.UI.modules.DBUtilities.InsertTransactionLog(LManager.MessageLog);
					break;
				case "NotSent":
					break;
			}
		}
		#endregion
		#region GetMonth
		/// <summary>
		/// Maps "1" to "12" to localized month resources. Any other text, such as "01" or "13", is
		/// returned unchanged.
		/// </summary>
		public static string GetMonth(string strMonth)
		{
			switch(strMonth)
			{
				case "1":
					strMonth=DmFlash.Rm.GetString("CodeNo:Txt322");
					break;
				case "2":
					strMonth=DmFlash.Rm.GetString("CodeNo:Txt323");
					break;
				case "3":
					strMonth=DmFlash.Rm.GetString("CodeNo:Txt324");
					break;
				case "4":
					strMonth=DmFlash.Rm.GetString("CodeNo:Txt325");
					break;
				case "5":
					strMonth=DmFlash.Rm.GetString("CodeNo:Txt326");
					break;
				case "6":
					strMonth=DmFlash.Rm.GetString("CodeNo:Txt327");
					break;
				case "7":
					strMonth=DmFlash.Rm.GetString("CodeNo:Txt328");
					break;
				case "8":
					strMonth=DmFlash.Rm.GetString("CodeNo:Txt329");
					break;
				case "9":
					strMonth=DmFlash.Rm.GetString("CodeNo:Txt330");
					break;
				case "10":
					strMonth=DmFlash.Rm.GetString("CodeNo:Txt331");
					break;
				case "11":
					strMonth=DmFlash.Rm.GetString("CodeNo:Txt332");
					break;
				case "12":
					strMonth=DmFlash.Rm.GetString("CodeNo:Txt333");
					break;
			}
			return strMonth;
		}
		#endregion
		#region Keyboard Events
        private void tvContacts_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Deletes the selected contact group after confirmation when Delete is pressed in the
        /// Contacts view and no list item is selected. The group tagged "All Groups" cannot be
        /// deleted and shows a warning instead.
        /// </summary>
        private void tvContacts_KeyDown(object sender, KeyEventArgs e)
        {
			// The KeyCode name is compared as text, which is equivalent to checking Keys.Delete.
			if(e.KeyCode.ToString()=="Delete" && officeNavBarAreaTree.Tag.ToString()=="Contacts"){
				System.Windows.Forms.TreeView tvContacts1=(System.Windows.Forms.TreeView)((System.Windows.Forms.Panel)pnlTopGroups).Controls[0];
				if(lvDeviceInfo.SelectedItems.Count==0 && (tvContacts1.SelectedNode!=null)){
					// A node with a null Tag throws here.
					if(tvContacts1.SelectedNode.Tag.ToString().Trim()!="All Groups"){
						TreeNode tncDelete=null;
						tncDelete=tvContacts1.SelectedNode;
						if(
							MessageBox.Show(DmFlash.Rm.GetString("CodeNo:345")+tvContacts1.SelectedNode.Text+DmFlash.Rm.GetString("CodeNo:345a"),
							DmFlash.Rm.GetString("CodeNo:345b"),MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
						{
							// The group is deleted through entities first. The tree then removes
							// the node captured before the dialog, not SelectedNode read
							// afterwards.
							entities.DeleteGroup(tvContacts1);
							tvContacts1.Nodes.Remove(tncDelete);
						}
					}else{
						MessageBox.Show(DmFlash.Rm.GetString("CodeNo:346"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}
				}
			}
        }
		#endregion
	}
}
