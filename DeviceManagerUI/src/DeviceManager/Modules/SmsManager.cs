/*
 * Sends one text message per row of a DataTable through a GsmDevice, filling each <#column#>
 * placeholder with that row's value and wrapping the text with an optional salutation, recipient
 * name, signature and sender. Callers set the properties first (Device, DataSource,
 * PhoneNumberField, optionally ToField and the wording fields), attach the events, then call
 * SendSMS. SendSMS runs under RegUtil.lockvariable. It raises NotifyData once before the loop,
 * NotifyUpdate and NotifyProcess after each attempt, and NotifyFinish at the end, or NotifyError
 * with Errors set if anything throws. Counts and "name, ,phone" entries build up in Sent and
 * Failed, and setting KillThread from another thread stops the loop before the next row.
 */
using System;
using System.Data ;
using GsmLink;
using DeviceManager;
using DeviceManager.UI.modules ;
using DeviceManager.UI;
using eZSMSManager.Modules;
using System.Threading ;
using System.Runtime.CompilerServices;
using System.Collections ;

using System.Collections.Specialized ;




namespace DeviceManager.Modules
{
	public class SmsManager
	{ 
		GsmDevice device ;
		DataTable dtPhoneNumbers;
		
		string strSMSMessage ;
 
		
		string processName;
		MessageType msgType;		

		/// <summary>
		/// Never reset by SendSMS, so a second run on the same instance adds to the previous
		/// totals; the same holds for the three collections.
		/// </summary>
		int SentSMSCount;
		string strGroupName;
		int FailedSMSCount;
		DataTable dtSent,dtFailed ;		
		string strFrom;
		string processNo;
		string strSalutation;
		string strToField;
		string strSignature;
		string strPhoneNoField;

		public TemplateManager TemplateManager
		{
			get
			{
				return objtemplatemanager ;
			}
			set
			{
				objtemplatemanager = value ;
			}
		}

		public bool FromTemplate
		{
			get
			{
				return fromtemplate ;
			}
			set
			{
				fromtemplate = value ;
			}
		}

		private bool quickSend;
		private bool killThread ;

		public event NotifyFinishProcess NotifyFinish;
		public event NotifyErrorProcess NotifyError;
		public event NotifyUpdateProcess NotifyUpdate ;
		
		public event NotifyDataProcess NotifyData ;
		public event NotifyStatusProcess NotifyProcess ;
 
		Exception errors;		
		ArrayList SentNumbersCollection;
		ArrayList FailedNumbersCollection ;
		ArrayList SendingNumberCollection ;
		private bool fromtemplate ;
		private TemplateManager objtemplatemanager ;
		/// <summary>
		/// processName starts as this instance's hash code, but SendSMS overwrites it with the
		/// current row index.
		/// </summary>
		public SmsManager()
		{
			device=null;
			dtPhoneNumbers=new DataTable("Sending");
			strSMSMessage=string.Empty ;
			processName =GetHashCode().ToString();			
			msgType=MessageType.Normal;
		 
			
			dtSent=new DataTable("Sent");
			dtFailed=new DataTable("Failed");			
			strFrom=string.Empty ;
			strSalutation=string.Empty ;			
			strToField =string.Empty ;
			strSignature =string.Empty ;
			strPhoneNoField =string.Empty ;
			quickSend =true;
			errors=null;            
            strGroupName=string.Empty ;
			SendingNumberCollection =new ArrayList();
			FailedNumbersCollection=new ArrayList ();
			SentNumbersCollection =new ArrayList ();
			
		 }

		/// <summary>
		/// Write-only; it must be set before SendSMS, which calls it without a null check.
		/// </summary>
		public GsmLink.GsmDevice Device
		{
			set
			{
				device=value ;			
			}
		}
		
		public DataTable DataSource
		{
			get
			{
				return this.dtPhoneNumbers;
			}
			set
			{ 
				this.dtPhoneNumbers=(DataTable)value ;
			}
		}

		public string SMSMessage
		{
			get
			{
				return strSMSMessage ;
			}
			set
			{
				strSMSMessage=value;
			}
			}
		public string ProcessNumber
		{
			get
			{
				return processNo ;
			}
			set
			{
				this.processNo =value ;
			}
		}
		public MessageType SMSMessageType
		{
			get
			{
				return msgType ;
			}
			set
			{
				msgType=value; 
			}
		}
		
		public string ProcessName
		{
			get
			{
				return processName;
			}
			set
			{
				processName=value;
			}
		}
		public ArrayList Sending
		{
			get
			{
				return this.SendingNumberCollection ;
			}
		}
		public ArrayList Sent
		{
			get
			{
				return this.SentNumbersCollection ;
			}
		}
		public ArrayList Failed 
		{
			get
			{
				return this.FailedNumbersCollection ;
			}
		}
	
