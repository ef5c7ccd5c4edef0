using System;
using System.Data;

namespace DeviceManager.UI.modules
{
	/// <summary>
	/// The typed DataSet the group trees bind to: table Test holds one row per group,
	/// with its id, its name and its parent's id.
	/// </summary>
	public class ApplicationData : DataSet
	{
		private TestDataTable tableTest;

		public ApplicationData()
		{
			this.DataSetName = "ApplicationData";
			this.tableTest = new TestDataTable();
			this.Tables.Add(this.tableTest);
		}

		/// <summary>Every group of SMSDB (GroupManager.GetAllGroups), one Test row each, for a group tree.</summary>
		public static ApplicationData Groups()
		{
			ApplicationData groups = new ApplicationData();
			DataSet ds = GroupManager.GetAllGroups();
			if (ds.Tables.Count > 0)
			{
				foreach (DataRow dr in ds.Tables[0].Rows)
					groups.Test.AddTestRow(dr["GID"].ToString(), dr["GroupName"].ToString(), dr["ParentGID"].ToString());
			}
			return groups;
		}

		public TestDataTable Test
		{
			get
			{
				return this.tableTest;
			}
		}

		public class TestDataTable : DataTable
		{
			public TestDataTable() : base("Test")
			{
				this.Columns.Add("ID", typeof(string));
				this.Columns.Add("Name", typeof(string));
				this.Columns.Add("ParentID", typeof(string));
			}

			public DataRow AddTestRow(string ID, string Name, string ParentID)
			{
				DataRow row = this.NewRow();
				row["ID"] = ID;
				row["Name"] = Name;
				row["ParentID"] = ParentID;
				this.Rows.Add(row);
				return row;
			}
		}
	}
}
