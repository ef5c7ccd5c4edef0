using System;

namespace DeviceManager.UI
{
	/// <summary>
	/// Lists, adds, edits and deletes the rows of the Signatures table, whose texts the send
	/// dialogs offer after a message; the same dialog as DmGreetings on its own table.
	/// </summary>
	public class Signatures : DmGreetings
	{
		public Signatures(DmMainFrame mainFrm) : base(mainFrm, "Signatures", "Signature", "Signatures")
		{
		}
	}
}
