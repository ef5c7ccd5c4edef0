using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;

namespace DeviceManager.UI.modules
{
    /// <summary>
    /// Summary of TemplateManager.
    /// </summary>
    public class TemplateManager
    {
        /// <summary>
        /// The constructor for TemplateManager
        /// </summary>
      
        
        public TemplateManager(DmMainFrame MainFrame)
        {
            // Every text field starts empty so the connection strings built later never
            // concatenate a null.
            frmMain = MainFrame;
            strdatabase = "";
            strdatasource = "";
            strserver = "";
            struserid = "";
            strpassword = "";
            strtemplate = "";
            strquery = "";
            strphonefield = "";
            strfirstnamefield = "";
            strfirstnamefield = "";
            strmessage = "";
            strupdatequery = "";
            strpickedupquery = "";
            strstatusquery = "";
            strstatusexecutequery = "";
            strkeyword = "";
            strAuthentication = "";
            strbitmappath = "";
            return;
        }

        /// <summary>
        /// This constructor leaves frmMain unset, so ShowTemplates and AddListViewItems hit an
        /// exception that they catch and swallow. Use it only for database work.
        /// </summary>
        public TemplateManager()
        {
            strdatabase = "";
            strdatasource = "";
            strserver = "";
            struserid = "";
            strpassword = "";
            strtemplate = "";
            strquery = "";
            strmessage = "";
            strupdatequery = "";
            strpickedupquery = "";
            strstatusquery = "";
            strkeyword = "";
            strAuthentication = "";
            strbitmappath = "";

        }

        #region PROPERTIES
        /// <summary>
        /// this property is used for getting or setting the status method
        /// whether or not the boolean method has any response
        /// </summary>
        public bool SMSStatus
        {
            set
            {
                boolsmsstatus = value;
            }
            get
            {
                return boolsmsstatus;
            }
        }
        /// <summary>
        /// this property is used for getting or setting the statusmethod
        /// query string
        /// </summary>
        public string StatusExecuteQuery
        {
            set
            {
                strstatusexecutequery = value;
            }
            get
            {
                return strstatusexecutequery;
            }
        }
        /// <summary>
        /// this property sets or gets the statusquery
        /// </summary>
        public string StatusQuery
        {
            set
            {
                strstatusquery = value;
            }
            get
            {
                return strstatusquery;
            }
        }
        /// <summary>
        /// this property is used for getting or setting the data source on the basis of type of which
        /// selected datasource will be used it may be access,oracle, sql, excel or text
        /// </summary>
        public string DataSource
        {
            set
            {
                strdatasource = value;
            }
            get
            {
                return strdatasource;
            }
        }
        /// <summary>
        /// this property is used for getting or setting the database name 
        /// </summary>
        public string DataBase
        {
            set
            {
                strdatabase = value;
            }
            get
            {
                return strdatabase;
            }
        }
        /// <summary>
        /// this property is used for getting or setting the databaseserver name or ip address
        /// </summary>
        public string Server
        {
            set
            {
                strserver = value;
            }
            get
            {
                return strserver;
            }
        }
        /// <summary>
        /// This property is used for getting or setting the Database server login name
        /// </summary>
        public string UserId
        {
            set
            {
                struserid = value;
            }
            get
            {
                return struserid;
            }
        }
        /// <summary>
        /// This property is used for getting or setting the Database server account password
        /// </summary>
        public string Password
        {
            set
            {
                strpassword = value;
            }
            get
            {
                return strpassword;
            }
        }
        /// <summary>
        /// This property is used for getting or setting the message template
        /// </summary>
        public string Template
        {
            set
            {
                strtemplate = value;
            }
            get
            {
                return strtemplate;
            }
        }
        /// <summary>
        /// This property is used for getting or setting the database query
        /// </summary>
        public string Query
        {
            set
            {
                strquery = value;
            }
            get
            {
                return strquery;
            }
        }
        /// <summary>
        /// This property is used for getting or setting the recipient phone number table field name 
        /// </summary>
        public string PhoneField
        {
            set
            {
                strphonefield = value;
            }
            get
            {
                return strphonefield;
            }
        }
        /// <summary>
        /// This property is used for getting or setting the recipient last name table field
        /// </summary>
        public string LastNameField
        {
            set
            {
                strlastnamefield = value;
            }
            get
            {
                return strlastnamefield;
            }
        }
        /// <summary>
        /// This property is used for getting or setting the recipient first name table field
        /// </summary>
        public string FirstNameField
        {
            set
            {
                strfirstnamefield = value;
            }
            get
            {
                return strfirstnamefield;
            }
        }
        /// <summary>
        /// This property is used for getting or setting the message text
        /// </summary>
        public string Message
        {
            set
            {
                strmessage = value;
            }
            get
            {
                return strmessage;
            }
        }
        /// <summary>
        /// This property is used for getting or setting the update template query
        /// </summary>
        public string UpdateQuery
        {
            set
            {
                strupdatequery = value;
            }
            get
            {
                return strupdatequery;
            }
        }
        /// <summary>
        /// This property is used for getting or setting the PickedUp update template query status
        /// </summary>
        public string PickedUpQuery
        {
            set
            {
                strpickedupquery = value;
            }
            get
            {
                return strpickedupquery;
            }
        }
        /// <summary>
        /// This property is used for getting or setting the predefined keyword
        /// for the sms reply
        /// </summary>
        public string KeyWord
        {
            set
            {
                strkeyword = value;
            }
            get
            {
                return strkeyword;
            }
        }
        /// <summary>
        /// This property is used for getting or setting the authentication setting
        /// </summary>
        public string Authentication
        {
            set
            {
                strAuthentication = value;
            }
            get
            {
                return strAuthentication;
            }
        }
        /// <summary>
        /// This property is used for getting or setting the bitmappath
        /// </summary>
        public string BitmapPath
        {
            set
            {
                strbitmappath = value;
            }
            get
            {
                return strbitmappath;
            }
        }
        #endregion

