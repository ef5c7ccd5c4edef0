using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace DeviceManager.UI.modules
{
	/// <summary>
	/// The data layer over SMSDB.dat, the program's database next to the executable.
	/// Every call opens its own connection and closes it again, except GetConnection,
	/// whose caller owns the open connection it gets.
	/// </summary>
	public class DataManager
	{
		/// <summary>
		/// Returns an open connection to SMSDB.dat; the caller closes it.
		/// </summary>
		public static OleDbConnection GetConnection()
		{
			OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(Application.StartupPath, "SMSDB.dat") + ";");
			conn.Open();
			return conn;
		}

		/// <summary>
		/// Runs a select and returns its rows as the first table of a new DataSet.
		/// </summary>
		public static DataSet ExecuteQuery(string strSql)
		{
			OleDbConnection conn = GetConnection();
			try
			{
				OleDbDataAdapter da = new OleDbDataAdapter(strSql, conn);
				DataSet ds = new DataSet();
				da.Fill(ds);
				return ds;
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Returns the first column of the first row, or null when there is no row.
		/// </summary>
		public static object ExecuteScalar(string strSql)
		{
			OleDbConnection conn = GetConnection();
			try
			{
				OleDbCommand cmd = new OleDbCommand(strSql, conn);
				object obj = cmd.ExecuteScalar();
				if (obj == DBNull.Value)
					return null;
				return obj;
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Runs an insert, update or delete and returns the number of rows it touched.
		/// </summary>
		public static int ExecuteNonQuery(string strSql)
		{
			OleDbConnection conn = GetConnection();
			try
			{
				OleDbCommand cmd = new OleDbCommand(strSql, conn);
				return cmd.ExecuteNonQuery();
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// The import's duplicate check: the count the query gives, or null when it fails.
		/// </summary>
		public static object ImportDuplicate(string strSql)
		{
			try
			{
				return ExecuteScalar(strSql);
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Runs the password update; true when a row was changed.
		/// </summary>
		public static bool UpdatePWD(string strSql)
		{
			try
			{
				return ExecuteNonQuery(strSql) > 0;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// The web sending options: Id, user id, password, sender name, send base URL,
		/// sender number and credits base URL, in that column order.
		/// </summary>
		public static DataSet DisplayWebOptions()
		{
			return ExecuteQuery("select Id, UserId, Password, SenderName, SendSMSUrl, SenderNumber, CreditsUrl from WebOptions order by Id");
		}

		/// <summary>
		/// Copies one sent message to the log backup table (used when AllowLogfileBackup is Yes).
		/// </summary>
		public static void InsertIntoExternaldb(string GroupId, string Number, string Status, string Body, string ApplicationName, string DateTime)
		{
			OleDbConnection conn = GetConnection();
			try
			{
				OleDbCommand cmd = new OleDbCommand("insert into ExternalLog (GroupId, MobileNo, Status, Message, ApplicationName, DateandTime) values (?, ?, ?, ?, ?, ?)", conn);
				cmd.Parameters.AddWithValue("@GroupId", GroupId);
				cmd.Parameters.AddWithValue("@MobileNo", Number);
				cmd.Parameters.AddWithValue("@Status", Status);
				cmd.Parameters.AddWithValue("@Message", Body);
				cmd.Parameters.AddWithValue("@ApplicationName", ApplicationName);
				cmd.Parameters.AddWithValue("@DateandTime", DateTime);
				cmd.ExecuteNonQuery();
			}
			finally
			{
				conn.Close();
			}
		}
	}
}
