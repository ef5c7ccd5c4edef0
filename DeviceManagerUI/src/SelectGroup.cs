using System;
using System.Drawing;
using System.Windows.Forms;
using DeviceManager.UI.modules;

namespace DeviceManager.UI
{
	/// <summary>
	/// Picks a group from the groups tree; the caller reads GroupName, NodeId and ParentId.
	/// </summary>
	public class SelectGroup : System.Windows.Forms.Form
	{
		private Chaliy.Windows.Forms.DataTreeView dataTreeView1;
		private System.Windows.Forms.Label lblMessage;
		private Janus.Windows.EditControls.UIButton btnOk;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private DeviceManager.UI.modules.ApplicationData AllGroups;
		public string GroupName = "";
		public int NodeId = 0;
		public int ParentId = 0;

		public SelectGroup()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.dataTreeView1 = new Chaliy.Windows.Forms.DataTreeView();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnOk = new Janus.Windows.EditControls.UIButton();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			// 
			// dataTreeView1
			// 
			this.dataTreeView1.FullRowSelect = true;
			this.dataTreeView1.HideSelection = false;
			this.dataTreeView1.Location = new System.Drawing.Point(12, 12);
			this.dataTreeView1.Name = "dataTreeView1";
			this.dataTreeView1.Size = new System.Drawing.Size(260, 240);
			this.dataTreeView1.DoubleClick += new System.EventHandler(this.btnOk_Click);
			// 
			// lblMessage
			// 
			this.lblMessage.ForeColor = System.Drawing.Color.Red;
			this.lblMessage.Location = new System.Drawing.Point(12, 256);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(260, 20);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(106, 280);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 24);
			this.btnOk.Text = "OK";
			this.btnOk.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(192, 280);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// SelectGroup
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 316);
			this.Controls.Add(this.dataTreeView1);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectGroup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Group";
			this.Load += new System.EventHandler(this.SelectGroup_Load);
			this.ResumeLayout(false);
		}

		private void SelectGroup_Load(object sender, System.EventArgs e)
		{
			// The same tree the import and move dialogs show: one row per group, bound by
			// ParentGID.
			AllGroups = ApplicationData.Groups();
			dataTreeView1.DataSource = AllGroups;
			dataTreeView1.DataMember = "Test";
			dataTreeView1.IDColumn = "ID";
			dataTreeView1.NameColumn = "Name";
			dataTreeView1.ParentIDColumn = "ParentID";
			dataTreeView1.ValueColumn = "ID";
			dataTreeView1.ExpandAll();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			TreeNode tnSelected = dataTreeView1.SelectedNode;
			if (tnSelected == null)
			{
				lblMessage.Text = "Please select a group.";
				return;
			}
			GroupName = tnSelected.Text;
			NodeId = Convert.ToInt32(tnSelected.Tag);
			ParentId = (tnSelected.Parent != null) ? Convert.ToInt32(tnSelected.Parent.Tag) : 0;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