        #region METHODS

        #region TEMPLATE METHODS
        /// <summary>
        /// This method is used for getting the template detail xml dataset
        /// </summary>
        /// <returns></returns>
        public static DataSet GetTemplates()
        {
            // When Templates.xml is missing or unreadable, the caller gets this DataSet with no
            // tables. Callers that index Tables[0] must be ready for that.
            DataSet DsTemp = new DataSet();
            try
            {
                // The file path is the folder of the running executable plus "\Templates.xml". For
                // example, C:\App\Dm.exe gives C:\App\Templates.xml.
                DsTemp.ReadXml(System.Windows.Forms.Application.StartupPath
                                
                                + @"\Templates.xml");
                return DsTemp;
            }
            catch (Exception )
            {
                return DsTemp;
            }
        }
        /// <summary>
        /// this method is used for deleting xml files nodes
        /// </summary>
        /// <param name="strTemplate">template name</param>
        /// <returns>boolean true/false</returns>
        public static bool DeleteTemplate(string strTemplate)
        {
            // Returns true whether or not a matching row was found. It returns false only when an
            // exception occurs, such as an empty template file with no Tables[0].
            DataSet DsTemp = new DataSet();
            bool boolFound = false;
            int intLocation = 0;
            try
            {
                DsTemp = GetTemplates();
                for (int count = 0; count < DsTemp.Tables[0].Rows.Count; count++)
                {
                    // The match is exact and case-sensitive. Only the first row with this name is
                    // removed, so duplicate names need one call each.
                    if (DsTemp.Tables[0].Rows[count]["Template"].ToString() == strTemplate)
                    {
                        boolFound = true;
                        intLocation = count;
                        break;
                    }
                }
                if (boolFound)
                {
                    DsTemp.Tables[0].Rows.RemoveAt(intLocation);
                    // The file is rewritten only when a row was actually removed.
                    DsTemp.WriteXml(System.Windows.Forms.Application.StartupPath
                                        
                                        + @"\Templates.xml");
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region DATABASE OPERATIONS METHODS


        #region SQL METHODS
        /// <summary>
        /// This method is used for establishing the sql server connection
        /// </summary>
        /// <returns></returns>
        public SqlConnection GetSqlConnection()
        {
            // Returns an open connection, or null on any failure. Callers must check for null
            // rather than catch an exception.
            SqlConnection objConnection = null;
            try
            {
                //server : the server name or ip address or tcp/ip address
                //database : database name that needs to be connected
                //uid : database account login name
                //password : password name for the database account
                //sqlstring : Create a sql string using the above mentioned parameters

                string sqlString = "server=" + strserver + ";uid=" + struserid + ";pwd=" + strpassword +
                                               ";DataBase=" + strdatabase;
                objConnection = new SqlConnection(sqlString);
                objConnection.Open();
                return objConnection;

            }
            catch (Exception )
            {
                return null;
            }
        }
        /// <summary>
        /// This method is used for sql select query
        /// </summary>
        /// <returns></returns>
        public DataSet ExecuteSqlQuery()
        {
            // On any failure this returns an empty DataSet with no tables, the same result as an
            // unreachable server.
            SqlConnection SQlConn = null;
            DataSet dsResult = new DataSet();
            try
            {
                SQlConn = GetSqlConnection();

                if (SQlConn != null)
                {
                    SqlCommand ObjCommand = new SqlCommand();
                    ObjCommand.CommandText = strquery;
                    ObjCommand.Connection = SQlConn;
                    SqlDataAdapter objAdapter = new SqlDataAdapter(ObjCommand);
                    objAdapter.Fill(dsResult);
                    SQlConn.Close();
                    return dsResult;
                }
                else
                {
                    return dsResult;
                }
            }
            catch (Exception )
            {
                if (SQlConn != null)
                {
                    if (SQlConn.State == ConnectionState.Open)
                    {
                        SQlConn.Close();
                    }
                }
                return dsResult;
            }
        }
     
        /// <summary>
        /// For OS authentication Sql
        /// </summary>
        /// <returns></returns>
        public DataSet ExecuteOSSqlQuery()
        {
            SqlConnection SQlConn = null;
            DataSet dsResult = new DataSet();
            try
            {
                // Windows authentication: the connection uses the account the process runs under,
                // and UserId and Password are ignored.
                SQlConn = GetOSAuthenSqlConnection();

                if (SQlConn != null)
                {
                    SqlCommand ObjCommand = new SqlCommand();
                    ObjCommand.CommandText = strquery;
                    ObjCommand.Connection = SQlConn;
                    SqlDataAdapter objAdapter = new SqlDataAdapter(ObjCommand);
                    objAdapter.Fill(dsResult);
                    SQlConn.Close();
                    return dsResult;
                }
                else
                {
                    return dsResult;
                }
            }
            catch (Exception)
            {
                if (SQlConn != null)
                {
                    if (SQlConn.State == ConnectionState.Open)
                    {
                        SQlConn.Close();
                    }
                }
                return dsResult;
            }
        }

        /// <summary>
        /// For OS authentication SQL
        /// </summary>
        /// <returns></returns>
        public SqlConnection GetOSAuthenSqlConnection()
        {
            try
            {
                //server : the server name or ip address or tcp/ip address
                //database : database name that needs to be connected
                //sqlstring : Create a sql string using the above mentioned parameters
                string sqlString = "server=" + strserver + ";Integrated Security=SSPI;Persist Security Info=False" +
                                               ";DataBase=" + strdatabase;
                SqlConnection objConnection = new SqlConnection(sqlString);
                objConnection.Open();
                return objConnection;

            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// This method is used for sql update query
        /// </summary>
        /// <returns></returns>
        public int ExecuteUpdateSqlQuery()
        {
            SqlConnection SQlConn = null;
            // A result of 0 can mean that no rows matched or that the command failed. The two
            // cases cannot be told apart here.
            int intResult = 0;
            try
            {
                SqlCommand ObjCommand = new SqlCommand();
                SQlConn = GetSqlConnection();
                if (SQlConn != null)
                {
                    ObjCommand.CommandText = strupdatequery;
                    ObjCommand.Connection = SQlConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    SQlConn.Close();
                    return intResult;
                }
                else
                {
                    SQlConn.Close();
                    return intResult;
                }
            }
            catch (Exception )
            {
                if (SQlConn != null)
                {
                    if (SQlConn.State == ConnectionState.Open)
                    {
                        SQlConn.Close();
                    }
                }
                return intResult;
            }
        }
        /// <summary>
        /// For Operating system authentication
        /// </summary>
        /// <returns></returns>
        public int ExecuteOSUpdateSqlQuery()
        {
            SqlConnection SQlConn = null;
            int intResult = 0;
            try
            {
                SqlCommand ObjCommand = new SqlCommand();
                SQlConn = GetOSAuthenSqlConnection();
                if (SQlConn != null)
                {
                    ObjCommand.CommandText = strupdatequery;
                    ObjCommand.Connection = SQlConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    SQlConn.Close();
                    return intResult;
                }
                else
                {
                    SQlConn.Close();
                    return intResult;
                }
            }
            catch (Exception)
            {
                if (SQlConn != null)
                {
                    if (SQlConn.State == ConnectionState.Open)
                    {
                        SQlConn.Close();
                    }
                }
                return intResult;
            }
        }
        /// <summary>
        /// This method is used for updateing the status to complete or not
        /// </summary>
        /// <returns></returns>
        public int ExecuteUpdateStatusSqlQuery()
        {
            // Unlike the update and picked-up variants, the status variants rethrow the exception
            // after closing the connection. Callers see the failure instead of a 0.
            SqlConnection SQlConn = null;
            int intResult = 0;
            try
            {
                SqlCommand ObjCommand = new SqlCommand();
                SQlConn = GetSqlConnection();
                if (SQlConn != null)
                {
                    ObjCommand.CommandText = strstatusexecutequery;
                    ObjCommand.Connection = SQlConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    SQlConn.Close();
                    return intResult;
                }
                else
                {
                    SQlConn.Close();
                    return intResult;
                }
            }
            catch (Exception ex)
            {
                if (SQlConn != null)
                {
                    if (SQlConn.State == ConnectionState.Open)
                    {
                        SQlConn.Close();
                    }
                }
                // throw (ex) resets the stack trace to this line.
                throw (ex);
            }
        }
        /// <summary>
        /// This method is used for updateing the status to complete or not
        /// </summary>
        /// <returns></returns>
        public int ExecutePickedUpSqlQuery()
        {
            // Returns the row count of PickedUpQuery, or 0 on any failure, because exceptions are
            // swallowed.
            SqlConnection SQlConn = null;
            int intResult = 0;
            try
            {
                SqlCommand ObjCommand = new SqlCommand();
                SQlConn = GetSqlConnection();
                if (SQlConn != null)
                {
                    ObjCommand.CommandText = strpickedupquery;
                    ObjCommand.Connection = SQlConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    SQlConn.Close();
                    return intResult;
                }
                else
                {
                    SQlConn.Close();
                    return intResult;
                }
            }
            catch (Exception)
            {
                if (SQlConn != null)
                {
                    if (SQlConn.State == ConnectionState.Open)
                    {
                        SQlConn.Close();
                    }
                }
                return intResult;
            }
        }
        /// <summary>
        /// For operating system authentication
        /// </summary>
        /// <returns></returns>
        public int ExecuteOSUpdateStatusSqlQuery()
        {
            SqlConnection SQlConn = null;
            int intResult = 0;
            try
            {
                SqlCommand ObjCommand = new SqlCommand();
                SQlConn = GetOSAuthenSqlConnection();
                if (SQlConn != null)
                {
                    ObjCommand.CommandText = strstatusexecutequery;
                    ObjCommand.Connection = SQlConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    SQlConn.Close();
                    return intResult;
                }
                else
                {
                    SQlConn.Close();
                    return intResult;
                }
            }
            catch (Exception ex)
            {
                if (SQlConn != null)
                {
                    if (SQlConn.State == ConnectionState.Open)
                    {
                        SQlConn.Close();
                    }
                }
                throw (ex);
            }
        }
        /// <summary>
        /// For operating system authentication
        /// </summary>
        /// <returns></returns>
        public int ExecuteOSPickedUpSqlQuery()
        {
            SqlConnection SQlConn = null;
            int intResult = 0;
            try
            {
                SqlCommand ObjCommand = new SqlCommand();
                SQlConn = GetOSAuthenSqlConnection();
                if (SQlConn != null)
                {
                    ObjCommand.CommandText = strpickedupquery;
                    ObjCommand.Connection = SQlConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    SQlConn.Close();
                    return intResult;
                }
                else
                {
                    SQlConn.Close();
                    return intResult;
                }
            }
            catch (Exception)
            {
                if (SQlConn != null)
                {
                    if (SQlConn.State == ConnectionState.Open)
                    {
                        SQlConn.Close();
                    }
                }
                return intResult;
            }
        }
        #endregion

        #region ORACLE METHODS
        /// <summary>
        /// This method is used for establishing the oracle server connection
        /// </summary>
        /// <returns></returns>
        public OleDbConnection GetOracleconnection()
        {
            OleDbConnection objConnection = null;
            try
            {
                //server : the server name or ip address or tcp/ip address
                //uid : database account login name
                //password : password name for the database account
                //sqlstring : Create a sql string using the above mentioned parameters
                string OracleString = @"Provider=MSDAORA.1;Data Source=" + strserver +
                                 ";User Id=" + struserid + ";Password=" + strpassword + ";";
                objConnection = new OleDbConnection(OracleString);
                objConnection.Open();
                return objConnection;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// This method is used to access oracle based database select query
        /// </summary>
        /// <returns></returns>
        public DataSet ExecuteOracleQuery()
        {
            // On failure this returns a fresh empty DataSet. The finally block closes the
            // connection on both the success and the failure path.
            DataSet OracleDs = null;
            OleDbDataAdapter objOracleAdapter = null;
            OleDbConnection OracleConn = null;
            try
            {
                OleDbCommand ObjCommand = new OleDbCommand();
                OracleConn = GetOracleconnection();
                OracleDs = new DataSet();
                ObjCommand.CommandText = strquery;
                ObjCommand.Connection = OracleConn;
                objOracleAdapter = new OleDbDataAdapter(ObjCommand);
                objOracleAdapter.Fill(OracleDs);
                return OracleDs;
            }
            catch (Exception )
            {
                return new DataSet();
            }
            finally
            {
                if (OracleConn != null)
                {
                    if (OracleConn.State == ConnectionState.Open)
                    {
                        OracleConn.Close();
                    }
                }
            }
        }
        /// <summary>
        /// This method is used to access an oracle database linke with updatequery
        /// </summary>
        /// <returns></returns>
        public int ExecuteUpdateOracleQuery()
        {
            OleDbConnection OracleConn = null;
            OleDbCommand ObjCommand = new OleDbCommand();
            int intResult = 0;
            try
            {
                OracleConn = GetOracleconnection();
                if (OracleConn != null)
                {
                    ObjCommand.CommandText = strupdatequery;
                    ObjCommand.Connection = OracleConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    OracleConn.Close();

                    return intResult;
                }
                else
                {
                    OracleConn.Close();
                    return intResult;
                }
            }
            catch (Exception)
            {
                if (OracleConn != null)
                {
                    if (OracleConn.State == ConnectionState.Open)
                    {
                        OracleConn.Close();
                    }
                }
                return intResult;
            }
        }
        /// <summary>
        /// This method is used to for updating the status if the record is updated or not
        /// </summary>
        /// <returns></returns>
        public int ExecuteUpdateStatusOracleQuery()
        {
            OleDbConnection OracleConn = null;
            int intResult = 0;
            try
            {
                OleDbCommand ObjCommand = new OleDbCommand();
                OracleConn = GetOracleconnection();
                if (OracleConn != null)
                {
                    ObjCommand.CommandText = strstatusexecutequery;
                    ObjCommand.Connection = OracleConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    OracleConn.Close();

                    return intResult;
                }
                else
                {
                    OracleConn.Close();
                    return intResult;
                }
            }
            catch (Exception ex)
            {
                if (OracleConn != null)
                {
                    if (OracleConn.State == ConnectionState.Open)
                    {
                        OracleConn.Close();
                    }
                }
                // Status failures are rethrown, as in the SQL status methods.
                throw (ex);
            }
        }
        /// <summary>
        /// This method is used to for updating the status if the record is updated or not
        /// </summary>
        /// <returns></returns>
        public int ExecutePickedUpOracleQuery()
        {
            OleDbConnection OracleConn = null;
            int intResult = 0;
            try
            {
                OracleConn = GetOracleconnection();
                OleDbCommand ObjCommand = new OleDbCommand();
                if (OracleConn != null)
                {
                    ObjCommand.CommandText = strpickedupquery;
                    ObjCommand.Connection = OracleConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    OracleConn.Close();

                    return intResult;
                }
                else
                {
                    OracleConn.Close();
                    return intResult;
                }
            }
            catch (Exception)
            {
                if (OracleConn != null)
                {
                    if (OracleConn.State == ConnectionState.Open)
                    {
                        OracleConn.Close();
                    }
                }
                return intResult;
            }
        }
        #endregion

        #region ACCESS METHODS
        /// <summary>
        /// this method is used for getting the connection for  Microsoft Access Database
        /// </summary>
        /// <returns></returns>
        public OleDbConnection GetAccessConnection()
        {
            OleDbConnection AccessConn = null;
            try
            {
                string AccessString = "";

                // The provider is chosen by file extension. A name ending in ".mdb" uses Jet 4.0,
                // and anything else, such as ".accdb", uses ACE 12.0. EndsWith is case-sensitive,
                // so ".MDB" also goes to ACE.
                if (strdatabase.EndsWith(".mdb") == true)
                {
                    AccessString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strdatabase +
                                               ";Jet OLEDB:Database Password=" + strpassword +
                                               ";Persist Security Info='False';";
                    AccessConn = new OleDbConnection(AccessString);
                }
                else
                {
                    AccessString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strdatabase +
                                                 ";Jet OLEDB:Database Password=" + strpassword +
                                                 ";Persist Security Info='False';";
                    AccessConn = new OleDbConnection(AccessString);
                }
                AccessConn.Open();
                return AccessConn;
            }
            catch (Exception )
            {
                return null;
            }
        }
        /// <summary>
        /// This method is used to get a filled DataSet when the select query is being executed on the given access database
        /// </summary>
        /// <returns></returns>
        public DataSet ExecuteAccessQuery()
        {
            // Returns an empty DataSet when the query or the connection fails.
            OleDbConnection AccessConn = null;
            DataSet AccessDs = null;
            OleDbDataAdapter objAccessAdapter = null;
            try
            {
                AccessDs = new DataSet();
                AccessConn = GetAccessConnection();
                OleDbCommand ObjCommand = new OleDbCommand();
                ObjCommand.CommandText = strquery;
                ObjCommand.Connection = AccessConn;
                objAccessAdapter = new OleDbDataAdapter(ObjCommand);
                objAccessAdapter.Fill(AccessDs);
                AccessConn.Close();
                return AccessDs;
            }
            catch (Exception)
            {
                if (AccessConn != null)
                {
                    if (AccessConn.State == ConnectionState.Open)
                    {
                        AccessConn.Close();
                    }
                }
                return AccessDs;
            }
        }
        /// <summary>
        /// This method is used to execute the update query for the access
        /// </summary>
        /// <returns></returns>
        public int ExecuteUpdateAccessQuery()
        {
            OleDbConnection AccessConn = null;
            int intResult = 0;
            try
            {
                OleDbCommand ObjCommand = new OleDbCommand();
                AccessConn = GetAccessConnection();
                if (AccessConn != null)
                {
                    ObjCommand.CommandText = strupdatequery;
                    ObjCommand.Connection = AccessConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    AccessConn.Close();

                    return intResult;
                }
                else
                {
                    AccessConn.Close();

                    return intResult;
                }
            }
            catch (Exception)
            {
                if (AccessConn != null)
                {
                    if (AccessConn.State == ConnectionState.Open)
                    {
                        AccessConn.Close();
                    }
                }
                return intResult;
            }
        }
        /// <summary>
        /// This method is used for updateing the status to complete or not
        /// </summary>
        /// <returns></returns>
        public int ExecuteUpdateStatusAccessQuery()
        {
            OleDbConnection AccessConn = null;
            int intResult = 0;
            try
            {
                OleDbCommand ObjCommand = new OleDbCommand();
                AccessConn = GetAccessConnection();
                if (AccessConn != null)
                {
                    ObjCommand.CommandText = strstatusexecutequery;
                    ObjCommand.Connection = AccessConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    AccessConn.Close();
                    return intResult;
                }
                else
                {
                    AccessConn.Close();
                    return intResult;
                }
            }
            catch (Exception ex)
            {
                if (AccessConn != null)
                {
                    if (AccessConn.State == ConnectionState.Open)
                    {
                        AccessConn.Close();
                    }
                }
                throw (ex);
            }
        }
        /// <summary>
        /// This method is used for updateing the status to complete or not
        /// </summary>
        /// <returns></returns>
        public int ExecutePickedUpAccessQuery()
        {
            OleDbConnection AccessConn = null;
            int intResult = 0;
            try
            {
                OleDbCommand ObjCommand = new OleDbCommand();
                AccessConn = GetAccessConnection();
                if (AccessConn != null)
                {
                    ObjCommand.CommandText = strpickedupquery;
                    ObjCommand.Connection = AccessConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    AccessConn.Close();
                    return intResult;
                }
                else
                {
                    AccessConn.Close();
                    return intResult;
                }
            }
            catch (Exception)
            {
                if (AccessConn != null)
                {
                    if (AccessConn.State == ConnectionState.Open)
                    {
                        AccessConn.Close();
                    }
                }
                return intResult;
            }
        }
        #endregion

        #region EXCEL METHODS


        /// <summary>
        /// this method is used to fetch the connection for the excel document 
        /// that we are using for retreiving the data
        /// </summary>
        /// <returns></returns>
        public OleDbConnection GetExcelConnection()
        {
            OleDbConnection EXCONN = null;
            try
            {
                // A name ending in ".xls" uses Jet with Excel 8.0, and any other name, such as
                // ".xlsx", uses ACE with Excel 12.0. The check is case-sensitive.
                if (strdatabase.EndsWith(".xls") == true)
                {
                    EXCONN = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strdatabase +      
                        ";Extended Properties=Excel 8.0;Mode=Share Exclusive");
                }
                else
                {
                    EXCONN = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strdatabase +
                        ";Extended Properties=Excel 12.0;Mode=Share Exclusive");
                }
                EXCONN.Open();

                return EXCONN;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// this method is used to fetch the data from the excel sheet 
        /// that we are using for retreiving the data
        /// </summary>
        /// <returns></returns>
        public DataSet ExecuteExcelQuery()
        {
            // Unlike the other select methods, this one returns null on failure, not an empty
            // DataSet. Callers must null-check the result.
            OleDbConnection ExcelConn = null;
                DataSet ExcelDs = null;
                OleDbDataAdapter objExcelAdapter = null;
            try
            {
                ExcelDs = new DataSet();
                ExcelConn = GetExcelConnection();
                OleDbCommand ObjCommand = new OleDbCommand();
                ObjCommand.CommandText = strquery;
                ObjCommand.Connection = ExcelConn;
                objExcelAdapter = new OleDbDataAdapter(ObjCommand);
                objExcelAdapter.Fill(ExcelDs);
                return ExcelDs;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                // The connection is closed here for both outcomes, because the try block returns
                // before any explicit Close.
                if (ExcelConn != null)
                {
                    if (ExcelConn.State == ConnectionState.Open)
                    {
                        ExcelConn.Close();
                    }
                }
            }
        }
        /// <summary>
        /// this method is used to update the excel sheet 
        /// that we are using for retreiving the data
        /// </summary>
        /// <returns></returns>
        public int ExecuteUpdateExcelQuery()
        {
            OleDbConnection ExcelConn = null;
            int intResult = 0;
            try
            {
                ExcelConn = GetExcelConnection();
                OleDbCommand ObjCommand = new OleDbCommand();
                if (ExcelConn != null)
                {
                    ObjCommand.CommandText = strupdatequery;
                    ObjCommand.Connection = ExcelConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    ExcelConn.Close();
                    return intResult;
                }
                else
                {
                    ExcelConn.Close();
                    return intResult;
                }
            }
            catch (Exception)
            {
                if (ExcelConn != null)
                {
                    if (ExcelConn.State == ConnectionState.Open)
                    {
                        ExcelConn.Close();
                    }
                }
                return intResult;
            }
        }
        /// <summary>
        /// this method is used to update the excel sheet using the update status query
        /// </summary>
        /// <returns></returns>
        public int ExecuteUpdateStatusExcelQuery()
        {
            OleDbConnection ExcelConn = null;
            int intResult = 0;
            try
            {
                OleDbCommand ObjCommand = new OleDbCommand();
                ExcelConn = GetExcelConnection();
                if (ExcelConn != null)
                {
                    ObjCommand.CommandText = strstatusexecutequery;
                    ObjCommand.Connection = ExcelConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    ExcelConn.Close();
                    return intResult;
                }
                else
                {
                    ExcelConn.Close();
                    return intResult;
                }
            }
            catch (Exception ex)
            {
                if (ExcelConn != null)
                {
                    if (ExcelConn.State == ConnectionState.Open)
                    {
                        ExcelConn.Close();
                    }
                }
                // Status failures are rethrown to the caller.
                throw (ex);
            }
        }
        /// <summary>
        /// this method is used for updateing the status to complete or not for the excel query
        /// </summary>
        /// <returns></returns>
        public int ExecutePickedUpExcelQuery()
        {
            OleDbConnection ExcelConn = null;
            int intResult = 0;
            try
            {
                OleDbCommand ObjCommand = new OleDbCommand();
                ExcelConn = GetExcelConnection();
                if (ExcelConn != null)
                {
                    ObjCommand.CommandText = strpickedupquery;
                    ObjCommand.Connection = ExcelConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    ExcelConn.Close();
                    return intResult;
                }
                else
                {
                    ExcelConn.Close();
                    return intResult;
                }
            }
            catch (Exception)
            {
                if (ExcelConn != null)
                {
                    if (ExcelConn.State == ConnectionState.Open)
                    {
                        ExcelConn.Close();
                    }
                }
                return intResult;
            }
        }

        #endregion

        #region ODBC METHODS
        /// <summary>
        /// This method is for updating the odbc source
        /// </summary>
        /// <returns></returns>
        public int ExecuteUpdateODBCQuery()
        {
            OdbcConnection ODBCConn = new OdbcConnection();
            int intResult = 0;
            try
            {
                // Server holds the ODBC DSN name, and the DataBase setting is not used for ODBC.
                ODBCConn = new OdbcConnection ("DSN=" + Server + ";uid=" + UserId + ";pwd=" + Password);
                ODBCConn.Open();
                OdbcCommand ObjCommand = new OdbcCommand();
                ObjCommand.CommandText = strupdatequery;
                ObjCommand.Connection = ODBCConn;
                intResult = ObjCommand.ExecuteNonQuery();
                ODBCConn.Close();
                return intResult;
            }
            catch (Exception)
            {
                // ODBCConn is never null here, because it is initialized before the try block.
                // Only its state needs checking.
                if (ODBCConn.State == ConnectionState.Open)
                {
                    ODBCConn.Close();
                }
                return intResult;
            }
        }
        /// <summary>
        /// this method is used to update the odbc driver database source using the update status query
        /// </summary>
        /// <returns></returns>
        public int ExecuteUpdateStatusODBCQuery()
        {
            OdbcConnection ODBCConn = new OdbcConnection();
            int intResult = 0;
            try
            {
                ODBCConn = new OdbcConnection("DSN=" + Server + ";uid=" + UserId + ";pwd=" + Password);
                ODBCConn.Open();
                OdbcCommand ObjCommand = new OdbcCommand();
                ObjCommand.CommandText = strstatusexecutequery;
                ObjCommand.Connection = ODBCConn;
                intResult = ObjCommand.ExecuteNonQuery();
                ODBCConn.Close();
                return intResult;
            }
            catch (Exception ex)
            {
                if (ODBCConn.State == ConnectionState.Open)
                {
                    ODBCConn.Close();
                }
                // Status failures are rethrown to the caller.
                throw (ex);
            }
        }
        /// <summary>
        /// this method is used for getting the odbc connection
        /// </summary>
        /// <returns></returns>
        public OdbcConnection GetODBCConnection()
        {
            OdbcConnection ODBCConn = new OdbcConnection();
            try
            {
                // Returns an open connection to the DSN named by Server, or null on any failure.
                ODBCConn = new OdbcConnection("DSN=" + Server + ";uid=" + UserId + ";pwd=" + Password);
                ODBCConn.Open();
                return ODBCConn;
            }
            catch (Exception)
            {
                ODBCConn = null;
                return null;
            }
        }
        /// <summary>
        /// This method is for updating the odbc source
        /// </summary>
        /// <returns></returns>
        public int ExecutePickedUpODBCQuery()
        {
            OdbcConnection ODBCConn = new OdbcConnection();
            int intResult = 0;
            try
            {
                ODBCConn = new OdbcConnection("DSN=" + Server + ";uid=" + UserId + ";pwd=" + Password);
                ODBCConn.Open();
                OdbcCommand ObjCommand = new OdbcCommand();
                ObjCommand.CommandText = strpickedupquery;
                ObjCommand.Connection = ODBCConn;
                intResult = ObjCommand.ExecuteNonQuery();
                ODBCConn.Close();
                return intResult;
            }
            catch (Exception)
            {
                if (ODBCConn.State == ConnectionState.Open)
                {
                    ODBCConn.Close();
                }
                return intResult;
            }
        }
        /// <summary>
        /// this method is used for odbc connectio
        /// </summary>
        /// <returns></returns>
        public DataSet ExecuteODBCQuery()
        {


          // Returns an empty DataSet if the DSN cannot be opened or the query fails.
          OdbcConnection ODBCConn = new OdbcConnection();
          DataSet QueryDs = new DataSet();
            try
            {
                    ODBCConn = new OdbcConnection("DSN=" + Server + ";uid=" + UserId + ";pwd=" + Password);
                    ODBCConn.Open();
                    QueryDs = new DataSet();
                    OdbcCommand ObjCommand = new OdbcCommand();
                    ObjCommand.CommandText = strquery;
                    ObjCommand.Connection = ODBCConn;
                    OdbcDataAdapter objODBCAdapter = new OdbcDataAdapter(ObjCommand);
                    objODBCAdapter.Fill(QueryDs);
                    ODBCConn.Close();
                    return QueryDs;
            }
            catch (Exception)
            {
                if (ODBCConn.State == ConnectionState.Open)
                {
                    ODBCConn.Close();
                }
                return QueryDs;
            }
        }
        #endregion

        #region UIMethods
        /// <summary>
        /// This method is used for setting xml data from the dataset to the
        /// listview
        /// </summary>
        /// <param name="DsData"></param>
        private void AddListViewItems(DataSet DsData)
        {
            try
            {
                if (frmMain.lvDeviceInfo.Items.Count != 0)
                {
                    frmMain.lvDeviceInfo.Items.Clear();
                }
                // intRow is the index of the last row, so it is -1 for an empty table. The array
                // then has 0 slots and nothing is added.
                int intRow = DsData.Tables[0].Rows.Count-1;
                int intColumn = DsData.Tables[0].Columns.Count;
                DataTable TempTable = DsData.Tables[0];
                DataRow TempRow;
                System.Windows.Forms.ListViewItem[] BatchItem =
                     new System.Windows.Forms.ListViewItem[intRow+1];
                // RowItems is reused for every row. SubItems.AddRange copies the strings, so
                // overwriting the array for the next row leaves earlier items unchanged.
                string[] RowItems = new string[intColumn];
                int intIdx = 0;
                // The loop runs from the last row to the first, but each item goes to its own
                // index, so the list shows rows in table order. For example, 3 rows give items
                // "0", "1" and "2", in that order.
                for (int count = intRow; count >=0; count--)
                {
                    // The item text is the row's zero-based index, and the table columns follow as
                    // subitems in column order.
                    BatchItem[count] = new System.Windows.Forms.ListViewItem(count.ToString());
                    TempRow = TempTable.Rows[count];
                    for (intIdx = 0; intIdx < intColumn; intIdx++)
                    {
                        RowItems[intIdx] = TempRow[TempTable.Columns[intIdx].ColumnName].ToString();
                    }
                    BatchItem[count].SubItems.AddRange(RowItems);
                }
                // All items are added in one call rather than one by one.
                frmMain.lvDeviceInfo.Items.AddRange(BatchItem);
            }
            catch (Exception )
            {
            }
        }
        /// <summary>
        /// This method is used for passing the xml data read from the
        /// xml file to the listview
        /// </summary>
        /// <param name="DsTemplateData"></param>
        public void ShowTemplates(DataSet DsTemplateData)
        {
            try
            {
                // An empty first table clears the list. A DataSet with no tables throws, and the
                // exception is swallowed, leaving the list unchanged.
                if (DsTemplateData.Tables[0].Rows .Count > 0)
                {
                    AddListViewItems(DsTemplateData);
                }
                else
                {
                    frmMain.lvDeviceInfo.Items.Clear();
                }
            }
            catch (Exception )
            {
            }
        }
        #endregion

        #endregion

        #region WAP METHODS

        /// <summary>
        /// This method is used for updateing the status to complete or not
        /// </summary>
        /// <returns></returns>
        public int ExecutePickedUpODBCQuery(string strQuery, OdbcConnection oConn, OdbcCommand ObjCommand)
        {
            
            int intResult = 0;
            try
            {
               
                // CommandText is overwritten on the passed command, so a command shared between
                // calls keeps only the last query.
                ObjCommand.CommandText = strQuery;
                ObjCommand.Connection = oConn;
                intResult = ObjCommand.ExecuteNonQuery();
                return intResult;
                
            }
            catch (Exception)
            {
                
                // Failures return 0 and the connection is left as the caller gave it.
                return intResult;
            }
        }
        /// <summary>
        /// This method is used for updateing the status to complete or not for the excel query
        /// </summary>
        /// <returns></returns>
        public int ExecutePickedUpExcelQuery(string strQuery, OleDbConnection ExcelConn, OleDbCommand ObjCommand)
        {
            
            int intResult = 0;
            try
            {
                
                if (ExcelConn != null)
                {
                    ObjCommand.CommandText = strQuery;
                    ObjCommand.Connection = ExcelConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    return intResult;
                }
                else
                {
                    
                    return intResult;
                }
            }
            catch (Exception)
            {
                
                return intResult;
            }
        }
        /// <summary>
        /// this method is used for updateing the status to complete or not for the access query
        /// </summary>
        /// <returns></returns>
        public int ExecutePickedUpAccessQuery(string strQuery, OleDbConnection AccessConn, OleDbCommand ObjCommand)
        {
            
            int intResult = 0;
            try
            {
                
                if (AccessConn != null)
                {
                    ObjCommand.CommandText = strQuery;
                    ObjCommand.Connection = AccessConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    return intResult;
                }
                else
                {
                    
                    return intResult;
                }
            }
            catch (Exception)
            {
               
                return intResult;
            }
        }
        /// <summary>
        /// this method is used for updateing the status to complete or not
        /// </summary>
        /// <returns></returns>
        public int ExecutePickedUpOracleQuery(string strQuery, OleDbConnection OracleConn, OleDbCommand ObjCommand)
        {
            
            int intResult = 0;
            try
            {
                if (OracleConn != null)
                {
                    ObjCommand.CommandText = strQuery;
                    ObjCommand.Connection = OracleConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                   
                    return intResult;
                }
                else
                {
                    
                    return intResult;
                }
            }
            catch (Exception)
            {
                
                return intResult;
            }
        }
        /// <summary>
        /// This method is used for updateing the status to complete or not
        /// </summary>
        /// <returns></returns>
        public int ExecutePickedUpSqlQuery(string strQuery, SqlConnection SqlConn,
                                            SqlCommand ObjCommand)
        {
            
            int intResult = 0;
            try
            {
                if (SqlConn != null)
                {
                    ObjCommand.CommandText = strQuery;
                    ObjCommand.Connection = SqlConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    return intResult;
                }
                else
                {
                    return intResult;
                }
            }
            catch (Exception)
            {
                
                return intResult;
            }
        }
        /// <summary>
        /// This method is used for updateing the status to complete or not
        /// </summary>
        /// <returns></returns>
        public int ExecuteOSPickedUpSqlQuery(string strQuery, SqlConnection SqlConn,
                                            SqlCommand ObjCommand)
        {
            int intResult = 0;
            try
            {
                if (SqlConn != null)
                {
                    ObjCommand.CommandText = strQuery;
                    ObjCommand.Connection = SqlConn;
                    intResult = ObjCommand.ExecuteNonQuery();
                    return intResult;
                }
                else
                {
                    return intResult;
                }
            }
            catch (Exception )
            {
                return intResult;
            }
        }
        #endregion
        #endregion

        #region PRIVATEMEMBERS
        private string strdatasource;
        private string strserver;
        private string strdatabase;
        private string struserid;
        private string strpassword;
        private string strtemplate;
        private string strquery;
        private string strphonefield;
        private string strlastnamefield;
        private string strfirstnamefield;
        private string strmessage;
        private string strupdatequery;
        private string strpickedupquery;
        private bool boolsmsstatus;
        private string strstatusquery;
        private string strstatusexecutequery;
        private string strkeyword;
        private string strAuthentication;
        private string strbitmappath;
        /// <summary>
        /// frmMain is set only by the DmMainFrame constructor and is needed by the list view
        /// methods.
        /// </summary>
        DmMainFrame frmMain;
        #endregion

    }
}
