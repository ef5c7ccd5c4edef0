using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace GsmLink
{
	/// <summary>
	/// Contains utility methods.
	/// </summary>
	public class Utilities
	{
		/// <summary>
		/// Splits UTF-8 bytes into 134-byte chunks, each prefixed by a 6-byte concatenation header,
		/// returned as hex strings; tChars receives the payload byte total.
		/// </summary>
		public static ArrayList GetLongMessagePDUs(string Lmessage, ref int tChars)
		{
			tChars = 0;
			MemoryStream messageStream = new MemoryStream(Encoding.UTF8.GetBytes(Lmessage));
			
			// Always adds one part, so 268 bytes gives 3 parts, the last holding only the header.
			int messages = (int) messageStream.Length / 134 + 1;
			int i = 0;

			byte[] bytes;
			string s;

			int len = 0;

			ArrayList pduArray = new ArrayList();

			Random numb = new Random();
			// One random reference shared by every part lets the receiver group them; value lies
			// in 0..254.
			int REF = numb.Next(255);

			for (i = 1; i <= messages; i++)
			{
				len = 134;
				// Last part takes the remainder, e.g. 400 bytes: 134, 134, then 132.
				if (i * 134 > messageStream.Length)
				{
					len = (int) (messageStream.Length - 134 * (i - 1));
				}
				bytes = new byte[len + 6];
				bytes[0] = 5;
				bytes[1] = 0;
				bytes[2] = 3;
				bytes[3] = byte.Parse(REF.ToString());
				// byte.Parse throws once the part count exceeds 255.
				bytes[4] = byte.Parse(messages.ToString());
				bytes[5] = byte.Parse(i.ToString());

				messageStream.Read(bytes, 6, len);

				s = "";
				s = ConvertToHexString(bytes);
				pduArray.Add(s);
				tChars += len;
			}
			return (pduArray);
		}

		/// <summary>
		/// Same scheme with 134-byte payload chunks; each array includes the 6 header bytes, and
		/// tChars counts them too.
		/// </summary>
		public static ArrayList GetLongMessageText(string Lmessage, ref int tChars)
		{
			tChars = 0;
			MemoryStream messageStream = new MemoryStream(Encoding.UTF8.GetBytes(Lmessage));

			int messages = (int) messageStream.Length / 134 + 1;
			int i = 0;

			byte[] bytes;

			string s;

			int len = 0;

			ArrayList msgArray = new ArrayList();

			Random numb = new Random();
			int REF = numb.Next(255);

			for (i = 1; i <= messages; i++)
			{
				len = 140;
				if (i * 134 > messageStream.Length)
				{
					// Remainder plus the 6 header bytes, e.g. 300 bytes: 140, 140, then 38.
					len = (int) (messageStream.Length - 134 * (i - 1) + 6);
				}
				bytes = new byte[len];

				bytes[0] = 5;				// length of User Data Header -> 5 Byte
				bytes[1] = 0;				// IEI - 8-Bit CSMS Reference Number Information Element

				bytes[2] = 3;				// IEIDL - Length of the Information Element -> 3 Byte
				bytes[3] = byte.Parse(REF.ToString());		// IED1 - Concatenated SMS reference number

				bytes[4] = byte.Parse(messages.ToString());			// IED2 - Number of messages in the concatenation

				bytes[5] = byte.Parse(i.ToString());		// IED3 - Sequence number of the current message

				// Payload fills the array after the header, up to len minus 6 bytes.
				messageStream.Read(bytes, 6, len - 6);

				s = "";
				s = ConvertToHexString(bytes);
				msgArray.Add(s);

				tChars += len;
			}
			return (msgArray);
		}

		/// <summary>
		/// Returns an empty string for null or empty input; otherwise two uppercase hex digits per
		/// byte.
		/// </summary>
		public static string ConvertToHexString(byte[] data)
		{
			string str = string.Empty;
			if ((data != null) && (data.GetLength(0) > 0))
			{
				try
				{
					StringBuilder builder = new StringBuilder();
					for (int i = 0; i < data.GetLength(0); i++)
					{
						builder.Append(data[i].ToString("X2"));
					}
					str = builder.ToString();
				}
				catch
				{
					string message = "Cannot convert byte array to hex string.";
					throw new ApplicationException(message);
				}
			}
			return str;
		}

		/// <summary>
		/// Works on characters rather than bytes: hex header followed by up to 153 raw characters
		/// per part.
		/// </summary>
		public ArrayList GetLongMessage7BitPDUTextBased(string Lmessage)
		{
			int i = 0;
			int charPos = 0;
			int len = 0;

			string header = string.Empty;
			string txtUDTConcat = string.Empty;

			byte[] bStr1;
			int messages = (int) Lmessage.Length / 153 + 1;
			ArrayList msgArray = new ArrayList(messages);

			Random numb = new Random();
			int REF = numb.Next(255);

			for (i = 1; i <= messages; i++)
			{
				header = string.Empty;
				txtUDTConcat = string.Empty;
				bStr1 = new byte[6];

				len = 159;
				if ((i * 153) > Lmessage.Length)
				{
					len = Lmessage.Length - 153 * (i - 1) + 6;
				}

				bStr1[0] = 5;				// length of User Data Header -> 5 Byte
				bStr1[1] = 0;				// IEI - 8-Bit CSMS Reference Number Information Element

				bStr1[2] = 3;				// IEIDL - Length of the Information Element -> 3 Byte
				bStr1[3] = byte.Parse(REF.ToString());		// IED1 - Concatenated SMS reference number

				bStr1[4] = byte.Parse(messages.ToString());		// IED2 - Number of messages in the concatenation

				bStr1[5] = byte.Parse(i.ToString());		// IED3 - Sequence number of the current message

				header = ConvertToHexString(bStr1);

				// charPos advances by the same count, so parts follow each other without overlap.
				txtUDTConcat = Lmessage.Substring(charPos, len - 6);
				charPos += len - 6;

				msgArray.Add(header + txtUDTConcat);
			}
			return msgArray;
		}
	}
}
