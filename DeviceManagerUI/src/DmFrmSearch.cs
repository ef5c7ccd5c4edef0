using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DeviceManager.UI.modules;

namespace DeviceManager.UI
{
	/// <summary>
	/// Searches the contacts by one Phonebook column, or all of them, through
	/// GroupManager.GetSearchData, and shows the matches in the main window's list.
	/// </summary>
	public class DmFrmSearch : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Label lblCriteria;
		private System.Windows.Forms.ComboBox cmbCriteria;
		private System.Windows.Forms.Label lblMessage;
		private Janus.Windows.EditControls.UIButton btnSearch;
		private Janus.Windows.EditControls.UIButton btnClose;
		private DmMainFrame FrmMain = null;

		public DmFrmSearch(DmMainFrame mainFrm)
		{
			FrmMain = mainFrm;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblText = new System.Windows.Forms.Label();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.lblCriteria = new System.Windows.Forms.Label();
			this.cmbCriteria = new System.Windows.Forms.ComboBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnSearch = new Janus.Windows.EditControls.UIButton();
			this.btnClose = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.Location = new System.Drawing.Point(12, 15);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(80, 20);
			this.lblText.Text = "Search for";
			// 
			// txtSearch
			// 
			this.txtSearch.Location = new System.Drawing.Point(96, 12);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(220, 20);
			// 
			// lblCriteria
			// 
			this.lblCriteria.Location = new System.Drawing.Point(12, 43);
			this.lblCriteria.Name = "lblCriteria";
			this.lblCriteria.Size = new System.Drawing.Size(80, 20);
			this.lblCriteria.Text = "Search in";
			// 
			// cmbCriteria
			// 
			// The items are the Phonebook column names GetSearchData takes, and "All".
			this.cmbCriteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCriteria.Items.AddRange(new object[] {"All", "FirstName", "LastName", "Mobileno", "Email", "HomeTel", "OfficeTel", "Address", "City", "PostalCode", "URL"});
			this.cmbCriteria.Location = new System.Drawing.Point(96, 40);
			this.cmbCriteria.Name = "cmbCriteria";
			this.cmbCriteria.SelectedIndex = 0;
			this.cmbCriteria.Size = new System.Drawing.Size(220, 21);
			// 
			// lblMessage
			// 
			this.lblMessage.ForeColor = System.Drawing.Color.Red;
			this.lblMessage.Location = new System.Drawing.Point(12, 68);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(304, 20);
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(150, 94);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(80, 24);
			this.btnSearch.Text = "Search";
			this.btnSearch.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(236, 94);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.Text = "Close";
			this.btnClose.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// DmFrmSearch
			// 
			this.AcceptButton = this.btnSearch;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(328, 130);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.txtSearch);
			this.Controls.Add(this.lblCriteria);
			this.Controls.Add(this.cmbCriteria);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DmFrmSearch";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Search Contacts";
			this.ResumeLayout(false);
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			string strText = txtSearch.Text.Trim();
			string strCriteria = cmbCriteria.SelectedItem.ToString();
			if (strText == "")
			{
				lblMessage.Text = "Please enter the text to search for.";
				return;
			}
			// Phone numbers are searched as whole numbers, as the toolbar search does.
			if (strCriteria == "Mobileno" || strCriteria == "HomeTel" || strCriteria == "OfficeTel")
			{
				foreach (string strNumber in strText.Split(','))
				{
					long lngNumber;
					if (!Int64.TryParse(strNumber.Trim(), out lngNumber))
					{
						lblMessage.Text = "Please enter a number.";
						return;
					}
				}
			}
			try
			{
				DataSet dsFound = GroupManager.GetSearchData(strText, strCriteria);
				if (dsFound.Tables[0].Rows.Count > 0)
				{
					FrmMain.entities.AddListViewItems(dsFound);
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
				else
				{
					lblMessage.Text = "No contact matches.";
				}
			}
			catch (Exception ex)
			{
				lblMessage.Text = ex.Message;
			}
		}
	}
}
