/*
 * Lets the user pick a group from a tree, or create a subgroup under the picked one, as the target
 * for the collection and file name given at construction, then hands both to DmFrmStatus. On load,
 * every row from GroupManager.GetAllGroups is copied into an ApplicationData "Test" table, which
 * the tree is bound to. The import button either uses the selected node's group directly or
 * checks, adds and reads back a new child group first. The status window is shown modally, and
 * this dialog closes after it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Specialized ;

using Janus.Windows.UI ;
using DeviceManager.UI.modules;
using Chaliy.Windows.Forms;
namespace DeviceManager.UI
{
	/// <summary>
	/// Summary description for DmFrmGroup.
	/// </summary>
	public class DmFrmGroup : System.Windows.Forms.Form
	{
		System.Windows.Forms.GroupBox GrpExist;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Passed through unchanged to DmFrmStatus; this form never reads it.
		/// </summary>
		private System.Collections.Specialized.NameValueCollection NvcCol ; 
		System.Windows.Forms.TextBox TxtNewGrp;
		System.Windows.Forms.GroupBox GrpNew;
		System.Windows.Forms.Label label1;
		private System.Windows.Forms.ImageList mnuImages;
		private Janus.Windows.EditControls.UIButton BtnCancel;
		private Janus.Windows.EditControls.UIButton BtnImport;
		private Chaliy.Windows.Forms.DataTreeView dataTreeView1;
		private System.Windows.Forms.CheckBox chkNew ;
		/// <summary>
		/// Built fresh on each load and used as the tree's data source.
		/// </summary>
		private DeviceManager.UI.modules.ApplicationData AllGroups;
		DataSet DsXML = null;
		/// <summary>
		/// Either a file name or the marker "From Paste"; the form's texts change on load for the
		/// marker.
		/// </summary>
		string strFileName = "";
		DmMainFrame FrmMain = null ; 
		/// <summary>
		/// Fields are stored before InitializeComponent, so they are already set when the Load
		/// handler runs.
		/// </summary>
		public DmFrmGroup(DmMainFrame mainFrm , NameValueCollection Nvc,string strfilename)
		{
			FrmMain = mainFrm ; 
			NvcCol=Nvc;
			strFileName = strfilename;
			//
			// Required for Windows Form Designer support
			//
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DmFrmGroup));
			this.GrpExist = new System.Windows.Forms.GroupBox();
			this.dataTreeView1 = new Chaliy.Windows.Forms.DataTreeView();
			this.TxtNewGrp = new System.Windows.Forms.TextBox();
			this.GrpNew = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.mnuImages = new System.Windows.Forms.ImageList(this.components);
			this.BtnCancel = new Janus.Windows.EditControls.UIButton();
			this.BtnImport = new Janus.Windows.EditControls.UIButton();
			this.chkNew = new System.Windows.Forms.CheckBox();
			this.GrpExist.SuspendLayout();
			this.GrpNew.SuspendLayout();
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
			// TxtNewGrp
			// 
			this.TxtNewGrp.AccessibleDescription = resources.GetString("TxtNewGrp.AccessibleDescription");
			this.TxtNewGrp.AccessibleName = resources.GetString("TxtNewGrp.AccessibleName");
			this.TxtNewGrp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TxtNewGrp.Anchor")));
			this.TxtNewGrp.AutoSize = ((bool)(resources.GetObject("TxtNewGrp.AutoSize")));
			this.TxtNewGrp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TxtNewGrp.BackgroundImage")));
			this.TxtNewGrp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TxtNewGrp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TxtNewGrp.Dock")));
			this.TxtNewGrp.Enabled = ((bool)(resources.GetObject("TxtNewGrp.Enabled")));
			this.TxtNewGrp.Font = ((System.Drawing.Font)(resources.GetObject("TxtNewGrp.Font")));
			this.TxtNewGrp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TxtNewGrp.ImeMode")));
			this.TxtNewGrp.Location = ((System.Drawing.Point)(resources.GetObject("TxtNewGrp.Location")));
			this.TxtNewGrp.MaxLength = ((int)(resources.GetObject("TxtNewGrp.MaxLength")));
			this.TxtNewGrp.Multiline = ((bool)(resources.GetObject("TxtNewGrp.Multiline")));
			this.TxtNewGrp.Name = "TxtNewGrp";
			this.TxtNewGrp.PasswordChar = ((char)(resources.GetObject("TxtNewGrp.PasswordChar")));
			this.TxtNewGrp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TxtNewGrp.RightToLeft")));
			this.TxtNewGrp.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("TxtNewGrp.ScrollBars")));
			this.TxtNewGrp.Size = ((System.Drawing.Size)(resources.GetObject("TxtNewGrp.Size")));
			this.TxtNewGrp.TabIndex = ((int)(resources.GetObject("TxtNewGrp.TabIndex")));
			this.TxtNewGrp.Text = resources.GetString("TxtNewGrp.Text");
			this.TxtNewGrp.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("TxtNewGrp.TextAlign")));
			this.TxtNewGrp.Visible = ((bool)(resources.GetObject("TxtNewGrp.Visible")));
			this.TxtNewGrp.WordWrap = ((bool)(resources.GetObject("TxtNewGrp.WordWrap")));
			// 
			// GrpNew
			// 
			this.GrpNew.AccessibleDescription = resources.GetString("GrpNew.AccessibleDescription");
			this.GrpNew.AccessibleName = resources.GetString("GrpNew.AccessibleName");
			this.GrpNew.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("GrpNew.Anchor")));
			this.GrpNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GrpNew.BackgroundImage")));
			this.GrpNew.Controls.Add(this.TxtNewGrp);
			this.GrpNew.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("GrpNew.Dock")));
			this.GrpNew.Enabled = ((bool)(resources.GetObject("GrpNew.Enabled")));
			this.GrpNew.Font = ((System.Drawing.Font)(resources.GetObject("GrpNew.Font")));
			this.GrpNew.ForeColor = System.Drawing.Color.Navy;
			this.GrpNew.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("GrpNew.ImeMode")));
			this.GrpNew.Location = ((System.Drawing.Point)(resources.GetObject("GrpNew.Location")));
			this.GrpNew.Name = "GrpNew";
			this.GrpNew.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("GrpNew.RightToLeft")));
			this.GrpNew.Size = ((System.Drawing.Size)(resources.GetObject("GrpNew.Size")));
			this.GrpNew.TabIndex = ((int)(resources.GetObject("GrpNew.TabIndex")));
			this.GrpNew.TabStop = false;
			this.GrpNew.Text = resources.GetString("GrpNew.Text");
			this.GrpNew.Visible = ((bool)(resources.GetObject("GrpNew.Visible")));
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
			this.mnuImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mnuImages.ImageStream")));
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
			// chkNew
			// 
			this.chkNew.AccessibleDescription = resources.GetString("chkNew.AccessibleDescription");
			this.chkNew.AccessibleName = resources.GetString("chkNew.AccessibleName");
			this.chkNew.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkNew.Anchor")));
			this.chkNew.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkNew.Appearance")));
			this.chkNew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkNew.BackgroundImage")));
			this.chkNew.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkNew.CheckAlign")));
			this.chkNew.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkNew.Dock")));
			this.chkNew.Enabled = ((bool)(resources.GetObject("chkNew.Enabled")));
			this.chkNew.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkNew.FlatStyle")));
			this.chkNew.Font = ((System.Drawing.Font)(resources.GetObject("chkNew.Font")));
			this.chkNew.ForeColor = System.Drawing.SystemColors.Highlight;
			this.chkNew.Image = ((System.Drawing.Image)(resources.GetObject("chkNew.Image")));
			this.chkNew.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkNew.ImageAlign")));
			this.chkNew.ImageIndex = ((int)(resources.GetObject("chkNew.ImageIndex")));
			this.chkNew.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkNew.ImeMode")));
			this.chkNew.Location = ((System.Drawing.Point)(resources.GetObject("chkNew.Location")));
			this.chkNew.Name = "chkNew";
			this.chkNew.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkNew.RightToLeft")));
			this.chkNew.Size = ((System.Drawing.Size)(resources.GetObject("chkNew.Size")));
			this.chkNew.TabIndex = ((int)(resources.GetObject("chkNew.TabIndex")));
			this.chkNew.Text = resources.GetString("chkNew.Text");
			this.chkNew.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkNew.TextAlign")));
			this.chkNew.Visible = ((bool)(resources.GetObject("chkNew.Visible")));
			this.chkNew.CheckedChanged += new System.EventHandler(this.chkNew_CheckedChanged);
			// 
			// DmFrmGroup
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
			this.Controls.Add(this.chkNew);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.BtnImport);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.GrpNew);
			this.Controls.Add(this.GrpExist);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "DmFrmGroup";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.DmFrmGroup_Load);
			this.GrpExist.ResumeLayout(false);
			this.GrpNew.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void DmFrmGroup_Load(object sender, System.EventArgs e)
		{
			chkNew.Checked =false;
			// Setting Checked to false raises no CheckedChanged when it is already false, so the
			// handler is called directly to set GrpNew's enabled state.
			this.chkNew_CheckedChanged(sender,e);
			// "From Paste" in place of a file name marks pasted contacts and swaps the label,
			// button and title texts.
			if(strFileName == "From Paste")
			{
				label1.Text= DmFlash.Rm.GetString("CodeNo:Txt38");
				BtnImport.Text= DmFlash.Rm.GetString("CodeNo:Txt38a");
				this.Text = DmFlash.Rm.GetString("CodeNo:10a") + DmFlash.Rm.GetString("CodeNo:Txt38a");
			}
			
			DataSet ds=new DataSet() ;
			ds = GroupManager.GetAllGroups() ;
			AllGroups= new ApplicationData() ;
			// With no rows the table stays empty and the tree is still bound.
			if (ds.Tables.Count >0 && ds.Tables[0].Rows.Count >0 ) 
			{ 
				int intRecordCount = ds.Tables[0].Rows.Count ; 
				for(int i=0;i < intRecordCount;i++) 
				{ 
					// Each group row becomes a Test row with GID, GroupName and ParentGID as
					// strings. These fill the ID, Name and ParentID columns that the tree is bound
					// to below.
					AllGroups.Test.AddTestRow(ds.Tables[0].Rows[i]["GID"].ToString(),ds.Tables[0].Rows[i]["GroupName"].ToString(),ds.Tables[0].Rows[i]["ParentGID"].ToString());
				} 
			} 
			// DataSource is set before DataMember and the column names. ExpandAll runs last, so
			// the tree already has its nodes when it is expanded.
			dataTreeView1.DataSource=AllGroups;
			dataTreeView1.DataMember = "Test";
			dataTreeView1.IDColumn = "ID";
			dataTreeView1.NameColumn = "Name";
			dataTreeView1.ParentIDColumn = "ParentID";
			dataTreeView1.ValueColumn = "ID";
			dataTreeView1.ExpandAll();

		}

		private void BtnImport_Click(object sender, System.EventArgs e)
		{
			// The selected node's Tag is the target group id, and the parent when a subgroup is
			// created.
			if(dataTreeView1.SelectedNode == null)
			{
				return;
			}
			// The node's Tag holds the group id; a Tag that is not numeric makes Convert.ToInt32
			// throw here.
			int gid = Convert.ToInt32(dataTreeView1.SelectedNode.Tag);
			bool exists = false;
			int i=0;
			int gid1 = 0 ;
			if(chkNew.Checked)
			{
				if(TxtNewGrp.Text.Trim()!="")
				{
					// A name equal to the CodeNo:Txt08 resource text is refused.
					if(TxtNewGrp.Text.ToLower()!=DmFlash.Rm.GetString("CodeNo:Txt08")) 
					{
						// Duplicates are checked by lower-cased name under the same parent only.
						exists= GroupManager.IsGroupExists(TxtNewGrp.Text.Trim().ToLower(),gid);
						if(!exists)
						{
							i=GroupManager.AddNewGroup(TxtNewGrp.Text.Trim(), TxtNewGrp.Text.Trim(), gid);
							// Only a return of 2 counts as success; any other value shows message
							// 43 and keeps the dialog open.
							if(i==2)
							{
								// The new group's id is read back by its name under the parent gid
								// before it goes to the status window.
								gid1= GroupManager.GettingGroupId(TxtNewGrp.Text.Trim(),gid) ; 
								// The new name and the read-back id are handed to the status
								// window in place of the selected node.
								DmFrmStatus imp=new DmFrmStatus(FrmMain,NvcCol,strFileName,TxtNewGrp.Text.Trim(),gid1);
								imp.ShowDialog();
								// This dialog closes only after the status window has been closed.
								this.Close();
							}
							else
							{
								MessageBox.Show(DmFlash.Rm.GetString("CodeNo:43"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
							}
						} 
						else 
						{
							MessageBox.Show(this,DmFlash.Rm.GetString("CodeNo:42"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
						}
					}
					else
					{
						MessageBox.Show(DmFlash.Rm.GetString("CodeNo:44"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
					}
				}
				else 
				{
					MessageBox.Show(this,DmFlash.Rm.GetString("CodeNo:45"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}
			else
			{
				// The "all groups" node, matched case-insensitively, cannot take imported
				// contacts.
				if(dataTreeView1.SelectedNode.Text.ToLower()!="all groups")
				{
					// Name and id both come from the selected node; no group is created on this
					// path.
					DmFrmStatus imp=new DmFrmStatus(FrmMain,NvcCol,strFileName,dataTreeView1.SelectedNode.Text,Convert.ToInt32(dataTreeView1.SelectedNode.Tag));
					imp.ShowDialog(this);
					this.Close();
				}
				else
				{
					MessageBox.Show(DmFlash.Rm.GetString("CodeNo:46"),DmFlash.Rm.GetString("CodeNo:10a"),MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
			}

		}

		/// <summary>
		/// BtnCancel also carries DialogResult.Cancel and is the form's CancelButton, so Esc closes
		/// the dialog the same way.
		/// </summary>
		private void BtnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// GrpNew, holding the new-group name box, is editable only while the box is checked.
		/// </summary>
		private void chkNew_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkNew.Checked)
			{
				GrpNew.Enabled=true;
			}
			else
			{
				GrpNew.Enabled=false;
			}
		}

	}
}
