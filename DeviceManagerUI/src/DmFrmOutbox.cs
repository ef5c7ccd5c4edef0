using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DeviceManager.UI.modules;

namespace DeviceManager.UI
{
	/// <summary>
	/// The outbox window (DmMainFrame.ObjOutBox): the messages of the Outbox table still to go
	/// (GetAllMessagesFromOutbox). The selected rows can be given another priority or deleted.
	/// The main frame keeps one instance, shows it again on each visit and calls ResetForm after.
	/// </summary>
	public class DmFrmOutbox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView lvOutbox;
		private System.Windows.Forms.Label lblPriority;
		private System.Windows.Forms.NumericUpDown nudPriority;
		private Janus.Windows.EditControls.UIButton btnPriority;
		private Janus.Windows.EditControls.UIButton btnDelete;
		private Janus.Windows.EditControls.UIButton btnRefresh;
		private Janus.Windows.EditControls.UIButton btnClose;
		private DmMainFrame frmMain = null;

		public DmFrmOutbox(DmMainFrame mainFrm)
		{
			InitializeComponent();
			frmMain = mainFrm;
		}

		private void InitializeComponent()
		{
			this.lvOutbox = new ListView();
			this.lblPriority = new Label();
			this.nudPriority = new NumericUpDown();
			this.btnPriority = new Janus.Windows.EditControls.UIButton();
			this.btnDelete = new Janus.Windows.EditControls.UIButton();
			this.btnRefresh = new Janus.Windows.EditControls.UIButton();
			this.btnClose = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			this.lvOutbox.View = View.Details;
			this.lvOutbox.FullRowSelect = true;
			this.lvOutbox.HideSelection = false;
			this.lvOutbox.Columns.Add("Mobile No", 110, HorizontalAlignment.Left);
			this.lvOutbox.Columns.Add("Message", 260, HorizontalAlignment.Left);
			this.lvOutbox.Columns.Add("Date", 130, HorizontalAlignment.Left);
			this.lvOutbox.Columns.Add("Status", 70, HorizontalAlignment.Left);
			this.lvOutbox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lvOutbox.Location = new Point(12, 12);
			this.lvOutbox.Size = new Size(600, 300);
			this.lblPriority.Text = "Priority";
			this.lblPriority.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.lblPriority.Location = new Point(12, 327);
			this.lblPriority.Size = new Size(50, 20);
			this.nudPriority.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.nudPriority.Maximum = 10000;
			this.nudPriority.Location = new Point(64, 324);
			this.nudPriority.Size = new Size(60, 20);
			this.btnPriority.Text = "Set";
			this.btnPriority.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnPriority.Location = new Point(130, 322);
			this.btnPriority.Size = new Size(60, 24);
			this.btnPriority.Click += new EventHandler(this.btnPriority_Click);
			this.btnDelete.Text = "Delete";
			this.btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnDelete.Location = new Point(210, 322);
			this.btnDelete.Size = new Size(75, 24);
			this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnRefresh.Location = new Point(456, 322);
			this.btnRefresh.Size = new Size(75, 24);
			this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
			this.btnClose.Text = "Close";
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnClose.Location = new Point(537, 322);
			this.btnClose.Size = new Size(75, 24);
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(624, 358);
			this.Controls.AddRange(new Control[] { this.lvOutbox, this.lblPriority, this.nudPriority, this.btnPriority, this.btnDelete, this.btnRefresh, this.btnClose });
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Outbox";
			this.Closing += new CancelEventHandler(this.DmFrmOutbox_Closing);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Empties the list, so the next visit starts from the table again.
		/// </summary>
		public void ResetForm()
		{
			lvOutbox.Items.Clear();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible)
			{
				FillOutbox();
			}
		}

		private void FillOutbox()
		{
			lvOutbox.BeginUpdate();
			lvOutbox.Items.Clear();
			DataSet ds = new DBUtilities().GetAllMessagesFromOutbox();
			if (ds != null && ds.Tables.Count > 0)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					ListViewItem item = new ListViewItem(new string[] { row["PhoneNo"].ToString(), row["Message"].ToString(), row["DateandTime"].ToString(), row["Status1"].ToString() });
					item.Tag = row["RecId"].ToString();
					lvOutbox.Items.Add(item);
				}
			}
			lvOutbox.EndUpdate();
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			try
			{
				DBUtilities dbUtilities = new DBUtilities();
				foreach (ListViewItem item in lvOutbox.SelectedItems)
				{
					dbUtilities.DeleteFromOutbox(item.Tag.ToString());
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			FillOutbox();
		}

		/// <summary>
		/// DBUtilities.UpdatePriority keys on MessageId, which no insert fills, so the selected
		/// rows are updated by their RecId here.
		/// </summary>
		private void btnPriority_Click(object sender, EventArgs e)
		{
			OleDbConnection connection = null;
			try
			{
				// Mono's NumericUpDown does not take typed text into Value on a button click.
				nudPriority.Value = Convert.ToDecimal(nudPriority.Text);
				connection = DataManager.GetConnection();
				foreach (ListViewItem item in lvOutbox.SelectedItems)
				{
					OleDbCommand command = new OleDbCommand("update Outbox set Priority = ? where RecId = ?", connection);
					command.Parameters.AddWithValue("?", (int)nudPriority.Value);
					command.Parameters.AddWithValue("?", Convert.ToInt32(item.Tag));
					command.ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (connection != null) connection.Close();
			}
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			FillOutbox();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void DmFrmOutbox_Closing(object sender, CancelEventArgs e)
		{
			// Shown modeless (ShowOutBox), closing would dispose the one instance the main frame
			// keeps; it is hidden instead.
			if (!Modal)
			{
				e.Cancel = true;
				Hide();
			}
		}
	}
}
