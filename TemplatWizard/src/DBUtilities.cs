using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace TemplatWizard
{
    /// <summary>
    /// Class provides methods collections to create connections
    /// </summary>
    public class DBUtilities
    {
        #region"Function To GetConnection"


        /// <summary> 
        ///         Get Sql Connection By Server Name, UserName, Password 
        /// </summary> 
        /// <param name="strServer"></param> 
        /// <param name="strUid"></param> 
        /// <param name="strpwd"></param> 
        /// <returns></returns> 
        public static SqlConnection GetConnection(string strServer, string strUid, string strpwd)
        {
            SqlConnection SqlCon = null;
            try
            {
                string Connectionstring;
                // The database is always pubs, so this login only succeeds where that database
                // exists and the user can open it.
                Connectionstring = "server=" + strServer + ";uid=" + strUid + ";pwd=" + strpwd + ";database= pubs";
                SqlCon = new SqlConnection(Connectionstring);
                SqlCon.Open();
                return SqlCon;

            }

            catch (Exception)
            {

                // Returns null if either the constructor or Open fails.
                if (SqlCon != null)
                {
                    SqlCon.Dispose();
                }
                return null;
            }
        } 
        #endregion

        #region"Functions to Executing Queries"
        /// <summary> 
        ///         Getting All DataBases Name
        /// </summary> 
        /// <param name="strServer"></param> 
        /// <param name="strUid"></param> 
        /// <param name="strpwd"></param> 
        /// <param name="ObjSqlCon"></param> 
        /// <returns></returns> 
        public static DataSet GetDataBasesForSql(string strServer, string strUid, string strpwd, SqlConnection ObjSqlCon)
        {
            // strServer, strUid and strpwd are not used; the list comes only from the connection
            // passed in, which must already be open or openable.
            SqlCommand MyCommand = new SqlCommand();
            MyCommand.Connection = ObjSqlCon;
            MyCommand.CommandType = CommandType.StoredProcedure;
            // sp_databases returns one row per database the login can see, with name, size and
            // remarks columns.
            MyCommand.CommandText = "sp_databases";
            SqlDataAdapter MyAdpt = new SqlDataAdapter(MyCommand);
            DataSet Session = new DataSet();
            // Unlike the connection helpers, errors here are not caught and reach the caller.
            MyAdpt.Fill(Session);
            return Session;
        }


        /// <summary> 
        ///         Execute StoreProcedure 
        /// </summary> 
        /// <param name="strServer"></param> 
        /// <param name="ObjSqlCon"></param> 
        /// <returns></returns> 
        public static DataSet GetDataBasesForSql(string strServer, SqlConnection ObjSqlCon)
        {
            // Same as the overload above; only ObjSqlCon is used.
            SqlCommand MyCommand = new SqlCommand();
            MyCommand.Connection = ObjSqlCon;
            MyCommand.CommandType = CommandType.StoredProcedure;
            MyCommand.CommandText = "sp_databases";
            SqlDataAdapter MyAdpt = new SqlDataAdapter(MyCommand);
            DataSet Session = new DataSet();
            MyAdpt.Fill(Session);
            return Session;
        }
         
        /// <summary> 
        ///         Get Sql Connection By Server, UserName, Password And Database
        /// </summary> 
        /// <param name="strServer"></param> 
        /// <param name="strUid"></param> 
        /// <param name="strPwd"></param> 
        /// <param name="strDataBase"></param> 
        /// <returns></returns> 
        public static SqlConnection GetSqlConnection(string strServer, string strUid, string strPwd, string strDataBase)
        {
            try
            {
                SqlConnection SqlCon = new SqlConnection("server=" + strServer + ";uid=" + strUid + ";pwd=" + strPwd + ";DataBase=" + strDataBase);
                SqlCon.Open();
                return SqlCon;

            }
            
            catch (Exception)
            {
                // Any failure returns null; on success the caller owns the open connection and
                // must close it.
                return null;
            }
        }

        /// <summary> 
        ///         Get Sql Connection By Server Name And Database 
        /// </summary> 
        /// <param name="strServer"></param> 
        /// <param name="strDataBase"></param> 
        /// <returns></returns> 
        public static SqlConnection GetOSAuthenSqlConnection(string strServer, string strDataBase)
        {
            try
            {
                SqlConnection SqlCon = new SqlConnection("server=" + strServer + ";Integrated Security=SSPI;Persist Security Info=False;DataBase=" + strDataBase);
                SqlCon.Open();          
                return SqlCon;

            }
           
            catch (Exception)
            {
                return null;
            }
        }      
        #endregion
    }
}
