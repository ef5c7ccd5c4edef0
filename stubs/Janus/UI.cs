// Stands in for the shared types of Janus Systems' Janus.Windows.UI suite (InheritableBoolean,
// VisualStyle and the style sub-objects its controls expose). Written from the callers in CustomAction and DeviceManager.
using System.Drawing;

namespace Janus.Windows.UI
{
	/// <summary>Default takes the value from the owner (the root command, the manager).</summary>
	public enum InheritableBoolean { Default = 0, True = 1, False = 2 }

	public enum VisualStyle { Standard, System, Office, OfficeXP, Office2003, Office2007 }

	/// <summary>Colours and font of a part of a control.</summary>
	public class FormatStyle
	{
		public Color BackColor { get; set; }
		public Color BackColorGradient { get; set; }
		public Color ForeColor { get; set; }
		public Font Font { get; set; }
	}

	/// <summary>The format styles of a control's states.</summary>
	public class StateStyles
	{
		public FormatStyle FormatStyle { get; } = new FormatStyle();
		public FormatStyle SelectedFormatStyle { get; } = new FormatStyle();
	}

	/// <summary>Inner margins of a docking area.</summary>
	public class PaddingSettings
	{
		public int Left { get; set; }
		public int Right { get; set; }
		public int Top { get; set; }
		public int Bottom { get; set; }
	}

	internal static class Inherit
	{
		/// <summary>An own value wins; Default falls back to the owner's, then to dflt.</summary>
		internal static bool Resolve(InheritableBoolean own, InheritableBoolean owner, bool dflt)
		{
			if (own != InheritableBoolean.Default)
				return own == InheritableBoolean.True;
			if (owner != InheritableBoolean.Default)
				return owner == InheritableBoolean.True;
			return dflt;
		}
	}
}
