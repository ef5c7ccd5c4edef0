using System;
using System.Text.RegularExpressions;
using System.IO;
using System.Data.OleDb;
using System.Collections.Specialized;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace DeviceManager.UI.modules
{
    /// <summary>
    /// Imports the rows of the main form's loaded DataSet into PhoneBook under one group id,
    /// raising progress, per-row log and finish events along the way.
    /// </summary>
    public class ImportData
    {
		private Update_ImportProgress updateProgressHandler;
		private Stop_ImportData stopImportHandler;
		private WriteLogProcess writeLogHandler;
		/// <summary>
		/// Keys are PhoneBook column names, values are the matching source column names; the insert
		/// and the validation both walk this collection in its own order.
		/// </summary>
		private NameValueCollection NvcCol = null;
        private string strFileName = null;
        private string strGroup = null;
        private int TotalRecords = 0;
        private int InsertedRecords = 0;
        private DataSet DsData;
        private int GroupId = 0;
        private int Validrecords = 0;
        private int Invalidrecords = 0;
        private string strReason = "";
        private DataSet DsSchema;
        private bool bthreadstate;
        /// <summary>
        /// Public flag cleared only when the import thread is aborted; it is separate from the
        /// private flag that Kill clears.
        /// </summary>
        public bool bThreadState = true;
        private string strAllowDuplicates = "";
        private string strMobileNo = "";
        private char[] zerochar = { '0' };
        private char[] charplus = { '+' };
        private DmMainFrame MainForm;

        #region Events
        /// <summary>
        /// Raised to report the import progress
        /// </summary>
        public event Update_ImportProgress Event_UpdateProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                updateProgressHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                updateProgressHandler -= value;
            }
        }

        /// <summary>
        /// Raised when the import has finished
        /// </summary>
        public event Stop_ImportData Event_Stop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                stopImportHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                stopImportHandler -= value;
            }
        }

        /// <summary>
        /// Raised for every processed record
        /// </summary>
        public event WriteLogProcess Event_Log
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                writeLogHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                writeLogHandler -= value;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Method used to initialize the required values
        /// </summary>
        /// <param name="nvccol">Contains the fields in the form of key/value</param>
        /// <param name="strfilename">File name to import contacts from</param>
        /// <param name="strgroup">Group to save the contacts</param>
        /// <param name="groupid">Group Id to save the contacts</param>
        /// <param name="FrmMain">Reference to the main form frame</param>
        public ImportData(NameValueCollection nvccol, string strfilename, string strgroup, int groupid, DmMainFrame FrmMain)
        {
            NvcCol = nvccol;
            strFileName = strfilename;
            strGroup = strgroup;
            this.bthreadstate = true;
            this.GroupId = groupid;
            MainForm = FrmMain;
        }
        #endregion

        #region kill
        /// <summary>
        /// Method to abort the process
        /// </summary>
        public void Kill()
        {
            // The import loop reads this flag before each row, so the row in progress still
            // finishes and gets logged before the loop stops.
            this.bthreadstate = false;
        }

        #endregion

        #region GettingData
        public void GettingData()
        {
			// Getting csv data
			GetCSVData();
        }
        #endregion
        
        #region Import_Group
        /// <summary>
        /// Method to import contacts
        /// </summary>
        public void Import()
        {
            // Check wethter to allow duplicates 
            DataSet dsConfig = new DataSet();
            // The application config file is read as a DataSet; the AllowDuplicates setting is
            // taken from the key/value rows of its second table.
            dsConfig.ReadXml(Application.ExecutablePath + ".config");

            // Tables[1] is read only when the config holds at least two tables.
            if (dsConfig.Tables.Count > 1)
            {
                for (int i = 0; i < dsConfig.Tables[1].Rows.Count; i++)
                {
                    if (dsConfig.Tables[1].Rows[i][0].ToString() == "AllowDuplicates")
                    {
                        this.strAllowDuplicates = dsConfig.Tables[1].Rows[i][1].ToString();
                        // Only the first AllowDuplicates entry is used; any value other than "No"
                        // lets duplicate numbers through.
                        break;
                    }
                }
            }

            // Builds "insert into PhoneBook (k0,k1,...,GID )values" once; each row appends its own
            // "(?,?,...,<GroupId>)".
            string strsql = "insert into PhoneBook (";
            for (int j = 0; j < NvcCol.Count; j++)
                strsql = strsql + NvcCol.GetKey(j).ToString() + ",";

            strsql += "GID )";
            strsql += "values";

            string strsqlvalue = "";
            int retval = 0;
            // Validate copies each source row into this empty clone, so the clone must exist
            // before the loop starts.
            this.CreateSchema();
            string strcol;
            DataTable dt = DsData.Tables[0];
            int iRows = dt.Rows.Count; //gets the no: of rows in datatable
            OleDbConnection cnn =  DataManager.GetConnection();
            try
            {
                OleDbCommand cmd = new OleDbCommand();
                cmd.Connection = cnn;
                // The loop stops at the end of the data or as soon as Kill clears the flag.
                for (int i = 0; i < iRows && this.bthreadstate; i++)
                {
                    retval = 0;
                    retval = this.Validate(dt.Rows[i]);
                    if (retval == 0)
                        Validrecords++;
                    else
                        Invalidrecords++;

                    if (retval == 0)
                    {
                        // The statement is rebuilt from the shared prefix for every row because
                        // the value list is appended to it.
                        strsqlvalue = strsql;
                        strsqlvalue += "(";
                        // OLE DB matches "?" placeholders by position, so parameters are cleared
                        // and re-added in the same key order as the column list.
                        cmd.Parameters.Clear();
                        for (int j = 0; j < NvcCol.Count; j++)
                        {
                            strcol = NvcCol.Get(j);
                            strsqlvalue += "?,";
                            cmd.Parameters.AddWithValue("@p" + j.ToString(), DsData.Tables[0].Rows[i][strcol].ToString());
                        }
                        // GroupId is an int, so it is written into the SQL text as a literal
                        // rather than as a parameter.
                        strsqlvalue = strsqlvalue + GroupId.ToString() + ")";
                        cmd.CommandText = strsqlvalue;
                        cmd.ExecuteNonQuery();
                        strsqlvalue = "";
                    }
                    // Counts rows processed, valid or not, so the progress timer shows how far the
                    // loop has got.
                    InsertedRecords = i + 1;
                    // strReason names the check that refused the row; it is empty for a valid row.
                    writeLogHandler(i, retval, strReason, TotalRecords);
                }
            }
            catch (System.Exception ex)
            {
                // The import stops at the failing row, and the caller reports the error in
                // place of the counts.
                throw;
            }
            finally
            {
                if (cnn.State == ConnectionState.Open)
                {
                    cnn.Close();
                }
            }
        }
        #endregion

        #region Validate
        /// <summary>
        /// Method for contacts validation
        /// </summary>
        /// <param name="Dr"></param>
        /// <returns></returns>
        private int Validate(DataRow Dr)
        {
            int retval = 0;
            strReason = "";
            try
            {
                //***insert values into Localy Created DataSet;
                DataRow NewRow;
                // The row is copied by column position into the empty clone, so its values are
                // always read from Rows[0]; the clone is emptied again before returning.
                NewRow = DsSchema.Tables[0].NewRow();
                for (int i = 0; i < DsData.Tables[0].Columns.Count; i++)
                {
                    NewRow[i] = Dr[i].ToString();
                }
                DsSchema.Tables[0].Rows.Add(NewRow);

                string strkey = "";
                string strvalue = "";
                for (int j = 0; j < NvcCol.Count; j++)
                {
                    strkey = NvcCol.GetKey(j).ToString().Trim();
                    strvalue = NvcCol.Get(j).ToString().Trim();
                    switch (strkey)
                    {
                        case "FirstName":
                            if (DsSchema.Tables[0].Rows[0][strvalue].ToString() == "")
                            {
                                retval = 1;
                                strReason = "Invalid Name";
                            }
                            break;
                        case "LastName":
                            if (DsSchema.Tables[0].Rows[0][strvalue].ToString() == "")
                            {
                                // An empty last name, date of birth, address or city still leaves
                                // the row valid; these cases set 0 without rejecting.
                                retval = 0;
                            }
                            break;

                        case "DOB":
                            if (DsSchema.Tables[0].Rows[0][strvalue].ToString() + "" == "")
                            {
                                retval = 0;
                            }
                            break;
                        case "Mobileno":
                            this.strMobileNo = DsSchema.Tables[0].Rows[0][strvalue].ToString();
                            // With duplicates disallowed, each row costs one count query; the
                            // number is embedded in the text with single quotes doubled. Example:
                            // O'Brien becomes 'O''Brien'.
                            if (this.strAllowDuplicates == "No")
                            {
                                string strfind = "select count(*) from phonebook where Mobileno = '" + this.strMobileNo.Replace("'", "''") + "'";
                                string strcount = DataManager.ImportDuplicate(strfind) + "";

                                // An empty number, or any count other than "0" (including a null
                                // result, which becomes ""), rejects the row.
                                if (this.strMobileNo == "" || strcount != "0")
                                {
                                    retval = 1;
                                    strReason = this.strMobileNo == "" ? "Invalid Mobile No" : "Duplicate Mobile No";
                                }
                                else
                                {
                                    retval = 0;
                                }
                            }
                            else
                            {
                                if (this.strMobileNo == "")
                                {
                                    retval = 1;
                                    strReason = "Invalid Mobile No";
                                }
                                else
                                {
                                    retval = 0;
                                }
                            }
                            break;
                        case "Address":
                            if (DsSchema.Tables[0].Rows[0][strvalue].ToString().ToString() == "")
                            {
                                retval = 0;
                            }
                            break;
                        case "City":
                            if (DsSchema.Tables[0].Rows[0][strvalue].ToString().ToString() == "")
                            {
                                retval = 0;
                            }
                            break;
                        default:
                            break;
                    }

                    // The loop stops at the first rejection. A later field can still reset retval
                    // to 0, so the result depends on the order of the NvcCol keys.
                    if (retval == 1)
                        break;
                }
                // Clearing keeps the clone at one row, so Rows[0] always refers to the row being
                // checked.
                DsSchema.Tables[0].Rows.Clear();
                return retval;
            }
            catch (Exception ex)
            {
                DsSchema.Tables[0].Rows.Clear();
                retval = 1;
                return retval;
            }
        }

        #endregion

        #region IsNumeric
        /// <summary>
        /// Method to check wether the provided is number 
        /// </summary>
        /// <param name="strvalue">Value to check</param>
        /// <returns>returns weather the provided is number or not</returns>
        public bool IsNumeric(string strvalue)
        {
            // Only FormatException is caught; a value beyond the Int64 range raises
            // OverflowException, which reaches the caller.
            try
            {
                Convert.ToInt64(strvalue);
                return true;
            }
            catch (FormatException ee)
            {
                return false;
            }
        }
        #endregion

        #region Main
        /// <summary>
        /// Main module to call other modeul related to import
        /// </summary>
        public void MainModule()
        {
            System.Timers.Timer t = null;
            try
            {
                // Fires every 10 ms on a thread-pool thread and raises the progress event with the
                // current counts. It is stopped and disposed when this method ends.
                t = new System.Timers.Timer();
                t.Interval = 10;
                t.Start();
                t.Enabled = true;
                t.Elapsed += new System.Timers.ElapsedEventHandler(UpdateProgressbar);
                this.GettingData();
                this.Import();
                // Raised only when loading and import return normally; a ThreadAbortException
                // skips it and only clears bThreadState.
                stopImportHandler(Validrecords, Invalidrecords, TotalRecords);
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                this.bThreadState = false;
            }
            finally
            {
                if (t != null)
                {
                    t.Stop();
                    t.Dispose();
                }
            }
        }

        #endregion

        #region Progress bar
        /// <summary>
        /// Provided to update progress bar while importing is in progress
        /// </summary>
        /// <param name="source">obective for the timer event </param>
        /// <param name="e"></param>
        private void UpdateProgressbar(object source, System.Timers.ElapsedEventArgs e) 
		{
			// Runs on the timer thread while the import writes these counters, so handlers can see
			// counts that are a tick behind.
			updateProgressHandler(TotalRecords, InsertedRecords);
        }
        #endregion

        #region GetXMLData
        /// <summary>
        /// Gets XML data for import
        /// </summary>
        /// <returns>Returns the dataset conttaing contact</returns>
        private DataSet GetXMLData()
        {
            DsData = new DataSet();
            DsData.ReadXml(this.strFileName);
            TotalRecords = DsData.Tables[0].Rows.Count;
            return DsData;
        }
        #endregion

        #region GetTextData
        /// <summary>
        /// Gets text data for import
        /// </summary>
        /// <returns>Returns the dataset containing the imported contact details</returns>
        private DataSet GetTextData()
        {
            DsData = new DataSet();
            DataTable dt = new DataTable();
            StreamReader sr = new StreamReader(strFileName);
            String line = sr.ReadLine();
            // The first line is used only to count columns, named column0..columnN; it is not
            // imported as data.
            string[] columns = line.Split(',');
            for (int i = 0; i < columns.Length; i++)
                dt.Columns.Add("column" + i.ToString());

            DsData.Tables.Add(dt);

            // A trailing newline yields an empty last element that is still added as a row and
            // counted in TotalRecords. Lines keep any '\r'.
            String[] lines = sr.ReadToEnd().Split('\n');
            TotalRecords = lines.Length;
            for (int i = 0; i < lines.Length; i++)
            {
                string[] col = lines[i].Split(',');
                DsData.Tables[0].Rows.Add(col);
				InsertedRecords++;
            }

            return DsData;
        }
        #endregion

        #region GetCSVData
        /// <summary>
        /// Gets CSV data for import
        /// </summary>
        /// <returns>Returns the dataset containing to be imported contact details</returns>
        private DataSet GetCSVData()
        {
            // The new DataSet is replaced at once by the main form's DsImport, which must already
            // hold the rows in its first table.
            DsData = new DataSet();
            //Dataset returned from MainFrame in PbProcessing
            DsData = MainForm.DsImport;
            TotalRecords = DsData.Tables[0].Rows.Count;
            return DsData;
        }
        #endregion
        
        #region GetExcelData
        /// <summary>
        /// Gets Excel data for import
        /// </summary>
        /// <returns>Returns the dataset containing to be imported contact details</returns>
        private DataSet GetExcelData()
        {
            return DsData;
        }
        #endregion

        #region Create Schema
        /// <summary>
        /// Creates Schema for the DataTable
        /// </summary>
        private void CreateSchema()
        {
            // Clone copies the structure only, with no rows, which is what Validate expects.
            DsSchema = DsData.Clone();
        }
        #endregion
    }
}
