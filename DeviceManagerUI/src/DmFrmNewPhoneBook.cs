using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DeviceManager.UI.modules;

namespace DeviceManager.UI
{
	/// <summary>
	/// Adds a contact to a group, or edits one, through PhonebookDataManager.
	/// </summary>
	public class DmFrmNewPhoneBook : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox cmbGroup;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.TextBox txtLastName;
		private System.Windows.Forms.TextBox txtMobile;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.TextBox txtHomeTel;
		private System.Windows.Forms.TextBox txtOfficeTel;
		private System.Windows.Forms.TextBox txtAddress;
		private System.Windows.Forms.TextBox txtCity;
		private System.Windows.Forms.TextBox txtUrl;
		private System.Windows.Forms.TextBox txtPostalCode;
		private System.Windows.Forms.DateTimePicker dtpDOB;
		private System.Windows.Forms.Label lblMessage;
		private Janus.Windows.EditControls.UIButton btnOk;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private DmMainFrame FrmMain = null;
		// 0 while a new contact is added; the contact's PBID while one is edited.
		private int intPBID = 0;
		private int intRow = 0;

		/// <summary>
		/// New contact in the group selected in the main window's tree.
		/// </summary>
		public DmFrmNewPhoneBook(DmMainFrame mainFrm)
		{
			FrmMain = mainFrm;
			InitializeComponent();
		}

		/// <summary>
		/// Edits the contact whose PBID is given (the first column of the contacts list).
		/// </summary>
		public DmFrmNewPhoneBook(DmMainFrame mainFrm, string strPBID) : this(mainFrm)
		{
			intPBID = Convert.ToInt32(strPBID);
			this.Text = "Edit Contact";
		}

		public DmFrmNewPhoneBook(DmMainFrame mainFrm, string strPBID, bool bEdit) : this(mainFrm, strPBID)
		{
		}

