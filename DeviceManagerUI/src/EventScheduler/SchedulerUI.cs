using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace EventScheduler
{
	/// <summary>
	/// The schedule dialog opened from the send dialogs. It asks when a message is to go out
	/// (once, every n minutes, daily, weekly or monthly) and leaves the answer in ObjXmlWriter;
	/// the send dialog then fills in the message fields and writes the row to Schedules.xml.
	/// bFromSchedule tells the caller that OK was pressed; bIsEdit and strScheduleName tell it
	/// which existing schedule is being replaced.
	/// </summary>
	public class SchedulerUI : System.Windows.Forms.Form
	{
		public bool bIsEdit = false;
		public bool bFromSchedule = false;
		public string strScheduleName = "";
		public XMLWriter ObjXmlWriter = new XMLWriter();

		// The order of the type combo's items.
		private static readonly ScheduleType[] Kinds = { ScheduleType.ONETIME, ScheduleType.INTERVAL, ScheduleType.DAILY, ScheduleType.WEEKLY, ScheduleType.MONTHLY };
		private static readonly DayOfWeek[] Days = { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday };

		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.ComboBox cmbType;
		private System.Windows.Forms.Label lblStart;
		private System.Windows.Forms.DateTimePicker dtpDate;
		private System.Windows.Forms.DateTimePicker dtpTime;
		private System.Windows.Forms.GroupBox grpInterval;
		private System.Windows.Forms.Label lblEvery;
		private System.Windows.Forms.NumericUpDown nudInterval;
		private System.Windows.Forms.Label lblFrom;
		private System.Windows.Forms.DateTimePicker dtpFrom;
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.DateTimePicker dtpTo;
		private System.Windows.Forms.GroupBox grpDays;
		private System.Windows.Forms.CheckBox[] chkDays = new System.Windows.Forms.CheckBox[7];
		private Janus.Windows.EditControls.UIButton btnOk;
		private Janus.Windows.EditControls.UIButton btnCancel;

		public SchedulerUI()
		{
			InitializeComponent();
			cmbType.SelectedIndex = 0;
		}

		/// <summary>
		/// Opens the dialog on an existing schedule of Schedules.xml.
		/// </summary>
		public SchedulerUI(string ScheduleName, bool IsEdit)
		{
			InitializeComponent();
			cmbType.SelectedIndex = 0;
			bIsEdit = IsEdit;
			strScheduleName = ScheduleName;
			txtName.Text = ScheduleName;
			txtName.ReadOnly = IsEdit;
			LoadSchedule(ScheduleName);
		}

		private void InitializeComponent()
		{
			this.lblName = new Label();
			this.txtName = new TextBox();
			this.lblType = new Label();
			this.cmbType = new ComboBox();
			this.lblStart = new Label();
			this.dtpDate = new DateTimePicker();
			this.dtpTime = new DateTimePicker();
			this.grpInterval = new GroupBox();
			this.lblEvery = new Label();
			this.nudInterval = new NumericUpDown();
			this.lblFrom = new Label();
			this.dtpFrom = new DateTimePicker();
			this.lblTo = new Label();
			this.dtpTo = new DateTimePicker();
			this.grpDays = new GroupBox();
			this.btnOk = new Janus.Windows.EditControls.UIButton();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();

			this.lblName.Text = "Schedule name";
			this.lblName.Location = new Point(12, 15);
			this.lblName.Size = new Size(100, 20);
			this.txtName.Location = new Point(120, 12);
			this.txtName.Size = new Size(230, 20);
			this.txtName.MaxLength = 50;

			this.lblType.Text = "Run";
			this.lblType.Location = new Point(12, 43);
			this.lblType.Size = new Size(100, 20);
			this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbType.Items.AddRange(new object[] { "Once", "Every few minutes", "Daily", "Weekly", "Monthly" });
			this.cmbType.Location = new Point(120, 40);
			this.cmbType.Size = new Size(230, 21);
			this.cmbType.SelectedIndexChanged += new EventHandler(this.cmbType_SelectedIndexChanged);

			this.lblStart.Text = "Start at";
			this.lblStart.Location = new Point(12, 71);
			this.lblStart.Size = new Size(100, 20);
			this.dtpDate.Format = DateTimePickerFormat.Short;
			this.dtpDate.Location = new Point(120, 68);
			this.dtpDate.Size = new Size(110, 20);
			this.dtpTime.Format = DateTimePickerFormat.Time;
			this.dtpTime.ShowUpDown = true;
			this.dtpTime.Location = new Point(240, 68);
			this.dtpTime.Size = new Size(110, 20);
			this.dtpTime.Value = DateTime.Now.AddMinutes(5);

			this.lblEvery.Text = "Every (minutes)";
			this.lblEvery.Location = new Point(8, 22);
			this.lblEvery.Size = new Size(100, 20);
			this.nudInterval.Minimum = 1;
			this.nudInterval.Maximum = 1440;
			this.nudInterval.Value = 60;
			this.nudInterval.Location = new Point(108, 20);
			this.nudInterval.Size = new Size(60, 20);
			this.lblFrom.Text = "Between";
			this.lblFrom.Location = new Point(8, 50);
			this.lblFrom.Size = new Size(60, 20);
			this.dtpFrom.Format = DateTimePickerFormat.Time;
			this.dtpFrom.ShowUpDown = true;
			this.dtpFrom.Value = DateTime.Today;
			this.dtpFrom.Location = new Point(108, 48);
			this.dtpFrom.Size = new Size(100, 20);
			this.lblTo.Text = "and";
			this.lblTo.Location = new Point(214, 50);
			this.lblTo.Size = new Size(30, 20);
			this.dtpTo.Format = DateTimePickerFormat.Time;
			this.dtpTo.ShowUpDown = true;
			this.dtpTo.Value = DateTime.Today.AddHours(23).AddMinutes(59);
			this.dtpTo.Location = new Point(244, 48);
			this.dtpTo.Size = new Size(90, 20);
			this.grpInterval.Text = "Interval";
			this.grpInterval.Location = new Point(12, 96);
			this.grpInterval.Size = new Size(338, 78);
			this.grpInterval.Controls.AddRange(new Control[] { this.lblEvery, this.nudInterval, this.lblFrom, this.dtpFrom, this.lblTo, this.dtpTo });

			this.grpDays.Text = "Run only on";
			this.grpDays.Location = new Point(12, 180);
			this.grpDays.Size = new Size(338, 70);
			for (int i = 0; i < Days.Length; i++)
			{
				this.chkDays[i] = new CheckBox();
				this.chkDays[i].Text = Days[i].ToString().Substring(0, 3);
				this.chkDays[i].Checked = true;
				this.chkDays[i].Location = new Point(8 + (i % 4) * 80, 18 + (i / 4) * 24);
				this.chkDays[i].Size = new Size(75, 20);
				this.grpDays.Controls.Add(this.chkDays[i]);
			}

			this.btnOk.Text = "OK";
			this.btnOk.Location = new Point(194, 262);
			this.btnOk.Size = new Size(75, 24);
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(275, 262);
			this.btnCancel.Size = new Size(75, 24);
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(362, 298);
			this.Controls.AddRange(new Control[] { this.lblName, this.txtName, this.lblType, this.cmbType, this.lblStart, this.dtpDate, this.dtpTime, this.grpInterval, this.grpDays, this.btnOk, this.btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Schedule";
			this.ResumeLayout(false);
		}

		private static string SchedulesFile
		{
			get { return Application.StartupPath + "\\Schedules.xml"; }
		}

		private static DataSet ReadSchedules()
		{
			DataSet ds = new DataSet();
			if (File.Exists(SchedulesFile))
			{
				ds.ReadXml(SchedulesFile);
			}
			return ds;
		}

		/// <summary>
		/// Fills the controls from the schedule's row. Its dates were written under the row's
		/// own culture (Cultuer), so they are read back under it.
		/// </summary>
		private void LoadSchedule(string ScheduleName)
		{
			DataSet ds = ReadSchedules();
			if (ds.Tables.Count == 0)
			{
				return;
			}
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				if (row["ScheduleName"].ToString() != ScheduleName)
				{
					continue;
				}
				CultureInfo ci = new CultureInfo(row["Cultuer"].ToString());
				for (int i = 0; i < Kinds.Length; i++)
				{
					if (row["ScheduleType"].ToString() == Kinds[i].ToString())
					{
						cmbType.SelectedIndex = i;
					}
				}
				DateTime next = Convert.ToDateTime(row["NextInvokeTime"].ToString(), ci);
				dtpDate.Value = next.Date;
				dtpTime.Value = next;
				int interval = Convert.ToInt32(row["Interval"].ToString()) / 60;
				if (interval >= nudInterval.Minimum && interval <= nudInterval.Maximum)
				{
					nudInterval.Value = interval;
				}
				if (cmbType.SelectedIndex == 1)
				{
					dtpFrom.Value = DateTime.Today + Convert.ToDateTime(row["RunFromTime"].ToString(), ci).TimeOfDay;
					dtpTo.Value = DateTime.Today + Convert.ToDateTime(row["RunToTime"].ToString(), ci).TimeOfDay;
				}
				string runOnlyOn = row["RunOnlyOn"].ToString();
				if (runOnlyOn != "")
				{
					for (int i = 0; i < Days.Length; i++)
					{
						chkDays[i].Checked = runOnlyOn.IndexOf(Days[i].ToString().Substring(0, 2)) >= 0;
					}
				}
				break;
			}
		}

		private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The interval settings belong to interval schedules only; the week days restrict
			// interval and daily schedules, as StartSchedules applies them.
			grpInterval.Enabled = cmbType.SelectedIndex == 1;
			grpDays.Enabled = cmbType.SelectedIndex == 1 || cmbType.SelectedIndex == 2;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			string name = txtName.Text.Trim();
			ScheduleType kind = Kinds[cmbType.SelectedIndex];
			DateTime next = dtpDate.Value.Date + dtpTime.Value.TimeOfDay;
			next = next.AddSeconds(-next.Second).AddMilliseconds(-next.Millisecond);

			if (name == "")
			{
				MessageBox.Show(this, "Please enter a name for the schedule.", "Schedule", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (!bIsEdit)
			{
				DataSet ds = ReadSchedules();
				if (ds.Tables.Count > 0 && ds.Tables[0].Columns.Contains("ScheduleName") && ds.Tables[0].Select("ScheduleName = '" + name.Replace("'", "''") + "'").Length > 0)
				{
					MessageBox.Show(this, "A schedule with this name already exists.", "Schedule", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			if (kind == ScheduleType.ONETIME && next <= DateTime.Now)
			{
				MessageBox.Show(this, "The start time has already passed.", "Schedule", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			string runOnlyOn = "";
			if (grpDays.Enabled)
			{
				for (int i = 0; i < Days.Length; i++)
				{
					if (chkDays[i].Checked)
					{
						runOnlyOn += (runOnlyOn == "" ? "" : ",") + Days[i].ToString();
					}
				}
				if (runOnlyOn == "")
				{
					MessageBox.Show(this, "Please choose at least one day.", "Schedule", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			if (kind == ScheduleType.INTERVAL && dtpFrom.Value.TimeOfDay >= dtpTo.Value.TimeOfDay)
			{
				MessageBox.Show(this, "The end of the run time must be later than its start.", "Schedule", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			ObjXmlWriter.ScheduleName = name;
			ObjXmlWriter.ScheduleType = kind;
			ObjXmlWriter.StartTime = DateTime.Now;
			ObjXmlWriter.NextInvokeTime = next;
			// The interval is kept in seconds; the start-up code steps by Interval / 60 minutes.
			ObjXmlWriter.Interval = kind == ScheduleType.INTERVAL ? (int)nudInterval.Value * 60 : 0;
			ObjXmlWriter.RunOnlyOn = runOnlyOn;
			ObjXmlWriter.RunFromTime = kind == ScheduleType.INTERVAL ? dtpFrom.Value.TimeOfDay : TimeSpan.Zero;
			ObjXmlWriter.RunToTime = kind == ScheduleType.INTERVAL ? dtpTo.Value.TimeOfDay : TimeSpan.Zero;
			ObjXmlWriter.Culture = culture.Name;
			ObjXmlWriter.DateTimeFormat = culture.DateTimeFormat.ShortDatePattern + " " + culture.DateTimeFormat.LongTimePattern;
			if (!bIsEdit)
			{
				strScheduleName = name;
			}
			bFromSchedule = true;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// A cancelled edit leaves the old timing: the send dialog then only rewrites the row.
			bIsEdit = false;
			bFromSchedule = false;
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
