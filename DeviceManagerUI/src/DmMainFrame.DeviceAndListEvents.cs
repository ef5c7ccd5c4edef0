/*
 * Reacts to the main form's delete, search, key, tree-label and device-status events, and keeps
 * the list view, menus and status indicators in step with the data. Deletion is routed on the
 * string in officeNavBarAreaTree.Tag: contacts, SMS message folders, templates or schedules. Each
 * branch asks the user to confirm, removes the rows through the data-manager classes, then
 * refreshes lvDeviceInfo through entities and resets which menu commands are enabled. The device
 * handlers share the SignalQuality field: SignalQualityChanged(int) stores it and Disconnected
 * reads it back. Group renaming needs tvContacts_BeforeLabelEdit to run before
 * tvContacts_AfterLabelEdit, and the Apps-key context menu needs lvDeviceInfo_MouseDown to have
 * recorded a position first.
 */
namespace DeviceManager.UI
{
	#region Performs the specified namespaces
	using System;
	using System.Drawing;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.OleDb;
	using GsmLink;
	using DeviceManager.UI.modules;
	using Janus.Windows.UI.CommandBars;
	using AxSHDocVw;
	 #endregion
	/// <summary>
	/// Summary description for DmMainFrame.
	/// </summary>
	public partial class DmMainFrame : System.Windows.Forms.Form
	{
		#region Method to handle btnDelete
		/// <summary>
		/// Every branch reaches the status-bar count and the cursor reset at the end, except the
		/// contacts path with no list items selected, which returns straight after DeleteGroup.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			TreeView selectedNode;
			string msgn;
			int deletePhoneNumber, delphonenumber, noOfSelectedItems;
			System.Windows.Forms.DialogResult ds;

