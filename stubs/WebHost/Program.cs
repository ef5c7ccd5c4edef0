// Stands in for the web servers that the program, its updater and its registration call: one
// HTTP server on 127.0.0.1:PORT taking proxy-style requests (the absolute URI in the request
// line), which the callers reach through http_proxy=http://127.0.0.1:PORT, their URLs as written.
//   mono WebHost.exe PORT FOLDER
// It answers by host and path, from its state in FOLDER:
//   sms.example/websms/SendSMS.aspx, GetCredits.aspx
//       The SMS gateway (DeviceManager's SmsManagerDemo, NetConnectivity, Stopdevice, WebSMS). It sells
//       credits, so it holds only the accounts a caller wrote into accounts.txt, one a line:
//       user, password, credits (tab-separated). A send on an account with a credit left takes
//       one, writes a line to sent.log (number, sender, type, text; tab-separated, line breaks
//       in the text written as \n) and answers "Success:<credits left>"; with no credit left it
//       answers "Failure:99", for no such account or a wrong password "Failure". GetCredits
//       answers "Success:<credits>", or "Failed" for no such account or a wrong password.
//       SendSMS's values arrive URL-encoded twice (SmsManagerDemo), GetCredits's once.
//   updates.example/updateversioninfo.asmx
//       The update service (SOAP 1.1; quameRen.Updater.UpdateVersionInfo). NewversionInfo:
//       a DataSet of one row, Appversion (updates/version.txt), then one column per other file
//       in updates/, holding its name; an empty DataSet when there is no updates/ folder.
//       GetNewversionSize: the total size of those files in bytes.
//   updates.example/downloads/NAME     the file NAME in updates/.
//   shop.example/catalog/license.aspx  the licence server (RegUtil, RegForm): always "Failure".
//   www.updatecheck.example, www.google.com
//       the connectivity checks (quameRen's InterNet, WebSMS.NetConnection): a plain page.
// Anything else is 404.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;
using System.Xml.Serialization;

namespace WebHost
{
	static class Program
	{
		const string Tempuri = "http://tempuri.org/";
		const string SoapEnvelope = "http://schemas.xmlsoap.org/soap/envelope/";
		static readonly object sync = new object();
		static string folder;

		class Reply
		{
			public int Status;
			public string Type;
			public byte[] Body;

			public Reply(int status, string type, string body) : this(status, type, Encoding.UTF8.GetBytes(body)) { }

			public Reply(int status, string type, byte[] body)
			{
				Status = status;
				Type = type;
				Body = body;
			}
		}

		static int Main(string[] args)
		{
			int port;
			if (args.Length != 2 || !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: mono WebHost.exe <port> <folder>");
				return 2;
			}
			folder = Path.GetFullPath(args[1]);
			Directory.CreateDirectory(folder);
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("listening on 127.0.0.1:" + port + ", state in " + folder);
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				ThreadPool.QueueUserWorkItem(delegate { Serve(client); });
			}
		}

