/*
 * A modal dialog that moves the rows in a passed-in data set into a group picked from a tree, or
 * into a new group created under the picked node. On load it copies every group from
 * GroupManager.GetAllGroups into the local ApplicationData "Test" table and binds the tree to it.
 * The import click either checks, adds and looks up a new group before calling
 * UpdateContactGroups, or calls it straight away with the picked node's id. The closeform flag is
 * shared with the Closing handler, which keeps the form open until a handler has set the flag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace DeviceManager.UI
{
	/// <summary>
	/// Moves the selected contacts to an existing or a new group.
	/// </summary>
	public class DmFrmMoveTo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox GrpExist;
		private System.ComponentModel.IContainer components;
		System.Data.DataSet DsXML;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ImageList mnuImages;
		private Janus.Windows.EditControls.UIButton BtnCancel;
		private Janus.Windows.EditControls.UIButton BtnImport;
		private Chaliy.Windows.Forms.DataTreeView dataTreeView1;
		private DeviceManager.UI.modules.ApplicationData AllGroups;
        private System.Windows.Forms.GroupBox GrpNewGroup;
        private System.Windows.Forms.TextBox TxtName;
        private System.Windows.Forms.CheckBox chkNewGroup;
		/// <summary>
		/// Gate read by DmFrmMoveTo_Closing. Set true only by Cancel or by a completed move, so a
		/// failed check leaves the dialog open.
		/// </summary>
		bool closeform = false;

        /// <summary>
        /// Rows to move. The constructor stores the caller's data set, UpdateContactGroups receives
        /// it, and its first table's row count goes into the result messages.
        /// </summary>
        private System.Data.DataSet DsData;
		public DmFrmMoveTo(System.Data.DataSet dsSelected)
		{
			//
			// Required for Windows Form Designer support
			//
			DsData = dsSelected ;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DmFrmMoveTo));
            this.GrpExist = new System.Windows.Forms.GroupBox();
            this.dataTreeView1 = new Chaliy.Windows.Forms.DataTreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.mnuImages = new System.Windows.Forms.ImageList(this.components);
            this.BtnCancel = new Janus.Windows.EditControls.UIButton();
            this.BtnImport = new Janus.Windows.EditControls.UIButton();
            this.GrpNewGroup = new System.Windows.Forms.GroupBox();
            this.TxtName = new System.Windows.Forms.TextBox();
            this.chkNewGroup = new System.Windows.Forms.CheckBox();
            this.GrpExist.SuspendLayout();
            this.GrpNewGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // GrpExist
            // 
            this.GrpExist.AccessibleDescription = resources.GetString("GrpExist.AccessibleDescription");
            this.GrpExist.AccessibleName = resources.GetString("GrpExist.AccessibleName");
            this.GrpExist.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("GrpExist.Anchor")));
            this.GrpExist.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GrpExist.BackgroundImage")));
            this.GrpExist.Controls.Add(this.dataTreeView1);
            this.GrpExist.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("GrpExist.Dock")));
            this.GrpExist.Enabled = ((bool)(resources.GetObject("GrpExist.Enabled")));
            this.GrpExist.Font = ((System.Drawing.Font)(resources.GetObject("GrpExist.Font")));
            this.GrpExist.ForeColor = System.Drawing.Color.Navy;
            this.GrpExist.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("GrpExist.ImeMode")));
            this.GrpExist.Location = ((System.Drawing.Point)(resources.GetObject("GrpExist.Location")));
            this.GrpExist.Name = "GrpExist";
            this.GrpExist.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("GrpExist.RightToLeft")));
            this.GrpExist.Size = ((System.Drawing.Size)(resources.GetObject("GrpExist.Size")));
            this.GrpExist.TabIndex = ((int)(resources.GetObject("GrpExist.TabIndex")));
            this.GrpExist.TabStop = false;
            this.GrpExist.Text = resources.GetString("GrpExist.Text");
            this.GrpExist.Visible = ((bool)(resources.GetObject("GrpExist.Visible")));
            this.GrpExist.Enter += new System.EventHandler(this.GrpExist_Enter);
            // 
            // dataTreeView1
            // 
            this.dataTreeView1.AccessibleDescription = resources.GetString("dataTreeView1.AccessibleDescription");
            this.dataTreeView1.AccessibleName = resources.GetString("dataTreeView1.AccessibleName");
            this.dataTreeView1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dataTreeView1.Anchor")));
            this.dataTreeView1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dataTreeView1.BackgroundImage")));
            this.dataTreeView1.DataMember = null;
            this.dataTreeView1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dataTreeView1.Dock")));
            this.dataTreeView1.Enabled = ((bool)(resources.GetObject("dataTreeView1.Enabled")));
            this.dataTreeView1.Font = ((System.Drawing.Font)(resources.GetObject("dataTreeView1.Font")));
            this.dataTreeView1.FullRowSelect = true;
            this.dataTreeView1.HideSelection = false;
            this.dataTreeView1.HotTracking = true;
            this.dataTreeView1.ImageIndex = ((int)(resources.GetObject("dataTreeView1.ImageIndex")));
            this.dataTreeView1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dataTreeView1.ImeMode")));
            this.dataTreeView1.Indent = ((int)(resources.GetObject("dataTreeView1.Indent")));
            this.dataTreeView1.ItemHeight = ((int)(resources.GetObject("dataTreeView1.ItemHeight")));
            this.dataTreeView1.Location = ((System.Drawing.Point)(resources.GetObject("dataTreeView1.Location")));
            this.dataTreeView1.Name = "dataTreeView1";
            this.dataTreeView1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dataTreeView1.RightToLeft")));
            this.dataTreeView1.SelectedImageIndex = ((int)(resources.GetObject("dataTreeView1.SelectedImageIndex")));
            this.dataTreeView1.Size = ((System.Drawing.Size)(resources.GetObject("dataTreeView1.Size")));
            this.dataTreeView1.TabIndex = ((int)(resources.GetObject("dataTreeView1.TabIndex")));
            this.dataTreeView1.Text = resources.GetString("dataTreeView1.Text");
            this.dataTreeView1.ValueColumn = null;
            this.dataTreeView1.Visible = ((bool)(resources.GetObject("dataTreeView1.Visible")));
            // 
            // label1
            // 
            this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
            this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
            this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
            this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
            this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
            this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
            this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
            this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
            this.label1.Name = "label1";
            this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
            this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
            this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
            this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // mnuImages
            // 
            this.mnuImages.ImageSize = ((System.Drawing.Size)(resources.GetObject("mnuImages.ImageSize")));
            this.mnuImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // BtnCancel
            // 
            this.BtnCancel.AccessibleDescription = resources.GetString("BtnCancel.AccessibleDescription");
            this.BtnCancel.AccessibleName = resources.GetString("BtnCancel.AccessibleName");
            this.BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnCancel.Anchor")));
            this.BtnCancel.AssociatedUICommand = resources.GetString("BtnCancel.AssociatedUICommand");
            this.BtnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnCancel.BackgroundImage")));
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.DisabledImageIndex = ((int)(resources.GetObject("BtnCancel.DisabledImageIndex")));
            this.BtnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnCancel.Dock")));
            this.BtnCancel.Enabled = ((bool)(resources.GetObject("BtnCancel.Enabled")));
            this.BtnCancel.FlatBorderColor = System.Drawing.Color.Navy;
            this.BtnCancel.Font = ((System.Drawing.Font)(resources.GetObject("BtnCancel.Font")));
            this.BtnCancel.HotImageIndex = ((int)(resources.GetObject("BtnCancel.HotImageIndex")));
            this.BtnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("BtnCancel.Icon")));
            this.BtnCancel.ImageIndex = ((int)(resources.GetObject("BtnCancel.ImageIndex")));
            this.BtnCancel.ImageList = this.mnuImages;
            this.BtnCancel.ImageSize = ((System.Drawing.Size)(resources.GetObject("BtnCancel.ImageSize")));
            this.BtnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnCancel.ImeMode")));
            this.BtnCancel.Location = ((System.Drawing.Point)(resources.GetObject("BtnCancel.Location")));
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.PressedImageIndex = ((int)(resources.GetObject("BtnCancel.PressedImageIndex")));
            this.BtnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnCancel.RightToLeft")));
            this.BtnCancel.Size = ((System.Drawing.Size)(resources.GetObject("BtnCancel.Size")));
            this.BtnCancel.StateStyles.FormatStyle.BackColor = System.Drawing.Color.Lavender;
            this.BtnCancel.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.BtnCancel.StateStyles.FormatStyle.ForeColor = System.Drawing.Color.Navy;
            this.BtnCancel.TabIndex = ((int)(resources.GetObject("BtnCancel.TabIndex")));
            this.BtnCancel.Text = resources.GetString("BtnCancel.Text");
            this.BtnCancel.ToolTipText = resources.GetString("BtnCancel.ToolTipText");
            this.BtnCancel.UseThemes = ((bool)(resources.GetObject("BtnCancel.UseThemes")));
            this.BtnCancel.Visible = ((bool)(resources.GetObject("BtnCancel.Visible")));
            this.BtnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // BtnImport
            // 
            this.BtnImport.AccessibleDescription = resources.GetString("BtnImport.AccessibleDescription");
            this.BtnImport.AccessibleName = resources.GetString("BtnImport.AccessibleName");
            this.BtnImport.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BtnImport.Anchor")));
            this.BtnImport.AssociatedUICommand = resources.GetString("BtnImport.AssociatedUICommand");
            this.BtnImport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnImport.BackgroundImage")));
            this.BtnImport.DisabledImageIndex = ((int)(resources.GetObject("BtnImport.DisabledImageIndex")));
            this.BtnImport.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BtnImport.Dock")));
            this.BtnImport.Enabled = ((bool)(resources.GetObject("BtnImport.Enabled")));
            this.BtnImport.FlatBorderColor = System.Drawing.Color.Navy;
            this.BtnImport.Font = ((System.Drawing.Font)(resources.GetObject("BtnImport.Font")));
            this.BtnImport.HotImageIndex = ((int)(resources.GetObject("BtnImport.HotImageIndex")));
            this.BtnImport.Icon = ((System.Drawing.Icon)(resources.GetObject("BtnImport.Icon")));
            this.BtnImport.ImageIndex = ((int)(resources.GetObject("BtnImport.ImageIndex")));
            this.BtnImport.ImageList = this.mnuImages;
            this.BtnImport.ImageSize = ((System.Drawing.Size)(resources.GetObject("BtnImport.ImageSize")));
            this.BtnImport.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BtnImport.ImeMode")));
            this.BtnImport.Location = ((System.Drawing.Point)(resources.GetObject("BtnImport.Location")));
            this.BtnImport.Name = "BtnImport";
            this.BtnImport.PressedImageIndex = ((int)(resources.GetObject("BtnImport.PressedImageIndex")));
            this.BtnImport.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BtnImport.RightToLeft")));
            this.BtnImport.Size = ((System.Drawing.Size)(resources.GetObject("BtnImport.Size")));
            this.BtnImport.StateStyles.FormatStyle.BackColor = System.Drawing.Color.Lavender;
            this.BtnImport.StateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.White;
            this.BtnImport.StateStyles.FormatStyle.ForeColor = System.Drawing.Color.Navy;
            this.BtnImport.TabIndex = ((int)(resources.GetObject("BtnImport.TabIndex")));
            this.BtnImport.Text = resources.GetString("BtnImport.Text");
            this.BtnImport.ToolTipText = resources.GetString("BtnImport.ToolTipText");
            this.BtnImport.UseThemes = ((bool)(resources.GetObject("BtnImport.UseThemes")));
            this.BtnImport.Visible = ((bool)(resources.GetObject("BtnImport.Visible")));
            this.BtnImport.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.BtnImport.Click += new System.EventHandler(this.BtnImport_Click);
            // 
            // GrpNewGroup
            // 
            this.GrpNewGroup.AccessibleDescription = resources.GetString("GrpNewGroup.AccessibleDescription");
            this.GrpNewGroup.AccessibleName = resources.GetString("GrpNewGroup.AccessibleName");
            this.GrpNewGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("GrpNewGroup.Anchor")));
            this.GrpNewGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GrpNewGroup.BackgroundImage")));
            this.GrpNewGroup.Controls.Add(this.TxtName);
            this.GrpNewGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("GrpNewGroup.Dock")));
            this.GrpNewGroup.Enabled = ((bool)(resources.GetObject("GrpNewGroup.Enabled")));
            this.GrpNewGroup.Font = ((System.Drawing.Font)(resources.GetObject("GrpNewGroup.Font")));
            this.GrpNewGroup.ForeColor = System.Drawing.SystemColors.Highlight;
            this.GrpNewGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("GrpNewGroup.ImeMode")));
            this.GrpNewGroup.Location = ((System.Drawing.Point)(resources.GetObject("GrpNewGroup.Location")));
            this.GrpNewGroup.Name = "GrpNewGroup";
            this.GrpNewGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("GrpNewGroup.RightToLeft")));
            this.GrpNewGroup.Size = ((System.Drawing.Size)(resources.GetObject("GrpNewGroup.Size")));
            this.GrpNewGroup.TabIndex = ((int)(resources.GetObject("GrpNewGroup.TabIndex")));
            this.GrpNewGroup.TabStop = false;
            this.GrpNewGroup.Text = resources.GetString("GrpNewGroup.Text");
            this.GrpNewGroup.Visible = ((bool)(resources.GetObject("GrpNewGroup.Visible")));
            // 
            // TxtName
            // 
            this.TxtName.AccessibleDescription = resources.GetString("TxtName.AccessibleDescription");
            this.TxtName.AccessibleName = resources.GetString("TxtName.AccessibleName");
            this.TxtName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TxtName.Anchor")));
            this.TxtName.AutoSize = ((bool)(resources.GetObject("TxtName.AutoSize")));
            this.TxtName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TxtName.BackgroundImage")));
            this.TxtName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TxtName.Dock")));
            this.TxtName.Enabled = ((bool)(resources.GetObject("TxtName.Enabled")));
            this.TxtName.Font = ((System.Drawing.Font)(resources.GetObject("TxtName.Font")));
            this.TxtName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TxtName.ImeMode")));
            this.TxtName.Location = ((System.Drawing.Point)(resources.GetObject("TxtName.Location")));
            this.TxtName.MaxLength = ((int)(resources.GetObject("TxtName.MaxLength")));
            this.TxtName.Multiline = ((bool)(resources.GetObject("TxtName.Multiline")));
            this.TxtName.Name = "TxtName";
            this.TxtName.PasswordChar = ((char)(resources.GetObject("TxtName.PasswordChar")));
            this.TxtName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TxtName.RightToLeft")));
            this.TxtName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("TxtName.ScrollBars")));
            this.TxtName.Size = ((System.Drawing.Size)(resources.GetObject("TxtName.Size")));
            this.TxtName.TabIndex = ((int)(resources.GetObject("TxtName.TabIndex")));
            this.TxtName.Text = resources.GetString("TxtName.Text");
            this.TxtName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("TxtName.TextAlign")));
            this.TxtName.Visible = ((bool)(resources.GetObject("TxtName.Visible")));
            this.TxtName.WordWrap = ((bool)(resources.GetObject("TxtName.WordWrap")));
            // 
            // chkNewGroup
            // 
            this.chkNewGroup.AccessibleDescription = resources.GetString("chkNewGroup.AccessibleDescription");
            this.chkNewGroup.AccessibleName = resources.GetString("chkNewGroup.AccessibleName");
            this.chkNewGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkNewGroup.Anchor")));
            this.chkNewGroup.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkNewGroup.Appearance")));
            this.chkNewGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkNewGroup.BackgroundImage")));
            this.chkNewGroup.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkNewGroup.CheckAlign")));
            this.chkNewGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkNewGroup.Dock")));
            this.chkNewGroup.Enabled = ((bool)(resources.GetObject("chkNewGroup.Enabled")));
            this.chkNewGroup.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkNewGroup.FlatStyle")));
            this.chkNewGroup.Font = ((System.Drawing.Font)(resources.GetObject("chkNewGroup.Font")));
            this.chkNewGroup.ForeColor = System.Drawing.SystemColors.Highlight;
            this.chkNewGroup.Image = ((System.Drawing.Image)(resources.GetObject("chkNewGroup.Image")));
            this.chkNewGroup.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkNewGroup.ImageAlign")));
            this.chkNewGroup.ImageIndex = ((int)(resources.GetObject("chkNewGroup.ImageIndex")));
            this.chkNewGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkNewGroup.ImeMode")));
            this.chkNewGroup.Location = ((System.Drawing.Point)(resources.GetObject("chkNewGroup.Location")));
            this.chkNewGroup.Name = "chkNewGroup";
            this.chkNewGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkNewGroup.RightToLeft")));
            this.chkNewGroup.Size = ((System.Drawing.Size)(resources.GetObject("chkNewGroup.Size")));
            this.chkNewGroup.TabIndex = ((int)(resources.GetObject("chkNewGroup.TabIndex")));
            this.chkNewGroup.Text = resources.GetString("chkNewGroup.Text");
            this.chkNewGroup.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkNewGroup.TextAlign")));
            this.chkNewGroup.Visible = ((bool)(resources.GetObject("chkNewGroup.Visible")));
            this.chkNewGroup.CheckedChanged += new System.EventHandler(this.chkNewGroup_CheckedChanged);
            // 
            // DmFrmMoveTo
            // 
            this.AcceptButton = this.BtnImport;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.BtnCancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.ControlBox = false;
            this.Controls.Add(this.chkNewGroup);
            this.Controls.Add(this.GrpNewGroup);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnImport);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.GrpExist);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "DmFrmMoveTo";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DmFrmMoveTo_Closing);
            this.Load += new System.EventHandler(this.DmFrmGroup_Load);
            this.GrpExist.ResumeLayout(false);
            this.GrpNewGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Resets the new-group controls, fetches all groups and binds the tree. Any exception is
		/// shown in a message box, and the tree is then left as far as it got.
		/// </summary>
		private void DmFrmGroup_Load(object sender, System.EventArgs e)
		{
			try
			{
                // Setting Checked to false when it is already false raises no CheckedChanged, so
                // the handler is called directly to disable the new-group box and clear the name.
                this.chkNewGroup.Checked = false;
				chkNewGroup_CheckedChanged(sender,e);
				// With OK on the button, each import click asks the form to close. The Closing
				// handler cancels that unless closeform was set first.
				this.BtnImport.DialogResult=DialogResult.OK;
				BtnCancel.DialogResult=DialogResult.Cancel;
				System.Data.DataSet DsFetch = new System.Data.DataSet();
				DsFetch = DeviceManager.UI.modules.GroupManager.GetAllGroups();
				AllGroups = new DeviceManager.UI.modules.ApplicationData();
				
				// An empty result, with no tables or no rows, leaves the Test table empty, and the
				// tree binds to it anyway.
				if((DsFetch.Tables.Count > 0) && (DsFetch.Tables[0].Rows.Count > 0))
				{	
					int CountRows = DsFetch.Tables[0].Rows.Count;
					// Each row passes GID, GroupName and ParentGID to AddTestRow as strings, in
					// that order.
					for(int i=0;i<CountRows;i++)	
						AllGroups.Test.AddTestRow(DsFetch.Tables[0].Rows[i]["GID"].ToString(),DsFetch.Tables[0].Rows[i]["GroupName"].ToString(),DsFetch.Tables[0].Rows[i]["ParentGID"].ToString());
				
				}

				// DataTreeView builds the hierarchy from ID and ParentID and shows Name, with ID
				// as the value column.
				dataTreeView1.DataSource=AllGroups;
				dataTreeView1.DataMember="Test";
				dataTreeView1.IDColumn="ID";
				dataTreeView1.NameColumn="Name";
				dataTreeView1.ParentIDColumn="ParentID";
				dataTreeView1.ValueColumn="ID";
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void BtnImport_Click(object sender, System.EventArgs e)
		{
			// A node must be selected, otherwise the click does nothing. Its Tag is
			// the parent for a new group, or the target group otherwise.
			if(dataTreeView1.SelectedNode == null)
				return;
			// When a new group is made this id is its parent; otherwise it is the group that
			// receives the rows.
			int PGID = Convert.ToInt32(dataTreeView1.SelectedNode.Tag);
			bool GpExists = false;
			int GpAdded = 0;
			int GrpId = 0;
			bool UpContactGroup = false;
			Cursor.Current = Cursors.WaitCursor;	
			if(chkNewGroup.Checked == true)
			{
			
                // Blank or whitespace-only names are refused with a message, and the dialog stays
                // open.
                if (this.TxtName.Text.Trim() != "")
				{
					if (this.TxtName.Text != "All Groups")
					{
						// The duplicate check is scoped to the parent and uses the trimmed,
						// lower-cased name.
						GpExists = modules.GroupManager.IsGroupExists(this.TxtName.Text.Trim().ToLower(),PGID);
						if(GpExists)
						{
                            MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:51"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
						{
                            GpAdded = modules.GroupManager.AddNewGroup(this.TxtName.Text.Trim(), this.TxtName.Text.Trim(), PGID);
							// Only a return of 2 counts as added. Any other value shows a message
							// and leaves the form open.
							if(GpAdded == 2)
							{//GettingGroupId
                                // The new group's id is looked up again by its trimmed name and
                                // its parent.
                                GrpId = modules.GroupManager.GettingGroupId(this.TxtName.Text.Trim(), PGID);
								UpContactGroup = modules.GroupManager.UpdateContactGroups(GrpId,DsData);
								if(UpContactGroup)
								{
                                    MessageBox.Show(DsData.Tables[0].Rows.Count.ToString() + DmFlash.Rm.GetString("CodeNo:52"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
								}
								else
								{
                                    MessageBox.Show(DmFlash.Rm.GetString("CodeNo:53"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
								}
								// The form closes whether or not the update succeeded, since the
								// group already exists by now.
								this.closeform = true;
								this.DialogResult = DialogResult.OK;
							}
							else
							{
                                MessageBox.Show(DmFlash.Rm.GetString("CodeNo:54"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
						}
					}
					else
					{
                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:55"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				else
				{
                    MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:56"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				// The node whose text is "All Groups" cannot receive rows.
				if(dataTreeView1.SelectedNode.Text == "All Groups")
				{
                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:57"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					UpContactGroup = modules.GroupManager.UpdateContactGroups(PGID,DsData);
					if(UpContactGroup)
					{
                        MessageBox.Show(DsData.Tables[0].Rows.Count.ToString() + DmFlash.Rm.GetString("CodeNo:58"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
                        MessageBox.Show(DmFlash.Rm.GetString("CodeNo:59"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					this.closeform = true;
					this.DialogResult = DialogResult.OK;
				}
			}
			// Every path except the early return on no selection resets the cursor here.
			Cursor.Current = Cursors.Default;	

		}

		private void BtnCancel_Click(object sender, System.EventArgs e)
		{
			// Sets the flag first, or the Closing handler would cancel this Close.
			this.closeform = true;
			this.Close();
		}
		private void label1_Click(object sender, System.EventArgs e)
		{

		}

		private void chkNewGroup_CheckedChanged(object sender, System.EventArgs e)
		{
            if (this.chkNewGroup.Checked == true)
			{
                this.GrpNewGroup.Enabled = true;
			}
			else
			{
                this.GrpNewGroup.Enabled = false;
                // Clearing the name keeps a name typed earlier from being used after the box is
                // turned off.
                this.TxtName.Text = "";
			}
		}

        private void DmFrmMoveTo_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // ControlBox is false, so only the two buttons can set closeform and let the form
            // close.
            e.Cancel = !this.closeform;
        }

        private void GrpExist_Enter(object sender, System.EventArgs e)
        {

        }
	}
}
