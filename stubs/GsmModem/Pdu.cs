// Stands in for the network side of SMS (3GPP TS 23.040 / 23.038): it reads the SMS-SUBMIT
// PDUs a phone sends and writes the SMS-DELIVER PDUs a phone receives.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace GsmModem
{
	static class Pdu
	{
		// The GSM default alphabet in code order (0x1B escapes to the extension table).
		const string GsmChars = "@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞ\u001bÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?" +
			"¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà";
		const string GsmExtChars = "\f^{}\\[~]|€";
		static readonly byte[] GsmExtCodes = { 0x0A, 0x14, 0x28, 0x29, 0x2F, 0x3C, 0x3D, 0x3E, 0x40, 0x65 };

		public class Submit
		{
			public string Number, Scheme, Text;
			public int Part = 1, Parts = 1, TpduLength;
		}

		/// <summary>
		/// Reads an SMS-SUBMIT PDU (SMSC part first). Scheme is 7bit, 8bit or ucs2, with
		/// "-flash" for class 0 and "-port<n>" for a port-addressed message; Text is the text,
		/// or the hex of 8-bit data.
		/// </summary>
		public static Submit DecodeSubmit(string hex)
		{
			if (hex.Length % 2 != 0 || !Regex.IsMatch(hex, "^[0-9A-Fa-f]+$"))
			{
				throw new FormatException("not hex");
			}
			byte[] b = new byte[hex.Length / 2];
			for (int i = 0; i < b.Length; i++)
			{
				b[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
			}
			Submit s = new Submit();
			int p = b[0] + 1;
			s.TpduLength = b.Length - p;
			int first = b[p++];
			if ((first & 3) != 1)
			{
				throw new FormatException("not an SMS-SUBMIT");
			}
			p++;	// message reference
			int digits = b[p++];
			int type = b[p++];
			StringBuilder number = new StringBuilder((type & 0x70) == 0x10 ? "+" : "");
			for (int i = 0; i < digits; i++)
			{
				number.Append((b[p + i / 2] >> (i % 2 * 4)) & 0x0F);
			}
			s.Number = number.ToString();
			p += (digits + 1) / 2;
			p++;	// protocol identifier
			int dcs = b[p++];
			int vpf = (first >> 3) & 3;
			p += vpf == 2 ? 1 : vpf == 0 ? 0 : 7;
			int udl = b[p++];
			int alphabet = (dcs & 0xC0) == 0 ? dcs & 0x0C : 0;
			if (p + (alphabet == 0 ? (udl * 7 + 7) / 8 : udl) != b.Length)
			{
				throw new FormatException("user data length does not match");
			}
			int header = (first & 0x40) != 0 ? b[p] + 1 : 0;
			int port = -1;
			for (int i = p + 1; i < p + header; i += 2 + b[i + 1])
			{
				if (b[i] == 0x00)
				{
					s.Parts = b[i + 3];
					s.Part = b[i + 4];
				}
				else if (b[i] == 0x08)
				{
					s.Parts = b[i + 4];
					s.Part = b[i + 5];
				}
				else if (b[i] == 0x05)
				{
					port = b[i + 2] << 8 | b[i + 3];
				}
			}
			if (alphabet == 0)
			{
				int skip = (header * 8 + 6) / 7;
				s.Text = FromSeptets(b, p * 8 + skip * 7, udl - skip);
				s.Scheme = "7bit";
			}
			else if (alphabet == 8)
			{
				s.Text = Encoding.BigEndianUnicode.GetString(b, p + header, udl - header);
				s.Scheme = "ucs2";
			}
			else
			{
				s.Text = BitConverter.ToString(b, p + header, udl - header).Replace("-", "");
				s.Scheme = "8bit";
			}
			if ((dcs & 0x13) == 0x10)
			{
				s.Scheme += "-flash";
			}
			if (port >= 0)
			{
				s.Scheme += "-port" + port;
			}
			return s;
		}

		/// <summary>
		/// An SMS-DELIVER PDU from sender (a phone number) with text, GSM 7-bit when the
		/// alphabet has every character, else UCS2; one file is one message, so text beyond what
		/// one message holds (160 septets, 70 UCS2 characters) is cut.
		/// </summary>
		public static string EncodeDeliver(string smsc, string sender, string text, DateTime time)
		{
			StringBuilder pdu = new StringBuilder();
			string smscDigits = SemiOctets(smsc);
			pdu.AppendFormat("{0:X2}91{1}", smscDigits.Length / 2 + 1, smscDigits);
			pdu.Append("04");	// SMS-DELIVER, no more messages waiting
			pdu.AppendFormat("{0:X2}{1}{2}", sender.TrimStart('+').Length, sender.StartsWith("+") ? "91" : "81", SemiOctets(sender));
			pdu.Append("00");
			List<byte> septets = ToSeptets(text);
			if (septets != null)
			{
				if (septets.Count > 160)
				{
					int keep = septets[159] == 0x1B ? 159 : 160;
					septets.RemoveRange(keep, septets.Count - keep);
				}
				pdu.Append("00").Append(TimeStamp(time)).AppendFormat("{0:X2}", septets.Count).Append(Pack(septets));
			}
			else
			{
				byte[] ucs2 = Encoding.BigEndianUnicode.GetBytes(text.Length > 70 ? text.Substring(0, 70) : text);
				pdu.Append("08").Append(TimeStamp(time)).AppendFormat("{0:X2}", ucs2.Length).Append(BitConverter.ToString(ucs2).Replace("-", ""));
			}
			return pdu.ToString();
		}

		static string SemiOctets(string number)
		{
			if (!Regex.IsMatch(number, @"^\+?[0-9]{1,20}$"))
			{
				throw new ArgumentException("'" + number + "' is not a phone number");
			}
			string digits = number.TrimStart('+');
			if (digits.Length % 2 != 0)
			{
				digits += "F";
			}
			StringBuilder s = new StringBuilder();
			for (int i = 0; i < digits.Length; i += 2)
			{
				s.Append(digits[i + 1]).Append(digits[i]);
			}
			return s.ToString();
		}

		static string TimeStamp(DateTime time)
		{
			int quarters = (int)(TimeZone.CurrentTimeZone.GetUtcOffset(time).TotalMinutes / 15);
			string digits = time.ToString("yyMMddHHmmss") + Math.Abs(quarters).ToString("00");
			StringBuilder s = new StringBuilder();
			for (int i = 0; i < digits.Length; i += 2)
			{
				int octet = (digits[i + 1] - '0') << 4 | (digits[i] - '0');
				if (i == 12 && quarters < 0)
				{
					octet |= 0x08;
				}
				s.Append(octet.ToString("X2"));
			}
			return s.ToString();
		}

		static List<byte> ToSeptets(string text)
		{
			List<byte> septets = new List<byte>();
			foreach (char c in text)
			{
				int code = c == '\u001b' ? -1 : GsmChars.IndexOf(c);
				int ext = GsmExtChars.IndexOf(c);
				if (code >= 0)
				{
					septets.Add((byte)code);
				}
				else if (ext >= 0)
				{
					septets.Add(0x1B);
					septets.Add(GsmExtCodes[ext]);
				}
				else
				{
					return null;
				}
			}
			return septets;
		}

		static string Pack(List<byte> septets)
		{
			byte[] packed = new byte[(septets.Count * 7 + 7) / 8];
			for (int bit = 0; bit < septets.Count * 7; bit++)
			{
				if ((septets[bit / 7] & (1 << (bit % 7))) != 0)
				{
					packed[bit / 8] |= (byte)(1 << (bit % 8));
				}
			}
			return BitConverter.ToString(packed).Replace("-", "");
		}

		static string FromSeptets(byte[] b, int bitOffset, int count)
		{
			StringBuilder text = new StringBuilder();
			bool escape = false;
			for (int n = 0; n < count; n++)
			{
				int septet = 0;
				for (int i = 0; i < 7; i++)
				{
					int bit = bitOffset + n * 7 + i;
					if ((b[bit / 8] & (1 << (bit % 8))) != 0)
					{
						septet |= 1 << i;
					}
				}
				if (escape)
				{
					int ext = Array.IndexOf(GsmExtCodes, (byte)septet);
					text.Append(ext >= 0 ? GsmExtChars[ext] : GsmChars[septet]);
					escape = false;
				}
				else if (septet == 0x1B)
				{
					escape = true;
				}
				else
				{
					text.Append(GsmChars[septet]);
				}
			}
			return text.ToString();
		}
	}
}
