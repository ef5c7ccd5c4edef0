using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace SMSLib
{
    /// <summary>
    /// Builds the SMS-SUBMIT PDUs of one outgoing message (3GPP TS 23.040, alphabets of
    /// TS 23.038) in the encoding set through MessageEncoding:
    /// 1 GSM 7-bit in one part, 2 8-bit data (the text holds it as hex) in one part,
    /// 3 UCS2 in one part, 4 GSM 7-bit in concatenated parts, 5 a picture (the text holds its
    /// 8-bit data as hex) to the picture port in concatenated parts, 6 UCS2 in concatenated
    /// parts. FlashSms makes any of them class 0 (shown at once, not stored).
    /// </summary>
    public class COutgoingMessage
    {
        // The GSM default alphabet in code order; code 0x1B is the escape to the extension table.
        internal const string GsmChars = "@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞ\u001bÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?" +
            "¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà";
        internal const string GsmExtChars = "\f^{}\\[~]|€";
        internal static readonly byte[] GsmExtCodes = { 0x0A, 0x14, 0x28, 0x29, 0x2F, 0x3C, 0x3D, 0x3E, 0x40, 0x65 };

        // What one part holds. A split message takes 152 septets or 65 UCS2 characters a part,
        // as GsmDevice.NumberOfParts and NumberOfUCS2Parts count them for the user.
        private const int SeptetsInOne = 160, SeptetsInPart = 152, Ucs2InOne = 70, Ucs2InPart = 65;
        private const int OctetsInOne = 140, PictureOctetsInPart = 128;

        private string _phoneNumber;
        private string _text;
        private int _messageEncoding = 1;
        private int _validityPeriod = -1;
        private bool _statusReport = false;
        private bool _flashSms = false;

        public COutgoingMessage() : this("", "")
        {
        }

        public COutgoingMessage(string phoneNumber, string text)
        {
            _phoneNumber = phoneNumber == null ? "" : phoneNumber;
            _text = text == null ? "" : text;
        }

        public int MessageEncoding
        {
            get { return _messageEncoding;}
            set { _messageEncoding=value;}
        }

        /// <summary>
        /// Hours the service centre keeps trying to deliver; a negative value leaves it out.
        /// </summary>
        public int ValidityPeriod
        {
            get { return _validityPeriod;}
            set { _validityPeriod=value;}
        }

        public bool StatusReport
        {
            get { return _statusReport;}
            set { _statusReport=value;}
        }

        public bool FlashSms
        {
            get { return _flashSms;}
            set { _flashSms=value;}
        }

        /// <summary>
        /// The number of characters of text that take two septets (those of the extension table).
        /// </summary>
        public int CheckSpecialChars(string text)
        {
            int count = 0;
            foreach (char c in text)
            {
                if (GsmExtChars.IndexOf(c) >= 0)
                {
                    count++;
                }
            }
            return count;
        }

        public int GetNoOfParts()
        {
            return GetParts().Count;
        }

        /// <summary>
        /// The number of parts the text takes in UCS2, whatever the encoding set.
        /// </summary>
        public int GetNoOfPartsUCS2()
        {
            return SplitUcs2().Count;
        }

        /// <summary>
        /// The PDU of part partNo (from 1) as AT+CMGS takes it: the SMSC address ("00", the
        /// device's own, when smscNumber is empty) followed by the SMS-SUBMIT TPDU. msgRef is
        /// the TP message reference; split messages carry msgRef + 1 as concatenation reference.
        /// </summary>
        public string GetPDU(string smscNumber, int msgRef, int partNo)
        {
            ArrayList parts = GetParts();
            if (partNo < 1 || partNo > parts.Count)
            {
                throw new ArgumentOutOfRangeException("partNo", partNo, "The message has " + parts.Count + " part(s).");
            }
            int alphabet = Alphabet();
            byte reference = (byte)(msgRef + 1);
            byte[] udh = null;
            if (_messageEncoding == 5)
            {
                // Port addressing to 5514 (0x158A, picture messages) from 0, then concatenation.
                udh = new byte[] { 0x0B, 0x05, 0x04, 0x15, 0x8A, 0x00, 0x00, 0x00, 0x03, reference, (byte)parts.Count, (byte)partNo };
            }
            else if (parts.Count > 1)
            {
                udh = new byte[] { 0x05, 0x00, 0x03, reference, (byte)parts.Count, (byte)partNo };
            }

            MemoryStream ud = new MemoryStream();
            int headerOctets = udh == null ? 0 : udh.Length;
            ud.Write(udh == null ? new byte[0] : udh, 0, headerOctets);
            int udl;
            byte dcs;
            if (alphabet == 0)
            {
                // Septets start on a septet boundary after the header, so fill bits pad it.
                byte[] septets = (byte[])parts[partNo - 1];
                int fill = (7 - headerOctets * 8 % 7) % 7;
                byte[] packed = PackSeptets(septets, fill);
                ud.Write(packed, 0, packed.Length);
                udl = (headerOctets * 8 + fill) / 7 + septets.Length;
                dcs = 0x00;
            }
            else
            {
                byte[] octets = alphabet == 4 ? (byte[])parts[partNo - 1] : Encoding.BigEndianUnicode.GetBytes((string)parts[partNo - 1]);
                ud.Write(octets, 0, octets.Length);
                udl = (int)ud.Length;
                dcs = (byte)alphabet;
            }
            if (_flashSms)
            {
                dcs |= 0x10;
            }

            int firstOctet = 0x01;
            if (_validityPeriod >= 0)
            {
                firstOctet |= 0x10;
            }
            if (_statusReport)
            {
                firstOctet |= 0x20;
            }
            if (udh != null)
            {
                firstOctet |= 0x40;
            }

            StringBuilder pdu = new StringBuilder();
            pdu.Append(smscNumber == null || smscNumber == "" ? "00" : EncodeAddress(smscNumber, true));
            pdu.Append(firstOctet.ToString("X2"));
            pdu.Append(((byte)msgRef).ToString("X2"));
            pdu.Append(EncodeAddress(_phoneNumber, false));
            pdu.Append("00");
            pdu.Append(dcs.ToString("X2"));
            if (_validityPeriod >= 0)
            {
                pdu.Append(RelativeValidity(_validityPeriod).ToString("X2"));
            }
            pdu.Append(udl.ToString("X2"));
            pdu.Append(GsmLink.Utilities.ConvertToHexString(ud.ToArray()));
            return pdu.ToString();
        }

        /// <summary>
        /// The data coding scheme's alphabet bits: 0 GSM 7-bit, 4 8-bit, 8 UCS2.
        /// </summary>
        private int Alphabet()
        {
            switch (_messageEncoding)
            {
                case 1:
                case 4:
                    return 0;
                case 2:
                case 5:
                    return 4;
                default:
                    return 8;
            }
        }

        /// <summary>
        /// The parts of the text in the encoding set: septet arrays (7-bit), octet arrays
        /// (8-bit) or strings (UCS2).
        /// </summary>
        private ArrayList GetParts()
        {
            ArrayList parts;
            switch (_messageEncoding)
            {
                case 1:
                case 4:
                    parts = SplitSeptets();
                    if (_messageEncoding == 1 && parts.Count > 1)
                    {
                        throw new ApplicationException("The text takes more than " + SeptetsInOne + " GSM characters.");
                    }
                    return parts;
                case 2:
                case 5:
                    byte[] data = HexToBytes(_text);
                    int size = _messageEncoding == 2 ? OctetsInOne : PictureOctetsInPart;
                    if (_messageEncoding == 2 && data.Length > size)
                    {
                        throw new ApplicationException("The data takes more than " + size + " octets.");
                    }
                    parts = new ArrayList();
                    for (int i = 0; i == 0 || i < data.Length; i += size)
                    {
                        byte[] part = new byte[Math.Min(size, data.Length - i)];
                        Array.Copy(data, i, part, 0, part.Length);
                        parts.Add(part);
                    }
                    return parts;
                case 3:
                case 6:
                    parts = SplitUcs2();
                    if (_messageEncoding == 3 && parts.Count > 1)
                    {
                        throw new ApplicationException("The text takes more than " + Ucs2InOne + " UCS2 characters.");
                    }
                    return parts;
                default:
                    throw new ApplicationException(_messageEncoding + " is not a message encoding.");
            }
        }

        /// <summary>
        /// The text as GSM septets: one part when it fits in one message, else parts of at most
        /// 152 septets that never split an escape from its character. Characters the GSM
        /// alphabet lacks become '?'.
        /// </summary>
        private ArrayList SplitSeptets()
        {
            ArrayList parts = new ArrayList();
            MemoryStream all = new MemoryStream();
            MemoryStream part = new MemoryStream();
            foreach (char c in _text)
            {
                int code = c == '\u001b' ? -1 : GsmChars.IndexOf(c);
                int ext = GsmExtChars.IndexOf(c);
                byte[] septets = code >= 0 ? new byte[] { (byte)code } : ext >= 0 ? new byte[] { 0x1B, GsmExtCodes[ext] } : new byte[] { 0x3F };
                if (part.Length + septets.Length > SeptetsInPart)
                {
                    parts.Add(part.ToArray());
                    part = new MemoryStream();
                }
                part.Write(septets, 0, septets.Length);
                all.Write(septets, 0, septets.Length);
            }
            parts.Add(part.ToArray());
            if (all.Length <= SeptetsInOne)
            {
                parts.Clear();
                parts.Add(all.ToArray());
            }
            return parts;
        }

        /// <summary>
        /// The text in one part when it fits in one message, else in parts of 65 characters
        /// (64 where a surrogate pair would be cut).
        /// </summary>
        private ArrayList SplitUcs2()
        {
            ArrayList parts = new ArrayList();
            if (_text.Length <= Ucs2InOne)
            {
                parts.Add(_text);
                return parts;
            }
            for (int i = 0; i < _text.Length; )
            {
                int len = Math.Min(Ucs2InPart, _text.Length - i);
                if (len == Ucs2InPart && Char.IsHighSurrogate(_text[i + len - 1]))
                {
                    len--;
                }
                parts.Add(_text.Substring(i, len));
                i += len;
            }
            return parts;
        }

        /// <summary>
        /// An address field: length (digits, or octets for the SMSC), type 0x91 (international,
        /// with '+') or 0x81, then the digits in swapped semi-octets padded with F.
        /// </summary>
        private static string EncodeAddress(string number, bool smsc)
        {
            if (!Regex.IsMatch(number, @"^\+?[0-9]{1,20}$"))
            {
                throw new ApplicationException("'" + number + "' is not a valid phone number.");
            }
            string digits = number.TrimStart('+');
            string padded = digits.Length % 2 == 0 ? digits : digits + "F";
            StringBuilder semiOctets = new StringBuilder();
            for (int i = 0; i < padded.Length; i += 2)
            {
                semiOctets.Append(padded[i + 1]).Append(padded[i]);
            }
            int length = smsc ? padded.Length / 2 + 1 : digits.Length;
            return length.ToString("X2") + (number.StartsWith("+") ? "91" : "81") + semiOctets.ToString();
        }

        /// <summary>
        /// The relative validity period octet for a number of hours.
        /// </summary>
        private static int RelativeValidity(int hours)
        {
            if (hours <= 12)
            {
                return Math.Max(hours * 12 - 1, 0);
            }
            if (hours <= 24)
            {
                return (hours - 12) * 2 + 143;
            }
            if (hours <= 30 * 24)
            {
                return (hours + 23) / 24 + 166;
            }
            return Math.Min((hours + 167) / 168 + 192, 255);
        }

        internal static byte[] PackSeptets(byte[] septets, int fillBits)
        {
            byte[] packed = new byte[(fillBits + septets.Length * 7 + 7) / 8];
            int bit = fillBits;
            foreach (byte septet in septets)
            {
                for (int i = 0; i < 7; i++, bit++)
                {
                    if ((septet & (1 << i)) != 0)
                    {
                        packed[bit / 8] |= (byte)(1 << (bit % 8));
                    }
                }
            }
            return packed;
        }

        internal static byte[] HexToBytes(string hex)
        {
            if (hex == null || hex.Length % 2 != 0 || !Regex.IsMatch(hex, "^[0-9A-Fa-f]*$"))
            {
                throw new ApplicationException("'" + hex + "' is not a hex string.");
            }
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return data;
        }
    }
}
