using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace ALDAREX.Controls
{
	/// <summary>
	/// TextBox that accepts digits and a single dot
	/// </summary>
	public class DotTextBox : TextBox
	{
		public DotTextBox()
		{
			InitializeComponent();
		}

		#region Designer Area
		
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// DotTextBox
			// 
			this.KeyPress += new KeyPressEventHandler(DotTextBox_KeyPress);

		}
		#endregion
		#endregion

		#region Event Handle

		private void DotTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Control keys such as backspace pass through so the text stays editable.
			if(Char.IsControl(e.KeyChar) == true)
			{
				e.Handled = false;
				return ;
			}
			if(e.KeyChar == '.')
			{
				if(this.Text == "")
				{
					e.Handled = false;
					return ;
				}
				// The whole text is searched, so a second dot is refused even when the existing
				// dot is selected for replacement.
				if(this.Text.IndexOf('.') > -1)
				{
					e.Handled = true;
				}
				else
				{
					e.Handled = false;
				}
				return ;
			}

			if(Char.IsDigit(e.KeyChar) == true)
			{
				e.Handled = false;
			}
			else
			{
				e.Handled = true;
			}
		}
		#endregion
	}
}
