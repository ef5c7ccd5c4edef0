/*
 * Writes plain-text log files under the application's startup folder and clears processed message
 * groups. StartLogWriter runs ScheduleLog when the main frame's strLogFiles setting is "Yes".
 * ScheduleLog appends a send report for each qualifying group to a daily file in Logs\sms and then
 * deletes that group. When the setting is anything else, StartLogWriter deletes every group
 * without logging. WritePickedUpLog separately appends a success/failure summary to
 * Logs\import\FromPickedUp.log. Each logging method catches and discards its exceptions instead of
 * passing them to the caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Runtime.CompilerServices;
namespace DeviceManager.UI.modules
{
    public class LogWriter
    {
		/// <summary>
		/// frmMain stays null with this constructor, and StartLogWriter and ScheduleLog both read
		/// it, so those methods need an instance built with the DmMainFrame constructor.
		/// </summary>
		public LogWriter()
		{
		}

		public LogWriter(DmMainFrame MainFrame)
		{
			frmMain = MainFrame;
		}

        /// <summary>
        /// Starts one logging run. Both branches use the group list from LogUtilities.GetGroups:
        /// one reports and deletes the qualifying groups through ScheduleLog, the other only
        /// deletes.
        /// </summary>
        public void StartLogWriter()
        {
			try
			{
				if(frmMain.strLogFiles == "Yes")
				{
					ScheduleLog();
				}
				else
				{
                    // With logging off, every group is deleted by the id in column 0 of the first
                    // table, so nothing is kept for a later run. A missing or empty table deletes
                    // nothing.
                    DataSet dsGroups = new DataSet();
					dsGroups = LogUtilities.GetGroups();
                    if (dsGroups.Tables.Count > 0 && dsGroups.Tables[0].Rows.Count > 0)
					{
						for(int i=0;i < dsGroups.Tables[0].Rows.Count;i++)
							LogUtilities.DeleteGroup(Convert.ToInt32(dsGroups.Tables[0].Rows[i][0]));
					}					
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
			finally
			{
				// Runs even when an exception was caught, so the main frame's ObjThrLogWriter
				// reference is cleared whenever this method finishes.
				frmMain.ObjThrLogWriter = null;
			}

        }
        /// <summary>
        /// Each method below declares its own local strFileName, so neither of them assigns this
        /// public field.
        /// </summary>
        public string strFileName;
        /// <summary>
        /// Plain wrapper over threadstate, which starts as true.
        /// </summary>
        public bool ThreadState
        {
            get
            {
                return threadstate;
            }
            set
            {
                threadstate = value;
            }
        }
        /// <summary>
        /// Static, so every instance shares it. It holds the path of the last file WritePickedUpLog
        /// opened; ScheduleLog uses its own local of the same name and leaves this field alone.
        /// </summary>
        public static string strLogFilePath = "";
		/// <summary>
		/// Appends one summary block for a batch of picked-up records. A batch with no records
		/// (Successed + Failed of zero or less) returns early and writes nothing.
		/// </summary>
		public void WritePickedUpLog(int Successed,int Failed)
		{
			System.IO.StreamWriter w=null;
			string Path="";
			string Log="";
			string strFileName="";
			int Total=0;
			string strQueryStatus="";
			try
			{
				Total = Successed+Failed;
				if(Total > 0)
				{
					// The status text depends on how the total splits: 5 succeeded and 0 failed
					// gives the success text, 0 and 5 gives the query-error text, and a mix such
					// as 3 and 2 gives "Unable to execute".
					if(Total == Successed)
						strQueryStatus = "PickedUp Query Executed Successfully";
					else if(Total == Failed)
						strQueryStatus = "Error in Query Execution, Please check the Query";
					else
						strQueryStatus = "Unable to execute the PickedUp Query";
				}
				else
					return;

				Path = Application.StartupPath;
				

				strFileName = "FromPickedUp";

				strLogFilePath = Path + "\\Logs\\import\\" + strFileName + ".log";

               
                if (!System.IO.Directory.Exists(Path + "\\Logs\\import"))
                {
                    Directory.CreateDirectory(Path + "\\Logs\\import\\");
                }

				// Append mode keeps the earlier blocks in the file; the plain constructor is used
				// only when the file does not exist yet.
				if(System.IO.File.Exists(strLogFilePath))
				{
					w = new System.IO.StreamWriter(strLogFilePath,true);
				}
				else
				{
					w = new System.IO.StreamWriter(strLogFilePath);
				}

				// The whole block is built in memory and written with one Write call, so a failure
				// while building it adds nothing to the file.
				Log += "\r\n######################### Log Started " + DateTime.Now.ToString() + " #######################\r\n";
				Log += "Total No of Records\t: " + Total + "\r\n";
				Log += "Successfully Updated\t: " + Successed + "\r\n";
				Log += "Failed To Updated\t: " + Failed + "\r\n";
				Log += "PickedUp Query Status\t: " + strQueryStatus + "\r\n";

				Log += "\r\n######################### Log Ended " + DateTime.Now.ToString() + " #######################\r\n";

				w.Write(Log);
			}
			catch(Exception e)
			{
				e.ToString();
			}
			finally
			{
				// Close runs on every path, including the early return, and is skipped only when
				// the writer was never opened.
				Log = "";
				if(w != null)
				w.Close();
			}
		}  

        private bool threadstate=true;
		public bool boolheader=false;
		public string format = "MM/dd/yyyy hh:mm:ss tt";
		#region  SMS Log Writer
		/// <summary>
		/// Set only by the DmMainFrame constructor. It supplies the strLogFiles and
		/// strAllowLogfileBackup settings and the ObjThrLogWriter reference.
		/// </summary>
		private DmMainFrame frmMain=null;
		public static string strAppPath = "";
		
		/// <summary>
		/// Builds one report block per group, using the detail rows that GetGroupDetails returns
		/// for 4 (sent) and 2 (failed). The log file is opened only when at least one group exists.
		/// </summary>
		private void ScheduleLog()
		{
			try
			{
                DataSet dsGroups = new DataSet();
				dsGroups = LogUtilities.GetGroups();
				if(dsGroups.Tables.Count > 0)
				{
					if(dsGroups.Tables[0].Rows.Count > 0)
					{
						StreamWriter w;
						string Path="";
						string Day="";
						string Month="";
						string Year="";
						string strFileName="";
						string strLogFilePath="";
						Path = Application.StartupPath;
						string Log=string.Empty;

						string strLogSMS="";
						string strTemplateCaption="";

						string []Retry = new string[2];


						// The file name is the weekday, the month name from DmMainFrame.GetMonth,
						// the day and the year, in the form "Weekday ,Month D,YYYY". Any "/"
						// becomes "-", and every run on the same day appends to the same file.
						Day = (System.DateTime.Now.DayOfWeek).ToString();
						Month = DmMainFrame.GetMonth((System.DateTime.Now.Month).ToString());
						Year = ((System.DateTime.Now.Year).ToString());
						strFileName = Day + " ," + Month.Trim() + " " + System.DateTime.Now.Day + "," + Year;
						strFileName = strFileName.Replace("/","-");
                        strLogFilePath = Path + "\\Logs\\sms\\" + strFileName + ".log";
                       
                        if (!System.IO.Directory.Exists(Path + "\\Logs\\sms"))
                        {
                            Directory.CreateDirectory(Path + "\\Logs\\sms\\");
                        }

                        
					   //If File already Exists Append It Else Create A New File
						if(System.IO.File.Exists(strLogFilePath))
						{
							w = new StreamWriter(strLogFilePath,true);
						}
						else
						{
							w = new StreamWriter(strLogFilePath);
						}
						
						try
						{
						DataSet dsSent = new DataSet();
						DataSet dsFailedII = new DataSet();
						
						int TotalSms=0;							
						int Sent=0;
						int Failed=0;
					
						
						for(int j=0;j < dsGroups.Tables[0].Rows.Count;j++)
						{
							
							// Only groups for which NumberofContacts returns 0 are reported; every
							// other group is skipped and left in place.
							TotalSms = LogUtilities.NumberofContacts(Convert.ToInt32(dsGroups.Tables[0].Rows[j][0]));
							strLogSMS = "";
							strTemplateCaption = "";
							Retry = new string[2];
							///Totalsms for only contact 
							if(TotalSms == 0)
							{
								///Log SMS for Contact Success Messages
								int groupId = Convert.ToInt32(dsGroups.Tables[0].Rows[j][0]);
								dsSent = LogUtilities.GetGroupDetails(Convert.ToInt32(dsGroups.Tables[0].Rows[j][0]),4);
								if(dsSent.Tables.Count > 0)
								{
									if(dsSent.Tables[0].Rows.Count > 0)
									{
										Sent = dsSent.Tables[0].Rows.Count;
										// The SMS text (column 4) and the template caption come
										// from the first sent row. When failed rows exist, the
										// first failed row's values replace them.
										strLogSMS = dsSent.Tables[0].Rows[0][4].ToString();
										strTemplateCaption = dsSent.Tables[0].Rows[0]["TemplateName"].ToString();
									}
									else
										Sent = 0;
								}
								///Log SMS for Contact Failed Messages
								dsFailedII = LogUtilities.GetGroupDetails(Convert.ToInt32(dsGroups.Tables[0].Rows[j][0]),2);
								if(dsFailedII.Tables.Count > 0)
								{
									if(dsFailedII.Tables[0].Rows.Count > 0)
									{
										Failed = dsFailedII.Tables[0].Rows.Count;
										strLogSMS = dsFailedII.Tables[0].Rows[0][4].ToString();
										strTemplateCaption = dsFailedII.Tables[0].Rows[0]["TemplateName"].ToString();
									}
									else
										Failed = 0;
								}

								int total = Sent + Failed;	
									
								// A block is written only when at least one message was sent or
								// DmMainFrame.RetryCount is nonzero, and the group has rows. With
								// RetryCount 0, Sent 0 and Failed 3, the group is skipped and
								// neither deleted nor marked. With Sent 2 and Failed 1, a block
								// showing Total SMS 3 is written.
								if(total != Failed  || DmMainFrame.RetryCount != 0  )
								{
									if(total != 0)
									{
										Log += "\r\n######################### Log Started " + DateTime.Now.ToString() + " #######################\r\n";

										Log += "Group/Contact Name :  " + strTemplateCaption + "\r\n";
										Log += "SMS : \r\n" + strLogSMS + "\r\n";
										Log += "Total SMS\t\t: " + total + "\r\n";
										Log += "Successfully Sent SMS\t: " + Sent + "\r\n";
										Log += "Failed To Send SMS\t: " + Failed + "\r\n";
								
										int nRetryCount=0;
										int nSendCount=0;

										Log += "---------------------------------------------------------------------------------\r\n";
                                        Log += "  Mobile Number  \t   Status   \tDate And Time\tUpdate Status(Only For Templates) \r\n";
										Log += "---------------------------------------------------------------------------------";
										///Write Log For Success Meassages 
										if(dsSent.Tables.Count > 0 && dsSent.Tables[0].Rows.Count > 0)
										{
											// The retry count (column 12) and send count (column
											// 13) are read from the first row only and printed on
											// every row as "Sent(send/retry)". Column 3 is the
											// mobile number, and columns 8 and 14 follow it.
											nRetryCount = Convert.ToInt32(dsSent.Tables[0].Rows[0][12].ToString());
											nSendCount = Convert.ToInt32(dsSent.Tables[0].Rows[0][13].ToString());
											for(int k=0;k<dsSent.Tables[0].Rows.Count;k++)
											{
												Log += "\r\n" + dsSent.Tables[0].Rows[k][3].ToString() + "\t\tSent(" + nSendCount + "/" + nRetryCount + ")";
												Log += "\t" + dsSent.Tables[0].Rows[k][8].ToString() + "\t" + dsSent.Tables[0].Rows[k][14].ToString();
                                                // When strAllowLogfileBackup is "Yes", each sent
                                                // row, but no failed row, is also copied to the
                                                // external database, stamped with the current time.
                                                if (frmMain.strAllowLogfileBackup == "Yes")
                                                {
                                                    string GroupId = groupId.ToString();
                                                    string Number = dsSent.Tables[0].Rows[k][3].ToString();
                                                    string Status = dsSent.Tables[0].Rows[k][4].ToString();
                                                    string Body = dsSent.Tables[0].Rows[k][6].ToString();
                                                    string ApplicationName = dsSent.Tables[0].Rows[k][7].ToString();
                                                    string DateTime = System.DateTime.Now.ToString();
                                                    DataManager.InsertIntoExternaldb(GroupId, Number, Status, Body, ApplicationName, DateTime);
                                                }
											}
											
										}

										///Write Log For Failed Messages
                                        if (dsFailedII.Tables.Count > 0 && dsFailedII.Tables[0].Rows.Count > 0)
										{
											nRetryCount = Convert.ToInt32(dsFailedII.Tables[0].Rows[0][12].ToString());
											nSendCount = Convert.ToInt32(dsFailedII.Tables[0].Rows[0][13].ToString());
											for(int k=0;k<dsFailedII.Tables[0].Rows.Count;k++)
											{
												Log += "\r\n" + dsFailedII.Tables[0].Rows[k][3].ToString() + "\t\tFailed(" + nSendCount + "/" + nRetryCount + ")";
                                                Log += "\t" + dsFailedII.Tables[0].Rows[k][8].ToString() + "\t" + dsFailedII.Tables[0].Rows[k][14].ToString();
												
											}
										}

                                        // The group is deleted before its block is written and
                                        // before ChangeSentItemsStatus runs. An exception from
                                        // Write therefore leaves the group deleted, with no log
                                        // entry and its sent items unchanged, and the outer catch
                                        // ends the run.
                                        LogUtilities.DeleteGroup(Convert.ToInt32(dsGroups.Tables[0].Rows[j][0]));

										Log += "\r\n\r\n#########################  Log Ended " + DateTime.Now.ToString() + " #########################\r\n\r\n";
									
										w.Write(Log);
										
										// Log is reset for each group, so each Write emits only
										// that group's block.
										Log = "";
                                        DBUtilities.ChangeSentItemsStatus(groupId);
									}
								}
							}
						}
						}
						finally
						{
							// Closed in finally so the file is released even when an exception
							// occurs.
							w.Close();
						}
					}
				}
			}
			catch( Exception e)
			{
				e.ToString();
			}
		}
     
		public static string report = string.Empty;
		#endregion
	}
}
