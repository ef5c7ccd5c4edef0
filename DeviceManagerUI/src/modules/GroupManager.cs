/*
 * Provides static data access for a tree of contact groups and the Phonebook contacts in them,
 * building SQL text by concatenation: text values pass through EscapeSql and ids are appended as
 * integers. Simple reads and the phone queries go through DataManager.ExecuteQuery or
 * ExecuteScalar, while most other methods take a connection from DataManager.GetConnection, run an
 * OleDbCommand or OleDbDataAdapter on it and close it in finally. Groups link to their parent
 * through ParentGID; GetSubGroups returns one level, and DeleteGroups and GetAllGroupPhones
 * recurse through it. The name 'All Groups' turns off group filtering in several queries, and a
 * network other than 'All' limits mobile numbers to the prefixes stored in NetworkTypes.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace DeviceManager.UI.modules
{
	/// <summary>
	/// Summary description for GroupManager.
	/// </summary>
	public class GroupManager
	{
		public GroupManager()
		{
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
		/// becomes O''Neil. A null input stays null, and concatenating null into the query yields
		/// an empty literal ''.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Reads the provider's column schema for every table, since no restrictions are passed,
		/// and scans it for a PhoneBook row whose column name matches; both names are compared
		/// case-insensitively. GetSearchData uses it to accept a criteria string only when it names
		/// a real column, before that string is placed in brackets in the SQL.
		/// </summary>
		private static bool IsPhonebookColumn(OleDbConnection conn, string name)
		{
			DataTable dtColumns = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, null);
			foreach(DataRow row in dtColumns.Rows)
			{
				if(string.Compare(row["TABLE_NAME"].ToString(), "PhoneBook", true) == 0 && string.Compare(row["COLUMN_NAME"].ToString(), name, true) == 0)
				{
					return true;
				}
			}
			return false;
		}

		#region GET GROUP META

		/// <summary>
		/// Returns the id and name of every group sorted by name, as the first table of the
		/// DataSet.
		/// </summary>
		public static DataSet GetGroupNames()
		{
			string strGetGroup = "select GID, GroupName from groups order by GroupName ";
			DataSet dsData = DataManager.ExecuteQuery(strGetGroup);
			return dsData;
		}

		public void Get()
		{
		}

        /// <summary>
        /// Same as GetGroupNames plus ParentGID, the link to the parent group that GetSubGroups
        /// follows.
        /// </summary>
        public static DataSet GetAllGroups()
        {
            string strGetGroup = "select GID,GroupName,ParentGID from groups order by GroupName";
            DataSet dsData = DataManager.ExecuteQuery(strGetGroup);
            return dsData;
        }

		#endregion

		/// <summary>
		/// Returns the GID of the contact with this PBID, not a name. ExecuteScalar gives null when
		/// no contact matches, and Convert.ToInt32(null) yields 0, so an unknown PBID returns 0.
		/// </summary>
		public static int GetGroupName(int pbid)
		{
			string Get="select GID from Phonebook where PBID=" + pbid;
			object objGID=DataManager.ExecuteScalar(Get);
			return Convert.ToInt32(objGID);
		}

		#region AddNewGroup
		/// <summary>
		/// This method is used to get the Group ID from Group table
		/// </summary>
		/// <returns>Integer</returns>
		public static int GetGroupId()
		{
			string strGroupId;
            // Looks up the id of the row named exactly 'All Groups'; when no such row exists the
            // null scalar converts to 0.
            strGroupId = "select GID from Groups where GroupName='All Groups'";
			object objGroupId = DataManager.ExecuteScalar(strGroupId);
			return Convert.ToInt32(objGroupId);
		}
		#endregion

		/// <summary>
		/// Returns the name of the group with this id. When no group matches, ExecuteScalar returns
		/// null and the ToString call throws a NullReferenceException to the caller.
		/// </summary>
		public static string GetInsertGroupName(int Gid)
		{
			string strGroupName;
			strGroupName = "Select GroupName from Groups where GId=" + Gid;
			object objGroupName = DataManager.ExecuteScalar(strGroupName);
			return objGroupName.ToString();
		}

		/// <summary>
		/// Returns every column of the single group with this id; an unknown id gives an empty
		/// table.
		/// </summary>
		public static DataSet GetGroupNames(int GId)
		{
			string strGetGroup = "select * from groups where GID=" + GId;
			DataSet dsData = DataManager.ExecuteQuery(strGetGroup);
			return dsData;
		}
		#region GET GROUP CONTACTS
		/// <summary>
		/// Returns ParentGID as a one-column DataSet rather than a scalar, so the caller reads
		/// Tables[0].Rows[0][0]; no row means no such group.
		/// </summary>
		public static DataSet GetParentId(int GId)
		{
			string strGetParentID = "select ParentGID from groups where GID=" + GId;
			DataSet dsData = DataManager.ExecuteQuery(strGetParentID);
			return dsData;
		}

		/// <summary>
		/// The literal name 'All Groups', compared exactly and case-sensitively in C#, selects
		/// every contact; any other name selects contacts whose GID belongs to a group with that
		/// name. Because the subquery uses IN, several groups sharing a name all contribute.
		/// </summary>
		public static DataSet GetGroupPhones(string strGrpName) 
		{
			string strGroupPhones;
			if(strGrpName == "All Groups")
			{	
				strGroupPhones = "select Mobileno,FirstName,LastName from phonebook";
			}
			else
			{
				strGroupPhones = "select Mobileno,FirstName,LastName from Phonebook where GID in (select GID from Groups where GroupName = '" + EscapeSql(strGrpName) + "')";
			}

			DataSet dsData =  DataManager.ExecuteQuery(strGroupPhones);
			return dsData;

		}

		/// <summary>
		/// Filters contacts by group name and by network, turning the network's comma-separated
		/// prefixes from NetworkTypes into Mobileno LIKE patterns joined by OR. Both 'All' gives
		/// every contact; all groups with a network gives every contact matching a prefix; a named
		/// group with 'All' gives that group's contacts; a named group with a network gives its
		/// contacts matching a prefix. Returns null when the network has no NetworkTypes row, and
		/// in the last case also when its prefix list is empty.
		/// </summary>
		public static DataSet GetGroupPhones(string strGrpName, string NetworkType) 
		{
			DataSet dsPhones = null, dsNetworkprefix=null;
			string strGroupPhones, strPrefix;
			try
			{
				if(strGrpName == "All Groups" && NetworkType == "All")
				{
					strGroupPhones = "select GID,Mobileno,FirstName,LastName from Phonebook";
					dsPhones = DataManager.ExecuteQuery(strGroupPhones);
				}
				else if(strGrpName == "All Groups" && NetworkType != "All")
				{

					strGroupPhones="select prefixes from NetworkTypes where NetName = '" + EscapeSql(NetworkType) + "'";
					dsNetworkprefix = DataManager.ExecuteQuery(strGroupPhones);
					if(dsNetworkprefix.Tables[0].Rows.Count > 0)
					{
						// Only the first matching NetworkTypes row is used. Split does not trim,
						// so a space after a comma becomes part of the pattern.
						strPrefix = dsNetworkprefix.Tables[0].Rows[0][0].ToString();
						string[] strCommaSeprated = strPrefix.Split(',');
						string strMobileNos = "";
						
						for(int i=0;i<strCommaSeprated.Length;i++)
						{
							// Each prefix becomes a pattern of any leading text, then the prefix,
							// then exactly six more characters, written in the % and _ wildcard
							// form.
							strMobileNos = strMobileNos + "\"%" + strCommaSeprated[i].ToString() + "______\" or Mobileno like ";
						}

                        // The loop leaves a trailing " or Mobileno like " of 18 characters. This
                        // removes the 16 characters of "or Mobileno like" and keeps the spaces
                        // around them. For prefixes "91,92" the result is "%91______" or Mobileno
                        // like "%92______" followed by two spaces.
                        strMobileNos = strMobileNos.Remove(strMobileNos.Length - 17, 16);//Remove the last OR from the string
						
						strGroupPhones = "select GID,Mobileno,FirstName,LastName from Phonebook where Mobileno like " + strMobileNos + "";
						dsPhones = DataManager.ExecuteQuery(strGroupPhones);
					}
				
				}
				else if(NetworkType == "All")
				{
					strGroupPhones = "select GID,Mobileno,FirstName,LastName from Phonebook where GID in (select GID from Groups where GroupName = '" + EscapeSql(strGrpName) + "')";
					dsPhones = DataManager.ExecuteQuery(strGroupPhones);
				}
				else
				{
					strGroupPhones="select prefixes from NetworkTypes where NetName = '" + EscapeSql(NetworkType) + "'";
					dsNetworkprefix = DataManager.ExecuteQuery(strGroupPhones);
					if(dsNetworkprefix.Tables[0].Rows.Count > 0)
					{
						strPrefix = dsNetworkprefix.Tables[0].Rows[0][0].ToString();
						// An empty prefix list skips the query, and the method returns null.
						if(strPrefix != "")
						{

							string[] strCommaSeprated = strPrefix.Split(',');
							string strMobileNos = "";
						
							for(int i=0;i<strCommaSeprated.Length;i++)
							{
								// Same pattern as the branch above but with single-quoted SQL
								// literals: prefix 91 gives '%91______', meaning any leading text,
								// then 91, then exactly six more characters.
								strMobileNos = strMobileNos + "'%" + strCommaSeprated[i].ToString() + "______' or Mobileno like ";
							}

                            // Trims the trailing joiner as in the branch above, so prefixes 91,92
                            // leave '%91______' or Mobileno like '%92______' plus spaces. The
                            // outer parentheses on the next line group this OR chain so it stays
                            // inside the AND with the group condition.
                            strMobileNos = strMobileNos.Remove(strMobileNos.Length - 17, 16);//Remove the last OR from the string

                            strGroupPhones = "select GID,Mobileno,FirstName,LastName from Phonebook where GID in (select GID from Groups where GroupName = '" + EscapeSql(strGrpName) + "') and (Mobileno like " + strMobileNos + ")";
							dsPhones = DataManager.ExecuteQuery(strGroupPhones);
						}
					}
			
				}
			}
			catch(Exception err)
			{
				throw err;
			}
			return dsPhones;

		}
		#endregion

		#region  IS GROUP EXIST

		/// <summary>
		/// Checks for a group with exactly this name, matched by the database's text comparison.
		/// Any exception, including a failure to connect, is reported as false, so false means
		/// either absent or unknown.
		/// </summary>
		public static bool IsGroupExists(string strGrpName)
		{
			OleDbConnection conn = new OleDbConnection();
			object Exists = null;
			try
			{
				// The command runs on the connection as GetConnection returns it, so that
				// connection must already be open; otherwise the call throws and the catch returns
				// false. The finally block closes it only if it is open.
				conn = DataManager.GetConnection();
				
                string strIsGroupExists = "select GroupName from Groups where GroupName = '" + EscapeSql(strGrpName) + "'";

				OleDbCommand objCmd = new OleDbCommand(strIsGroupExists,conn);
				
				Exists = objCmd.ExecuteScalar();
				if(Exists != null)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception err)
			{
				return false;
			}
			finally
			{
				if(conn != null && conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
			}
		}

		/// <summary>
		/// Same existence check keyed by GID, with the integer appended directly; errors also read
		/// as false.
		/// </summary>
		public static bool IsGroupExists(int GroupId)
		{
			OleDbConnection conn = new OleDbConnection();
			object Exists = null;
			try
			{
				conn = DataManager.GetConnection();
				
                string strIsGroupExists = "select GroupName from Groups where GID = " + GroupId;

				OleDbCommand objCmd = new OleDbCommand(strIsGroupExists,conn);
				
				Exists = objCmd.ExecuteScalar();

				if(Exists != null)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception err)
			{
				return false;
			}
			finally
			{
				if(conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
			}
		}

		#endregion

		#region IS GROUP EXIST UNDER A PARENT GROUP
		/// <summary>
		/// This method is used to check whether a particular group is under the parent group
		/// lke Groupname = a is it exists under particular Parent group id e.g under 'All Groups' 
		/// </summary>
		/// <param name="strGrpName"></param>
		/// <param name="ParentID"></param>
		/// <returns></returns>
		public static bool IsGroupExists(string strGrpName, int ParentID)
		{
			// Compares in C#, not in SQL: every child name under ParentID is lowercased and
			// compared with strGrpName unchanged, so a match needs strGrpName passed in lower
			// case. For example, a stored 'Sales' matches 'sales' but not 'Sales'.
			bool flag1 = false;
			OleDbConnection conn = new OleDbConnection();
			DataSet dsData = new DataSet();
			try
			{
				// This connection is only closed in finally; the query itself runs through
				// DataManager.ExecuteQuery.
				conn = DataManager.GetConnection();
				string strIsGroupExists = "select GroupName from Groups where ParentGID = " + ParentID;

			    dsData = DataManager.ExecuteQuery(strIsGroupExists);
				if(dsData.Tables.Count > 0)
				{
					if (dsData.Tables[0].Rows.Count > 0) 
					{ 
						// icount is read once before the loop, and the loop stops at the first
						// match.
						for (int icount = dsData.Tables[0].Rows.Count,i = 0; i < icount; i++)
						{
							if(strGrpName == dsData.Tables[0].Rows[i][0].ToString().ToLower())
							{
								flag1 = true;
								break;
							}
						}
					}
				}
				if (flag1)
				{
					return true;
				}
				else
				{
					return false;
				}

			}
			catch(Exception err)
			{
				return false;
			}
			finally
			{
				if(conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
			}
		}

		#endregion

		#region  CHECK GROUP CALSS
		/// <summary>
		/// Returns 1 when at least one contact belongs to group intGID, else 0. The scalar is the
		/// first matching GID, which equals intGID, so the &gt; 0 test also gives 0 for a zero or
		/// negative id even if contacts carry it. Errors also give 0.
		/// </summary>
		public static int CheckGroup(int intGID)
		{
			OleDbConnection conn = new OleDbConnection();
			object Exists = null;
			try
			{
				conn = DataManager.GetConnection();
				
				string strIsGroupExists = "select GID from Phonebook where GID = " + intGID;

				OleDbCommand objCmd = new OleDbCommand(strIsGroupExists,conn);

				Exists = objCmd.ExecuteScalar();

				if(Exists != null)
				{
					if(Convert.ToInt32(Exists) > 0)
					{
						return 1;
					}
					else
					{
						return 0;
					}
				}
				else
				{
					return 0;
				}
			}
			catch(Exception err)
			{
				return 0;
			}
			finally
			{
				if(conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
			}
		}
		#endregion

		#region  GETTING GROUPE ID
		/// <summary>
		/// Returns the GID of the group named strGroupName. When none exists, ExecuteScalar returns
		/// null, the ToString call throws, and the exception reaches the caller. With duplicate
		/// names, the first row the database returns wins.
		/// </summary>
		public static int GettingGroupId(string strGroupName)
		{
			OleDbConnection conn = new OleDbConnection();
			int intDefault = 0;
			try
			{
				conn = DataManager.GetConnection();
				string strGroupId = "select GID from Groups where GroupName = '" + EscapeSql(strGroupName) +"'";
				OleDbCommand objCmd = new OleDbCommand(strGroupId,conn);
				intDefault = Convert.ToInt32(objCmd.ExecuteScalar().ToString());
				return intDefault;

			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				if(conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
			}
		}

		/// <summary>
		/// Like the overload above but scoped to one parent, so the same name can exist under
		/// different parents. Unlike that overload, any failure, including no match, is swallowed
		/// and 0 is returned.
		/// </summary>
		public static int GettingGroupId(string strGroupName, int ParentId)
		{
			OleDbConnection conn = new OleDbConnection();
			int intDefault = 0;
			try
			{
				conn = DataManager.GetConnection();
				
				string strGroupId = "select GID from Groups where GroupName = '" + EscapeSql(strGroupName) +"' and parentGID = "+ ParentId +"";
				OleDbCommand objCmd = new OleDbCommand(strGroupId,conn);
				intDefault = Convert.ToInt32(objCmd.ExecuteScalar().ToString());
				return intDefault;

			}
			catch (Exception err)
			{
				// The ToString result is discarded; the exception is dropped and control falls
				// through to return intDefault.
				err.ToString();
			}
			finally
			{
				if(conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
			}

			return intDefault;
		}

		#endregion
		
		#region ADD NEW GROUP
		/// <summary>
		/// Inserts a group without a ParentGID after checking that the name is unused. Returns 1
		/// when the name already exists and 2 after inserting; database errors propagate to the
		/// caller.
		/// </summary>
		public static int AddGroup(string GroupName, string GroupDesc)
		{
			OleDbConnection conn = new OleDbConnection();
			object Exists = null;

			try
			{
				conn = DataManager.GetConnection();
				
				// With select *, ExecuteScalar returns the first column of the first row; null
				// there means no group has this name.
				string strIsGroupExists = "select * from Groups where GroupName = '" + EscapeSql(GroupName) + "'";
				OleDbCommand objCmd = new OleDbCommand(strIsGroupExists,conn);
				
				Exists = objCmd.ExecuteScalar();
				// A DBNull first column converts to an empty string, so such a row also counts as
				// absent.
				if(Exists == null || Exists.ToString() == "")
				{
					string strInsertGroup = "insert into Groups(GroupName,GroupDesc) values ('"+ EscapeSql(GroupName) +"','" + EscapeSql(GroupDesc) + "')";
					objCmd = new OleDbCommand(strInsertGroup,conn);
					Exists = objCmd.ExecuteNonQuery();
					return 2;
				}
				else
				{
					return 1;
				}
			}
			catch(Exception err)
			{
				 throw err;

			}
			finally
			{
				if(conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
			}
		}

		/// <summary>
		/// This overload updates rather than inserts: it renames group GId and replaces its
		/// description, returning the affected row count, which is 0 when no group has that id. It
		/// makes no duplicate-name check, unlike UpdateGroupName.
		/// </summary>
		public static int AddGroup(string GroupName, string GroupDesc, int GId)
		{
			OleDbConnection conn = new OleDbConnection();
			try
			{
				conn = DataManager.GetConnection();
				string strInsertGroup = "Update Groups set GroupName='"+ EscapeSql(GroupName) +"',GroupDesc = '" + EscapeSql(GroupDesc) + "' where GID=" + GId;
				OleDbCommand objCmd = new OleDbCommand(strInsertGroup,conn);
				int Exists = objCmd.ExecuteNonQuery();
				return Exists;
			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				if(conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
			}
  
		}
		#endregion
	
		/// <summary>
		/// Moves each contact listed in DsData.Tables[0] into group GID by its PBID column, running
		/// one UPDATE per row on a shared command. Any exception returns false, and rows updated
		/// before it keep their new GID because nothing is rolled back. An empty table returns true
		/// without changing anything.
		/// </summary>
		public static bool UpdateContactGroups(int GID, DataSet DsData)
		{
			OleDbConnection conn = new OleDbConnection();
			try
			{
				conn = DataManager.GetConnection();
				OleDbCommand objCommand = new OleDbCommand();
				DataTable dtPhone = new DataTable();
				dtPhone = DsData.Tables[0];
				for(int i = 0; i < DsData.Tables[0].Rows.Count; i ++)
				{
					objCommand.CommandText = "Update phonebook set GID=" + GID + 
						" where PBID = " + dtPhone.Rows[i]["PBID"].ToString() ;
					objCommand.Connection = conn;
					objCommand.ExecuteNonQuery();
				}
				return true;
			}
			catch(Exception err)
			{
				err.ToString();
				return false;
			}
			finally
			{
				if(conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
			}
		}

		#region update group name


		/// <summary>
		/// Renames the group called strOldGroup. The first query looks for another group already
		/// using the trimmed new name, excluding rows with the old name, so keeping the name while
		/// changing only the description is allowed. Returns the number of rows updated, or 2 when
		/// the name is taken.
		/// </summary>
		public static int UpdateGroupName(string GroupName, string GroupDesc, string strOldGroup)
		{
			OleDbConnection conn = new OleDbConnection();
			int intRowCount = 0;
			try
			{
				conn = DataManager.GetConnection();
				string strIsGroupExists = "select GID from Groups where GroupName = '" + EscapeSql(GroupName.Trim()) + "' and GroupName <> '" + EscapeSql(strOldGroup) + "'";
				
				OleDbCommand objCmd = new OleDbCommand(strIsGroupExists,conn);

				if(objCmd.ExecuteScalar() == null)
				{
					// Every group named strOldGroup is updated, whatever its parent.
					string strInsertGroup = "Update Groups set GroupName='"+ EscapeSql(GroupName) +"',GroupDesc = '" + EscapeSql(GroupDesc) + "' where GroupName='" + EscapeSql(strOldGroup) + "'";
					objCmd = new OleDbCommand(strInsertGroup,conn);
					intRowCount = objCmd.ExecuteNonQuery();
				}
				else
				{
					intRowCount = 2;
				}
				return intRowCount;
			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				if(conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
			}

		}
		#endregion
		#region DELETE GROUPS
		/// <summary>
		/// Deletes only the Groups row and returns the row count; contacts and subgroups are left
		/// for the caller, as DeleteGroups does.
		/// </summary>
		public static int DeleteGroup(int GId)
		{
			OleDbConnection conn = new OleDbConnection();
			try
			{
				conn = DataManager.GetConnection();
				string strIsGroupExists = "Delete from Groups where GID=" + GId;
				OleDbCommand objCmd = new OleDbCommand(strIsGroupExists,conn);
				int intRowsAfftected = objCmd.ExecuteNonQuery();
				return intRowsAfftected;
			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				if(conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
			}		
		}

		/// <summary>
		/// Deletes every contact whose GID is GId and returns how many were removed.
		/// </summary>
		public static int DeleteGroupContacts(int GId)
		{
			OleDbConnection conn = new OleDbConnection();
			try
			{
				conn = DataManager.GetConnection();
				string strIsGroupExists = "Delete from Phonebook where GID=" + GId;
				OleDbCommand objCmd = new OleDbCommand(strIsGroupExists,conn);
				int intRowsAfftected = objCmd.ExecuteNonQuery();
				return intRowsAfftected;
			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				if(conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
			}		
		}
		#endregion
		#region Birthday List

		/// <summary>
		/// Returns contacts whose date of birth has today's day and month, for all groups or for
		/// groups with the given name. FirstNameDisplay joins the name and number as "First,
		/// number" for display, while FirstName stays plain. Errors propagate to the caller.
		/// </summary>
		public static DataSet GetBirthdays(string strGrpName,string strOccassion) 
		{
			OleDbConnection conn = null;
			DataSet dsData = null;
			OleDbDataAdapter objAdapter = null;
			string strGetGroup = string.Empty;
			
			try
			{
				if(strGrpName == "All Groups")
				{	
					// Year is ignored and only day and month of the database's current date are
					// compared, so a birthday on 29 February matches only in leap years.
					strGetGroup = "select GID, Mobileno, (FirstName +', ' + Mobileno) as FirstNameDisplay, FirstName as FirstName from Phonebook where datepart('d',dob) = datepart('d',date()) and datepart('m',dob) = datepart('m',date())";
				}
				else
				{
					strGetGroup = "select GID, Mobileno, (FirstName +', ' + Mobileno) as FirstNameDisplay,FirstName as FirstName from Phonebook where GID in (select GID from Groups where GroupName = '" + EscapeSql(strGrpName) + "') and datepart('d',dob) = datepart('d',date()) and datepart('m',dob) = datepart('m',date())";
				}
			
				dsData = new DataSet();
				conn = DataManager.GetConnection();
				OleDbCommand objCOmmand = new OleDbCommand(strGetGroup,conn);
				// The adapter opens the connection if it is closed and restores that state after
				// Fill; the finally still closes it if it is left open.
				objAdapter = new OleDbDataAdapter(objCOmmand);
				objAdapter.Fill(dsData);
				return dsData;
			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				if(conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
			}


		}

		#endregion

		#region Lucky Draw List

		/// <summary>
		/// strGrpName "0" selects every contact; any other value is treated as a group name. The
		/// subquery uses =, so it needs at most one group with that name. On error the method
		/// returns dsData instead of throwing: null if the failure came before the DataSet was
		/// created, otherwise the set as filled so far.
		/// </summary>
		public static DataSet GetLuckyDraw(string strGrpName) 
		{
			OleDbConnection conn = null;
			DataSet dsData = null;
			OleDbDataAdapter objAdapter = null;
			string strGetGroup = string.Empty;
			
			try
			{
				if(strGrpName == "0")
				{	
					// FirstName is replaced in the result by "name, number", so callers get no
					// plain first name here.
					strGetGroup = "select GID, Mobileno, (FirstName+', ' +Mobileno) as FirstName from Phonebook";
				}
				else
				{
					strGetGroup = "select GID, Mobileno, (FirstName+', ' +Mobileno) as FirstName from Phonebook where GID  = (select GId from Groups where GroupName = '" + EscapeSql(strGrpName) + "')";
				}
			
				dsData = new DataSet();
				conn = DataManager.GetConnection();
				OleDbCommand objCOmmand = new OleDbCommand(strGetGroup,conn);
				objAdapter = new OleDbDataAdapter(objCOmmand);
				objAdapter.Fill(dsData);
				return dsData;
			}
			catch(Exception err)
			{
				return dsData;
			}
			finally
			{
				if(conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
			}


		}

		#endregion

		#region Search Contacts
		/// <summary>
		/// Searches Phonebook. A comma in strSearchText switches to exact matching: each trimmed,
		/// escaped piece goes into an IN list, so 'ann, bob' gives 'ann','bob'. Without a comma,
		/// the whole text is matched with LIKE '%text%'. strCriteria 'All' tests ten columns joined
		/// by OR; any other value must name a Phonebook column, checked against the schema, or an
		/// ArgumentException is thrown.
		/// </summary>
		public static DataSet GetSearchData(string strSearchText,string strCriteria)
		{
			OleDbConnection conn = null;
			DataSet dsData = null;
			OleDbDataAdapter objAdapter = null;
			string strSearch = string.Empty;
			
			try
			{
				
				conn = DataManager.GetConnection();
				string [] strCommaSeperated = strSearchText.Split(',');
				System.Text.StringBuilder sbContacts = new System.Text.StringBuilder();
				bool OrCondition = false;
				// The escaped whole text is used only in the LIKE branches, and a single term is
				// not trimmed.
				string strSafeSearchText = EscapeSql(strSearchText);
					
				if( strCommaSeperated.Length > 1)
				{
					OrCondition = true;
					for (int i=0;i<strCommaSeperated.Length ;i++)
					{
						if(i == strCommaSeperated.Length -1)
						{
							sbContacts.Append("'" + EscapeSql(strCommaSeperated[i].Trim()) + "'"); 
						}
						else
						{
							sbContacts.Append("'" + EscapeSql(strCommaSeperated[i].Trim()) + "'" + ",");
						}
						
					}
				}

				if (strCriteria == "All")
				{
					if(OrCondition)
					{
						// The same IN list is repeated for each of the ten columns, so 'ann,bob'
						// finds a contact whose city or email equals either term exactly.
						strSearch = "select * from PhoneBook where FirstName in (" + sbContacts.ToString() + ")" + "OR LastName in (" + sbContacts.ToString() + ")" + "OR Email in (" + sbContacts.ToString() + ")" + "OR MobileNo in (" + sbContacts.ToString() + ")" + "OR Address in (" + sbContacts.ToString() + ")" + "OR City in (" + sbContacts.ToString() + ")" + "OR HomeTel in (" + sbContacts.ToString() + ")" + "OR OfficeTel in (" + sbContacts.ToString() + ")" + "OR PostalCode in (" + sbContacts.ToString() + ")" + "OR URL in (" + sbContacts.ToString() + ")";
					}
					else
					{
						// The % on both sides matches the text anywhere in any listed column. Only
						// quotes are escaped, so a % or _ typed by the user acts as a wildcard.
						strSearch = "select * from PhoneBook where FirstName like '%" + strSafeSearchText + "%'" + "OR LastName like '%" + strSafeSearchText + "%'" + "OR Email like '%" + strSafeSearchText + "%'" + "OR MobileNo like '%" + strSafeSearchText + "%'" + "OR Address like '%" + strSafeSearchText + "%'" + "OR City like '%" + strSafeSearchText + "%'" + "OR HomeTel like '%" + strSafeSearchText + "%'" + "OR OfficeTel like '%" + strSafeSearchText + "%'" + "OR PostalCode like '%" + strSafeSearchText + "%'" + "OR URL like '%" + strSafeSearchText + "%'" + "";
					}
				}
				else if(OrCondition)
				{
					// The schema check runs before strCriteria is placed inside brackets, so only
					// an existing column name reaches the SQL; the match ignores case.
					if(!IsPhonebookColumn(conn, strCriteria))
					{
						throw new ArgumentException("Unknown search column: " + strCriteria);
					}
					strSearch = "select * from phoneBook where [" + strCriteria + "] in (" + sbContacts.ToString() + ")";
				}
				else
				{
					if(!IsPhonebookColumn(conn, strCriteria))
					{
						throw new ArgumentException("Unknown search column: " + strCriteria);
					}
					strSearch = "select * from PhoneBook where [" + strCriteria + "] like '%" + strSafeSearchText + "%'" + "";
				}
				dsData = new DataSet();
				OleDbCommand objCOmmand = new OleDbCommand(strSearch,conn);
				objAdapter = new OleDbDataAdapter(objCOmmand);
				objAdapter.Fill(dsData);
				return dsData;
			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				if(conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
			}


		}

		#endregion


		#region ADD NEW GROUP WITH GROUPID
		/// <summary>
		/// This method is used for creating a new group
		/// it adds the group name ,groupdescriptor and parent group id to the table Groups
		/// </summary>
		/// <param name="GroupName"></param>
		/// <param name="GroupDesc"></param>
		/// <param name="ParentId"></param>
		/// <returns></returns>
		public static int AddNewGroup(string GroupName, string GroupDesc,int ParentId)
		{
			// Inserts a child group under ParentId without checking for duplicates. Returns 2 on
			// success and 1 for any exception, whose details are dropped. ParentId is written as a
			// quoted literal, which the database must convert to the ParentGID column type.
			OleDbConnection conn = new OleDbConnection();
			string strInsertGroup = string.Empty;
			OleDbCommand objCmd = new OleDbCommand();
			int intReturn;

			try
			{
				conn = DataManager.GetConnection();

				strInsertGroup = "insert into Groups(GroupName,GroupDesc,ParentGID) values ('"+ EscapeSql(GroupName) +"','" + EscapeSql(GroupDesc) + "','" + ParentId + "')";
				objCmd = new OleDbCommand(strInsertGroup,conn);
				objCmd.ExecuteNonQuery();
				intReturn = 2;
				
			}
			catch(Exception)
			{
                intReturn = 1;

			}
			finally
			{
				if(conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
			}
			return intReturn;
		}
		#endregion

		/// <summary>
		/// Deletes a group, its contacts and, recursively, every descendant. Subgroups are read
		/// before the parent row is deleted, and each child call then reads its own children.
		/// Example: deleting A with child B and grandchild C removes A and its contacts, then B and
		/// its contacts, then C and its contacts. If GetSubGroups returns no table, nothing is
		/// deleted.
		/// </summary>
		public static void DeleteGroups(int GroupId)
		{
			DataSet SubGroups = GetSubGroups(GroupId);
				
			if(SubGroups.Tables.Count > 0)
			{
				if(SubGroups.Tables[0].Rows.Count == 0)
				{
					int i1 =DeleteGroup(GroupId);
					int i2=DeleteGroupContacts(GroupId);
					return;
				}
				else
				{
					int i1 =DeleteGroup(GroupId);
					int i2=DeleteGroupContacts(GroupId);
					for(int icount = SubGroups.Tables[0].Rows.Count, iLoop = 0 ; iLoop < icount; iLoop++)
					{
						DeleteGroups(Convert.ToInt32(SubGroups.Tables[0].Rows[iLoop]["GID"]));
						continue;	
					}	
				}
			}


		}
		/// <summary>
		/// Returns all columns of the direct children of GId; grandchildren need further calls, as
		/// DeleteGroups and GetAllGroupPhones make.
		/// </summary>
		public static DataSet GetSubGroups(int GId)
		{
			string strGetSUbGroup = "select * from groups where ParentGID=" + GId;
			DataSet dsData = DataManager.ExecuteQuery(strGetSUbGroup);
			return dsData;
		}

		#region update group name


		/// <summary>
		/// Parent-scoped rename. Returns 2 when a sibling under NodeId already has the trimmed new
		/// name; otherwise it updates the group named strOldGroup under that parent and returns the
		/// row count. Unlike the three-argument overload, the old name is not excluded, so keeping
		/// the same name while changing only the description also finds a match and returns 2.
		/// </summary>
		public static int UpdateGroupName(string GroupName, string GroupDesc, string strOldGroup, int NodeId)
		{
			OleDbConnection conn = new OleDbConnection();
			int intRowCount = 0;
			try
			{
				conn = DataManager.GetConnection();
				string strIsGroupExists = "select GID from Groups where GroupName = '" + EscapeSql(GroupName.Trim()) + "' and ParentGID = " + NodeId;
				
				OleDbCommand objCmd = new OleDbCommand(strIsGroupExists,conn);

				if(objCmd.ExecuteScalar() == null)
				{
					string strInsertGroup = "Update Groups set GroupName='"+ EscapeSql(GroupName) +"',GroupDesc = '" + EscapeSql(GroupDesc) + "' where GroupName='" + EscapeSql(strOldGroup) + "' and ParentGID = " + NodeId;
					objCmd = new OleDbCommand(strInsertGroup,conn);
					intRowCount = objCmd.ExecuteNonQuery();
				}
				else
				{
					intRowCount = 2;
				}
				return intRowCount;
			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				if(conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
			}

		}
		#endregion

		/// <summary>
		/// Collects a group's contacts plus those of all its descendants. For a named group it
		/// fetches the group's own rows by GroupId, then recurses into each direct child, using
		/// column 0 as the child id and column 1 as its name, and merges each result into one
		/// DataSet; Merge appends rows into the table with the same name. 'All Groups' skips
		/// recursion. Errors are shown in a message box and then rethrown.
		/// </summary>
		public static DataSet GetAllGroupPhones(string strGrpName,string NetworkType, int GroupId)
		{
			DataSet dsData = new DataSet();
			try
			{
				if(strGrpName != "All Groups")
				{
					DataSet SubGroups = new DataSet();
					DataSet ssSubGroup = new DataSet();
					
					ssSubGroup = GetSubGroups(GroupId);
					
					if(ssSubGroup.Tables.Count > 0)
					{
						if(ssSubGroup.Tables[0].Rows.Count == 0)
						{
							dsData = GetGroupPhones(strGrpName,NetworkType, GroupId);
							return dsData;
						}
						else
						{
							dsData = GetGroupPhones(strGrpName,NetworkType, GroupId);
							int iDataCount1 = dsData.Tables[0].Rows.Count;

							for(int icount = ssSubGroup.Tables[0].Rows.Count, iLoop = 0; iLoop < icount; iLoop++)
							{
								// Each recursive call applies the same network filter, so the
								// merged set holds only matching numbers at every level.
								SubGroups = GetAllGroupPhones(ssSubGroup.Tables[0].Rows[iLoop][1].ToString(),NetworkType, Convert.ToInt32(ssSubGroup.Tables[0].Rows[iLoop][0]));
								dsData.Merge(SubGroups);
								continue;
							}
						}
					}
				}
				else
				{
					dsData = GetGroupPhones(strGrpName, NetworkType, GroupId);
				}
				return dsData;
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message + "\n" + err.StackTrace);
				throw err;
			}
		}

		#region GET GROUP CONTACTS

		/// <summary>
		/// Same four cases as the two-argument overload, except that a named group is matched by
		/// GroupId alone; strGrpName only decides whether the 'All Groups' branches apply. Returns
		/// null when the network has no row or an empty prefix list.
		/// </summary>
		public static DataSet GetGroupPhones(string strGrpName, string NetworkType, int GroupId) 
		{
			DataSet dsPhones = null, dsNetworkprefix=null;
			string strMobileNos="";
			string strGroupPhones;
			try
			{
				if(strGrpName == "All Groups" && NetworkType == "All")
				{
					strGroupPhones = "select GID,Mobileno,FirstName,LastName from Phonebook";
					dsPhones = DataManager.ExecuteQuery(strGroupPhones);
				}
				else if(strGrpName == "All Groups" && NetworkType != "All")
				{
			   

					strGroupPhones="select prefixes from NetworkTypes where NetName = '" + EscapeSql(NetworkType) + "'";
					dsNetworkprefix = DataManager.ExecuteQuery(strGroupPhones);
					if(dsNetworkprefix.Tables[0].Rows.Count > 0)
					{
						// strMobileNos first holds the raw prefix list and is reset after
						// splitting so it can collect the built patterns.
						strMobileNos = dsNetworkprefix.Tables[0].Rows[0][0].ToString();
						if(strMobileNos != "")
						{
							string[] strCommaSeprated = strMobileNos.Split(',');
							strMobileNos = "";
						
							for(int i=0;i<strCommaSeprated.Length;i++)
							{
								strMobileNos = strMobileNos + "\"%" + strCommaSeprated[i].ToString() + "______\" or Mobileno like ";
							}

                            strMobileNos = strMobileNos.Remove(strMobileNos.Length - 17, 16);//Remove the last OR from the string
						
							strGroupPhones = "select GID,Mobileno,FirstName,LastName from Phonebook where Mobileno like " + strMobileNos + "";
							dsPhones = DataManager.ExecuteQuery(strGroupPhones);
						}
					}
				
				}
				else if(NetworkType == "All")
				{
					strGroupPhones = "select GID,Mobileno,FirstName,LastName from Phonebook where GID =" + GroupId;
					dsPhones = DataManager.ExecuteQuery(strGroupPhones);
				}
				else
				{
					strGroupPhones="select prefixes from NetworkTypes where NetName = '" + EscapeSql(NetworkType) + "'";
					dsNetworkprefix = DataManager.ExecuteQuery(strGroupPhones);
					if(dsNetworkprefix.Tables[0].Rows.Count > 0)
					{
						strMobileNos = dsNetworkprefix.Tables[0].Rows[0][0].ToString();
						if(strMobileNos != "")
						{

							string[] strCommaSeprated = strMobileNos.Split(',');
							strMobileNos = "";
						
							for(int i=0;i<strCommaSeprated.Length;i++)
							{
								strMobileNos = strMobileNos + "'%" + strCommaSeprated[i].ToString() + "______' or Mobileno like ";
							}

                            strMobileNos = strMobileNos.Remove(strMobileNos.Length - 17, 16);//Remove the last OR from the string
							
							// The GID test is ANDed with the parenthesised OR chain, so every OR
							// stays within the group filter; GroupId 5 with prefix 91 selects
							// contacts of group 5 whose number matches '%91______'.
							strGroupPhones = "select GID,Mobileno,FirstName,LastName from Phonebook where GID = " + GroupId + "and (Mobileno like " + strMobileNos + ")" ;
							dsPhones = DataManager.ExecuteQuery(strGroupPhones);
						}
					}
			
				}
			}
			catch(Exception err)
			{
				throw err;
			}
			return dsPhones;
		}
		#endregion

		/// <summary>
		/// Returns every column of the contacts in group GId, except that GId 150 returns every
		/// contact whose GID is not 150. The connection from GetConnection is closed first because
		/// the adapter opens a closed connection itself for Fill and closes it again afterwards.
		/// </summary>
		public static DataSet GetGroupContacts(int GId)
		{
			OleDbConnection objConn = new OleDbConnection();
			string strGetGroup = "";
			try
			{
				DataSet dsData = new DataSet();
				objConn = DataManager.GetConnection();
				if(objConn.State == ConnectionState.Open)
				{
					objConn.Close();
				}
				if(GId==150)
				{
					strGetGroup = "select * from Phonebook where GID <>" + GId;
				}
				else
				{
					strGetGroup = "select * from Phonebook where GID=" + GId;
				}
				OleDbDataAdapter objAdapter = new OleDbDataAdapter(strGetGroup,objConn);
				objAdapter.Fill(dsData);
				return dsData;
			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				if(objConn.State == ConnectionState.Open)
				{
					objConn.Close();
				}
			}
		}
		/// <summary>
		/// Returns every column of every contact, closing the connection first and letting the
		/// adapter open it, as GetGroupContacts does.
		/// </summary>
		public static  DataSet GetALLGroupsContacts()
		{
			OleDbConnection objConn = new OleDbConnection();
			try
			{
				DataSet dsData = new DataSet();
				objConn = DataManager.GetConnection();
				if(objConn.State == ConnectionState.Open)
				{
					objConn.Close();
				}
				string strGetGroup = "select * from Phonebook ";
				
				OleDbDataAdapter objAdapter = new OleDbDataAdapter(strGetGroup,objConn);
				objAdapter.Fill(dsData);
				return dsData;
			}
			catch(Exception err)
			{
				throw err;
			}
			finally
			{
				if(objConn.State == ConnectionState.Open)
				{
					objConn.Close();
				}
			}
		}
	}
}
