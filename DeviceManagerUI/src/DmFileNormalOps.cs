/*
 * Moves phone-book contacts between the database and files the user picks in dialogs, and tracks
 * which layout file the main form has open. The import methods read an XML file or a 13-field CSV
 * file into a DataSet, which is handed back to the caller. The export methods either query the
 * PhoneBook and Groups tables and write the rows as XML or CSV, or write a DataSet supplied by the
 * caller. The layout methods share m_strFileName and m_bFileModified with the main form's title.
 * SaveLayout and NewFile both pass the current path to the INI file through SetLastLayout. Most
 * public export methods catch and discard any exception, so the caller gets no sign that a write
 * failed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Management;
using System.Windows.Forms;
using System.Xml;



using DeviceManager.UI.modules;


namespace DeviceManager.UI
{
    /// <summary>
    /// Normal Device Manager's Layout operations
    /// </summary>
    public class DmFileNormalOps
    {		
        /// <summary>
        /// Main form whose title, application name, device list and find list are read or reset by
        /// NewFile and SaveLayout.
        /// </summary>
        private DmMainFrame frmMain;
        /// <summary>
        /// Path of the current layout; empty means none, and SetLastLayout skips the INI write
        /// while it is empty.
        /// </summary>
        private string m_strFileName = "";
        /// <summary>
        /// Public flag that NewFile and SaveLayout clear to false; nothing in this class sets it to
        /// true.
        /// </summary>
        public bool m_bFileModified = false;
    
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mainFrm">Main form</param>
        public DmFileNormalOps(DmMainFrame mainFrm)
        {
            // Keeps the form so the layout methods can update its caption and clear its lists.
            frmMain = mainFrm;
        }

        /// <summary>
        /// Write XML node
        /// </summary>
        /// <param name="xtw">Xml text writer</param>
        /// <param name="GroupId">group Id</param>
        private void WriteXMLNodes(XmlTextWriter xtw, string GroupId)
        {
            
        }

        /// <summary>
        /// Import from XML file
        /// </summary>
        /// <returns>Data set</returns>
        public DataSet ImportFromXMLFile()
        {
            // If the user cancels, the caller gets an empty DataSet with no tables.
            System.Windows.Forms.OpenFileDialog ofdPath = new OpenFileDialog();
            ofdPath.Filter = "XML File | *.xml";
            ofdPath.DefaultExt = "XML";
            ofdPath.FileName = "";
            DataSet dsReadXml = new DataSet();

            if (ofdPath.ShowDialog() == DialogResult.OK)
            {
                // ReadXml builds the tables and columns from the file's element structure, or from
                // an inline schema if the file has one.
                dsReadXml.ReadXml(ofdPath.FileName);
            }
            return dsReadXml;
           
        }

        /// <summary>
        /// Import data from CSV file
        /// </summary>
        /// <returns>Data Set</returns>
        public DataSet ImportFromCSVFile()
        {
            System.Windows.Forms.OpenFileDialog ofdPath = new OpenFileDialog();
            ofdPath.Filter = "CSV File | *.csv";
            ofdPath.DefaultExt = "CSV";
            ofdPath.FileName = "";
            // Thirteen columns in fixed order, matched by position to the comma-separated fields
            // below. PBID and GID are Int32, so a field that is not an integer throws when it is
            // assigned, and the exception reaches the caller.
            DataTable dtCSV = new DataTable("CSV");
            dtCSV.Columns.Add(new DataColumn("PBID", typeof(Int32)));
            dtCSV.Columns.Add(new DataColumn("GID", typeof(Int32)));
            dtCSV.Columns.Add(new DataColumn("FirstName", typeof(string)));
            dtCSV.Columns.Add(new DataColumn("LastName", typeof(string)));
            dtCSV.Columns.Add(new DataColumn("Email", typeof(string)));
            dtCSV.Columns.Add(new DataColumn("Mobileno", typeof(string)));
            dtCSV.Columns.Add(new DataColumn("HomeTel", typeof(string)));
            dtCSV.Columns.Add(new DataColumn("OfficeTel", typeof(string)));
            dtCSV.Columns.Add(new DataColumn("Address", typeof(string)));
            dtCSV.Columns.Add(new DataColumn("City", typeof(string)));
            dtCSV.Columns.Add(new DataColumn("URL", typeof(string)));
            dtCSV.Columns.Add(new DataColumn("Postalcode", typeof(string)));
            dtCSV.Columns.Add(new DataColumn("DOB", typeof(string)));
            string strData = "";
            StreamReader srStreamReader;
            string[] strArr;            
            DataRow drRow;
            if (ofdPath.ShowDialog() == DialogResult.OK)
            {
                srStreamReader = new StreamReader(ofdPath.FileName);
                drRow = null;
                // Every line, the first included, becomes one data row.
                while ((strData = srStreamReader.ReadLine()) != null)
                {
                    // A plain comma split: quote marks stay in the values and commas inside quotes
                    // also split. A line with fewer than 13 fields throws on the missing index,
                    // and fields after the thirteenth are ignored. For example, "1,2,Ann,Lee,..."
                    // gives PBID 1, GID 2 and FirstName "Ann".
                    strArr = strData.Split(',');                    
                    drRow = dtCSV.NewRow();
                    drRow["PBID"] = strArr[0];
                    drRow["GID"] = strArr[1];
                    drRow["FirstName"] = strArr[2];
                    drRow["LastName"] = strArr[3];
                    drRow["Email"] = strArr[4];
                    drRow["Mobileno"] = strArr[5];
                    drRow["HomeTel"] = strArr[6];
                    drRow["OfficeTel"] = strArr[7];
                    drRow["Address"] = strArr[8];
                    drRow["City"] = strArr[9];
                    drRow["URL"] = strArr[10];
                    drRow["Postalcode"] = strArr[11];
                    drRow["DOB"] = strArr[12];
                    dtCSV.Rows.Add(drRow);
                }
            }
            // On cancel this still returns a DataSet holding the empty CSV table with its columns
            // defined.
            DataSet dsData = new DataSet();
            dsData.Tables.Add(dtCSV);            
            return dsData;
        }

        /// <summary>
        /// Export to XML File
        /// </summary>
        /// <param name="strValue">File Type</param>
        public void ExportToXMLFile(string strValue)
        {
            string strPbQuery = "";

            try
            {
                System.Windows.Forms.SaveFileDialog sfdPath = new SaveFileDialog();
                sfdPath.DefaultExt = "XML";
                sfdPath.Filter = "XML Files | *.xml";
                sfdPath.FileName = "contacts";
                sfdPath.RestoreDirectory = true;
                if (sfdPath.ShowDialog() == DialogResult.OK)
                {

                    string strPath = sfdPath.FileName;

                    // "All Groups" selects every contact joined to its group. Any other value is
                    // parsed as a group id, so "3" filters on G.GID=3. Text that is not a number
                    // makes Convert.ToInt32 throw FormatException, which the catch below absorbs,
                    // and no file is written.
                    if (strValue == "All Groups")
                    {

                        strPbQuery = "select G.GroupName,P.FirstName,P.LastName,P.DOB,P.EMail,P.MobileNo,P.HomeTel,P.OfficeTel,P.Address,P.City,P.URL,P.PostalCode from PhoneBook p,Groups G where G.GID = P.GID";

                    }
                    else
                    {

                        strPbQuery = "select G.GroupName,P.FirstName,P.LastName,P.DOB,P.EMail,P.MobileNo,P.HomeTel,P.OfficeTel,P.Address,P.City,P.URL,P.PostalCode from PhoneBook P,Groups G where P.GID = G.GID and G.GID=" + Convert.ToInt32(strValue);

                    }
                    DataSet DsData = modules.DataManager.ExecuteQuery(strPbQuery);
                    // The file is written only when the query returns at least one row; with no
                    // rows no file is created or overwritten.
                    if (DsData.Tables[0].Rows.Count > 0)
                    {
                        // Without a write mode, WriteXml writes the data rows without the schema.
                        DsData.WriteXml(strPath);                       
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Write node in the CSV file
        /// </summary>
        /// <param name="tnNode">Tree view node</param>
        /// <param name="wr">Stream writer</param>
        private void WriteNodesInCSVFile(TreeNode tnNode, StreamWriter wr)
        {

        }


        /// <summary>
        /// Export to CSV File
        /// </summary>
        /// <param name="strValue">File Type</param>
        public void ExportToCSVFile(string strValue)
        {
            string strPbQuery = "";

            try
            {
                System.Windows.Forms.SaveFileDialog sfdPath = new SaveFileDialog();
                sfdPath.DefaultExt = "CSV";
                sfdPath.Filter = "CSV Files | *.csv";
                sfdPath.FileName = "contacts";
                sfdPath.RestoreDirectory = true;
                if (sfdPath.ShowDialog() == DialogResult.OK)
                {
                    // The file is opened for overwrite before the query runs, so an empty result
                    // still leaves a file holding only the header line.
                    StreamWriter wr = new StreamWriter(sfdPath.FileName, false);

                    if (strValue == "All Groups")
                    {

                        strPbQuery = "select G.GroupName,P.FirstName,P.LastName,P.DOB,P.EMail,P.MobileNo,P.HomeTel,P.OfficeTel,P.Address,P.City,P.URL,P.PostalCode from PhoneBook p,Groups G where G.GID = P.GID";

                    }
                    else
                    {

                        strPbQuery = "select G.GroupName,P.FirstName,P.LastName,P.DOB,P.EMail,P.MobileNo,P.HomeTel,P.OfficeTel,P.Address,P.City,P.URL,P.PostalCode from PhoneBook P,Groups G where P.GID = G.GID and G.GID=" + Convert.ToInt32(strValue);

                    }
                    DataSet DsData = modules.DataManager.ExecuteQuery(strPbQuery);
                    // The header's order matches the field order of each row written below, not
                    // the SELECT order, which has DOB fourth.
                    wr.WriteLine("GroupName,FirstName,LastName,Email,Mobileno,HomeTel,OfficeTel,Address,City,URL,Postalcode,DOB");
                    if (DsData.Tables[0].Rows.Count > 0)
                    {                      
                        foreach (DataRow row in DsData.Tables[0].Rows)
                        {
                            wr.WriteLine("\"" + row["GroupName"] + "\",\"" + row["FirstName"] + "\",\"" + row["LastName"] + "\",\"" + row["Email"] + "\"," + row["Mobileno"] + "," + row["HomeTel"] + "," + row["OfficeTel"] + ",\"" + row["Address"] + "\",\""+row["City"]+"\",\""+row["URL"]+"\"," + row["Postalcode"]+"," +row["DOB"]);
                        }                       
                    }
                    wr.Close();                   
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        ///  Export to CSV File
        /// </summary>
        /// <param name="strFileName">File Name</param>
        /// <param name="GroupName">Group Name</param>
        /// <param name="ParentId">Parent Group Id</param>
        /// <param name="GroupId">Group Id</param>
        public void ExportToCSVFile(string strFileName, string GroupName, int ParentId, int GroupId)
        {
            // This overload shows no dialog: the caller supplies the path and both group ids.
            string strPbQuery = "";

            try
            {
                StreamWriter wr = new StreamWriter(strFileName, false);

                if (GroupName == "All Groups")
                {

                    // ParentName comes from a correlated subquery on ParentGID. For a group whose
                    // ParentGID matches no group it is NULL, which is written as an empty quoted
                    // field.
                    strPbQuery = "select G.GroupName,(select GroupName from Groups where GID=G.ParentGID)as ParentName,P.FirstName,P.LastName,P.DOB,P.EMail,P.MobileNo,P.HomeTel,P.OfficeTel,P.Address,P.City,P.URL,P.PostalCode from PhoneBook p,Groups G where G.GID = P.GID";

                }
                else
                {

                    // The filter needs both the group id and its parent id to match.
                    strPbQuery = "select G.GroupName,(select GroupName from Groups where GID=G.ParentGID)as ParentName,P.FirstName,P.LastName,P.DOB,P.EMail,P.MobileNo,P.HomeTel,P.OfficeTel,P.Address,P.City,P.URL,P.PostalCode from PhoneBook P,Groups G where P.GID = G.GID and G.GID=" + GroupId + "and G.ParentGID=" + ParentId;

                }
                DataSet DsData = modules.DataManager.ExecuteQuery(strPbQuery);
                // Same layout as the single-argument export, with ParentName as the second column.
                wr.WriteLine("GroupName,ParentName,FirstName,LastName,Email,Mobileno,HomeTel,OfficeTel,Address,City,URL,Postalcode,DOB");
                if (DsData.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in DsData.Tables[0].Rows)
                    {
                        wr.WriteLine("\"" + row["GroupName"] + "\",\"" + row["ParentName"] + "\",\"" + row["FirstName"] + "\",\"" + row["LastName"] + "\",\"" + row["Email"] + "\"," + row["Mobileno"] + "," + row["HomeTel"] + "," + row["OfficeTel"] + ",\"" + row["Address"] + "\",\"" + row["City"] + "\",\"" + row["URL"] + "\"," + row["Postalcode"] + "," + row["DOB"]);
                    }
                }
                wr.Close();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Writes last layout to INI file
        /// </summary>
        private void SetLastLayout()
        {
            // A layout that has never been saved or opened leaves the stored INI value as it was.
            if (m_strFileName != "") ALDAREX.Controls.INIFileOps.SetValue("LAYOUT", "Path", m_strFileName);
        }

        /// <summary>
        /// Creates a new layout
        /// </summary>
        private void NewFile()
        {
            // Runs before m_strFileName is cleared, so the outgoing layout's path is the one
            // recorded.
            SetLastLayout();
        
            m_bFileModified = false;
            m_strFileName = "";
            // With no file open, the caption shows only the application name.
            frmMain.Text = frmMain.strApplName;
            
            // Empties both the device list and the find results so that no rows from the previous
            // layout remain.
            frmMain.lvDeviceInfo.Items.Clear();
            frmMain.tabFindDevices.lvFind.Items.Clear();
        }

        /// <summary>
        /// Open a DML layout
        /// </summary>
        /// <param name="strFileName">The file to open</param>
        /// <returns>true if opened successfully</returns>
        public bool OpenLayout(String strFileName)
        {
            return true;
        }

        /// <summary>
        /// Open a DML layout
        /// </summary>
        public void Open()
        {
            
        }

        /// <summary>
        /// Writes a tree node
        /// </summary>
        /// <param name="tnNode">The node to write (null to select everything)</param>
        /// <param name="xtw">XML Writer</param>
        /// <param name="bExport"> true if exporting to groups file</param>
        private void WriteNodes(TreeNode tnNode, XmlTextWriter xtw, bool bExport)
        {
            
        }

        /// <summary>
        /// Gets a file name to save the layout in
        /// </summary>
        /// <returns>The path to the file</returns>
        private string GetFileName()
        {
            // Returns the chosen path, or an empty string if the user cancels.
            System.Windows.Forms.SaveFileDialog dlg = new SaveFileDialog();

            dlg.DefaultExt = "DML";
            dlg.Filter = "Device Manager Layout Files (*.dml)| *.dml";
            dlg.FileName = "";
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog() == DialogResult.OK)
                return dlg.FileName;

            return "";
        }

        /// <summary>
        /// Saves a layout to a XML file
        /// </summary>
        /// <param name="strFileName">The path to save the layout to</param>
        private void SaveLayout(string strFileName)
        {
            // A null encoding makes XmlTextWriter write UTF-8 and leave the encoding attribute out
            // of the XML declaration.
            XmlTextWriter xtw = new XmlTextWriter(strFileName, null);
            xtw.Formatting = Formatting.Indented;

            xtw.WriteStartDocument();
            xtw.WriteStartElement("Layout");

            // Passing null asks WriteNodes for every node under the Layout root.
            WriteNodes(null, xtw, false);       // Write all nodes

            xtw.WriteEndElement();
            xtw.Flush();
            xtw.Close();
            // The full path is stored first so that SetLastLayout below records the new file.
            m_strFileName = strFileName;
            // The caption drops the directory after the last backslash, then the extension after
            // the last dot. For example, C:\data\lab.dml becomes "lab.dml", then "lab", giving
            // "<AppName> - lab".
            int nIndex = strFileName.LastIndexOf("\\");
            strFileName = strFileName.Substring(nIndex + 1);
            nIndex = strFileName.LastIndexOf('.');
            frmMain.Text = frmMain.strApplName + " - " + strFileName.Substring(0, nIndex);
            // Records the new path and marks the layout as unmodified.
            SetLastLayout();
            m_bFileModified = false;
        }

        /// <summary>
        /// Export to TXT File
        /// </summary>
        public void ExportToTXTFile()
        {
            try
            {
                System.Windows.Forms.SaveFileDialog sfdPath = new SaveFileDialog();
                sfdPath.DefaultExt = "TXT";
                sfdPath.Filter = "TXT Files | *.txt";
                sfdPath.FileName = "";
                sfdPath.RestoreDirectory = true;
                if (sfdPath.ShowDialog() == DialogResult.OK)
                {
                    // Creates the chosen file, or truncates it if it exists, and closes it at
                    // once, leaving it empty.
                    StreamWriter wr = new StreamWriter(sfdPath.FileName, false);
                    wr.Close();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Template Export XML File
        /// </summary>
        /// <param name="DsData">Dataset </param>
        public void ExportTemplateToXMLFile(DataSet DsData )
        {
            try
            {
                System.Windows.Forms.SaveFileDialog sfdPath = new SaveFileDialog();
                sfdPath.DefaultExt = "XML";
                sfdPath.Filter = "XML Files | *.xml";
                sfdPath.FileName = "contacts";
                sfdPath.RestoreDirectory = true;
                if (sfdPath.ShowDialog() == DialogResult.OK)
                {
                    // The wait cursor is shown only while the file is being written.
                    Cursor.Current = Cursors.WaitCursor;
                    string strPath = sfdPath.FileName;
                    // Only Tables[0] is checked for rows. If it is empty no file is written, and
                    // if the DataSet has no tables the exception is absorbed below.
                    if (DsData.Tables[0].Rows.Count > 0)
                    {
                        DsData.WriteXml(strPath);
                    }                     
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Template Export CSV File
        /// </summary>
        /// <param name="DsData">Dataset </param>
        public void ExportTemplateToCsvFile(DataSet DsData)
        {
            try
            {
                System.Windows.Forms.SaveFileDialog sfdPath = new SaveFileDialog();
                sfdPath.DefaultExt = "CSV";
                sfdPath.Filter = "CSV Files | *.csv";
                sfdPath.FileName = "contacts";
                sfdPath.RestoreDirectory = true;
                if (sfdPath.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Encoding.Unicode writes UTF-16 little-endian with a byte-order mark. Despite
                    // the .csv extension, fields are separated by tabs.
                    StreamWriter wr = new StreamWriter(sfdPath.FileName, false,Encoding.Unicode);

                    //Header
                    string index = "";
                    // Column names are joined by tabs with no trailing tab, so columns A, B and C
                    // give "A\tB\tC".
                    int count = DsData.Tables[0].Columns.Count;
                    for (int i = 0; i < count; i++)
                    {
                        if (i == count - 1)
                        {
                            index += DsData.Tables[0].Columns[i].ColumnName;
                        }
                        else
                        {                            
                             
                            index = index + DsData.Tables[0].Columns[i].ColumnName + "\t";                            
                        }
                    }
                    wr.WriteLine(index);

                    //Data
                    int rows = DsData.Tables[0].Rows.Count;
                    if (rows > 0)
                    {
                        // The whole data body is built in one string and written with a single
                        // WriteLine.
                        string Arrindex = "";
                        DataRow dr = DsData.Tables[0].NewRow();
                        for (int i = 0; i < rows; i++)
                        {
                            // Each pass reads an existing row of Tables[0].
                            dr = DsData.Tables[0].Rows[i];

                            for (int j = 0; j < count; j++)
                            {
                                // The last column of each row except the final one ends with CRLF.
                                // The final row gets no terminator, because WriteLine adds it. For
                                // example, two rows of three columns give "a\tb\tc\r\nd\te\tf"
                                // plus a newline.
                                if (j == count - 1 && i != rows - 1)
                                {
                                    Arrindex = Arrindex + dr[j].ToString() + "\r\n";
                                }
                                else if (j == count - 1 && i == rows - 1)
                                {
                                    Arrindex += dr[j].ToString();
                                }
                                else if(j==4)
                                {
                                    Arrindex = Arrindex + dr[j].ToString().Replace(',', ' ').Replace('\n',' ') + "\t";
                                }                                
                                else
                                {
	
                                    Arrindex = Arrindex + dr[j].ToString() + "\t";
                                }
                            }
                        }
                        wr.WriteLine(Arrindex);
                    }
                    // Closing the writer flushes the buffered text to the file before the cursor
                    // is restored.
                    wr.Close();
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
            }
        }

    }
}
