using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace TemplatWizard
{
    /// <summary>
    /// The wizard's source page: which kind of data source a template reads, and where it is (a
    /// file, a SQL Server database, an Oracle data source or an ODBC DSN) with its login.
    /// </summary>
    public class UcSelectTables : UserControl
    {
        #region Variable
        /// <summary>
        /// Tells DBConnection which OLE DB provider opens the chosen file: false for Jet 4.0 (.mdb,
        /// .xls), true for ACE 12.0 (.accdb, .xlsx). It follows the file picked here, by the same
        /// rule as the program's TemplateManager.
        /// </summary>
        public static bool FileOption = false;

        private ComboBox cmbDataSource;
        private ComboBox cmbDataBase;
        private ComboBox cmbAuthentication;
        private TextBox txtServer;
        private TextBox txtUserId;
        private TextBox txtPassword;
        private CheckBox chkSavePassword;
        private Button btnBrowse;
        #endregion

        public UcSelectTables()
        {
            InitializeComponent();
        }

        #region Properties
        /// <summary>
        /// MsAccess, MsExcel, Sql Server, Oracle or Others (ODBC).
        /// </summary>
        public string DataSource
        {
            get { return cmbDataSource.Text; }
            set { cmbDataSource.SelectedItem = value; }
        }

        /// <summary>
        /// The file for MsAccess and MsExcel, the database for Sql Server.
        /// </summary>
        public string DataBase
        {
            get { return cmbDataBase.Text.Trim(); }
            set { cmbDataBase.Text = value; }
        }

        /// <summary>
        /// The server for Sql Server, the data source for Oracle, the DSN for Others.
        /// </summary>
        public string Server
        {
            get { return txtServer.Text.Trim(); }
            set { txtServer.Text = value; }
        }

        public string UserId
        {
            get { return txtUserId.Text.Trim(); }
            set { txtUserId.Text = value; }
        }

        public string Password
        {
            get { return txtPassword.Text; }
            set { txtPassword.Text = value; }
        }

        public bool SavePassword
        {
            get { return chkSavePassword.Checked; }
            set { chkSavePassword.Checked = value; }
        }

        /// <summary>
        /// Windows or Sql Server login; only Sql Server sources have one.
        /// </summary>
        public string Authentication
        {
            get { return DataSource == "Sql Server" ? cmbAuthentication.Text : ""; }
            set { cmbAuthentication.SelectedItem = value == "Windows" ? "Windows" : "Sql Server"; }
        }
        #endregion

        #region Methods
        private void InitializeComponent()
        {
            cmbDataSource = new ComboBox();
            cmbDataSource.Name = "cmbDataSource";
            cmbDataSource.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbDataSource.Items.AddRange(new object[] { "MsAccess", "MsExcel", "Sql Server", "Oracle", "Others" });
            cmbDataSource.SelectedIndexChanged += new EventHandler(cmbDataSource_SelectedIndexChanged);
            cmbDataBase = new ComboBox();
            cmbDataBase.Name = "cmbDataBase";
            cmbDataBase.TextChanged += new EventHandler(cmbDataBase_TextChanged);
            btnBrowse = new Button();
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Text = "...";
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            txtServer = new TextBox();
            txtServer.Name = "txtServer";
            cmbAuthentication = new ComboBox();
            cmbAuthentication.Name = "cmbAuthentication";
            cmbAuthentication.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAuthentication.Items.AddRange(new object[] { "Sql Server", "Windows" });
            cmbAuthentication.SelectedIndex = 0;
            txtUserId = new TextBox();
            txtUserId.Name = "txtUserId";
            txtPassword = new TextBox();
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            chkSavePassword = new CheckBox();
            chkSavePassword.Name = "chkSavePassword";
            chkSavePassword.Text = "Save password";
            chkSavePassword.Checked = true;

            int intTop = 0;
            intTop = AddRow("Data source", cmbDataSource, intTop);
            intTop = AddRow("Server / DSN", txtServer, intTop);
            intTop = AddRow("Database / file", cmbDataBase, intTop);
            cmbDataBase.Width -= 40;
            btnBrowse.SetBounds(cmbDataBase.Right + 4, cmbDataBase.Top - 1, 36, 24);
            Controls.Add(btnBrowse);
            intTop = AddRow("Authentication", cmbAuthentication, intTop);
            intTop = AddRow("User id", txtUserId, intTop);
            intTop = AddRow("Password", txtPassword, intTop);
            intTop = AddRow("", chkSavePassword, intTop);
            Size = new Size(440, intTop);
            cmbDataSource.SelectedIndex = 0;
        }

        private int AddRow(string strCaption, Control objControl, int intTop)
        {
            Label lblCaption = new Label();
            lblCaption.Text = strCaption;
            lblCaption.SetBounds(0, intTop + 3, 120, 20);
            objControl.SetBounds(125, intTop, 310, 22);
            Controls.Add(lblCaption);
            Controls.Add(objControl);
            return intTop + 27;
        }

        private void cmbDataSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the fields the chosen source uses can be filled in.
            bool boolFile = DataSource == "MsAccess" || DataSource == "MsExcel";
            txtServer.Enabled = !boolFile;
            cmbDataBase.Enabled = DataSource != "Oracle" && DataSource != "Others";
            btnBrowse.Enabled = cmbDataBase.Enabled;
            cmbAuthentication.Enabled = DataSource == "Sql Server";
            txtUserId.Enabled = DataSource != "MsExcel";
            txtPassword.Enabled = DataSource != "MsExcel";
            cmbDataBase_TextChanged(sender, e);
        }

        private void cmbDataBase_TextChanged(object sender, EventArgs e)
        {
            string strFile = DataBase.ToLower();
            if (DataSource == "MsAccess")
                FileOption = !strFile.EndsWith(".mdb");
            else if (DataSource == "MsExcel")
                FileOption = !strFile.EndsWith(".xls");
        }

        /// <summary>
        /// Picks the file of an Access or Excel source, or lists the databases of the Sql Server.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (DataSource == "Sql Server")
            {
                try
                {
                    SqlConnection SqlCon;
                    if (Authentication == "Windows")
                        SqlCon = DBUtilities.GetOSAuthenSqlConnection(Server, "master");
                    else
                        SqlCon = DBUtilities.GetSqlConnection(Server, UserId, Password, "master");
                    if (SqlCon == null)
                    {
                        MessageBox.Show(this, "The server could not be reached with this login.", "Template");
                        return;
                    }
                    DataSet dsDataBases = DBUtilities.GetDataBasesForSql(Server, SqlCon);
                    SqlCon.Close();
                    cmbDataBase.Items.Clear();
                    foreach (DataRow drDataBase in dsDataBases.Tables[0].Rows)
                        cmbDataBase.Items.Add(drDataBase[0].ToString());
                    cmbDataBase.DroppedDown = true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "Template");
                }
                return;
            }
            OpenFileDialog dlgOpen = new OpenFileDialog();
            if (DataSource == "MsAccess")
                dlgOpen.Filter = "Access databases (*.mdb;*.accdb)|*.mdb;*.accdb|All files (*.*)|*.*";
            else
                dlgOpen.Filter = "Excel workbooks (*.xls;*.xlsx)|*.xls;*.xlsx|All files (*.*)|*.*";
            if (dlgOpen.ShowDialog(this) == DialogResult.OK)
                DataBase = dlgOpen.FileName;
        }
        #endregion
    }
}
