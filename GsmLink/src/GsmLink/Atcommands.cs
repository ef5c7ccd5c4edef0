using System;

namespace GsmLink
{
    /// <summary>
    /// ATCommands Class Libraries. 
    /// ATV1		V1 OK  	ERROR
    /// ATE0		E0 none
    /// PING		OK		ERROR
    /// CMGF=0		OK		ERROR					設定使用PDU訊息模式
    /// CMGS		OK		ERROR
    /// CMGL		ERROR	Interator				IN 0:all or 1:unread or 2:readed
    /// CMGD		OK		ERROR					Idx1 . .. 
    /// CPMS		OK		ERROR					SM Storage
    /// CGMI		
    /// CPMS		
    /// CMGL                ERROR   Interator långes strings comma separated indata
    /// AT+CUSD=?
    /// AT+CUSD=1,"*101#",15 Den 4de paramtern handlar om DataCodingScheme.
    /// </summary>
    public class ATCommands
    {
        /// <summary>
        /// CR, LF and CTRL_Z are the control characters of the AT line protocol; CTRL_Z ends a
        /// message body typed after the PROMPT.
        /// </summary>
        public const char CR = '\r';
        public const char LF = '\n';
        public const char CTRL_Z = (char)26;
        public const string SUCCESS = "OK";
        public const string ERROR = "ERROR";
        public const string PROMPT = ">";
        public static readonly string CRLF = new String(new char[] { CR, LF });
        /// <summary>
        /// A reply is complete when one of these tokens is seen; PROMPT is included so that a CMGS
        /// exchange can stop waiting at "&gt;" and send the PDU.
        /// </summary>
        public static readonly string[] END_TOKENS = new string[]{SUCCESS, ERROR, PROMPT};
        /// <summary>
        /// USSD replies arrive later as an unsolicited result, so only ERROR ends the wait here and
        /// OK is not treated as the end.
        /// </summary>
        public static readonly string[] END_TOKENS_service = new string[] { ERROR};

        private ATCommands()
        {
        }

        #region Basic AT Commands

        /// <summary>
        /// Verbose responses.
        /// </summary>
        public static readonly string V1 = ("ATV1" + CR);

        /// <summary>
        /// Echo off. 
        /// </summary>
        public static readonly string E0 = ("ATE0" + CR);
        public static readonly string E1 = ("ATE1" + CR);

        /// <summary>
        /// General AT Ping test
        /// </summary>
        public static readonly string PING = ("AT" + CR);

        /// <summary>
        /// Sets, the Error Message Format Option to numeric.
        /// </summary>
        public static readonly string ERROR_ENABLE = ("AT+CMEE=1" + CR);

        #endregion

        #region Message AT Commands

        /// <summary>
        /// Storage names map as Sim to "SM", Device to "ME", and any other value to "MT".
        /// </summary>
        public static string CPMS(MessageStorage storage)
        {
            string s;
            switch (storage)
            {
                case MessageStorage.Sim :
                    s = "SM";
                    break;
                case MessageStorage.Device :
                    s = "ME";
                    break;
                default : 
                    s = "MT";
                    break;
            }
            // Every command string in this class ends in CR alone, not CRLF, which is the
            // terminator the modem expects for a command line.
            string cmd = string.Format("AT+CPMS=\"{0}\"" + CR, s);
            return ( cmd ) ;
        }

        /// <summary>
        /// Command is set to use/show PDU format as GSM07.05, with max length of message pared to solve mem
        /// </summary>
        public static readonly string CMGF_0 = "AT+CMGF=0" + CR;
        /// <summary>
        /// Selects message service 0 for the SMS command set.
        /// </summary>
        public static readonly string CSMS_0 = "AT+CSMS=0" + CR;


        /// <summary>
        /// Lists messages.
        /// P1 = Status 0REC_UNREAD | 1REC_READ | 2STO_UNSENT | 3STO_SENT | 4ALL
        /// </summary>
        public static string CMGL(MessageStatus status)
        {
            // The status is sent as its integer value, so the MessageStatus enum values must match
            // the numeric codes of the PDU mode list command.
            string cmd = string.Format("AT+CMGL={0}" + CR, (int)status);
            return ( cmd) ;
        }

