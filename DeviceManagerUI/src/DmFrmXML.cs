using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DeviceManager.UI
{
	/// <summary>
	/// First step of a contacts import: reads the XML or CSV file, or takes the pasted rows, into
	/// the main window's DsImport, maps its columns to the Phonebook fields and hands the map on
	/// to DmFrmGroup, which picks the group and starts the import.
	/// </summary>
	public class DmFrmXML : System.Windows.Forms.Form
	{
		// The Phonebook columns a source column can be mapped to; ImportData checks FirstName
		// and Mobileno.
		private static readonly string[] PhonebookFields = { "FirstName", "LastName", "Mobileno", "Email", "HomeTel", "OfficeTel", "Address", "City", "URL", "Postalcode", "DOB" };
		private System.Windows.Forms.ComboBox[] cmbColumns;
		private System.Windows.Forms.Label lblSource;
		private System.Windows.Forms.Label lblMessage;
		private Janus.Windows.EditControls.UIButton btnNext;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private DmMainFrame FrmMain = null;
		private string strFileName = "";

		/// <summary>
		/// strfilename is the XML or CSV file to import, or "From Paste" for the rows the main
		/// window holds in DsPaste.
		/// </summary>
		public DmFrmXML(DmMainFrame mainFrm, string strfilename)
		{
			FrmMain = mainFrm;
			strFileName = strfilename;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblSource = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnNext = new Janus.Windows.EditControls.UIButton();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.cmbColumns = new System.Windows.Forms.ComboBox[PhonebookFields.Length];
			this.SuspendLayout();
			// 
			// lblSource
			// 
			this.lblSource.Location = new System.Drawing.Point(12, 12);
			this.lblSource.Name = "lblSource";
			this.lblSource.Size = new System.Drawing.Size(330, 20);
			this.lblSource.Text = "Choose the column that holds each contact field:";
			for (int i = 0; i < PhonebookFields.Length; i++)
			{
				Label lblField = new Label();
				lblField.Location = new System.Drawing.Point(12, 43 + i * 28);
				lblField.Size = new System.Drawing.Size(100, 20);
				lblField.Text = PhonebookFields[i] + ((i < 3 && i != 1) ? " *" : "");
				this.cmbColumns[i] = new System.Windows.Forms.ComboBox();
				this.cmbColumns[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.cmbColumns[i].Location = new System.Drawing.Point(116, 40 + i * 28);
				this.cmbColumns[i].Name = "cmb" + PhonebookFields[i];
				this.cmbColumns[i].Size = new System.Drawing.Size(226, 21);
				this.Controls.Add(lblField);
				this.Controls.Add(this.cmbColumns[i]);
			}
			// 
			// lblMessage
			// 
			this.lblMessage.ForeColor = System.Drawing.Color.Red;
			this.lblMessage.Location = new System.Drawing.Point(12, 40 + PhonebookFields.Length * 28);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(330, 20);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(176, 66 + PhonebookFields.Length * 28);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 24);
			this.btnNext.Text = "Next >";
			this.btnNext.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(262, 66 + PhonebookFields.Length * 28);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// DmFrmXML
			// 
			this.AcceptButton = this.btnNext;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(354, 102 + PhonebookFields.Length * 28);
			this.Controls.Add(this.lblSource);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DmFrmXML";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import Contacts";
			this.Load += new System.EventHandler(this.DmFrmXML_Load);
			this.ResumeLayout(false);
		}

		private void DmFrmXML_Load(object sender, System.EventArgs e)
		{
			try
			{
				DataSet dsSource;
				if (strFileName == "From Paste")
				{
					dsSource = FrmMain.DsPaste.Copy();
				}
				else if (Path.GetExtension(strFileName).ToLower() == ".xml")
				{
					dsSource = new DataSet();
					dsSource.ReadXml(strFileName);
				}
				else
				{
					dsSource = ReadCSV(strFileName);
				}
				if (dsSource.Tables.Count == 0 || dsSource.Tables[0].Rows.Count == 0)
				{
					lblMessage.Text = "There are no contacts to import.";
					btnNext.Enabled = false;
					return;
				}
				// ImportData reads the rows from here.
				FrmMain.DsImport = dsSource;
				DataColumnCollection dcSource = dsSource.Tables[0].Columns;
				for (int i = 0; i < PhonebookFields.Length; i++)
				{
					cmbColumns[i].Items.Add("");
					foreach (DataColumn dc in dcSource)
					{
						cmbColumns[i].Items.Add(dc.ColumnName);
						// A column named like the field is taken for it, whatever its case.
						if (String.Compare(dc.ColumnName, PhonebookFields[i], true) == 0)
						{
							cmbColumns[i].SelectedIndex = cmbColumns[i].Items.Count - 1;
						}
					}
					if (cmbColumns[i].SelectedIndex < 0)
					{
						cmbColumns[i].SelectedIndex = 0;
					}
				}
			}
			catch (Exception ex)
			{
				lblMessage.Text = ex.Message;
				btnNext.Enabled = false;
			}
		}

		/// <summary>
		/// Reads a CSV file whose first line names the columns. Fields may be double-quoted (as
		/// DmFileNormalOps writes them); blank lines are skipped.
		/// </summary>
		private static DataSet ReadCSV(string strFile)
		{
			DataTable dt = new DataTable("Contacts");
			using (StreamReader sr = new StreamReader(strFile))
			{
				string strLine = sr.ReadLine();
				if (strLine == null)
				{
					strLine = "";
				}
				string[] strHeads = SplitCSVLine(strLine);
				for (int i = 0; i < strHeads.Length; i++)
				{
					string strHead = strHeads[i].Trim();
					if (strHead == "" || dt.Columns.Contains(strHead))
					{
						strHead = "column" + i.ToString();
					}
					dt.Columns.Add(strHead, typeof(string));
				}
				while ((strLine = sr.ReadLine()) != null)
				{
					if (strLine.Trim() == "")
					{
						continue;
					}
					string[] strCells = SplitCSVLine(strLine);
					DataRow dr = dt.NewRow();
					for (int i = 0; i < strCells.Length && i < dt.Columns.Count; i++)
					{
						dr[i] = strCells[i].Trim();
					}
					dt.Rows.Add(dr);
				}
			}
			DataSet ds = new DataSet();
			ds.Tables.Add(dt);
			return ds;
		}

		private static string[] SplitCSVLine(string strLine)
		{
			ArrayList alCells = new ArrayList();
			StringBuilder sbCell = new StringBuilder();
			bool bQuoted = false;
			strLine = strLine.TrimEnd('\r');
			for (int i = 0; i < strLine.Length; i++)
			{
				char c = strLine[i];
				if (c == '"')
				{
					// A doubled quote inside a quoted field stands for one quote.
					if (bQuoted && i + 1 < strLine.Length && strLine[i + 1] == '"')
					{
						sbCell.Append('"');
						i++;
					}
					else
					{
						bQuoted = !bQuoted;
					}
				}
				else if (c == ',' && !bQuoted)
				{
					alCells.Add(sbCell.ToString());
					sbCell.Length = 0;
				}
				else
				{
					sbCell.Append(c);
				}
			}
			alCells.Add(sbCell.ToString());
			return (string[])alCells.ToArray(typeof(string));
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// Keys are Phonebook columns and values the source columns, as ImportData expects.
			NameValueCollection NvcCol = new NameValueCollection();
			for (int i = 0; i < PhonebookFields.Length; i++)
			{
				if (cmbColumns[i].Text != "")
				{
					NvcCol.Add(PhonebookFields[i], cmbColumns[i].Text);
				}
			}
			if (NvcCol["FirstName"] == null || NvcCol["Mobileno"] == null)
			{
				lblMessage.Text = "Please choose the columns for FirstName and Mobileno.";
				return;
			}
			DmFrmGroup frmGroup = new DmFrmGroup(FrmMain, NvcCol, strFileName);
			frmGroup.ShowDialog(this);
			frmGroup.Dispose();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
