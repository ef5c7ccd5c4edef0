/*
 * Turns one message into a personalised outbox entry for each row of a recipient table, and can
 * also mark each recipient in an external template data source. The caller sets the properties
 * first, then calls InsertIntoOutBox. That method fills the <#Column#> placeholders from each row
 * and wraps the text in the chosen salutation, signature and sender. It writes each entry through
 * DBUtilities on the DataManager connection. When Source is "Templates" and the template has a
 * picked-up query, it also runs that query for each phone number. It logs the success and failure
 * counts and always signals DmMainFrame.Event at the end.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Specialized;
using DeviceManager.UI.modules;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;
using System.Data.Odbc;

namespace DeviceManager
{
	/// <summary>
	/// Holds the settings for one send, plus the connections and counters that InsertIntoOutBox
	/// shares across its per-row loop.
	/// </summary>
	public class OutBox
	{
		/// <summary>
		/// Starts every setting empty, false or zero, and gives DataSource an empty table named
		/// "Sending", so InsertIntoOutBox can read it before a caller replaces it.
		/// </summary>
		public OutBox()
		{
			dtPhoneNumbers			=	new DataTable("Sending");
			strSMSMessage			=	String.Empty;
			msgType					=	MessageType.Normal;
			strFrom					=	String.Empty;
			strSalutation			=	String.Empty;
			strToField				=	String.Empty;
			strSignature			=	String.Empty;
			strPhoneNoField			=	String.Empty;
			strGroupName			=	String.Empty;
			strSource				=	String.Empty;
			strsentitemid			=	0;
			smsstatus				=	false;
			unicodesupport			=	false;
			filepath				=	String.Empty;
			Myconnection			=	null; 
			ObjTemplates			=	null; // Class interfacing the database holding the templates

		}
		private DataTable dtPhoneNumbers;
		private String strSMSMessage;
		private MessageType msgType;

		private string strGroupName;

		private string strFrom;
		private string strSalutation;
		private string strToField;
		private string strSignature;
		private string strPhoneNoField;
		private string strSource;
		/// <summary>
		/// Holds an int, not a string; it is passed unchanged as the first argument of every
		/// InsertIntoOutbox call.
		/// </summary>
		private int strsentitemid;
		private bool smsstatus;
		private bool unicodesupport;
		private string filepath;

		private	TemplateManager ObjTemplates;
		private	OleDbConnection Myconnection = null;
		private	OleDbConnection MyOledbCon = null;
		private	OdbcConnection MyOdbcCon = null;
		private	SqlConnection  MySqlCon = null;

		private SqlCommand		MySQLCommand;
		private OleDbCommand	MyOledbCommand;
		private OdbcCommand		MyOdbcCommand;

		/// <summary>
		/// TempCount holds the result of the last picked-up query; SuccessCount and FailedCount are
		/// reset only when InsertIntoOutBox opens a template data source.
		/// </summary>
		private	int TempCount = 0;
		private int SuccessCount=0;
		private int FailedCount=0;
		/// <summary>
		/// Set only when a picked-up query returns zero or less. It is not reset anywhere in this
		/// class, so later calls on the same object run no further picked-up queries.
		/// </summary>
		private bool PickedUpFlag=false;
		/// <summary>
		/// Keeps the unformatted picked-up query so ObjTemplates.PickedUpQuery can be restored
		/// after each per-row format.
		/// </summary>
		private string strPickedUpQuery="";
		private StringBuilder strbuilderPickedUpQuery;

		public TemplateManager Templates
		{
			get{return ObjTemplates;}
			set{ObjTemplates=value;}
		}
		public DataTable DataSource
		{
			get{return dtPhoneNumbers;}
			set{dtPhoneNumbers=value;}
		}

		public string Source
		{
			get{return strSource;}
			set{strSource = value;}
		}

		public string SMSMessage
		{
			get{return strSMSMessage;}
			set{strSMSMessage = value;}
		}
		public MessageType SMSMessageType
		{
			get{return msgType;}
			set{msgType = value;}
		}

		public string Salutation
		{
			get{return strSalutation;}
			set{strSalutation = value;}
		}
		public string From
		{
			get{return strFrom;}
			set{strFrom = value;}
		}
		public string ToField
		{
			get{return strToField;}
			set{strToField = value;}
		}
		public string GroupName
		{
			get{return strGroupName;}
			set{strGroupName = value;}
		}
		public string Signature
		{
			get{return strSignature;}
			set{strSignature = value;}
		}
		public string PhoneNumberField
		{
			get{return strPhoneNoField;}
			set{strPhoneNoField = value;}
		}
		public int SentItemId
		{
			get{return strsentitemid;}
			set{strsentitemid = value;}
		}
		public bool SMSStatus
		{
			get{return smsstatus;}
			set{smsstatus = value;}
		}
		public bool UniCodeSupport
		{
			get{return unicodesupport;}
			set{unicodesupport = value;}
		}
		public string FilePath
		{
			get{return filepath;}
			set{filepath = value;}
		}
		/// <summary>
		/// Sends the current message to every row of DataSource. Rows whose phone column is empty
		/// or DBNull are skipped, because concatenating DBNull with "" gives "". Errors are shown
		/// in a message box, not rethrown.
		/// </summary>
		public void InsertIntoOutBox()
		{
			// Holds RegUtil.lockvariable for the whole run, so this method cannot overlap with
			// other code that locks the same object.
			lock (eZSMSManager.Modules.RegUtil.lockvariable)
			{
				int intBuilder=0;
				DBUtilities objDBUtility	=	new DBUtilities();
				Myconnection				=	DataManager.GetConnection();
				// Picks the layout: 1 for salutation and signature, 2 for salutation only, 3 for
				// signature only, 0 for neither. "None" is not empty here, so a salutation of
				// "None" still picks 1 or 2, even though it is cleared to "" later.
				if (this.Salutation!="" && this.Signature!="")
				{
					intBuilder=1;
				}
				else if (this.Salutation!="" )
				{
					intBuilder=2;
				}
				else if (this.Signature!="" )
				{
					intBuilder=3;
				}
		
				else
				{
					intBuilder=0;
				}

				try
				{
					int intCount	=	dtPhoneNumbers.Columns.Count;
					string field	=	string.Empty;
					for (int	p=0;p<	intCount;p++)
					{
						field		=	field+dtPhoneNumbers.Columns[p].ColumnName.ToString()+",";
					}
					string	message =	this.SMSMessage;
					NameValueCollection messageFields	=	new NameValueCollection();

					// Placeholders are collected only when Source is not "Contacts". For "Hi
					// <#Name#>, pay <#Amt#>" with columns Name and Amt, both names are kept. A
					// token whose name is not a column stays in the text as written. A repeated
					// name adds its value under the same key, so each column is replaced once per
					// row.
					if(this.Source !="Contacts")
					{
						char[] ch	=	message.ToCharArray();
						bool  Start =		false;
						int End		=		0;
						string Field=		"";
						int Begin	=		0;
						// Stops one character early so ch[j+1] stays in range; the closing "#>" is
						// searched from just after "<#", and a "<#" with no closing marker is
						// ignored.
						for (int j = 0; j<ch.Length-1;j++)
						{
							if (ch[j]=='<' && ch[j+1]=='#')
							{
								Start	=	true;

							}
							if(Start)
							{
								Begin		=		j+2;
								End			=		message.IndexOf("#>",Begin);
								if(End != -1)
								{
									Field		=		message.Substring(Begin,End-Begin);	
									if(dtPhoneNumbers.Columns.Contains(Field))
									{
										messageFields.Add(Field,Field);
									}
								}
								Start	=	false; 
							}

						}

						// Opens the template's own connection and command once, chosen by its
						// DataSource string. Failures are swallowed, so the connection can stay
						// null and the later queries then fail inside their own empty catches.
						if(this.Source == "Templates" && ObjTemplates.PickedUpQuery !="")
						{
							this.SuccessCount=0;
							this.FailedCount=0;

							switch(ObjTemplates.DataSource)
							{
								case "Sql Server":
									try
									{
										MySQLCommand	=	new SqlCommand();

										if(this.ObjTemplates.Authentication=="Windows")
										{
											MySqlCon		=	this.ObjTemplates.GetOSAuthenSqlConnection();
										}
										else
										{
											MySqlCon		=	this.ObjTemplates.GetSqlConnection();
										}
									}
									catch(Exception){}
									break;

								case "Oracle":
									try
									{
										MyOledbCommand	=	new OleDbCommand();
										MyOledbCon		=	this.ObjTemplates.GetOracleconnection();
									}
									catch(Exception){}
									break;

								case "MsAccess":
									try
									{
										MyOledbCommand	=	new OleDbCommand();
										MyOledbCon		=	this.ObjTemplates.GetAccessConnection();
									}
									catch(Exception){}	
									break;

								case "MsExcel":
									try
									{
										MyOledbCommand	=	new OleDbCommand();
										MyOledbCon		=	this.ObjTemplates.GetExcelConnection();
									}
									catch(Exception){}	
									break;

								case "Others":
									try
									{
										MyOdbcCommand	=	new OdbcCommand();
										MyOdbcCon		=	this.ObjTemplates.GetODBCConnection();
									}
									catch(Exception){}	
									break;
							}
							// Saves the raw query text, which holds the {0} and {1} format slots,
							// before it is overwritten for each row.
							this.strbuilderPickedUpQuery=new StringBuilder();
							this.strPickedUpQuery=this.ObjTemplates.PickedUpQuery;

						}
					}
					if(this.Salutation=="None")
					{
						this.Salutation="";
					}
				
					StringBuilder finalmessage	=	new StringBuilder();

					int totalNoOfRecords;
					totalNoOfRecords=0;

					DataRow  dtrow=dtPhoneNumbers.NewRow();

					totalNoOfRecords=dtPhoneNumbers.Rows.Count;
					for (int e=0;e<totalNoOfRecords;e++)
					{
						dtrow=dtPhoneNumbers.Rows[e];
						string		str2	=	""		+dtrow[this.PhoneNumberField];
						if(str2!="")
						{

						string	temp		=	message;
						// Every row starts again from the saved original message, so one row's
						// values never leak into the next. SMSMessage is overwritten each time and
						// holds the last row's text afterwards.
						for(int i=0;i<messageFields.Count;i++)
						{
							temp=temp.Replace("<#"+messageFields.GetKey(i).ToString()+"#>",dtrow[messageFields.GetKey(i)].ToString());
						}
						this.SMSMessage	=	temp;

						// Example for layout 1: Salutation "Dear", ToField "Name" holding "Ann",
						// message "Hi", Signature "Regards", From "Bob" gives "Dear
						// Ann,\nHi\nRegards,\nBob".
						switch(intBuilder)
						{
							case 0:
								finalmessage.Append(SMSMessage);
								break;

							case 1:
								finalmessage.Append(Salutation);

								if (Salutation!="")
									finalmessage.Append(" "+			(ToField.Trim()!="" ? dtrow[ ToField] : ""));
								else 
									finalmessage.Append(ToField.Trim()!="" ? dtrow[ ToField] : "");

								finalmessage.Append(",\n" + SMSMessage+"\n");

								if(Signature !="None")
								{
									finalmessage.Append(Signature+",\n");
								}
								finalmessage.Append(From);
								break;

							// Layout 2 adds no signature and no From line.
							case 2:
                                finalmessage.Append(Salutation + " " +
                                                           (ToField.Trim()!="" ? dtrow[ToField] : "") + ",\n" +
                                                           SMSMessage);
								break;

							case 3:
								finalmessage.Append(SMSMessage+"\n");

								if(Signature !="None")
								{
									finalmessage.Append(Signature+",\n");
								}
								finalmessage.Append(From); 
								break;
						}
						string To = string.Empty;
						if (this.ToField.Trim()!="") 
						{
							To	=	""		+			dtrow[ ToField]+", ";					
						}
						// Any message type other than Normal is stored as Flash.
						if(SMSMessageType==MessageType.Normal)
						{
							// Single quotes are doubled before the text is stored; the row index e
							// is passed along with the phone number.
							objDBUtility.InsertIntoOutbox
								(
								strsentitemid,
								str2,
								finalmessage.Replace("'","''").ToString(),
								MessageType.Normal.ToString(),
								this.GroupName,
								e,
								this.Source,
								smsstatus,
								unicodesupport,
								filepath,
								Myconnection
								);
						}
						else
						{
							objDBUtility.InsertIntoOutbox
								(
								strsentitemid,
								str2,
								finalmessage.Replace("'","''").ToString(),
								MessageType.Flash.ToString(),
								this.GroupName,
								e,
								this.Source,
								smsstatus,
								unicodesupport,
								filepath,
								Myconnection								
								);
						}
						// Fills the picked-up query with "PickedUp" as {0} and the quote-doubled
						// phone number as {1}. It sets that text on ObjTemplates only for this
						// call, then restores it below.
						if(!PickedUpFlag && this.Source == "Templates" && ObjTemplates.PickedUpQuery !="")
						{
							strbuilderPickedUpQuery.AppendFormat(ObjTemplates.PickedUpQuery,"PickedUp",str2.Replace("'","''"));
							ObjTemplates.PickedUpQuery	=	strbuilderPickedUpQuery.ToString();
							TempCount=0;
							switch(ObjTemplates.DataSource)
							{
								case "Sql Server":
									try
									{
										if(ObjTemplates.Authentication=="Windows")
										{
											TempCount	=	ObjTemplates.ExecuteOSPickedUpSqlQuery(ObjTemplates.PickedUpQuery,MySqlCon,MySQLCommand);
										}
										else
										{
											TempCount	=	ObjTemplates.ExecutePickedUpSqlQuery(ObjTemplates.PickedUpQuery,MySqlCon,MySQLCommand);
										}
									}
									catch(Exception){}
									break;

								case "Oracle":
									try
									{
										TempCount = ObjTemplates.ExecutePickedUpOracleQuery(ObjTemplates.PickedUpQuery,MyOledbCon,MyOledbCommand);
									}
									catch(Exception){}
									break;

								case "MsAccess":
									try
									{
										TempCount = ObjTemplates.ExecutePickedUpAccessQuery(ObjTemplates.PickedUpQuery,MyOledbCon,MyOledbCommand);
									}
									catch(Exception){}	
									break;

								case "MsExcel":
									try
									{
										TempCount = ObjTemplates.ExecutePickedUpExcelQuery(ObjTemplates.PickedUpQuery,MyOledbCon,MyOledbCommand);
									}
									catch(Exception){}	
									break;

								case "Others":
									try
									{
										 TempCount = ObjTemplates.ExecutePickedUpODBCQuery(ObjTemplates.PickedUpQuery,MyOdbcCon,MyOdbcCommand);
									}
									catch(Exception){}	
									break;
                            
							}
							// The first zero result stops all further picked-up queries. With 10
							// rows and 4 successes, FailedCount becomes 10 - 4 = 6.
							if (TempCount>0)
							{
								this.SuccessCount++;
							}
							else
							{
								this.PickedUpFlag=true;
								this.FailedCount=totalNoOfRecords-this.SuccessCount;
							}

							 strbuilderPickedUpQuery.Remove(0,strbuilderPickedUpQuery.Length); 
							 ObjTemplates.PickedUpQuery	=	this.strPickedUpQuery ;
						}


						}
						// Clears the builder for the next row; this runs for skipped rows too.
						finalmessage.Remove(0, finalmessage.Length);
					}	
					// The else-if chain checks the SQL Server connection first, then OLE DB, then
					// ODBC, and closes the first one that is not null.
					if(this.MySqlCon != null)
					{
						if(this.MySqlCon.State == ConnectionState.Open)
						{
							this.MySqlCon.Close();
						}
					}
					else if(this.MyOledbCon != null)
					{
						if(this.MyOledbCon.State == ConnectionState.Open)
						{
							this.MyOledbCon.Close();
						}
					}
					else if(this.MyOdbcCon != null)
					{
						if(this.MyOdbcCon.State == ConnectionState.Open)
						{
							this.MyOdbcCon.Close();
						}
					}

					// Writes the counts only when this run used a template picked-up query; the
					// values come from the fields, which keep earlier values if no template
					// connection was opened.
					if(this.Source == "Templates" && ObjTemplates.PickedUpQuery !="")
					{
						LogWriter objLogWriter = new LogWriter();	
						objLogWriter.WritePickedUpLog(SuccessCount,FailedCount);
					}
				}	
				catch(Exception	e)
				{

					// Only the stack trace is shown; the exception is not passed on to the caller.
					System.Windows.Forms.MessageBox.Show(e.StackTrace);
				}
				finally
				{
					// Runs even after an error, so the outbox connection is closed and any thread
					// waiting on DmMainFrame.Event is released.
					if(Myconnection!=null && Myconnection.State == System.Data.ConnectionState.Open)
							Myconnection.Close();
					UI.DmMainFrame.Event.Set();
				}
			}
		}
		/// <summary>
		/// Returns a fixed list of integer values, added one by one in this order.
		/// </summary>
		private	ArrayList	GetUnRegMessage()
		{
			ArrayList result = new ArrayList();
			result.Add(46);
			result.Add(46);
			result.Add(46);
			result.Add(109);
			result.Add(115);
			result.Add(103);
			result.Add(32);
			result.Add(116);
			result.Add(114);
			result.Add(117);
			result.Add(110);
			result.Add(99);
			result.Add(97);
			result.Add(116);
			result.Add(101);
			result.Add(100);
			result.Add(32);
			result.Add(105);
			result.Add(110);
			result.Add(32);
			result.Add(117);
			result.Add(110);
			result.Add(114);
			result.Add(101);
			result.Add(103);
			result.Add(105);
			result.Add(115);
			result.Add(116);
			result.Add(101);
			result.Add(114);
			result.Add(101);
			result.Add(100);
			result.Add(32);
			result.Add(101);
			result.Add(90);
			result.Add(83);
			result.Add(77);
			result.Add(83);
			result.Add(44);
			result.Add(32);
			result.Add(76);
			result.Add(79);
			result.Add(87);
			result.Add(32);
			result.Add(67);
			result.Add(79);
			result.Add(83);
			result.Add(84);
			result.Add(32);
			result.Add(66);
			result.Add(85);
			result.Add(76);
			result.Add(75);
			result.Add(32);
			result.Add(83);
			result.Add(77);
			result.Add(83);
			result.Add(32);
			result.Add(115);
			result.Add(111);
			result.Add(102);
			result.Add(116);
			result.Add(119);
			result.Add(97);
			result.Add(114);
			result.Add(101);
			result.Add(32);
			result.Add(102);
			result.Add(114);
			result.Add(111);
			result.Add(109);
			result.Add(32);
			result.Add(83);
			result.Add(117);
			result.Add(99);
			result.Add(104);
			result.Add(105);
			result.Add(110);
			result.Add(102);
			result.Add(111);
			result.Add(116);
			result.Add(101);
			result.Add(99);
			result.Add(104);
			result.Add(46);
			result.Add(32);
			result.Add(32);
			result.Add(70);
			result.Add(111);
			result.Add(114);
			result.Add(32);
			result.Add(109);
			result.Add(111);
			result.Add(114);
			result.Add(101);
			result.Add(32);
			result.Add(105);
			result.Add(110);
			result.Add(102);
			result.Add(111);
			result.Add(32);
			result.Add(118);
			result.Add(105);
			result.Add(115);
			result.Add(105);
			result.Add(116);
			result.Add(32);
			result.Add(119);
			result.Add(119);
			result.Add(119);
			result.Add(46);
			result.Add(101);
			result.Add(122);
			result.Add(115);
			result.Add(109);
			result.Add(115);
			result.Add(46);
			result.Add(99);
			result.Add(111);
			result.Add(46);
			result.Add(105);
			result.Add(110);
			result.Add(32);
			result.Add(111);
			result.Add(114);
			result.Add(32);
			result.Add(99);
			result.Add(97);
			result.Add(108);
			result.Add(108);
			result.Add(32);
			result.Add(57);
			result.Add(57);
			result.Add(52);
			result.Add(56);
			result.Add(49);
			result.Add(49);
			result.Add(49);
			result.Add(54);
			result.Add(49);
			result.Add(49);
			return result;
		}
		/// <summary>
		/// Fills only the {0} slot with "PickedUp" and keeps that text in PickedUpQuery without
		/// restoring it. It then runs the parameterless query method for the data source. It
		/// returns "Update Successful", or "Update Error : " with the message, or "" for an unknown
		/// data source.
		/// </summary>
		private	string ExecutePickedUpQuery(TemplateManager ObjTemplateManager)
		{
			string strResult;
			try
			{
				StringBuilder strBuilder = new StringBuilder();
				strBuilder.AppendFormat(ObjTemplateManager.PickedUpQuery,"PickedUp");
				ObjTemplateManager.PickedUpQuery=strBuilder.ToString();
			
				switch(ObjTemplateManager.DataSource)
				{
					case "Sql Server":
						try
						{
							if(ObjTemplateManager.Authentication=="Windows")
								ObjTemplateManager.ExecuteOSPickedUpSqlQuery();
							else
								ObjTemplateManager.ExecutePickedUpSqlQuery();

							strResult="Update Successful";
							return strResult;
						}
						catch(Exception e)
						{
							strResult="Update Error : "+e.Message;

							return strResult;
						}

					case "Oracle":
						try
						{
							ObjTemplateManager.ExecutePickedUpOracleQuery();
							strResult="Update Successful";
							return strResult;
						}
						catch(Exception e)
						{
							strResult="Update Error : "+e.Message;
							return strResult;
						}

					case "MsAccess":
						try
						{
							ObjTemplateManager.ExecutePickedUpAccessQuery();
							strResult="Update Successful";
							return strResult;
						}
						catch(Exception e)
						{
							strResult="Update Error : "+e.Message;
							return strResult;
						}	

					case "MsExcel":
						try
						{
							ObjTemplateManager.ExecutePickedUpExcelQuery();
							strResult="Update Successful";
							return strResult;
						}
						catch(Exception e)
						{
							strResult="Update Error : "+e.Message;
							return strResult;
						}	

					case "Others":
						try
						{
							ObjTemplateManager.ExecutePickedUpODBCQuery();
							strResult="Update Successful";
							return strResult;
						}
						catch(Exception e)
						{
							strResult="Update Error : "+e.Message;
							return strResult;
						}	
                
				}//end switch

				strResult="";
				return strResult;
			}
			catch(Exception e)
			{
				strResult="Update Error : "+e.Message;
				return strResult;
			}
		}
	}
}
