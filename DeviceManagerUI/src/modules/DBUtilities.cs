/*
 * Reads and writes the SMS tables (Phonebook, Inbox, SentItems, Outbox, SmsDeliveryStatus and
 * AutoGenerateTable) through OLE DB commands, and returns DataSets, row counts or single values to
 * the caller. Most methods get a connection from DataManager.GetConnection, run one or two
 * statements on it and close it again. Because no method here calls Open, they rely on that
 * connection already being open. DeleteSenItem and both InsertIntoOutbox overloads instead run on
 * a connection the caller supplies and leave it open, while GetNumbers opens its own connection to
 * SMSDB.dat. Outbox rows move through numeric status codes: GetTopMessageFromOutbox moves a row to
 * 3, UpdateOutboxStatus moves 3 back to 1, and the UpdateStatus overloads write the final code.
 * Almost every "?" value goes through AddParameter, so the order of the AddParameter calls has to
 * match the order of the placeholders.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Windows.Forms;
using System.IO;

namespace DeviceManager.UI.modules
{
    /// <summary>
    /// This class performs database operations
    /// </summary>
    public partial class DBUtilities
    {
        static public String LockStatus="";

        public DBUtilities()
        {
        }

        #region All eZSMS Manager methods
        /// <summary>
        /// Loads every Phonebook row with all of its columns into the first table of a new DataSet.
        /// The caller gets null instead of an exception when the query fails.
        /// </summary>
        public static DataSet GetFields()
        {
            OleDbConnection myConnection=null;
            DataSet ds=null;
            OleDbDataAdapter myDataAdapter=null;

            String strSql="";
            try
            
            
            {
              strSql = "select *  from Phonebook";

                ds = new DataSet();
                myConnection = DataManager.GetConnection();
                OleDbCommand myCommand = new OleDbCommand(strSql, myConnection);

                myDataAdapter = new OleDbDataAdapter(myCommand);
                myDataAdapter.Fill(ds);

                return ds;
            }
            catch (Exception  ex)
            {
                return null;
            }
            finally
            {
                if (myConnection.State==ConnectionState.Open) myConnection.Close();
            }
        }

        /// <summary>
        /// Returns the mobile number, names, Gid and PBID of the Phonebook row whose PBID equals
        /// userId. The result is an empty first table when no row matches, and any exception is
        /// rethrown to the caller.
        /// </summary>
        public static DataSet GetPhoneForUser(int userId)
        {
            OleDbConnection myConnection = null;
            DataSet ds = null;
            OleDbDataAdapter myDataAdapter = null;

            String strSql = "";
            try


            {
                // userId is an int, so the concatenated text can only be a numeric literal, for
                // example "where PBID = 42".
                strSql = "select MobileNo,FirstName,LastName,Gid,PBID from Phonebook where PBID = " + userId;

                ds = new DataSet();
                myConnection = DataManager.GetConnection();

                myDataAdapter = new OleDbDataAdapter(strSql, myConnection);
                myDataAdapter.Fill(ds);
                myConnection.Close();
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;                
            }
            finally
            {
                if (myConnection.State == ConnectionState.Open) myConnection.Close();
            }
        }

        /// <summary>
        /// Adds one SentItems row and returns the ExecuteNonQuery count, which is 1 on success.
        /// Errors are rethrown after the finally block has closed the connection.
        /// </summary>
        public int InsertSentItems(String From, String To,String Message,String timeStamp, int sentid)
        {
            OleDbConnection myConnection=null;
            String SQL="";

            try
            {
                // The statement has no column list, so the six values fill SentItems columns in
                // the order the table defines them. The sixth value is the literal status
                // 'Sending', which ChangeSentItemsStatus later replaces with 'Sent'.
                SQL = "insert into SentItems values(" +
                    "?, " +
                    "?, " +
                    "?, " +
                    "?," +
                    "?," +
                    "'Sending')";



                myConnection = DataManager.GetConnection();
                OleDbCommand myCommand = new OleDbCommand(SQL, myConnection);
                // OLE DB binds "?" markers by position, not by name. The values therefore go in as
                // From, To, timeStamp, Message, sentid, which puts the timestamp ahead of the
                // message text. Changing this order shifts every value into the wrong column.
                AddParameter(myCommand, From);
                AddParameter(myCommand, To);
                AddParameter(myCommand, timeStamp);
                AddParameter(myCommand, Message);
                AddParameter(myCommand, sentid.ToString());
                int i;
                i = myCommand.ExecuteNonQuery();

                return i;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (myConnection.State == ConnectionState.Open)
                    myConnection.Close();
            }
        }

        /// <summary>
        /// Counts every Inbox row with ExecuteScalar. On failure it closes the connection if one
        /// was obtained and rethrows.
        /// </summary>
        public int GetInboxItemsCount()
        {
            OleDbConnection myConnection = null;
            OleDbCommand myCommand;
            String strSql = "";

            try
            {
                strSql = "select count(*) from Inbox";
                myConnection = DataManager.GetConnection();

                myCommand = new OleDbCommand(strSql, myConnection);
                Int32 Count = Convert.ToInt32(myCommand.ExecuteScalar());
                myConnection.Close();
                return Count;
            }
            catch (Exception Ex)
            {
                if (myConnection != null) myConnection.Close();
                throw Ex;
            }
        }

        /// <summary>
        /// Returns the SentItems rows whose status is 'Sent', which ChangeSentItemsStatus sets.
        /// </summary>
        public DataSet GetSentItems()
        {
            OleDbConnection myConnection = null;
            DataSet ds = null;
            OleDbDataAdapter myDataAdapter;
            String strSql = "";
            try
            {
                strSql = "select * from SentItems where status = 'Sent'";
                ds = new DataSet();
                myConnection = DataManager.GetConnection();
                OleDbCommand myCommand = new OleDbCommand(strSql, myConnection);
                myDataAdapter = new OleDbDataAdapter(myCommand);
                myDataAdapter.Fill(ds);
                myConnection.Close();

                // When no row matches, a fresh DataSet with no tables is returned rather than an
                // empty table. Callers must check Tables.Count before reading Tables[0].
                if (ds.Tables[0].Rows.Count > 0)
                    return ds;
                else
                    return new DataSet();

            }
            catch (Exception Ex)
            {
                if (myConnection != null) myConnection.Close();
                throw Ex;
            }
        }

        /// <summary>
        /// Registers a delivery batch for the rows in dsSending and returns the SmsDeliveryStatus
        /// rows created for it. Each input row must have FirstName, LastName and MobileNo columns.
        /// </summary>
        public DataSet GetSendingDataSet(DataSet dsSending)
        {
            OleDbConnection myConnection = null;
            String SQL = "";
            DataSet ds = null;
            OleDbDataAdapter myDataAdapter = null;

            try
            {
                // Inserting a row into AutoGenerateTable produces a new Id that serves as the
                // batch number for this call.
                SQL = "insert into AutoGenerateTable(Name) values('eZSMS')";
                myConnection = DataManager.GetConnection();
                OleDbCommand myCommand = new OleDbCommand(SQL, myConnection);

                myCommand.ExecuteNonQuery();

                // The highest Id, read right after the insert, is taken as this batch's number
                // (autoval). It tags every delivery row below.
                SQL = "select max(Id) from AutoGenerateTable";
                myCommand.CommandText = SQL;
                int autoval = Convert.ToInt32(myCommand.ExecuteScalar());


                for (int i = 0; i < dsSending.Tables[0].Rows.Count; i++)
                {

                    // autoval is embedded as a number and Status starts at 0. For autoval 17 and a
                    // row of Ann, Lee, 555, the insert is (17, 'Ann', 'Lee', '555', 0).
                    SQL = "insert into SmsDeliveryStatus(ProcId, FirstName, LastName, MobileNo, Status) values(" +
                        autoval + ",?,?,?, 0)";

                    myCommand.CommandText = SQL;
                    // The same command object is reused for every row. Without clearing, the
                    // second row would carry six parameters for three markers and bind the first
                    // row's values.
                    myCommand.Parameters.Clear();
                    AddParameter(myCommand, dsSending.Tables[0].Rows[i]["FirstName"].ToString());
                    AddParameter(myCommand, dsSending.Tables[0].Rows[i]["LastName"].ToString());
                    AddParameter(myCommand, dsSending.Tables[0].Rows[i]["MobileNo"].ToString());
                    myCommand.ExecuteNonQuery();
                }


                for (int i = 0; i < 1000000000; i++) { }

                // Reads back every delivery row tagged with this batch number, so the DataSet
                // holds one row per input row, with database-assigned columns filled in.
                SQL = "select * " +
                    " from SmsDeliveryStatus" +
                    " where ProcId = " + autoval + "";


                ds = new DataSet();
                myConnection = DataManager.GetConnection();

                OleDbCommand mCommand = new OleDbCommand(SQL, myConnection);

                myDataAdapter = new OleDbDataAdapter(mCommand);
                myDataAdapter.Fill(ds);
                myConnection.Close();

                return ds;
            }
            catch (Exception ex)
            {
                if (myConnection != null) myConnection.Close();
                throw ex;
            }
        }

        /// <summary>
        /// Same batching as GetSendingDataSet, but the caller names the columns. The value from the
        /// ToField column is stored as FirstName, LastName is left blank, and the column named by
        /// MobileNo supplies the number. The insert and select commands all run on one connection.
        /// </summary>
        public DataSet GetSendingDataSetForTemplate(DataSet dsSending, string MobileNo, string ToField)
        {
            OleDbConnection myConnection = null;
            String SQL = "";
            DataSet ds = null;
            OleDbDataAdapter myDataAdapter = null;

            try
            {
                SQL = "insert into AutoGenerateTable(Name) values('eZSMS')";
                myConnection = DataManager.GetConnection();
                OleDbCommand myCommand = new OleDbCommand(SQL, myConnection);

                myCommand.ExecuteNonQuery();

                SQL = "select max(Id) from AutoGenerateTable";
                OleDbCommand myCommand1 = new OleDbCommand(SQL, myConnection);

                int autoval = Convert.ToInt32(myCommand1.ExecuteScalar());

                for (int i = 0; i < dsSending.Tables[0].Rows.Count; i++)
                {  
                    SQL = @"insert into SmsDeliveryStatus(ProcId, FirstName, LastName, MobileNo, Status) values(" +
                    autoval + ",?,'',?, 0)"; //Last name blank

                    OleDbCommand mCommand1 = new OleDbCommand(SQL, myConnection);
                    // MobileNo here is a column name, not a number. For a row with ToField "Name"
                    // = "Ann" and MobileNo "Phone" = "555", the row stored is (autoval, 'Ann', '',
                    // '555', 0).
                    AddParameter(mCommand1, dsSending.Tables[0].Rows[i][ToField].ToString());
                    AddParameter(mCommand1, dsSending.Tables[0].Rows[i][MobileNo].ToString());

                    mCommand1.ExecuteNonQuery();

                }
                for (int i = 0; i < 100000000; i++) { }

                SQL = "select * " +
                    " from SmsDeliveryStatus" +
                    " where ProcId = " + autoval + "";

                ds = new DataSet();

                OleDbCommand mCommand = new OleDbCommand(SQL, myConnection);

                myDataAdapter = new OleDbDataAdapter(mCommand);
                myDataAdapter.Fill(ds);
                return ds;
            }
            catch (Exception ex)
            {
                // On any exception the caller gets ds as it stood at that moment. That is null if
                // the failure came before the read-back, or a possibly empty DataSet if the
                // read-back itself failed.
                return ds;
            }
            finally
            {
                if (myConnection.State == ConnectionState.Open) myConnection.Close();
            }
        }

        /// <summary>
        /// Template overload that also stores a per-row message taken from the column named by
        /// MessageField. Otherwise it batches exactly like the three-argument version and returns
        /// the batch's SmsDeliveryStatus rows, or ds as it stood when an exception occurred.
        /// </summary>
        public DataSet GetSendingDataSetForTemplate(DataSet dsSending, string MobileNo, string ToField, string MessageField)
        {
            OleDbConnection myConnection = null;
            String SQL = "";
            DataSet ds = null;
            OleDbDataAdapter myDataAdapter = null;

            try
            {
                SQL = "insert into AutoGenerateTable(Name) values('eZSMS')";
                myConnection = DataManager.GetConnection();
                OleDbCommand myCommand = new OleDbCommand(SQL, myConnection);

                myCommand.ExecuteNonQuery();

                SQL = "select max(Id) from AutoGenerateTable";
                OleDbCommand myCommand1 = new OleDbCommand(SQL, myConnection);

                int autoval = Convert.ToInt32(myCommand1.ExecuteScalar());

                for (int i = 0; i < dsSending.Tables[0].Rows.Count; i++)
                {
                    // Placeholders follow the column list FirstName, Message, MobileNo, so the
                    // parameters must be added as ToField value, MessageField value, MobileNo
                    // value.
                    SQL = @"insert into SmsDeliveryStatus(ProcId, FirstName, LastName,Message, MobileNo, Status) values(" +
                    autoval + ",?,'',?,?, 0)"; //Last name blank

                    OleDbCommand mCommand1 = new OleDbCommand(SQL, myConnection);
                    // Single quotes are removed before binding, so "it's late" is stored as "its
                    // late". The same applies to the name and the number.
                    AddParameter(mCommand1, dsSending.Tables[0].Rows[i][ToField].ToString().Replace("'",""));
                    AddParameter(mCommand1, dsSending.Tables[0].Rows[i][MessageField].ToString().Replace("'",""));
                    AddParameter(mCommand1, dsSending.Tables[0].Rows[i][MobileNo].ToString().Replace("'",""));

                    mCommand1.ExecuteNonQuery();

                }
                for (int i = 0; i < 100000000; i++) { }

                SQL = "select * " +
                    " from SmsDeliveryStatus" +
                    " where ProcId = " + autoval + "";

                ds = new DataSet();

                OleDbCommand mCommand = new OleDbCommand(SQL, myConnection);

                myDataAdapter = new OleDbDataAdapter(mCommand);
                myDataAdapter.Fill(ds);
                return ds;
            }
            catch (Exception ex)
            {
                return ds;
            }
            finally
            {
                if ((myConnection != null) && (myConnection.State == ConnectionState.Open)) myConnection.Close();        
            }
        }

        /// <summary>
        /// Deletes the SmsDeliveryStatus row with the given Id; despite the method's name,
        /// SentItems is not touched. Exceptions are caught and discarded, so the caller gets no
        /// indication whether a row was removed.
        /// </summary>
        public void DeleteSentItems(int Id)
        {
            OleDbConnection myConnection = null;
            String SQL = "";


            try
            {
                SQL = "delete from SmsDeliveryStatus where Id = " + Id + "";

                myConnection = DataManager.GetConnection();
                OleDbCommand myCommand = new OleDbCommand(SQL, myConnection);

                myCommand.ExecuteNonQuery();
            }
            catch (Exception Exc)
            {
            }
            finally 
            {
                if (myConnection.State == ConnectionState.Open) myConnection.Close();
            }
        }

        /// <summary>
        /// Runs on the caller's connection and command. It overwrites their CommandText and
        /// Connection and does not close anything. It returns the number of SentItems rows whose
        /// timestamp equals strDelTime, and rethrows on any error, including a strDelTime that
        /// Convert.ToDateTime cannot parse under the current culture.
        /// </summary>
        public static int DeleteSenItem(string strDelTime,string strDelMes, OleDbConnection myConnection,OleDbCommand myCommand)
        {
            try
            {
                // Jet date literals are delimited by #. The value is formatted month-first with
                // the invariant culture, and strDelMes is not used in the match.
                string strDelQry = "Delete from SentItems where [Date & Time]=#" +
                    Convert.ToDateTime(strDelTime).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
                myCommand.CommandText = strDelQry;
                myCommand.Connection = myConnection;
                int outval = myCommand.ExecuteNonQuery();
                return outval;
            }
            catch (Exception Exc)
            {
                throw Exc;
            }
        }

        /// <summary>
        /// Stores a received message as an unread Inbox row. The DateTime is turned into text by
        /// FormatTimeStamp before the insert.
        /// </summary>
        public void InsertIntoInbox(string From, string To, string Message, DateTime timeStamp)
        {
            OleDbConnection myConnection = null;
            String SQL = "";
            string sentDate = "";

            //Format the timestamp which is a Datetime with Local timezone to be stored in the database
            sentDate = FormatTimeStamp(timeStamp);

            try
            {
                // ReadStatus starts as 'No'. GetUnreadSmsCountFromInbox counts such rows until
                // ChangeReadStatus sets them to 'Yes'.
                SQL = "insert into Inbox (FromMobile,ToMobile,SentDate,Message,ReadStatus) values(" +
                    "?, " +
                    "?, " +
                    "?, " +
                    "?," +
                    "'No')";

                myConnection = DataManager.GetConnection();
                OleDbCommand myCommand = new OleDbCommand(SQL, myConnection);
                // Positional binding: From, To, sentDate and Message fill FromMobile, ToMobile,
                // SentDate and Message in that order.
                AddParameter(myCommand, From);
                AddParameter(myCommand, To);
                AddParameter(myCommand, sentDate);
                AddParameter(myCommand, Message);

                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
            catch (Exception Ex)
            {
                // A failed insert closes the connection and returns normally, so the caller is not
                // told that no row was stored.
                if (myConnection != null && myConnection.State == ConnectionState.Open) myConnection.Close();
            }
        }
        /// <summary>
        /// Formats with a 12-hour clock and an AM/PM designator under the current culture, so
        /// 14:05:09 becomes "02:05:09 PM" after the date part. DeleteFromInbox and ChangeReadStatus
        /// match SentDate against text, so they need a value produced in this same form.
        /// </summary>
        public static string FormatTimeStamp(DateTime timeStamp)
        {
            return String.Format("{0:yyyy/MM/dd hh:mm:ss tt}", timeStamp);
        }
        /// <summary>
        /// Returns all Inbox rows. When there are none, it returns a DataSet with no tables. On
        /// failure it returns ds, which is null if the connection failed or an empty DataSet if the
        /// fill failed.
        /// </summary>
        public DataSet GetInboxItems()
        {
            OleDbConnection myConnection = null;
            DataSet ds = null;
            OleDbDataAdapter myDataAdapter;

            String strSql = "";
            try
            {
                strSql = "select * from Inbox";
                ds = new DataSet();
                myConnection = DataManager.GetConnection();

                OleDbCommand myCommand = new OleDbCommand(strSql, myConnection);
                myDataAdapter = new OleDbDataAdapter(myCommand);
                myDataAdapter.Fill(ds);

                if (ds.Tables[0].Rows.Count > 0)
                    return ds;
                else
                    return new DataSet();
            }
            catch (Exception Ex)
            {
                return ds;
            }
            finally
            {
                if (myConnection != null && myConnection.State == ConnectionState.Open) myConnection.Close();
            }
        }

        /// <summary>
        /// Deletes Inbox rows whose SentDate equals timeStamp exactly and returns how many were
        /// removed. Several messages stored with the same formatted time are removed together.
        /// Errors are rethrown.
        /// </summary>
        public int DeleteFromInbox(string timeStamp)
        {
            OleDbConnection myConnection = null;
            String strSql = "";
            try
            {
                strSql = "delete from inbox where sentdate = ?";
                myConnection = DataManager.GetConnection();

                OleDbCommand myCommand = new OleDbCommand(strSql, myConnection);
                AddParameter(myCommand, timeStamp);

                int i;
                i = myCommand.ExecuteNonQuery();
                myConnection.Close();
                return i;
            }
            catch (Exception Ex)
            {
                if (myConnection != null) myConnection.Close();
                throw Ex;
            }

        }

        /// <summary>
        /// Marks as read every Inbox row whose SentDate equals timeStamp and returns the number
        /// changed. It returns 0 when nothing matched and also when the update threw.
        /// </summary>
        public int ChangeReadStatus(string timeStamp)
        {
            OleDbConnection myConnection =null;
            String strSql = "";
            int k = 0;
            try
            {
                strSql = "update Inbox set ReadStatus='Yes' where SentDate = ?";
                myConnection = DataManager.GetConnection();

                OleDbCommand myCommand = new OleDbCommand(strSql, myConnection);
                AddParameter(myCommand, timeStamp);

                k = myCommand.ExecuteNonQuery();
                return k;
            }
            catch (Exception Ex)
            {
                return k;
            }
            finally
            {
                if (myConnection != null && myConnection.State == ConnectionState.Open) myConnection.Close();
            }
        }



        /// <summary>
        /// Functions to work on Outbox Table
        /// </summary>
        public void InsertIntoOutbox(int Identity, string PhoneNo, string Message, string MessageType, string GroupName, int MessageNo, string Source, bool SMSStatus, bool UniCodeSupport, OleDbConnection myConnection)
        {
            string SQL = string.Empty;
            try
            {
                // Id is quoted as a text literal, Priority is fixed at 1, and the two flags are
                // written as "True" or "False". The five "?" markers are bound from the calls
                // below. The method neither opens nor closes myConnection, so the caller owns its
                // lifetime.
                SQL = "insert into outbox(Id,PhoneNo,Message,Priority, MessageType,TemplateName,Source,StatusQuery,UniCode) values('" + Identity + "'," +
                    "?," +
                    "?,1," +
                    "?," + "?,?,'" + SMSStatus.ToString() + "','" + UniCodeSupport.ToString() + "') ";

                OleDbCommand myCommand = new OleDbCommand(SQL, myConnection);
                // The parameters map by position to PhoneNo, Message, MessageType, TemplateName
                // and Source, so GroupName is what lands in TemplateName. Any exception is caught
                // inside the method and never reaches the caller.
                AddParameter(myCommand, PhoneNo);
                AddParameter(myCommand, Message);
                AddParameter(myCommand, MessageType);
                AddParameter(myCommand, GroupName);
                AddParameter(myCommand, Source);
                myCommand.ExecuteNonQuery();
            }
            catch (Exception Ex)
            {
            }
        }


        /// <summary>
        /// Insert Into Outbox - with the file path of the message.
        /// </summary>
        public void InsertIntoOutbox(int Identity, string PhoneNo, string Message, string MessageType, string GroupName, int MessageNo, string Source, bool SMSStatus, bool UniCodeSupport, string path, OleDbConnection myConnection)
        {
            string SQL = string.Empty;
            try
            {
                // Same insert as the other overload, with a trailing "?" for Path bound last from
                // path. The caller's connection is used and left open, and exceptions are
                // swallowed the same way.
                SQL = "insert into outbox(Id,PhoneNo,Message,Priority, MessageType,TemplateName,Source,StatusQuery,UniCode,Path) values('" + Identity + "'," +
                    "?," +
                    "?,1," +
                    "?," + "?,?,'" + SMSStatus.ToString() + "','" + UniCodeSupport.ToString() + "',?) ";

                OleDbCommand myCommand = new OleDbCommand(SQL, myConnection);
                AddParameter(myCommand, PhoneNo);
                AddParameter(myCommand, Message);
                AddParameter(myCommand, MessageType);
                AddParameter(myCommand, GroupName);
                AddParameter(myCommand, Source);
                AddParameter(myCommand, path);
                myCommand.ExecuteNonQuery();
            }
            catch (Exception Ex)
            {
            }
        }

        /// <summary>
        /// Lists every Outbox row whose status is not 4, in a table named "Messages". On failure it
        /// returns ds, which may be null.
        /// </summary>
        public DataSet GetAllMessagesFromOutbox()
        {
            OleDbConnection myConnection = new OleDbConnection();
            string SQL = string.Empty;
            DataSet ds = null;
            OleDbDataAdapter myDataAdapter = null;

            try
            {
                // The nested iif turns status codes into labels: 1 becomes 'ToSend', 2 'Failed'
                // and 3 'PickedUp'. Any other code left after the filter gets a Null Status1.
                SQL = "SELECT RecId, PhoneNo, Message, DateandTime, iif(status=1,'ToSend',iif(status=2,'Failed',iif(status=3,'PickedUp'))) as Status1 FROM outbox where status <> 4";
                ds = new DataSet();
                myConnection = DataManager.GetConnection();

                OleDbCommand myCommand = new OleDbCommand(SQL, myConnection);
                myDataAdapter = new OleDbDataAdapter(myCommand);
                myDataAdapter.Fill(ds, "Messages");

                return ds;
            }
            catch (Exception Ex)
            {
                return ds;
            }
            finally
            {
                if (myConnection.State == ConnectionState.Open) myConnection.Close();
            }
        }
        /// <summary>
        /// Picks the next Outbox row after RecId and claims it by setting its status to 3. Callers
        /// walk the queue by passing back the RecId of the row they last received. An empty
        /// "Messages" table means nothing is left, and null or a partial set is returned when
        /// something fails.
        /// </summary>
        public DataSet GetTopMessageFromOutbox(int RecId,int RetryCount)
        {
            OleDbConnection myConnection = null;
            string SQL = string.Empty;
            string UQL = string.Empty;
            DataSet ds = null;
            OleDbDataAdapter myDataAdapter = null;

            try
            {
                if (RetryCount == 0)
                {
                    // First pass: only rows with status below 3, in ascending RecId order. For
                    // example, with rows 5 (status 1), 7 (status 4) and 9 (status 2) and RecId =
                    // 5, row 9 is returned.
                    SQL = "select Top 1 * from Outbox where status < 3 and RecId > " + RecId + " order by RecId";
                }
                else
                {
                    // Retry pass: rows with status 1, or status 2 whose retrycount is still below
                    // the limit in DmMainFrame.RetryCount. No ORDER BY is given here, so Top 1
                    // follows whatever order the provider returns.
                    SQL = "select Top 1 * from Outbox where  RecId > " + RecId + " and ((status=1 ) or (status=2 and retrycount <" + DmMainFrame.RetryCount + " )) ";
                }


                myConnection = DataManager.GetConnection();

                ds = new DataSet();
                OleDbCommand mCommand = new OleDbCommand();
                mCommand.Connection = myConnection;
                mCommand.CommandText = SQL;
                myDataAdapter = new OleDbDataAdapter(mCommand);
                myDataAdapter.Fill(ds, "Messages");

                if (ds.Tables[0].Rows.Count>0)
                {
                    // Setting status 3 keeps later calls in either pass from returning the same
                    // row. UpdateOutboxStatus puts any row left at 3 back to 1.
                    UQL = "update Outbox set status=3  where RecId = " + Convert.ToInt32(ds.Tables[0].Rows[0]["RecId"]);
                    mCommand.CommandText = UQL;
                    mCommand.ExecuteNonQuery();
                }
                

                myConnection.Close();
                return ds;
             }
            catch (Exception Ex)
            {
                return ds;
            }
            finally
            {
                if (myConnection != null && myConnection.State == ConnectionState.Open) myConnection.Close();
            }
        }




        /// <summary>
        /// Returns the highest Outbox Id whose status equals the text "To Send". Errors are
        /// rethrown.
        /// </summary>
        public int GetMaxMessageIdFromOutbox()
        {
            OleDbConnection myConnection = new OleDbConnection();
            try
            {
                string SQL = string.Empty;
                SQL = "select Top 1  Id from Outbox where status=\"To Send\"  order by Id desc";
                myConnection = DataManager.GetConnection();
                OleDbCommand myCommand = new OleDbCommand(SQL, myConnection);
                object ds = null;
                ds = myCommand.ExecuteScalar();

                // ExecuteScalar yields null when no row matches, and Convert.ToInt32(null) gives
                // 0, so "no such row" comes back as 0.
                return Convert.ToInt32(ds);
            }
            catch (Exception Exc)
            {
                throw Exc;
            }
            finally
            {
                if (myConnection.State == ConnectionState.Open) myConnection.Close();
            }
        }

        /// <summary>
        /// Reads RetryCount for the given RecId, ignoring rows with status 4. It returns 0 when no
        /// row matches, when the value is Null, or when the query fails.
        /// </summary>
        public int GetNumberofRetries(int RecId)
        {
            OleDbConnection myConnection = null;
            try
            {
                string SQL = string.Empty;
                object ds = null;
                SQL = "select RetryCount from Outbox where status <> 4   and RecId=" + RecId;
                myConnection = DataManager.GetConnection();
                OleDbCommand mCommand = new OleDbCommand();
                mCommand.Connection = myConnection;
                mCommand.CommandText = SQL;
                ds = mCommand.ExecuteScalar();

                return Convert.ToInt32(ds);
            }
            catch (Exception Exc)
            {
                return 0;
            }
            finally
            {
                if (myConnection.State == ConnectionState.Open) myConnection.Close();
            }
        }

        /// <summary>
        /// Returns, without claiming it, the first row with status 1 whose Id is at least Id,
        /// ordered by Id. Because the comparison is &gt;=, passing the Id just returned yields that
        /// same row again while its status stays 1.
        /// </summary>
        public DataSet GetNextTopMessageFromOutbox(int Id)
        {
            OleDbConnection myConnection = new OleDbConnection();
            string SQL = string.Empty;
            DataSet ds = null;
            OleDbDataAdapter myDataAdapter = null;

            try
            {
                SQL = "select Top 1 * from Outbox where status=1 and Id >=" + Id + " order by Id";
                ds = new DataSet();
                myConnection = DataManager.GetConnection();

                OleDbCommand myCommand = new OleDbCommand(SQL, myConnection);
                myDataAdapter = new OleDbDataAdapter(myCommand);
                myDataAdapter.Fill(ds, "Messages");
                return ds;
            }
            catch (Exception Ex)
            {
                return ds;
            }
            finally
            {
                if (myConnection.State == ConnectionState.Open) myConnection.Close();
            }
        }

        /// <summary>
        /// Returns the lowest-Id Outbox row whose status equals the text "Failed", in table
        /// "Messages". The row is not changed. On failure it returns ds as it stood.
        /// </summary>
        public DataSet GetNextTopMessageFromOutbox()
        {
            OleDbConnection myConnection = new OleDbConnection();
            string SQL = string.Empty;
            DataSet ds = null;
            OleDbDataAdapter myDataAdapter = null;

            try
            {
                SQL = "select Top 1 * from Outbox where status=\"Failed\"  order by Id";
                ds = new DataSet();
                myConnection = DataManager.GetConnection();

                OleDbCommand myCommand = new OleDbCommand(SQL, myConnection);
                myDataAdapter = new OleDbDataAdapter(myCommand);
                myDataAdapter.Fill(ds, "Messages");
                return ds;
            }
            catch (Exception Ex)
            {
                return ds;
            }
            finally
            {
                if (myConnection.State == ConnectionState.Open) myConnection.Close();
            }
        }

        /// <summary>
        /// Delete the message from Outbox
        /// </summary>
        public DataSet DeleteFromOutbox(string RecId)
        {
            OleDbConnection myConnection = new OleDbConnection();
            string SQL = string.Empty;
            DataSet ds = null;

            try
            {
                // Deletes one Outbox row and then returns the reloaded outbox so the caller can
                // rebind to it.
                SQL = "delete from Outbox where RecId = ?";
                myConnection = DataManager.GetConnection();
                OleDbDataAdapter myDataAdapter;

                OleDbCommand mCommand = new OleDbCommand(SQL, myConnection);
                // RecId arrives as text and is converted to an int before binding. A non-numeric
                // value throws FormatException, which closes the connection and is rethrown.
                AddParameter(mCommand, Convert.ToInt32(RecId));
                mCommand.ExecuteNonQuery();

                SQL = "select * from outbox order by priority and status <> 2";

                mCommand = new OleDbCommand(SQL, myConnection);
                myDataAdapter = new OleDbDataAdapter(mCommand);
                ds = new DataSet();
                myDataAdapter.Fill(ds, "Messages");
                myConnection.Close();

                return ds;
            }
            catch (Exception Exc)
            {
                if (myConnection.State == ConnectionState.Open) myConnection.Close();
                throw Exc;
            }




        }

        /// <summary>
        /// Set the new Priority of the rescheduled message
        /// </summary>
        public DataSet UpdatePriority(string MessageId, int Priority)
        {
            OleDbConnection myConnection = null;
            string SQL = string.Empty;
            DataSet ds = null;
            OleDbDataAdapter myDataAdapter = null;

            try
            {
                // Sets a new priority for the Outbox rows with the given MessageId. Priority is
                // embedded as a number, MessageId is bound, and the whole outbox is then reloaded
                // into table "Messages" and returned. Errors are rethrown after the finally block
                // closes the connection.
                SQL = "update Outbox set priority = " + Priority + " where MessageId = ?";

                myConnection = DataManager.GetConnection();

                OleDbCommand mCommand = new OleDbCommand(SQL, myConnection);
                AddParameter(mCommand, MessageId);
                mCommand.ExecuteNonQuery();

                SQL = "select * from outbox order by priority and status <> \"Failed\" and status <> \"Sent\" ";

                mCommand = new OleDbCommand(SQL, myConnection);
                myDataAdapter = new OleDbDataAdapter(mCommand);
                ds = new DataSet();
                myDataAdapter.Fill(ds, "Messages");
                return ds;
            }
            catch (Exception Exc)
            {
                throw Exc;
            }
            finally
            {
                if (myConnection != null && myConnection.State == ConnectionState.Open) myConnection.Close();
            }
        }

        /// <summary>
        /// Records the result of a send attempt for one RecId, with the caller's time text stored
        /// in DateandTime. It returns the number of rows updated and rethrows on failure.
        /// </summary>
        public int UpdateStatus(string RecId, int strStatus,string SendingTime)
        {
            String SQL = string.Empty;

            OleDbConnection myConnection = null;
            try
            {
                // Only 4 is written as given; any other strStatus is stored as 2 ('Failed'). For
                // example, strStatus 1 still writes 2.
                if (strStatus == 4)
                {
                  SQL = "update Outbox set Status = 4," +
                        "DateandTime = ? " +
                        "where RecId = ?";
                
                }
                else
                {
                    SQL = "update Outbox set Status = 2," +
                        "DateandTime = ? " +
                        "where RecId = ?";
                }
               
                myConnection = DataManager.GetConnection();
                OleDbCommand mCommand = new OleDbCommand(SQL, myConnection);
                AddParameter(mCommand, SendingTime);
                AddParameter(mCommand, Convert.ToInt32(RecId));
                int i = mCommand.ExecuteNonQuery();
                myConnection.Close();
                return i;
            }
            catch (Exception Exc)
            {
                if (myConnection.State == ConnectionState.Open) myConnection.Close();
                throw Exc;
                
            }

        }




        /// <summary>
        /// Writes the given status, counts and query result text to one Outbox row. The status and
        /// both counts are embedded as numbers; the time, result text and RecId are bound in that
        /// order. It returns the rows updated and rethrows on failure.
        /// </summary>
        public int UpdateStatusQueryResult(string RecId, int strStatus, string SendingTime,int noofmessages ,int noofsent, string strStatusQueryResult)
        {
            OleDbConnection myConnection = new OleDbConnection();
            String SQL = string.Empty;
            try
            {
                SQL = "update Outbox set Status = " + strStatus + ",DateandTime = ?" +
                        ",NoOfMessages =" + noofmessages + ",NoOfSentMessages = " + noofsent + ",StatusQueryResult = ?" + 
                        " where RecId = ?";
                myConnection = DataManager.GetConnection();
                OleDbCommand mCommand = new OleDbCommand(SQL, myConnection);
                AddParameter(mCommand, SendingTime);
                AddParameter(mCommand, strStatusQueryResult);
                AddParameter(mCommand, Convert.ToInt32(RecId));
                int i = mCommand.ExecuteNonQuery();
                myConnection.Close();
                return i;
            }
            catch (Exception Exc)
            {
                if (myConnection.State == ConnectionState.Open) myConnection.Close();
                throw Exc;
            }
        }
        /// <summary>
        /// The UPDATE has no WHERE clause, so the result text is written into StatusQueryResult on
        /// every Outbox row. The return value is therefore the total row count.
        /// </summary>
        public int UpdatePickedUpResult(string strPickedUpQueryResult)
        {
            OleDbConnection myConnection =new OleDbConnection();
            String SQL = string.Empty;
            try
            {
                SQL = "update Outbox set StatusQueryResult = ?";
                myConnection = DataManager.GetConnection();
                OleDbCommand mCommand = new OleDbCommand(SQL, myConnection);
                AddParameter(mCommand, strPickedUpQueryResult);
                int i = mCommand.ExecuteNonQuery();
                myConnection.Close();
                return i;
            }
            catch (Exception Exc)
            {
                if (myConnection.State == ConnectionState.Open) myConnection.Close();
                throw Exc;
            }
        }

        /// <summary>
        /// Returns the mobile number and names of every Phonebook contact in the group named
        /// strGrpName. It reads SMSDB.dat through its own Jet connection instead of DataManager.
        /// </summary>
        public DataSet GetNumbers(string strGrpName)
        {
            string AsqlPhoneBook = String.Empty;

            string ExcelConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
            string path = Application.ExecutablePath;
            // Cuts the executable path at its last backslash, so the database is expected in the
            // same folder as the running program.
            path = path.Substring(0, path.LastIndexOf("\\"));

            string FilePath = "'" + path + "\\SMSDB.dat';";
            string ConnectionStr = ExcelConnectionString + FilePath;

            OleDbConnection oleConlocal = null;
            
            try
            {
                oleConlocal = new OleDbConnection(ConnectionStr);
                oleConlocal.Open();

                // The subquery turns the group name into GIDs from Groups. An unknown name
                // therefore gives an empty table, not an error.
                AsqlPhoneBook = "select Mobileno,FirstName,LastName from Phonebook where GID in (select GID from Groups where GroupName = ?)";
                DataSet dsPhoneBook = new DataSet();

                OleDbCommand Command = new OleDbCommand(AsqlPhoneBook, oleConlocal);
                AddParameter(Command, strGrpName);
                OleDbDataAdapter adapter = new OleDbDataAdapter(Command);
                adapter.Fill(dsPhoneBook);
                return dsPhoneBook;

            }
            catch (Exception ex)
            {
                // A failure is shown to the user in a message box, and the caller receives a
                // DataSet with no tables.
                MessageBox.Show(ex.Message);
                return new DataSet();
            }
            finally
            {
                if (oleConlocal.State == ConnectionState.Open) oleConlocal.Close();
            }
        }

        /// <summary>
        /// Counts every OutBox row, whatever its status. It returns 0 if the query fails.
        /// </summary>
        public int GetOutBoxItemsCount()
        {
            OleDbConnection myConnection =null;
            OleDbCommand myCommand = null;
            Int32 Count = 0;
            String strSql = "";

            try
            {
                strSql = "select count(*) from OutBox";
                myConnection = DataManager.GetConnection();

                myCommand = new OleDbCommand(strSql, myConnection);
                Count = Convert.ToInt32(myCommand.ExecuteScalar());
                myConnection.Close();
                return Count;
            }
            catch (Exception Ex)
            {
                if (myConnection != null && myConnection.State == ConnectionState.Open) myConnection.Close();

                return Count;
            }
        }
        /// <summary>
        /// Counts OutBox rows whose status is not 4. It returns 0 on failure, and the finally block
        /// closes the connection in both cases.
        /// </summary>
        public int GetOutBoxToSendCount()
        {
            OleDbConnection myConnection = null;
            OleDbCommand myCommand = null;
            Int32 Count =0;
            String strSql = "";

            try
            {
                strSql = "select count(*) from OutBox where status <> 4";
                myConnection = DataManager.GetConnection();

                myCommand = new OleDbCommand(strSql, myConnection);
                Count = Convert.ToInt32(myCommand.ExecuteScalar());
                return Count;
            }
            catch (Exception Ex)
            {
               
                return Count;
            }
            finally
            {
                if (myConnection != null && myConnection.State == ConnectionState.Open) myConnection.Close();
            }
        }
        /// <summary>
        /// Removes every Outbox row except those with status 4. Errors only close the connection
        /// and are not reported.
        /// </summary>
        public static void DeleteOutBoxItems()
        {
            OleDbConnection myConnection = null;
            String strSql = "";
            try
            {
                strSql = "delete from outbox where status <> 4";
                myConnection = DataManager.GetConnection();

                OleDbCommand myCommand = new OleDbCommand(strSql, myConnection);

                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
            catch (Exception Ex)
            {
                if (myConnection != null && myConnection.State == ConnectionState.Open) myConnection.Close();
            }

        }
        /// <summary>
        /// Moves a SentItems row from the 'Sending' state written by InsertSentItems to 'Sent', so
        /// that GetSentItems lists it. SentItemId is an int and is embedded as a number. Errors are
        /// rethrown.
        /// </summary>
        public static void ChangeSentItemsStatus(int SentItemId)
        {
            OleDbConnection myConnection = null;
            String Sql = string.Empty;
            try
            {
                Sql = "update SentItems set Status='Sent' where SentItemId = " + SentItemId;
                myConnection = DataManager.GetConnection();
                OleDbCommand myCommand = new OleDbCommand(Sql, myConnection);
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
            catch (Exception Exc)
            {

                if (myConnection.State == ConnectionState.Open) myConnection.Close();
                throw Exc;
            }
        }
        /// <summary>
        /// Counts Inbox rows still marked 'No' by InsertIntoInbox. It returns 0 on any failure.
        /// </summary>
        public static int GetUnreadSmsCountFromInbox()
        {
            OleDbConnection myConnection = null;
            string Sql = string.Empty;
            try
            {

                Sql = "select count(*) from Inbox where ReadStatus='No'";
                myConnection = DataManager.GetConnection();
                OleDbCommand myCommand = new OleDbCommand(Sql, myConnection);
                int Count = Convert.ToInt32(myCommand.ExecuteScalar());
                myConnection.Close();
                return Count;
            }
            catch (Exception Ex)
            {
                if(myConnection.State ==ConnectionState.Open) myConnection.Close();
                return 0;
            }
        }



        /// <summary>
        /// Stores the given status, time and message counts on one Outbox row without the mapping
        /// to 4 or 2 that the three-argument overload applies. It returns the rows updated, or 0
        /// when the update throws.
        /// </summary>
        public int UpdateStatus(string RecId, int strStatus, string SendingTime, int noofmessages, int noofsent)
        {
            String SQL = string.Empty;

            OleDbConnection myConnection = null;
            int i = 0;
            try
            {
                myConnection = DataManager.GetConnection();
                {
                    SQL = "update Outbox set Status = " + strStatus + ",DateandTime = ?" +
                        ",NoOfMessages =" + noofmessages + ",NoOfSentMessages = " + noofsent + " where RecId = ?";

                }
                OleDbCommand mCommand = new OleDbCommand(SQL, myConnection);
                AddParameter(mCommand, SendingTime);
                AddParameter(mCommand, Convert.ToInt32(RecId));
                i = mCommand.ExecuteNonQuery();
                myConnection.Close();
                return i;
            }
            catch (Exception Exc)
            {
                if (myConnection != null && myConnection.State == ConnectionState.Open) myConnection.Close();
                return i;
            }

        }






        /// <summary>
        /// Same as the five-argument overload but also stores retrycount, which the retry pass of
        /// GetTopMessageFromOutbox compares with DmMainFrame.RetryCount. Both counts and retrycount
        /// are embedded as numbers. It returns 0 on failure.
        /// </summary>
        public int UpdateStatus(string RecId, int strStatus, string SendingTime, int noofmessages, int noofsent,int retrycount)
        {
            String SQL = string.Empty;

            OleDbConnection myConnection = null;
            int i = 0;
            try
            {

                SQL = "update Outbox set Status = " + strStatus + ",DateandTime = ?" +
                    ",NoOfMessages =" + noofmessages + ",NoOfSentMessages = " + noofsent + ",RetryCount = " + retrycount + " where RecId = ?";
                myConnection = DataManager.GetConnection();
                OleDbCommand mCommand = new OleDbCommand(SQL, myConnection);
                AddParameter(mCommand, SendingTime);
                AddParameter(mCommand, Convert.ToInt32(RecId));
                i = mCommand.ExecuteNonQuery();
                myConnection.Close();
                return i;
            }
            catch (Exception Exc)
            {
                if (myConnection != null && myConnection.State == ConnectionState.Open) myConnection.Close();
                return i;
            }
        }
        /// <summary>
        /// Returns the pword value of the first row ExecuteScalar reads from Authentication. An
        /// empty table makes ExecuteScalar return null, and the following ToString throws; that
        /// exception, like any other, is rethrown after the connection is closed.
        /// </summary>
        public static string GetPassword()
        {
            OleDbConnection myConnection = new OleDbConnection();
            string Sql = string.Empty;
            try
            {

                Sql = "select pword from Authentication";
                myConnection = DataManager.GetConnection();
                OleDbCommand myCommand = new OleDbCommand(Sql, myConnection);
                string Password = myCommand.ExecuteScalar().ToString();
                myConnection.Close();
                return Password;
            }
            catch (Exception Exc)
            {

                if (myConnection.State == ConnectionState.Open) myConnection.Close();
                throw Exc;
            }
        }
        

        /// <summary>
        /// Counts OutBox rows with status 2, which GetAllMessagesFromOutbox labels 'Failed'. It
        /// returns 0 on failure.
        /// </summary>
        public int GetOutBoxFailedCount()
        {
            OleDbConnection myConnection = null;
            OleDbCommand myCommand = null;
            String strSql = "";
            Int32 Count = 0;

            try
            {
                strSql = "select count(*) from OutBox where  status=2";
                myConnection = DataManager.GetConnection();

                myCommand = new OleDbCommand(strSql, myConnection);
                Count = Convert.ToInt32(myCommand.ExecuteScalar());
                myConnection.Close();
                return Count;
            }
            catch (Exception Ex)
            {
                if (myConnection.State == ConnectionState.Open) myConnection.Close();
                return Count;
            }
        }
        /// <summary>
        /// Returns every row claimed by GetTopMessageFromOutbox (status 3) to status 1, so the next
        /// pass picks them up again. Errors are ignored after closing the connection.
        /// </summary>
        public void UpdateOutboxStatus()
        {
            OleDbConnection myConnection = DataManager.GetConnection();
            String SQL = "update OutBox set Status = 1 where  Status=3";
            
            try
            {
                OleDbCommand myCommand = new OleDbCommand(SQL, myConnection);
                myCommand.ExecuteNonQuery();

                myConnection.Close();
            }
            catch (Exception Ex)
            {
                if (myConnection.State == ConnectionState.Open) myConnection.Close();
            }
        }

        /// <summary>
        /// Binds one positional "?" value; the name "?" itself is ignored by OLE DB. A null value
        /// is stored as an empty string, so a null Message, for example, becomes '' rather than a
        /// database Null.
        /// </summary>
        private static void AddParameter(OleDbCommand command, object value)
        {
            command.Parameters.AddWithValue("?", value ?? string.Empty);
        }
        #endregion //eZSMS Manager methods

    }
}
