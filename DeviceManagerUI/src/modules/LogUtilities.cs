/*
 * Reads, counts and deletes rows of the Outbox table through OleDb, one static method per query,
 * with no state shared between them. Each method takes a connection from
 * DataManager.GetConnection, builds its SQL text, fills a DataSet or reads a single count, closes
 * the connection and passes any exception on to the caller. Several filters branch on
 * DmMainFrame.RetryCount: when it is zero only plain Status values are matched, otherwise rows
 * with Status 2 are split by their retry count. Some queries compare Status with numbers (1, 2,
 * 4), others with text values such as 'To Send' and 'Sent'.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace DeviceManager.UI.modules
{
    public class LogUtilities
    {
        #region
        /// <summary>
        /// Every other member is static, so an instance is never needed to run a query.
        /// </summary>
        public LogUtilities()
        {
        }
        #endregion

        #region Get Groups
        /// <summary>
        /// Method will return Dataset containing  GroupDetails
        /// </summary>
        /// <returns>Dataset containing group and thier details</returns>
        public static DataSet GetGroups()
        {            
            // The connection starts as an unconnected object so the catch block can read its State
            // even when GetConnection throws before the assignment.
            OleDbConnection con = new OleDbConnection();
            DataSet ds = null;
            OleDbDataAdapter da;
            string strsql=string.Empty;

            try
            {
                // Distinct Id gives one row per group, sorted ascending, in a single-column table
                // at ds.Tables[0].
                strsql = "select distinct(Id) from Outbox  order by Id";
                ds = new DataSet();
                con = DataManager.GetConnection();
                OleDbCommand cmd  = new OleDbCommand(strsql, con);
                da = new OleDbDataAdapter(cmd);        
                da.Fill(ds);
                // The connection is closed here on success; the catch block covers the failure
                // path because there is no finally.
                con.Close();
                return ds;
            }
            catch (Exception ex)
            {
                if(con.State == ConnectionState.Open)
					con.Close();
                throw ex;
            }
        }
        #endregion

        #region Get Number of Contacts
        /// <summary>
        /// Method to return the number of contacts provided in the given group Id
        /// </summary>
        /// <param name="GroupId">Group ID to to search the number of contacts</param>
        /// <returns>returns number of contacts </returns>
        public static int  NumberofContacts(int GroupId)
        {
            OleDbConnection con = new OleDbConnection();
            string strsql = string.Empty;
            OleDbCommand cmd;
            try
            {
                // With a retry limit, Status 2 rows still under the limit are counted as well; for
                // example RetryCount 3 and GroupId 7 count group 7's Status 1 rows plus its Status
                // 2 rows whose RetryCount is 0, 1 or 2.
                if (DmMainFrame.RetryCount != 0)
                {
                    strsql = "select count(*) from Outbox where ((Status = 1) or (Status = 2 and RetryCount < " + DmMainFrame.RetryCount + " )) and Id=" + GroupId;
                }
                else
                {
                    // Without a retry limit only Status 1 rows of the group are counted.
                    strsql = "select count(*) from Outbox where ((Status = 1) ) and Id=" + GroupId;
                }
                con = DataManager.GetConnection();
                cmd  = new OleDbCommand(strsql,con);
                // ExecuteScalar returns the single count(*) value, converted to int for the
                // caller.
                int count = Convert.ToInt32(cmd.ExecuteScalar());
                con.Close();
                return count;
            }
            catch (Exception ex)
            {
				if(con.State == ConnectionState.Open)
					con.Close();
                throw ex;
            }
        }
        #endregion
        
        #region Get Group details
        /// <summary>
        /// Method to get the group details based on the GroupId
        /// </summary>
        /// <param name="GroupId">Group Id to search the details</param>
        /// <returns>Returns the dataset containing message and thier details</returns>
        public static DataSet GetGroupDetails(int GroupId,int Status)
        {
            OleDbConnection con = new OleDbConnection();
            DataSet ds =null ;
            OleDbDataAdapter da;
            string strsql= string.Empty;
            try
            {
                // With RetryCount zero every status is matched exactly; otherwise a Status 2
                // request returns only rows whose retry count equals the limit, e.g. limit 3
                // returns retrycount 3 rows, the ones NumberofContacts leaves out because they are
                // not below 3.
                if (DmMainFrame.RetryCount == 0)	// no retry has been set
                {
                    strsql = "select * from Outbox where Id= " + GroupId + " and Status =" + Status;
                }
                else
                {
                    if (Status == 2)
                    {
                        strsql = "select * from Outbox where Id= " + GroupId + " and Status =" + Status + " and retrycount=" + DmMainFrame.RetryCount;
                    }
                    else
                    {
                        strsql = "select * from Outbox where Id= " + GroupId + " and Status =" + Status;
                    }
                }
                ds = new DataSet();
                con = DataManager.GetConnection();
                OleDbCommand cmd  = new OleDbCommand(strsql,con);
                da = new OleDbDataAdapter(cmd);
                da.Fill(ds);
                con.Close();
                return ds;
            }
            catch (Exception ex)
            {
				if(con.State == System.Data.ConnectionState.Open )
					con.Close();
                throw ex;
            }
        }
        #endregion

        #region Get Group Count
        /// <summary>
        /// Method returns the count of the records (based on 'To Send')
        /// </summary>
        /// <returns>Number of records present in the DB</returns>
        public static int GetGroupCount()
        {
			// The connection starts as null and is closed in the finally block, on both success
			// and failure.
			OleDbConnection con = null;
            string strsql = string.Empty;
            try
            {
				// Status is compared here with the text 'To Send', across all groups.
				strsql = "select count(*) from Outbox where  Status = 'To Send'";
                con = DataManager.GetConnection();
                OleDbCommand cmd  = new OleDbCommand(strsql,con);
                Int32 count = Convert.ToInt32(cmd.ExecuteScalar());
                return count;
            }
            catch (Exception ex)
            {
				throw ex;
            }
			finally
			{
				if(con.State == ConnectionState.Open)
					con.Close();
			}
        }
        #endregion

        #region Get Group Contacts
        /// <summary>
        /// Method to get the contact information based on the Group Id
        /// </summary>
        /// <param name="GroupId">Group Id to search that contact information</param>
        /// <returns>Returns the dataset containing message and thier information</returns>
        public static DataSet GetGroupContacts(int GroupId)
        {   
            // Unlike the methods above, this one closes the connection in finally, and the null
            // check covers GetConnection throwing before assignment.
            OleDbConnection con = null;
            DataSet ds = null;
            OleDbDataAdapter da = null;
            string strsql= string.Empty;
            try
            {
                // The "=+" reads as "= +GroupId", so every Outbox row of the group is returned
                // whatever its Status, unlike GetGroupDetails which filters by Status.
                strsql = "select * from Outbox where  id =+ " + GroupId + " ";
                ds = new DataSet();
                con = DataManager.GetConnection();
                OleDbCommand cmd  = new OleDbCommand(strsql,con);
                da = new OleDbDataAdapter(cmd);
                da.Fill(ds);
                return ds;
            }
            catch (Exception ex)
            {
               throw ex;
            }
			finally
			{
				if(con != null && con.State == System.Data.ConnectionState.Open )
					con.Close();
			}
        }
        #endregion

        #region Get Count From Outbox
        /// <summary>
        /// Method to get the count in Outbox table
        /// </summary>
        /// <returns>Number of records in Outbox table</returns>
        public static int GetCountFromOutbox() 
        {
			OleDbConnection con = null;
            string strsql = string.Empty;
            try
            {
                // Counts every Outbox row, of every group and status.
                strsql = "select count(*) from Outbox";
                con = DataManager.GetConnection();
                OleDbCommand cmd  = new OleDbCommand(strsql,con);
                Int32 count = Convert.ToInt32(cmd.ExecuteScalar());
                return count;
            }
            catch (Exception ex)
            {
                throw ex;
            }
			finally
			{
				if(con != null && con.State == System.Data.ConnectionState.Open )
					con.Close();
			}
        }
        #endregion
    
        #region Delete Group
        /// <summary>
        /// Method to delete all the messages of the given group Id 
        /// </summary>
        /// <param name="GroupID">group whose messages are to be deleted</param>
        public static void DeleteGroup(int GroupID)
        {
            // Starts unconnected so the catch block can check State even if GetConnection fails.
            OleDbConnection con= new OleDbConnection();
            string strsql = string.Empty;
            
            try
            {
                // Without a retry limit only Status 4 rows of the group are deleted.
                if (DmMainFrame.RetryCount == 0)
                {
                    strsql = "delete from Outbox where ID=" + GroupID + "  and status =4 ";
                }
                else
                {
                    // With a limit, Status 2 rows whose retrycount equals it are deleted too; with
                    // limit 3 these are the same rows GetGroupDetails(GroupID, 2) returns, so rows
                    // still able to retry are kept.
                    strsql = "delete from Outbox where ID=" + GroupID + "  and ((status =4) or (status=2 and retrycount = " + DmMainFrame.RetryCount + ") )";
                }
                con = DataManager.GetConnection();
                OleDbCommand cmd  = new OleDbCommand(strsql,con);
                cmd.ExecuteNonQuery();
                con.Close();
            }
            catch (Exception ex)
            {
                if(con.State == ConnectionState.Open)
                    con.Close();

                throw ex;
            }
        }
        #endregion

        #region Get Status Count
        /// <summary>
        /// Method to get the count of records based on the provided status
        /// </summary>
        /// <param name="status">Status  for search criteria</param>
        /// <returns>Returns count of records </returns>
        public static int GetStatusCount(string status)
        {
            OleDbConnection con = null ;
            string strsql= string.Empty;
            try
            {
				// OleDb binds "?" placeholders by position, so the parameter name added below does
				// not affect binding.
				strsql = "select count(*) from Outbox where Status=?";
                con = DataManager.GetConnection();
                OleDbCommand cmd  = new OleDbCommand(strsql,con);
                // A null status is sent as an empty string so the command always has a value for
                // the placeholder.
                cmd.Parameters.AddWithValue("@status", status ?? string.Empty);
                Int32 count = Convert.ToInt32(cmd.ExecuteScalar());
                return count;
            }
            catch (Exception ex)
            {
				throw ex;
            }
			finally
			{
				if(con != null && con.State == System.Data.ConnectionState.Open )
					con.Close();
			}
        }
        #endregion

        #region Get OutboxStatus
        /// <summary>
        /// Get outbox status
        /// </summary>
        /// <returns></returns>
        public static DataSet GetOutboxStatus() 
        {
			OleDbConnection con = null;
            DataSet ds = null;
			OleDbDataAdapter da = null;
            string strsql= string.Empty;

            try
            {
				// Returns every row of all groups whose Status text is anything other than 'To
				// Send'.
				strsql = "select * from Outbox where  Status <> 'To Send'";
                ds = new DataSet();
                con = DataManager.GetConnection();
                OleDbCommand cmd  = new OleDbCommand(strsql,con);
                da = new OleDbDataAdapter(cmd);
                da.Fill(ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
			finally
			{
				if(con != null && con.State == System.Data.ConnectionState.Open )
					con.Close();
			}
        }
        #endregion

        #region Delete selected items
        /// <summary>
        /// Method to delete the selected items
        /// </summary>
        public static void DeleteSentItems()
        {
            OleDbConnection con = new OleDbConnection();
            string strsql = string.Empty;
            try
            {
                // Removes every row whose Status is the text 'Sent', across all groups; the method
                // takes no selection or group id.
                strsql = "delete from Outbox where status='Sent' ";
                con = DataManager.GetConnection();
                OleDbCommand cmd  = new OleDbCommand(strsql,con);
                cmd.ExecuteNonQuery();
                con.Close();
            }
            catch (Exception ex)
            {
                // The connection is closed only if it was opened before the failure, then the
                // exception goes to the caller.
                if(con.State == ConnectionState.Open)
					con.Close();
                throw ex;
            }
        }
        #endregion
    }
}