		/// <summary>Reads one request (request line, headers, a Content-Length body) and answers it.</summary>
		static void Serve(TcpClient client)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				Reply reply;
				try
				{
					string[] request = ReadLine(stream).Split(' ');
					Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
					for (string line = ReadLine(stream); line != ""; line = ReadLine(stream))
					{
						int colon = line.IndexOf(':');
						if (colon > 0)
							headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
					}
					string length;
					if (headers.TryGetValue("Content-Length", out length))
					{
						if (headers.ContainsKey("Expect"))
							Send(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
						ReadBody(stream, int.Parse(length));
					}
					string soapAction;
					headers.TryGetValue("SOAPAction", out soapAction);
					lock (sync)
					{
						reply = Answer(request[1], (soapAction ?? "").Trim('"'));
					}
				}
				catch (IOException)
				{
					return;
				}
				catch (Exception e)
				{
					reply = new Reply(500, "text/plain", e.Message);
				}
				string head = "HTTP/1.1 " + reply.Status + " " + (reply.Status == 200 ? "OK" : reply.Status == 404 ? "Not Found" : "Internal Server Error") +
					"\r\nContent-Type: " + reply.Type + "\r\nContent-Length: " + reply.Body.Length + "\r\nConnection: close\r\n\r\n";
				try
				{
					Send(stream, Encoding.ASCII.GetBytes(head));
					Send(stream, reply.Body);
				}
				catch (IOException)
				{
				}
			}
		}

		static Reply Answer(string target, string soapAction)
		{
			Uri uri = new Uri(target);
			string host = uri.Host.ToLowerInvariant(), path = uri.AbsolutePath.ToLowerInvariant();
			int mark = target.IndexOf('?');
			NameValueCollection query = HttpUtility.ParseQueryString(mark < 0 ? "" : target.Substring(mark + 1));
			if (host == "sms.example" && path == "/websms/sendsms.aspx")
				return new Reply(200, "text/plain", Gateway(query, true));
			if (host == "sms.example" && path == "/websms/getcredits.aspx")
				return new Reply(200, "text/plain", Gateway(query, false));
			if (host == "updates.example" && path == "/updateversioninfo.asmx")
				return UpdateService(soapAction);
			if (host == "updates.example" && path.StartsWith("/downloads/"))
				return Download(Uri.UnescapeDataString(uri.AbsolutePath.Substring("/downloads/".Length)));
			if (host == "shop.example" && path == "/catalog/license.aspx")
				return new Reply(200, "text/plain", "Failure");
			if (host == "www.updatecheck.example" || host == "www.google.com")
				return new Reply(200, "text/html", "<html><body>Connected.</body></html>");
			return new Reply(404, "text/plain", "Not Found");
		}

		/// <summary>SendSMS (send true) or GetCredits against the accounts in accounts.txt.</summary>
		static string Gateway(NameValueCollection query, bool send)
		{
			string user = query["userid"], password = query["password"];
			if (send)
			{
				user = HttpUtility.UrlDecode(user);
				password = HttpUtility.UrlDecode(password);
			}
			string file = Path.Combine(folder, "accounts.txt");
			List<string[]> accounts = File.Exists(file)
				? File.ReadAllLines(file).Where(l => l != "").Select(l => l.Split('\t')).ToList()
				: new List<string[]>();
			string[] account = accounts.FirstOrDefault(a => a.Length == 3 && a[0] == user && a[1] == password);
			if (account == null)
				return send ? "Failure" : "Failed";
			int credits = int.Parse(account[2]);
			if (!send)
				return "Success:" + credits;
			if (credits <= 0)
				return "Failure:99";
			account[2] = (credits - 1).ToString();
			File.WriteAllLines(file, accounts.Select(a => string.Join("\t", a)).ToArray());
			string[] sent = { query["mobileno"], query["sendername"], query["SMSType"] ?? query["type"], query["message"] };
			File.AppendAllText(Path.Combine(folder, "sent.log"), string.Join("\t", sent.Select(v => (HttpUtility.UrlDecode(v) ?? "").Replace("\n", "\\n")).ToArray()) + "\n");
			return "Success:" + account[2];
		}

		/// <summary>The SOAP answer to NewversionInfo or GetNewversionSize, from updates/.</summary>
		static Reply UpdateService(string soapAction)
		{
			string dir = Path.Combine(folder, "updates");
			string[] files = Directory.Exists(dir)
				? Directory.GetFiles(dir).Where(f => Path.GetFileName(f) != "version.txt").OrderBy(f => f, StringComparer.Ordinal).ToArray()
				: new string[0];
			MemoryStream body = new MemoryStream();
			using (XmlWriter w = XmlWriter.Create(body, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
			{
				w.WriteStartElement("soap", "Envelope", SoapEnvelope);
				w.WriteStartElement("soap", "Body", SoapEnvelope);
				if (soapAction == Tempuri + "NewversionInfo")
				{
					DataSet ds = new DataSet();
					if (Directory.Exists(dir))
					{
						DataTable table = ds.Tables.Add("Table");
						table.Columns.Add("Appversion");
						for (int i = 0; i < files.Length; i++)
							table.Columns.Add("File" + (i + 1));
						DataRow row = table.NewRow();
						row[0] = File.ReadAllText(Path.Combine(dir, "version.txt")).Trim();
						for (int i = 0; i < files.Length; i++)
							row[i + 1] = Path.GetFileName(files[i]);
						table.Rows.Add(row);
					}
					w.WriteStartElement("NewversionInfoResponse", Tempuri);
					w.WriteStartElement("NewversionInfoResult", Tempuri);
					((IXmlSerializable)ds).WriteXml(w);
					w.WriteEndElement();
					w.WriteEndElement();
				}
				else if (soapAction == Tempuri + "GetNewversionSize")
				{
					w.WriteStartElement("GetNewversionSizeResponse", Tempuri);
					w.WriteElementString("GetNewversionSizeResult", Tempuri, files.Sum(f => new FileInfo(f).Length).ToString(CultureInfo.InvariantCulture));
					w.WriteEndElement();
				}
				else
				{
					return new Reply(500, "text/plain", "Unknown SOAPAction " + soapAction);
				}
				w.WriteEndElement();
				w.WriteEndElement();
			}
			return new Reply(200, "text/xml; charset=utf-8", body.ToArray());
		}

		static Reply Download(string name)
		{
			string file = Path.Combine(folder, "updates", name);
			if (name == "" || name.IndexOfAny(new[] { '/', '\\' }) >= 0 || name == ".." || !File.Exists(file))
				return new Reply(404, "text/plain", "Not Found");
			return new Reply(200, "application/octet-stream", File.ReadAllBytes(file));
		}

		static string ReadLine(Stream stream)
		{
			List<byte> line = new List<byte>();
			for (int b = stream.ReadByte(); b != '\n'; b = stream.ReadByte())
			{
				if (b < 0)
					throw new IOException("the connection closed");
				line.Add((byte)b);
			}
			return Encoding.UTF8.GetString(line.ToArray()).TrimEnd('\r');
		}

		static void ReadBody(Stream stream, int length)
		{
			byte[] body = new byte[length];
			for (int read = 0, n; read < length; read += n)
			{
				n = stream.Read(body, read, length - read);
				if (n <= 0)
					throw new IOException("the connection closed");
			}
		}

		static void Send(Stream stream, byte[] data)
		{
			stream.Write(data, 0, data.Length);
		}
	}
}
