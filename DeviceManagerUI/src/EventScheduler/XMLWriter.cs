/*
 * Collects the settings of one scheduled message through plain properties and saves them as a row
 * of Schedules.xml in the application's startup folder. A caller sets the properties first and
 * then calls WritingXMLFile. When the file already holds a table with rows, the file is loaded
 * into DsXML, a row is appended and the whole set is written back. Otherwise CreateXMLFile builds
 * the table from scratch and writes a file holding only this row. The static ReadXml and
 * WritingXMLFile(DataSet) let other code load the full set, edit it and save it back over the same
 * file.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using EventScheduler;
namespace EventScheduler
{
    /// <summary>
    /// Each instance describes one schedule, and both row builders read the properties below, so
    /// every property must be set before WritingXMLFile. An unset property is written as its
    /// default: empty text, zero, false, DateTime.MinValue or a zero TimeSpan.
    /// </summary>
    public class XMLWriter
    {
        ScheduleType strscheduletype;
        DateTime strstarttime;
        DateTime strnextinvoketime;
        System.TimeSpan strrunfromtime;
        System.TimeSpan strruntotime;
        /// <summary>
        /// Only CreateXMLFile fills this table, giving it 23 string columns and adding it to DsXML.
        /// Its name, Schedules, is the table name WritingXMLFile looks up when it appends to an
        /// existing file.
        /// </summary>
        DataTable DtXML=new DataTable("Schedules");
        /// <summary>
        /// The row under construction, shared by WritingXMLFile and CreateXMLFile.
        /// </summary>
        DataRow Dr;
        /// <summary>
        /// Holds either what was loaded from Schedules.xml or the newly built table, and its name
        /// becomes the root element of the written file.
        /// </summary>
        DataSet DsXML=new DataSet("eZSMS Manager");
        string strtype=string.Empty;
        string strtemplatename=string.Empty;
        string strschedulename=string.Empty;
        int strinterval=0;
        string strrunonlyon=string.Empty;
        string strmessage="";
        string strgreetings="";
        string strgreetingsvalue="";
        string strsignature="";
        string strsignaturevalue="";
        string strphonenumberfield="";
        /// <summary>
        /// Stored as a bool but written into a string column, so the file holds its text form, True
        /// or False.
        /// </summary>
        bool strUniCodeOption=false;
        string strmessagetype="";
        string strnetwork="";
        /// <summary>
        /// Backing field of the Recursion property; the row builders read this field directly,
        /// which gives the same value as the property.
        /// </summary>
        bool Recursive=false;
        string strCulture=string.Empty;
        string strDateTimeFormat=string.Empty;
        string bitmappath=string.Empty;

        public XMLWriter()
        {
            
        }
        public string Type
        {
            get
            {
                return strtype;
            }
            set
            {
                strtype=value;
            }
        }
        public string TemplateName
        {
            get
            {
                return strtemplatename;
            }
            set
            {
                strtemplatename=value;
            }
        }
        public string ScheduleName 
        {
            get
            {
                return strschedulename;
            }
            set
            {
                strschedulename=value;
            }
        }
        public ScheduleType ScheduleType
        {
            get
            {
                return strscheduletype;
            }
            set
            {
                strscheduletype=value;
            }
        }
        public DateTime StartTime
        {
            get
            {
                return strstarttime;
            }
            set
            {
                strstarttime=value;
            }
        }
        public DateTime NextInvokeTime
        {
            get
            {
                return strnextinvoketime;
            }
            set
            {
                strnextinvoketime=value;
            }
        }
        public int Interval
        {
            get
            {
                return strinterval;
            }
            set
            {
                strinterval=value;
            }
        }
        public string RunOnlyOn
        {
            get
            {
                return strrunonlyon;
            }
            set
            {
                strrunonlyon=value;
            }
        }
        public TimeSpan RunFromTime
        {
            get
            {
                return strrunfromtime;
            }
            set
            {
                strrunfromtime=value;
            }
        }
        public TimeSpan RunToTime
        {
            get
            {
                return strruntotime;
            }
            set
            {
                strruntotime=value;
            }
        }
        public string Message
        {
            get
            {
                return strmessage;
            }
            set
            {
                strmessage=value;
            }
        }
        public string Greetings
        {
            get
            {
                return strgreetings;
            }
            set
            {
                strgreetings=value;
            }
        }
        public string GreetingsValue
        {
            get
            {
                return strgreetingsvalue;
            }
            set
            {
                strgreetingsvalue=value;
            }
        }
        public string Signature
        {
            get
            {
                return strsignature;
            }
            set
            {
                strsignature=value;
            }
        }
        public string SignatureValue
        {
            get
            {
                return strsignaturevalue;
            }
            set
            {
                strsignaturevalue=value;
            }
        }
        /// <summary>
        /// The property name is spelled this way, and it feeds the PhoneNumberField column.
        /// </summary>
        public string PhoneNumaerField
        {
            get
            {
                return strphonenumberfield;
            }
            set
            {
                strphonenumberfield=value;
            }
        }
        public bool UniCodeOption
        {
            get
            {
                return strUniCodeOption;
            }
            set
            {
                strUniCodeOption=value;
            }
        }
        public string MessageType
        {
            get
            {
                return strmessagetype;
            }
            set
            {
                strmessagetype=value;
            }
        }
        public string Network
        {
            get
            {
                return strnetwork;
            }
            set
            {
                strnetwork=value;
            }
        }
        public bool Recursion
        {
            get
            {
                return this.Recursive;
            }
            set
            {
                this.Recursive=value;
            }
        }
        /// <summary>
        /// Written to a column named Cultuer, so any code that reads Schedules.xml must use that
        /// spelling.
        /// </summary>
        public string Culture
        {
            get
            {
                return strCulture;
            }
            set
            {
                strCulture=value;
            }
        }
        public string DateTimeFormat 
        {
            get
            {
                return strDateTimeFormat;
            }
            set
            {
                strDateTimeFormat=value;
            }
        }
        public string BitmapPath
        {
            get
            {
                return bitmappath;
            }
            set
            {
                bitmappath=value;
            }
        }
        /// <summary>
        /// Appends this instance's values as one row. The append path needs an existing file whose
        /// first table has at least one row. A missing file, a file with no tables, or a table with
        /// zero rows all go to CreateXMLFile, which writes a fresh file holding only this schedule.
        /// </summary>
        public void WritingXMLFile()
        {
            // The path is rebuilt from Application.StartupPath on every call, so all methods here
            // share the same file beside the executable.
            FileInfo fo=new System.IO.FileInfo(Application.StartupPath+@"\Schedules.xml");
            if (fo.Exists)
            {
                // Without a schema, the loaded columns are inferred as strings, which matches the
                // string columns CreateXMLFile defines. The values below are therefore stored as
                // text on both paths.
                DsXML.ReadXml(Application.StartupPath+@"\Schedules.xml");
                if (DsXML.Tables.Count>0)
                {
                    if(DsXML.Tables[0].Rows.Count>0)
                    {
                        // The new row comes from the table named Schedules, and every column name
                        // used below must exist in the loaded file, since assigning to a missing
                        // column throws.
                        Dr=DsXML.Tables["Schedules"].NewRow();
                        Dr["Type"]=Type;
                        Dr["TemplateName"]=TemplateName;
                        Dr["ScheduleName"]=ScheduleName;
                        Dr["MessageType"]=MessageType;
                        Dr["ScheduleType"]=this.ScheduleType;
                        Dr["StartTime"]=StartTime;
                        Dr["NextInvokeTime"]=NextInvokeTime;
                        Dr["Interval"]=Interval;
                        Dr["RunOnlyOn"]=RunOnlyOn;
                        Dr["RunFromTime"]=RunFromTime;
                        Dr["RunToTime"]=RunToTime;
                        Dr["Message"]=Message;
                        Dr["Greetings"]=Greetings;
                        Dr["GreetingsValue"]=GreetingsValue;
                        Dr["Signature"]=Signature;
                        Dr["SignatureValue"]=SignatureValue;
                        Dr["PhoneNumberField"]=PhoneNumaerField;
                        Dr["Network"]=this.Network;
                        Dr["Recursion"]=this.Recursive;
                        Dr["Cultuer"]=this.Culture;
                        Dr["DateTimeFormat"]=this.DateTimeFormat;
                        Dr["UniCodeOption"]=this.UniCodeOption;
                        Dr["BitmapPath"]=this.bitmappath;
                        DsXML.Tables["Schedules"].Rows.Add(Dr);
                        // Writes the whole set, the old rows plus the new one, back over the same
                        // file.
                        DsXML.WriteXml(Application.StartupPath+@"\Schedules.xml");
                    }
                    else
                    {
                        CreateXMLFile();
                    }
                }
                else
                {
                    CreateXMLFile();
                }
            }
            else
            {
                CreateXMLFile();
            }
        }
        /// <summary>
        /// Defines all 23 columns as strings, so typed values such as StartTime, RunFromTime or
        /// Interval are stored as their string conversion; for example, an Interval of 15 becomes
        /// the text 15.
        /// </summary>
        private void CreateXMLFile()
        {
            DataColumn dc=new DataColumn("Type",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("TemplateName",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("ScheduleName",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("MessageType",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("ScheduleType",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("StartTime",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("NextInvokeTime",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("Interval",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("RunOnlyOn",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("RunFromTime",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("RunToTime",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("Message",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("Greetings",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("GreetingsValue",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("Signature",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("SignatureValue",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("PhoneNumberField",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("Network",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("Recursion",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("Cultuer",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("DateTimeFormat",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("UniCodeOption",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            dc=new DataColumn("BitmapPath",System.Type.GetType("System.String"));
            DtXML.Columns.Add(dc);
            // The table joins the DataSet before the row is made, so WriteXml below writes it
            // under the DataSet's root element.
            DsXML.Tables.Add(DtXML);
            Dr=DtXML.NewRow();
            Dr["Type"]=Type;
            Dr["TemplateName"]=TemplateName;
            Dr["ScheduleName"]=ScheduleName;
            Dr["MessageType"]=MessageType;
            Dr["ScheduleType"]=this.ScheduleType;
            Dr["StartTime"]=StartTime;
            Dr["NextInvokeTime"]=NextInvokeTime;
            Dr["Interval"]=Interval;
            Dr["RunOnlyOn"]=RunOnlyOn;
            Dr["RunFromTime"]=RunFromTime;
            Dr["RunToTime"]=RunToTime;
            Dr["Message"]=Message;
            Dr["Greetings"]=Greetings;
            Dr["GreetingsValue"]=GreetingsValue;
            Dr["Signature"]=Signature;
            Dr["SignatureValue"]=SignatureValue;
            Dr["PhoneNumberField"]=PhoneNumaerField;
            Dr["Network"]=this.Network;
            Dr["Recursion"]=this.Recursive;
            Dr["Cultuer"]=this.Culture;
            Dr["DateTimeFormat"]=this.DateTimeFormat;
            Dr["UniCodeOption"]=this.UniCodeOption;
            Dr["BitmapPath"]=this.bitmappath;
            DsXML.Tables[0].Rows.Add(Dr);
            // WriteXml replaces the file's content, so anything Schedules.xml held before is lost
            // and only this one row remains.
            DsXML.WriteXml(Application.StartupPath+@"\Schedules.xml");
        }
        /// <summary>
        /// Overwrites Schedules.xml with the given set as it stands, such as a set loaded by
        /// ReadXml and then edited. No schema is written, so column types are inferred again on the
        /// next load.
        /// </summary>
        public static void WritingXMLFile(DataSet DsExist)
        {
            DsExist.WriteXml(Application.StartupPath+@"\Schedules.xml");
        }
        /// <summary>
        /// Loads every saved schedule and never returns null. A missing file gives an empty
        /// DataSet, and any read error is shown in a message box before an empty DataSet is
        /// returned.
        /// </summary>
        public static DataSet ReadXml()
        {
            string strPath="";
            DataSet DsXML=null;
            try
            {
                DsXML=new DataSet();
                FileInfo fi=new System.IO.FileInfo(Application.StartupPath+@"\Schedules.xml");
                // A missing file is not an error here; the DataSet then has no tables, so callers
                // must check Tables.Count before indexing Tables[0].
                if (fi.Exists)
                {
                    strPath=Application.StartupPath+@"\Schedules.xml";
                    DsXML.ReadXml(strPath);
                }
                return DsXML;
                
            }
            catch (Exception ex)
            {	
                MessageBox.Show(ex.Message);
                return new DataSet();
            }
        }
    }


}
