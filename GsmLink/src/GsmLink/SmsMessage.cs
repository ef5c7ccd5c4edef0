using System;
using SMSLib;

namespace GsmLink
{
	/// <summary>
	/// Represents a SMS message: one to send (SmsSubmit) or one read from the device (SmsDeliver).
	/// </summary>
	public class SmsMessage
	{
		private MessageType type = MessageType.SmsSubmit;
		private MessageStatus status = MessageStatus.Unsent;
		private EncodingScheme encodingScheme = EncodingScheme.Text;
		private string destination = "";
		private string sender = "";
		private object body = "";
		private string pdu = null;
		private int index = -1;
		private DateTime timeStamp = DateTime.Now;

		/// <summary>
		/// A text message to phoneNumber; received messages are built this way too, with the
		/// originator as phoneNumber.
		/// </summary>
		public SmsMessage(string phoneNumber, string text)
		{
			destination = phoneNumber;
			body = text;
		}

		/// <summary>
		/// An 8-bit data message to phoneNumber.
		/// </summary>
		public SmsMessage(string phoneNumber, byte[] data)
		{
			destination = phoneNumber;
			body = data;
			encodingScheme = EncodingScheme.Data;
		}

		/// <summary>
		/// A message read from the device as an SMS-DELIVER PDU (SMSC part first); the
		/// originator becomes the Destination, the number the message is about.
		/// </summary>
		public SmsMessage(string pdu)
		{
			CIncomingMessage im = new CIncomingMessage(pdu, -1, "");
			this.pdu = pdu;
			type = MessageType.SmsDeliver;
			status = MessageStatus.Unread;
			destination = im.Originator;
			body = im.Text;
			timeStamp = im.Date;
			encodingScheme = im.EncodingScheme;
		}

		public MessageType Type
		{
			get { return type; }
		}

		public MessageStatus Status
		{
			get { return status; }
		}

		public void SetMessageStatus(MessageStatus status)
		{
			this.status = status;
		}

		/// <summary>
		/// The position of the message in the device storage, -1 when it was not read from there.
		/// </summary>
		public int Index
		{
			get { return index; }
			set { index = value; }
		}

		public DateTime TimeStamp
		{
			get { return timeStamp; }
			set { timeStamp = value; }
		}

		public string Destination
		{
			get { return destination; }
		}

		/// <summary>
		/// The own number when known; never null.
		/// </summary>
		public string Sender
		{
			get { return sender == null ? "" : sender; }
		}

		/// <summary>
		/// The text (string) or, for a data message, the bytes (byte[]).
		/// </summary>
		public object Body
		{
			get { return body; }
		}

		public EncodingScheme EncodingScheme
		{
			get { return encodingScheme; }
		}

		/// <summary>
		/// The PDU to hand to AT+CMGS: "00" (the device's own SMSC) followed by the SMS-SUBMIT
		/// TPDU, GSM 7-bit for text and 8-bit for data. A message read from the device gives back
		/// the PDU it was read from.
		/// </summary>
		public string GetPduString()
		{
			if (pdu != null)
			{
				return pdu;
			}
			COutgoingMessage mess;
			if (body is byte[])
			{
				mess = new COutgoingMessage(destination, ConvertToHexString((byte[])body));
				mess.MessageEncoding = 2;
			}
			else
			{
				mess = new COutgoingMessage(destination, (string)body);
				mess.MessageEncoding = 1;
			}
			return mess.GetPDU("", 0, 1);
		}

		public static string ConvertToHexString(byte[] data)
		{
			return Utilities.ConvertToHexString(data);
		}
	}
}