			if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
			{
				// The first control in pnlTopGroups is cast to TreeView, so the cast throws if
				// some other control is placed there first.
				selectedNode = (TreeView)pnlTopGroups.Controls[0];
				if (selectedNode.SelectedNode != null)
				{
					msgn = DmFlash.Rm.GetString("CodeNo:Txt281");
					deletePhoneNumber = lvDeviceInfo.SelectedItems.Count;
					// With a group node selected but no contact rows selected, the delete applies
					// to the group itself rather than to any contacts.
					if (deletePhoneNumber == 0)
					{
						DeleteGroup();
						return;
					}
					else
					{
						if (deletePhoneNumber == 1)
						{
							// The prompt shows SubItems[1] and SubItems[2] of the row, while
							// SubItems[0] holds the numeric PBID that is passed to
							// DeletePhoneData.
							msgn = msgn + " " + lvDeviceInfo.SelectedItems[0].SubItems[1].Text + "  " + lvDeviceInfo.SelectedItems[0].SubItems[2].Text + " " + DmFlash.Rm.GetString("CodeNo:Txt282") + " ";
							if (MessageBox.Show(msgn, DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
							{
								PhonebookDataManager.DeletePhoneData(Convert.ToInt32(lvDeviceInfo.SelectedItems[0].SubItems[0].Text));
							}
							// The list is reloaded whether the user chose OK or Cancel, so the
							// view always matches the database after the prompt.
							entities.ShowDevices(selectedNode.SelectedNode);

							if (lvDeviceInfo.Items.Count == 0)
							{
								// When the list is empty, Send SMS is disabled only under "All
								// Groups". Under a named group it stays enabled, while export and
								// scheduling are disabled because no rows are left.
								if (selectedNode.SelectedNode.Text == "All Groups")
								{
									mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.False;
								}
								else
								{
									mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.True;
								}
								mnuFileExport.Enabled = Janus.Windows.UI.InheritableBoolean.False;
								mnuSMSSchedule.Enabled = Janus.Windows.UI.InheritableBoolean.False;
							}
							else
							{
								mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.True;
								mnuFileExport.Enabled = Janus.Windows.UI.InheritableBoolean.True;
								mnuSMSSchedule.Enabled = Janus.Windows.UI.InheritableBoolean.True;
							}
						}
						else if (deletePhoneNumber > 1)
						{
							// For example, with 3 rows selected the prompt is the Txt281 text,
							// then "3", two spaces, then the Txt284 text.
							msgn = msgn + deletePhoneNumber.ToString() + "  " + DmFlash.Rm.GetString("CodeNo:Txt284") + " ";
							if (MessageBox.Show(msgn, DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
							{
								// The loop below walks all items by index and tests Selected on
								// each one, so it needs the total item count and not just the
								// selected count.
								delphonenumber = lvDeviceInfo.Items.Count;
								noOfSelectedItems = lvDeviceInfo.SelectedItems.Count;
								ds = DialogResult.OK;
								OleDbConnection conn = DataManager.GetConnection();
								OleDbCommand comm = new OleDbCommand();
								comm.Connection = conn;

								// Deleting more than 20000 rows needs a second confirmation.
								// Cancelling it leaves ds as Cancel, which skips the delete loop,
								// but the list is still refreshed below.
								if (noOfSelectedItems > 20000)
								{
									ds = MessageBox.Show(DmFlash.Rm.GetString("CodeNo:323"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

								}
								if (ds == DialogResult.OK)
								{
									statusBar.Text = DmFlash.Rm.GetString("CodeNo:Txt285");
									ListView.ListViewItemCollection itemList = lvDeviceInfo.Items;
									// A single command is reused for every row. OleDb binds the ?
									// placeholder by position, and clearing the parameters before
									// each row ensures each execution carries exactly one PBID.
									comm.CommandText = "Delete From Phonebook where PBID = ?";
									for (int i = 0; i < delphonenumber; i++)
									{

										if (itemList[i].Selected == true)
										{
											comm.Parameters.Clear();
											comm.Parameters.AddWithValue("PBID", Convert.ToInt32(itemList[i].SubItems[0].Text));
											comm.ExecuteNonQuery();
										}
									}
									conn.Close();
									statusBar.Text = DmFlash.Rm.GetString("CodeNo:Txt287");
								}
							}
							lvDeviceInfo.Focus();
							entities.ShowDevices(selectedNode.SelectedNode);

							// After a multi-row delete Send SMS stays enabled even when the list
							// ends up empty. The single-row path instead decides this from the
							// selected node.
							if (lvDeviceInfo.Items.Count == 0)
							{
								mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.True;
								mnuFileExport.Enabled = Janus.Windows.UI.InheritableBoolean.False;
								mnuSMSSchedule.Enabled = Janus.Windows.UI.InheritableBoolean.False;
							}
							else
							{
								mnuToolSendSMS.Enabled = Janus.Windows.UI.InheritableBoolean.True;
								mnuFileExport.Enabled = Janus.Windows.UI.InheritableBoolean.True;
								mnuSMSSchedule.Enabled = Janus.Windows.UI.InheritableBoolean.True;

							}
						}
						// Whichever contact path ran, being under "All Groups" afterwards disables
						// the commands for editing, deleting, adding, copying, pasting and
						// scheduling.
						if (selectedNode.SelectedNode.Text == "All Groups")
						{
							mnuFileEditContacts.Enabled = Janus.Windows.UI.InheritableBoolean.False;
							mnuToolDelete.Enabled = Janus.Windows.UI.InheritableBoolean.False;
							mnuFileEditGroups1.Enabled = Janus.Windows.UI.InheritableBoolean.False;
							LvAddContact.Enabled = Janus.Windows.UI.InheritableBoolean.False;
							mnuCopy.Enabled = Janus.Windows.UI.InheritableBoolean.False;
							mnuPaste.Enabled = Janus.Windows.UI.InheritableBoolean.False;
							mnuEditSchedule.Enabled = Janus.Windows.UI.InheritableBoolean.False;

						}
					}


				}
				else
				{
					MessageBox.Show("Please select a Group to Delete", "eZSMS Manager", MessageBoxButtons.OK, MessageBoxIcon.Information);

				}


			}


			// If SMS inbox items are to be deleted
			if (officeNavBarAreaTree.Tag.ToString() == "SmsMessages")
			{
				selectedNode = (TreeView)pnlTopGroups.Controls[0];

				if (selectedNode.SelectedNode != null)
				{
					// A node whose text begins with the Txt234 resource string is handled entirely
					// by DeleteInboxItems and then InboxMenuOptions.
					if (selectedNode.SelectedNode.Text.StartsWith(DmFlash.Rm.GetString("CodeNo:Txt234")))
					{
						DeleteInboxItems();
						InboxMenuOptions();

					}

					// An exact match with the Txt235 resource string deletes the selected rows
					// here, and the list is then reloaded from GetSentItems.
					if (selectedNode.SelectedNode.Text == DmFlash.Rm.GetString("CodeNo:Txt235"))
					{
						int noSelected = lvDeviceInfo.SelectedItems.Count;
						if (noSelected != 0)
						{
							if (MessageBox.Show(DmFlash.Rm.GetString("CodeNo:324") + " " + noSelected + "    Message", " " + DmFlash.Rm.GetString("CodeNo:324b"), MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
							{
								String messageDate = "";
								String senderName = "";
								DBUtilities dbUtilities = new DBUtilities();

								OleDbConnection senderMessageConnection = new OleDbConnection();
								senderMessageConnection = DataManager.GetConnection();
								OleDbCommand delCommand = new OleDbCommand();


								try
								{
									// Rows are identified by the text in SubItems[2] and
									// SubItems[3], not by an id. The same connection and command
									// are handed to DeleteSenItem for every row.
									for (int count = 0; count < noSelected; count++)
									{
										messageDate = lvDeviceInfo.SelectedItems[count].SubItems[2].Text;
										senderName = lvDeviceInfo.SelectedItems[count].SubItems[3].Text;

										DBUtilities.DeleteSenItem(messageDate, senderName, senderMessageConnection, delCommand);
									}
									// Runs only if every per-row delete returned; if one throws,
									// the remaining rows and this menu update are skipped.
									SMSMessagesMenuOptions();
								}
								catch (Exception)
								{
								}
								finally
								{
									// close connection
									if (senderMessageConnection.State == ConnectionState.Open)
										senderMessageConnection.Close();
									// This sits in finally, so the list is reloaded from the
									// database even after a failure and shows which rows were
									// actually removed.
									entities.AddInboxListViewItems(dbUtilities.GetSentItems());
								}
							}
						}
						else
						{
							MessageBox.Show(DmFlash.Rm.GetString("CodeNo:325"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
						}

					}


				}
			}

			//If Templates have to be deleted 
			if (officeNavBarAreaTree.Tag.ToString() == "Templates")
			{
				selectedNode = (TreeView)pnlTopGroups.Controls[0];

				if (officeNavBarAreaTree.Tag.ToString() == "Templates")
				{
					if (selectedNode.SelectedNode != null)
					{
						// The node is captured before the dialog opens, so the node removed
						// afterwards is the one the user confirmed.
						TreeNode treeNodeToDelete = null;
						treeNodeToDelete = selectedNode.SelectedNode;
						string templateName = selectedNode.SelectedNode.Text;

						if (MessageBox.Show(DmFlash.Rm.GetString("CodeNo:326") + " " + selectedNode.SelectedNode.Text + " " + DmFlash.Rm.GetString("CodeNo:326a"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
						{
							// The tree node is removed only when DeleteTemplate reports success.
							// Once the last template node is gone, the list is cleared and the
							// template context is reapplied.
							if (TemplateManager.DeleteTemplate(templateName))
							{
								selectedNode.Nodes.Remove(treeNodeToDelete);
								if (selectedNode.Nodes.Count == 0)
								{
									lvDeviceInfo.Items.Clear();
									templatecontext();
								}
							}
						}

					}
					else
					{
						MessageBox.Show(DmFlash.Rm.GetString("CodeNo:327"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}//officeNavBarAreaTree.Tag.ToString() == "Templates"
				else
				{
					MessageBox.Show(DmFlash.Rm.GetString("CodeNo:328"), DmFlash.Rm.GetString("CodeNo:10a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}


			//If Schedules have to be deleted 
			if (officeNavBarAreaTree.Tag.ToString() == "Schedules")
			{
				// Schedule deletion, including its confirmation, is handled by DeleteSchedule, and
				// ScheduleContext then refreshes the schedule view.
				DeleteSchedule();
				ScheduleContext();
			}

			// Shows the current item count after any branch, for example "12 " followed by the
			// Txt328a text.
			statusBar.Text = lvDeviceInfo.Items.Count.ToString() + " " + DmFlash.Rm.GetString("CodeNo:328a");
			Cursor.Current = Cursors.Default;
		}
		#endregion 

		#region Method to handle closing on mainframe
		private void DmMainFrame_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The close is cancelled unless closeform is already true on entry. CloseMe runs in
			// both cases.
			e.Cancel = !closeform;
			CloseMe();

		}
		#endregion 

		#region uiCommandBar1_CommandClick

		private void uiCommandBar1_CommandClick(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)

		{
		}
		#endregion 

		#region Method to handle Device connected
		/// <summary>
		/// Raises the Event wait handle before fetching messages, then passes the device's current
		/// signal quality through SignalQualityChanged(int) so the stored value and the display
		/// agree. An exception stops the remaining steps silently; for example, a throw from
		/// GetMessagesFromDevice leaves the battery bar unchanged.
		/// </summary>
		private void Connected(object sender, EventArgs e)
		{
			try
			{
				isFirstTime = true;
				this.pbGreen.Visible = true;
				this.pbRed.Visible = false;
				this.label1.Text = device.NetworkProvider;
				this.statusBar.Text = DmFlash.Rm.GetString("CodeNo:Txt289");
				Event.Set();
				GetMessagesFromDevice();
				SignalQuality = device.SignalQuality;
				this.SignalQualityChanged(SignalQuality);
				this.progressBar1.Value = device.BatteryLevel;
			}
			catch (Exception)
			{
			}
		}
		#endregion 

		#region Method to handle device disconnected
		/// <summary>
		/// Reads the SignalQuality value last stored by SignalQualityChanged(int). The values -1
		/// and -2 show the Txt290a text, and any other value shows "0%". IsThreadStarted is also
		/// cleared here.
		/// </summary>
		private void Disconnected(object sender, EventArgs e)
		{
			try
			{
				this.pbGreen.Visible = false;
				this.pbRed.Visible = true;
				this.progressBar2.Position = 0;
				this.statusBar.Text = DmFlash.Rm.GetString("CodeNo:104");
				if (SignalQuality == -1 || SignalQuality == -2)
				{
					this.progressBar2.Text = DmFlash.Rm.GetString("CodeNo:Txt290a");
				}
				else
				{
					this.progressBar2.Text = "0%";
				}
				this.label1.Text = "";
				IsThreadStarted = false;
			}
			catch (Exception)
			{
			}
		}
		#endregion 

		#region Method to handle batterylevel changed
		private void BatteryLevelChanged(object sender,
			BatteryLevelChangedEventArgs e)
		{
			this.progressBar1.Value = e.BatteryLevel;
		}
		#endregion 

		#region Method to handle signalquality changed
		private void SignalQualityChanged(object sender,
			SignalQualityChangedEventArgs e)
		{
			// Forwards to the int overload, so events and the Connected handler share one display
			// path.
			this.SignalQualityChanged(e.SignalQuality);
		}
		#endregion 

		#region Method to handle signal quality changed
		/// <summary>
		/// The value is stored in SignalQuality before branching so that Disconnected can read it
		/// later. -1 and -2 are treated as special and clear the provider label. Any other value is
		/// shown as a percentage, for example 57 becomes "57%". The green or red indicator follows
		/// device.IsConnected.
		/// </summary>
		private void SignalQualityChanged(int SigQuality)
		{
			try
			{
				progressBar2.Position = SigQuality;
				this.SignalQuality = SigQuality;
				if (SigQuality == -1 || SigQuality == -2)
				{
					this.progressBar2.Text = DmFlash.Rm.GetString("CodeNo:Txt291");
					this.label1.Text = "";
				}
				else
				{
					this.progressBar2.Text = SigQuality.ToString() + "%";
					this.lnkSignal.Text = DmFlash.Rm.GetString("CodeNo:531");
					this.lnkSignal.LinkColor = Color.Blue;
					this.lnkSignal.LinkBehavior = LinkBehavior.NeverUnderline;
					this.label1.ForeColor = Color.Black;
					this.label1.Text = this.device.NetworkProvider;
					if (this.device.IsConnected)
					{
						this.pbGreen.Visible = true;
						this.pbRed.Visible = false;
					}
					else
					{
						this.pbGreen.Visible = false;
						this.pbRed.Visible = true;
					}


					this.statusBar.Text = DmFlash.Rm.GetString("CodeNo:Txt292");
				}
			}
			catch (Exception)
			{
			}
		}
		#endregion 

		#region Method to handle Send message successfull
		private void SendMessageSucceeded(object sender,
			SendMessageResultEventArgs e)
		{
		}

		#endregion 

		#region Method to handle send message failed
		private void SendMessageFailed(object sender,
			SendMessageResultEventArgs e)
		{
		}
		#endregion 

		#region Method to handle mainframe activation
		private void DmMainFrame_Activated(object sender, System.EventArgs e)
		{
			try
			{
				// Runs on every activation, not only the first one, so the splash form is hidden
				// each time the main form gains focus.
				this.frmSplash.Hide();
			}
			catch (Exception)
			{
				MessageBox.Show(DmFlash.Rm.GetString("CodeNo:329"));
			}
		}
		#endregion 

		#region Method to handle uiButton1
		private void uiButton1_Click(object sender, System.EventArgs e)
		{
			SearchNameOrMobile();
		}
		#endregion 

		private void pbGreen_Click(object sender, System.EventArgs e)
		{
		}
		#region Method for Search Name or Mobile
		/// <summary>
		/// Returns 0 when matches were found and loaded into the list. It returns -1 after showing
		/// a message when the search box is empty, the phone-type input is not numeric, nothing
		/// matched, or the search threw.
		/// </summary>
		private int SearchNameOrMobile()
		{
			if ((((TextBox)mnuTooSearchLabelText.Control).Text.Trim().Length) != 0)
			{
				DataSet dat;
				string condition = ((TextBox)mnuTooSearchLabelText.Control).Text.Trim().ToLower();
				string searchBy = cmbSearch.SelectedItem.ToString();
				string searchField = "";
				// Maps each localized field label to a column name. NameValueCollection.Get
				// returns null for a label that is not a key, and that null is what reaches
				// GetSearchData.
				NameValueCollection SearchFields = new System.Collections.Specialized.NameValueCollection();
				SearchFields.Add(DmFlash.Rm.GetString("CodeNo:Txt29b"), "FirstName");
				SearchFields.Add(DmFlash.Rm.GetString("CodeNo:Txt29c"), "LastName");
				SearchFields.Add(DmFlash.Rm.GetString("CodeNo:Txt29h"), "Address");
				SearchFields.Add(DmFlash.Rm.GetString("CodeNo:Txt29i"), "City");
				SearchFields.Add(DmFlash.Rm.GetString("CodeNo:Txt29e"), "Mobileno");
				SearchFields.Add(DmFlash.Rm.GetString("CodeNo:330b"), "HomeTel");
				SearchFields.Add(DmFlash.Rm.GetString("CodeNo:330c"), "OfficeTel");
				SearchFields.Add(DmFlash.Rm.GetString("CodeNo:Txt29d"), "Email");
				SearchFields.Add(DmFlash.Rm.GetString("CodeNo:Txt29k"), "PostalCode");
				SearchFields.Add(DmFlash.Rm.GetString("CodeNo:534"), "URL");
				searchField = SearchFields.Get(searchBy);

				// For the three phone-type labels the text must parse as an Int64. For example,
				// "0123456789" passes, while "012-345" throws FormatException, which shows the
				// matching message and returns -1.
				if (searchBy == DmFlash.Rm.GetString("CodeNo:330a") || searchBy == DmFlash.Rm.GetString("CodeNo:330b") || searchBy == DmFlash.Rm.GetString("CodeNo:330c"))
				{
					try
					{
						Convert.ToInt64(condition);
					}

					catch (Exception)
					{
						if (searchBy == DmFlash.Rm.GetString("CodeNo:330a"))
						{
							MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:330"), DmFlash.Rm.GetString("CodeNo:330Con"), MessageBoxButtons.OK, MessageBoxIcon.Information);
							return -1;
						}
						else if (searchBy == DmFlash.Rm.GetString("CodeNo:330b"))
						{
							MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:331"), DmFlash.Rm.GetString("CodeNo:331a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
							return -1;
						}
						else if (searchBy == DmFlash.Rm.GetString("CodeNo:330c"))
						{
							MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:332"), DmFlash.Rm.GetString("CodeNo:332a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
							return -1;
						}
					}
				}

				dat = GroupManager.GetSearchData(condition, searchField);
				// The Tables[0] access is inside the try, so a DataSet with no tables shows the
				// exception text instead of crashing the handler.
				try
				{
					if (dat.Tables[0].Rows.Count > 0)
					{
						entities.AddListViewItems(dat);
						return 0;
					}
					else
					{
						MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:333"), DmFlash.Rm.GetString("CodeNo:333a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
						return -1;

					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.ToString());
					return -1;
				}
			}
			else
			{
				MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:334"), DmFlash.Rm.GetString("CodeNo:334a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				return -1;
			}
		}
		#endregion 

		#region Method to handle Mainframe resize
		private void DmMainFrame_Resize(object sender, System.EventArgs e)
		{
			try
			{
				// Keeps both indicators 10 pixels in from the right edge at y = 24. For example, a
				// form 800 wide with a 32-pixel icon places it at x = 758. Width is the outer form
				// width, borders included.
				this.pbRed.Location = new Point(this.Width - this.pbRed.Width - 10, 24);
				this.pbGreen.Location = new Point(this.Width - this.pbGreen.Width - 10, 24);
			}
			catch (Exception)
			{
				MessageBox.Show("DmMainFrame_Resize");
			}
		}
		#endregion 

		#region Method to handle lvDeviceInfo activation
		private void lvDeviceInfo_ItemActivate(object sender, System.EventArgs e)
		{
		}
		#endregion 

		#region Method to handle lvDeviceInfo itemcheck
		private void lvDeviceInfo_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
		}
		#endregion 

		#region Method to handle lvDeviceInfo keypress
		private void lvDeviceInfo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				// Character 13 is Enter, so pressing Enter on a row does the same as
				// double-clicking it.
				if (e.KeyChar == 13)
				{
					lvDeviceInfo_DoubleClick(sender, e);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		#endregion 

		#region Method to handle tvContacts mousedown
		private void tvDevices_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Each mouse down on the tree replaces mySelectedNode with a new empty node.
			mySelectedNode = new TreeNode();
		}
		#endregion 

		#region tvContacts_AfterLabelEdit
		private void tvContacts_AfterLabelEdit(object sender,
			System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			int rowsEffected = 0;

			// strNodeBeforeEdit was set by tvContacts_BeforeLabelEdit. "All Groups" can never be
			// renamed.
			if (strNodeBeforeEdit == "All Groups")
			{
				MessageBox.Show(DmFlash.Rm.GetString("CodeNo:335"), DmFlash.Rm.GetString("CodeNo:335a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.CancelEdit = true;
				return;
			}
			// Validate New Name
			if (e.Label != null)
			{
				// The checks run in order: not "All Groups" in any case, 1 to 49 characters and
				// not all whitespace, none of @ . , ! ', and different from the old name ignoring
				// case. For example, "Friends!" fails the character check, and "friends" renamed
				// to "Friends" is cancelled silently.
				if (String.Compare(e.Label, "All Groups", true) != 0)
				{
					if (e.Label.Length > 0 && e.Label.Length < 50 && e.Label.Trim().Length > 0)
					{
						if (e.Label.IndexOfAny(new char[] { '@', '.', ',', '!', '\'' }) == -1)
						{
							if (String.Compare(e.Label, strNodeBeforeEdit, true) != 0)
							{
								// Update New Name!
								rowsEffected = GroupManager.UpdateGroupName(e.Label.Trim(), strNodeBeforeEdit, strNodeBeforeEdit);
								// Only exactly one updated row counts as success. Zero rows or
								// several rows both cancel the edit.
								if (rowsEffected == 1)
								{
									e.Node.EndEdit(false);
									entities.ShowDevices(e.Node.Index);
									return;
								}
								else
								{
									MessageBox.Show(DmFlash.Rm.GetString("CodeNo:336"), DmFlash.Rm.GetString("CodeNo:336a"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
									e.CancelEdit = true;
									return;
								}
							}
							else
							{
								e.CancelEdit = true;
								return;
							}
						}
						else
						{
							e.CancelEdit = true;
							MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:337"), DmFlash.Rm.GetString("CodeNo:337a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}
					}
					else
					{
						e.CancelEdit = true;
						MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:338"), DmFlash.Rm.GetString("CodeNo:338a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
				}
				else
				{
					e.CancelEdit = true;
					MessageBox.Show(this, DmFlash.Rm.GetString("CodeNo:339"), DmFlash.Rm.GetString("CodeNo:339a"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}
		#endregion 

		#region Capture Slected Rows
		/// <summary>
		/// Fills the fields ds and dsSelected. Row 0 fetches the full record of the first selected
		/// item to get the table schema. That data is kept only if list item 0 is itself selected
		/// and has a mobile number; otherwise Clone keeps just the schema. For example, with only
		/// item 2 selected, item 2's record is fetched, the schema is cloned, and item 2 is then
		/// added from its list columns. With nothing selected, SelectedItems[0] throws and the
		/// message shows the row index.
		/// </summary>
		private void Capture_SelectedRows()
		{
			DataRow dr = null;
			int row = 0;
			try
			{
				ds = new DataSet();
				ListView.ListViewItemCollection itemList = lvDeviceInfo.Items;
				int noOfColumns = lvDeviceInfo.Columns.Count;
				int noOfRows = lvDeviceInfo.Items.Count;
				int noSelected = lvDeviceInfo.SelectedItems.Count;
				for (row = 0; row < noOfRows; row++)
				{
					if (row == 0)
					{

						ds = DBUtilities.GetPhoneForUser(Convert.ToInt32(lvDeviceInfo.SelectedItems[row].SubItems[0].Text));
						if (ds.Tables[0].Rows[0]["MobileNo"].ToString() != "")
						{
							if (itemList[row].Selected == true)
							{
								dsSelected = ds;
							}
							else
							{
								dsSelected = ds.Clone();
							}
							dsSelected.Tables[0].MinimumCapacity = noSelected;
						}
						else
						{
							dsSelected = ds.Clone();
						}
					}//end of if
					else
					{
						if (itemList[row].Selected == true)
						{
							// Later rows are built from list columns 0 to 3 (PBID, first name,
							// last name, mobile) instead of being fetched from the database.
							dr = dsSelected.Tables[0].NewRow();
							dr["MobileNo"] = itemList[row].SubItems[3].Text;
							dr["FirstName"] = itemList[row].SubItems[1].Text;
							dr["LastName"] = itemList[row].SubItems[2].Text;
							dr["PBID"] = itemList[row].SubItems[0].Text;
							dsSelected.Tables[0].Rows.Add(dr);
						}
					}//end of else
				}//end of for

			}//end of try
			catch (Exception E)
			{
				MessageBox.Show(E.Message + row.ToString() + "\n" + E.StackTrace);
			}
		}//end of function
		#endregion 

		#region Capture Selected Columns
		private DataSet Capture_SelectedTemplateRows()
		{
			DataRow dr = null;
			DataSet templateData = null;
			try
			{
				templateData = new DataSet();

				// add tempalte columns (2nd time, cause first DataSet was only
				// transfer object from BusinessObject to UI component
				templateData = this.DsTemplateColumns.Clone();

				int noOfRows = lvDeviceInfo.Items.Count;
				int noOfColumns = lvDeviceInfo.Columns.Count;
				ListView.ListViewItemCollection itemList = lvDeviceInfo.Items;
				for (int row = 0; row < noOfRows; row++)
				{
					if (itemList[row].Selected == true)
					{
						dr = templateData.Tables[0].NewRow();
						// List column ix goes to table column ix-1 because SubItems[0] is skipped.
						// For example, 4 list columns fill table columns 0 to 2. Blank cells are
						// stored as DBNull.
						for (int ix = 1; ix < noOfColumns; ix++)
						{
							if (itemList[row].SubItems[ix].Text.Trim() != "")
							{
								dr[ix - 1] = itemList[row].SubItems[ix].Text;
							}
							else
							{
								dr[ix - 1] = System.DBNull.Value;
							}
						}
						templateData.Tables[0].Rows.Add(dr);
					}
				}
				return templateData;
			}//end of try
			catch (Exception E)
			{
				MessageBox.Show(E.Message + " : " + E.StackTrace);
				// On an exception, the rows added so far are returned. If the clone itself failed,
				// the empty DataSet created above is returned.
				return templateData;
			}
		}//end of function
		#endregion 

		#region Method to handle lvDeviceInfo keydown

		private void lvDeviceInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The Ctrl shortcuts are checked independently, so each combination runs only its own
			// action.
			if ((e.Control) && (e.KeyCode == System.Windows.Forms.Keys.A))
			{
				SelectAllData();
			}

			if (e.Control && e.KeyCode == System.Windows.Forms.Keys.C)
			{
				CopyData();
			}
			if (e.Control && e.KeyCode == System.Windows.Forms.Keys.V)
			{
				Pastedata();
			}

			// for using context menu from keyboard
			Point componentpoint;
			TreeView selNode;
			// The Apps key opens the list's context menu at the last point recorded by
			// lvDeviceInfo_MouseDown, and only when at least one row is selected.
			if (e.KeyCode.ToString() == "Apps")
			{
				componentpoint = new Point(this.xCoordinate, this.yCoordinate);
				if (this.lvDeviceInfo.SelectedItems.Count > 0)
				{
					// BeginInvoke queues showListMenu to run after this key event finishes, with X
					// and Y passed as two boxed arguments.
					this.BeginInvoke(showListMenu, new object[] { componentpoint.X, componentpoint.Y });
				}
			}


			// Delete schedule
			if (officeNavBarAreaTree.Tag.ToString() == "Schedules")
			{
				// Delete under Schedules calls DeleteSchedule directly instead of going through
				// btnDelete_Click.
				if (e.KeyCode.ToString() == "Delete")
				{
					// Delete it!
					DeleteSchedule();
					ScheduleContext();
				}
			}

			// Delete Contacts
			if (officeNavBarAreaTree.Tag.ToString() == "Contacts")
			{
				if (e.KeyCode.ToString() == "Delete")
				{
					// Delete it!
					this.btnDelete_Click(sender, e);
				}
			}

			// If SMS inbox items are to be deleted
			if (officeNavBarAreaTree.Tag.ToString() == "SmsMessages")
			{
				selNode = (TreeView)pnlTopGroups.Controls[0];

				if (selNode.SelectedNode != null)
				{
					if (selNode.SelectedNode.Text.StartsWith(DmFlash.Rm.GetString("CodeNo:Txt234")))
					{
						if (e.KeyCode.ToString() == "Delete")
						{
							DeleteInboxItems();
							InboxMenuOptions();
						}
					}

					if (selNode.SelectedNode.Text == DmFlash.Rm.GetString("CodeNo:Txt235"))
					{
						if (e.KeyCode.ToString() == "Delete")
						{
							this.btnDelete_Click(sender, e);
						}
					}
				}

			}

			// Updated after every key, showing the total item count and the selected count in
			// parentheses.
			statusBar.Text = lvDeviceInfo.Items.Count.ToString() + " " + DmFlash.Rm.GetString("CodeNo:Txt310") + "  ( " + lvDeviceInfo.SelectedItems.Count.ToString() + " " + DmFlash.Rm.GetString("CodeNo:Txt310a") + ")";

		}

		#endregion 

		#region Method to handle tvContacts Selectionchanging
		private void tvDevices_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
		}
		#endregion 

		#region Method to handle lvDeviceInfo Mousedown
		private void lvDeviceInfo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The position is in lvDeviceInfo client coordinates and is used later for the
			// Apps-key menu.
			xCoordinate = e.X;
			yCoordinate = e.Y;
		}
		#endregion 

		#region tvContacts_BeforeLabelEdit
		private void tvContacts_BeforeLabelEdit(object sender,
			System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// Validations on Editing Name

			strNodeBeforeEdit = e.Node.Text.ToString();
		}
		#endregion 

		#region Method to handle pnlProps Resize
		private void pnlProps_Resize(object sender, System.EventArgs e)
		{
			try
			{
				// The items are cleared first so that AddItemsToNavBar does not add a second copy
				// on each resize.
				officeNavBarAreaTree.NavBarItems.Clear();
				AddItemsToNavBar();
			}
			catch (Exception)
			{
				MessageBox.Show("pnlProps_Resize");
			}
		}
		#endregion 
	}


}
