// Stands in for TaskbarNotifier (an outside popup window that slides up near the taskbar to tell
// of a new message). Written from the callers in DeviceManager (DmMainFrame): Show(title, text, timestamp,
// show, stay, hide ms) pops it at the bottom right of the screen; clicks on its title, text and
// close box raise TitleClick, ContentClick and CloseClick when the matching *Clickable flag is set.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceManager.UI
{
	public class TaskbarNotifier : Form
	{
		readonly Label title = new Label();
		readonly Label content = new Label();
		readonly Label close = new Label();
		readonly Timer timer = new Timer();

		public TaskbarNotifier()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			TopMost = true;
			StartPosition = FormStartPosition.Manual;
			Size = new Size(220, 110);
			BackColor = Color.LightSteelBlue;
			close.Text = "x";
			close.SetBounds(Width - 18, 2, 16, 16);
			title.Font = new Font(Font, FontStyle.Bold);
			title.SetBounds(6, 4, Width - 28, 18);
			content.SetBounds(6, 26, Width - 12, Height - 32);
			Controls.AddRange(new Control[] { close, title, content });
			close.Click += delegate
			{
				if (!CloseClickable)
					return;
				Hide();
				if (CloseClick != null)
					CloseClick(this, EventArgs.Empty);
			};
			title.Click += delegate
			{
				if (TitleClickable && TitleClick != null)
					TitleClick(this, EventArgs.Empty);
			};
			content.Click += delegate
			{
				if (ContentClickable && ContentClick != null)
					ContentClick(this, EventArgs.Empty);
			};
			timer.Tick += delegate
			{
				if (KeepVisibleOnMousOver && Bounds.Contains(Cursor.Position))
					return;
				timer.Stop();
				Hide();
			};
		}

		public event EventHandler CloseClick;
		public event EventHandler TitleClick;
		public event EventHandler ContentClick;

		public bool CloseClickable { get; set; }
		public bool TitleClickable { get; set; }
		public bool ContentClickable { get; set; }
		public bool EnableSelectionRectangle { get; set; }
		public bool KeepVisibleOnMousOver { get; set; }
		public bool ReShowOnMouseOver { get; set; }

		/// <summary>The whole message; Show sets it to the text shown, the caller may replace it.</summary>
		public string Message { get; set; }
		/// <summary>The sender the popup is titled with.</summary>
		public string MobleNo { get; set; }
		public string DateTimeStamp { get; set; }

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		/// <summary>Shows the popup for timeToShow + timeToStay ms (longer while the mouse is on it).</summary>
		public void Show(string strTitle, string strContent, string timeStamp, int timeToShow, int timeToStay, int timeToHide)
		{
			title.Text = strTitle;
			content.Text = strContent;
			MobleNo = strTitle;
			Message = strContent;
			DateTimeStamp = timeStamp;
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			Location = new Point(area.Right - Width - 8, area.Bottom - Height - 8);
			timer.Stop();
			timer.Interval = Math.Max(1, timeToShow + timeToStay);
			Show();
			timer.Start();
		}
	}
}
