/*
 * Optionally stops a GSM device, checks for an internet connection, then asks a remote credits URL
 * for the account balance and reports the outcome through one of three events. The constructors
 * prepare the type, encryption flag and CPU id values, encrypted or plain according to
 * DmMainFrame.strEncryptUrl, that GetNoofCredits later formats into DmMainFrame.CreditsUrl. Start
 * turns the number returned by GetNoofCredits into Credentials and StatusText, then raises
 * NotifySuccess or NotifyFailed. Start invokes the delegates directly, so a handler for each
 * outcome should be attached before calling it.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading; 
using Microsoft.Win32;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using GsmLink;
using DeviceManager.UI.modules;
using TemplatWizard;

namespace DeviceManager.UI.modules
{
public    class    Stopdevice     
	{
		private string credentials;
		private string statustext;
		GsmLink.GsmDevice TempDevice;
    [DllImport("wininet", EntryPoint = "InternetGetConnectedState")]
		public static extern bool InternetGetConnectedState(out int lpdwFlags, int dwReserved);
		/// <summary>
		/// Only the two-argument constructor sets this; when true, Start stops the device before
		/// checking connectivity.
		/// </summary>
		private bool booldevicestop=false; 
		private NotifyFinish notifySuccess; 
		private NotifyError notifyFailed; 
		private NotifyConnction notifyConnectivity;
		/// <summary>
		/// The Synchronized accessors lock the instance, so handlers can be added and removed from
		/// different threads.
		/// </summary>
		public event NotifyFinish NotifySuccess  { 
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				notifySuccess += value ;
			} 
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{ 
				notifySuccess -= value ;
			} 
		}
		public event NotifyError NotifyFailed { 
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				notifyFailed += value ;
			} 
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{ 
				notifyFailed -= value ;
			} 
		}
		public event NotifyConnction NotifyConnectivity { 
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				notifyConnectivity += value ;
			} 
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{ 
				notifyConnectivity -= value ;
			} 
		}
		/// <summary>
		/// These are filled once by the constructor and are passed as format arguments when the
		/// credits URL is built.
		/// </summary>
		private string strEncrypt="";
		private string strType="";
		private string strId="";
		public Stopdevice(GsmLink.GsmDevice tempdevice)
		{
			TempDevice=tempdevice;
			// The match is exact, so any value other than "true" selects the plain values.
			if(DmMainFrame.strEncryptUrl=="true")
			{
				 strType=Security.Encrypt("2");
				 strEncrypt=Security.Encrypt("true");
				 strId=Security.Encrypt(DmMainFrame.strCPUID);
			}
			else
			{
				strType="2";
				strEncrypt="true";
				strId=DmMainFrame.strCPUID;
			}
		}
		public Stopdevice(GsmLink.GsmDevice tempdevice, bool temp)
		{
			TempDevice=tempdevice;
			booldevicestop=temp;
			if(DmMainFrame.strEncryptUrl=="true")
			{
				 strType=Security.Encrypt("2");
				 strEncrypt=Security.Encrypt("true");
				 strId=Security.Encrypt(DmMainFrame.strCPUID);
			}
			else
			{
				strType="2";
				strEncrypt="true";
				strId=DmMainFrame.strCPUID;
			}
		}
		public string Credentials
		{
			get
			{return credentials;}
			set
			{credentials=value;}
		}
		public string StatusText
		{
			get
			{return  statustext;}
			set
			{statustext=value;}
		}
		public void Start()
		{	
			try
			{
				if(booldevicestop)
				{
					TempDevice.Stop();
				}
				int netcon;
				bool connection=InternetGetConnectedState(out netcon, 0);
				if(connection) 
				{
					// GetNoofCredits returns these codes: -1 for an unrecognised reply, -2 for
					// "Failed : 205", -4 for "Failed : 999", and -3 when the request throws. Only
					// -3 is reported as a failure.
					double users=this.GetNoofCredits();
					if(users==-1)
					{
						this.Credentials="Invalid User";
						this.StatusText="eZSMS Communication Network Initialized";
						notifySuccess(this);
					}
					else if (users==-2)
					{
						this.Credentials="Inactive User";						
						this.StatusText="eZSMS Communication Network Initialized";
						notifySuccess(this);
					}
					else if (users==-4)
					{
						this.Credentials="Trial Expired";
						this.StatusText="eZSMS Communication Network Initialized";
						notifySuccess(this);
					}
					else if (users==-3)
					{
						this.StatusText="eZSMS Communication Network Failed";
						this.Credentials="Offline";
						notifyFailed(this);
					}
					else
					{
						// For example, a reply of "Success:150" gives "Cr : 150".
						this.Credentials="Cr : "+users.ToString();						
						this.StatusText="eZSMS Communication Network Initialized";
						notifySuccess(this);
					}
				}
				else
				{
					this.StatusText="eZSMS Communication Network Failed";
					this.Credentials="Offline";
					notifyFailed(this);

				}
			}
			catch(Exception)
			{
				this.StatusText="eZSMS Communication Network Failed";
				this.Credentials="Offline";	
				notifyConnectivity(this);

			}			 
					
		}
		private double GetNoofCredits()
		{
			try
			{
				StringBuilder strURL = new StringBuilder();
				// With an empty CPU id, strId is left out of the arguments. In encrypted mode
				// strEncrypt is inserted before strType, which shifts the argument positions, so
				// the CreditsUrl placeholders must match the mode in use.
				if(DmMainFrame.strCPUID=="")
				{
					if(DmMainFrame.strEncryptUrl=="true")
					{ 
						strURL.AppendFormat(DmMainFrame.CreditsUrl,
							DmMainFrame.uid, 
							DmMainFrame.pwd,
							strEncrypt,
							strType			
							);
					}
					else
					{
						strURL.AppendFormat(DmMainFrame.CreditsUrl,
							DmMainFrame.uid, 
							DmMainFrame.pwd,
							strType			
							);		
					}
				}
				else
				{					
					if(DmMainFrame.strEncryptUrl=="true")
					{
						strURL.AppendFormat(DmMainFrame.CreditsUrl,
							DmMainFrame.uid, 
							DmMainFrame.pwd,
							strEncrypt,
							strType,
						    strId
							);		
					}
					else
					{
						strURL.AppendFormat(DmMainFrame.CreditsUrl,
							DmMainFrame.uid, 
							DmMainFrame.pwd,
							strType,
							strId
							);										
					}
						
				}
				HttpWebRequest hwr =(HttpWebRequest) WebRequest.Create(strURL.ToString());
				WebProxy xy = new WebProxy();
				xy.BypassProxyOnLocal=true;
				try
				{
					// If there is no default proxy address, the exception is swallowed and the
					// request keeps its existing proxy setting.
					if(WebProxy.GetDefaultProxy().Address.Authority.ToString()!="")
					{
						hwr.Proxy=WebProxy.GetDefaultProxy();
					}
				}
				catch{}

				hwr.Timeout=DmMainFrame.WebRequestTimeOut;
				HttpWebResponse hws=(HttpWebResponse) hwr.GetResponse();
				Stream Str = ((WebResponse)hws).GetResponseStream();
				System.Text.Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
				StreamReader sr = new StreamReader(Str, encode);
				// Only the first line of the reply is read; a null result throws below and yields
				// -3.
				string strRes = sr.ReadLine();
				sr.Close();
				((WebResponse)hws).Close();
				string[] val = new string[2];
				double valres = 0;
				if(strRes.StartsWith("Success"))
				{
					// Only the text after the first colon is parsed. A reply with no colon throws
					// on val[1] and ends as -3.
					val = strRes.Split(':');
					valres = Convert.ToDouble(val[1]);
					return valres;
				}
				
					if(strRes.StartsWith("Failed : 205"))
					{
						return -2;
					}
		
					if(strRes.StartsWith("Failed : 999"))
					{
						return -4;
					}
				
				return -1;
			}    
			catch(Exception)
			{
				return -3;
			}
		}

	}
}
