/*
 * Configures the main form's File, Edit and View Logs menu commands, reading each command's text,
 * images, shortcut and display settings from the form's localized resources.
 */
#region Using directives

using System.CodeDom;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Text;
using System.Net.Sockets;
using System.Text;
using System.IO.Ports;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;

#endregion


namespace DeviceManager.UI
{
	/// <summary>
	/// Summary description for DmMainFrame.	
	/// </summary>

	public partial class DmMainFrame  : System.Windows.Forms.Form 
	{
		/// <summary>
		/// Every resource key must exist, because a missing key returns null and the int casts then
		/// throw; AddRange nests Import and Export under Contacts.
		/// </summary>
		private void InitializeComponentPart7()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeviceManager.UI.DmMainFrame));
			// 
			// mnuFileNewSignature
			// 
			this.mnuFileNewSignature1.ControlValue = ((object)(resources.GetObject("mnuFileNewSignature1.ControlValue")));
			this.mnuFileNewSignature1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileNewSignature1.Cursor")));
			this.mnuFileNewSignature1.DaysForInfrequency = ((int)(resources.GetObject("mnuFileNewSignature1.DaysForInfrequency")));
			this.mnuFileNewSignature1.Description = resources.GetString("mnuFileNewSignature1.Description");
			this.mnuFileNewSignature1.DisabledImageIndex = ((int)(resources.GetObject("mnuFileNewSignature1.DisabledImageIndex")));
			this.mnuFileNewSignature1.HotImageIndex = ((int)(resources.GetObject("mnuFileNewSignature1.HotImageIndex")));
			this.mnuFileNewSignature1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileNewSignature1.Icon")));
			this.mnuFileNewSignature1.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileNewSignature1.Image")));
			this.mnuFileNewSignature1.ImageIndex = ((int)(resources.GetObject("mnuFileNewSignature1.ImageIndex")));
			this.mnuFileNewSignature1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileNewSignature1.ImageReplaceableColor")));
			this.mnuFileNewSignature1.Key = "mnuFileNewSignature";
			this.mnuFileNewSignature1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileNewSignature1.LargeDisabledImageIndex")));
			this.mnuFileNewSignature1.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileNewSignature1.LargeHotImageIndex")));
			this.mnuFileNewSignature1.LargeImageIndex = ((int)(resources.GetObject("mnuFileNewSignature1.LargeImageIndex")));
			this.mnuFileNewSignature1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileNewSignature1.LargeSelectedImageIndex")));
			this.mnuFileNewSignature1.MergeOrder = ((int)(resources.GetObject("mnuFileNewSignature1.MergeOrder")));
			this.mnuFileNewSignature1.Name = "mnuFileNewSignature1";
			this.mnuFileNewSignature1.SelectedImageIndex = ((int)(resources.GetObject("mnuFileNewSignature1.SelectedImageIndex")));
			this.mnuFileNewSignature1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileNewSignature1.Shortcut")));
			this.mnuFileNewSignature1.Text = resources.GetString("mnuFileNewSignature1.Text");
			this.mnuFileNewSignature1.ToolTipText = resources.GetString("mnuFileNewSignature1.ToolTipText");
			// 
			// mnuFileNewSMSTemplate
			// 
			this.mnuFileNewSMSTemplate.CategoryName = resources.GetString("mnuFileNewSMSTemplate.CategoryName");
			this.mnuFileNewSMSTemplate.ControlValue = ((object)(resources.GetObject("mnuFileNewSMSTemplate.ControlValue")));
			this.mnuFileNewSMSTemplate.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileNewSMSTemplate.Cursor")));
			this.mnuFileNewSMSTemplate.DaysForInfrequency = ((int)(resources.GetObject("mnuFileNewSMSTemplate.DaysForInfrequency")));
			this.mnuFileNewSMSTemplate.Description = resources.GetString("mnuFileNewSMSTemplate.Description");
			this.mnuFileNewSMSTemplate.DisabledImageIndex = ((int)(resources.GetObject("mnuFileNewSMSTemplate.DisabledImageIndex")));
			this.mnuFileNewSMSTemplate.HotImageIndex = ((int)(resources.GetObject("mnuFileNewSMSTemplate.HotImageIndex")));
			this.mnuFileNewSMSTemplate.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileNewSMSTemplate.Icon")));
			this.mnuFileNewSMSTemplate.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileNewSMSTemplate.Image")));
			this.mnuFileNewSMSTemplate.ImageIndex = ((int)(resources.GetObject("mnuFileNewSMSTemplate.ImageIndex")));
			this.mnuFileNewSMSTemplate.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileNewSMSTemplate.ImageReplaceableColor")));
			this.mnuFileNewSMSTemplate.Key = "mnuFileNewSMSTemplate";
			this.mnuFileNewSMSTemplate.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileNewSMSTemplate.LargeDisabledImageIndex")));
			this.mnuFileNewSMSTemplate.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileNewSMSTemplate.LargeHotImageIndex")));
			this.mnuFileNewSMSTemplate.LargeImageIndex = ((int)(resources.GetObject("mnuFileNewSMSTemplate.LargeImageIndex")));
			this.mnuFileNewSMSTemplate.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileNewSMSTemplate.LargeSelectedImageIndex")));
			this.mnuFileNewSMSTemplate.MergeOrder = ((int)(resources.GetObject("mnuFileNewSMSTemplate.MergeOrder")));
			this.mnuFileNewSMSTemplate.Name = "mnuFileNewSMSTemplate";
			this.mnuFileNewSMSTemplate.SelectedImageIndex = ((int)(resources.GetObject("mnuFileNewSMSTemplate.SelectedImageIndex")));
			this.mnuFileNewSMSTemplate.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileNewSMSTemplate.Shortcut")));
			this.mnuFileNewSMSTemplate.Text = resources.GetString("mnuFileNewSMSTemplate.Text");
			this.mnuFileNewSMSTemplate.ToolTipText = resources.GetString("mnuFileNewSMSTemplate.ToolTipText");
			// 
			// mnuFileNewGreeting
			// 
			this.mnuFileNewGreeting.CategoryName = resources.GetString("mnuFileNewGreeting.CategoryName");
			this.mnuFileNewGreeting.ControlValue = ((object)(resources.GetObject("mnuFileNewGreeting.ControlValue")));
			this.mnuFileNewGreeting.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileNewGreeting.Cursor")));
			this.mnuFileNewGreeting.DaysForInfrequency = ((int)(resources.GetObject("mnuFileNewGreeting.DaysForInfrequency")));
			this.mnuFileNewGreeting.Description = resources.GetString("mnuFileNewGreeting.Description");
			this.mnuFileNewGreeting.DisabledImageIndex = ((int)(resources.GetObject("mnuFileNewGreeting.DisabledImageIndex")));
			this.mnuFileNewGreeting.HotImageIndex = ((int)(resources.GetObject("mnuFileNewGreeting.HotImageIndex")));
			this.mnuFileNewGreeting.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileNewGreeting.Icon")));
			this.mnuFileNewGreeting.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileNewGreeting.Image")));
			this.mnuFileNewGreeting.ImageIndex = ((int)(resources.GetObject("mnuFileNewGreeting.ImageIndex")));
			this.mnuFileNewGreeting.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileNewGreeting.ImageReplaceableColor")));
			this.mnuFileNewGreeting.Key = "mnuFileNewGreeting";
			this.mnuFileNewGreeting.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileNewGreeting.LargeDisabledImageIndex")));
			this.mnuFileNewGreeting.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileNewGreeting.LargeHotImageIndex")));
			this.mnuFileNewGreeting.LargeImageIndex = ((int)(resources.GetObject("mnuFileNewGreeting.LargeImageIndex")));
			this.mnuFileNewGreeting.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileNewGreeting.LargeSelectedImageIndex")));
			this.mnuFileNewGreeting.MergeOrder = ((int)(resources.GetObject("mnuFileNewGreeting.MergeOrder")));
			this.mnuFileNewGreeting.Name = "mnuFileNewGreeting";
			this.mnuFileNewGreeting.SelectedImageIndex = ((int)(resources.GetObject("mnuFileNewGreeting.SelectedImageIndex")));
			this.mnuFileNewGreeting.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileNewGreeting.Shortcut")));
			this.mnuFileNewGreeting.Text = resources.GetString("mnuFileNewGreeting.Text");
			this.mnuFileNewGreeting.ToolTipText = resources.GetString("mnuFileNewGreeting.ToolTipText");
			// 
			// mnuFileNewSignature
			// 
			this.mnuFileNewSignature.CategoryName = resources.GetString("mnuFileNewSignature.CategoryName");
			this.mnuFileNewSignature.ControlValue = ((object)(resources.GetObject("mnuFileNewSignature.ControlValue")));
			this.mnuFileNewSignature.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileNewSignature.Cursor")));
			this.mnuFileNewSignature.DaysForInfrequency = ((int)(resources.GetObject("mnuFileNewSignature.DaysForInfrequency")));
			this.mnuFileNewSignature.Description = resources.GetString("mnuFileNewSignature.Description");
			this.mnuFileNewSignature.DisabledImageIndex = ((int)(resources.GetObject("mnuFileNewSignature.DisabledImageIndex")));
			this.mnuFileNewSignature.HotImageIndex = ((int)(resources.GetObject("mnuFileNewSignature.HotImageIndex")));
			this.mnuFileNewSignature.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileNewSignature.Icon")));
			this.mnuFileNewSignature.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileNewSignature.Image")));
			this.mnuFileNewSignature.ImageIndex = ((int)(resources.GetObject("mnuFileNewSignature.ImageIndex")));
			this.mnuFileNewSignature.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileNewSignature.ImageReplaceableColor")));
			this.mnuFileNewSignature.Key = "mnuFileNewSignature";
			this.mnuFileNewSignature.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileNewSignature.LargeDisabledImageIndex")));
			this.mnuFileNewSignature.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileNewSignature.LargeHotImageIndex")));
			this.mnuFileNewSignature.LargeImageIndex = ((int)(resources.GetObject("mnuFileNewSignature.LargeImageIndex")));
			this.mnuFileNewSignature.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileNewSignature.LargeSelectedImageIndex")));
			this.mnuFileNewSignature.MergeOrder = ((int)(resources.GetObject("mnuFileNewSignature.MergeOrder")));
			this.mnuFileNewSignature.Name = "mnuFileNewSignature";
			this.mnuFileNewSignature.SelectedImageIndex = ((int)(resources.GetObject("mnuFileNewSignature.SelectedImageIndex")));
			this.mnuFileNewSignature.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileNewSignature.Shortcut")));
			this.mnuFileNewSignature.Text = resources.GetString("mnuFileNewSignature.Text");
			this.mnuFileNewSignature.ToolTipText = resources.GetString("mnuFileNewSignature.ToolTipText");
			// 
			// mnuFileContacts
			// 
			this.mnuFileContacts.CategoryName = resources.GetString("mnuFileContacts.CategoryName");
			this.mnuFileContacts.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuFileImport1,
            this.mnuFileExport1});
			this.mnuFileContacts.ControlValue = ((object)(resources.GetObject("mnuFileContacts.ControlValue")));
			this.mnuFileContacts.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileContacts.Cursor")));
			this.mnuFileContacts.DaysForInfrequency = ((int)(resources.GetObject("mnuFileContacts.DaysForInfrequency")));
			this.mnuFileContacts.Description = resources.GetString("mnuFileContacts.Description");
			this.mnuFileContacts.DisabledImageIndex = ((int)(resources.GetObject("mnuFileContacts.DisabledImageIndex")));
			this.mnuFileContacts.HotImageIndex = ((int)(resources.GetObject("mnuFileContacts.HotImageIndex")));
			this.mnuFileContacts.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileContacts.Icon")));
			this.mnuFileContacts.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileContacts.Image")));
			this.mnuFileContacts.ImageIndex = ((int)(resources.GetObject("mnuFileContacts.ImageIndex")));
			this.mnuFileContacts.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileContacts.ImageReplaceableColor")));
			this.mnuFileContacts.Key = "mnuFileContacts";
			this.mnuFileContacts.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileContacts.LargeDisabledImageIndex")));
			this.mnuFileContacts.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileContacts.LargeHotImageIndex")));
			this.mnuFileContacts.LargeImageIndex = ((int)(resources.GetObject("mnuFileContacts.LargeImageIndex")));
			this.mnuFileContacts.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileContacts.LargeSelectedImageIndex")));
			this.mnuFileContacts.MergeOrder = ((int)(resources.GetObject("mnuFileContacts.MergeOrder")));
			this.mnuFileContacts.Name = "mnuFileContacts";
			this.mnuFileContacts.SelectedImageIndex = ((int)(resources.GetObject("mnuFileContacts.SelectedImageIndex")));
			this.mnuFileContacts.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileContacts.Shortcut")));
			this.mnuFileContacts.Text = resources.GetString("mnuFileContacts.Text");
			this.mnuFileContacts.ToolTipText = resources.GetString("mnuFileContacts.ToolTipText");
			// 
			// mnuFileImport
			// 
			this.mnuFileImport1.CategoryName = resources.GetString("mnuFileImport1.CategoryName");
			this.mnuFileImport1.ControlValue = ((object)(resources.GetObject("mnuFileImport1.ControlValue")));
			this.mnuFileImport1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileImport1.Cursor")));
			this.mnuFileImport1.DaysForInfrequency = ((int)(resources.GetObject("mnuFileImport1.DaysForInfrequency")));
			this.mnuFileImport1.Description = resources.GetString("mnuFileImport1.Description");
			this.mnuFileImport1.DisabledImageIndex = ((int)(resources.GetObject("mnuFileImport1.DisabledImageIndex")));
			this.mnuFileImport1.HotImageIndex = ((int)(resources.GetObject("mnuFileImport1.HotImageIndex")));
			this.mnuFileImport1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileImport1.Icon")));
			this.mnuFileImport1.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileImport1.Image")));
			this.mnuFileImport1.ImageIndex = ((int)(resources.GetObject("mnuFileImport1.ImageIndex")));
			this.mnuFileImport1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileImport1.ImageReplaceableColor")));
			this.mnuFileImport1.Key = "mnuFileImport";
			this.mnuFileImport1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileImport1.LargeDisabledImageIndex")));
			this.mnuFileImport1.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileImport1.LargeHotImageIndex")));
			this.mnuFileImport1.LargeImageIndex = ((int)(resources.GetObject("mnuFileImport1.LargeImageIndex")));
			this.mnuFileImport1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileImport1.LargeSelectedImageIndex")));
			this.mnuFileImport1.MergeOrder = ((int)(resources.GetObject("mnuFileImport1.MergeOrder")));
			this.mnuFileImport1.Name = "mnuFileImport1";
			this.mnuFileImport1.SelectedImageIndex = ((int)(resources.GetObject("mnuFileImport1.SelectedImageIndex")));
			this.mnuFileImport1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileImport1.Shortcut")));
			this.mnuFileImport1.Text = resources.GetString("mnuFileImport1.Text");
			this.mnuFileImport1.ToolTipText = resources.GetString("mnuFileImport1.ToolTipText");
			// 
			// mnuFileExport
			// 
			this.mnuFileExport1.CategoryName = resources.GetString("mnuFileExport1.CategoryName");
			this.mnuFileExport1.ControlValue = ((object)(resources.GetObject("mnuFileExport1.ControlValue")));
			this.mnuFileExport1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileExport1.Cursor")));
			this.mnuFileExport1.DaysForInfrequency = ((int)(resources.GetObject("mnuFileExport1.DaysForInfrequency")));
			this.mnuFileExport1.Description = resources.GetString("mnuFileExport1.Description");
			this.mnuFileExport1.DisabledImageIndex = ((int)(resources.GetObject("mnuFileExport1.DisabledImageIndex")));
			this.mnuFileExport1.HotImageIndex = ((int)(resources.GetObject("mnuFileExport1.HotImageIndex")));
			this.mnuFileExport1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileExport1.Icon")));
			this.mnuFileExport1.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileExport1.Image")));
			this.mnuFileExport1.ImageIndex = ((int)(resources.GetObject("mnuFileExport1.ImageIndex")));
			this.mnuFileExport1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileExport1.ImageReplaceableColor")));
			this.mnuFileExport1.Key = "mnuFileExport";
			this.mnuFileExport1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileExport1.LargeDisabledImageIndex")));
			this.mnuFileExport1.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileExport1.LargeHotImageIndex")));
			this.mnuFileExport1.LargeImageIndex = ((int)(resources.GetObject("mnuFileExport1.LargeImageIndex")));
			this.mnuFileExport1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileExport1.LargeSelectedImageIndex")));
			this.mnuFileExport1.MergeOrder = ((int)(resources.GetObject("mnuFileExport1.MergeOrder")));
			this.mnuFileExport1.Name = "mnuFileExport1";
			this.mnuFileExport1.SelectedImageIndex = ((int)(resources.GetObject("mnuFileExport1.SelectedImageIndex")));
			this.mnuFileExport1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileExport1.Shortcut")));
			this.mnuFileExport1.Text = resources.GetString("mnuFileExport1.Text");
			this.mnuFileExport1.ToolTipText = resources.GetString("mnuFileExport1.ToolTipText");
			// 
			// mnuFileEditContacts
			// 
			this.mnuFileEditContacts.CategoryName = resources.GetString("mnuFileEditContacts.CategoryName");
			this.mnuFileEditContacts.ControlValue = ((object)(resources.GetObject("mnuFileEditContacts.ControlValue")));
			this.mnuFileEditContacts.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileEditContacts.Cursor")));
			this.mnuFileEditContacts.DaysForInfrequency = ((int)(resources.GetObject("mnuFileEditContacts.DaysForInfrequency")));
			this.mnuFileEditContacts.Description = resources.GetString("mnuFileEditContacts.Description");
			this.mnuFileEditContacts.DisabledImageIndex = ((int)(resources.GetObject("mnuFileEditContacts.DisabledImageIndex")));
			this.mnuFileEditContacts.HotImageIndex = ((int)(resources.GetObject("mnuFileEditContacts.HotImageIndex")));
			this.mnuFileEditContacts.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileEditContacts.Icon")));
			this.mnuFileEditContacts.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileEditContacts.Image")));
			this.mnuFileEditContacts.ImageIndex = ((int)(resources.GetObject("mnuFileEditContacts.ImageIndex")));
			this.mnuFileEditContacts.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileEditContacts.ImageReplaceableColor")));
			this.mnuFileEditContacts.Key = "mnuFileEditContacts";
			this.mnuFileEditContacts.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileEditContacts.LargeDisabledImageIndex")));
			this.mnuFileEditContacts.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileEditContacts.LargeHotImageIndex")));
			this.mnuFileEditContacts.LargeImageIndex = ((int)(resources.GetObject("mnuFileEditContacts.LargeImageIndex")));
			this.mnuFileEditContacts.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileEditContacts.LargeSelectedImageIndex")));
			this.mnuFileEditContacts.MergeOrder = ((int)(resources.GetObject("mnuFileEditContacts.MergeOrder")));
			this.mnuFileEditContacts.Name = "mnuFileEditContacts";
			this.mnuFileEditContacts.SelectedImageIndex = ((int)(resources.GetObject("mnuFileEditContacts.SelectedImageIndex")));
			this.mnuFileEditContacts.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileEditContacts.Shortcut")));
			this.mnuFileEditContacts.Text = resources.GetString("mnuFileEditContacts.Text");
			this.mnuFileEditContacts.ToolTipText = resources.GetString("mnuFileEditContacts.ToolTipText");
			// 
			// mnuFileEditGroups
			// 
			this.mnuFileEditGroups.CategoryName = resources.GetString("mnuFileEditGroups.CategoryName");
			this.mnuFileEditGroups.ControlValue = ((object)(resources.GetObject("mnuFileEditGroups.ControlValue")));
			this.mnuFileEditGroups.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileEditGroups.Cursor")));
			this.mnuFileEditGroups.DaysForInfrequency = ((int)(resources.GetObject("mnuFileEditGroups.DaysForInfrequency")));
			this.mnuFileEditGroups.Description = resources.GetString("mnuFileEditGroups.Description");
			this.mnuFileEditGroups.DisabledImageIndex = ((int)(resources.GetObject("mnuFileEditGroups.DisabledImageIndex")));
			this.mnuFileEditGroups.HotImageIndex = ((int)(resources.GetObject("mnuFileEditGroups.HotImageIndex")));
			this.mnuFileEditGroups.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileEditGroups.Icon")));
			this.mnuFileEditGroups.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileEditGroups.Image")));
			this.mnuFileEditGroups.ImageIndex = ((int)(resources.GetObject("mnuFileEditGroups.ImageIndex")));
			this.mnuFileEditGroups.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileEditGroups.ImageReplaceableColor")));
			this.mnuFileEditGroups.Key = "mnuFileEditGroups";
			this.mnuFileEditGroups.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileEditGroups.LargeDisabledImageIndex")));
			this.mnuFileEditGroups.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileEditGroups.LargeHotImageIndex")));
			this.mnuFileEditGroups.LargeImageIndex = ((int)(resources.GetObject("mnuFileEditGroups.LargeImageIndex")));
			this.mnuFileEditGroups.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileEditGroups.LargeSelectedImageIndex")));
			this.mnuFileEditGroups.MergeOrder = ((int)(resources.GetObject("mnuFileEditGroups.MergeOrder")));
			this.mnuFileEditGroups.Name = "mnuFileEditGroups";
			this.mnuFileEditGroups.SelectedImageIndex = ((int)(resources.GetObject("mnuFileEditGroups.SelectedImageIndex")));
			this.mnuFileEditGroups.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileEditGroups.Shortcut")));
			this.mnuFileEditGroups.Text = resources.GetString("mnuFileEditGroups.Text");
			this.mnuFileEditGroups.ToolTipText = resources.GetString("mnuFileEditGroups.ToolTipText");
			// 
			// mnuFileEditTemplates
			// 
			this.mnuFileEditTemplates.CategoryName = resources.GetString("mnuFileEditTemplates.CategoryName");
			this.mnuFileEditTemplates.ControlValue = ((object)(resources.GetObject("mnuFileEditTemplates.ControlValue")));
			this.mnuFileEditTemplates.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileEditTemplates.Cursor")));
			this.mnuFileEditTemplates.DaysForInfrequency = ((int)(resources.GetObject("mnuFileEditTemplates.DaysForInfrequency")));
			this.mnuFileEditTemplates.Description = resources.GetString("mnuFileEditTemplates.Description");
			this.mnuFileEditTemplates.DisabledImageIndex = ((int)(resources.GetObject("mnuFileEditTemplates.DisabledImageIndex")));
			this.mnuFileEditTemplates.HotImageIndex = ((int)(resources.GetObject("mnuFileEditTemplates.HotImageIndex")));
			this.mnuFileEditTemplates.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileEditTemplates.Icon")));
			this.mnuFileEditTemplates.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileEditTemplates.Image")));
			this.mnuFileEditTemplates.ImageIndex = ((int)(resources.GetObject("mnuFileEditTemplates.ImageIndex")));
			this.mnuFileEditTemplates.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileEditTemplates.ImageReplaceableColor")));
			this.mnuFileEditTemplates.Key = "mnuFileEditTemplates";
			this.mnuFileEditTemplates.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileEditTemplates.LargeDisabledImageIndex")));
			this.mnuFileEditTemplates.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileEditTemplates.LargeHotImageIndex")));
			this.mnuFileEditTemplates.LargeImageIndex = ((int)(resources.GetObject("mnuFileEditTemplates.LargeImageIndex")));
			this.mnuFileEditTemplates.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileEditTemplates.LargeSelectedImageIndex")));
			this.mnuFileEditTemplates.MergeOrder = ((int)(resources.GetObject("mnuFileEditTemplates.MergeOrder")));
			this.mnuFileEditTemplates.Name = "mnuFileEditTemplates";
			this.mnuFileEditTemplates.SelectedImageIndex = ((int)(resources.GetObject("mnuFileEditTemplates.SelectedImageIndex")));
			this.mnuFileEditTemplates.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileEditTemplates.Shortcut")));
			this.mnuFileEditTemplates.Text = resources.GetString("mnuFileEditTemplates.Text");
			this.mnuFileEditTemplates.ToolTipText = resources.GetString("mnuFileEditTemplates.ToolTipText");
			// 
			// mnuFileEditGreetings
			// 
			this.mnuFileEditGreetings.CategoryName = resources.GetString("mnuFileEditGreetings.CategoryName");
			this.mnuFileEditGreetings.ControlValue = ((object)(resources.GetObject("mnuFileEditGreetings.ControlValue")));
			this.mnuFileEditGreetings.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileEditGreetings.Cursor")));
			this.mnuFileEditGreetings.DaysForInfrequency = ((int)(resources.GetObject("mnuFileEditGreetings.DaysForInfrequency")));
			this.mnuFileEditGreetings.Description = resources.GetString("mnuFileEditGreetings.Description");
			this.mnuFileEditGreetings.DisabledImageIndex = ((int)(resources.GetObject("mnuFileEditGreetings.DisabledImageIndex")));
			this.mnuFileEditGreetings.HotImageIndex = ((int)(resources.GetObject("mnuFileEditGreetings.HotImageIndex")));
			this.mnuFileEditGreetings.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileEditGreetings.Icon")));
			this.mnuFileEditGreetings.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileEditGreetings.Image")));
			this.mnuFileEditGreetings.ImageIndex = ((int)(resources.GetObject("mnuFileEditGreetings.ImageIndex")));
			this.mnuFileEditGreetings.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileEditGreetings.ImageReplaceableColor")));
			this.mnuFileEditGreetings.Key = "mnuFileEditGreetings";
			this.mnuFileEditGreetings.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileEditGreetings.LargeDisabledImageIndex")));
			this.mnuFileEditGreetings.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileEditGreetings.LargeHotImageIndex")));
			this.mnuFileEditGreetings.LargeImageIndex = ((int)(resources.GetObject("mnuFileEditGreetings.LargeImageIndex")));
			this.mnuFileEditGreetings.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileEditGreetings.LargeSelectedImageIndex")));
			this.mnuFileEditGreetings.MergeOrder = ((int)(resources.GetObject("mnuFileEditGreetings.MergeOrder")));
			this.mnuFileEditGreetings.Name = "mnuFileEditGreetings";
			this.mnuFileEditGreetings.SelectedImageIndex = ((int)(resources.GetObject("mnuFileEditGreetings.SelectedImageIndex")));
			this.mnuFileEditGreetings.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileEditGreetings.Shortcut")));
			this.mnuFileEditGreetings.Text = resources.GetString("mnuFileEditGreetings.Text");
			this.mnuFileEditGreetings.ToolTipText = resources.GetString("mnuFileEditGreetings.ToolTipText");
			// 
			// mnuFileEditSignatures
			// 
			this.mnuFileEditSignatures.CategoryName = resources.GetString("mnuFileEditSignatures.CategoryName");
			this.mnuFileEditSignatures.ControlValue = ((object)(resources.GetObject("mnuFileEditSignatures.ControlValue")));
			this.mnuFileEditSignatures.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileEditSignatures.Cursor")));
			this.mnuFileEditSignatures.DaysForInfrequency = ((int)(resources.GetObject("mnuFileEditSignatures.DaysForInfrequency")));
			this.mnuFileEditSignatures.Description = resources.GetString("mnuFileEditSignatures.Description");
			this.mnuFileEditSignatures.DisabledImageIndex = ((int)(resources.GetObject("mnuFileEditSignatures.DisabledImageIndex")));
			this.mnuFileEditSignatures.HotImageIndex = ((int)(resources.GetObject("mnuFileEditSignatures.HotImageIndex")));
			this.mnuFileEditSignatures.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileEditSignatures.Icon")));
			this.mnuFileEditSignatures.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileEditSignatures.Image")));
			this.mnuFileEditSignatures.ImageIndex = ((int)(resources.GetObject("mnuFileEditSignatures.ImageIndex")));
			this.mnuFileEditSignatures.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileEditSignatures.ImageReplaceableColor")));
			this.mnuFileEditSignatures.Key = "mnuFileEditSignatures";
			this.mnuFileEditSignatures.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileEditSignatures.LargeDisabledImageIndex")));
			this.mnuFileEditSignatures.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileEditSignatures.LargeHotImageIndex")));
			this.mnuFileEditSignatures.LargeImageIndex = ((int)(resources.GetObject("mnuFileEditSignatures.LargeImageIndex")));
			this.mnuFileEditSignatures.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileEditSignatures.LargeSelectedImageIndex")));
			this.mnuFileEditSignatures.MergeOrder = ((int)(resources.GetObject("mnuFileEditSignatures.MergeOrder")));
			this.mnuFileEditSignatures.Name = "mnuFileEditSignatures";
			this.mnuFileEditSignatures.SelectedImageIndex = ((int)(resources.GetObject("mnuFileEditSignatures.SelectedImageIndex")));
			this.mnuFileEditSignatures.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileEditSignatures.Shortcut")));
			this.mnuFileEditSignatures.Text = resources.GetString("mnuFileEditSignatures.Text");
			this.mnuFileEditSignatures.ToolTipText = resources.GetString("mnuFileEditSignatures.ToolTipText");
			// 
			// mnuFileEditContactEdit
			// 
			this.mnuFileEditContactEdit.CategoryName = resources.GetString("mnuFileEditContactEdit.CategoryName");
			this.mnuFileEditContactEdit.ControlValue = ((object)(resources.GetObject("mnuFileEditContactEdit.ControlValue")));
			this.mnuFileEditContactEdit.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileEditContactEdit.Cursor")));
			this.mnuFileEditContactEdit.DaysForInfrequency = ((int)(resources.GetObject("mnuFileEditContactEdit.DaysForInfrequency")));
			this.mnuFileEditContactEdit.Description = resources.GetString("mnuFileEditContactEdit.Description");
			this.mnuFileEditContactEdit.DisabledImageIndex = ((int)(resources.GetObject("mnuFileEditContactEdit.DisabledImageIndex")));
			this.mnuFileEditContactEdit.HotImageIndex = ((int)(resources.GetObject("mnuFileEditContactEdit.HotImageIndex")));
			this.mnuFileEditContactEdit.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileEditContactEdit.Icon")));
			this.mnuFileEditContactEdit.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileEditContactEdit.Image")));
			this.mnuFileEditContactEdit.ImageIndex = ((int)(resources.GetObject("mnuFileEditContactEdit.ImageIndex")));
			this.mnuFileEditContactEdit.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileEditContactEdit.ImageReplaceableColor")));
			this.mnuFileEditContactEdit.Key = "mnuFileEditContactEdit";
			this.mnuFileEditContactEdit.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileEditContactEdit.LargeDisabledImageIndex")));
			this.mnuFileEditContactEdit.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileEditContactEdit.LargeHotImageIndex")));
			this.mnuFileEditContactEdit.LargeImageIndex = ((int)(resources.GetObject("mnuFileEditContactEdit.LargeImageIndex")));
			this.mnuFileEditContactEdit.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileEditContactEdit.LargeSelectedImageIndex")));
			this.mnuFileEditContactEdit.MergeOrder = ((int)(resources.GetObject("mnuFileEditContactEdit.MergeOrder")));
			this.mnuFileEditContactEdit.Name = "mnuFileEditContactEdit";
			this.mnuFileEditContactEdit.SelectedImageIndex = ((int)(resources.GetObject("mnuFileEditContactEdit.SelectedImageIndex")));
			this.mnuFileEditContactEdit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileEditContactEdit.Shortcut")));
			this.mnuFileEditContactEdit.Text = resources.GetString("mnuFileEditContactEdit.Text");
			this.mnuFileEditContactEdit.ToolTipText = resources.GetString("mnuFileEditContactEdit.ToolTipText");
			// 
			// mnuFileEditContactDelete
			// 
			this.mnuFileEditContactDelete.CategoryName = resources.GetString("mnuFileEditContactDelete.CategoryName");
			this.mnuFileEditContactDelete.ControlValue = ((object)(resources.GetObject("mnuFileEditContactDelete.ControlValue")));
			this.mnuFileEditContactDelete.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileEditContactDelete.Cursor")));
			this.mnuFileEditContactDelete.DaysForInfrequency = ((int)(resources.GetObject("mnuFileEditContactDelete.DaysForInfrequency")));
			this.mnuFileEditContactDelete.Description = resources.GetString("mnuFileEditContactDelete.Description");
			this.mnuFileEditContactDelete.DisabledImageIndex = ((int)(resources.GetObject("mnuFileEditContactDelete.DisabledImageIndex")));
			this.mnuFileEditContactDelete.HotImageIndex = ((int)(resources.GetObject("mnuFileEditContactDelete.HotImageIndex")));
			this.mnuFileEditContactDelete.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileEditContactDelete.Icon")));
			this.mnuFileEditContactDelete.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileEditContactDelete.Image")));
			this.mnuFileEditContactDelete.ImageIndex = ((int)(resources.GetObject("mnuFileEditContactDelete.ImageIndex")));
			this.mnuFileEditContactDelete.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileEditContactDelete.ImageReplaceableColor")));
			this.mnuFileEditContactDelete.Key = "mnuFileEditContactDelete";
			this.mnuFileEditContactDelete.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileEditContactDelete.LargeDisabledImageIndex")));
			this.mnuFileEditContactDelete.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileEditContactDelete.LargeHotImageIndex")));
			this.mnuFileEditContactDelete.LargeImageIndex = ((int)(resources.GetObject("mnuFileEditContactDelete.LargeImageIndex")));
			this.mnuFileEditContactDelete.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileEditContactDelete.LargeSelectedImageIndex")));
			this.mnuFileEditContactDelete.MergeOrder = ((int)(resources.GetObject("mnuFileEditContactDelete.MergeOrder")));
			this.mnuFileEditContactDelete.Name = "mnuFileEditContactDelete";
			this.mnuFileEditContactDelete.SelectedImageIndex = ((int)(resources.GetObject("mnuFileEditContactDelete.SelectedImageIndex")));
			this.mnuFileEditContactDelete.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileEditContactDelete.Shortcut")));
			this.mnuFileEditContactDelete.Text = resources.GetString("mnuFileEditContactDelete.Text");
			this.mnuFileEditContactDelete.ToolTipText = resources.GetString("mnuFileEditContactDelete.ToolTipText");
			// 
			// mnuFileEditGroupEdit
			// 
			this.mnuFileEditGroupEdit.CategoryName = resources.GetString("mnuFileEditGroupEdit.CategoryName");
			this.mnuFileEditGroupEdit.ControlValue = ((object)(resources.GetObject("mnuFileEditGroupEdit.ControlValue")));
			this.mnuFileEditGroupEdit.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileEditGroupEdit.Cursor")));
			this.mnuFileEditGroupEdit.DaysForInfrequency = ((int)(resources.GetObject("mnuFileEditGroupEdit.DaysForInfrequency")));
			this.mnuFileEditGroupEdit.Description = resources.GetString("mnuFileEditGroupEdit.Description");
			this.mnuFileEditGroupEdit.DisabledImageIndex = ((int)(resources.GetObject("mnuFileEditGroupEdit.DisabledImageIndex")));
			this.mnuFileEditGroupEdit.HotImageIndex = ((int)(resources.GetObject("mnuFileEditGroupEdit.HotImageIndex")));
			this.mnuFileEditGroupEdit.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileEditGroupEdit.Icon")));
			this.mnuFileEditGroupEdit.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileEditGroupEdit.Image")));
			this.mnuFileEditGroupEdit.ImageIndex = ((int)(resources.GetObject("mnuFileEditGroupEdit.ImageIndex")));
			this.mnuFileEditGroupEdit.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileEditGroupEdit.ImageReplaceableColor")));
			this.mnuFileEditGroupEdit.Key = "mnuFileEditGroupEdit";
			this.mnuFileEditGroupEdit.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileEditGroupEdit.LargeDisabledImageIndex")));
			this.mnuFileEditGroupEdit.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileEditGroupEdit.LargeHotImageIndex")));
			this.mnuFileEditGroupEdit.LargeImageIndex = ((int)(resources.GetObject("mnuFileEditGroupEdit.LargeImageIndex")));
			this.mnuFileEditGroupEdit.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileEditGroupEdit.LargeSelectedImageIndex")));
			this.mnuFileEditGroupEdit.MergeOrder = ((int)(resources.GetObject("mnuFileEditGroupEdit.MergeOrder")));
			this.mnuFileEditGroupEdit.Name = "mnuFileEditGroupEdit";
			this.mnuFileEditGroupEdit.SelectedImageIndex = ((int)(resources.GetObject("mnuFileEditGroupEdit.SelectedImageIndex")));
			this.mnuFileEditGroupEdit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileEditGroupEdit.Shortcut")));
			this.mnuFileEditGroupEdit.Text = resources.GetString("mnuFileEditGroupEdit.Text");
			this.mnuFileEditGroupEdit.ToolTipText = resources.GetString("mnuFileEditGroupEdit.ToolTipText");
			// 
			// mnuFileEditGroupDelete
			// 
			this.mnuFileEditGroupDelete.CategoryName = resources.GetString("mnuFileEditGroupDelete.CategoryName");
			this.mnuFileEditGroupDelete.ControlValue = ((object)(resources.GetObject("mnuFileEditGroupDelete.ControlValue")));
			this.mnuFileEditGroupDelete.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileEditGroupDelete.Cursor")));
			this.mnuFileEditGroupDelete.DaysForInfrequency = ((int)(resources.GetObject("mnuFileEditGroupDelete.DaysForInfrequency")));
			this.mnuFileEditGroupDelete.Description = resources.GetString("mnuFileEditGroupDelete.Description");
			this.mnuFileEditGroupDelete.DisabledImageIndex = ((int)(resources.GetObject("mnuFileEditGroupDelete.DisabledImageIndex")));
			this.mnuFileEditGroupDelete.HotImageIndex = ((int)(resources.GetObject("mnuFileEditGroupDelete.HotImageIndex")));
			this.mnuFileEditGroupDelete.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileEditGroupDelete.Icon")));
			this.mnuFileEditGroupDelete.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileEditGroupDelete.Image")));
			this.mnuFileEditGroupDelete.ImageIndex = ((int)(resources.GetObject("mnuFileEditGroupDelete.ImageIndex")));
			this.mnuFileEditGroupDelete.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileEditGroupDelete.ImageReplaceableColor")));
			this.mnuFileEditGroupDelete.Key = "mnuFileEditGroupDelete";
			this.mnuFileEditGroupDelete.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileEditGroupDelete.LargeDisabledImageIndex")));
			this.mnuFileEditGroupDelete.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileEditGroupDelete.LargeHotImageIndex")));
			this.mnuFileEditGroupDelete.LargeImageIndex = ((int)(resources.GetObject("mnuFileEditGroupDelete.LargeImageIndex")));
			this.mnuFileEditGroupDelete.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileEditGroupDelete.LargeSelectedImageIndex")));
			this.mnuFileEditGroupDelete.MergeOrder = ((int)(resources.GetObject("mnuFileEditGroupDelete.MergeOrder")));
			this.mnuFileEditGroupDelete.Name = "mnuFileEditGroupDelete";
			this.mnuFileEditGroupDelete.SelectedImageIndex = ((int)(resources.GetObject("mnuFileEditGroupDelete.SelectedImageIndex")));
			this.mnuFileEditGroupDelete.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileEditGroupDelete.Shortcut")));
			this.mnuFileEditGroupDelete.Text = resources.GetString("mnuFileEditGroupDelete.Text");
			this.mnuFileEditGroupDelete.ToolTipText = resources.GetString("mnuFileEditGroupDelete.ToolTipText");
			// 
			// mnuFileEditTemplateEdit
			// 
			this.mnuFileEditTemplateEdit.CategoryName = resources.GetString("mnuFileEditTemplateEdit.CategoryName");
			this.mnuFileEditTemplateEdit.ControlValue = ((object)(resources.GetObject("mnuFileEditTemplateEdit.ControlValue")));
			this.mnuFileEditTemplateEdit.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileEditTemplateEdit.Cursor")));
			this.mnuFileEditTemplateEdit.DaysForInfrequency = ((int)(resources.GetObject("mnuFileEditTemplateEdit.DaysForInfrequency")));
			this.mnuFileEditTemplateEdit.Description = resources.GetString("mnuFileEditTemplateEdit.Description");
			this.mnuFileEditTemplateEdit.DisabledImageIndex = ((int)(resources.GetObject("mnuFileEditTemplateEdit.DisabledImageIndex")));
			this.mnuFileEditTemplateEdit.HotImageIndex = ((int)(resources.GetObject("mnuFileEditTemplateEdit.HotImageIndex")));
			this.mnuFileEditTemplateEdit.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileEditTemplateEdit.Icon")));
			this.mnuFileEditTemplateEdit.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileEditTemplateEdit.Image")));
			this.mnuFileEditTemplateEdit.ImageIndex = ((int)(resources.GetObject("mnuFileEditTemplateEdit.ImageIndex")));
			this.mnuFileEditTemplateEdit.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileEditTemplateEdit.ImageReplaceableColor")));
			this.mnuFileEditTemplateEdit.Key = "mnuFileEditTemplateEdit";
			this.mnuFileEditTemplateEdit.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileEditTemplateEdit.LargeDisabledImageIndex")));
			this.mnuFileEditTemplateEdit.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileEditTemplateEdit.LargeHotImageIndex")));
			this.mnuFileEditTemplateEdit.LargeImageIndex = ((int)(resources.GetObject("mnuFileEditTemplateEdit.LargeImageIndex")));
			this.mnuFileEditTemplateEdit.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileEditTemplateEdit.LargeSelectedImageIndex")));
			this.mnuFileEditTemplateEdit.MergeOrder = ((int)(resources.GetObject("mnuFileEditTemplateEdit.MergeOrder")));
			this.mnuFileEditTemplateEdit.Name = "mnuFileEditTemplateEdit";
			this.mnuFileEditTemplateEdit.SelectedImageIndex = ((int)(resources.GetObject("mnuFileEditTemplateEdit.SelectedImageIndex")));
			this.mnuFileEditTemplateEdit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileEditTemplateEdit.Shortcut")));
			this.mnuFileEditTemplateEdit.Text = resources.GetString("mnuFileEditTemplateEdit.Text");
			this.mnuFileEditTemplateEdit.ToolTipText = resources.GetString("mnuFileEditTemplateEdit.ToolTipText");
			// 
			// mnuFileEditTemplateDelete
			// 
			this.mnuFileEditTemplateDelete.CategoryName = resources.GetString("mnuFileEditTemplateDelete.CategoryName");
			this.mnuFileEditTemplateDelete.ControlValue = ((object)(resources.GetObject("mnuFileEditTemplateDelete.ControlValue")));
			this.mnuFileEditTemplateDelete.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileEditTemplateDelete.Cursor")));
			this.mnuFileEditTemplateDelete.DaysForInfrequency = ((int)(resources.GetObject("mnuFileEditTemplateDelete.DaysForInfrequency")));
			this.mnuFileEditTemplateDelete.Description = resources.GetString("mnuFileEditTemplateDelete.Description");
			this.mnuFileEditTemplateDelete.DisabledImageIndex = ((int)(resources.GetObject("mnuFileEditTemplateDelete.DisabledImageIndex")));
			this.mnuFileEditTemplateDelete.HotImageIndex = ((int)(resources.GetObject("mnuFileEditTemplateDelete.HotImageIndex")));
			this.mnuFileEditTemplateDelete.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileEditTemplateDelete.Icon")));
			this.mnuFileEditTemplateDelete.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileEditTemplateDelete.Image")));
			this.mnuFileEditTemplateDelete.ImageIndex = ((int)(resources.GetObject("mnuFileEditTemplateDelete.ImageIndex")));
			this.mnuFileEditTemplateDelete.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileEditTemplateDelete.ImageReplaceableColor")));
			this.mnuFileEditTemplateDelete.Key = "mnuFileEditTemplateDelete";
			this.mnuFileEditTemplateDelete.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileEditTemplateDelete.LargeDisabledImageIndex")));
			this.mnuFileEditTemplateDelete.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileEditTemplateDelete.LargeHotImageIndex")));
			this.mnuFileEditTemplateDelete.LargeImageIndex = ((int)(resources.GetObject("mnuFileEditTemplateDelete.LargeImageIndex")));
			this.mnuFileEditTemplateDelete.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileEditTemplateDelete.LargeSelectedImageIndex")));
			this.mnuFileEditTemplateDelete.MergeOrder = ((int)(resources.GetObject("mnuFileEditTemplateDelete.MergeOrder")));
			this.mnuFileEditTemplateDelete.Name = "mnuFileEditTemplateDelete";
			this.mnuFileEditTemplateDelete.SelectedImageIndex = ((int)(resources.GetObject("mnuFileEditTemplateDelete.SelectedImageIndex")));
			this.mnuFileEditTemplateDelete.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileEditTemplateDelete.Shortcut")));
			this.mnuFileEditTemplateDelete.Text = resources.GetString("mnuFileEditTemplateDelete.Text");
			this.mnuFileEditTemplateDelete.ToolTipText = resources.GetString("mnuFileEditTemplateDelete.ToolTipText");
			// 
			// mnuFileEditGreetingEdit
			// 
			this.mnuFileEditGreetingEdit.CategoryName = resources.GetString("mnuFileEditGreetingEdit.CategoryName");
			this.mnuFileEditGreetingEdit.ControlValue = ((object)(resources.GetObject("mnuFileEditGreetingEdit.ControlValue")));
			this.mnuFileEditGreetingEdit.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileEditGreetingEdit.Cursor")));
			this.mnuFileEditGreetingEdit.DaysForInfrequency = ((int)(resources.GetObject("mnuFileEditGreetingEdit.DaysForInfrequency")));
			this.mnuFileEditGreetingEdit.Description = resources.GetString("mnuFileEditGreetingEdit.Description");
			this.mnuFileEditGreetingEdit.DisabledImageIndex = ((int)(resources.GetObject("mnuFileEditGreetingEdit.DisabledImageIndex")));
			this.mnuFileEditGreetingEdit.HotImageIndex = ((int)(resources.GetObject("mnuFileEditGreetingEdit.HotImageIndex")));
			this.mnuFileEditGreetingEdit.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileEditGreetingEdit.Icon")));
			this.mnuFileEditGreetingEdit.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileEditGreetingEdit.Image")));
			this.mnuFileEditGreetingEdit.ImageIndex = ((int)(resources.GetObject("mnuFileEditGreetingEdit.ImageIndex")));
			this.mnuFileEditGreetingEdit.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileEditGreetingEdit.ImageReplaceableColor")));
			this.mnuFileEditGreetingEdit.Key = "mnuFileEditGreetingEdit";
			this.mnuFileEditGreetingEdit.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileEditGreetingEdit.LargeDisabledImageIndex")));
			this.mnuFileEditGreetingEdit.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileEditGreetingEdit.LargeHotImageIndex")));
			this.mnuFileEditGreetingEdit.LargeImageIndex = ((int)(resources.GetObject("mnuFileEditGreetingEdit.LargeImageIndex")));
			this.mnuFileEditGreetingEdit.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileEditGreetingEdit.LargeSelectedImageIndex")));
			this.mnuFileEditGreetingEdit.MergeOrder = ((int)(resources.GetObject("mnuFileEditGreetingEdit.MergeOrder")));
			this.mnuFileEditGreetingEdit.Name = "mnuFileEditGreetingEdit";
			this.mnuFileEditGreetingEdit.SelectedImageIndex = ((int)(resources.GetObject("mnuFileEditGreetingEdit.SelectedImageIndex")));
			this.mnuFileEditGreetingEdit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileEditGreetingEdit.Shortcut")));
			this.mnuFileEditGreetingEdit.Text = resources.GetString("mnuFileEditGreetingEdit.Text");
			this.mnuFileEditGreetingEdit.ToolTipText = resources.GetString("mnuFileEditGreetingEdit.ToolTipText");
			// 
			// mnuFileEditGreetingDelete
			// 
			this.mnuFileEditGreetingDelete.CategoryName = resources.GetString("mnuFileEditGreetingDelete.CategoryName");
			this.mnuFileEditGreetingDelete.ControlValue = ((object)(resources.GetObject("mnuFileEditGreetingDelete.ControlValue")));
			this.mnuFileEditGreetingDelete.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileEditGreetingDelete.Cursor")));
			this.mnuFileEditGreetingDelete.DaysForInfrequency = ((int)(resources.GetObject("mnuFileEditGreetingDelete.DaysForInfrequency")));
			this.mnuFileEditGreetingDelete.Description = resources.GetString("mnuFileEditGreetingDelete.Description");
			this.mnuFileEditGreetingDelete.DisabledImageIndex = ((int)(resources.GetObject("mnuFileEditGreetingDelete.DisabledImageIndex")));
			this.mnuFileEditGreetingDelete.HotImageIndex = ((int)(resources.GetObject("mnuFileEditGreetingDelete.HotImageIndex")));
			this.mnuFileEditGreetingDelete.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileEditGreetingDelete.Icon")));
			this.mnuFileEditGreetingDelete.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileEditGreetingDelete.Image")));
			this.mnuFileEditGreetingDelete.ImageIndex = ((int)(resources.GetObject("mnuFileEditGreetingDelete.ImageIndex")));
			this.mnuFileEditGreetingDelete.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileEditGreetingDelete.ImageReplaceableColor")));
			this.mnuFileEditGreetingDelete.Key = "mnuFileEditGreetingDelete";
			this.mnuFileEditGreetingDelete.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileEditGreetingDelete.LargeDisabledImageIndex")));
			this.mnuFileEditGreetingDelete.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileEditGreetingDelete.LargeHotImageIndex")));
			this.mnuFileEditGreetingDelete.LargeImageIndex = ((int)(resources.GetObject("mnuFileEditGreetingDelete.LargeImageIndex")));
			this.mnuFileEditGreetingDelete.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileEditGreetingDelete.LargeSelectedImageIndex")));
			this.mnuFileEditGreetingDelete.MergeOrder = ((int)(resources.GetObject("mnuFileEditGreetingDelete.MergeOrder")));
			this.mnuFileEditGreetingDelete.Name = "mnuFileEditGreetingDelete";
			this.mnuFileEditGreetingDelete.SelectedImageIndex = ((int)(resources.GetObject("mnuFileEditGreetingDelete.SelectedImageIndex")));
			this.mnuFileEditGreetingDelete.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileEditGreetingDelete.Shortcut")));
			this.mnuFileEditGreetingDelete.Text = resources.GetString("mnuFileEditGreetingDelete.Text");
			this.mnuFileEditGreetingDelete.ToolTipText = resources.GetString("mnuFileEditGreetingDelete.ToolTipText");
			// 
			// mnuFileEditSignatureEdit
			// 
			this.mnuFileEditSignatureEdit.CategoryName = resources.GetString("mnuFileEditSignatureEdit.CategoryName");
			this.mnuFileEditSignatureEdit.ControlValue = ((object)(resources.GetObject("mnuFileEditSignatureEdit.ControlValue")));
			this.mnuFileEditSignatureEdit.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileEditSignatureEdit.Cursor")));
			this.mnuFileEditSignatureEdit.DaysForInfrequency = ((int)(resources.GetObject("mnuFileEditSignatureEdit.DaysForInfrequency")));
			this.mnuFileEditSignatureEdit.Description = resources.GetString("mnuFileEditSignatureEdit.Description");
			this.mnuFileEditSignatureEdit.DisabledImageIndex = ((int)(resources.GetObject("mnuFileEditSignatureEdit.DisabledImageIndex")));
			this.mnuFileEditSignatureEdit.HotImageIndex = ((int)(resources.GetObject("mnuFileEditSignatureEdit.HotImageIndex")));
			this.mnuFileEditSignatureEdit.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileEditSignatureEdit.Icon")));
			this.mnuFileEditSignatureEdit.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileEditSignatureEdit.Image")));
			this.mnuFileEditSignatureEdit.ImageIndex = ((int)(resources.GetObject("mnuFileEditSignatureEdit.ImageIndex")));
			this.mnuFileEditSignatureEdit.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileEditSignatureEdit.ImageReplaceableColor")));
			this.mnuFileEditSignatureEdit.Key = "mnuFileEditSignatureEdit";
			this.mnuFileEditSignatureEdit.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileEditSignatureEdit.LargeDisabledImageIndex")));
			this.mnuFileEditSignatureEdit.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileEditSignatureEdit.LargeHotImageIndex")));
			this.mnuFileEditSignatureEdit.LargeImageIndex = ((int)(resources.GetObject("mnuFileEditSignatureEdit.LargeImageIndex")));
			this.mnuFileEditSignatureEdit.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileEditSignatureEdit.LargeSelectedImageIndex")));
			this.mnuFileEditSignatureEdit.MergeOrder = ((int)(resources.GetObject("mnuFileEditSignatureEdit.MergeOrder")));
			this.mnuFileEditSignatureEdit.Name = "mnuFileEditSignatureEdit";
			this.mnuFileEditSignatureEdit.SelectedImageIndex = ((int)(resources.GetObject("mnuFileEditSignatureEdit.SelectedImageIndex")));
			this.mnuFileEditSignatureEdit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileEditSignatureEdit.Shortcut")));
			this.mnuFileEditSignatureEdit.Text = resources.GetString("mnuFileEditSignatureEdit.Text");
			this.mnuFileEditSignatureEdit.ToolTipText = resources.GetString("mnuFileEditSignatureEdit.ToolTipText");
			// 
			// mnuFileEditSignatureDelete
			// 
			this.mnuFileEditSignatureDelete.CategoryName = resources.GetString("mnuFileEditSignatureDelete.CategoryName");
			this.mnuFileEditSignatureDelete.ControlValue = ((object)(resources.GetObject("mnuFileEditSignatureDelete.ControlValue")));
			this.mnuFileEditSignatureDelete.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuFileEditSignatureDelete.Cursor")));
			this.mnuFileEditSignatureDelete.DaysForInfrequency = ((int)(resources.GetObject("mnuFileEditSignatureDelete.DaysForInfrequency")));
			this.mnuFileEditSignatureDelete.Description = resources.GetString("mnuFileEditSignatureDelete.Description");
			this.mnuFileEditSignatureDelete.DisabledImageIndex = ((int)(resources.GetObject("mnuFileEditSignatureDelete.DisabledImageIndex")));
			this.mnuFileEditSignatureDelete.HotImageIndex = ((int)(resources.GetObject("mnuFileEditSignatureDelete.HotImageIndex")));
			this.mnuFileEditSignatureDelete.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuFileEditSignatureDelete.Icon")));
			this.mnuFileEditSignatureDelete.Image = ((System.Drawing.Image)(resources.GetObject("mnuFileEditSignatureDelete.Image")));
			this.mnuFileEditSignatureDelete.ImageIndex = ((int)(resources.GetObject("mnuFileEditSignatureDelete.ImageIndex")));
			this.mnuFileEditSignatureDelete.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuFileEditSignatureDelete.ImageReplaceableColor")));
			this.mnuFileEditSignatureDelete.Key = "mnuFileEditSignatureDelete";
			this.mnuFileEditSignatureDelete.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuFileEditSignatureDelete.LargeDisabledImageIndex")));
			this.mnuFileEditSignatureDelete.LargeHotImageIndex = ((int)(resources.GetObject("mnuFileEditSignatureDelete.LargeHotImageIndex")));
			this.mnuFileEditSignatureDelete.LargeImageIndex = ((int)(resources.GetObject("mnuFileEditSignatureDelete.LargeImageIndex")));
			this.mnuFileEditSignatureDelete.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuFileEditSignatureDelete.LargeSelectedImageIndex")));
			this.mnuFileEditSignatureDelete.MergeOrder = ((int)(resources.GetObject("mnuFileEditSignatureDelete.MergeOrder")));
			this.mnuFileEditSignatureDelete.Name = "mnuFileEditSignatureDelete";
			this.mnuFileEditSignatureDelete.SelectedImageIndex = ((int)(resources.GetObject("mnuFileEditSignatureDelete.SelectedImageIndex")));
			this.mnuFileEditSignatureDelete.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuFileEditSignatureDelete.Shortcut")));
			this.mnuFileEditSignatureDelete.Text = resources.GetString("mnuFileEditSignatureDelete.Text");
			this.mnuFileEditSignatureDelete.ToolTipText = resources.GetString("mnuFileEditSignatureDelete.ToolTipText");
			// 
			// mnuViewLogs
			// 
			this.mnuViewLogs.CategoryName = resources.GetString("mnuViewLogs.CategoryName");
			this.mnuViewLogs.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuViewLogsSMS1,
            this.Separator15,
            this.mnuViewLogsImpExp1});
			this.mnuViewLogs.ControlValue = ((object)(resources.GetObject("mnuViewLogs.ControlValue")));
			this.mnuViewLogs.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuViewLogs.Cursor")));
			this.mnuViewLogs.DaysForInfrequency = ((int)(resources.GetObject("mnuViewLogs.DaysForInfrequency")));
			this.mnuViewLogs.Description = resources.GetString("mnuViewLogs.Description");
			this.mnuViewLogs.DisabledImageIndex = ((int)(resources.GetObject("mnuViewLogs.DisabledImageIndex")));
			this.mnuViewLogs.HotImageIndex = ((int)(resources.GetObject("mnuViewLogs.HotImageIndex")));
			this.mnuViewLogs.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuViewLogs.Icon")));
			this.mnuViewLogs.Image = ((System.Drawing.Image)(resources.GetObject("mnuViewLogs.Image")));
			this.mnuViewLogs.ImageIndex = ((int)(resources.GetObject("mnuViewLogs.ImageIndex")));
			this.mnuViewLogs.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuViewLogs.ImageReplaceableColor")));
			this.mnuViewLogs.Key = "mnuViewLogs";
			this.mnuViewLogs.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuViewLogs.LargeDisabledImageIndex")));
			this.mnuViewLogs.LargeHotImageIndex = ((int)(resources.GetObject("mnuViewLogs.LargeHotImageIndex")));
			this.mnuViewLogs.LargeImageIndex = ((int)(resources.GetObject("mnuViewLogs.LargeImageIndex")));
			this.mnuViewLogs.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuViewLogs.LargeSelectedImageIndex")));
			this.mnuViewLogs.MergeOrder = ((int)(resources.GetObject("mnuViewLogs.MergeOrder")));
			this.mnuViewLogs.Name = "mnuViewLogs";
			this.mnuViewLogs.SelectedImageIndex = ((int)(resources.GetObject("mnuViewLogs.SelectedImageIndex")));
			this.mnuViewLogs.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuViewLogs.Shortcut")));
			this.mnuViewLogs.Text = resources.GetString("mnuViewLogs.Text");
			this.mnuViewLogs.ToolTipText = resources.GetString("mnuViewLogs.ToolTipText");
			// 
			// mnuViewLogsSMS
			// 
			this.mnuViewLogsSMS1.CategoryName = resources.GetString("mnuViewLogsSMS1.CategoryName");
			this.mnuViewLogsSMS1.ControlValue = ((object)(resources.GetObject("mnuViewLogsSMS1.ControlValue")));
			this.mnuViewLogsSMS1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuViewLogsSMS1.Cursor")));
			this.mnuViewLogsSMS1.DaysForInfrequency = ((int)(resources.GetObject("mnuViewLogsSMS1.DaysForInfrequency")));
		}
	}
}
