/*
 * Static helpers that read and change the phonebook table. Each builds SQL text and runs it
 * through DataManager, except one overload of GetContactNameForInbox, which uses a caller-supplied
 * command with a parameter. Text values pass through EscapeSqlText and are concatenated with "",
 * so null text becomes an empty string; numeric IDs are inserted as they are. The single-value
 * lookups return "" when no value comes back.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace DeviceManager.UI.modules
{
	public class PhonebookDataManager
	{
		public PhonebookDataManager()
		{	
		}	
		/// <summary>
		/// Deletes the row whose PBID equals RecId and ignores the affected count.
		/// </summary>
		public static void DeletePhoneData(int RecId)
		{
			string SqlQuery="delete from phonebook where PBID = "+RecId;

			DataManager.ExecuteNonQuery(SqlQuery);
		}

		/// <summary>
		/// Returns the largest PBID as text, or "" when DataManager returns null.
		/// </summary>
		public static string GetPhoneMaxId()
		{
			string SqlQuery="select max(PBID) from phonebook";
			object obj=DataManager.ExecuteScalar(SqlQuery);
			if(obj!=null)
				return obj.ToString();
			else
				return "";
		}
		public static	string GetContactName(int intcontactId) 
		{
			string SqlQuery = "select FirstName from phonebook where PBID= "+intcontactId;
			object obj=DataManager.ExecuteScalar(SqlQuery);
			if(obj!=null)
				return obj.ToString();
			else
				return "";
		}
		/// <summary>
		/// Reuses the caller's connection and command, clearing old parameters first. The pattern
		/// "%" + strMobile matches numbers ending with strMobile, so "98765" matches "+9198765".
		/// When there is no match, calling ToString on a null result throws, and the catch returns
		/// "", as it does for any other failure.
		/// </summary>
		public	static string GetContactNameForInbox(string strMobile,OleDbConnection Myconnection, OleDbCommand MyCommand) 
		{
			string strName="";
			try
			{
				string SqlQuery = "select FirstName from phonebook where MobileNo like ?";
				MyCommand.CommandText		=	SqlQuery;
				MyCommand.Connection		=	Myconnection;
				MyCommand.Parameters.Clear();
				MyCommand.Parameters.AddWithValue("?", "%"+strMobile);
				strName = MyCommand.ExecuteScalar().ToString();
				return strName;
			}
			catch(Exception)
			{
				return strName;

			}
		}
		public static string GetLastName(int intcontactId) 
		{
			string SqlQuery = "select LastName from phonebook where PBID= "+intcontactId;
			object obj=DataManager.ExecuteScalar(SqlQuery);
			if(obj!=null)
				return obj.ToString();
			else
				return "";
		}
		/// <summary>
		/// Same suffix match as the overload above, but built as SQL text with the number
		/// quote-escaped and run through DataManager.
		/// </summary>
		public static string GetContactNameForInbox(string strMobile) 
		{
			string SqlQuery = "select FirstName from phonebook where MobileNo like '%"+EscapeSqlText(strMobile)+"'";
				object obj=DataManager.ExecuteScalar(SqlQuery);
			if(obj!=null)
				return obj.ToString();
			else
				return "";
		}
		/// <summary>
		/// Doubles single quotes so the value fits inside a quoted SQL literal: "O'Neil" becomes
		/// "O''Neil". Null is returned as null.
		/// </summary>
		private static string EscapeSqlText(string value)
		{
			if(value==null)
				return null;
			return value.Replace("'","''");
		}
		/// <summary>
		/// Returns 0 without inserting when the mobile number already exists; otherwise it returns
		/// DataManager's result for the insert.
		/// </summary>
		public static int CreatePhoneData(PhoneData objPData)
		{
			DataSet objDataSet=new DataSet();
			string sqlqry="select Mobileno from phonebook where Mobileno = '"+EscapeSqlText(objPData.strPhone.ToString())+"'";
			objDataSet=DataManager.ExecuteQuery(sqlqry);
			if(objDataSet!=null && objDataSet.Tables[0].Rows.Count > 0)
			{
				return 0;
			}
			string SqlQuery="insert into phonebook (GID, firstname, lastname, Email, mobileno, hometel, officetel, address, city, url, postalcode ) values ( "+objPData.intGID+", '"+EscapeSqlText(""+objPData.strFName)+"', '"+EscapeSqlText(""+objPData.strLName)+"', '"+EscapeSqlText(""+objPData.strEmail)+"', '"+EscapeSqlText(""+objPData.strPhone)+"', '"+EscapeSqlText(""+objPData.strHTel)+"', '"+EscapeSqlText(""+objPData.strOffTel)+"', '"+EscapeSqlText(""+objPData.strAddress)+"', '"+EscapeSqlText(""+objPData.strCity)+"', '"+EscapeSqlText(""+objPData.strUrl)+"', '"+EscapeSqlText(""+objPData.strPin)+"') ";
			int retVal=DataManager.ExecuteNonQuery(SqlQuery);
			return retVal;
		}
		/// <summary>
		/// Inserts without checking for a duplicate number, and also stores DateOfBirth.
		/// </summary>
		public static int CreatePhoneData2(PhoneData objPData)
		{
			string SqlQuery="insert into phonebook (GID, firstname, lastname, Email, mobileno, hometel, officetel, address, city, url, postalcode,DOB ) values ( "+objPData.intGID+", '"+EscapeSqlText(""+objPData.strFName)+"', '"+EscapeSqlText(""+objPData.strLName)+"', '"+EscapeSqlText(""+objPData.strEmail)+"', '"+EscapeSqlText(""+objPData.strPhone)+"', '"+EscapeSqlText(""+objPData.strHTel)+"', '"+EscapeSqlText(""+objPData.strOffTel)+"', '"+EscapeSqlText(""+objPData.strAddress)+"', '"+EscapeSqlText(""+objPData.strCity)+"', '"+EscapeSqlText(""+objPData.strUrl)+"', '"+EscapeSqlText(""+objPData.strPin)+"','"+EscapeSqlText(""+objPData.DateOfBirth)+"') ";
			int retVal=DataManager.ExecuteNonQuery(SqlQuery);
			return retVal;
		}


		/// <summary>
		/// The duplicate check leaves out this record's own PBID, so keeping the same number is
		/// allowed. It returns 0 if another row already has the number.
		/// </summary>
		public static int UpdatePhoneData(PhoneData objPData)
		{
			DataSet objDataSet=new DataSet();
			string sqlqry="select Mobileno from phonebook where PBID <> "+ objPData.intPBID +" and Mobileno = '"+EscapeSqlText(""+objPData.strPhone)+"'";
			objDataSet=DataManager.ExecuteQuery(sqlqry);
			if(objDataSet!=null && objDataSet.Tables[0].Rows.Count > 0)
			{
				return 0;
			}
			string SqlQuery="update phonebook set GID = "+objPData.intGID+", firstname = '"+EscapeSqlText(""+objPData.strFName)+"',DOB = '"+EscapeSqlText(""+objPData.DateOfBirth)+"', lastname = '"+EscapeSqlText(""+objPData.strLName)+"', Email = '"+EscapeSqlText(""+objPData.strEmail)+"', mobileno = '"+EscapeSqlText(""+objPData.strPhone)+"', HomeTel = '"+EscapeSqlText(""+objPData.strHTel)+"', OfficeTel = '"+EscapeSqlText(""+objPData.strOffTel)+"', address = '"+EscapeSqlText(""+objPData.strAddress)+"', City = '"+EscapeSqlText(""+objPData.strCity)+"', Url = '"+EscapeSqlText(""+objPData.strUrl)+"', postalcode = '"+EscapeSqlText(""+objPData.strPin)+"' where PBID = "+objPData.intPBID+"";

			int retVal =DataManager.ExecuteNonQuery(SqlQuery);
			return retVal;
		}
		/// <summary>
		/// Takes the group from GroupId instead of intGID and does no duplicate check before
		/// updating.
		/// </summary>
		public static int UpdatePhoneData2(PhoneData objPData)
		{
			string SqlQuery="update phonebook set GID = "+objPData.GroupId +", firstname = '"+EscapeSqlText(""+objPData.strFName)+"',DOB = '"+EscapeSqlText(""+objPData.DateOfBirth)+"', lastname = '"+EscapeSqlText(""+objPData.strLName)+"', Email = '"+EscapeSqlText(""+objPData.strEmail)+"', mobileno = '"+EscapeSqlText(""+objPData.strPhone)+"', HomeTel = '"+EscapeSqlText(""+objPData.strHTel)+"', OfficeTel = '"+EscapeSqlText(""+objPData.strOffTel)+"', address = '"+EscapeSqlText(""+objPData.strAddress)+"', City = '"+EscapeSqlText(""+objPData.strCity)+"', Url = '"+EscapeSqlText(""+objPData.strUrl)+"', postalcode = '"+EscapeSqlText(""+objPData.strPin)+"' where PBID = "+objPData.intPBID+"";

			int retVal =DataManager.ExecuteNonQuery(SqlQuery);
			return retVal;
		}
		/// <summary>
		/// Returns null when no row has this PBID; otherwise it builds PhoneData from the first row
		/// returned.
		/// </summary>
		public static PhoneData GetPhoneData(int intPBID)
		{
			string SqlQuery="select PBID, GID, firstname, lastname, Email, Mobileno, HomeTel, OfficeTel, Address, City, URL, Postalcode,DOB from phonebook where PBID = "+intPBID;
			DataSet dtset = DataManager.ExecuteQuery(SqlQuery); 
			if(dtset.Tables[0].Rows.Count==0)
			{
				return null;
			}
			else
			{
				PhoneData OPdata=new PhoneData(dtset.Tables[0].Rows[0]); 
				return OPdata;
			}
		}
	
	}
}
