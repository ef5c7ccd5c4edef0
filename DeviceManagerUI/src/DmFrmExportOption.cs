using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceManager.UI
{
	/// <summary>
	/// Exports all contacts, or those of the group selected in the main window's tree, to a CSV
	/// or XML file through DmFileNormalOps, which asks for the file.
	/// </summary>
	public class DmFrmExportOption : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RadioButton rbAll;
		private System.Windows.Forms.RadioButton rbGroup;
		private Janus.Windows.EditControls.UIButton btnOk;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private DmMainFrame FrmMain = null;
		private string strFileType = "CSV";
		private TreeNode tnGroup = null;

		/// <summary>
		/// strType is "CSV" or "XML".
		/// </summary>
		public DmFrmExportOption(DmMainFrame mainFrm, string strType)
		{
			FrmMain = mainFrm;
			strFileType = strType;
			TreeView objTree = FrmMain.pnlTopGroups.Controls.Count > 0 ? FrmMain.pnlTopGroups.Controls[0] as TreeView : null;
			if (objTree != null)
			{
				tnGroup = objTree.SelectedNode;
			}
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.rbAll = new System.Windows.Forms.RadioButton();
			this.rbGroup = new System.Windows.Forms.RadioButton();
			this.btnOk = new Janus.Windows.EditControls.UIButton();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			// 
			// rbAll
			// 
			this.rbAll.Checked = true;
			this.rbAll.Location = new System.Drawing.Point(12, 12);
			this.rbAll.Name = "rbAll";
			this.rbAll.Size = new System.Drawing.Size(260, 20);
			this.rbAll.Text = "All contacts";
			// 
			// rbGroup
			// 
			// Offered only when a group other than "All Groups" is selected.
			this.rbGroup.Enabled = tnGroup != null && tnGroup.Text != "All Groups";
			this.rbGroup.Location = new System.Drawing.Point(12, 38);
			this.rbGroup.Name = "rbGroup";
			this.rbGroup.Size = new System.Drawing.Size(260, 20);
			this.rbGroup.Text = "Contacts of the group " + (tnGroup != null ? tnGroup.Text : "");
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(106, 70);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 24);
			this.btnOk.Text = "Export";
			this.btnOk.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(192, 70);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// DmFrmExportOption
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 106);
			this.Controls.Add(this.rbAll);
			this.Controls.Add(this.rbGroup);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DmFrmExportOption";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export Contacts to " + strFileType;
			this.ResumeLayout(false);
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// DmFileNormalOps takes "All Groups" for every contact, or a group's id.
			string strValue = (rbGroup.Checked && rbGroup.Enabled) ? Convert.ToInt32(tnGroup.Tag).ToString() : "All Groups";
			if (strFileType == "XML")
			{
				FrmMain.fileNormalOps.ExportToXMLFile(strValue);
			}
			else
			{
				FrmMain.fileNormalOps.ExportToCSVFile(strValue);
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
