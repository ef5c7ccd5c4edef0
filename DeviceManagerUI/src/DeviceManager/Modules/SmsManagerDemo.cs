/*
 * Takes queued outbox rows from the database one at a time on a worker thread and sends each one
 * either through a connected GSM device or as HTTP GET requests to a configured web gateway,
 * depending on SendingOption. NewThread starts GetMessages on a new thread only when the outbox
 * count is above zero. GetMessages checks the device or the internet connection, copies the
 * gateway settings from DmMainFrame, and hands off to SendingMessages. SendingMessages loops over
 * rows, calls SendSMS or SendWebSMS (which return 4 for sent and 2 for failed, and SendSMS also
 * returns 5), writes the status, and may run a template's status query through ExecuteStatusQuery.
 * Part counts pass from the send methods to the status writes through the fields TotalMsgs and
 * SentMsgs. A static string lock serialises outbox reads and status writes across threads.
 */
using GsmLink;
using DeviceManager.Enumerators;

namespace DeviceManager.Modules
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Threading;
	using System.Text;
	using System.Net;
	using System.IO;
	using System.Web;
	using System.Windows.Forms;
    using System.Collections;
    using DeviceManager.UI;
    using DeviceManager.UI.modules;
    using TemplatWizard;
    using System.Runtime.InteropServices;
    using SMSEnums;

	///<summary>
	///Sends the queued outbox messages through a GSM device or a web SMS gateway.
	///</summary>
    public delegate void NotifyErrorProcessDemo(SmsManagerDemo smsobj);
    /// <summary>
    /// Handler signature for NotifyProcess; the handler receives the manager itself, so it can read
    /// the public counters and properties.
    /// </summary>
    public delegate void NotifyStatusProcessDemo(SmsManagerDemo smsObj);
    /// <summary>
    /// The current row's fields are copied into instance fields before each send, so an instance
    /// serves one sending loop at a time.
    /// </summary>
    public class SmsManagerDemo
	{
        ///<summary>
        /// This is used for locking the thread during time of Autorest
        /// </summary>
        public static string ThreadLockVariable="";
        public static string AutoResetTimeIntervalLock = "";
        public static string UpdateStatusLock = "";
        /// <summary>
        /// Copied once from DmMainFrame.strCPUID when the class is first used. When it is empty,
        /// both web URL templates are filled without the id argument, so they take one fewer
        /// placeholder.
        /// </summary>
        private static string TempId = DmMainFrame.strCPUID;
        /// <summary>
        /// Set through Device. SendSMS uses it for every GSM send, and SendWebSMS also uses it to
        /// build PDUs for picture and Unicode text, so it must be set on the web path too for those
        /// kinds of message.
        /// </summary>
        private GsmDevice device;
        private string phoneNumber;
        private string strSMSMessage;
        /// <summary>
        /// Per-row copy of strSMSMessage; all the send methods read this field, not SMSMessage.
        /// </summary>
        private string strClientMsg;
        private MsgType msgType;
        private string processNo;
        private bool quickSend;
        private bool killThread;
        private NotifyErrorProcessDemo errorNotifier;
        /// <summary>
        /// Holds the exception caught by SendSMS's outer catch; it is exposed through Errors before
        /// errorNotifier is called.
        /// </summary>
        private Exception errors;
        private NotifyStatusProcessDemo statusNotifier;
        /// <summary>
        /// Called on each web reply that starts with Success, with the text after the first colon.
        /// A handler must be attached before web sending, because the call sits inside the send's
        /// try and any exception there reports that message as failed.
        /// </summary>
        private UpdateCredits creditsUpdater;
        /// <summary>
        /// Template row found by name in SendingMessages; it is kept between the search loop and
        /// the TemplateManager setup that reads it.
        /// </summary>
        private DataRow Dr;
        private DataTable Dt;
        /// <summary>
        /// Created in GetMessages on the web path only. Every URL build appends to it, and the
        /// finally blocks empty it, so one request's URL does not run into the next.
        /// </summary>
        private StringBuilder ObjUrl;

        #region Public Variables

        /// <summary>
        /// Raised by the send methods and reset to zero in SendingMessages's finally, so they count
        /// only within one sending run.
        /// </summary>
        public int SentCount = 0;
        public int FailedCount = 0;
        public int TotalCount = 0;

        /// <summary>
        /// Number of parts the last message was split into, and how many were sent. Each send
        /// method sets both before returning, and SendingMessages passes them to the status write.
        /// Example: a 3-part long SMS with 2 parts accepted stores 3 and 2.
        /// </summary>
        private int TotalMsgs = 0;
        private int SentMsgs = 0;

        /// <summary>
        /// Static, so the information box for a Failure:99 reply appears once per process across
        /// all instances; nothing in this class sets it back to true.
        /// </summary>
        private static bool boolFlag = true;
        /// <summary>
        /// Replaced by TemplateManager.GetTemplates for every templated row whose StatusQuery is
        /// True.
        /// </summary>
        private DataSet DsTemporaryTemplates = new DataSet();
        private TemplateManager ObjSMSTemplateManager = new TemplateManager();
        /// <summary>
        /// Copied from DmMainFrame.RetryCount at the start of each run; 0 means one send per row
        /// with no retry bookkeeping.
        /// </summary>
        private int RetryCount = 0;
        /// <summary>
        /// Text of the row's UniCode column; only the exact string True selects UCS2 or Unicode
        /// sending.
        /// </summary>
        private string unicodesupport = "";
        private string bitmappath = "";
        private OleDbConnection myconnection = null;
        /// <summary>
        /// Holds the gateway reply split on ':'; index 1 is the text between the first and second
        /// colon.
        /// </summary>
        string[] strResponse = new string[2];
        /// <summary>
        /// Gateway settings copied from DmMainFrame in GetMessages before each web run. weburl
        /// serves single plain texts of up to 160 characters; WebUnicodeUrl serves every PDU-based
        /// request.
        /// </summary>
        private string weburl = "";
        private string WebUnicodeUrl = "";
        private string uid = "";
        private string pwd = "";
        private string SenderName = "";
        private string SenderNumber = "";

        /// <summary>
        /// Per-request web objects are kept as fields so the finally blocks in SendWebSMS and
        /// SendSMSDemon can close the reader and the response.
        /// </summary>
        private Stream ReceiveStream = null;
        private Encoding encode = null;
        private StreamReader sr = null;
        private string Result = "";
        private HttpWebRequest ObjWebRequest = null;
        private HttpWebResponse ObjWebResponse = null;

        /// <summary>
        /// Milliseconds for HttpWebRequest.Timeout, copied from DmMainFrame.WebRequestTimeOut on
        /// each run.
        /// </summary>
        private int webrequesttimeout = 0;
        /// <summary>
        /// Last thread started by NewThread; it stays unchanged when the outbox count is zero.
        /// </summary>
        private Thread threadhandle = null;
        /// <summary>
        /// URL arguments fixed in the constructor, either plain or passed through Security.Encrypt
        /// depending on DmMainFrame.strEncryptUrl.
        /// </summary>
        string strType = "";
        string strEncrypt = "";
        string strId = "";
        private GsmLink.Utilities ObjUtalities = null;

        #endregion

        /// <summary>
        /// True sends through the GSM device and false through the web gateway. GetMessages reads
        /// it to check the connection, and SendingMessages reads it again for each row.
        /// </summary>
        private bool sendingoption;

        /// <summary>
        /// Database helper this instance uses for outbox reads, retry counts and status writes.
        /// </summary>
        DeviceManager.UI.modules.DBUtilities db = new DeviceManager.UI.modules.DBUtilities();

        /// <summary>
        /// Windows internet-state call; GetMessages skips the web run when it returns false.
        /// </summary>
        [DllImport("wininet")]

        public static extern bool InternetGetConnectedState(out int lpdwFlags, int dwReserved);
        /// <summary>
        /// Sets defaults of a normal message type and quick sending, then precomputes the gateway
        /// type, flag and id values. strEncryptUrl is read here only for these three; the send
        /// methods read it again on each request for the number and the text.
        /// </summary>
        public SmsManagerDemo()
        {
            msgType = MsgType.Normal;
            strSMSMessage = string.Empty;
            quickSend = true;
            errors = null;
            ObjUtalities = new Utilities();

            // With encryption on, the fixed values "2", "true" and the id are encrypted once, so
            // each request can reuse them without encrypting them again.
            if (DmMainFrame.strEncryptUrl == "true")
            {
                 strType = Security.Encrypt("2");
                 strEncrypt = Security.Encrypt("true");
                 strId = Security.Encrypt(TempId);
            }
            else
            {
                 strType = "2";
                 strEncrypt = "true";
                 strId = TempId;
            }

        }
        //To Stop the threads calls from outside code 
        public Thread ThreadHandle
        {
            // Null until NewThread has started a thread.
            get
            {
                return threadhandle;
            }
        }
        /// <summary>
        /// Handlers receive this instance and read Errors. The event is raised only from SendSMS's
        /// outer catch, and that call has no null check, so a handler should be attached before GSM
        /// sending.
        /// </summary>
        public event NotifyErrorProcessDemo NotifyError
        {
            add
            {
                this.errorNotifier += value;
            }
            remove
            {
                this.errorNotifier -= new NotifyErrorProcessDemo(value);
            }
        }
        public event NotifyStatusProcessDemo NotifyProcess
        {
            add
            {
                this.statusNotifier += value;
            }
            remove
            {
                this.statusNotifier -= new NotifyStatusProcessDemo(value);
            }
        }

        /// <summary>
        /// Receives, for each accepted web request, the part of the Success reply after its first
        /// colon.
        /// </summary>
        public event UpdateCredits EventUpdateCredits
        {
            add
            {
                this.creditsUpdater += value;
            }
            remove
            {
                this.creditsUpdater -= new UpdateCredits(value);
            }
        }
        /// <summary>
        /// Write-only. Must be set before GetMessages runs with SendingOption true, because
        /// GetMessages reads device.IsConnected first.
        /// </summary>
        public GsmDevice Device
        {
            set
            {
                device = value;
            }
        }

        /// <summary>
        /// Set from each row's Message column; SendingMessages then copies it into strClientMsg for
        /// the send methods.
        /// </summary>
        public string SMSMessage
        {
            get
            {
                return strSMSMessage;
            }
            set
            {
                strSMSMessage = value;
            }
        }

        /// <summary>
        /// SendingMessages sets Normal only when MessageType is exactly the text Normal; any other
        /// value becomes Flash.
        /// </summary>
        public MsgType SMSMessageType
        {
            get
            {
                return msgType;
            }
            set
            {
                msgType = value;
            }
        }

        public bool KillThread
        {
            get
            {
                return killThread;
            }
            set
            {
                killThread = value;
            }
        }

        /// <summary>
        /// SendingMessages sets it to true for every row, and the short normal GSM send passes its
        /// negation to device.SendMessage.
        /// </summary>
        public bool QuickSend
        {
            get
            {
                return quickSend;
            }
            set
            {
                quickSend = value;
            }
        }

        public Exception Errors
        {
            get
            {
                return errors;
            }
        }

        public string PhoneNumber
        {
            get
            {
                return phoneNumber;
            }
            set
            {
                phoneNumber = value;
            }
        }
        /// <summary>
        /// Holds the row's RecId as text; it is the key for every status write on that row.
        /// </summary>
        public string ProcessNumber
        {
            get
            {
                return processNo;
            }
            set
            {
                processNo = value;
            }
        }

        /// <summary>
        /// Decides the transport for the whole run; GetMessages and each row in SendingMessages
        /// read it.
        /// </summary>
        public bool SendingOption
        {
            get
            {
                return sendingoption;
            }
            set
            {
                sendingoption = value;
            }
        }
        #region Sending Methods
        //Thread creation according to the selection from the dialogbox

        public void NewThread(int i)
        {
            // The count check means no thread is created when nothing is queued. i only names the
            // thread: 3 gives Sending3.
            try
            {
                DeviceManager.UI.modules.DBUtilities objdb = new DeviceManager.UI.modules.DBUtilities();
                //Sends only If there are messages in the Outbox to send
                if (objdb.GetOutBoxToSendCount() > 0)
                {
                    // GetMessages and everything it calls, including the MessageBox calls on the
                    // web path, run on this new thread.
                    threadhandle = new Thread(new ThreadStart(GetMessages));
                    threadhandle.Name = "Sending" + i.ToString();
                    threadhandle.Start();
                }

            }
            catch (Exception e)
            {
                // Only errors from the count query or thread setup reach this block; exceptions
                // thrown later inside GetMessages happen on the new thread and are not caught
                // here.
                MessageBox.Show(e.StackTrace);
            }
        }
        /// <summary>
        /// Chooses the transport: SendingOption true needs a connected device, otherwise a live
        /// internet connection is needed. If the check fails, it returns without reading the
        /// outbox, so the messages stay queued.
        /// </summary>
        public void GetMessages() //Get the first queued message from the database and create thread for it
        {
            if (sendingoption)
            {
                if (device.IsConnected)
                {
                    SendingMessages();
                }
            }
            else
            {
                // flags receives the connection-type bits but only the boolean result decides
                // whether to send.
                int flags;
                bool bConnected = InternetGetConnectedState(out flags, 0);
                if (bConnected == true)
                {
                    if (DmMainFrame.strEncryptUrl == "true")
                    {
                        uid = DmMainFrame.uid;
                        pwd = DmMainFrame.pwd;
                        SenderName = DmMainFrame.Sender;
                        SenderNumber = DmMainFrame.SenderNumber;
                    }
                    else
                    {
                        uid = DmMainFrame.uid;
                        pwd = DmMainFrame.pwd;
                        SenderName = DmMainFrame.Sender;
                        SenderNumber = DmMainFrame.SenderNumber;
                    }

                    // Both URLs are composite format strings. The argument order they must match
                    // is fixed by the AppendFormat calls in SendWebSMS and SendSMSDemon.
                    weburl = DmMainFrame.url;
                    WebUnicodeUrl = DmMainFrame.UnicodeUrl;

                    // Gateway replies are read as UTF-8.
                    encode = System.Text.Encoding.GetEncoding("utf-8");
                    // A new, empty builder for each web run; the web send methods need it to be
                    // non-null.
                    ObjUrl = new StringBuilder();
                    SendingMessages();
                }
            }
        }

        /// <summary>
        /// Loop: fetch the top queued row under the lock, send it, maybe run the template status
        /// query, write the status under the lock, then fetch again using the RecId just handled.
        /// It stops when the fetch returns no rows, when DmMainFrame.ChildThreadClosingFlag is
        /// false after a status write, or on any exception reaching the outer catch.
        /// </summary>
        private void SendingMessages()
        {
            DataSet objdsMessages = new DataSet();
            try
            {
                // Read once per run, so a change to DmMainFrame.RetryCount takes effect on the
                // next run.
                RetryCount = DmMainFrame.RetryCount;
                lock (ThreadLockVariable)
                {
                    // The first call passes 0; later calls pass the RecId of the row just handled
                    // instead.
                    objdsMessages = db.GetTopMessageFromOutbox(0, RetryCount); //Get a queued message from Database
                }
                webrequesttimeout = DmMainFrame.WebRequestTimeOut;
                DataRow DataRow = null;

                // Each pass handles only Rows[0]; the dataset is replaced at the end of the pass.
                while (objdsMessages.Tables[0].Rows.Count != 0)
                {

                    DataRow = objdsMessages.Tables[0].Rows[0];

                    SMSMessage = DataRow["Message"].ToString();
                    PhoneNumber = DataRow["PhoneNo"].ToString();
                    // Path is the bitmap file used for picture messages. UniCode picks the UCS2
                    // path when it is exactly True.
                    unicodesupport = DataRow["UniCode"].ToString();
                    bitmappath = DataRow["Path"].ToString();

                    if (DataRow["MessageType"].ToString() == "Normal")
                    {
                        SMSMessageType = MsgType.Normal;
                    }

                    else
                    {
                        SMSMessageType = MsgType.Flash;
                    }
                    QuickSend = true; //This property is used to find out the messages are grouped >160 or less

                    // RecId as text, used as the key for this pass's status writes.
                    processNo = DataRow["RecId"].ToString();
                    // The send methods read strClientMsg, so it must be refreshed here before each
                    // send.
                    strClientMsg = strSMSMessage;


                    // Codes used here: 4 sent, 2 failed, 5 for an exception in SendSMS outside its
                    // per-kind handlers. SentStatus stays 0 if RetryCount is negative, because
                    // neither branch below sends in that case.
                    int SentStatus = 0;
                    int RetryStatus = 0;
                    if (RetryCount == 0) //If there is not retry
                    {
                        //Sent the Message
                        if (sendingoption)
                        {
                            SentStatus = SendSMS();
                        }
                        else
                        {
                            SentStatus = SendWebSMS();
                        }
                    }
                    else if (RetryCount > 0) // If there is retry
                    {
                        // Number of retries already recorded for this row.
                        RetryStatus = db.GetNumberofRetries(Convert.ToInt32(DataRow["RecId"]));

                        // A row whose Status is 2 and whose recorded retries are below RetryCount
                        // counts this send as one more retry. Example: with RetryCount 3 and two
                        // recorded retries, RetryStatus becomes 3 before the send.
                        if (Convert.ToInt32(DataRow["Status"]) == 2 && RetryStatus < RetryCount)
                        {
                            RetryStatus++;
                            //Sent the Message	
                            if (sendingoption)
                            {
                                SentStatus = SendSMS();
                            }
                            else
                            {
                                SentStatus = SendWebSMS();
                            }
                        }
                        else
                        {
                            //Sent the Message
                            if (sendingoption)
                            {
                                SentStatus = SendSMS();
                            }
                            else
                            {
                                SentStatus = SendWebSMS();
                            }
                            // Outside that case, a retry is counted only if this send failed; a
                            // row with no recorded retries that fails gets RetryStatus 1.
                            if (SentStatus == 2)
                            {
                                RetryStatus++;
                            }
                        }
                    }

                    // The status query is considered only for rows from a template whose
                    // StatusQuery column is the text True.
                    if (DataRow["Source"].ToString() == "Templates" && DataRow["StatusQuery"].ToString() == "True")
                    {
                        try
                        {
                            bool flag = false;
                            int i = 0;
                            // Templates are reloaded for every such row; the row's TemplateName
                            // must equal the Template column exactly.
                            DsTemporaryTemplates = TemplateManager.GetTemplates(); //Get Templates from XML file.
                            int count = DsTemporaryTemplates.Tables[0].Rows.Count;
                            Dt = DsTemporaryTemplates.Tables[0];
                            for (; i < count; i++)
                            {
                                if (Dt.Rows[i]["Template"].ToString() == objdsMessages.Tables[0].Rows[0]["TemplateName"].ToString())
                                {
                                    Dr = Dt.Rows[i];
                                    flag = true;
                                    break;
                                }
                            }

                            // If no template name matches, nothing is written here and only the
                            // normal status write below runs.
                            if (flag == true)
                            {
                                ObjSMSTemplateManager.DataSource = Dr["DataSource"].ToString().Trim();
                                ObjSMSTemplateManager.DataBase = Dr["DataBase"].ToString().Trim();
                                ObjSMSTemplateManager.Server = Dr["Server"].ToString().Trim();
                                ObjSMSTemplateManager.UserId = Security.Decrypt((Dr["UserId"].ToString().Trim()));

                                // The Password column is decrypted whatever SavePassword holds.
                                if (Dr["SavePassword"].ToString().Trim() == "False")
                                    ObjSMSTemplateManager.Password = Security.Decrypt((Dr["Password"].ToString().Trim()));
                                else
                                    ObjSMSTemplateManager.Password = Security.Decrypt((Dr["Password"].ToString().Trim()));

                                ObjSMSTemplateManager.Template = Dr["Template"].ToString();
                                ObjSMSTemplateManager.Query = Dr["Query"].ToString();
                                ObjSMSTemplateManager.PhoneField = Dr["PhoneNumberField"].ToString();
                                ObjSMSTemplateManager.LastNameField = Dr["LastNameField"].ToString();
                                ObjSMSTemplateManager.FirstNameField = Dr["FirstNameField"].ToString();
                                ObjSMSTemplateManager.Message = Dr["Message"].ToString();
                                // Convert.ToBoolean throws on text other than True or False; that
                                // lands in the catch below.
                                ObjSMSTemplateManager.SMSStatus = Convert.ToBoolean(Dr["SMSStatus"]);
                                ObjSMSTemplateManager.StatusQuery = Dr["StatusQuery"].ToString();
                                ObjSMSTemplateManager.Authentication = Dr["AUthentication"].ToString();

                                // Holds the row's PhoneNo, which ExecuteStatusQuery puts into
                                // placeholder {1} of the query.
                                String strMessageToSend = objdsMessages.Tables[0].Rows[0]["PhoneNo"].ToString();
                                // The query runs on success, or on a failure once retries are used
                                // up. Example: with RetryCount 2, a failure that brought
                                // RetryStatus to 2 runs it, while RetryStatus 1 waits for the next
                                // attempt. With RetryCount 0, RetryStatus stays 0, so every
                                // failure runs it.
                                if (SentStatus == 4 || (SentStatus == 2 && RetryStatus == RetryCount))
                                {
                                    string strResponse = "";

                                    strResponse = ExecuteStatusQuery(ObjSMSTemplateManager, strMessageToSend, SentStatus);
                                    // Records the send status together with the text returned by
                                    // the query.
                                    db.UpdateStatusQueryResult(processNo.ToString(), SentStatus, System.DateTime.Now.ToString(), TotalMsgs, SentMsgs, strResponse);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception during template lookup or query setup is recorded with
                            // a fixed message; the normal status write below still runs.
                            db.UpdateStatusQueryResult(processNo.ToString(), SentStatus, System.DateTime.Now.ToString(), TotalMsgs, SentMsgs, "Unable To Execute the Update  Status Query");
                        }
                    }

                    //Update the message status in database
                    //To enable locking across threads while sending
                    lock (ThreadLockVariable)
                    {
                        // Without retries, the plain update is used. With retries, a failure also
                        // passes RetryStatus.
                        if (RetryCount == 0)
                        {
                            db.UpdateStatus(processNo.ToString(),
                                    SentStatus, System.DateTime.Now.ToString(), TotalMsgs, SentMsgs);
                        }
                        else
                        {
                            if (SentStatus == 2) // failed
                            {
                                db.UpdateStatus(processNo.ToString(),
                                      SentStatus, System.DateTime.Now.ToString(), TotalMsgs, SentMsgs, RetryStatus);
                            }
                            else //success
                            {
                                db.UpdateStatus(processNo.ToString(),
                                      SentStatus, System.DateTime.Now.ToString(), TotalMsgs, SentMsgs);
                            }
                        }
                    }
                    // if the Closing button is clicked then ChildThreadClosingFlag is set to false;
                    // and then only loop is allowed to execute further
                    if (!DmMainFrame.ChildThreadClosingFlag) break;

                    lock (ThreadLockVariable)
                    {
                        //Close the current and get the next message in the queue
                        objdsMessages = db.GetTopMessageFromOutbox(Convert.ToInt32(DataRow["RecId"]), RetryCount);
                    }
                }
            }
            catch (Exception)
            {
                //Exceptions of DatabLevel can be captured here....
            }
            finally
            {
                // Reset when the loop ends, so the totals are visible only while a run is in
                // progress.
                SentCount = 0;
                FailedCount = 0;
            }

        }
        /// <summary>
        /// Picks the device call from the content: a &lt;%Picture%&gt; marker first; then UniCode
        /// True, with a 70-character limit for a single message; otherwise a 160-character limit.
        /// Each branch sets TotalMsgs and SentMsgs and raises SentCount or FailedCount. Example: a
        /// 200-character plain normal text goes to SendLongMessage with false.
        /// </summary>
        private int SendSMS()
        {
            byte SentMessageReference;
            try //Try to send the message
            {
                // checks if the message contains picture data like '<%Picture%>:'
                int idx = strClientMsg.IndexOf("<%Picture%>");
                if (idx >= 0)
                {
                    byte totalParts = 0x0, sentParts = 0x0;

                    try
                    {
                        // 11 is the length of <%Picture%>, so only the text after the marker is
                        // passed on and any text before it is not sent. Example: Hi<%Picture%>Bye
                        // passes Bye.
                        if (device.SendPictureMessage(phoneNumber, bitmappath, out totalParts, out sentParts, out SentMessageReference, false, null, strClientMsg.Substring(idx + 11).ToString()))
                        {
                            TotalMsgs = Convert.ToInt32(totalParts);
                            SentMsgs = Convert.ToInt32(sentParts);
                            SentCount++;
                            return 4;

                        }
                        else
                        {
                            TotalMsgs = Convert.ToInt32(totalParts);
                            SentMsgs = Convert.ToInt32(sentParts);
                            FailedCount++;
                            return 2;
                        }
                    }
                    catch (Exception)
                    {
                        // The part counts keep their initial 0 unless the device assigned them
                        // before throwing.
                        TotalMsgs = Convert.ToInt32(totalParts);
                        SentMsgs = Convert.ToInt32(sentParts);
                        FailedCount++;
                        return 2;
                    }
                }
                else
                {
                    if (unicodesupport == "True")
                    {
                        // Text of up to 70 characters goes as one UCS2 message. Longer text uses
                        // SendUCS2LongMessage, with false on the Normal branch and true otherwise.
                        if (strClientMsg.Length <= 70)
                        {
                            try
                            {
                                if (SMSMessageType == MsgType.Normal)
                                {
                                    if (device.SendUCS2Message(phoneNumber, strClientMsg))
                                    {
                                        TotalMsgs = 1;
                                        SentMsgs = 1;
                                        SentCount++;
                                        return 4;
                                    }
                                    else
                                    {
                                        TotalMsgs = 1;
                                        SentMsgs = 0;
                                        FailedCount++;
                                        return 2;
                                    }
                                }
                                else
                                {
                                    if (device.SendUCS2FlashMessage(phoneNumber, strClientMsg))
                                    {
                                        TotalMsgs = 1;
                                        SentMsgs = 1;
                                        SentCount++;
                                        return 4;
                                    }

                                    else
                                    {
                                        TotalMsgs = 1;
                                        SentMsgs = 0;
                                        FailedCount++;
                                        return 2;
                                    }
                                }
                            }

                            catch (Exception)
                            {
                                TotalMsgs = 1;
                                SentMsgs = 0;
                                FailedCount++;
                                return 2;
                            }
                        }
                        else
                        {
                            byte totalParts = 0x0, sentParts = 0x0;
                            try
                            {
                                if (SMSMessageType == MsgType.Normal)
                                {
                                    if (device.SendUCS2LongMessage(phoneNumber, strClientMsg, out totalParts, out sentParts, out SentMessageReference, false))
                                    {
                                        TotalMsgs = Convert.ToInt32(totalParts);
                                        SentMsgs = Convert.ToInt32(sentParts);
                                        SentCount++;
                                        return 4;
                                    }
                                    else
                                    {
                                        TotalMsgs = Convert.ToInt32(totalParts);
                                        SentMsgs = Convert.ToInt32(sentParts);
                                        FailedCount++;
                                        return 2;
                                    }
                                }
                                else
                                {
                                    if (device.SendUCS2LongMessage(phoneNumber, strClientMsg, out totalParts, out sentParts, out SentMessageReference, true))
                                    {
                                        TotalMsgs = Convert.ToInt32(totalParts);
                                        SentMsgs = Convert.ToInt32(sentParts);
                                        SentCount++;
                                        return 4;
                                    }

                                    else
                                    {
                                        TotalMsgs = Convert.ToInt32(totalParts);
                                        SentMsgs = Convert.ToInt32(sentParts);
                                        FailedCount++;
                                        return 2;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                TotalMsgs = Convert.ToInt32(totalParts);
                                SentMsgs = Convert.ToInt32(sentParts);
                                FailedCount++;
                                return 2;
                            }
                        }
                    }
                    else
                    {
                        // Plain text above 160 characters goes out as a long message; text of 160
                        // or fewer goes as one message.
                        if (strClientMsg.Length > 160)
                        {
                            byte totalParts = 0x0, sentParts = 0x0;
                            try
                            {
                                if (SMSMessageType == MsgType.Normal)
                                {
                                    if (device.SendLongMessage(phoneNumber, strClientMsg, out totalParts, out sentParts, out SentMessageReference, false))
                                    {
                                        TotalMsgs = Convert.ToInt32(totalParts);
                                        SentMsgs = Convert.ToInt32(sentParts);
                                        SentCount++;
                                        return 4;
                                    }
                                    else
                                    {
                                        TotalMsgs = Convert.ToInt32(totalParts);
                                        SentMsgs = Convert.ToInt32(sentParts);
                                        FailedCount++;
                                        return 2;
                                    }
                                }
                                else
                                {
                                    if (device.SendLongMessage(phoneNumber, strClientMsg, out totalParts, out sentParts, out SentMessageReference, true))
                                    {
                                        TotalMsgs = Convert.ToInt32(totalParts);
                                        SentMsgs = Convert.ToInt32(sentParts);
                                        SentCount++;
                                        return 4;
                                    }
                                    else
                                    {
                                        TotalMsgs = Convert.ToInt32(totalParts);
                                        SentMsgs = Convert.ToInt32(sentParts);
                                        FailedCount++;
                                        return 2;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                TotalMsgs = Convert.ToInt32(totalParts);
                                SentMsgs = Convert.ToInt32(sentParts);
                                FailedCount++;
                                return 2;
                            }
                        }
                        else // when message doesnot contain any picture data
                        {
                            try
                            {
                                if (SMSMessageType == MsgType.Normal)
                                {
                                    SmsMessage msg = new SmsMessage(phoneNumber, strClientMsg);
                                    // With QuickSend true, as SendingMessages sets it, the second
                                    // argument is false.
                                    if (device.SendMessage(msg, !QuickSend))
                                    {
                                        TotalMsgs = 1;
                                        SentMsgs = 1;
                                        SentCount++;
                                        return 4;
                                    }
                                    else
                                    {
                                        TotalMsgs = 1;
                                        SentMsgs = 0;
                                        FailedCount++;
                                        return 2;
                                    }
                                }
                                else
                                {
                                    if (device.SendFlashMessage(phoneNumber, strClientMsg))
                                    {
                                        TotalMsgs = 1;
                                        SentMsgs = 1;
                                        SentCount++;
                                        return 4;
                                    }
                                    else
                                    {
                                        TotalMsgs = 1;
                                        SentMsgs = 0;
                                        FailedCount++;
                                        return 2;
                                    }
                                }
                            }

                            catch (Exception)
                            {
                                TotalMsgs = 1;
                                SentMsgs = 0;
                                FailedCount++;
                                return 2;
                            }
                        }
                    }
                }
            }

            catch (Exception ste)
            {
                // Reached only by exceptions outside the inner handlers, such as a null
                // strClientMsg at IndexOf. The error is stored in Errors and handlers are notified
                // before returning 5.
                errors = ste;
                errorNotifier(this);

                return 5;//Network Error
            }
        }

        /// <summary>
        /// Strips a leading '+' and fails numbers that do not parse as long. Picture and Unicode
        /// text are turned into PDUs by the device, and each PDU goes through SendSMSDemon. Plain
        /// text of up to 160 characters is one request to weburl; longer plain text is split by
        /// Utilities.GetLongMessagePDUs. The multi-request paths return 4 only when every request
        /// succeeded.
        /// </summary>
        private int SendWebSMS()
        {
            try
            {
                String mobileno = "";
                if (phoneNumber.StartsWith("+"))
                {
                    mobileno = phoneNumber.Remove(0, 1);
                }
                else
                {
                    mobileno = phoneNumber;
                }

                try
                {
                    // Used only to check the number. Example: +12345 becomes 12345 and parses,
                    // while 123 45 or a value beyond long's range throws, and the message fails
                    // without any request.
                    long.Parse(mobileno);
                }
                catch (Exception)
                {
                    TotalMsgs = 1;
                    SentMsgs = 0;
                    FailedCount++;
                    return 2;
                }
                if (DmMainFrame.strEncryptUrl == "true")
                {
                    // Encrypted after the check, so the parse always sees the plain digits.
                    mobileno = Security.Encrypt(mobileno);
                }
                int idx = strClientMsg.IndexOf("<%Picture%>");

                if (idx >= 0)
                {
                    try
                    {
                        int sendercount = 0, resultSMS = 0;
                        byte total, sent, SentMessageReference;
                        ArrayList pduList = new ArrayList();
                        // The device only builds the PDUs here; the number each PDU is sent to is
                        // mobileno, passed to SendSMSDemon.
                        pduList = device.GetPictureMessagePDUs("9898989898", bitmappath, out total, out sent, out SentMessageReference, false, null, strClientMsg.Substring(idx + 11).ToString());
                        int noOfsms = pduList.Count;
                        SentMsgs = 0;
                        // GetHashCode on an enum value gives its underlying integer, which becomes
                        // the type argument of each request.
                        string strSMSType = SMSEnums.SMSType.Picture.GetHashCode().ToString();
                        // Every PDU is tried even after a failure. With 3 PDUs and one failure,
                        // SentMsgs ends at 2, FailedCount rises by 1, and the method returns 2.
                        for (int i = 0; i < noOfsms; i++)
                        {
                            resultSMS = SendSMSDemon(mobileno, pduList[i].ToString(), strSMSType);
                            if (resultSMS == 4)
                            {
                                sendercount = sendercount + 1;
                                SentMsgs = SentMsgs + 1;
                            }
                            else
                                FailedCount = FailedCount + 1;
                        }
                        TotalMsgs = noOfsms;
                        if (sendercount == noOfsms)
                            return 4;
                        else
                            return 2;
                    }
                    catch (Exception)
                    {
                        // An exception in PDU building or a request resets the counts to one
                        // failed message, discarding any parts already counted.
                        TotalMsgs = 1;
                        SentMsgs = 0;
                        FailedCount++;
                        return 2;
                    }




                }
                else
                {
                    if (unicodesupport == "True")
                    {
                        try
                        {
                            int sendercount = 0, resultSMS = 0;
                            byte total, sent, SentMessageReference;
                            ArrayList pduList = new ArrayList();
                            pduList = device.GetUCS2LongMessagePDUs("9898989898", strClientMsg, out total, out sent, out SentMessageReference, false);
                            int noOfsms = pduList.Count;
                            SentMsgs = 0;
                            string strSMSType = SMSEnums.SMSType.Unicode.GetHashCode().ToString();
                            for (int i = 0; i < noOfsms; i++)
                            {
                                resultSMS = SendSMSDemon(mobileno, pduList[i].ToString(), strSMSType);
                                if (resultSMS == 4)
                                {
                                    sendercount = sendercount + 1;
                                    SentMsgs = SentMsgs + 1;
                                }
                                else
                                    FailedCount = FailedCount + 1;
                            }
                            TotalMsgs = noOfsms;
                            if (sendercount == noOfsms)
                                return 4;
                            else
                                return 2;
                        }
                        catch (Exception)
                        {
                            TotalMsgs = 1;
                            SentMsgs = 0;
                            FailedCount++;
                            return 2;
                        }

                    }
                    else
                    {
                        // Plain text of 160 characters or fewer goes in one request through
                        // weburl; longer text is split into parts.
                        if (strClientMsg.Length <= 160)
                        {
                            try
                            {
                                // weburl may only use indices 0 to 6 when TempId is empty and
                                // encryption is off, 0 to 7 when either applies, and 0 to 8 when
                                // both apply. A higher index throws FormatException, and the
                                // message counts as failed.
                                if (TempId == "")
                                {
                                    if (DmMainFrame.strEncryptUrl == "true")
                                    {
                                        // Every value is URL-encoded twice, so a space becomes +
                                        // and then %2b. With encryption on, the message text is
                                        // encrypted before encoding.
                                        ObjUrl.AppendFormat(weburl, HttpUtility.UrlEncode(HttpUtility.UrlEncode(uid)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(pwd)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strType)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(SenderName)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(SenderNumber)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(mobileno)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(Security.Encrypt(strClientMsg))), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strEncrypt)));
                                    }
                                    else
                                    {
                                        ObjUrl.AppendFormat(weburl, HttpUtility.UrlEncode(HttpUtility.UrlEncode(uid)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(pwd)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strType)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(SenderName)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(SenderNumber)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(mobileno)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strClientMsg)));
                                    }
                                }
                                else
                                {
                                    if (DmMainFrame.strEncryptUrl == "true")
                                    {
                                        ObjUrl.AppendFormat(weburl, HttpUtility.UrlEncode(HttpUtility.UrlEncode(uid)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(pwd)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strType)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(SenderName)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(SenderNumber)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(mobileno)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(Security.Encrypt(strClientMsg))), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strId)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strEncrypt)));
                                    }
                                    else
                                    {
                                        ObjUrl.AppendFormat(weburl, HttpUtility.UrlEncode(HttpUtility.UrlEncode(uid)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(pwd)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strType)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(SenderName)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(SenderNumber)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(mobileno)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strClientMsg)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strId)));
                                    }
                                }
                                ObjWebRequest = (HttpWebRequest)WebRequest.Create(ObjUrl.ToString());
                                WebProxy myproxy = new WebProxy();
                                myproxy.BypassProxyOnLocal = true;
                                try
                                {
                                    // The system default proxy is used only when it has an
                                    // address. A missing address throws, the exception is
                                    // swallowed here, and the request keeps its own default proxy.
                                    if (WebProxy.GetDefaultProxy().Address.Authority.ToString() != "")
                                    {
                                        ObjWebRequest.Proxy = WebProxy.GetDefaultProxy();

                                    }
                                }
                                catch (Exception)
                                {
                                    //if the call is made from outside the active url then proceed with netwrok connection.
                                }
                                // A timeout throws a WebException, which the catch below turns
                                // into a failure.
                                ObjWebRequest.Timeout = webrequesttimeout;
                                ObjWebResponse = (HttpWebResponse)ObjWebRequest.GetResponse();
                                ReceiveStream = ObjWebResponse.GetResponseStream();
                                sr = new System.IO.StreamReader(ReceiveStream, encode);
                                // Only the first line of the reply is read, and it is matched by
                                // prefix.
                                Result = sr.ReadLine();
                                if (Result.StartsWith("Success"))
                                {
                                    TotalMsgs = 1;
                                    SentMsgs = 1;
                                    SentCount++;
                                    // Example: the reply Success:120 passes 120 to creditsUpdater.
                                    strResponse = Result.Split(':');
                                    creditsUpdater(strResponse[1].ToString());
                                    return 4;
                                }
                                else if (Result.StartsWith("Failure:99"))
                                {
                                    TotalMsgs = 1;
                                    SentMsgs = 0;
                                    FailedCount++;
                                    // Shows the information box only for the first Failure:99
                                    // reply of the process.
                                    if (boolFlag)
                                    {
                                        boolFlag = false;
                                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:36"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    return 2;
                                }
                                else if (Result.StartsWith("Failure:999"))
                                {
                                    TotalMsgs = 1;
                                    SentMsgs = 0;
                                    FailedCount++;
                                    if (boolFlag)
                                    {
                                        boolFlag = false;
                                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:36"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    return 2;
                                }
                                else if (Result.StartsWith("Failure"))
                                {
                                    TotalMsgs = 1;
                                    SentMsgs = 0;
                                    FailedCount++;
                                    return 2;
                                }
                                else
                                {
                                    TotalMsgs = 1;
                                    SentMsgs = 0;
                                    FailedCount++;
                                    return 2;
                                }
                            }
                            catch (Exception)
                            {
                                TotalMsgs = 1;
                                SentMsgs = 0;
                                FailedCount++;

                                return 2;
                            }
                            finally
                            {
                                // Runs after every return above: closes the reader and the
                                // response and empties ObjUrl for the next request.
                                if (sr != null)
                                    sr.Close();
                                ObjUrl.Remove(0, ObjUrl.Length);
                                if (ObjWebResponse != null)
                                    ObjWebResponse.Close();
                            }
                        }
                        else
                        {
                            try
                            {
                                int sendercount = 0, resultSMS = 0;
                                int msgNoCount=0;
                                ArrayList pduList = new ArrayList();
                                // Splits the plain text into parts, each sent with the Normal type
                                // through SendSMSDemon.
                                pduList = Utilities.GetLongMessagePDUs(strClientMsg, ref msgNoCount);
                                int noOfsms = pduList.Count;
                                SentMsgs = 0;
                                string strSMSType = SMSEnums.SMSType.Normal.GetHashCode().ToString();
                                for (int i = 0; i < noOfsms; i++)
                                {
                                    resultSMS = SendSMSDemon(mobileno, pduList[i].ToString(), strSMSType);
                                    if (resultSMS == 4)
                                    {
                                        sendercount = sendercount + 1;
                                        SentMsgs = SentMsgs + 1;
                                    }
                                    else
                                        FailedCount = FailedCount + 1;
                                }
                                TotalMsgs = noOfsms;
                                if (sendercount == noOfsms)
                                    return 4;
                                else
                                    return 2;
                            }
                            catch (Exception)
                            {
                                TotalMsgs = 1;
                                SentMsgs = 0;
                                FailedCount++;
                                return 2;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                TotalMsgs = 1;
                SentMsgs = 0;
                FailedCount++;
                return 2;//Network Error
            }
        }

        /// <summary>
        /// Sends one PDU or text to WebUnicodeUrl and returns 4 when the reply starts with Success,
        /// otherwise 2. It changes no counters, leaving that to its callers. When strEncryptUrl is
        /// true, the text and the type are encrypted; strMobile already arrives encrypted from
        /// SendWebSMS.
        /// </summary>
        private int SendSMSDemon(string strMobile, string strSMS, string SMSType)
        {
            try
            {
                // WebUnicodeUrl gets 8 arguments when TempId is empty and encryption is off, 9
                // when either applies, and 10 when both apply, with the message type always last;
                // a placeholder beyond these throws and returns 2.
                if (TempId == "")
                {
                    if (DmMainFrame.strEncryptUrl == "true")
                    {
                        ObjUrl.AppendFormat(WebUnicodeUrl, HttpUtility.UrlEncode(HttpUtility.UrlEncode(uid)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(pwd)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strType)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(SenderName)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(SenderNumber)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strMobile)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(Security.Encrypt(strSMS))), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strEncrypt)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(Security.Encrypt(SMSType))));
                    }
                    else
                    {
                        ObjUrl.AppendFormat(WebUnicodeUrl, HttpUtility.UrlEncode(HttpUtility.UrlEncode(uid)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(pwd)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strType)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(SenderName)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(SenderNumber)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strMobile)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strSMS)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(SMSType)));
                    }
                }
                else
                {
                    if (DmMainFrame.strEncryptUrl == "true")
                    {
                        ObjUrl.AppendFormat(WebUnicodeUrl, HttpUtility.UrlEncode(HttpUtility.UrlEncode(uid)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(pwd)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strType)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(SenderName)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(SenderNumber)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strMobile)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(Security.Encrypt(strSMS))), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strId)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strEncrypt)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(Security.Encrypt(SMSType))));
                    }
                    else
                    {
                        ObjUrl.AppendFormat(WebUnicodeUrl, HttpUtility.UrlEncode(HttpUtility.UrlEncode(uid)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(pwd)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strType)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(SenderName)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(SenderNumber)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strMobile)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strSMS)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(strId)), HttpUtility.UrlEncode(HttpUtility.UrlEncode(SMSType)));
                    }
                }
                ObjWebRequest = (HttpWebRequest)WebRequest.Create(ObjUrl.ToString());
                WebProxy myproxy = new WebProxy();
                myproxy.BypassProxyOnLocal = true;
                try
                {
                    if (WebProxy.GetDefaultProxy().Address.Authority.ToString() != "")
                    {
                        ObjWebRequest.Proxy = WebProxy.GetDefaultProxy();

                    }
                }
                catch (Exception)
                {
                    //if the call is made from outside the active url then proceed with netwrok connection.
                }

                ObjWebRequest.Timeout = webrequesttimeout;
                ObjWebResponse = (HttpWebResponse)ObjWebRequest.GetResponse();
                ReceiveStream = ObjWebResponse.GetResponseStream();
                sr = new System.IO.StreamReader(ReceiveStream, encode);
                Result = sr.ReadLine();
                // Each accepted PDU also passes the text after the reply's first colon to
                // creditsUpdater, so a split message reports once per part.
                if (Result.StartsWith("Success"))
                {
                    strResponse = Result.Split(':');
                    creditsUpdater(strResponse[1].ToString());
                    return 4;
                }
                else if (Result.StartsWith("Failure:99"))
                {
                    if (boolFlag)
                    {
                        boolFlag = false;
                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:36"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    return 2;
                }
                else if (Result.StartsWith("Failure:999"))
                {
                    if (boolFlag)
                    {
                        boolFlag = false;
                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:36"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    return 2;
                }
                else if (Result.StartsWith("Failure"))
                {
                    return 2;
                }
                else
                {
                    return 2;
                }
            }
            catch (Exception)
            {
                // Network, timeout and format errors make this PDU count as failed; the caller
                // goes on to the next PDU.
                return 2;
            }
            finally
            {
                // Empties ObjUrl so the next PDU's AppendFormat starts from an empty builder.
                if (sr != null)
                    sr.Close();
                ObjUrl.Remove(0, ObjUrl.Length);
                if (ObjWebResponse != null)
                    ObjWebResponse.Close();
            }

        }

        

        /// <summary>
        /// Returns a fixed list of integer codes, added one at a time in the order shown; each
        /// value is boxed as an int in the ArrayList.
        /// </summary>
        private ArrayList GetUnRegMessage()
        {
            ArrayList secretCode = new ArrayList();
            secretCode.Add(46);
            secretCode.Add(46);
            secretCode.Add(46);
            secretCode.Add(109);
            secretCode.Add(115);
            secretCode.Add(103);
            secretCode.Add(32);
            secretCode.Add(116);
            secretCode.Add(114);
            secretCode.Add(117);
            secretCode.Add(110);
            secretCode.Add(99);
            secretCode.Add(97);
            secretCode.Add(116);
            secretCode.Add(101);
            secretCode.Add(100);
            secretCode.Add(32);
            secretCode.Add(105);
            secretCode.Add(110);
            secretCode.Add(32);
            secretCode.Add(117);
            secretCode.Add(110);
            secretCode.Add(114);
            secretCode.Add(101);
            secretCode.Add(103);
            secretCode.Add(105);
            secretCode.Add(115);
            secretCode.Add(116);
            secretCode.Add(101);
            secretCode.Add(114);
            secretCode.Add(101);
            secretCode.Add(100);
            secretCode.Add(32);
            secretCode.Add(101);
            secretCode.Add(90);
            secretCode.Add(83);
            secretCode.Add(77);
            secretCode.Add(83);
            secretCode.Add(44);
            secretCode.Add(32);
            secretCode.Add(76);
            secretCode.Add(79);
            secretCode.Add(87);
            secretCode.Add(32);
            secretCode.Add(67);
            secretCode.Add(79);
            secretCode.Add(83);
            secretCode.Add(84);
            secretCode.Add(32);
            secretCode.Add(66);
            secretCode.Add(85);
            secretCode.Add(76);
            secretCode.Add(75);
            secretCode.Add(32);
            secretCode.Add(83);
            secretCode.Add(77);
            secretCode.Add(83);
            secretCode.Add(32);
            secretCode.Add(115);
            secretCode.Add(111);
            secretCode.Add(102);
            secretCode.Add(116);
            secretCode.Add(119);
            secretCode.Add(97);
            secretCode.Add(114);
            secretCode.Add(101);
            secretCode.Add(32);
            secretCode.Add(102);
            secretCode.Add(114);
            secretCode.Add(111);
            secretCode.Add(109);
            secretCode.Add(32);
            secretCode.Add(69);
            secretCode.Add(120);
            secretCode.Add(97);
            secretCode.Add(109);
            secretCode.Add(112);
            secretCode.Add(108);
            secretCode.Add(101);
            secretCode.Add(32);
            secretCode.Add(86);
            secretCode.Add(101);
            secretCode.Add(110);
            secretCode.Add(100);
            secretCode.Add(111);
            secretCode.Add(114);
            secretCode.Add(46);
            secretCode.Add(32);
            secretCode.Add(32);
            secretCode.Add(70);
            secretCode.Add(111);
            secretCode.Add(114);
            secretCode.Add(32);
            secretCode.Add(109);
            secretCode.Add(111);
            secretCode.Add(114);
            secretCode.Add(101);
            secretCode.Add(32);
            secretCode.Add(105);
            secretCode.Add(110);
            secretCode.Add(102);
            secretCode.Add(111);
            secretCode.Add(32);
            secretCode.Add(118);
            secretCode.Add(105);
            secretCode.Add(115);
            secretCode.Add(105);
            secretCode.Add(116);
            secretCode.Add(32);
            secretCode.Add(119);
            secretCode.Add(119);
            secretCode.Add(119);
            secretCode.Add(46);
            secretCode.Add(115);
            secretCode.Add(109);
            secretCode.Add(115);
            secretCode.Add(118);
            secretCode.Add(101);
            secretCode.Add(110);
            secretCode.Add(100);
            secretCode.Add(111);
            secretCode.Add(114);
            secretCode.Add(46);
            secretCode.Add(101);
            secretCode.Add(120);
            secretCode.Add(97);
            secretCode.Add(109);
            secretCode.Add(112);
            secretCode.Add(108);
            secretCode.Add(101);
            secretCode.Add(32);
            secretCode.Add(111);
            secretCode.Add(114);
            secretCode.Add(32);
            secretCode.Add(99);
            secretCode.Add(97);
            secretCode.Add(108);
            secretCode.Add(108);
            secretCode.Add(32);
            secretCode.Add(53);
            secretCode.Add(53);
            secretCode.Add(53);
            secretCode.Add(48);
            secretCode.Add(49);
            secretCode.Add(48);
            secretCode.Add(48);

            return secretCode;
        }

        /// <summary>
        /// Fills the template's StatusQuery format, then runs it with the executor that matches
        /// DataSource. Example: a format of SET S='{0}' WHERE P='{1}' with status 2 becomes SET
        /// S='Failed' WHERE P= followed by the phone number.
        /// </summary>
        private string ExecuteStatusQuery(TemplateManager ObjTemplateManager, string strmobile, int strStatus)
        {
            StringBuilder ObjStrbStatusQuery = new StringBuilder();

            // Only status 4 writes Sent; 2, 5 or any other code writes Failed.
            if(strStatus == 4)
            {
                ObjStrbStatusQuery.AppendFormat(ObjTemplateManager.StatusQuery, "Sent", strmobile);
            }
            else
            {
                ObjStrbStatusQuery.AppendFormat(ObjTemplateManager.StatusQuery, "Failed", strmobile);
            }

            // The filled query is stored on the manager, so the executor methods run this text
            // rather than the raw format.
            ObjTemplateManager.StatusExecuteQuery = ObjStrbStatusQuery.ToString();

            int i = 0;

			// DataSource must match one of these strings exactly; any other value runs nothing and
			// leaves i at 0, so the result is Update Error.
			switch (ObjTemplateManager.DataSource)
			{
				case "Sql Server":
					try
					{
						// Windows authentication uses a separate executor; any other
						// Authentication text uses the other SQL Server path.
						if (ObjTemplateManager.Authentication == "Windows")
							i = ObjTemplateManager.ExecuteOSUpdateStatusSqlQuery();
						else
							i = ObjTemplateManager.ExecuteUpdateStatusSqlQuery();
					}
					catch (Exception exc)
					{
						// Exceptions become returned text, so SendingMessages stores the
						// executor's message as the query result.
						return "Update Error : " + exc.Message;
					}
					break;
				case "Oracle":
					try
					{
						i = ObjTemplateManager.ExecuteUpdateStatusOracleQuery();
					}
					catch(Exception exc)
					{
						return "Update Error : " + exc.Message;
					}
					break;
				case "MsAccess":
					try
					{
						i = ObjTemplateManager.ExecuteUpdateStatusAccessQuery();
					}
					catch(Exception exc)
					{
						return "Update Error : " + exc.Message;
					}
					break;
				case "MsExcel":
					try
					{
						i = ObjTemplateManager.ExecuteUpdateStatusExcelQuery();
					}
					catch(Exception exc)
					{
						return "Update Error : " + exc.Message;
					}
					break;
				case "Others":
					try
					{
						i = ObjTemplateManager.ExecuteUpdateStatusODBCQuery();
					}
					catch (Exception exc)
					{
						return "Update Error : " + exc.Message;
					}
					break;
			}

            // Any positive count from the executor is reported as success; 0, including the case
            // of an unmatched DataSource, returns Update Error.
            if (i > 0)
            {
                return "Update Successful";
            }
            else
            {
                return "Update Error";
            }
        }
        #endregion

    }
}
