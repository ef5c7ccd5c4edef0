using System;
using System.Drawing;
using System.Windows.Forms;
using DeviceManager.UI.modules;

namespace DeviceManager.UI
{
	/// <summary>
	/// Adds a group under "All Groups", or a sub-group under the group selected in the main
	/// window's tree, through GroupManager.
	/// </summary>
	public class DmFrmNewGroup : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblDesc;
		private System.Windows.Forms.TextBox txtDesc;
		private System.Windows.Forms.Label lblMessage;
		private Janus.Windows.EditControls.UIButton btnOk;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private DmMainFrame FrmMain = null;
		private bool bRootGroup = true;
		private bool bContacts = true;
		private bool bSubGroup = false;

		public DmFrmNewGroup(DmMainFrame mainFrm, bool bRoot, bool bContactsView) : this(mainFrm, bRoot, bContactsView, false)
		{
		}

		/// <summary>
		/// bSub: the new group goes under the group selected in the main window's tree.
		/// </summary>
		public DmFrmNewGroup(DmMainFrame mainFrm, bool bRoot, bool bContactsView, bool bSub)
		{
			FrmMain = mainFrm;
			bRootGroup = bRoot;
			bContacts = bContactsView;
			bSubGroup = bSub;
			InitializeComponent();
			if (bSubGroup)
			{
				this.Text = "New Sub Group";
			}
		}

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblDesc = new System.Windows.Forms.Label();
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnOk = new Janus.Windows.EditControls.UIButton();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(12, 15);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(90, 20);
			this.lblName.Text = "Group Name *";
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(106, 12);
			this.txtName.MaxLength = 50;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(220, 20);
			// 
			// lblDesc
			// 
			this.lblDesc.Location = new System.Drawing.Point(12, 43);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(90, 20);
			this.lblDesc.Text = "Description";
			// 
			// txtDesc
			// 
			this.txtDesc.Location = new System.Drawing.Point(106, 40);
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.Size = new System.Drawing.Size(220, 20);
			// 
			// lblMessage
			// 
			this.lblMessage.ForeColor = System.Drawing.Color.Red;
			this.lblMessage.Location = new System.Drawing.Point(12, 68);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(314, 20);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(160, 94);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 24);
			this.btnOk.Text = "OK";
			this.btnOk.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(246, 94);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// DmFrmNewGroup
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(338, 130);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.txtDesc);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DmFrmNewGroup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Group";
			this.ResumeLayout(false);
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strName = txtName.Text.Trim();
				if (strName == "")
				{
					lblMessage.Text = "Please enter the group name.";
					return;
				}
				if (strName.ToLower() == "all groups")
				{
					lblMessage.Text = "\"All Groups\" is reserved.";
					return;
				}
				// A root group hangs under "All Groups"; a sub-group under the selected group.
				int intParent = GroupManager.GetGroupId();
				if (bSubGroup || !bRootGroup)
				{
					TreeView objTree = FrmMain.pnlTopGroups.Controls.Count > 0 ? FrmMain.pnlTopGroups.Controls[0] as TreeView : null;
					if (objTree == null || objTree.SelectedNode == null)
					{
						lblMessage.Text = "Please select the parent group.";
						return;
					}
					intParent = Convert.ToInt32(objTree.SelectedNode.Tag);
				}
				// Names are unique among the children of one parent, compared in lower case.
				if (GroupManager.IsGroupExists(strName.ToLower(), intParent))
				{
					lblMessage.Text = "A group with this name already exists here.";
					return;
				}
				string strDesc = txtDesc.Text.Trim() != "" ? txtDesc.Text.Trim() : strName;
				// AddNewGroup returns 2 on success and 1 on failure.
				if (GroupManager.AddNewGroup(strName, strDesc, intParent) == 2)
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
				else
				{
					lblMessage.Text = "The group could not be added.";
				}
			}
			catch (Exception ex)
			{
				lblMessage.Text = ex.Message;
			}
		}
	}
}
