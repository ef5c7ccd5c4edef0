using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TemplatWizard;
using Xunit;

namespace DeviceManager.Tests.OleDb
{
	/// <summary>
	/// TemplatWizard: DBConnection on an Access database and an Excel workbook, the Security
	/// pair, and the Template wizard writing a Templates.xml row. In the "App"
	/// collection because the wizard writes the Templates.xml the program's tests read.
	/// </summary>
	[Collection("App")]
	public class TemplatWizardTests
	{
		[Fact]
		public void DBConnectionRunsAQueryOnAnAccessDatabase()
		{
			string file = JetFiles.MakeAccess();
			try
			{
				DBConnection db = new DBConnection("admin", "", file);
				Assert.True(db.GetAccessConnection());
				var conn = db.GetAccessconnection();
				DataSet ds = db.ExecuteAccessQuery("select FirstName, Mobileno from Phonebook order by FirstName desc", conn);
				DataTable columns = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, null);
				conn.Close();
				Assert.Equal("Bob", ds.Tables["Temp"].Rows[0]["FirstName"]);
				Assert.Single(ds.Tables["Temp"].Rows);
				Assert.Contains(columns.Select("TABLE_NAME = 'Phonebook'"), row => row["COLUMN_NAME"].ToString() == "Mobileno");

				// A missing file fails as Jet does; Oracle's provider can't be had here.
				Assert.False(new DBConnection("", "", file + ".gone").GetAccessConnection());
				Assert.Null(new DBConnection("", "", file + ".gone").GetAccessconnection());
				Assert.False(new DBConnection("orcl", "scott", "tiger", "").GetOracleConnection());
				Exception error = Assert.ThrowsAny<Exception>(() => new OleDbConnection(JetFiles.ConnectionString(file + ".gone")).Open());
				Assert.Equal("Could not find file '" + file + ".gone'.", error.Message);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void DBConnectionRunsAQueryOnAnExcelWorkbook()
		{
			string file = JetFiles.MakeWorkbook(new string[] { "Ann", "9876543210", "Pune" }, new string[] { "Bob", "9123456789", "Goa" });
			try
			{
				DBConnection db = new DBConnection(file);
				Assert.True(db.GetExcelConnection());
				var conn = db.GetExcelconnection();
				DataSet ds = db.ExecuteExcelQuery("select FirstName, Mobileno from [Sheet1$] where City = 'Goa'", conn);
				conn.Close();
				DataRow row = ds.Tables["Temp"].Rows[0];
				Assert.Equal("Bob", row["FirstName"]);
				// Excel keeps numbers as numbers, and Jet reads them as Double.
				Assert.Equal(9123456789d, row["Mobileno"]);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void SecurityRoundTripsTheValuesTheProgramStores()
		{
			foreach (string value in new string[] { "", "2", "true", "p@ss word;'<&>\"", "नमस्ते 9810" })
				Assert.Equal(value, Security.Decrypt(Security.Encrypt(value)));
			string secret = Security.Encrypt("secret");
			Assert.NotEqual("secret", secret);
			// Safe in XML and URLs as it is.
			Assert.Matches(new Regex("^[0-9A-F]+$"), secret);
			Assert.Equal("", Security.Encrypt(null));
			Assert.Equal("not encrypted", Security.Decrypt("not encrypted"));
		}

		static T Ctl<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		static DataRow[] Rows(string name)
		{
			DataSet templates = new DataSet();
			templates.ReadXml(Template.TemplatesFile);
			return templates.Tables[0].Select("Template = '" + name + "'");
		}

		[Fact]
		public void WizardWritesATemplateRowThatReadsBack()
		{
			string file = JetFiles.MakeAccess();
			string name = "Wizard " + Guid.NewGuid().ToString("N").Substring(0, 6);
			byte[] shipped = File.Exists(Template.TemplatesFile) ? File.ReadAllBytes(Template.TemplatesFile) : null;
			try
			{
				using (Template wizard = new Template())
				{
					wizard.Show();
					Ctl<TextBox>(wizard, "txtTemplate").Text = name;
					Ctl<ComboBox>(wizard, "cmbDataSource").SelectedItem = "MsAccess";
					Ctl<ComboBox>(wizard, "cmbDataBase").Text = "contacts.accdb";
					Assert.True(UcSelectTables.FileOption);
					Ctl<ComboBox>(wizard, "cmbDataBase").Text = file;
					Assert.False(UcSelectTables.FileOption);
					Ctl<TextBox>(wizard, "txtUserId").Text = "admin";
					Ctl<TextBox>(wizard, "txtPassword").Text = "s3cret";
					Ctl<TextBox>(wizard, "txtQuery").Text = "select * from Phonebook";

					// Finish needs the phone field, which comes from the query's columns.
					Ctl<Button>(wizard, "btnFinish").PerformClick();
					Assert.Contains("phone number field", Ctl<Label>(wizard, "lblStatus").Text);
					Ctl<Button>(wizard, "btnLoadColumns").PerformClick();
					ComboBox phone = Ctl<ComboBox>(wizard, "cmbPhoneNumberField");
					Assert.Equal(6, phone.Items.Count);
					phone.SelectedItem = "Mobileno";
					Ctl<ComboBox>(wizard, "cmbFirstNameField").SelectedItem = "FirstName";
					Ctl<TextBox>(wizard, "txtMessage").Text = "Hello <#FirstName#>";
					Ctl<CheckBox>(wizard, "chkInboxCopy").Checked = true;
					Ctl<Button>(wizard, "btnFinish").PerformClick();
					Assert.Equal(DialogResult.OK, wizard.DialogResult);
				}
				DataRow row = Rows(name)[0];
				Assert.Equal("MsAccess", row["DataSource"]);
				Assert.Equal(file, row["DataBase"]);
				Assert.Equal("admin", Security.Decrypt(row["UserId"].ToString()));
				Assert.NotEqual("s3cret", row["Password"]);
				Assert.Equal("s3cret", Security.Decrypt(row["Password"].ToString()));
				Assert.Equal("True", row["SavePassword"]);
				Assert.Equal("Mobileno", row["PhoneNumberField"]);
				Assert.Equal("FirstName", row["FirstNameField"]);
				Assert.Equal("", row["LastNameField"]);
				Assert.Equal("Hello <#FirstName#>", row["Message"]);
				Assert.Equal("False", row["SMSStatus"]);
				Assert.Equal("True", row["InboxCopy"]);

				// Editing shows the stored values and rewrites the same row.
				using (Template wizard = new Template(name))
				{
					wizard.Show();
					Assert.Equal("select * from Phonebook", Ctl<TextBox>(wizard, "txtQuery").Text);
					Assert.Equal("s3cret", Ctl<TextBox>(wizard, "txtPassword").Text);
					Assert.Equal("Mobileno", Ctl<ComboBox>(wizard, "cmbPhoneNumberField").Text);
					Ctl<TextBox>(wizard, "txtMessage").Text = "Bye <#FirstName#>";
					Ctl<Button>(wizard, "btnFinish").PerformClick();
				}
				Assert.Equal("Bye <#FirstName#>", Rows(name)[0]["Message"]);

				// A new template can't take a name in use.
				using (Template wizard = new Template())
				{
					wizard.Show();
					Ctl<TextBox>(wizard, "txtTemplate").Text = name;
					Ctl<Button>(wizard, "btnFinish").PerformClick();
					Assert.Contains("already exists", Ctl<Label>(wizard, "lblStatus").Text);
				}
				Assert.Single(Rows(name));
			}
			finally
			{
				if (shipped != null)
					File.WriteAllBytes(Template.TemplatesFile, shipped);
				else
					File.Delete(Template.TemplatesFile);
				File.Delete(file);
			}
		}
	}
}
