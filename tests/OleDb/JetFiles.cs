using System;
using System.Data.OleDb;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace DeviceManager.Tests.OleDb
{
	/// <summary>
	/// The data files the OleDb tests read: an Access database (an SQLite file for the stand-in)
	/// with contacts, an outbox and sent items, and a one-sheet Excel workbook written as the
	/// zip of XML parts that an .xlsx is.
	/// </summary>
	static class JetFiles
	{
		public static string TempFile(string extension)
		{
			return Path.Combine(Path.GetTempPath(), "oledb-" + Guid.NewGuid().ToString("N").Substring(0, 8) + extension);
		}

		public static string ConnectionString(string file)
		{
			return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file + ";Jet OLEDB:Database Password=;Persist Security Info='False'";
		}

		public static string MakeAccess()
		{
			string file = TempFile(".mdb");
			File.WriteAllBytes(file, new byte[0]);
			using (OleDbConnection conn = new OleDbConnection(ConnectionString(file)))
			{
				conn.Open();
				foreach (string sql in new string[] {
					"create table Phonebook (PBID INTEGER PRIMARY KEY AUTOINCREMENT, GID int, FirstName text, LastName text, DOB text, Mobileno text)",
					"create table Outbox (RecId INTEGER PRIMARY KEY AUTOINCREMENT, Id int, Status int, PhoneNo text)",
					"create table SentItems (Sender text, Name text, [Date & Time] datetime, Message text, SentItemId text, Status text)",
					"insert into Phonebook (GID, FirstName, LastName, Mobileno) values (1, 'Ann', 'Lee', '98765')",
					"insert into Phonebook (GID, FirstName, LastName, Mobileno) values (2, 'Bob', 'Ray', '12345')",
					"insert into Outbox (Id, Status, PhoneNo) values (1, 1, 'p1')",
					"insert into Outbox (Id, Status, PhoneNo) values (1, 2, 'p2')",
					"insert into Outbox (Id, Status, PhoneNo) values (2, 3, 'p3')",
					"insert into Outbox (Id, Status, PhoneNo) values (2, 4, 'p4')" })
				{
					new OleDbCommand(sql, conn).ExecuteNonQuery();
				}
			}
			return file;
		}

		/// <summary>
		/// Sheet1: FirstName, Mobileno (numbers, as Excel keeps them) and City; one row per contact.
		/// </summary>
		public static string MakeWorkbook(params string[][] contacts)
		{
			string file = TempFile(".xlsx");
			StringBuilder rows = new StringBuilder();
			rows.Append(Row(1, new string[] { "FirstName", "Mobileno", "City" }));
			for (int i = 0; i < contacts.Length; i++)
				rows.Append(Row(i + 2, contacts[i]));
			const string main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
			const string rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
			using (ZipArchive zip = new ZipArchive(File.Create(file), ZipArchiveMode.Create))
			{
				Part(zip, "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
					+ "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
					+ "<Default Extension=\"xml\" ContentType=\"application/xml\"/>"
					+ "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>"
					+ "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
				Part(zip, "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
					+ "<Relationship Id=\"rId1\" Type=\"" + rel + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
				Part(zip, "xl/workbook.xml", "<workbook xmlns=\"" + main + "\" xmlns:r=\"" + rel + "\">"
					+ "<sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
				Part(zip, "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
					+ "<Relationship Id=\"rId1\" Type=\"" + rel + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
				Part(zip, "xl/worksheets/sheet1.xml", "<worksheet xmlns=\"" + main + "\"><sheetData>" + rows + "</sheetData></worksheet>");
			}
			return file;
		}

		// Numbers go in as numbers, anything else as an inline string.
		static string Row(int number, string[] cells)
		{
			StringBuilder row = new StringBuilder("<row r=\"" + number + "\">");
			for (int i = 0; i < cells.Length; i++)
			{
				string reference = (char)('A' + i) + number.ToString();
				double value;
				if (double.TryParse(cells[i], out value))
					row.Append("<c r=\"" + reference + "\"><v>" + cells[i] + "</v></c>");
				else
					row.Append("<c r=\"" + reference + "\" t=\"inlineStr\"><is><t>" + cells[i] + "</t></is></c>");
			}
			return row.Append("</row>").ToString();
		}

		static void Part(ZipArchive zip, string name, string xml)
		{
			using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open()))
				writer.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + xml);
		}
	}
}