		public string Salutation
		{
			get
			{
				return strSalutation ;
			}
			set
			{
				strSalutation=value; 
			}
		}
		public string From
		{
			get
			{
				return strFrom ;
			}
			set
			{
				strFrom=value ;
			}
		}
		public string ToField
		{
			get
			{
				return strToField ;
			}
			set
			{
				strToField=value ;
			}
		}
		public string GroupName
		{
			get
			{				
				return strGroupName ;
			}
			set
			{				
				strGroupName =value ;
			}
		}
		public string Signature
		{
			get
			{
				return strSignature ;
			}
			set
			{
				strSignature=value; 
			}
		}
		public string PhoneNumberField
		{
			get
			{
				return strPhoneNoField ;
			}
			set
			{
				strPhoneNoField=value ;
			}
		}
		public bool KillThread
		{
			get
			{
				return killThread ;
			}
			set
			{
				killThread=value ;
			}
		}
		public bool QuickSend
		{
			get
			{
				return quickSend ;
			}
			set
			{
				quickSend=value ;
			}
		}
		public Exception Errors 
		{
			get
			{
				return errors ;
			}
		}
		/// <summary>
		/// Counts every row, including rows with an empty phone number that SendSMS skips without
		/// counting them as sent or failed.
		/// </summary>
		public int ToSendCount
		{
			get
			{
				return dtPhoneNumbers.Rows.Count ;
			}
		}
		public int SentCount
		{
			get
			{
				return SentSMSCount ;
			}
		}
		public int FailedCount
		{
			get
			{
				return FailedSMSCount ;
			}
		}
		/// <summary>
		/// Entries have four comma-separated parts: an empty leading part, the ToField value (or a
		/// space), a space, and the phone number.
		/// </summary>
		private void InitSendingCollection()
		{
			if(dtPhoneNumbers!=null && dtPhoneNumbers.Rows.Count>0)
			{
				foreach(DataRow row in dtPhoneNumbers.Rows)
				{
					if(ToField.Trim()!="")
					{
						SendingNumberCollection.Add(""+","+row[ToField]+", ,"+row[this.PhoneNumberField]);
					}					
					else
						SendingNumberCollection.Add(" , ,"+(row[this.PhoneNumberField]));
				}
			}
		}
		
