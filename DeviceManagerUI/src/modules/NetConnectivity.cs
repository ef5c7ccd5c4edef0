/*
 * Checks whether the machine is online and asks a remote credits service for the user's balance,
 * then reports the result through the NotifyNetConnectivity event. Start calls the wininet
 * InternetGetConnectedState function, then GetNoofCredits, which requests DmMainFrame.CreditsUrl
 * and maps the reply to a credit count or a negative code. Start turns that result into
 * Credentials and StatusText values and raises the event with true or false. The constructor
 * prepares the type, encrypt and machine-id values placed in the URL.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace DeviceManager.UI.modules
{
	/// <summary>
	/// Summary description for NetConnectivity.
	/// </summary>
	public class NetConnectivity
	{
		///Imported Function to Check Internet Connectivity
		[DllImport("wininet", EntryPoint="InternetGetConnectedState")]
		public static extern bool InternetGetConnectedState(out int lpdwFlags,int dwReserved);

		/// <summary>
		/// Static, so the lock in Start is shared by every instance.
		/// </summary>
		public static string LockonNetworkThread="";

		private string strType="";
		private string strEncrypt="";
		private string strId="";

		///constructor of NetConnectivity
		public NetConnectivity()
		{
			// When DmMainFrame.strEncryptUrl is "true", the three URL values pass through
			// TemplatWizard.Security.Encrypt; otherwise they are used as they are.
			if(DmMainFrame.strEncryptUrl == "true")
			{
				strType = TemplatWizard.Security.Encrypt("2");
				strEncrypt = TemplatWizard.Security.Encrypt("true");
				strId = TemplatWizard.Security.Encrypt(DmMainFrame.strCPUID);
			}
			else
			{
				strType = "2";
				strEncrypt = "true";
				strId = DmMainFrame.strCPUID;
			}
		}

		///Declare a Delegate for Notitfy Network Connectivity
		public delegate void NotifyNetConnection(object sender,bool b);

		///Create a Eventhandler for the Delegate
		private NotifyNetConnection u;

		public event NotifyNetConnection NotifyNetConnectivity
		{
			// Add and remove are synchronized on the instance, so other threads can change
			// subscribers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				u += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				u -= value;
			}
		}

		/// Declare a Property for User Credetinals
		private string credentials;
		public string Credentials
		{
			get 
			{
				return credentials;
			}
			set 
			{
				credentials = value;
			}
		}



		/// Declare a Property for Status Text
		private string statustext;
		public string StatusText
		{
			get 
			{
				return statustext;
			}
			set 
			{
				statustext = value;
			}
		}

		/// Start the Network Connectivity Thread
		public void Start()
		{
			int Flag;
			double Credit;

			try
			{
				if(InternetGetConnectedState(out Flag,0))
				{
					Credit = GetNoofCredits();
					// Credentials still holds the previous result at this point, so
					// DmMainFrame.Event is signalled when the connection is up after an earlier
					// run set it to "Offline".
					if(Credentials == "Offline")
					{
                        DmMainFrame.Event.Set();
					}

					// Negative values are codes from GetNoofCredits. Codes -1, -2 and -4 set a
					// user-state text but still report the network as up; only -3 reports it as
					// down.
					if(Credit == -1)
					{
						Credentials = "Invalid User";
						StatusText = "eZSMS Communication Network Initialized";
						u(this,true);
					}
					else if(Credit == -2)
					{
						Credentials = "Inactive User";
						StatusText = "eZSMS Communication Network Initialized";
						u(this,true);
					}
					else if(Credit == -3)
					{
						StatusText = "eZSMS Communication Network Failed";
						Credentials = "Offline";
						u(this,false);
					}
					else if(Credit == -4)
					{
						Credentials = "Trial Expired";
						StatusText = "eZSMS Communication Network Initialized";
						u(this,true);
					}
					else
					{
						Credentials = "Cr : "+Credit.ToString();
						StatusText = "eZSMS Communication Network Initialized";
						u(this,true);
					}
				}
				else
				{
					StatusText = "eZSMS Communication Network Failed";
					Credentials = "Offline";
					u(this,false);
				}
			}
			catch(Exception)
			{
				StatusText = "eZSMS Communication Network Failed";
				Credentials = "Offline";
				u(this,false);
			}
			// Runs after every outcome the try and catch handle, resetting the main frame's
			// started flag under the shared lock.
			lock(LockonNetworkThread)
			{
				DmMainFrame.IsNetworkThreadStarted = false;
			}
		}

		/// Get the Credits allotted for the User
		private double GetNoofCredits()
		{	
			try
			{
				StringBuilder sb = new StringBuilder();
				// CreditsUrl is filled by position, so its placeholders must match the call used.
				// Order: uid, pwd, then encrypt and type when encryption is on (type alone
				// otherwise), and the machine id last only when strCPUID is not empty.
				if(DmMainFrame.strCPUID=="")
				{
					if(DmMainFrame.strEncryptUrl == "true")
						sb.AppendFormat(DmMainFrame.CreditsUrl,DmMainFrame.uid,DmMainFrame.pwd,strEncrypt,strType); 
					else
						sb.AppendFormat(DmMainFrame.CreditsUrl,DmMainFrame.uid,DmMainFrame.pwd,strType); 
				}
				else
				{
					if(DmMainFrame.strEncryptUrl == "true")
						sb.AppendFormat(DmMainFrame.CreditsUrl,DmMainFrame.uid,DmMainFrame.pwd,strEncrypt,strType,strId); 
					else
						sb.AppendFormat(DmMainFrame.CreditsUrl,DmMainFrame.uid,DmMainFrame.pwd,strType,strId); 
				}

				HttpWebRequest webRequest;
				WebProxy proxy = new WebProxy();
				proxy.BypassProxyOnLocal = true;

				webRequest=(HttpWebRequest)HttpWebRequest.Create(sb.ToString());
				try
				{
					// The system default proxy is used only when it has a non-empty address. Any
					// exception while reading it, such as a missing address, is ignored and leaves
					// the request's proxy unchanged.
					if (WebProxy.GetDefaultProxy().Address.Authority.ToString() != "") 
					{
						webRequest.Proxy = WebProxy.GetDefaultProxy(); 
					}
				}
				catch(Exception ex3)
				{
					ex3.ToString();
				}

				webRequest.Timeout = DmMainFrame.WebRequestTimeOut;

                WebResponse response;
				response=webRequest.GetResponse();
				Stream receivestream = response.GetResponseStream();
				Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
			    StreamReader streamreader = new StreamReader(receivestream,encode);
				// Only the first line of the UTF-8 reply is read.
				string str=streamreader.ReadLine();
			
				streamreader.Close();
				response.Close();
				string []a = new string[2];
				double credits = 0;
				// A reply such as "Success:150" is split on ':' and yields 150. Replies starting
				// with "Failed : 205" or "Failed : 999" map to -2 and -4, and any other reply maps
				// to -1.
				if(str.StartsWith("Success"))
				{
					a = str.Split(':');
					credits = Convert.ToDouble(a[1]);
					return credits;
				}
				else if(str.StartsWith("Failed : 205"))
				{
					return -2;
				}
				else if(str.StartsWith("Failed : 999"))
				{
					return -4;
				}
				else
				{
					return -1;
				}
			}
			catch(System.Exception ex)
			{
				ex.ToString();
				// Any failure returns -3, which Start reports as offline. This includes a network
				// error, a timeout, an empty reply, a reply with no ':' part, or a number that
				// will not parse.
				return -3;
			}
		}

	}
}
