using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DeviceManager.UI.modules;

namespace DeviceManager.UI
{
	/// <summary>
	/// Lists, adds, edits and deletes the rows of the Greetings table, whose texts the send
	/// dialogs offer before a message. Signatures shows the Signatures table the same way.
	/// </summary>
	public class DmGreetings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstItems;
		private System.Windows.Forms.TextBox txtItem;
		private System.Windows.Forms.Label lblMessage;
		private Janus.Windows.EditControls.UIButton btnAdd;
		private Janus.Windows.EditControls.UIButton btnUpdate;
		private Janus.Windows.EditControls.UIButton btnDelete;
		private Janus.Windows.EditControls.UIButton btnClose;
		private DmMainFrame FrmMain = null;
		// The table and its one text column.
		private string strTable = "Greetings";
		private string strColumn = "Greeting";

		public DmGreetings(DmMainFrame mainFrm) : this(mainFrm, "Greetings", "Greeting", "Greetings")
		{
		}

		protected DmGreetings(DmMainFrame mainFrm, string strtable, string strcolumn, string strTitle)
		{
			FrmMain = mainFrm;
			strTable = strtable;
			strColumn = strcolumn;
			InitializeComponent();
			this.Text = strTitle;
		}

		private void InitializeComponent()
		{
			this.lstItems = new System.Windows.Forms.ListBox();
			this.txtItem = new System.Windows.Forms.TextBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnAdd = new Janus.Windows.EditControls.UIButton();
			this.btnUpdate = new Janus.Windows.EditControls.UIButton();
			this.btnDelete = new Janus.Windows.EditControls.UIButton();
			this.btnClose = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			// 
			// lstItems
			// 
			this.lstItems.Location = new System.Drawing.Point(12, 12);
			this.lstItems.Name = "lstItems";
			this.lstItems.Size = new System.Drawing.Size(260, 160);
			this.lstItems.SelectedIndexChanged += new System.EventHandler(this.lstItems_SelectedIndexChanged);
			// 
			// txtItem
			// 
			this.txtItem.Location = new System.Drawing.Point(12, 180);
			this.txtItem.MaxLength = 160;
			this.txtItem.Name = "txtItem";
			this.txtItem.Size = new System.Drawing.Size(260, 20);
			// 
			// lblMessage
			// 
			this.lblMessage.ForeColor = System.Drawing.Color.Red;
			this.lblMessage.Location = new System.Drawing.Point(12, 204);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(260, 20);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(280, 12);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(80, 24);
			this.btnAdd.Text = "Add";
			this.btnAdd.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnUpdate
			// 
			this.btnUpdate.Location = new System.Drawing.Point(280, 42);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(80, 24);
			this.btnUpdate.Text = "Update";
			this.btnUpdate.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(280, 72);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(80, 24);
			this.btnDelete.Text = "Delete";
			this.btnDelete.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(280, 176);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.Text = "Close";
			this.btnClose.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// DmGreetings
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(372, 232);
			this.Controls.Add(this.lstItems);
			this.Controls.Add(this.txtItem);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DmGreetings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.DmGreetings_Load);
			this.ResumeLayout(false);
		}

		private void DmGreetings_Load(object sender, System.EventArgs e)
		{
			LoadItems();
		}

		private void LoadItems()
		{
			lstItems.Items.Clear();
			DataSet ds = DataManager.ExecuteQuery("select " + strColumn + " from " + strTable);
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				lstItems.Items.Add(dr[0].ToString());
			}
		}

		private void lstItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lstItems.SelectedIndex >= 0)
			{
				txtItem.Text = lstItems.SelectedItem.ToString();
			}
		}

		/// <summary>
		/// Runs one statement on the table with its values as parameters.
		/// </summary>
		private void Execute(string strSql, params string[] strValues)
		{
			OleDbConnection conn = DataManager.GetConnection();
			try
			{
				OleDbCommand cmd = new OleDbCommand(strSql, conn);
				for (int i = 0; i < strValues.Length; i++)
				{
					cmd.Parameters.AddWithValue("@p" + i.ToString(), strValues[i]);
				}
				cmd.ExecuteNonQuery();
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// The text typed, or "" after showing why it can't be stored. "None" is the send
		/// dialogs' own entry for no text.
		/// </summary>
		private string CheckedText()
		{
			string strText = txtItem.Text.Trim();
			if (strText == "")
			{
				lblMessage.Text = "Please enter the text.";
				return "";
			}
			if (strText.ToLower() == "none" || lstItems.Items.Contains(strText))
			{
				lblMessage.Text = "This text is already in the list.";
				return "";
			}
			lblMessage.Text = "";
			return strText;
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			string strText = CheckedText();
			if (strText != "")
			{
				Execute("insert into " + strTable + " (" + strColumn + ") values (?)", strText);
				LoadItems();
				txtItem.Text = "";
			}
		}

		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			if (lstItems.SelectedIndex < 0)
			{
				lblMessage.Text = "Please select the text to change.";
				return;
			}
			string strOld = lstItems.SelectedItem.ToString();
			string strText = CheckedText();
			if (strText != "")
			{
				Execute("update " + strTable + " set " + strColumn + " = ? where " + strColumn + " = ?", strText, strOld);
				LoadItems();
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if (lstItems.SelectedIndex < 0)
			{
				lblMessage.Text = "Please select the text to delete.";
				return;
			}
			Execute("delete from " + strTable + " where " + strColumn + " = ?", lstItems.SelectedItem.ToString());
			LoadItems();
			txtItem.Text = "";
		}
	}
}