		public void SendSMS()
		{		
			// The whole run holds this lock, so only one caller at a time executes this body on
			// that lock object.
			lock(RegUtil.lockvariable)
			{
				int iops=0;
				bool isregistered=RegUtil.IsRegistered();
				// Chosen before "None" is turned into an empty salutation, so Salutation "None"
				// with an empty Signature still selects case 2 and yields "Ann,\nHi".
				if(Salutation!="" && Signature!="")
					iops=1;	//Both are there
				else if(Salutation!="")
					iops=2 ; //Saluation only there
				else if(Signature!="")
					iops=3 ;//Signature only there
				else 
					iops=0 ;//none are there  

				string text=string.Empty ;
				// The notice is stored as character codes and rebuilt here into the suffix used
				// for unregistered sends.
				ArrayList regmesg=this.GetUnRegMessage();
				foreach(object obj in regmesg)
				{
					text=""+text+(char)(System.Convert.ToChar(obj));
				}

				try
				{
					int columnsCount=dtPhoneNumbers.Columns.Count  ;
					int len=0 ;
					string columns=string.Empty;
					// Builds "Name,City," from the column names so that a placeholder can be
					// matched as ",Name," against ",Name,City,".
					for(int i=0;i<columnsCount;i++)
					{
						columns=""+columns+dtPhoneNumbers.Columns[i].ColumnName.ToString()+"," ;
						if(len < dtPhoneNumbers.Columns[i].ColumnName.Length)
							len =dtPhoneNumbers.Columns[i].ColumnName.Length ;
					}
					
					System.String strsmsmessage = SMSMessage ;
					char[] smessagec=strsmsmessage.ToCharArray();
					System.Collections.Specialized.NameValueCollection foundedstrings=null;
					foundedstrings=new System.Collections.Specialized.NameValueCollection();
					bool found = false ;
					int next=0;
					string ftext="";
					int nextindex=0;
					// For each "<#", the text up to the next "#>" is kept only if it exactly
					// equals a column name. For example, "<#Name#>" is kept, while "<#Nme#>" stays
					// in the message unchanged.
					for(int i=0;i<smessagec.Length-1;i++)
					{					
						if(smessagec[i]=='<' && smessagec[i+1]=='#')
						{
							found=true;
						}
						if(found)
						{
							nextindex=i+2;
							next=strsmsmessage.IndexOf("#>",nextindex);
							if(next!=-1)
							{
								ftext=strsmsmessage.Substring(nextindex,(next-nextindex));				
								if((","+columns).IndexOf(","+ftext+",")>=0)
								{						
									foundedstrings.Add(ftext,ftext);
									for(int k=0;k<10000000;k++)
									{
									}
								}						
							}
							found=false;
							
						}
					} 
				
				// Called without a null check, like every other event here, so each event needs a
				// subscriber before SendSMS runs.
				NotifyData(this);

				if(Salutation=="None")
					Salutation="" ;
				
				for(int i=0;i<this.dtPhoneNumbers.Rows.Count;i++)
				{
					if(killThread)
						break;

					// Null and DBNull both concatenate to "", so such rows are skipped without
					// raising any event.
					if(String.Empty+dtPhoneNumbers.Rows[i][this.PhoneNumberField] != "")
					{
						string phoneNumber =String.Empty+dtPhoneNumbers.Rows[i][this.PhoneNumberField] ;
						string message ="";
						// Substitution always starts from the original template held in the local
						// variable, even though SMSMessage is overwritten on each row. After the
						// run, SMSMessage holds the last row's text.
						string strmessage=strsmsmessage;
						for(int k=0;k<foundedstrings.Count;k++)
						{
							strmessage=strmessage.Replace("<#"+foundedstrings.GetKey(k).ToString()+"#>",dtPhoneNumbers.Rows[i][foundedstrings.GetKey(k)].ToString());
						}
						SMSMessage=strmessage;

						//Comparing the numvber of operation (iops) to be done before forming the message to send.
						switch(iops)
						{
							case 0:	//none are there  
								message+=SMSMessage ;
								break;
							// With Salutation "Dear", ToField value "Ann", text "Hi", Signature
							// "Bob" and From "Me", this builds "Dear Ann,\nHi\nBob,\nMe".
							case 1:	//Both are there
								message+=Salutation;
								if(Salutation!="")
									message=message+" "+dtPhoneNumbers.Rows[i][this.ToField];
								else
									message=message+dtPhoneNumbers.Rows[i][this.ToField];

								message=message+",\n"+SMSMessage +"\n";
								if(Signature!="None")
									message=message+Signature+",\n";
								message+=this.From;
								break;
							case 2:	//Saluation only there
								message+=Salutation;						     			
								message =message+""+dtPhoneNumbers.Rows[i][this.ToField];
								message=message+",\n"+SMSMessage;                  
								break;
							case 3:	//Signature only there
								message=message+SMSMessage +"\n";
								if(Signature!="None")
									message=message+Signature+",\n";
								message+=this.From;                  
								break;
						}
						
						// This prefix plus "," and the number gives the "Ann, ,555..." entries
						// stored in Sent and Failed.
						string to =string.Empty ;
						if(this.ToField.Trim() !="")
						{
							to =""+dtPhoneNumbers.Rows[i][this.ToField].ToString()+", ";
						}
						else
						{
							to=" , ";
						}
						ProcessName=i.ToString();				
						 
						//if the software is not registered
						if(!isregistered)
						{
							
							// Unregistered sends keep only the first 18 characters (normal) or 10
							// characters (flash) and then append the notice text.
							if(SMSMessageType==MessageType.Normal)
							{
								if(message.Length>18)
									message=message.Substring(0,18)+text;
								else
									message+=text ;
							}
							else
							{
								if(message.Length>10)
									message=message.Substring(0,10)+text;
								else
									message+=text ;
							}
						}
						if(SMSMessageType==MessageType.Normal)
						{
							SmsMessage sms =new SmsMessage(phoneNumber.Trim(),message);
							// QuickSend true, which is the default, passes false as the second
							// argument.
							if(this.device.SendMessage(sms,!quickSend))
							{
								this.SentSMSCount+=1;
								SentNumbersCollection.Add(to+","+phoneNumber);
								NotifyUpdate(this);
								this.NotifyProcess(phoneNumber,"Sent",FromTemplate,TemplateManager);
							}
							else
							{
								this.FailedSMSCount+=1;
								FailedNumbersCollection.Add(to+","+phoneNumber);
								NotifyUpdate(this);
								this.NotifyProcess(phoneNumber,"Failed",FromTemplate,TemplateManager);								
								
							}
						}
						else if (SMSMessageType==MessageType.Flash)
						{
							if(this.device.SendFlashMessage(phoneNumber,message))
							{
								this.SentSMSCount+=1;
								SentNumbersCollection.Add(to+","+phoneNumber);
								NotifyUpdate(this);
								this.NotifyProcess(phoneNumber,"Sent",FromTemplate,TemplateManager);
							}
							else
							{
								this.FailedSMSCount+=1;
								FailedNumbersCollection.Add(to+","+phoneNumber);
								NotifyUpdate(this);
								this.NotifyProcess(phoneNumber,"Failed",FromTemplate,TemplateManager);
							}
						}														
					}								
				}
				
				NotifyFinish(this);
			}
			catch(Exception exp)
			{					
				errors =exp ;
				NotifyError(this);				 
			}
			finally
			{				
				Thread.CurrentThread.Abort() ;
			}
			}
		}

		/// <summary>
		/// Returns each character of the notice as its int code, in order. SendSMS converts them
		/// back into a string.
		/// </summary>
		private ArrayList GetUnRegMessage()
		{
			ArrayList arrtext =new ArrayList();
			string unregtext="...msg truncated in unregistered eZSMS, LOW COST BULK SMS software from Dorlalia.  For more info visit www.smsvendor.example or call 5550100100";
			foreach(char ch in unregtext)
			{
				arrtext.Add((int)ch);
			}
			return arrtext ;
		}
	}
}
