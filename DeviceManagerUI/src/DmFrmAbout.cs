using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DeviceManager.UI
{
	/// <summary>
	/// Shows the program's name, version and copyright, read from its assembly.
	/// </summary>
	public class DmFrmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblCopyright;
		private Janus.Windows.EditControls.UIButton btnOk;
		private DmMainFrame FrmMain = null;

		public DmFrmAbout(DmMainFrame mainFrm)
		{
			FrmMain = mainFrm;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			Assembly asmProgram = typeof(DmFrmAbout).Assembly;
			AssemblyProductAttribute[] product = (AssemblyProductAttribute[])asmProgram.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
			AssemblyCopyrightAttribute[] copyright = (AssemblyCopyrightAttribute[])asmProgram.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
			this.lblName = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.btnOk = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			this.lblName.Location = new System.Drawing.Point(12, 12);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(260, 20);
			this.lblName.Text = (product.Length > 0 && product[0].Product != "") ? product[0].Product : asmProgram.GetName().Name;
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(12, 36);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(260, 20);
			this.lblVersion.Text = "Version " + asmProgram.GetName().Version.ToString();
			// 
			// lblCopyright
			// 
			this.lblCopyright.Location = new System.Drawing.Point(12, 60);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(260, 20);
			this.lblCopyright.Text = copyright.Length > 0 ? copyright[0].Copyright : "";
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(192, 90);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 24);
			this.btnOk.Text = "OK";
			this.btnOk.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// DmFrmAbout
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnOk;
			this.ClientSize = new System.Drawing.Size(284, 126);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DmFrmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
		}
	}
}
