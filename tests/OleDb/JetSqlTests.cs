using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using TemplatWizard;
using Xunit;

namespace DeviceManager.Tests.OleDb
{
	/// <summary>
	/// The Jet SQL the program sends gives Jet's results through the OleDb stand-in: read as the
	/// wizard reads a query (DBConnection, first row) and run as the program's data code runs it.
	/// </summary>
	public class JetSqlTests : IDisposable
	{
		readonly string file = JetFiles.MakeAccess();

		public void Dispose()
		{
			File.Delete(file);
		}

		DataRow FirstRow(string query)
		{
			DBConnection db = new DBConnection("", "", file);
			var conn = db.GetAccessconnection();
			DataSet ds = db.ExecuteAccessQuery(query, conn);
			conn.Close();
			Assert.NotNull(ds);
			return ds.Tables["Temp"].Rows[0];
		}

		OleDbConnection Open()
		{
			OleDbConnection conn = new OleDbConnection(JetFiles.ConnectionString(file));
			conn.Open();
			return conn;
		}

		[Fact]
		public void TopLimitsTheRowsOfItsOwnSelect()
		{
			DataSet ds = new DataSet();
			OleDbConnection conn = new OleDbConnection(JetFiles.ConnectionString(file));
			new OleDbDataAdapter("select Top 2 * from Outbox where status < 4 order by RecId desc", conn).Fill(ds);
			Assert.Equal(ConnectionState.Closed, conn.State);
			Assert.Equal(2, ds.Tables[0].Rows.Count);
			Assert.Equal(3, ds.Tables[0].Rows[0]["RecId"]);

			// The wizard wraps the query in "select top 1 * from (...)": both limits hold.
			DataRow first = FirstRow("select top 3 RecId from Outbox order by RecId desc");
			Assert.Single(first.Table.Rows);
			Assert.Equal(4, first["RecId"]);
		}

		[Fact]
		public void IifConcatenationQuotesAndBracketsAsJetReadsThem()
		{
			DataRow row = FirstRow("select iif(GID=1,'one',iif(GID=2,'two')) as Named, iif(GID=5,'five') as NoElse, "
				+ "(FirstName +', ' + Mobileno) as Display, FirstName+LastName as FullName, GID + PBID as Total, "
				+ "\"it's \"\"quoted\"\"\" as Quoted, [Mobileno] from Phonebook where FirstName = \"Ann\" and GID=1and PBID=1");
			Assert.Equal("one", row["Named"]);
			Assert.Equal(DBNull.Value, row["NoElse"]);
			Assert.Equal("Ann, 98765", row["Display"]);
			Assert.Equal("AnnLee", row["FullName"]);
			Assert.Equal(2, row["Total"]);
			Assert.Equal("it's \"quoted\"", row["Quoted"]);
			Assert.Equal("98765", row["Mobileno"]);
		}

		[Fact]
		public void DatesAreStoredAndComparedAsJetDates()
		{
			using (OleDbConnection conn = Open())
			{
				// A time stamp given as text goes into the date column as a date, and a #date#
				// literal made from it finds the row (DBUtilities.InsertSentItems / DeleteSenItem).
				string timeStamp = new DateTime(2007, 12, 31, 13, 2, 3).ToString();
				OleDbCommand insert = new OleDbCommand("insert into SentItems values(?, ?, ?, ?,?,'Sending')", conn);
				foreach (string value in new string[] { "me", "Friends", timeStamp, "Hello", "1" })
					insert.Parameters.AddWithValue("?", value);
				Assert.Equal(1, insert.ExecuteNonQuery());
				Assert.Equal(new DateTime(2007, 12, 31, 13, 2, 3), new OleDbCommand("select [Date & Time] from SentItems", conn).ExecuteScalar());
				Assert.Equal(1, new OleDbCommand("Delete from SentItems where [Date & Time]=#" + Convert.ToDateTime(timeStamp) + "#", conn).ExecuteNonQuery());

				// Birthdays today: datepart('d'|'m') against date(), on dates kept as text
				// (GroupManager's birthday list over Phonebook.DOB).
				new OleDbCommand("update Phonebook set DOB = '" + DateTime.Today.AddYears(-28).ToString("yyyy/MM/dd") + "' where FirstName = 'Ann'", conn).ExecuteNonQuery();
				new OleDbCommand("update Phonebook set DOB = '" + DateTime.Today.AddDays(-40).ToString("yyyy/MM/dd") + "' where FirstName = 'Bob'", conn).ExecuteNonQuery();
				new OleDbCommand("insert into Phonebook (GID, FirstName, DOB) values (1, 'Cy', '')", conn).ExecuteNonQuery();
				DataSet ds = new DataSet();
				new OleDbDataAdapter("select FirstName from Phonebook where datepart('d',dob) = datepart('d',date()) and datepart('m',dob) = datepart('m',date())", conn).Fill(ds);
				Assert.Single(ds.Tables[0].Rows);
				Assert.Equal("Ann", ds.Tables[0].Rows[0]["FirstName"]);

				// Text that is no date can't go into a date column.
				Exception error = Assert.ThrowsAny<Exception>(() => new OleDbCommand("update SentItems set [Date & Time] = 'soon'", conn).ExecuteNonQuery());
				Assert.Equal("Data type mismatch in criteria expression.", error.Message);
			}
		}

		[Fact]
		public void QuestionMarksBindByPositionWhateverTheirNames()
		{
			using (OleDbConnection conn = Open())
			{
				OleDbCommand count = new OleDbCommand("select count(*) from Outbox where Status=? and PhoneNo = ?", conn);
				count.Parameters.AddWithValue("@status", 2);
				count.Parameters.AddWithValue("PBID", "p2");
				Assert.Equal(1, count.ExecuteScalar());

				count.Parameters.Clear();
				count.Parameters.AddWithValue("?", 2);
				Exception error = Assert.ThrowsAny<Exception>(() => count.ExecuteScalar());
				Assert.Equal("No value given for one or more required parameters.", error.Message);

				// No row gives null; an empty aggregate gives DBNull.
				Assert.Null(new OleDbCommand("select PBID from Phonebook where FirstName = 'Nobody'", conn).ExecuteScalar());
				Assert.Equal(DBNull.Value, new OleDbCommand("select max(PBID) from Phonebook where GID = 9", conn).ExecuteScalar());
			}
		}

		[Fact]
		public void TextComparesWithoutCaseAsJetDoes()
		{
			using (OleDbConnection conn = Open())
			{
				// GroupManager.GetSearchData's comma list, from the toolbar search that lowercases the text.
				DataSet ds = new DataSet();
				new OleDbDataAdapter("select * from PhoneBook where FirstName in ('ann','bob')OR LastName in ('ann','bob')", conn).Fill(ds);
				Assert.Equal(2, ds.Tables[0].Rows.Count);

				OleDbCommand count = new OleDbCommand("select count(*) from Phonebook where LastName = ? and FirstName not in ('ANN')", conn);
				count.Parameters.AddWithValue("?", "RAY");
				Assert.Equal(1, count.ExecuteScalar());
			}
		}
	}
}
