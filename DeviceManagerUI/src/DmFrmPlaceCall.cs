using System;
using System.Windows.Forms;

namespace DeviceManager.UI
{
	/// <summary>
	/// Places a call to the contact selected in the contact list (columns PBID, first name,
	/// last name, mobile).
	/// </summary>
	public class DmFrmPlaceCall : DmFrmPlaceCallToMobile
	{
		public DmFrmPlaceCall(DmMainFrame mainFrm) : base(mainFrm)
		{
			ListViewItem contact = mainFrm.lvDeviceInfo.SelectedItems[0];
			Text = "Call " + (contact.SubItems[1].Text + " " + contact.SubItems[2].Text).Trim();
			txtNumber.Text = contact.SubItems[3].Text;
			txtNumber.ReadOnly = true;
		}
	}
}
