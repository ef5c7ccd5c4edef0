using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DataGridLab
{
	public class frmTest : System.Windows.Forms.Form
	{
		
		private System.Windows.Forms.DataGrid _DataGrid1;

		internal virtual System.Windows.Forms.DataGrid DataGrid1
		{
            [System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return _DataGrid1;
			}
            [System.Diagnostics.DebuggerStepThrough()]
			set
			{
				if (_DataGrid1 != null)
				{
				}
				_DataGrid1 = value;
				if (_DataGrid1 != null)
				{
				}
			}
		}

		private System.Windows.Forms.Button _Button1;

		/// <summary>
		/// Moves the Save handler with the button, so a replaced button still runs Button1_Click
		/// exactly once.
		/// </summary>
		internal virtual System.Windows.Forms.Button Button1
		{
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				return _Button1;
			}
            [System.Diagnostics.DebuggerStepThrough()]
			set
			{
				if (_Button1 != null)
				{
					_Button1.Click -= new System.EventHandler(Button1_Click);
				}
				_Button1 = value;
				if (_Button1 != null)
				{
					_Button1.Click += new System.EventHandler(Button1_Click);
				}
			}
		}

		private System.Data.DataSet ds;
		public frmTest()
		{
            // Load is hooked here; frmTest_Load fills ds, which is created before the designer
            // code runs.
            Load += new System.EventHandler(frmTest_Load);
			
			//ds initialisation
			ds = new System.Data.DataSet();
			
			//This call is required by the Windows Form Designer.
			InitializeComponent();

		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
						
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.DataGrid1 = new System.Windows.Forms.DataGrid();
			this.Button1 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid1)).BeginInit();
			this.SuspendLayout();
			//
			//DataGrid1
			//
			this.DataGrid1.DataMember = "";
			this.DataGrid1.Dock = System.Windows.Forms.DockStyle.Top;
			this.DataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.DataGrid1.Location = new System.Drawing.Point(0, 0);
			this.DataGrid1.Name = "DataGrid1";
			this.DataGrid1.Size = new System.Drawing.Size(880, 336);
			this.DataGrid1.TabIndex = 0;
			//
			//Button1
			//
			this.Button1.BackColor = System.Drawing.Color.White;
			this.Button1.Location = new System.Drawing.Point(800, 344);
			this.Button1.Name = "Button1";
			this.Button1.TabIndex = 1;
			this.Button1.Text = "Save";
			//
			//frmTest
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			this.ClientSize = new System.Drawing.Size(880, 372);
			this.Controls.Add(this.Button1);
			this.Controls.Add(this.DataGrid1);
			this.Name = "frmTest";
			this.Text = "Button,ComboBox,Calendar DataGrid";
			((System.ComponentModel.ISupportInitialize)(this.DataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		
		private void frmTest_Load(object sender, System.EventArgs e)
		{
			// any code you want to run when the form is loaded
			
			DataGridButtonColumn.ButtonColumn cbtn; 
			DataGridComboBoxColumn ccmb;
			DataGridDTPColumn cdtp;
			System.Windows.Forms.DataGridTextBoxColumn cName,cIC,cNoPlat;
			DataGridHyperlinkColumn cHyperlink;
			
			System.Data.OleDb.OleDbConnection conn;
			System.Data.OleDb.OleDbDataAdapter DataAdapter;
			
			System.Data.OleDb.OleDbDataAdapter DataAdapter2;
			System.Data.DataSet dsNegeri = new DataSet();
			
			string ConnectionString = "Provider = Microsoft.Jet.OLEDB.4.0;";
			ConnectionString += @"Data Source =C:\Documents and Settings\Administrator\Desktop\DataGridLab\DatagridTest.mdb;";

			conn = new System.Data.OleDb.OleDbConnection(ConnectionString);
			DataAdapter = new System.Data.OleDb.OleDbDataAdapter("Select ID_Person,Nama_Person,NoIC,NoPlat,Negeri,TarikhDaftar,WebSite From person",conn);
			// The table name "Employees" must match the table style's MappingName and the Save
			// adapter's table mapping.
			DataAdapter.Fill(ds,"Employees");
			
			// The state lookup goes into its own DataSet, so it is not part of the data bound to
			// the grid.
			DataAdapter2 = new System.Data.OleDb.OleDbDataAdapter("Select * From negeri",conn);
			DataAdapter2.Fill(dsNegeri,"NamaNegeri");
			
			// Exists only in memory, not in the person table. Its values start as DBNull, so every
			// button shows NullText.
			DataColumn ClickColumn = new DataColumn("ClickMe");

			ds.Tables["Employees"].Columns.Add(ClickColumn);
			
			DataGridTableStyle dgStyle = new System.Windows.Forms.DataGridTableStyle();
			// Must equal the DataTable name, or the grid ignores this style and shows its default
			// columns.
			dgStyle.MappingName = "Employees";
			dgStyle.SelectionBackColor = Color.Yellow;
			dgStyle.SelectionForeColor = System.Drawing.Color.Red;
			
			cName = new DataGridTextBoxColumn();
			{
				System.Windows.Forms.DataGridTextBoxColumn withBlock = cName;
				withBlock.MappingName = "Nama_Person";
	            withBlock.HeaderText = "Name";
				withBlock.Width = 100;
			}
			
			
			// Main controll here cHyperlink
			cHyperlink = new DataGridHyperlinkColumn();
			{
				DataGridHyperlinkColumn withBlock = cHyperlink;
				withBlock.MappingName = "WebSite";
				withBlock.HeaderText = "Web Site";
				withBlock.Width = 200;
			}
			
			cIC = new DataGridTextBoxColumn();
			{
				DataGridTextBoxColumn withBlock = cIC;
				withBlock.MappingName = "NoIC";
				withBlock.HeaderText = "No IC";
				withBlock.Width = 100;
			}
			
			cNoPlat = new DataGridTextBoxColumn();
			{
				DataGridTextBoxColumn withBlock = cNoPlat;
				withBlock.MappingName = "NoPlat";
				withBlock.HeaderText = "No Plat";
				withBlock.Width = 100;
			}
			
			// Main controll here ccmb
			ccmb = new DataGridComboBoxColumn();
			{
				DataGridComboBoxColumn withBlock = ccmb;
				withBlock.MappingName = "Negeri";
				withBlock.HeaderText = "Negeri";
				withBlock.Width = 150;
				withBlock.NullText = "Click Here";
				// The drop-down shows Nama_Negeri but stores ID_Negeri into the Negeri field.
				withBlock.ColumnComboBox.DataSource = dsNegeri.Tables["NamaNegeri"].DefaultView;
				withBlock.ColumnComboBox.DisplayMember = "Nama_Negeri";
				withBlock.ColumnComboBox.ValueMember = "ID_Negeri";
			}
			
			// Main controll here cdtp
			cdtp = new DataGridDTPColumn();
			{
				DataGridDTPColumn withBlock = cdtp;
				withBlock.FormatCalenderDG = DateTimePickerFormat.Custom;
				withBlock.MappingName = "TarikhDaftar";
				withBlock.HeaderText = "Tarikh";
				withBlock.Width = 150;
				withBlock.NullText = "Click Here";
				withBlock.Format = ("dd/MM/yyyy");
			}
			
			//Main controll here cbtn
			cbtn = new DataGridButtonColumn.ButtonColumn();
			{
				DataGridButtonColumn.ButtonColumn withBlock = cbtn;
				withBlock.MappingName = "ClickMe";
				withBlock.HeaderText = "";
				withBlock.Width = 100;
				withBlock.NullText = "Click Here";
				withBlock.Font = new System.Drawing.Font(this.Font.FontFamily,8);
			}
			cbtn.Click += new DataGridButtonColumn.ButtonColumn.ClickEventHandler(ColumnClick);
			
			// The add order fixes the column indexes. The button column finds itself at 6, and
			// ColumnClick's column 2 is the Name column. ID_Person has no style, so it is not
			// shown.
			dgStyle.GridColumnStyles.Add(ccmb);
			dgStyle.GridColumnStyles.Add(cdtp);
			dgStyle.GridColumnStyles.Add(cName);
			dgStyle.GridColumnStyles.Add(cHyperlink) ;
			dgStyle.GridColumnStyles.Add(cIC);
			dgStyle.GridColumnStyles.Add(cNoPlat);
			dgStyle.GridColumnStyles.Add(cbtn);
			
			DataGrid1.TableStyles.Add(dgStyle);
			DataGrid1.SetDataBinding(ds,"Employees");

		}

		/// <summary>
		/// Update and delete commands can only be built if this select returns a key column.
		/// Otherwise the Get*Command calls throw.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// This is in case the CommandBuilder has only access to some fields
			if (ds.HasChanges())
			{
				System.Data.OleDb.OleDbCommandBuilder cmd;
				System.Data.OleDb.OleDbDataAdapter betterDataAdapter;
				
				// Holds a select, not a connection string. It lists the stored columns only, so
				// the in-memory ClickMe column is not written back.
				string ConnectionString = "Select ID_Person,Nama_Person,NoIC,NoPlat,Negeri,tarikhDaftar,Website From person";
			
				string ConnectionString2 = "Provider = Microsoft.Jet.OLEDB.4.0;";
				ConnectionString2 += @"Data Source =C:\Documents and Settings\Administrator\Desktop\DataGridLab\DatagridTest.mdb;";
				
				betterDataAdapter = new System.Data.OleDb.OleDbDataAdapter(ConnectionString,ConnectionString2);
				// Without this mapping, Update(ds) looks for a table named "Table" and fails.
				betterDataAdapter.TableMappings.Add("Table","Employees");
				
				cmd = new System.Data.OleDb.OleDbCommandBuilder(betterDataAdapter);
				System.Diagnostics.Debug.WriteLine("*** INSERT ***");
				// Building the commands here also makes any generation error surface before Update
				// runs.
				System.Diagnostics.Debug.WriteLine(cmd.GetInsertCommand().CommandText);
				System.Diagnostics.Debug.WriteLine("*** UPDATE ***");
				System.Diagnostics.Debug.WriteLine(cmd.GetUpdateCommand().CommandText);
				System.Diagnostics.Debug.WriteLine("*** DELETE ***");
				System.Diagnostics.Debug.WriteLine(cmd.GetDeleteCommand().CommandText);
				
				betterDataAdapter.Update(ds);
				
				
			}
		}
		/// <summary>
		/// Shows the clicked row and column, then the Name value of that row from column 2.
		/// </summary>
		private void ColumnClick(object sender, DataGridButtonColumn.DataGridColumnClickArgs e)
		{
			MessageBox.Show("Row = " + e.Row.ToString());
			MessageBox.Show("Column = " + e.Column.ToString());
			MessageBox.Show(this.DataGrid1[e.Row,2].ToString());
		}
	}
}
