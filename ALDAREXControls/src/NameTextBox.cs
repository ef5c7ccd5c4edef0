using System.ComponentModel;
using System.Windows.Forms;


namespace ALDAREX.Controls
{
	public class NameTextBox : TextBox
	{
		public NameTextBox()
		{
			InitializeComponent();
		}

		#region
		#region Designer Area
		
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// NameTextBox
			// 
			this.KeyPress += new KeyPressEventHandler(NameTextBox_KeyPress);

		}
		#endregion
		#endregion

		protected override void Dispose( bool disposing )
		{
			base.Dispose (disposing);
		}
		#endregion

		#region Event Handle

		private void NameTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Blocks the characters Windows forbids in file names, plus the single quote.
			// Backspace and other keys fall through and are allowed. Only typed keys are checked
			// here.
			if(e.KeyChar == '\\' || e.KeyChar == '/' || e.KeyChar == ':'
				|| e.KeyChar == '*' || e.KeyChar == '?'|| e.KeyChar == '"'
				|| e.KeyChar == '\'' || e.KeyChar == '<' || e.KeyChar == '>' 
				|| e.KeyChar == '|')
			{
				e.Handled = true;
			}
			else
			{
				e.Handled = false;
			}
		}
		#endregion
	}
}
