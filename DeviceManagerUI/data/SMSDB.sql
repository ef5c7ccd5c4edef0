-- SMSDB.dat: the program's database (Access/Jet in the original), made as SQLite by the build.
-- Column order matters: some callers read by position or insert without a column list.
-- Autonumbers are INTEGER PRIMARY KEY AUTOINCREMENT; Date/Time columns are DATETIME (the OleDb stand-in
-- stores them as 'yyyy-MM-dd HH:mm:ss'); Inbox.SentDate and Phonebook.DOB are text, as the callers
-- write and match them as text ('' for no birth date).
CREATE TABLE Groups (GID INTEGER PRIMARY KEY AUTOINCREMENT, GroupName TEXT, GroupDesc TEXT, ParentGID INT DEFAULT 0);
CREATE TABLE Phonebook (PBID INTEGER PRIMARY KEY AUTOINCREMENT, GID INT, FirstName TEXT, LastName TEXT, DOB TEXT, Email TEXT, Mobileno TEXT, HomeTel TEXT, OfficeTel TEXT, Address TEXT, City TEXT, URL TEXT, Postalcode TEXT);
CREATE TABLE NetworkTypes (NetName TEXT, prefixes TEXT);
CREATE TABLE Inbox (id INTEGER PRIMARY KEY AUTOINCREMENT, FromMobile TEXT, ToMobile TEXT, SentDate TEXT, Message TEXT, ReadStatus TEXT DEFAULT 'No');
CREATE TABLE SentItems (Sender TEXT, SentTo TEXT, [Date & Time] DATETIME, Message TEXT, SentItemId INT, Status TEXT);
CREATE TABLE Outbox (RecId INTEGER PRIMARY KEY AUTOINCREMENT, Id INT, Priority INT DEFAULT 0, PhoneNo TEXT, Message TEXT, MessageType TEXT, TemplateName TEXT, Source TEXT, DateandTime DATETIME, Status INT DEFAULT 1, StatusQuery TEXT, UniCode TEXT, NoOfMessages INT DEFAULT 0, NoOfSentMessages INT DEFAULT 0, StatusQueryResult TEXT, RetryCount INT DEFAULT 0, Path TEXT, MessageId TEXT);
CREATE TABLE SmsDeliveryStatus (Id INTEGER PRIMARY KEY AUTOINCREMENT, ProcId INT, FirstName TEXT, LastName TEXT, MobileNo TEXT, Message TEXT, Status INT DEFAULT 0);
CREATE TABLE AutoGenerateTable (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT);
CREATE TABLE Greetings (Greeting TEXT);
CREATE TABLE Signatures (Signature TEXT);
CREATE TABLE Authentication (Id INT PRIMARY KEY, pword TEXT);
CREATE TABLE WebOptions (Id INT PRIMARY KEY, UserId TEXT, Password TEXT, SenderName TEXT, SendSMSUrl TEXT, SenderNumber TEXT, CreditsUrl TEXT);
CREATE TABLE ExternalLog (Id INTEGER PRIMARY KEY AUTOINCREMENT, GroupId TEXT, MobileNo TEXT, Status TEXT, Message TEXT, ApplicationName TEXT, DateandTime TEXT);

INSERT INTO Groups (GroupName, GroupDesc, ParentGID) VALUES ('All Groups', 'All Groups', 0);
INSERT INTO NetworkTypes VALUES ('Airtel', '9810,9818,9871,9899,9910');
INSERT INTO NetworkTypes VALUES ('Hutch', '9811,9820,9873,9891,9911');
INSERT INTO NetworkTypes VALUES ('Idea', '9812,9822,9893,9896');
INSERT INTO NetworkTypes VALUES ('BSNL', '9412,9413,9414,9415,9868');
INSERT INTO NetworkTypes VALUES ('Custom1', '');
INSERT INTO NetworkTypes VALUES ('Custom2', '');
INSERT INTO Authentication VALUES (1, 'admin');
INSERT INTO WebOptions VALUES (1, '', '', '', 'http://sms.example/websms/', '', 'http://sms.example/websms/');
