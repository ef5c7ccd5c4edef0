using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DeviceManager.UI.modules;
using Xunit;

namespace DeviceManager.Tests.App
{
	/// <summary>
	/// The program's data layer over the shipped SMSDB.dat, its config and data files.
	/// </summary>
	[Collection("App")]
	public class AppClassesTests
	{
		static string Unique(string name)
		{
			return name + " " + Guid.NewGuid().ToString("N").Substring(0, 6);
		}

		[Fact]
		public void DataManagerAnswersFromTheShippedDatabase()
		{
			// The seed rows: the root group, the networks, the password and the web options.
			int root = GroupManager.GetGroupId();
			Assert.True(root > 0);
			Assert.Equal("All Groups", GroupManager.GetInsertGroupName(root));
			Assert.Equal("9810,9818,9871,9899,9910", DataManager.ExecuteScalar("select prefixes from NetworkTypes where NetName = 'Airtel'"));
			Assert.Equal(6, DataManager.ExecuteQuery("select * from NetworkTypes").Tables[0].Rows.Count);
			Assert.Equal("admin", DeviceManager.UI.modules.DBUtilities.GetPassword());
			DataRow web = DataManager.DisplayWebOptions().Tables[0].Rows[0];
			Assert.Equal("http://sms.example/websms/", web[4]);
			Assert.Equal("http://sms.example/websms/", web[6]);

			// No row gives null; a failing statement gives null to the import and false to the
			// password change.
			Assert.Null(DataManager.ExecuteScalar("select GID from Groups where GroupName = 'no such group'"));
			Assert.Null(DataManager.ImportDuplicate("select count(*) from NoSuchTable"));
			Assert.False(DataManager.UpdatePWD("update NoSuchTable set pword = 'x'"));
			Assert.ThrowsAny<Exception>(() => DataManager.ExecuteNonQuery("delete from NoSuchTable"));
			Assert.True(DataManager.UpdatePWD("update authentication set pword='admin' where Id=1"));
		}

		[Fact]
		public void ContactsAndGroupsGoThroughTheShippedSchema()
		{
			int root = GroupManager.GetGroupId();
			string name = Unique("AppClasses");
			Assert.Equal(2, GroupManager.AddNewGroup(name, "test group", root));
			int gid = GroupManager.GettingGroupId(name, root);
			Assert.True(gid > root);
			string mobile = "98" + DateTime.Now.Ticks.ToString().Substring(10, 8);
			try
			{
				PhoneData contact = new PhoneData();
				contact.intGID = gid;
				contact.strFName = "O'Neil";
				contact.strLName = "Tester";
				contact.strPhone = mobile;
				contact.strCity = "Pune";
				Assert.Equal(1, PhonebookDataManager.CreatePhoneData(contact));
				// The same number again is refused.
				Assert.Equal(0, PhonebookDataManager.CreatePhoneData(contact));

				int pbid = Convert.ToInt32(PhonebookDataManager.GetPhoneMaxId());
				PhoneData read = PhonebookDataManager.GetPhoneData(pbid);
				Assert.Equal("O'Neil", read.strFName);
				Assert.Equal(mobile, read.strPhone);
				Assert.Equal(gid, read.GroupId);
				Assert.Equal("", read.DateOfBirth);
				Assert.Equal("O'Neil", PhonebookDataManager.GetContactNameForInbox(mobile));

				DataSet phones = GroupManager.GetGroupPhones(name, "All");
				Assert.Equal(mobile, phones.Tables[0].Rows[0]["Mobileno"]);

				// Deleting the group removes its contacts.
				GroupManager.DeleteGroups(gid);
				Assert.Null(PhonebookDataManager.GetPhoneData(pbid));
				Assert.False(GroupManager.IsGroupExists(name));
			}
			finally
			{
				DataManager.ExecuteNonQuery("delete from Phonebook where Mobileno = '" + mobile + "'");
				DataManager.ExecuteNonQuery("delete from Groups where GID = " + gid);
			}
		}

