namespace DeviceManager.UI
{
	public partial class DmMainFrame
	{
		/// <summary>
		/// The splash's string table, which DmMainFrame.ClipboardAndScheduleEdit.cs reads as bare Rm (its
		/// "using DmFlash;" named the class as if it were a namespace).
		/// </summary>
		private static System.Resources.ResourceManager Rm
		{
			get { return DmFlash.Rm; }
		}
	}
}
