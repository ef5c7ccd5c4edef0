using System;
using System.Data;

namespace DeviceManager.UI.modules
{
	/// <summary>
	/// One phonebook contact, as PhonebookDataManager reads and writes it.
	/// </summary>
	public class PhoneData
	{
		public int intPBID;
		public int intGID;
		public string strFName = "";
		public string strLName = "";
		public string strEmail = "";
		public string strPhone = "";
		public string strHTel = "";
		public string strOffTel = "";
		public string strAddress = "";
		public string strCity = "";
		public string strUrl = "";
		public string strPin = "";
		public string DateOfBirth = "";

		public PhoneData()
		{
		}

		/// <summary>
		/// Fills the contact from a row of "select PBID, GID, firstname, lastname, Email,
		/// Mobileno, HomeTel, OfficeTel, Address, City, URL, Postalcode, DOB".
		/// </summary>
		public PhoneData(DataRow dr)
		{
			intPBID = Convert.ToInt32(dr["PBID"]);
			intGID = dr["GID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["GID"]);
			strFName = dr["FirstName"].ToString();
			strLName = dr["LastName"].ToString();
			strEmail = dr["Email"].ToString();
			strPhone = dr["Mobileno"].ToString();
			strHTel = dr["HomeTel"].ToString();
			strOffTel = dr["OfficeTel"].ToString();
			strAddress = dr["Address"].ToString();
			strCity = dr["City"].ToString();
			strUrl = dr["URL"].ToString();
			strPin = dr["Postalcode"].ToString();
			DateOfBirth = dr["DOB"].ToString();
		}

		/// <summary>
		/// The contact's group id (the same value as intGID).
		/// </summary>
		public int GroupId
		{
			get
			{
				return intGID;
			}
			set
			{
				intGID = value;
			}
		}
	}
}
