using System;
using System.Text;
using GsmLink;

namespace SMSLib
{
    /// <summary>
    /// Decodes an SMS-DELIVER PDU as the device lists it (SMSC address first): originator,
    /// service centre time stamp and text in GSM 7-bit, 8-bit or UCS2. A user data header
    /// (concatenation, ports) is skipped.
    /// </summary>
    public class CIncomingMessage
    {
        private string _text;
        private string _originator;
        private DateTime _date;
        private int _memIndex;
        private string _memLocation;
        private EncodingScheme _encodingScheme;

        /// <summary>
        /// memIndex and memLocation say where the device holds the message (e.g. 3, "SM").
        /// </summary>
        public CIncomingMessage(string pdu, int memIndex, string memLocation)
        {
            _memIndex = memIndex;
            _memLocation = memLocation;
            byte[] data = COutgoingMessage.HexToBytes(pdu);
            try
            {
                Decode(data);
            }
            catch (IndexOutOfRangeException)
            {
                throw new ApplicationException("The PDU '" + pdu + "' is cut short.");
            }
            catch (ArgumentException)
            {
                throw new ApplicationException("The PDU '" + pdu + "' holds no valid time stamp.");
            }
        }

        private void Decode(byte[] data)
        {
            int p = data[0] + 1;
            int firstOctet = data[p++];
            if ((firstOctet & 0x03) != 0)
            {
                throw new ApplicationException("The PDU is not an SMS-DELIVER.");
            }

            // Originator: length in digits, type, then swapped semi-octets; type 0x50 is a name
            // in GSM 7-bit.
            int digits = data[p++];
            int type = data[p++];
            int octets = (digits + 1) / 2;
            if ((type & 0x70) == 0x50)
            {
                _originator = SeptetsToText(UnpackSeptets(data, p * 8, digits * 4 / 7));
            }
            else
            {
                StringBuilder number = new StringBuilder((type & 0x70) == 0x10 ? "+" : "");
                for (int i = 0; i < digits; i++)
                {
                    number.Append((char)('0' + ((data[p + i / 2] >> (i % 2 * 4)) & 0x0F)));
                }
                _originator = number.ToString();
            }
            p += octets;

            p++;	// protocol identifier
            int dcs = data[p++];
            _date = new DateTime(2000 + SemiOctet(data[p]), SemiOctet(data[p + 1]), SemiOctet(data[p + 2]),
                SemiOctet(data[p + 3]), SemiOctet(data[p + 4]), SemiOctet(data[p + 5]));
            p += 7;	// the seventh octet is the time zone, left aside: the time is the centre's
            int udl = data[p++];
            int headerOctets = (firstOctet & 0x40) != 0 ? data[p] + 1 : 0;

            int alphabet = 0;
            if ((dcs & 0xC0) == 0)
            {
                alphabet = (dcs >> 2) & 0x03;
            }
            else if ((dcs & 0xF0) == 0xF0)
            {
                alphabet = (dcs >> 2) & 0x01;
            }
            else if ((dcs & 0xF0) == 0xE0)
            {
                alphabet = 2;
            }

            if (alphabet == 0)
            {
                int headerSeptets = (headerOctets * 8 + 6) / 7;
                byte[] septets = UnpackSeptets(data, p * 8 + headerSeptets * 7, udl - headerSeptets);
                _text = SeptetsToText(septets);
                _encodingScheme = EncodingScheme.Text;
            }
            else
            {
                byte[] octetsOfText = new byte[udl - headerOctets];
                Array.Copy(data, p + headerOctets, octetsOfText, 0, octetsOfText.Length);
                if (alphabet == 2)
                {
                    _text = Encoding.BigEndianUnicode.GetString(octetsOfText);
                    _encodingScheme = EncodingScheme.Ucs2;
                }
                else
                {
                    _text = Encoding.GetEncoding("ISO-8859-1").GetString(octetsOfText);
                    _encodingScheme = EncodingScheme.Data;
                }
            }
        }

        private static int SemiOctet(byte b)
        {
            return (b & 0x0F) * 10 + (b >> 4);
        }

        private static byte[] UnpackSeptets(byte[] data, int bitOffset, int count)
        {
            byte[] septets = new byte[count];
            int bit = bitOffset;
            for (int n = 0; n < count; n++)
            {
                for (int i = 0; i < 7; i++, bit++)
                {
                    if ((data[bit / 8] & (1 << (bit % 8))) != 0)
                    {
                        septets[n] |= (byte)(1 << i);
                    }
                }
            }
            return septets;
        }

        private static string SeptetsToText(byte[] septets)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < septets.Length; i++)
            {
                if (septets[i] == 0x1B && i + 1 < septets.Length)
                {
                    int ext = Array.IndexOf(COutgoingMessage.GsmExtCodes, septets[++i]);
                    text.Append(ext >= 0 ? COutgoingMessage.GsmExtChars[ext] : COutgoingMessage.GsmChars[septets[i]]);
                }
                else
                {
                    text.Append(septets[i] == 0x1B ? ' ' : COutgoingMessage.GsmChars[septets[i]]);
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// The text; GsmDevice puts the joined text of a multi-part reply here.
        /// </summary>
        public string Text
        {
            get { return _text;}
            set { _text=value;}
        }

        public string Originator
        {
            get { return _originator;}
        }

        /// <summary>
        /// The service centre time stamp.
        /// </summary>
        public DateTime Date
        {
            get { return _date;}
        }

        public int MemIndex
        {
            get { return _memIndex;}
        }

        internal EncodingScheme EncodingScheme
        {
            get { return _encodingScheme;}
        }
    }
}
