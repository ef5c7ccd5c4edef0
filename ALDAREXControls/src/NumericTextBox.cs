using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace ALDAREX.Controls
{
	/// <summary>
	/// numeric textbox
	/// </summary>
	public class NumericTextBox : TextBox
	{
		public NumericTextBox()
		{

			InitializeComponent();

		}

		#region Region....
		

		#region Designer Area
		
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.KeyPress += new KeyPressEventHandler(this.NumericTextBox_KeyPress);
		}
		#endregion
		
		#endregion
		#endregion
		
		#region IDisposable Members

		protected override void Dispose( bool disposing )
		{
			base.Dispose (disposing);
		}
		#endregion
		
		
		private void NumericTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digits and backspace (8) are accepted. Char.IsDigit also accepts other Unicode
			// decimal digits, and other control keys are suppressed.
			if(Char.IsDigit(e.KeyChar) == true || e.KeyChar == 8)
			{
				e.Handled = false;
			}
			else
			{
				e.Handled = true;
			}
		}
	}
}
