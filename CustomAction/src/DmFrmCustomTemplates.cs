/*
 * Shows a setup dialog of eleven sector check boxes, all checked at start, and reports back
 * through two static fields which templates to drop. Next fills TemplateList with the file names
 * of the unchecked sectors, sets CheckTemplateList and closes the form. Cancel empties the list,
 * clears the flag and calls Application.Exit. Because the fields are static, a caller reads them
 * after ShowDialog returns, and each Next rebuilds the list from scratch.
 */
namespace CustomAction
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class DmFrmCustomTemplates : System.Windows.Forms.Form
	{       
		#region Members
        private System.Windows.Forms.Button btnCustomTemplates;
        /// <summary>
        /// One box per sector; each box left unchecked adds its template file name to TemplateList
        /// on Next.
        /// </summary>
        private System.Windows.Forms.CheckBox chkBoxJewellery;
        private System.Windows.Forms.CheckBox chkBoxTrading;
        private System.Windows.Forms.CheckBox chkBoxCorporates;
        private System.Windows.Forms.CheckBox chkBoxHospitality;
        private System.Windows.Forms.CheckBox chkBoxFinance;
        private System.Windows.Forms.CheckBox chkBoxEducational;
        private System.Windows.Forms.CheckBox chkBoxHealthCare;
        private System.Windows.Forms.CheckBox chkBoxRetail;
        private System.Windows.Forms.CheckBox chkBoxAutoMobile;
        private System.Windows.Forms.CheckBox chkBoxManuSector;
        private System.Windows.Forms.CheckBox chkBoxServiceSector;
        private System.Windows.Forms.Button btnCancel;
		private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
		private Janus.Windows.UI.Dock.UIPanel uiPanel0;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel0Container;
		private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components;
		#endregion
        
		#region Public Members
		/// <summary>
		/// File names to delete from the template table, compared exactly against the names held
		/// there; shared by every instance of the form.
		/// </summary>
		public static ArrayList TemplateList = new ArrayList();
		/// <summary>
		/// True only after Next; it stays false on Cancel and before the form is first used, and
		/// the caller treats false as dropping every template.
		/// </summary>
		public static bool CheckTemplateList = false;
		#endregion

		#region Constructor & Dispose
		public DmFrmCustomTemplates()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region WindowsFormDesigner generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DmFrmCustomTemplates));
            this.btnCustomTemplates = new System.Windows.Forms.Button();
            this.chkBoxJewellery = new System.Windows.Forms.CheckBox();
            this.chkBoxTrading = new System.Windows.Forms.CheckBox();
            this.chkBoxCorporates = new System.Windows.Forms.CheckBox();
            this.chkBoxHospitality = new System.Windows.Forms.CheckBox();
            this.chkBoxFinance = new System.Windows.Forms.CheckBox();
            this.chkBoxEducational = new System.Windows.Forms.CheckBox();
            this.chkBoxHealthCare = new System.Windows.Forms.CheckBox();
            this.chkBoxRetail = new System.Windows.Forms.CheckBox();
            this.chkBoxAutoMobile = new System.Windows.Forms.CheckBox();
            this.chkBoxManuSector = new System.Windows.Forms.CheckBox();
            this.chkBoxServiceSector = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanel0Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).BeginInit();
            this.uiPanel0.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCustomTemplates
            // 
            this.btnCustomTemplates.BackColor = System.Drawing.Color.Lavender;
            this.btnCustomTemplates.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCustomTemplates.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCustomTemplates.Image = ((System.Drawing.Image)(resources.GetObject("btnCustomTemplates.Image")));
            this.btnCustomTemplates.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCustomTemplates.Location = new System.Drawing.Point(192, 288);
            this.btnCustomTemplates.Name = "btnCustomTemplates";
            this.btnCustomTemplates.Size = new System.Drawing.Size(88, 23);
            this.btnCustomTemplates.TabIndex = 0;
            this.btnCustomTemplates.Text = "Next";
            this.btnCustomTemplates.Click += new System.EventHandler(this.btnCustomTemplates_Click);
            // 
            // chkBoxJewellery
            // 
            this.chkBoxJewellery.BackColor = System.Drawing.Color.Transparent;
            this.chkBoxJewellery.Checked = true;
            this.chkBoxJewellery.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxJewellery.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxJewellery.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkBoxJewellery.Location = new System.Drawing.Point(248, 192);
            this.chkBoxJewellery.Name = "chkBoxJewellery";
            this.chkBoxJewellery.Size = new System.Drawing.Size(107, 24);
            this.chkBoxJewellery.TabIndex = 12;
            this.chkBoxJewellery.Text = "Jewellery";
            // 
            // chkBoxTrading
            // 
            this.chkBoxTrading.BackColor = System.Drawing.Color.Transparent;
            this.chkBoxTrading.Checked = true;
            this.chkBoxTrading.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxTrading.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxTrading.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkBoxTrading.Location = new System.Drawing.Point(248, 160);
            this.chkBoxTrading.Name = "chkBoxTrading";
            this.chkBoxTrading.Size = new System.Drawing.Size(75, 24);
            this.chkBoxTrading.TabIndex = 11;
            this.chkBoxTrading.Text = "Trading";
            // 
            // chkBoxCorporates
            // 
            this.chkBoxCorporates.BackColor = System.Drawing.Color.Transparent;
            this.chkBoxCorporates.Checked = true;
            this.chkBoxCorporates.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxCorporates.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxCorporates.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkBoxCorporates.Location = new System.Drawing.Point(248, 128);
            this.chkBoxCorporates.Name = "chkBoxCorporates";
            this.chkBoxCorporates.Size = new System.Drawing.Size(107, 24);
            this.chkBoxCorporates.TabIndex = 10;
            this.chkBoxCorporates.Text = "Corporates";
            // 
            // chkBoxHospitality
            // 
            this.chkBoxHospitality.BackColor = System.Drawing.Color.Transparent;
            this.chkBoxHospitality.Checked = true;
            this.chkBoxHospitality.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxHospitality.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxHospitality.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkBoxHospitality.Location = new System.Drawing.Point(248, 96);
            this.chkBoxHospitality.Name = "chkBoxHospitality";
            this.chkBoxHospitality.Size = new System.Drawing.Size(107, 24);
            this.chkBoxHospitality.TabIndex = 9;
            this.chkBoxHospitality.Text = "Hospitality";
            // 
            // chkBoxFinance
            // 
            this.chkBoxFinance.BackColor = System.Drawing.Color.Transparent;
            this.chkBoxFinance.Checked = true;
            this.chkBoxFinance.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxFinance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxFinance.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkBoxFinance.Location = new System.Drawing.Point(248, 64);
            this.chkBoxFinance.Name = "chkBoxFinance";
            this.chkBoxFinance.Size = new System.Drawing.Size(91, 24);
            this.chkBoxFinance.TabIndex = 8;
            this.chkBoxFinance.Text = "Finance";
            // 
            // chkBoxEducational
            // 
            this.chkBoxEducational.BackColor = System.Drawing.Color.Transparent;
            this.chkBoxEducational.Checked = true;
            this.chkBoxEducational.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxEducational.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxEducational.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkBoxEducational.Location = new System.Drawing.Point(32, 224);
            this.chkBoxEducational.Name = "chkBoxEducational";
            this.chkBoxEducational.TabIndex = 7;
            this.chkBoxEducational.Text = "Educational";
            this.chkBoxEducational.CheckedChanged += new System.EventHandler(this.chkBoxEducational_CheckedChanged);
            // 
            // chkBoxHealthCare
            // 
            this.chkBoxHealthCare.BackColor = System.Drawing.Color.Transparent;
            this.chkBoxHealthCare.Checked = true;
            this.chkBoxHealthCare.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxHealthCare.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxHealthCare.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkBoxHealthCare.Location = new System.Drawing.Point(32, 192);
            this.chkBoxHealthCare.Name = "chkBoxHealthCare";
            this.chkBoxHealthCare.TabIndex = 6;
            this.chkBoxHealthCare.Text = "Health Care";
            // 
            // chkBoxRetail
            // 
            this.chkBoxRetail.BackColor = System.Drawing.Color.Transparent;
            this.chkBoxRetail.Checked = true;
            this.chkBoxRetail.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxRetail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxRetail.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkBoxRetail.Location = new System.Drawing.Point(32, 160);
            this.chkBoxRetail.Name = "chkBoxRetail";
            this.chkBoxRetail.TabIndex = 5;
            this.chkBoxRetail.Text = "Retail";
            // 
            // chkBoxAutoMobile
            // 
            this.chkBoxAutoMobile.BackColor = System.Drawing.Color.Transparent;
            this.chkBoxAutoMobile.Checked = true;
            this.chkBoxAutoMobile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxAutoMobile.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxAutoMobile.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkBoxAutoMobile.Location = new System.Drawing.Point(32, 128);
            this.chkBoxAutoMobile.Name = "chkBoxAutoMobile";
            this.chkBoxAutoMobile.TabIndex = 4;
            this.chkBoxAutoMobile.Text = "Auto Mobile";
            // 
            // chkBoxManuSector
            // 
            this.chkBoxManuSector.BackColor = System.Drawing.Color.Transparent;
            this.chkBoxManuSector.Checked = true;
            this.chkBoxManuSector.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxManuSector.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxManuSector.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkBoxManuSector.Location = new System.Drawing.Point(32, 96);
            this.chkBoxManuSector.Name = "chkBoxManuSector";
            this.chkBoxManuSector.Size = new System.Drawing.Size(169, 24);
            this.chkBoxManuSector.TabIndex = 3;
            this.chkBoxManuSector.Text = "Manufacturing Sector";
            // 
            // chkBoxServiceSector
            // 
            this.chkBoxServiceSector.BackColor = System.Drawing.Color.Transparent;
            this.chkBoxServiceSector.Checked = true;
            this.chkBoxServiceSector.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxServiceSector.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxServiceSector.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.chkBoxServiceSector.Location = new System.Drawing.Point(32, 64);
            this.chkBoxServiceSector.Name = "chkBoxServiceSector";
            this.chkBoxServiceSector.Size = new System.Drawing.Size(121, 24);
            this.chkBoxServiceSector.TabIndex = 2;
            this.chkBoxServiceSector.Text = "Service Sector";
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Lavender;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(312, 288);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "  Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // uiPanelManager1
            // 
            this.uiPanelManager1.ContainerControl = this;
            this.uiPanel0.Id = new System.Guid("c793c613-83ea-49f1-894f-05d5b1f688f5");
            this.uiPanelManager1.Panels.Add(this.uiPanel0);
            // 
            // Panel 'uiPanel0'
            // 
            this.uiPanelManager1.BeginPanelInfo();
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("c793c613-83ea-49f1-894f-05d5b1f688f5"), Janus.Windows.UI.Dock.PanelDockStyle.Left, new System.Drawing.Size(430, 367), true);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("c793c613-83ea-49f1-894f-05d5b1f688f5"), new System.Drawing.Point(110, 110), new System.Drawing.Size(200, 200), false);
            this.uiPanelManager1.EndPanelInfo();
            this.uiPanel0.AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel0.CaptionFormatStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiPanel0.CaptionStyle = Janus.Windows.UI.Dock.PanelCaptionStyle.Dark;
            this.uiPanel0.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel0.FloatingLocation = new System.Drawing.Point(110, 110);
            this.uiPanel0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiPanel0.InnerContainer = this.uiPanel0Container;
            this.uiPanel0.Location = new System.Drawing.Point(3, 3);
            this.uiPanel0.Name = "uiPanel0";
            this.uiPanel0.Size = new System.Drawing.Size(430, 367);
            this.uiPanel0.TabIndex = 25;
            this.uiPanel0.Text = "eZSMS Merge Templates Setup";
            // 
            // uiPanel0Container
            // 
            this.uiPanel0Container.ActiveControl = null;
            this.uiPanel0Container.Location = new System.Drawing.Point(1, 23);
            this.uiPanel0Container.Name = "uiPanel0Container";
            this.uiPanel0Container.Size = new System.Drawing.Size(424, 343);
            this.uiPanel0Container.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.chkBoxServiceSector);
            this.panel1.Controls.Add(this.chkBoxFinance);
            this.panel1.Controls.Add(this.chkBoxJewellery);
            this.panel1.Controls.Add(this.chkBoxTrading);
            this.panel1.Controls.Add(this.chkBoxCorporates);
            this.panel1.Controls.Add(this.chkBoxHospitality);
            this.panel1.Controls.Add(this.chkBoxEducational);
            this.panel1.Controls.Add(this.chkBoxHealthCare);
            this.panel1.Controls.Add(this.chkBoxRetail);
            this.panel1.Controls.Add(this.chkBoxAutoMobile);
            this.panel1.Controls.Add(this.chkBoxManuSector);
            this.panel1.Controls.Add(this.btnCustomTemplates);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(4, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(424, 344);
            this.panel1.TabIndex = 27;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label1.Location = new System.Drawing.Point(32, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(368, 40);
            this.label1.TabIndex = 27;
            this.label1.Text = "Sector based sample eZSMS Merge Templates, which you can fill in with your own co" +
                "ntent or customize as required.";
            // 
            // DmFrmCustomTemplates
            // 
            this.AcceptButton = this.btnCustomTemplates;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(432, 373);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.uiPanel0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DmFrmCustomTemplates";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "eZSMS Manager Setup";
            this.Load += new System.EventHandler(this.DmFrmCustomTemplates_Load);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).EndInit();
            this.uiPanel0.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        #region Main Methods
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
		[STAThread]
		static void Main() 
		{
			// Lets the dialog run on its own as an application; the installer instead creates it
			// and calls ShowDialog.
			Application.Run(new DmFrmCustomTemplates());
		}
		#endregion

		#region Button Events
        /// <summary>
        /// Next Button Event
        /// </summary>
        /// <param name="sender"></param> 
        /// <param name="e"></param>
        private void btnCustomTemplates_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Set first, so even with every box checked the caller sees that Next was pressed
                // and keeps all templates.
                CheckTemplateList = true;
                // Cleared so a second Next does not stack names left from the first.
                TemplateList.Clear();

                if (!chkBoxAutoMobile.Checked)
                {
                    // Each name must equal the template's file name exactly, spacing included,
                    // because the caller matches full paths by string equality.
                    TemplateList.Add("Automobile Standard Template.xls");
                }
                if (!chkBoxCorporates.Checked)
                {
                    TemplateList.Add("Corporate Sector Template.xls");
                }
                if (!chkBoxEducational.Checked)
                {
                    TemplateList.Add("School Standard Templates.xls");
                }
                if (!chkBoxFinance.Checked)
                {
                    TemplateList.Add("Finance Sector Standard Template.xls");
                }
                if (!chkBoxHealthCare.Checked)
                {
                    TemplateList.Add("Healthcare Sector Standard Template.xls");
                }
                if (!chkBoxHospitality.Checked)
                {
                    TemplateList.Add("Hospitality Sector Standard Template.xls");
                }
                if (!chkBoxJewellery.Checked)
                {
                    TemplateList.Add("Jewellery  Standard Template.xls");
                }

                if (!chkBoxManuSector.Checked)
                {
                    TemplateList.Add("Manufacturing Sector Standard Template.xls");
                }
                if (!chkBoxRetail.Checked)
                {
                    TemplateList.Add("Retail Sector Standard Template.xls");
                }
                if (!chkBoxServiceSector.Checked)
                {
                    TemplateList.Add("Service Sector Standard Template.xls");
                }
                if (!chkBoxTrading.Checked)
                {
                    TemplateList.Add("Trading Sector Standard Template.xls");
                }

                // Closing ends ShowDialog in the caller, which then reads the static fields.
                this.Close();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Load Event
        /// </summary>
        /// <param name="sender"></param> 
        /// <param name="e"></param>
        private void DmFrmCustomTemplates_Load(object sender, System.EventArgs e)
        {
        }

        private void chkBoxEducational_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Cancel Button Event
        /// </summary>
        /// <param name="sender"></param> 
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Clearing both fields makes the caller drop every template.
            TemplateList.Clear();
            CheckTemplateList = false;
            // The button's DialogResult of Cancel already ends a modal ShowDialog;
            // Application.Exit also closes the application's forms when the dialog runs alone.
            Application.Exit();
        }
        #endregion
	}
}
