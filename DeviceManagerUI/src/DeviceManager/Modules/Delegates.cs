using System;
using DeviceManager.UI.modules;

namespace DeviceManager.Modules
{
	/// <summary>SmsManager's events; the argument is the SmsManager itself.</summary>
	public delegate void NotifyFinishProcess(object obj);
	public delegate void NotifyErrorProcess(object obj);
	public delegate void NotifyUpdateProcess(object obj);
	public delegate void NotifyDataProcess(object obj);
	/// <summary>One number's result ("Sent" or "Failed"), with the template it came from.</summary>
	public delegate void NotifyStatusProcess(string strMobile, string strStatus, bool FromTemplate, TemplateManager ObjTemplateManager);
	/// <summary>The gateway's credit balance, as the text it answered.</summary>
	public delegate void UpdateCredits(string strCredits);
}
