/*
 * A panel of four text boxes that each hold one octet of a dotted address, with Tag values 1 to 4
 * telling the shared handlers which box fired. KeyPress lets only digits and backspace through,
 * TextChanged cuts values above 255 and moves focus forward after three digits, and backspace in
 * an empty box steps back. SetIP and GetIP convert between the boxes and a dotted string, and
 * Resize spreads the boxes across the panel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALDAREX.Controls
{
	/// <summary>
	/// customized IP control for IP input
	/// </summary>
	public class IPControl : System.Windows.Forms.Panel
	{
		private System.Windows.Forms.TextBox txtIP1;
		private System.Windows.Forms.TextBox txtIP2;
		private System.Windows.Forms.TextBox txtIP3;
		private System.Windows.Forms.TextBox txtIP4;
		 
		
		public IPControl(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		public IPControl()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose (disposing);
		}
		
		#region

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtIP1 = new System.Windows.Forms.TextBox();
			this.txtIP2 = new System.Windows.Forms.TextBox();
			this.txtIP3 = new System.Windows.Forms.TextBox();
			this.txtIP4 = new System.Windows.Forms.TextBox();
			
			this.SuspendLayout();
			// 
			// txtIP1
			// 
			this.txtIP1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtIP1.Location = new System.Drawing.Point(0, 0);
			this.txtIP1.Name = "txtIP1";
			this.txtIP1.Size = new System.Drawing.Size(36, 20);
			this.txtIP1.TabIndex = 0;
			this.txtIP1.Tag = "1";
			this.txtIP1.Text = "";
			this.txtIP1.KeyPress += new KeyPressEventHandler(txtIP_KeyPress);
			this.txtIP1.TextChanged += new System.EventHandler(this.txtIP_TextChanged);
			// 
			// txtIP2
			// 
			this.txtIP2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtIP2.Location = new System.Drawing.Point(38, 0);
			this.txtIP2.Name = "txtIP2";
			this.txtIP2.Size = new System.Drawing.Size(36, 20);
			this.txtIP2.TabIndex = 1;
			this.txtIP2.Tag = "2";
			this.txtIP2.Text = "";
			this.txtIP2.KeyPress += new KeyPressEventHandler(txtIP_KeyPress);
			this.txtIP2.TextChanged += new System.EventHandler(this.txtIP_TextChanged);
			// 
			// txtIP3
			// 
			this.txtIP3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtIP3.Location = new System.Drawing.Point(76, 0);
			this.txtIP3.Name = "txtIP3";
			this.txtIP3.Size = new System.Drawing.Size(36, 20);
			this.txtIP3.TabIndex = 2;
			this.txtIP3.Tag = "3";
			this.txtIP3.Text = "";
			this.txtIP3.KeyPress += new KeyPressEventHandler(txtIP_KeyPress);
			this.txtIP3.TextChanged += new System.EventHandler(this.txtIP_TextChanged);
			// 
			// txtIP4
			// 
			this.txtIP4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtIP4.Location = new System.Drawing.Point(114, 0);
			this.txtIP4.Name = "txtIP4";
			this.txtIP4.Size = new System.Drawing.Size(36, 20);
			this.txtIP4.TabIndex = 3;
			this.txtIP4.Tag = "4";
			this.txtIP4.Text = "";
			this.txtIP4.KeyPress += new KeyPressEventHandler(txtIP_KeyPress);
			this.txtIP4.TextChanged += new System.EventHandler(this.txtIP_TextChanged);
			// 
			// IPControl
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.txtIP1);
			this.Controls.Add(this.txtIP2);
			this.Controls.Add(this.txtIP3);
			this.Controls.Add(this.txtIP4);
			this.Name = "IPControl";
			this.Size = new System.Drawing.Size(150, 20);
			this.Resize += new System.EventHandler(this.IPControl_Resize);
			this.ResumeLayout(false);
		}
		#endregion

		#endregion


		private bool bReadOnly = false;
		public bool ReadOnly
		{
			get
			{
				return this.bReadOnly;
			}
			set
			{
				this.bReadOnly = value;
				txtIP1.ReadOnly = this.bReadOnly;
				txtIP2.ReadOnly = this.bReadOnly;
				txtIP3.ReadOnly = this.bReadOnly;
				txtIP4.ReadOnly = this.bReadOnly;
			}
		}

	
		Color txtBgColor = Color.White;
		public Color TextBgColor
		{
			get
			{
				return this.txtBgColor;
			}
			set
			{
				this.txtBgColor = value;
				txtIP1.BackColor = this.txtBgColor;
				txtIP2.BackColor = this.txtBgColor;
				txtIP3.BackColor = this.txtBgColor;
				txtIP4.BackColor = this.txtBgColor;
			}
		}
		
		/// <summary>
		/// 주어진 IP를 텍스트박스에 표시한다.
		/// </summary>
		public void SetIP(string strIP)
		{
			int nIdx = strIP.IndexOf(".");
			this.txtIP1.Text = strIP.Substring(0, nIdx);
			strIP = strIP.Substring(nIdx+1);

			nIdx = strIP.IndexOf(".");
			this.txtIP2.Text = strIP.Substring(0, nIdx);
			strIP = strIP.Substring(nIdx+1);

			nIdx = strIP.IndexOf(".");
			this.txtIP3.Text = strIP.Substring(0, nIdx);
			this.txtIP4.Text = strIP.Substring(nIdx+1);

			this.txtIP4.SelectionStart = this.txtIP4.Text.Length; 
		}

		public void Clear()
		{
			this.txtIP1.Text = "";
			this.txtIP2.Text = "";
			this.txtIP3.Text = "";
			this.txtIP4.Text = "";
		}
		
		/// <summary>
		/// 텍스트박스에 있는 IP를 반환한다.
		/// </summary>
		public string GetIP()
		{
			// A blank or whitespace-only box reads as 0 and other text is used untrimmed, so boxes
			// holding 10, nothing, 5 and nothing give 10.0.5.0.
			string str1 = "0", str2 = "0", str3 = "0", str4 = "0";

			if(this.txtIP1.Text.Trim() != "")
				str1 = this.txtIP1.Text;
			if(this.txtIP2.Text.Trim() != "")
				str2 = this.txtIP2.Text;
			if(this.txtIP3.Text.Trim() != "")
				str3 = this.txtIP3.Text;
			if(this.txtIP4.Text.Trim() != "")
				str4 = this.txtIP4.Text;

			return str1 + "." + str2 + "." + str3 + "." + str4;
		}

		private void txtIP_TextChanged(object sender, System.EventArgs e)
		{
			TextBox txtIP = (TextBox)sender;

			if(txtIP.Text == "") return;
			try
			{
				// A value over 255 loses its last character, not necessarily the one just typed:
				// 25 with 6 appended becomes 256 and is cut back to 25. Text that int.Parse
				// rejects throws and is swallowed, leaving the box unchanged. Setting Text here
				// raises this handler again with the shorter text.
				if(int.Parse(txtIP.Text) < 0 || int.Parse(txtIP.Text) > 255)
				{
					int nSel = txtIP.SelectionStart;
					txtIP.Text = txtIP.Text.Substring(0,txtIP.Text.Length-1);
					txtIP.SelectionStart = nSel - 1;
				}
				
				// Box 4 has no successor, so reaching three digits there leaves focus where it is.
				if(txtIP.Text.Length == 3)
				{  
					if(txtIP.Tag.ToString() == "1")
					{
						txtIP2.Focus();
					}
					else if(txtIP.Tag.ToString() == "2")
					{
						txtIP3.Focus();
					}
					else if(txtIP.Tag.ToString() == "3")
					{
						txtIP4.Focus();
					}
				}
			}
			catch(Exception)
			{
			}
		}

		private void txtIP_KeyPress(object sender, KeyPressEventArgs e)
		{
			try 
			{
				// Character code 8 is backspace.
				if(char.IsDigit(e.KeyChar) || e.KeyChar == 8)
				{
					TextBox txtIP = (TextBox)sender;

					// Backspace in an empty box other than the first moves focus to the previous
					// box, deletes that box's last character, and marks the key handled.
					if(e.KeyChar == 8 && txtIP.Tag.ToString() != "1" && txtIP.Text == "")
					{
						TextBox txtFocusIP = txtIP;
						
						
						if(txtIP.Tag.ToString() == "4")
						{
							txtFocusIP = txtIP3;
						}
						else if(txtIP.Tag.ToString() == "3")
						{
							txtFocusIP = txtIP2;
						}
						else if(txtIP.Tag.ToString() == "2")
						{
							txtFocusIP = txtIP1;
						}
						if(txtFocusIP.Text != "")
						{
							txtFocusIP.Text = txtFocusIP.Text.Substring(0,txtFocusIP.Text.Length - 1);
							txtFocusIP.SelectionStart = txtFocusIP.Text.Length;
						}
						txtFocusIP.Focus();
						e.Handled = true;
					}
					else
					{
						e.Handled = false;
						return ;
					}
				}
				else
				{
					e.Handled = true;;
				}
			}
			catch(Exception)
			{
			}
		}

		private void IPControl_Resize(object sender, System.EventArgs e)
		{
			Size szTxt;
			Point ptTxt;

			szTxt = base.Size;
			int nWidth = szTxt.Width;
			int nHeight = szTxt.Height;
			// Three 2-pixel gaps are removed before the width is shared out, and the last box
			// takes whatever remains. At width 150 each box is 36 wide, placed at 0, 38, 76 and
			// 114; at 153 the first three stay 36 and the last becomes 39.
			nWidth -= 6;
			nWidth /= 4;
			szTxt.Width = nWidth;
			this.txtIP1.Size = szTxt;

			ptTxt = new Point(0,0);
			ptTxt.Y = 0;
			ptTxt.X = nWidth + 2;
			szTxt = new Size();
			szTxt.Width = nWidth;
			szTxt.Height = nHeight;
			this.txtIP2.Location = ptTxt;
			this.txtIP2.Size = szTxt;
	
			ptTxt.X = this.txtIP2.Location.X + nWidth + 2;
			szTxt = new Size();
			this.txtIP3.Location = ptTxt;
			szTxt.Width = nWidth;
			szTxt.Height = nHeight;
			this.txtIP3.Size = szTxt;

			ptTxt.X = this.txtIP3.Location.X + nWidth + 2;
			szTxt = new Size();
			this.txtIP4.Location = ptTxt;
			szTxt.Width = this.Width - ptTxt.X;
			szTxt.Height = nHeight ;
			this.txtIP4.Size = szTxt;
		}
	}
}
