/*
 * Checks whether the web can be reached and reports the result through events, not a return value.
 * The wininet connected state is checked first, then an HTTP request is sent, through the system
 * default proxy when it has an address. A response raises Event_Internet, while no connection or
 * any exception raises Event_Exception.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace quameRen
{
	public class InterNet
	{		
		public event Del_Internet Event_Internet;
		public event Del_Exception Event_Exception;			

		public InterNet()
		{
		}

		[DllImport("wininet",EntryPoint="InternetGetConnectedState")]
		public static extern bool InternetGetConnectedState(out int lpdwFlags,int dwReserved);
			
		public void IsInternetAvailable()
		{
			HttpWebRequest hwrequest = null;
			HttpWebResponse hwResponse = null;
			try
			{
				int desc = 0;
				bool bAva = InternetGetConnectedState(out desc,0);
				if(bAva)
				{
					hwrequest = (HttpWebRequest)HttpWebRequest.Create("http://www.updatecheck.example");					
					WebProxy webproxy=new WebProxy();
					webproxy.BypassProxyOnLocal = true;
					try
					{
						if(WebProxy.GetDefaultProxy().Address.Authority.ToString()!="")
						{
							hwrequest.Proxy=WebProxy.GetDefaultProxy();
						}
					}
					catch(Exception)
					{}
					// GetResponse throws on a failed request or an HTTP error status, so
					// Event_Internet is raised only after the server has answered.
					hwResponse = (HttpWebResponse)hwrequest.GetResponse();
					Event_Internet();				
				}
				else
				{
					Event_Exception();
				}
			}
			catch(Exception)
			{
				Event_Exception();
			}
			finally
			{
				if(hwResponse != null)
					hwResponse.Close();
			}
		}
	}
}