		private void InitializeComponent()
		{
			this.cmbGroup = new System.Windows.Forms.ComboBox();
			this.txtFirstName = new System.Windows.Forms.TextBox();
			this.txtLastName = new System.Windows.Forms.TextBox();
			this.txtMobile = new System.Windows.Forms.TextBox();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.txtHomeTel = new System.Windows.Forms.TextBox();
			this.txtOfficeTel = new System.Windows.Forms.TextBox();
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.txtCity = new System.Windows.Forms.TextBox();
			this.txtUrl = new System.Windows.Forms.TextBox();
			this.txtPostalCode = new System.Windows.Forms.TextBox();
			this.dtpDOB = new System.Windows.Forms.DateTimePicker();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnOk = new Janus.Windows.EditControls.UIButton();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbGroup.Name = "cmbGroup";
			this.AddRow("Group", this.cmbGroup);
			this.AddRow("First Name *", this.txtFirstName);
			this.AddRow("Last Name", this.txtLastName);
			this.AddRow("Mobile No *", this.txtMobile);
			this.AddRow("Email", this.txtEmail);
			this.AddRow("Home Tel", this.txtHomeTel);
			this.AddRow("Office Tel", this.txtOfficeTel);
			this.AddRow("Address", this.txtAddress);
			this.AddRow("City", this.txtCity);
			this.AddRow("URL", this.txtUrl);
			this.AddRow("Postal Code", this.txtPostalCode);
			// Unticked means no date of birth is known.
			this.dtpDOB.ShowCheckBox = true;
			this.dtpDOB.Checked = false;
			this.dtpDOB.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDOB.Name = "dtpDOB";
			this.AddRow("Date of Birth", this.dtpDOB);
			// 
			// lblMessage
			// 
			this.lblMessage.ForeColor = System.Drawing.Color.Red;
			this.lblMessage.Location = new System.Drawing.Point(12, 12 + intRow * 28);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(330, 20);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(176, 40 + intRow * 28);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 24);
			this.btnOk.Text = "OK";
			this.btnOk.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(262, 40 + intRow * 28);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// DmFrmNewPhoneBook
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(354, 76 + intRow * 28);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DmFrmNewPhoneBook";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Contact";
			this.Load += new System.EventHandler(this.DmFrmNewPhoneBook_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Puts a caption and its field on the next row of the form.
		/// </summary>
		private void AddRow(string strCaption, Control ctlField)
		{
			Label lblCaption = new Label();
			lblCaption.Location = new System.Drawing.Point(12, 15 + intRow * 28);
			lblCaption.Size = new System.Drawing.Size(100, 20);
			lblCaption.Text = strCaption;
			ctlField.Location = new System.Drawing.Point(116, 12 + intRow * 28);
			ctlField.Size = new System.Drawing.Size(226, 20);
			if (ctlField.Name == "")
			{
				ctlField.Name = "txt" + strCaption.Replace(" ", "").Replace("*", "");
			}
			this.Controls.Add(lblCaption);
			this.Controls.Add(ctlField);
			intRow++;
		}

		private void DmFrmNewPhoneBook_Load(object sender, System.EventArgs e)
		{
			int intGID = 0;
			// "All Groups" is the tree's root, not a group a contact can belong to.
			DataTable dtGroups = GroupManager.GetGroupNames().Tables[0].Copy();
			foreach (DataRow drGroup in dtGroups.Select("GroupName = 'All Groups'"))
			{
				dtGroups.Rows.Remove(drGroup);
			}
			cmbGroup.DataSource = dtGroups;
			cmbGroup.DisplayMember = "GroupName";
			cmbGroup.ValueMember = "GID";
			cmbGroup.SelectedIndex = -1;

			if (intPBID != 0)
			{
				PhoneData objPData = PhonebookDataManager.GetPhoneData(intPBID);
				if (objPData == null)
				{
					lblMessage.Text = "The contact no longer exists.";
					btnOk.Enabled = false;
					return;
				}
				intGID = objPData.intGID;
				txtFirstName.Text = objPData.strFName;
				txtLastName.Text = objPData.strLName;
				txtMobile.Text = objPData.strPhone;
				txtEmail.Text = objPData.strEmail;
				txtHomeTel.Text = objPData.strHTel;
				txtOfficeTel.Text = objPData.strOffTel;
				txtAddress.Text = objPData.strAddress;
				txtCity.Text = objPData.strCity;
				txtUrl.Text = objPData.strUrl;
				txtPostalCode.Text = objPData.strPin;
				DateTime dtDOB;
				if (DateTime.TryParse("" + objPData.DateOfBirth, out dtDOB))
				{
					dtpDOB.Value = dtDOB;
					dtpDOB.Checked = true;
				}
			}
			else
			{
				// A new contact goes to the group selected in the main window's tree.
				TreeView objTree = FrmMain.pnlTopGroups.Controls.Count > 0 ? FrmMain.pnlTopGroups.Controls[0] as TreeView : null;
				if (objTree != null && objTree.SelectedNode != null)
				{
					intGID = Convert.ToInt32(objTree.SelectedNode.Tag);
				}
			}
			// GID may come back as another integer type than int, so the row is found by value.
			for (int i = 0; i < dtGroups.Rows.Count; i++)
			{
				if (Convert.ToInt32(dtGroups.Rows[i]["GID"]) == intGID)
				{
					cmbGroup.SelectedIndex = i;
				}
			}
		}

		/// <summary>
		/// The rules a contact must meet; returns the message to show, or "" when it may be saved.
		/// </summary>
		private string CheckFields()
		{
			if (cmbGroup.SelectedValue == null)
			{
				return "Please select a group.";
			}
			if (txtFirstName.Text.Trim() == "")
			{
				return "Please enter the first name.";
			}
			string strMobile = txtMobile.Text.Trim();
			if (strMobile == "")
			{
				return "Please enter the mobile number.";
			}
			// Digits only, with an optional leading '+' for the country code.
			for (int i = 0; i < strMobile.Length; i++)
			{
				if (!Char.IsDigit(strMobile[i]) && !(i == 0 && strMobile[i] == '+'))
				{
					return "The mobile number may hold digits only.";
				}
			}
			// Duplicates are refused only when AllowDuplicates is "No", as the import does.
			if (FrmMain.strAllowDuplicates == "No" && IsMobileTaken(strMobile))
			{
				return "A contact with this mobile number already exists.";
			}
			return "";
		}

		/// <summary>
		/// True when another contact than the one edited already has this mobile number.
		/// </summary>
		private bool IsMobileTaken(string strMobile)
		{
			OleDbConnection conn = DataManager.GetConnection();
			try
			{
				OleDbCommand cmd = new OleDbCommand("select count(*) from Phonebook where Mobileno = ? and PBID <> ?", conn);
				cmd.Parameters.AddWithValue("@p0", strMobile);
				cmd.Parameters.AddWithValue("@p1", intPBID);
				return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
			}
			finally
			{
				conn.Close();
			}
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strMessage = CheckFields();
				if (strMessage != "")
				{
					lblMessage.Text = strMessage;
					return;
				}
				PhoneData objPData = (intPBID != 0) ? PhonebookDataManager.GetPhoneData(intPBID) : new PhoneData();
				objPData.intPBID = intPBID;
				objPData.intGID = Convert.ToInt32(cmbGroup.SelectedValue);
				objPData.GroupId = objPData.intGID;
				objPData.strFName = txtFirstName.Text.Trim();
				objPData.strLName = txtLastName.Text.Trim();
				objPData.strPhone = txtMobile.Text.Trim();
				objPData.strEmail = txtEmail.Text.Trim();
				objPData.strHTel = txtHomeTel.Text.Trim();
				objPData.strOffTel = txtOfficeTel.Text.Trim();
				objPData.strAddress = txtAddress.Text.Trim();
				objPData.strCity = txtCity.Text.Trim();
				objPData.strUrl = txtUrl.Text.Trim();
				objPData.strPin = txtPostalCode.Text.Trim();
				objPData.DateOfBirth = dtpDOB.Checked ? dtpDOB.Value.ToString("yyyy/MM/dd") : "";
				// The duplicate rule has been applied above, so the variants that write the date
				// of birth and take the group as given are used.
				int retVal = (intPBID == 0) ? PhonebookDataManager.CreatePhoneData2(objPData) : PhonebookDataManager.UpdatePhoneData2(objPData);
				if (retVal > 0)
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
				else
				{
					lblMessage.Text = "The contact could not be saved.";
				}
			}
			catch (Exception ex)
			{
				lblMessage.Text = ex.Message;
			}
		}
	}
}
