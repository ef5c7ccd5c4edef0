using System;
using System.Data;

namespace DeviceManager.UI
{
	/// <summary>
	/// Sends to the contacts captured in DmMainFrame.dsSelected (Capture_SelectedRows). The rows
	/// are queued as contacts (phone field MobileNo) under the selected group's name; a schedule
	/// stores a whole group, so a selection is sent now only.
	/// </summary>
	public class DmFrmSendSelectedGrpSMS : DmFrmSendTemplateSMS
	{
		public DmFrmSendSelectedGrpSMS(DmMainFrame mainFrm) : base(mainFrm, DmMainFrame.dsSelected, null)
		{
			strSource = "Contacts";
			strPhoneField = "MobileNo";
			strGroup = mainFrm.strSelectedNodeText;
			btnSchedule.Visible = false;
			lblField.Visible = false;
			cmbFields.Visible = false;
			btnInsertField.Visible = false;
		}
	}
}
