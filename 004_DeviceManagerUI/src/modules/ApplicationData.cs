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
