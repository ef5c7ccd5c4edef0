using System;
using System.Data;
using DeviceManager.UI.modules;

namespace DeviceManager.UI
{
	/// <summary>
	/// Sends to the template rows selected in the list (captured by Capture_SelectedTemplateRows).
	/// A schedule re-reads the whole template when it fires, so a selection is sent now only.
	/// </summary>
	public class DmFrmSendSelectedTemplateSMS : DmFrmSendTemplateSMS
	{
		public DmFrmSendSelectedTemplateSMS(DmMainFrame mainFrm, DataSet dsSelectedSms, TemplateManager mgr) : base(mainFrm, dsSelectedSms, mgr)
		{
			btnSchedule.Visible = false;
		}
	}
}
