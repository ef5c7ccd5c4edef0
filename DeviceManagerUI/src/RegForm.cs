using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace DeviceManager.UI
{
	/// <summary>
	/// Registration: sends the user's name and key to the licence server and shows its answer. Whether
	/// the program is registered is decided by RegUtil, which asks the server itself; this form
	/// stores nothing.
	/// </summary>
	public class RegForm : System.Windows.Forms.Form
	{
		// The licence server RegUtil.IsRegistered asks, with the same user and key parameters.
		private const string LicenceServerUrl = "http://shop.example/catalog/license.aspx?user={0}&key={1}";
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.Label lblKey;
		private System.Windows.Forms.TextBox txtKey;
		private System.Windows.Forms.Label lblMessage;
		private Janus.Windows.EditControls.UIButton btnRegister;
		private Janus.Windows.EditControls.UIButton btnClose;

		public RegForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblUser = new System.Windows.Forms.Label();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.lblKey = new System.Windows.Forms.Label();
			this.txtKey = new System.Windows.Forms.TextBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnRegister = new Janus.Windows.EditControls.UIButton();
			this.btnClose = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			// 
			// lblUser
			// 
			this.lblUser.Location = new System.Drawing.Point(12, 15);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(100, 20);
			this.lblUser.Text = "User name";
			// 
			// txtUser
			// 
			this.txtUser.Location = new System.Drawing.Point(116, 12);
			this.txtUser.MaxLength = 64;
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(236, 20);
			// 
			// lblKey
			// 
			this.lblKey.Location = new System.Drawing.Point(12, 43);
			this.lblKey.Name = "lblKey";
			this.lblKey.Size = new System.Drawing.Size(100, 20);
			this.lblKey.Text = "Registration key";
			// 
			// txtKey
			// 
			this.txtKey.Location = new System.Drawing.Point(116, 40);
			this.txtKey.MaxLength = 64;
			this.txtKey.Name = "txtKey";
			this.txtKey.Size = new System.Drawing.Size(236, 20);
			// 
			// lblMessage
			// 
			this.lblMessage.ForeColor = System.Drawing.Color.Red;
			this.lblMessage.Location = new System.Drawing.Point(12, 68);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(340, 48);
			// 
			// btnRegister
			// 
			this.btnRegister.Location = new System.Drawing.Point(186, 122);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.Size = new System.Drawing.Size(80, 24);
			this.btnRegister.Text = "Register";
			this.btnRegister.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(272, 122);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.Text = "Close";
			this.btnClose.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			// 
			// RegForm
			// 
			this.AcceptButton = this.btnRegister;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(364, 158);
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.txtUser);
			this.Controls.Add(this.lblKey);
			this.Controls.Add(this.txtKey);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnRegister);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RegForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Register";
			this.ResumeLayout(false);
		}

		private void btnRegister_Click(object sender, System.EventArgs e)
		{
			string strUser = txtUser.Text.Trim();
			string strKey = txtKey.Text.Trim();
			if (strUser == "" || strKey == "")
			{
				lblMessage.Text = "Please enter your user name and registration key.";
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(String.Format(LicenceServerUrl, Uri.EscapeDataString(strUser), Uri.EscapeDataString(strKey)));
				request.Timeout = 15000;
				string strAnswer;
				using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				using (StreamReader sr = new StreamReader(response.GetResponseStream()))
				{
					strAnswer = sr.ReadToEnd().Trim();
				}
				lblMessage.Text = "The licence server answered: " + strAnswer;
			}
			catch (WebException ex)
			{
				lblMessage.Text = "The registration was not accepted: " + ex.Message;
			}
			catch (Exception ex)
			{
				lblMessage.Text = ex.Message;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
	}
}
