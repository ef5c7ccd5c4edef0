/*
 * Opens connections to SQL Server, ODBC data sources, Oracle, Access files and Excel workbooks
 * from a server, user id, password and database or file path that the constructors store, and
 * reads the first row of a query through them. The bool-returning Get...Connection methods open a
 * connection into a private field and report only success or failure. The Get...connection methods
 * return a newly opened connection, which the caller then passes to the matching Execute...Query
 * method. Each Execute method limits the query to at most one row, fills a DataSet table named
 * "Temp" and returns null on any exception.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace TemplatWizard
{
    #region class DBConnection
    public class DBConnection
    {

        #region Variable
        /// <summary>
        /// Set by the bool-returning Get...Connection methods; the methods that return a connection
        /// declare locals with the same names, which shadow these fields, so those calls leave the
        /// fields untouched.
        /// </summary>
        private SqlConnection SqlCon;
        private OleDbConnection AccessCon;
        private OleDbConnection ExcelCon;
        private OleDbConnection OracleCon;
        private System.Data.Odbc.OdbcConnection ODBCCOn;
        /// <summary>
        /// Constructors that skip a value leave it empty, so each constructor suits only the
        /// methods that read the values it sets.
        /// </summary>
        private string strServer = "";
        private string strUid = "";
        private string strPwd = "";
        private string strDataBase = "";
        #endregion

      
        #region "CONSTRUCTORS"
        public DBConnection() 
        { 
        } 
        
        /// <summary> 
        ///     Server, username, password and database 
        /// </summary> 
        /// <param name="strserver"></param> 
        /// <param name="struid"></param> 
        /// <param name="strpwd"></param> 
        /// <param name="strdatabase"></param> 
        public DBConnection(string strserver, string struid, string strpwd, string strdatabase)
        {
            strServer = strserver;
            // The user id and password lose single quotes, have double quotes turned into spaces,
            // then are trimmed; for example ` o'brien"x ` becomes `obrien x`. A null argument
            // throws here, because Replace is called on it.
            strUid = struid.Replace("'", "").Replace("\"", " ").Trim();
            strPwd = strpwd.Replace("'", "").Replace("\"", " ").Trim();
            strDataBase= strdatabase;

        } 
        
        /// <summary> 
        /// UserName, Password, DataBase 
        /// </summary> 
        /// <param name="struid"></param> 
        /// <param name="strpassword"></param> 
        /// <param name="strdatabase"></param> 
        public DBConnection(string struid, string strpassword, string strdatabase)
        {
            // strServer stays empty, so this form fits the Access methods, which read only the
            // database path and password.
            strDataBase = strdatabase;
            strUid = struid.Replace("'", "").Replace("\"", " ").Trim();
            strPwd = strpassword.Replace("'", "").Replace("\"", " ").Trim();
        }

        /// <summary>
        /// Only the database or file path is set, which is all the Excel methods read.
        /// </summary>
        public DBConnection(string strdatabase)
        {
            strDataBase = strdatabase;
        } 
        #endregion

        #region "Function TO GET CONNECTION WITH DATABASE "
        /// <summary> 
        ///         Get ODBC Connection By Server Name, User Name And Password
        /// </summary> 
        /// <returns></returns> 
        public bool GetODBCConnection()
        {
            try
            {
                // strServer is used as the DSN name and strDataBase is not used.
                ODBCCOn = new System.Data.Odbc.OdbcConnection("DSN=" + strServer + ";uid=" + strUid + ";pwd=" + strPwd + ";");      
                ODBCCOn.Open();
                return true;

            }

            catch (Exception)
            {
                // Any exception, from building the connection or from Open, ends up here as false.
                return false;
            }
        }


        /// <summary> 
        ///         Get Sql Connection By Server Name, User Name, Password And DataBase
        /// </summary> 
        /// <returns></returns> 
        public bool GetSqlConnection()
        {   
            try
            {
                // SQL Server login authentication: strUid and strPwd go into uid and pwd, with the
                // database given by strDataBase.
                SqlCon = new SqlConnection("server=" + strServer + ";uid=" + strUid + ";pwd=" + strPwd + ";DataBase=" + strDataBase);                
                SqlCon.Open();
                return true;

            }
            
            catch (Exception)
            {   
                return false;
            }
        } 
        
        /// <summary> 
        ///         Get Sql Connection By Server Name And Database 
        /// </summary> 
        /// <returns></returns> 
        public bool GetOSAuthenSqlConnection()
        {
            try
            {
                // Integrated Security=SSPI logs on with the current Windows account, so strUid and
                // strPwd are ignored.
                SqlCon = new SqlConnection("server=" + strServer + ";Integrated Security=SSPI;Persist Security Info=False;DataBase=" + strDataBase);                
                SqlCon.Open();                
                return true;

            }
            
            catch (Exception)
            {
                return false;
            }
        } 

        /// <summary> 
        ///         Get Oracle Connection By Server Name, User Name, Password 
        /// </summary> 
        /// <returns></returns> 
        public bool GetOracleConnection()
        {
            try
            {
                // Uses the MSDAORA.1 OLE DB provider with strServer as the Data Source;
                // strDataBase is not used.
                OracleCon = new OleDbConnection("Provider=MSDAORA.1;Data Source=" + strServer + ";User Id=" + strUid + ";Password=" + strPwd + ";");                
                OracleCon.Open();              
                return true;

            }

            catch (Exception)
            {
                return false;
            }
        }

         /// <summary> 
        ///         Get Access Connection By DataBase and Password 
        /// </summary> 
        /// <returns></returns> 
        public bool GetAccessConnection()
        {
            try
            {
                // UcSelectTables.FileOption picks the provider: false gives Jet 4.0 and true gives
                // ACE 12.0. Both use the same Jet OLEDB:Database Password keyword with strPwd.
                if (UcSelectTables.FileOption == false)
                {
                    AccessCon = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDataBase + 
                                                    ";Jet OLEDB:Database Password=" + strPwd + ";Persist Security Info='False'"); 
                                                    
                } 
                else
                {
                    AccessCon = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strDataBase +
                                                ";Jet OLEDB:Database Password=" + strPwd + ";Persist Security Info='False'");
                }

                AccessCon.Open();                  
                return true;

            }

            catch (Exception)
            {
                return false;
            }
        }


        /// <summary> 
        ///         Get Excel Connection By DataBase 
        /// </summary> 
        /// <returns></returns> 
        public bool GetExcelConnection()
        {

            try
            {
                // Same provider choice as for Access, paired with Excel 8.0 or Excel 12.0 extended
                // properties.
                if (UcSelectTables.FileOption == false)
                    ExcelCon = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDataBase + ";Extended Properties=Excel 8.0");
                else
                    ExcelCon = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strDataBase + ";Extended Properties=Excel 12.0");
                ExcelCon.Open();   
                // The workbook is opened and closed straight away, so this call only checks that
                // it can be opened; ExcelCon is left closed.
                ExcelCon.Close();           
                return true;


            }

            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region "Functions to Get Connection"

        #region "Function to Get ODBC Source Name and Execute query "
        
        /// <summary>
        /// Unlike GetODBCConnection, this returns the connection itself, and the caller then owns
        /// it and passes it to ExecuteODBCQuery.
        /// </summary>
        public System.Data.Odbc.OdbcConnection GetODBCconnection()
        {
            System.Data.Odbc.OdbcConnection ODBCCon = null;
            try
            {

                ODBCCon = new System.Data.Odbc.OdbcConnection("DSN=" + strServer + ";uid=" + strUid + ";pwd=" + strPwd + ";");      
                ODBCCon.Open();
                return ODBCCon;


            }
            
            catch (Exception)
            {  
                // If the constructor threw, ODBCCon is still null; if Open threw, the returned
                // object exists but is not open.
                return ODBCCon;
            }

            
        }

        public DataSet ExecuteODBCQuery(string strQuery, System.Data.Odbc.OdbcConnection ODBCCon)
        {
            DataSet MyDataSet = null;
            System.Data.Odbc.OdbcDataAdapter MyDataAdapter;
            System.Data.Odbc.OdbcCommand MyCommand = new System.Data.Odbc.OdbcCommand();
            try
            {
                MyDataSet = new DataSet();
                // The ODBC query text is passed unchanged, so no row limit is added to the query
                // itself.
                MyCommand.CommandText = strQuery;
                MyCommand.Connection = ODBCCon;
                MyDataAdapter = new System.Data.Odbc.OdbcDataAdapter(MyCommand);
                // Fill with startRecord 0 and maxRecords 1 loads only the first row into a table
                // named "Temp".
                MyDataAdapter.Fill(MyDataSet, 0, 1, "Temp");               
                return MyDataSet;

            }
            catch (Exception)
            {   
                // Null is also returned when ODBCCon is null or closed, since Fill throws in those
                // cases.
                return null;
            }
        }
        #endregion

        #region "Function to Get SQL Server Connection and Execute Query"
        /// <summary>
        /// Differs only in letter case from GetOSAuthenSqlConnection; this one returns the opened
        /// connection instead of storing it and returning a bool.
        /// </summary>
        public SqlConnection GetOSAuthenSqlconnection()
        {
            SqlConnection SqlCon = null;
            try
            {
                SqlCon = new SqlConnection("server=" + strServer + ";Integrated Security=SSPI;Persist Security Info=False;DataBase=" + strDataBase);                
                SqlCon.Open();               
                return SqlCon;


            }
            
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null rather than throwing if building or opening the connection fails.
        /// </summary>
        public SqlConnection GetSqlconnection()
        {   
            SqlConnection SqlCon = null;
            try
            {
                SqlCon = new SqlConnection("server=" + strServer + ";uid=" + strUid + ";pwd=" + strPwd + ";DataBase=" + strDataBase);                
                SqlCon.Open();               
                return SqlCon;

            }
            
            catch (Exception)
            {
                return null;
            }
        }

        public DataSet ExecuteSqlQuery(string strQuery, SqlConnection SqlConn )
        {
            DataSet MyDataSet = null;
            SqlDataAdapter MyDataAdapter;
            SqlCommand MyCommand = new SqlCommand();            
            try
            {
                MyDataSet = new DataSet();               
                // Wraps the query as a T-SQL derived table; for example "select name from t"
                // becomes "select top 1 * from (select name from t) as topRowTable". The inner
                // query must be valid as a derived table, so SQL Server rejects, for example, an
                // ORDER BY without TOP inside it.
                MyCommand.CommandText = "select top 1 * from (" + strQuery + ") as topRowTable";
                MyCommand.Connection = SqlConn;
                MyDataAdapter = new SqlDataAdapter(MyCommand);                
                // Fill's limit of one row matches the TOP 1 already in the command, so "Temp"
                // holds at most one row.
                MyDataAdapter.Fill(MyDataSet, 0, 1, "Temp");                
                return MyDataSet;

            }
            
            catch (Exception)
            {                
                return null;
            }
        }
        #endregion

        #region "Function to Get Oracle Server Connection and Execute Query"
        public OleDbConnection GetOracleconnection()
        {
            OleDbConnection OracleCon = null;
            try
            {      
                // Uses the same provider and values as GetOracleConnection, but returns the
                // connection instead of storing it.
                OracleCon = new OleDbConnection("Provider=MSDAORA.1;Data Source=" + strServer + ";User Id=" + strUid + ";Password=" + strPwd );                              
                OracleCon.Open();
                return OracleCon;

            }
         
            catch (Exception)
            {
                return null;
            }
        }

        public DataSet ExecuteOracleQuery(string strQuery, OleDbConnection OracleCon)
        {
            DataSet MyDataSet = null;
            OleDbDataAdapter MyDataAdapter;
            OleDbCommand MyCommand = new OleDbCommand();            
            try
            {
                MyDataSet = new DataSet();
                // Oracle has no TOP, so the limit is set with ROWNUM; for example "select id from
                // t" becomes "select * from (select id from t) Where ROWNUM <= 1".
                MyCommand.CommandText = "select * from (" + strQuery + ") Where ROWNUM <= 1";
                MyCommand.Connection = OracleCon;
                MyDataAdapter = new OleDbDataAdapter(MyCommand);                
                MyDataAdapter.Fill(MyDataSet, 0, 1, "Temp");             
                return MyDataSet;

            }
        
            catch (Exception)
            {               
                return null;
            }
        }
        #endregion

        #region "Functions to Get Access Database Conection and Execute Query"
        public OleDbConnection GetAccessconnection()
        {
            OleDbConnection AccessCon = null;
            try
            {
                // Provider choice follows UcSelectTables.FileOption, as in GetAccessConnection.
                if (UcSelectTables.FileOption == false)
                {                            
                    AccessCon = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDataBase + 
                                                    ";Jet OLEDB:Database Password=" + strPwd + ";Persist Security Info='False'");
                }
                else
                {                
                    AccessCon = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strDataBase + 
                                                    ";Jet OLEDB:Database Password=" + strPwd + ";Persist Security Info='False'");
                }               
                AccessCon.Open();
                return AccessCon;

            }
           
            catch (Exception)
            {
                return null;
            }
       }

        public DataSet ExecuteAccessQuery(string strQuery, OleDbConnection AccessCon)
        {
            DataSet MyDataSet = null;
            OleDbDataAdapter MyDataAdapter;
            OleDbCommand MyCommand = new OleDbCommand();           
            try
            {
                MyDataSet = new DataSet();
                // Jet and ACE SQL accept TOP and an aliased subquery, so Access uses the same
                // wrapping as SQL Server.
                MyCommand.CommandText = "select top 1 * from (" + strQuery + ") as topRowTable";
                MyCommand.Connection = AccessCon;
                MyDataAdapter = new OleDbDataAdapter(MyCommand);                
                MyDataAdapter.Fill(MyDataSet, 0, 1, "Temp");               
                return MyDataSet;

            }
            
            catch (Exception)
            {                
                return null;
            }
        }
        #endregion
        #region "Functions to Get Excel Conection and Execute Query"
        public OleDbConnection GetExcelconnection()
        {
            // Starts as null so the catch below can return it even when the constructor throws.
            OleDbConnection ExcelCon=null;

            try
            {
                if (UcSelectTables.FileOption == false)
                    ExcelCon = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDataBase + ";Extended Properties=Excel 8.0");
                else
                    ExcelCon = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strDataBase + ";Extended Properties=Excel 12.0");

                ExcelCon.Open();                
                return ExcelCon;

            }            
            catch (Exception)
            {
                // If the constructor threw, this is null; if Open threw, it is a connection object
                // that is not open.
                return ExcelCon;
            }
        }

        public DataSet ExecuteExcelQuery(string strQuery,OleDbConnection ExcelCon)
        {
            DataSet MyDataSet = null;
            OleDbDataAdapter MyDataAdapter;
            OleDbCommand MyCommand = new OleDbCommand();            
            try
            {
                MyDataSet = new DataSet();     
                // Sent through OleDb to the workbook, using the same TOP 1 derived-table wrapping
                // as Access.
                MyCommand.CommandText = "select top 1 * from (" + strQuery + ") as topRowTable";
                MyCommand.Connection = ExcelCon;
                MyDataAdapter = new OleDbDataAdapter(MyCommand);                
                MyDataAdapter.Fill(MyDataSet, 0, 1, "Temp");
                return MyDataSet;

            }
          
            catch (Exception)
            {                
                return null;
            }
        }

        #endregion

        #endregion
    }
    #endregion

}
