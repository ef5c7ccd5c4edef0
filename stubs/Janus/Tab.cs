// Stands in for Janus.Windows.UI.Tab (Janus Systems' tab control: UITab, UITabPage), over the
// WinForms TabControl and TabPage. Written from the callers in DeviceManager.
using System.ComponentModel;
using System.Windows.Forms;

namespace Janus.Windows.UI.Tab
{
	public enum TabStripAlignment { Top, Bottom, Left, Right }

	public enum TabVisualStyle { Standard, VS2005, Office2003, Office2007 }

	public class UITab : TabControl, ISupportInitialize
	{
		public FormatStyle TabStripFormatStyle { get; } = new FormatStyle();
		public StateStyles TabsStateStyles { get; } = new StateStyles();
		public TabVisualStyle VisualStyle { get; set; }
		public bool UseThemes { get; set; }

		/// <summary>The side the tabs sit on.</summary>
		public TabStripAlignment TabStripAlignment
		{
			get { return (TabStripAlignment)(int)Alignment; }
			set
			{
				Alignment = (TabAlignment)(int)value;
				Multiline = value == TabStripAlignment.Left || value == TabStripAlignment.Right;
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class UITabPage : TabPage
	{
	}
}
