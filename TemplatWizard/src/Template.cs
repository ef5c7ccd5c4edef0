using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TemplatWizard
{
    /// <summary>
    /// The template wizard. It creates a template, or edits the one it is opened with, as one row
    /// of Templates.xml next to the program: the data source and its login, the query, which of the
    /// query's columns hold the phone number and names, the message and the reply settings.
    /// </summary>
    public class Template : Form
    {
        #region Variable
        // The columns of a Templates.xml row, as the program's TemplateManager and DmMainFrame read them.
        private static readonly string[] TemplateColumns = { "Template", "DataSource", "DataBase", "Server",
            "UserId", "Password", "SavePassword", "Authentication", "Query", "PhoneNumberField", "FirstNameField",
            "LastNameField", "Message", "SMSStatus", "StatusQuery", "PickedUpQuery", "UpdateQuery", "KeyWord",
            "Update", "InboxCopy", "BitmapPath" };

        // The name the wizard was opened with; empty for a new template.
        private string strTemplateName = "";

        private TextBox txtTemplate;
        private UcSelectTables ucSelectTables;
        private TextBox txtQuery;
        private Button btnLoadColumns;
        private ComboBox cmbPhoneNumberField;
        private ComboBox cmbFirstNameField;
        private ComboBox cmbLastNameField;
        private TextBox txtMessage;
        private CheckBox chkSMSStatus;
        private TextBox txtStatusQuery;
        private TextBox txtPickedUpQuery;
        private CheckBox chkUpdate;
        private TextBox txtKeyWord;
        private TextBox txtUpdateQuery;
        private CheckBox chkInboxCopy;
        private TextBox txtBitmapPath;
        private Label lblStatus;
        private Button btnFinish;
        private Button btnCancel;
        #endregion

        #region "CONSTRUCTORS"
        /// <summary>
        /// A new template.
        /// </summary>
        public Template()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Edits the template of this name.
        /// </summary>
        public Template(string templateName)
        {
            InitializeComponent();
            strTemplateName = templateName;
            Text = "Edit template";
            LoadTemplate();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Templates.xml in the program's folder.
        /// </summary>
        public static string TemplatesFile
        {
            get { return Path.Combine(Application.StartupPath, "Templates.xml"); }
        }

        private void InitializeComponent()
        {
            Text = "New template";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            txtTemplate = NewTextBox("txtTemplate", false);
            ucSelectTables = new UcSelectTables();
            ucSelectTables.Name = "ucSelectTables";
            txtQuery = NewTextBox("txtQuery", true);
            btnLoadColumns = NewButton("btnLoadColumns", "Load columns");
            btnLoadColumns.Click += new EventHandler(btnLoadColumns_Click);
            cmbPhoneNumberField = NewFieldCombo("cmbPhoneNumberField");
            cmbFirstNameField = NewFieldCombo("cmbFirstNameField");
            cmbLastNameField = NewFieldCombo("cmbLastNameField");
            txtMessage = NewTextBox("txtMessage", true);
            chkSMSStatus = NewCheckBox("chkSMSStatus", "Update the source when a message is sent");
            txtStatusQuery = NewTextBox("txtStatusQuery", false);
            txtPickedUpQuery = NewTextBox("txtPickedUpQuery", false);
            chkUpdate = NewCheckBox("chkUpdate", "Update the source from replies");
            txtKeyWord = NewTextBox("txtKeyWord", false);
            txtUpdateQuery = NewTextBox("txtUpdateQuery", false);
            chkInboxCopy = NewCheckBox("chkInboxCopy", "Keep a copy of replies in the inbox");
            txtBitmapPath = NewTextBox("txtBitmapPath", false);
            lblStatus = new Label();
            lblStatus.Name = "lblStatus";
            lblStatus.ForeColor = Color.DarkRed;
            btnFinish = NewButton("btnFinish", "Finish");
            btnFinish.Click += new EventHandler(btnFinish_Click);
            btnCancel = NewButton("btnCancel", "Cancel");
            btnCancel.DialogResult = DialogResult.Cancel;

            int intTop = 10;
            intTop = AddRow("Template name", txtTemplate, intTop);
            ucSelectTables.Location = new Point(10, intTop);
            Controls.Add(ucSelectTables);
            intTop += ucSelectTables.Height + 4;
            intTop = AddRow("Query", txtQuery, intTop);
            btnLoadColumns.SetBounds(135, intTop, 120, 24);
            Controls.Add(btnLoadColumns);
            intTop += 30;
            intTop = AddRow("Phone number field", cmbPhoneNumberField, intTop);
            intTop = AddRow("First name field", cmbFirstNameField, intTop);
            intTop = AddRow("Last name field", cmbLastNameField, intTop);
            intTop = AddRow("Message", txtMessage, intTop);
            intTop = AddRow("", chkSMSStatus, intTop);
            intTop = AddRow("Status query", txtStatusQuery, intTop);
            intTop = AddRow("Picked-up query", txtPickedUpQuery, intTop);
            intTop = AddRow("", chkUpdate, intTop);
            intTop = AddRow("Reply keyword", txtKeyWord, intTop);
            intTop = AddRow("Update query", txtUpdateQuery, intTop);
            intTop = AddRow("", chkInboxCopy, intTop);
            intTop = AddRow("Picture (bitmap)", txtBitmapPath, intTop);
            lblStatus.SetBounds(10, intTop, 435, 34);
            Controls.Add(lblStatus);
            intTop += 38;
            btnFinish.SetBounds(285, intTop, 75, 24);
            btnCancel.SetBounds(370, intTop, 75, 24);
            Controls.Add(btnFinish);
            Controls.Add(btnCancel);
            AcceptButton = btnFinish;
            CancelButton = btnCancel;
            ClientSize = new Size(460, intTop + 34);
        }

        private int AddRow(string strCaption, Control objControl, int intTop)
        {
            Label lblCaption = new Label();
            lblCaption.Text = strCaption;
            lblCaption.SetBounds(10, intTop + 3, 120, 20);
            objControl.SetBounds(135, intTop, 310, objControl is TextBox && ((TextBox)objControl).Multiline ? 44 : 22);
            Controls.Add(lblCaption);
            Controls.Add(objControl);
            return objControl.Bottom + 5;
        }

        private static TextBox NewTextBox(string strName, bool boolMultiline)
        {
            TextBox txtNew = new TextBox();
            txtNew.Name = strName;
            txtNew.Multiline = boolMultiline;
            if (boolMultiline)
                txtNew.ScrollBars = ScrollBars.Vertical;
            return txtNew;
        }

        private static ComboBox NewFieldCombo(string strName)
        {
            ComboBox cmbNew = new ComboBox();
            cmbNew.Name = strName;
            cmbNew.DropDownStyle = ComboBoxStyle.DropDownList;
            return cmbNew;
        }

        private static CheckBox NewCheckBox(string strName, string strText)
        {
            CheckBox chkNew = new CheckBox();
            chkNew.Name = strName;
            chkNew.Text = strText;
            return chkNew;
        }

        private static Button NewButton(string strName, string strText)
        {
            Button btnNew = new Button();
            btnNew.Name = strName;
            btnNew.Text = strText;
            return btnNew;
        }

        /// <summary>
        /// Templates.xml as a DataSet whose first table has every template column; an empty one when
        /// the file is not there yet.
        /// </summary>
        private static DataSet ReadTemplates()
        {
            DataSet dsTemplates = new DataSet();
            if (File.Exists(TemplatesFile))
                dsTemplates.ReadXml(TemplatesFile);
            if (dsTemplates.Tables.Count == 0)
                dsTemplates.Tables.Add("Templates");
            foreach (string strColumn in TemplateColumns)
            {
                if (!dsTemplates.Tables[0].Columns.Contains(strColumn))
                    dsTemplates.Tables[0].Columns.Add(strColumn);
            }
            return dsTemplates;
        }

        private static DataRow FindTemplate(DataTable dtTemplates, string strName)
        {
            foreach (DataRow drTemplate in dtTemplates.Rows)
            {
                if (drTemplate["Template"].ToString() == strName)
                    return drTemplate;
            }
            return null;
        }

        /// <summary>
        /// Shows the stored values of the template being edited. The field combos hold only the stored
        /// fields until the columns are loaded again.
        /// </summary>
        private void LoadTemplate()
        {
            DataRow drTemplate = FindTemplate(ReadTemplates().Tables[0], strTemplateName);
            txtTemplate.Text = strTemplateName;
            if (drTemplate == null)
            {
                lblStatus.Text = "There is no template named " + strTemplateName + "; Finish creates it.";
                return;
            }
            ucSelectTables.DataSource = drTemplate["DataSource"].ToString();
            ucSelectTables.Server = drTemplate["Server"].ToString();
            ucSelectTables.DataBase = drTemplate["DataBase"].ToString();
            ucSelectTables.Authentication = drTemplate["Authentication"].ToString();
            ucSelectTables.UserId = Security.Decrypt(drTemplate["UserId"].ToString());
            ucSelectTables.Password = Security.Decrypt(drTemplate["Password"].ToString());
            ucSelectTables.SavePassword = drTemplate["SavePassword"].ToString() != "False";
            txtQuery.Text = drTemplate["Query"].ToString();
            SetFields(new string[] { drTemplate["PhoneNumberField"].ToString(), drTemplate["FirstNameField"].ToString(), drTemplate["LastNameField"].ToString() });
            cmbPhoneNumberField.SelectedItem = drTemplate["PhoneNumberField"].ToString();
            cmbFirstNameField.SelectedItem = drTemplate["FirstNameField"].ToString();
            cmbLastNameField.SelectedItem = drTemplate["LastNameField"].ToString();
            txtMessage.Text = drTemplate["Message"].ToString();
            chkSMSStatus.Checked = drTemplate["SMSStatus"].ToString() == "True";
            txtStatusQuery.Text = drTemplate["StatusQuery"].ToString();
            txtPickedUpQuery.Text = drTemplate["PickedUpQuery"].ToString();
            chkUpdate.Checked = drTemplate["Update"].ToString() == "True";
            txtKeyWord.Text = drTemplate["KeyWord"].ToString();
            txtUpdateQuery.Text = drTemplate["UpdateQuery"].ToString();
            chkInboxCopy.Checked = drTemplate["InboxCopy"].ToString() == "True";
            txtBitmapPath.Text = drTemplate["BitmapPath"].ToString();
        }

        /// <summary>
        /// Puts these names into the three field combos, keeping each combo's choice where it is
        /// still one of them. The name fields may stay empty.
        /// </summary>
        private void SetFields(string[] strFields)
        {
            foreach (ComboBox cmbField in new ComboBox[] { cmbPhoneNumberField, cmbFirstNameField, cmbLastNameField })
            {
                string strSelected = cmbField.Text;
                cmbField.Items.Clear();
                if (cmbField != cmbPhoneNumberField)
                    cmbField.Items.Add("");
                foreach (string strField in strFields)
                {
                    if (strField != "" && !cmbField.Items.Contains(strField))
                        cmbField.Items.Add(strField);
                }
                cmbField.SelectedItem = strSelected;
            }
        }

        /// <summary>
        /// Connects to the chosen source through DBConnection and runs the query for its first row;
        /// null when the source can't be opened or the query fails.
        /// </summary>
        private DataSet ReadQueryColumns(string strQuery)
        {
            UcSelectTables ucSource = ucSelectTables;
            DBConnection objConnection;
            DataSet dsColumns = null;
            switch (ucSource.DataSource)
            {
                case "MsAccess":
                    objConnection = new DBConnection(ucSource.UserId, ucSource.Password, ucSource.DataBase);
                    OleDbConnection AccessCon = objConnection.GetAccessconnection();
                    if (AccessCon != null)
                    {
                        dsColumns = objConnection.ExecuteAccessQuery(strQuery, AccessCon);
                        AccessCon.Close();
                    }
                    break;
                case "MsExcel":
                    objConnection = new DBConnection(ucSource.DataBase);
                    OleDbConnection ExcelCon = objConnection.GetExcelconnection();
                    if (ExcelCon != null && ExcelCon.State == ConnectionState.Open)
                    {
                        dsColumns = objConnection.ExecuteExcelQuery(strQuery, ExcelCon);
                        ExcelCon.Close();
                    }
                    break;
                case "Sql Server":
                    objConnection = new DBConnection(ucSource.Server, ucSource.UserId, ucSource.Password, ucSource.DataBase);
                    SqlConnection SqlCon = ucSource.Authentication == "Windows" ? objConnection.GetOSAuthenSqlconnection() : objConnection.GetSqlconnection();
                    if (SqlCon != null)
                    {
                        dsColumns = objConnection.ExecuteSqlQuery(strQuery, SqlCon);
                        SqlCon.Close();
                    }
                    break;
                case "Oracle":
                    objConnection = new DBConnection(ucSource.Server, ucSource.UserId, ucSource.Password, "");
                    OleDbConnection OracleCon = objConnection.GetOracleconnection();
                    if (OracleCon != null)
                    {
                        dsColumns = objConnection.ExecuteOracleQuery(strQuery, OracleCon);
                        OracleCon.Close();
                    }
                    break;
                case "Others":
                    objConnection = new DBConnection(ucSource.Server, ucSource.UserId, ucSource.Password, "");
                    System.Data.Odbc.OdbcConnection ODBCCon = objConnection.GetODBCconnection();
                    if (ODBCCon != null && ODBCCon.State == ConnectionState.Open)
                    {
                        dsColumns = objConnection.ExecuteODBCQuery(strQuery, ODBCCon);
                        ODBCCon.Close();
                    }
                    break;
            }
            return dsColumns;
        }

        private void btnLoadColumns_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            DataSet dsColumns = ReadQueryColumns(txtQuery.Text.Trim());
            Cursor = Cursors.Default;
            if (dsColumns == null || dsColumns.Tables.Count == 0)
            {
                lblStatus.Text = "The data source could not be opened, or the query failed.";
                return;
            }
            string[] strFields = new string[dsColumns.Tables[0].Columns.Count];
            for (int i = 0; i < strFields.Length; i++)
                strFields[i] = dsColumns.Tables[0].Columns[i].ColumnName;
            SetFields(strFields);
            lblStatus.Text = "The query gives " + strFields.Length + " columns.";
        }

        /// <summary>
        /// Writes the template into Templates.xml: the edited row in place, or a new row. The name
        /// must be new (or the edited template's own), and the query and phone field are needed.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            string strName = txtTemplate.Text.Trim();
            DataSet dsTemplates = ReadTemplates();
            DataTable dtTemplates = dsTemplates.Tables[0];
            DataRow drTemplate = strTemplateName == "" ? null : FindTemplate(dtTemplates, strTemplateName);
            DataRow drSameName = FindTemplate(dtTemplates, strName);
            if (strName == "")
                lblStatus.Text = "Give the template a name.";
            else if (drSameName != null && drSameName != drTemplate)
                lblStatus.Text = "A template named " + strName + " already exists.";
            else if (txtQuery.Text.Trim() == "")
                lblStatus.Text = "Enter the query that gives the recipients.";
            else if (cmbPhoneNumberField.Text == "")
                lblStatus.Text = "Load the query's columns and choose the phone number field.";
            else
            {
                if (drTemplate == null)
                {
                    drTemplate = dtTemplates.NewRow();
                    dtTemplates.Rows.Add(drTemplate);
                }
                drTemplate["Template"] = strName;
                drTemplate["DataSource"] = ucSelectTables.DataSource;
                drTemplate["DataBase"] = ucSelectTables.DataBase;
                drTemplate["Server"] = ucSelectTables.Server;
                drTemplate["UserId"] = Security.Encrypt(ucSelectTables.UserId);
                // Without SavePassword the password is not kept.
                drTemplate["Password"] = ucSelectTables.SavePassword ? Security.Encrypt(ucSelectTables.Password) : "";
                drTemplate["SavePassword"] = ucSelectTables.SavePassword.ToString();
                drTemplate["Authentication"] = ucSelectTables.Authentication;
                drTemplate["Query"] = txtQuery.Text.Trim();
                drTemplate["PhoneNumberField"] = cmbPhoneNumberField.Text;
                drTemplate["FirstNameField"] = cmbFirstNameField.Text;
                drTemplate["LastNameField"] = cmbLastNameField.Text;
                drTemplate["Message"] = txtMessage.Text;
                drTemplate["SMSStatus"] = chkSMSStatus.Checked.ToString();
                drTemplate["StatusQuery"] = txtStatusQuery.Text.Trim();
                drTemplate["PickedUpQuery"] = txtPickedUpQuery.Text.Trim();
                drTemplate["Update"] = chkUpdate.Checked.ToString();
                drTemplate["KeyWord"] = txtKeyWord.Text.Trim();
                drTemplate["UpdateQuery"] = txtUpdateQuery.Text.Trim();
                drTemplate["InboxCopy"] = chkInboxCopy.Checked.ToString();
                drTemplate["BitmapPath"] = txtBitmapPath.Text.Trim();
                dsTemplates.WriteXml(TemplatesFile);
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        #endregion
    }
}
