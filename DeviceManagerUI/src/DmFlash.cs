using System;
using System.Management;
using System.Resources;
using System.Windows.Forms;
using eZSMSManager.Modules;

namespace DeviceManager.UI
{
	/// <summary>
	/// Splash screen shown while the main frame is built. It also carries the program's string
	/// table (Rm), the trial flag and the processor id that the main frame takes over.
	/// </summary>
	public class DmFlash : System.Windows.Forms.Form
	{
		/// <summary>
		/// The program's string table (DmFlash.resources). Static, so it is ready before the main
		/// frame's field initialisers read it. A name the table does not hold is answered with
		/// the name itself, so texts built from it compare equal.
		/// </summary>
		public static ResourceManager Rm = new StringTable();
		/// <summary>True while the program runs unregistered (trial).</summary>
		public bool version = !RegUtil.IsRegistered();
		/// <summary>The processor id the host reports, or "" where it reports none.</summary>
		public string CPUID = GetProcessorId();
		private System.Windows.Forms.Label lblName;

		public DmFlash()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
			this.lblName.Name = "lblName";
			this.lblName.Text = Application.ProductName + " " + Application.ProductVersion;
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// DmFlash
			// 
			this.ClientSize = new System.Drawing.Size(360, 160);
			this.Controls.Add(this.lblName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "DmFlash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}

		/// <summary>DmFlash.resources, answering a name it does not hold with that name.</summary>
		private class StringTable : ResourceManager
		{
			public StringTable() : base(typeof(DmFlash))
			{
			}

			public override string GetString(string name, System.Globalization.CultureInfo culture)
			{
				return base.GetString(name, culture) ?? name;
			}
		}

		/// <summary>
		/// Asks WMI for the first processor's ProcessorId. Hosts without WMI (Mono) give "".
		/// </summary>
		private static string GetProcessorId()
		{
			try
			{
				ManagementObjectSearcher searcher = new ManagementObjectSearcher("select ProcessorId from Win32_Processor");
				foreach (ManagementObject obj in searcher.Get())
				{
					object id = obj["ProcessorId"];
					if (id != null)
						return id.ToString().Trim();
				}
			}
			catch (Exception)
			{
			}
			return "";
		}

		/// <summary>
		/// Shows the splash, builds the main frame (which hides the splash once it is active)
		/// and runs it.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			DmFlash frmSplash = new DmFlash();
			frmSplash.Show();
			Application.DoEvents();
			Application.Run(new DmMainFrame(frmSplash));
		}
	}
}