		[Fact]
		public void InboxAndSentItemsKeepTheirColumns()
		{
			DeviceManager.UI.modules.DBUtilities db = new DeviceManager.UI.modules.DBUtilities();
			string text = Unique("inbox message");
			db.InsertIntoInbox("+919810012345", "+919811054321", text, new DateTime(2026, 12, 14, 14, 5, 9));
			DataRow inbox = DataManager.ExecuteQuery("select * from Inbox where Message = '" + text + "'").Tables[0].Rows[0];
			Assert.Equal("+919810012345", inbox["FromMobile"]);
			Assert.Equal("No", inbox["ReadStatus"]);

			int id = new Random().Next(100000, 900000);
			db.InsertSentItems("Me", "Friends", text, "2026/12/14 02:05:09 PM", id);
			DeviceManager.UI.modules.DBUtilities.ChangeSentItemsStatus(id);
			DataRow sent = DataManager.ExecuteQuery("select * from SentItems where SentItemId = " + id).Tables[0].Rows[0];
			Assert.Equal("Friends", sent[1]);
			Assert.Equal(new DateTime(2026, 12, 14, 14, 5, 9), Convert.ToDateTime(sent[2]));
			Assert.Equal(text, sent[3]);
			Assert.Equal("Sent", sent[5]);

			// Deleting a sent item matches its date and time.
			// (The OleDb types are named through DeviceManager's assembly, which carries the stand-in.)
			using (var conn = DataManager.GetConnection())
			{
				object command = conn.GetType().Assembly.CreateInstance("System.Data.OleDb.OleDbCommand");
				object deleted = typeof(DeviceManager.UI.modules.DBUtilities).GetMethod("DeleteSenItem").Invoke(null, new object[] { "2026/12/14 02:05:09 PM", text, conn, command });
				Assert.Equal(1, deleted);
			}
			DataManager.ExecuteNonQuery("delete from Inbox where Message = '" + text + "'");
		}

		[Fact]
		public void OutboxRowsComeBackWhereTheSenderReadsThem()
		{
			DeviceManager.UI.modules.DBUtilities db = new DeviceManager.UI.modules.DBUtilities();
			string text = Unique("outbox message");
			using (var conn = DataManager.GetConnection())
			{
				db.InsertIntoOutbox(7, "+919810012345", text, "Normal", "Friends", 1, "Contacts", false, false, conn);
			}
			// The positions LogWriter reads: 3 the number, 8 the time, 12-14 the counts and result.
			DataRow row = DataManager.ExecuteQuery("select * from Outbox where Message = '" + text + "'").Tables[0].Rows[0];
			Assert.Equal("+919810012345", row[3]);
			Assert.Equal(text, row[4]);
			Assert.Equal("Friends", row[6]);
			Assert.Equal(1, Convert.ToInt32(row["Status"]));
			Assert.Equal(0, Convert.ToInt32(row["RetryCount"]));
			Assert.Equal("False", row["StatusQuery"].ToString());

			db.UpdateStatusQueryResult(row["RecId"].ToString(), 4, new DateTime(2026, 12, 14, 14, 5, 9).ToString(), 2, 2, "done");
			row = DataManager.ExecuteQuery("select * from Outbox where Message = '" + text + "'").Tables[0].Rows[0];
			Assert.Equal(new DateTime(2026, 12, 14, 14, 5, 9), Convert.ToDateTime(row[8]));
			Assert.Equal(2, Convert.ToInt32(row[12]));
			Assert.Equal(2, Convert.ToInt32(row[13]));
			Assert.Equal("done", row[14]);
			DataManager.ExecuteNonQuery("delete from Outbox where Message = '" + text + "'");
		}

		[Fact]
		public void ShippedConfigAndTemplatesReadAsTheProgramReadsThem()
		{
			DataSet config = new DataSet();
			// The program reads it as Application.ExecutablePath + ".config"; here it sits in the test output.
			config.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceManager.exe.config"));
			string comPort = null, autodetect = null;
			foreach (DataRow row in config.Tables[1].Rows)
			{
				if (row[0].ToString() == "ComPort") comPort = row[1].ToString();
				if (row[0].ToString() == "AutodetectDevice") autodetect = row[1].ToString();
			}
			Assert.Equal("/tmp/gsmmodem", comPort);
			Assert.Equal("No", autodetect);

			DataSet templates = TemplateManager.GetTemplates();
			Assert.Equal(0, templates.Tables[0].Rows.Count);
			Assert.True(templates.Tables[0].Columns.Contains("Template"));
		}

		[Fact]
		public void CreatePicMakesAPictureMessageBitmap()
		{
			CreatePic createPic = new CreatePic();
			createPic.ImageText = "Happy new year";
			Bitmap bitmap = createPic.CreateImage();
			createPic.createbitmap(bitmap);
			string path = Path.Combine(Path.GetTempPath(), Unique("pic").Replace(" ", "_"));
			createPic.bwimage.Save(path);
			using (Image image = Image.FromFile(path))
			{
				Assert.Equal(72, image.Width);
				Assert.Equal(28, image.Height);
				Assert.Equal(PixelFormat.Format1bppIndexed, image.PixelFormat);
			}
			File.Delete(path);
		}
	}
}
