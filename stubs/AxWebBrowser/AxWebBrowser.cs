// Stands in for AxSHDocVw.AxWebBrowser (the ActiveX wrapper of Internet Explorer's WebBrowser
// control, made by aximp). Mono cannot host ActiveX controls, so this is a plain Control with
// the members DeviceManager's designer code sets.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public class AxWebBrowser : Control, ISupportInitialize
	{
		public ContainerControl ContainingControl { get; set; }
		public AxHost.State OcxState { get; set; }

		/// <summary>ActiveX wrappers expose RightToLeft as a bool.</summary>
		public new bool RightToLeft
		{
			get { return base.RightToLeft == System.Windows.Forms.RightToLeft.Yes; }
			set { base.RightToLeft = value ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
