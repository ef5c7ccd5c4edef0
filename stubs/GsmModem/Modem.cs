// Stands in for a GSM modem's AT command interpreter, its SIM message store and the network
// behind it. Every answer comes from this state. Files in the state folder (<link>.d/):
//   deliver/*.sms  a message arriving: first line the sender's number, the rest its text.
//                  The modem puts it on the SIM as an SMS-DELIVER PDU and deletes the file.
//   sim.txt        the SIM store now: index, status (0 unread, 1 read), sender, text.
//   sent.log       one line per SMS-SUBMIT sent: number, scheme, part/parts, text (hex for
//                  8-bit data); tab-separated, line breaks in the text written as \n.
//   ussd.txt       optional "code=reply" lines that the network answers AT+CUSD with.
//   calls.log      "dial <number>" and "hangup <number>" lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace GsmModem
{
	class Modem
	{
		const int SimSize = 20;
		const string Ok = "\r\nOK\r\n", Error = "\r\nERROR\r\n";
		const string Smsc = "+15550000000";

		class Slot
		{
			public int Status;
			public string Pdu, Sender, Text;
		}

		readonly object sync = new object();
		readonly string dir;
		readonly string operatorName;
		readonly int csq, battery;
		readonly Action<byte[]> send;
		readonly SortedDictionary<int, Slot> sim = new SortedDictionary<int, Slot>();
		readonly StringBuilder line = new StringBuilder();
		bool echo = true;
		int pduLength = -1;		// the length AT+CMGS announced while its PDU is being typed
		int messageReference = 0;
		string call = null;

		public Modem(string dir, string operatorName, int csq, int battery, Action<byte[]> send)
		{
			this.dir = dir;
			this.operatorName = operatorName;
			this.csq = csq;
			this.battery = battery;
			this.send = send;
			Directory.CreateDirectory(Path.Combine(dir, "deliver"));
			File.WriteAllText(Path.Combine(dir, "sent.log"), "");
			WriteSim();
		}

		/// <summary>
		/// Takes bytes from the line: command lines end in CR; a PDU after AT+CMGS ends in
		/// Ctrl-Z (ESC cancels it).
		/// </summary>
		public void Receive(byte[] buffer, int count)
		{
			lock (sync)
			{
				for (int i = 0; i < count; i++)
				{
					char c = (char)buffer[i];
					if (pduLength >= 0 && (c == '\x1a' || c == '\x1b'))
					{
						string pdu = line.ToString().Trim();
						line.Length = 0;
						int length = pduLength;
						pduLength = -1;
						Answer(c == '\x1b' ? Ok : Submit(pdu, length));
					}
					else if (pduLength < 0 && c == '\r')
					{
						string command = line.ToString().Trim();
						line.Length = 0;
						if (command.Length > 0)
						{
							string answer = Execute(command);
							Answer((echo ? command + "\r" : "") + answer);
						}
					}
					else if (c != '\n' || pduLength >= 0)
					{
						line.Append(c);
					}
				}
			}
		}

		void Answer(string text)
		{
			send(Encoding.ASCII.GetBytes(text));
		}

		static string Info(IEnumerable<string> lines)
		{
			StringBuilder answer = new StringBuilder();
			foreach (string l in lines)
			{
				answer.Append("\r\n").Append(l);
			}
			return (answer.Length > 0 ? answer + "\r\n" : "") + Ok;
		}

		static string CmsError(int code)
		{
			return "\r\n+CMS ERROR: " + code + "\r\n";
		}

		string Execute(string command)
		{
			string c = command.ToUpperInvariant();
			if (!c.StartsWith("AT"))
			{
				return Error;
			}
			c = c.Substring(2);
			Match m;
			if (c == "" || c == "V1" || c == "+CMGF=0" || c == "+COPS=3,0")
			{
				return Ok;
			}
			if (c == "E0" || c == "E1")
			{
				echo = c == "E1";
				return Ok;
			}
			if (c == "+COPS?")
			{
				return Info(new string[] { "+COPS: 0,0,\"" + operatorName + "\"" });
			}
			if (c == "+CSQ")
			{
				return Info(new string[] { "+CSQ: " + csq + ",99" });
			}
			if (c == "+CSMS=0")
			{
				return Info(new string[] { "+CSMS: 1,1,1" });
			}
			if (c == "+CBC")
			{
				return Info(new string[] { "+CBC: 0," + battery });
			}
			if ((m = Regex.Match(c, @"^\+CMGR=(\d+)$")).Success)
			{
				Slot slot;
				if (!sim.TryGetValue(int.Parse(m.Groups[1].Value), out slot))
				{
					return CmsError(321);
				}
				string answer = Info(new string[] { "+CMGR: " + slot.Status + ",," + TpduLength(slot.Pdu), slot.Pdu });
				slot.Status = 1;
				WriteSim();
				return answer;
			}
			if ((m = Regex.Match(c, @"^\+CMGL=([0-4])$")).Success)
			{
				int status = int.Parse(m.Groups[1].Value);
				List<string> lines = new List<string>();
				foreach (KeyValuePair<int, Slot> e in sim)
				{
					if (status == 4 || e.Value.Status == status)
					{
						lines.Add("+CMGL: " + e.Key + "," + e.Value.Status + ",," + TpduLength(e.Value.Pdu));
						lines.Add(e.Value.Pdu);
						e.Value.Status = 1;
					}
				}
				WriteSim();
				return Info(lines);
			}
			if ((m = Regex.Match(c, @"^\+CMGD=(\d+)(,([0-4]))?$")).Success)
			{
				int index = int.Parse(m.Groups[1].Value);
				int flag = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0;
				if (flag == 0 && (index < 1 || index > SimSize))
				{
					return CmsError(321);
				}
				foreach (int key in new List<int>(sim.Keys))
				{
					// flag 1 deletes the read messages, 2 and 3 also sent and unsent ones (the
					// store holds none), 4 all.
					if (flag == 0 ? key == index : (flag == 4 || sim[key].Status == 1))
					{
						sim.Remove(key);
					}
				}
				WriteSim();
				return Ok;
			}
			if ((m = Regex.Match(c, @"^\+CMGS=(\d+)$")).Success)
			{
				pduLength = int.Parse(m.Groups[1].Value);
				return "\r\n> ";
			}
			if ((m = Regex.Match(c, "^\\+CUSD=1,\"?([^\",]+)\"?(,\\d+)?$")).Success)
			{
				string reply = UssdReply(m.Groups[1].Value);
				// 2: the network answered and closed the session; 4: it does not know the code.
				return Ok + (reply == null ? "\r\n+CUSD: 4\r\n" : "\r\n+CUSD: 2,\"" + reply + "\",15\r\n");
			}
			if ((m = Regex.Match(c, @"^D([+0-9*#]+);$")).Success)
			{
				call = m.Groups[1].Value;
				File.AppendAllText(Path.Combine(dir, "calls.log"), "dial " + call + "\n");
				return Ok;
			}
			if (c == "H")
			{
				if (call != null)
				{
					File.AppendAllText(Path.Combine(dir, "calls.log"), "hangup " + call + "\n");
				}
				call = null;
				return Ok;
			}
			return Error;
		}

		static int TpduLength(string pdu)
		{
			return pdu.Length / 2 - 1 - Convert.ToInt32(pdu.Substring(0, 2), 16);
		}

		/// <summary>
		/// Decodes a sent PDU into sent.log and gives it the next message reference; a PDU that
		/// does not decode or whose length differs from the announced one is refused (304).
		/// </summary>
		string Submit(string pdu, int length)
		{
			Pdu.Submit submit;
			try
			{
				submit = Pdu.DecodeSubmit(pdu);
			}
			catch (Exception)
			{
				return CmsError(304);
			}
			if (submit.TpduLength != length)
			{
				return CmsError(304);
			}
			messageReference = (messageReference + 1) % 256;
			File.AppendAllText(Path.Combine(dir, "sent.log"), submit.Number + "\t" + submit.Scheme + "\t" +
				submit.Part + "/" + submit.Parts + "\t" + submit.Text.Replace("\n", "\\n") + "\n");
			return "\r\n+CMGS: " + messageReference + "\r\n" + Ok;
		}

		string UssdReply(string code)
		{
			string file = Path.Combine(dir, "ussd.txt");
			if (File.Exists(file))
			{
				foreach (string l in File.ReadAllLines(file))
				{
					int eq = l.IndexOf('=');
					if (eq > 0 && l.Substring(0, eq).Trim() == code)
					{
						return l.Substring(eq + 1).Trim();
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Puts the messages waiting in deliver/ on the SIM, oldest name first, while it has room.
		/// </summary>
		public void CheckDeliveries()
		{
			lock (sync)
			{
				string[] files = Directory.GetFiles(Path.Combine(dir, "deliver"), "*.sms");
				Array.Sort(files, StringComparer.Ordinal);
				bool changed = false;
				foreach (string file in files)
				{
					if (sim.Count >= SimSize)
					{
						break;
					}
					string[] lines = File.ReadAllText(file, Encoding.UTF8).Replace("\r", "").Split('\n');
					string sender = lines[0].Trim();
					string text = string.Join("\n", lines, 1, lines.Length - 1).TrimEnd('\n');
					int index = 1;
					while (sim.ContainsKey(index))
					{
						index++;
					}
					Slot slot = new Slot();
					slot.Sender = sender;
					slot.Text = text;
					try
					{
						slot.Pdu = Pdu.EncodeDeliver(Smsc, sender, text, DateTime.Now);
					}
					catch (ArgumentException)
					{
						// not a phone number: the file is set aside as .bad
						File.Move(file, file + ".bad");
						continue;
					}
					sim[index] = slot;
					File.Delete(file);
					changed = true;
				}
				if (changed)
				{
					WriteSim();
				}
			}
		}

		void WriteSim()
		{
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<int, Slot> e in sim)
			{
				text.Append(e.Key + "\t" + e.Value.Status + "\t" + e.Value.Sender + "\t" + e.Value.Text.Replace("\n", "\\n") + "\n");
			}
			File.WriteAllText(Path.Combine(dir, "sim.txt"), text.ToString());
		}
	}
}