        /// <summary>
        /// Sets the indication level [index].
        /// </summary>
        public static string WIND(int index)
        {
            return string.Format("AT+WIND={0}" + CR, index);
        }

        /// <summary>
        /// Reads a message with location [index]
        /// </summary>
        public static string CMGR(int index)
        {
            return string.Format("AT+CMGR={0}" + CR, index);
        }

        /// <summary>
        /// Delete message with location [index]
        /// </summary>
        public static string CMGD(int index)
        {
            return string.Format("AT+CMGD={0}" + CR, index);
        }


        public static string CMGD(string paramStr)
        {
            return string.Format("AT+CMGD={0}" + CR, paramStr);
        }

        /// <summary>
        /// Tells the phone that a message is to be sent, the number of octets comprising the Transfer Protocol Data Unit (TPDU) 
        /// (i.e., SMSC information followed by the tpdu), shall be entered (SMSC information can be omitted, in which case 
        /// a zero­length SMSC field shall be entered).
        /// </summary>
        public static string CMGS()
        {
            // This overload has no length and no CR, so the caller must append the length and the
            // terminator before sending.
            string cmd = string.Format("AT+CMGS=");
            return ( cmd );
        }

        /// <summary>
        /// Send message command with the TPDU length.
        /// </summary>
        public static string CMGS(int length)
        {
            // The length counts the TPDU octets only; in the PDU mode the SMSC part that comes
            // first is left out of the count.
            string cmd = string.Format("AT+CMGS={0}" + CR, length);
            return ( cmd );
        }

        #endregion

        #region More AT Commands
        /// <summary>
        /// USSD request.
        /// (AT+CUSD=1,"*101#"
        /// (AT+CUSD=1,"*BALANCE#"
        /// </summary>
        public static string Balance(string servicenumber)
        {
            // The service number is inserted as given, so the caller must supply the surrounding
            // quotes, as in "\"*101#\"". The trailing 15 is the data coding scheme.
            string cmd = string.Format("AT+CUSD=1,{0},15" + CR, servicenumber);
            return (cmd);
        }

        /// <summary>
        /// Dials a voice call to the given number.
        /// </summary>
        public static string D(string PhoneNumber)
        {
            // The trailing semicolon makes ATD place a voice call instead of a data call.
            string cmd = string.Format("ATD{0};" + CR, PhoneNumber);
            return (cmd);
        }

        /// <summary>
        /// Ends a call/ disconnects from a connected call
        /// </summary>
        public static string H()
        {
            string cmd = string.Format("ATH" + CR);
            return (cmd);
        }

        public static string H1()
        {
            string cmd = string.Format("ATH1" + CR);
            return (cmd);
        }



        #region AT Command StaticStrings
        /// <summary>
        /// Manufacturer (Tillverkaren)
        /// </summary>
        public static readonly string CGMI = string.Concat("AT+CGMI", CR);

        /// <summary>
        /// Model (typ av telefon) ;-)
        /// </summary>
        public static readonly string CGMM = string.Concat("AT+CGMM", CR);

        /// <summary>
        /// IMEI  -  Serial number of the phone 
        /// </summary>
        public static readonly string CGSN = string.Concat("AT+CGSN", CR);

        /// <summary>
        /// Battery Capacity, BatteryChargeState 
        /// </summary>
        public static readonly string CBC = string.Concat("AT+CBC", CR);

        /// <summary>
        /// SignalStrength (cursignal?) :
        /// </summary>
        public static readonly string CSQ = string.Concat("AT+CSQ", CR);

        /// <summary>
        /// Networkprovider
        /// </summary>
        public static readonly string NetworkProvider = "AT+COPS?" + CR;

        /// <summary>
        /// Sets the COPS read format to 0 so that AT+COPS? returns the operator name in long
        /// alphanumeric form.
        /// </summary>
        public static readonly string NetworkProvider_longstring = "AT+COPS=3,0" + CR;


        #endregion



        

        #endregion

    }
}
