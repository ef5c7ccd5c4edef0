/*
 * Sets resource-loaded properties on menu commands and fills four command menus attached to the
 * shared uiCommandManager.
 */
using Microsoft.Win32;
using System.Web;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace DeviceManager.UI
{
	public partial class DmMainFrame : System.Windows.Forms.Form
	{
	/// <summary>
	/// Numbered instances keep their base Key, so LvAddContact1 and LvAddContact2 both use
	/// LvAddContact.
	/// </summary>
	private void InitializeComponentPart11()
	{
    System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DmMainFrame));
		
	this.mnuQuickSend.ToolTipText = ((string)(resources.GetString("mnuQuickSend.ToolTipText")));
	this.Help.CategoryName = ((string)(resources.GetString("Help.CategoryName")));
	this.Help.ControlValue = ((object)(resources.GetObject("Help.ControlValue")));
	this.Help.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("Help.Cursor")));
	this.Help.DaysForInfrequency = ((int)(resources.GetObject("Help.DaysForInfrequency")));
	this.Help.Description = ((string)(resources.GetString("Help.Description")));
	this.Help.DisabledImageIndex = ((int)(resources.GetObject("Help.DisabledImageIndex")));
	this.Help.HotImageIndex = ((int)(resources.GetObject("Help.HotImageIndex")));
	this.Help.Icon = ((System.Drawing.Icon)(resources.GetObject("Help.Icon")));
	this.Help.Image = ((System.Drawing.Image)(resources.GetObject("Help.Image")));
	this.Help.ImageIndex = ((int)(resources.GetObject("Help.ImageIndex")));
	this.Help.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("Help.ImageReplaceableColor")));
	this.Help.Key = "Help";
	this.Help.LargeDisabledImageIndex = ((int)(resources.GetObject("Help.LargeDisabledImageIndex")));
	this.Help.LargeHotImageIndex = ((int)(resources.GetObject("Help.LargeHotImageIndex")));
	this.Help.LargeImageIndex = ((int)(resources.GetObject("Help.LargeImageIndex")));
	this.Help.LargeSelectedImageIndex = ((int)(resources.GetObject("Help.LargeSelectedImageIndex")));
	this.Help.MergeOrder = ((int)(resources.GetObject("Help.MergeOrder")));
	this.Help.Name = "Help";
	this.Help.SelectedImageIndex = ((int)(resources.GetObject("Help.SelectedImageIndex")));
	this.Help.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("Help.Shortcut")));
	this.Help.Text = ((string)(resources.GetString("Help.Text")));
	this.Help.ToolTipText = ((string)(resources.GetString("Help.ToolTipText")));
	this.mnuCompactandRepairDatabase.CategoryName = ((string)(resources.GetString("mnuCompactandRepairDatabase.CategoryName")));
	this.mnuCompactandRepairDatabase.ControlValue = ((object)(resources.GetObject("mnuCompactandRepairDatabase.ControlValue")));
	this.mnuCompactandRepairDatabase.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuCompactandRepairDatabase.Cursor")));
	this.mnuCompactandRepairDatabase.DaysForInfrequency = ((int)(resources.GetObject("mnuCompactandRepairDatabase.DaysForInfrequency")));
	this.mnuCompactandRepairDatabase.Description = ((string)(resources.GetString("mnuCompactandRepairDatabase.Description")));
	this.mnuCompactandRepairDatabase.DisabledImageIndex = ((int)(resources.GetObject("mnuCompactandRepairDatabase.DisabledImageIndex")));
	this.mnuCompactandRepairDatabase.HotImageIndex = ((int)(resources.GetObject("mnuCompactandRepairDatabase.HotImageIndex")));
	this.mnuCompactandRepairDatabase.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuCompactandRepairDatabase.Icon")));
	this.mnuCompactandRepairDatabase.Image = ((System.Drawing.Image)(resources.GetObject("mnuCompactandRepairDatabase.Image")));
	this.mnuCompactandRepairDatabase.ImageIndex = ((int)(resources.GetObject("mnuCompactandRepairDatabase.ImageIndex")));
	this.mnuCompactandRepairDatabase.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuCompactandRepairDatabase.ImageReplaceableColor")));
	this.mnuCompactandRepairDatabase.Key = "mnuCompactandRepairDatabase";
	this.mnuCompactandRepairDatabase.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuCompactandRepairDatabase.LargeDisabledImageIndex")));
	this.mnuCompactandRepairDatabase.LargeHotImageIndex = ((int)(resources.GetObject("mnuCompactandRepairDatabase.LargeHotImageIndex")));
	this.mnuCompactandRepairDatabase.LargeImageIndex = ((int)(resources.GetObject("mnuCompactandRepairDatabase.LargeImageIndex")));
	this.mnuCompactandRepairDatabase.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuCompactandRepairDatabase.LargeSelectedImageIndex")));
	this.mnuCompactandRepairDatabase.MergeOrder = ((int)(resources.GetObject("mnuCompactandRepairDatabase.MergeOrder")));
	this.mnuCompactandRepairDatabase.Name = "mnuCompactandRepairDatabase";
	this.mnuCompactandRepairDatabase.SelectedImageIndex = ((int)(resources.GetObject("mnuCompactandRepairDatabase.SelectedImageIndex")));
	this.mnuCompactandRepairDatabase.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuCompactandRepairDatabase.Shortcut")));
	this.mnuCompactandRepairDatabase.Text = ((string)(resources.GetString("mnuCompactandRepairDatabase.Text")));
	this.mnuCompactandRepairDatabase.ToolTipText = ((string)(resources.GetString("mnuCompactandRepairDatabase.ToolTipText")));


	
	//
	// tvSelGroupMenu - DmMainFrame
	//
	this.tvSelGroupMenu.CommandManager = this.uiCommandManager;
	this.tvSelGroupMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {	this.mnuEditRenameGroup3,
this.mnuEditDeleteGroup3,
this.DirectAll1,
this.Separator16,
this.AddSubGroup1,
this.mnuEditAddRootGroup4,
this.LvAddContact1});
	this.tvSelGroupMenu.ImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("tvSelGroupMenu.ImageList")));
	this.tvSelGroupMenu.Key = "tvSelGroupMenu";
	this.tvSelGroupMenu.LargeImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("tvSelGroupMenu.LargeImageList")));
	this.tvSelGroupMenu.LargeImageSize = ((System.Drawing.Size)(resources.GetObject("tvSelGroupMenu.LargeImageSize")));
	this.tvSelGroupMenu.SmallImageSize = ((System.Drawing.Size)(resources.GetObject("tvSelGroupMenu.SmallImageSize")));
	this.tvSelGroupMenu.UseThemes = ((Janus.Windows.UI.InheritableBoolean)(1));
	this.tvSelGroupMenu.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
	
	//
	// mnuEditRenameGroup3
	//
	this.mnuEditRenameGroup3.CategoryName = ((string)(resources.GetString("mnuEditRenameGroup3.CategoryName")));
	this.mnuEditRenameGroup3.ControlValue = ((object)(resources.GetObject("mnuEditRenameGroup3.ControlValue")));
	this.mnuEditRenameGroup3.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuEditRenameGroup3.Cursor")));
	this.mnuEditRenameGroup3.DaysForInfrequency = ((int)(resources.GetObject("mnuEditRenameGroup3.DaysForInfrequency")));
	this.mnuEditRenameGroup3.Description = ((string)(resources.GetString("mnuEditRenameGroup3.Description")));
	this.mnuEditRenameGroup3.DisabledImageIndex = ((int)(resources.GetObject("mnuEditRenameGroup3.DisabledImageIndex")));
	this.mnuEditRenameGroup3.HotImageIndex = ((int)(resources.GetObject("mnuEditRenameGroup3.HotImageIndex")));
	this.mnuEditRenameGroup3.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuEditRenameGroup3.Icon")));
	this.mnuEditRenameGroup3.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditRenameGroup3.Image")));
	this.mnuEditRenameGroup3.ImageIndex = ((int)(resources.GetObject("mnuEditRenameGroup3.ImageIndex")));
	this.mnuEditRenameGroup3.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuEditRenameGroup3.ImageReplaceableColor")));
	this.mnuEditRenameGroup3.Key = "mnuEditRenameGroup";
	this.mnuEditRenameGroup3.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuEditRenameGroup3.LargeDisabledImageIndex")));
	this.mnuEditRenameGroup3.LargeHotImageIndex = ((int)(resources.GetObject("mnuEditRenameGroup3.LargeHotImageIndex")));
	this.mnuEditRenameGroup3.LargeImageIndex = ((int)(resources.GetObject("mnuEditRenameGroup3.LargeImageIndex")));
	this.mnuEditRenameGroup3.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuEditRenameGroup3.LargeSelectedImageIndex")));
	this.mnuEditRenameGroup3.MergeOrder = ((int)(resources.GetObject("mnuEditRenameGroup3.MergeOrder")));
	this.mnuEditRenameGroup3.Name = "mnuEditRenameGroup3";
	this.mnuEditRenameGroup3.SelectedImageIndex = ((int)(resources.GetObject("mnuEditRenameGroup3.SelectedImageIndex")));
	this.mnuEditRenameGroup3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEditRenameGroup3.Shortcut")));
	this.mnuEditRenameGroup3.Text = ((string)(resources.GetString("mnuEditRenameGroup3.Text")));
	this.mnuEditRenameGroup3.ToolTipText = ((string)(resources.GetString("mnuEditRenameGroup3.ToolTipText")));


	
	//
	// mnuEditDeleteGroup3
	//
	this.mnuEditDeleteGroup3.AllowFloatingChildren = ((Janus.Windows.UI.InheritableBoolean)(2));
	this.mnuEditDeleteGroup3.CategoryName = ((string)(resources.GetString("mnuEditDeleteGroup3.CategoryName")));
	this.mnuEditDeleteGroup3.Checked = ((Janus.Windows.UI.InheritableBoolean)(2));
	this.mnuEditDeleteGroup3.ControlValue = ((object)(resources.GetObject("mnuEditDeleteGroup3.ControlValue")));
	this.mnuEditDeleteGroup3.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuEditDeleteGroup3.Cursor")));
	this.mnuEditDeleteGroup3.DaysForInfrequency = ((int)(resources.GetObject("mnuEditDeleteGroup3.DaysForInfrequency")));
	this.mnuEditDeleteGroup3.DefaultItem = ((Janus.Windows.UI.InheritableBoolean)(2));
	this.mnuEditDeleteGroup3.Description = ((string)(resources.GetString("mnuEditDeleteGroup3.Description")));
	this.mnuEditDeleteGroup3.DisabledImageIndex = ((int)(resources.GetObject("mnuEditDeleteGroup3.DisabledImageIndex")));
	this.mnuEditDeleteGroup3.Enabled = ((Janus.Windows.UI.InheritableBoolean)(1));
	this.mnuEditDeleteGroup3.HotImageIndex = ((int)(resources.GetObject("mnuEditDeleteGroup3.HotImageIndex")));
	this.mnuEditDeleteGroup3.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuEditDeleteGroup3.Icon")));
	this.mnuEditDeleteGroup3.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditDeleteGroup3.Image")));
	this.mnuEditDeleteGroup3.ImageIndex = ((int)(resources.GetObject("mnuEditDeleteGroup3.ImageIndex")));
	this.mnuEditDeleteGroup3.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuEditDeleteGroup3.ImageReplaceableColor")));
	this.mnuEditDeleteGroup3.Key = "mnuEditDeleteGroup";
	this.mnuEditDeleteGroup3.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuEditDeleteGroup3.LargeDisabledImageIndex")));
	this.mnuEditDeleteGroup3.LargeHotImageIndex = ((int)(resources.GetObject("mnuEditDeleteGroup3.LargeHotImageIndex")));
	this.mnuEditDeleteGroup3.LargeImageIndex = ((int)(resources.GetObject("mnuEditDeleteGroup3.LargeImageIndex")));
	this.mnuEditDeleteGroup3.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuEditDeleteGroup3.LargeSelectedImageIndex")));
	this.mnuEditDeleteGroup3.MdiList = ((Janus.Windows.UI.InheritableBoolean)(2));
	this.mnuEditDeleteGroup3.MergeOrder = ((int)(resources.GetObject("mnuEditDeleteGroup3.MergeOrder")));
	this.mnuEditDeleteGroup3.MergeType = Janus.Windows.UI.CommandBars.CommandMergeType.MergeItems;
	this.mnuEditDeleteGroup3.Name = "mnuEditDeleteGroup3";
	this.mnuEditDeleteGroup3.SelectedImageIndex = ((int)(resources.GetObject("mnuEditDeleteGroup3.SelectedImageIndex")));
	this.mnuEditDeleteGroup3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEditDeleteGroup3.Shortcut")));
	this.mnuEditDeleteGroup3.Text = ((string)(resources.GetString("mnuEditDeleteGroup3.Text")));
	this.mnuEditDeleteGroup3.ToolTipText = ((string)(resources.GetString("mnuEditDeleteGroup3.ToolTipText")));
	this.mnuEditDeleteGroup3.Visible = ((Janus.Windows.UI.InheritableBoolean)(1));


	
	//
	// DirectAll1
	//
	this.DirectAll1.CategoryName = ((string)(resources.GetString("DirectAll1.CategoryName")));
	this.DirectAll1.ControlValue = ((object)(resources.GetObject("DirectAll1.ControlValue")));
	this.DirectAll1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("DirectAll1.Cursor")));
	this.DirectAll1.DaysForInfrequency = ((int)(resources.GetObject("DirectAll1.DaysForInfrequency")));
	this.DirectAll1.Description = ((string)(resources.GetString("DirectAll1.Description")));
	this.DirectAll1.DisabledImageIndex = ((int)(resources.GetObject("DirectAll1.DisabledImageIndex")));
	this.DirectAll1.HotImageIndex = ((int)(resources.GetObject("DirectAll1.HotImageIndex")));
	this.DirectAll1.Icon = ((System.Drawing.Icon)(resources.GetObject("DirectAll1.Icon")));
	this.DirectAll1.Image = ((System.Drawing.Image)(resources.GetObject("DirectAll1.Image")));
	this.DirectAll1.ImageIndex = ((int)(resources.GetObject("DirectAll1.ImageIndex")));
	this.DirectAll1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("DirectAll1.ImageReplaceableColor")));
	this.DirectAll1.Key = "DirectAll";
	this.DirectAll1.LargeDisabledImageIndex = ((int)(resources.GetObject("DirectAll1.LargeDisabledImageIndex")));
	this.DirectAll1.LargeHotImageIndex = ((int)(resources.GetObject("DirectAll1.LargeHotImageIndex")));
	this.DirectAll1.LargeImageIndex = ((int)(resources.GetObject("DirectAll1.LargeImageIndex")));
	this.DirectAll1.LargeSelectedImageIndex = ((int)(resources.GetObject("DirectAll1.LargeSelectedImageIndex")));
	this.DirectAll1.MergeOrder = ((int)(resources.GetObject("DirectAll1.MergeOrder")));
	this.DirectAll1.Name = "DirectAll1";
	this.DirectAll1.SelectedImageIndex = ((int)(resources.GetObject("DirectAll1.SelectedImageIndex")));
	this.DirectAll1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("DirectAll1.Shortcut")));
	this.DirectAll1.Text = ((string)(resources.GetString("DirectAll1.Text")));
	this.DirectAll1.ToolTipText = ((string)(resources.GetString("DirectAll1.ToolTipText")));


	
	//
	// Separator16
	//
	this.Separator16.CategoryName = ((string)(resources.GetString("Separator16.CategoryName")));
	this.Separator16.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
	this.Separator16.ControlValue = ((object)(resources.GetObject("Separator16.ControlValue")));
	this.Separator16.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("Separator16.Cursor")));
	this.Separator16.DaysForInfrequency = ((int)(resources.GetObject("Separator16.DaysForInfrequency")));
	this.Separator16.Description = ((string)(resources.GetString("Separator16.Description")));
	this.Separator16.DisabledImageIndex = ((int)(resources.GetObject("Separator16.DisabledImageIndex")));
	this.Separator16.HotImageIndex = ((int)(resources.GetObject("Separator16.HotImageIndex")));
	this.Separator16.Icon = ((System.Drawing.Icon)(resources.GetObject("Separator16.Icon")));
	this.Separator16.Image = ((System.Drawing.Image)(resources.GetObject("Separator16.Image")));
	this.Separator16.ImageIndex = ((int)(resources.GetObject("Separator16.ImageIndex")));
	this.Separator16.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("Separator16.ImageReplaceableColor")));
	this.Separator16.Key = "Separator";
	this.Separator16.LargeDisabledImageIndex = ((int)(resources.GetObject("Separator16.LargeDisabledImageIndex")));
	this.Separator16.LargeHotImageIndex = ((int)(resources.GetObject("Separator16.LargeHotImageIndex")));
	this.Separator16.LargeImageIndex = ((int)(resources.GetObject("Separator16.LargeImageIndex")));
	this.Separator16.LargeSelectedImageIndex = ((int)(resources.GetObject("Separator16.LargeSelectedImageIndex")));
	this.Separator16.MergeOrder = ((int)(resources.GetObject("Separator16.MergeOrder")));
	this.Separator16.Name = "Separator16";
	this.Separator16.SelectedImageIndex = ((int)(resources.GetObject("Separator16.SelectedImageIndex")));
	this.Separator16.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("Separator16.Shortcut")));
	this.Separator16.Text = ((string)(resources.GetString("Separator16.Text")));
	this.Separator16.ToolTipText = ((string)(resources.GetString("Separator16.ToolTipText")));


	
	//
	// AddSubGroup1
	//
	this.AddSubGroup1.CategoryName = ((string)(resources.GetString("AddSubGroup1.CategoryName")));
	this.AddSubGroup1.ControlValue = ((object)(resources.GetObject("AddSubGroup1.ControlValue")));
	this.AddSubGroup1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("AddSubGroup1.Cursor")));
	this.AddSubGroup1.DaysForInfrequency = ((int)(resources.GetObject("AddSubGroup1.DaysForInfrequency")));
	this.AddSubGroup1.Description = ((string)(resources.GetString("AddSubGroup1.Description")));
	this.AddSubGroup1.DisabledImageIndex = ((int)(resources.GetObject("AddSubGroup1.DisabledImageIndex")));
	this.AddSubGroup1.HotImageIndex = ((int)(resources.GetObject("AddSubGroup1.HotImageIndex")));
	this.AddSubGroup1.Icon = ((System.Drawing.Icon)(resources.GetObject("AddSubGroup1.Icon")));
	this.AddSubGroup1.Image = ((System.Drawing.Image)(resources.GetObject("AddSubGroup1.Image")));
	this.AddSubGroup1.ImageIndex = ((int)(resources.GetObject("AddSubGroup1.ImageIndex")));
	this.AddSubGroup1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("AddSubGroup1.ImageReplaceableColor")));
	this.AddSubGroup1.Key = "AddSubGroup";
	this.AddSubGroup1.LargeDisabledImageIndex = ((int)(resources.GetObject("AddSubGroup1.LargeDisabledImageIndex")));
	this.AddSubGroup1.LargeHotImageIndex = ((int)(resources.GetObject("AddSubGroup1.LargeHotImageIndex")));
	this.AddSubGroup1.LargeImageIndex = ((int)(resources.GetObject("AddSubGroup1.LargeImageIndex")));
	this.AddSubGroup1.LargeSelectedImageIndex = ((int)(resources.GetObject("AddSubGroup1.LargeSelectedImageIndex")));
	this.AddSubGroup1.MergeOrder = ((int)(resources.GetObject("AddSubGroup1.MergeOrder")));
	this.AddSubGroup1.Name = "AddSubGroup1";
	this.AddSubGroup1.SelectedImageIndex = ((int)(resources.GetObject("AddSubGroup1.SelectedImageIndex")));
	this.AddSubGroup1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("AddSubGroup1.Shortcut")));
	this.AddSubGroup1.Text = ((string)(resources.GetString("AddSubGroup1.Text")));
	this.AddSubGroup1.ToolTipText = ((string)(resources.GetString("AddSubGroup1.ToolTipText")));


	
	//
	// mnuEditAddRootGroup4
	//
	this.mnuEditAddRootGroup4.CategoryName = ((string)(resources.GetString("mnuEditAddRootGroup4.CategoryName")));
	this.mnuEditAddRootGroup4.ControlValue = ((object)(resources.GetObject("mnuEditAddRootGroup4.ControlValue")));
	this.mnuEditAddRootGroup4.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuEditAddRootGroup4.Cursor")));
	this.mnuEditAddRootGroup4.DaysForInfrequency = ((int)(resources.GetObject("mnuEditAddRootGroup4.DaysForInfrequency")));
	this.mnuEditAddRootGroup4.Description = ((string)(resources.GetString("mnuEditAddRootGroup4.Description")));
	this.mnuEditAddRootGroup4.DisabledImageIndex = ((int)(resources.GetObject("mnuEditAddRootGroup4.DisabledImageIndex")));
	this.mnuEditAddRootGroup4.HotImageIndex = ((int)(resources.GetObject("mnuEditAddRootGroup4.HotImageIndex")));
	this.mnuEditAddRootGroup4.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuEditAddRootGroup4.Icon")));
	this.mnuEditAddRootGroup4.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditAddRootGroup4.Image")));
	this.mnuEditAddRootGroup4.ImageIndex = ((int)(resources.GetObject("mnuEditAddRootGroup4.ImageIndex")));
	this.mnuEditAddRootGroup4.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuEditAddRootGroup4.ImageReplaceableColor")));
	this.mnuEditAddRootGroup4.Key = "mnuEditAddRootGroup";
	this.mnuEditAddRootGroup4.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuEditAddRootGroup4.LargeDisabledImageIndex")));
	this.mnuEditAddRootGroup4.LargeHotImageIndex = ((int)(resources.GetObject("mnuEditAddRootGroup4.LargeHotImageIndex")));
	this.mnuEditAddRootGroup4.LargeImageIndex = ((int)(resources.GetObject("mnuEditAddRootGroup4.LargeImageIndex")));
	this.mnuEditAddRootGroup4.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuEditAddRootGroup4.LargeSelectedImageIndex")));
	this.mnuEditAddRootGroup4.MergeOrder = ((int)(resources.GetObject("mnuEditAddRootGroup4.MergeOrder")));
	this.mnuEditAddRootGroup4.Name = "mnuEditAddRootGroup4";
	this.mnuEditAddRootGroup4.SelectedImageIndex = ((int)(resources.GetObject("mnuEditAddRootGroup4.SelectedImageIndex")));
	this.mnuEditAddRootGroup4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuEditAddRootGroup4.Shortcut")));
	this.mnuEditAddRootGroup4.Text = ((string)(resources.GetString("mnuEditAddRootGroup4.Text")));
	this.mnuEditAddRootGroup4.ToolTipText = ((string)(resources.GetString("mnuEditAddRootGroup4.ToolTipText")));
	this.mnuEditAddRootGroup4.Visible = ((Janus.Windows.UI.InheritableBoolean)(2));


	
	//
	// LvAddContact1
	//
	this.LvAddContact1.CategoryName = ((string)(resources.GetString("LvAddContact1.CategoryName")));
	this.LvAddContact1.ControlValue = ((object)(resources.GetObject("LvAddContact1.ControlValue")));
	this.LvAddContact1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("LvAddContact1.Cursor")));
	this.LvAddContact1.DaysForInfrequency = ((int)(resources.GetObject("LvAddContact1.DaysForInfrequency")));
	this.LvAddContact1.Description = ((string)(resources.GetString("LvAddContact1.Description")));
	this.LvAddContact1.DisabledImageIndex = ((int)(resources.GetObject("LvAddContact1.DisabledImageIndex")));
	this.LvAddContact1.HotImageIndex = ((int)(resources.GetObject("LvAddContact1.HotImageIndex")));
	this.LvAddContact1.Icon = ((System.Drawing.Icon)(resources.GetObject("LvAddContact1.Icon")));
	this.LvAddContact1.Image = ((System.Drawing.Image)(resources.GetObject("LvAddContact1.Image")));
	this.LvAddContact1.ImageIndex = ((int)(resources.GetObject("LvAddContact1.ImageIndex")));
	this.LvAddContact1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("LvAddContact1.ImageReplaceableColor")));
	this.LvAddContact1.Key = "LvAddContact";
	this.LvAddContact1.LargeDisabledImageIndex = ((int)(resources.GetObject("LvAddContact1.LargeDisabledImageIndex")));
	this.LvAddContact1.LargeHotImageIndex = ((int)(resources.GetObject("LvAddContact1.LargeHotImageIndex")));
	this.LvAddContact1.LargeImageIndex = ((int)(resources.GetObject("LvAddContact1.LargeImageIndex")));
	this.LvAddContact1.LargeSelectedImageIndex = ((int)(resources.GetObject("LvAddContact1.LargeSelectedImageIndex")));
	this.LvAddContact1.MergeOrder = ((int)(resources.GetObject("LvAddContact1.MergeOrder")));
	this.LvAddContact1.Name = "LvAddContact1";
	this.LvAddContact1.SelectedImageIndex = ((int)(resources.GetObject("LvAddContact1.SelectedImageIndex")));
	this.LvAddContact1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("LvAddContact1.Shortcut")));
	this.LvAddContact1.Text = ((string)(resources.GetString("LvAddContact1.Text")));
	this.LvAddContact1.ToolTipText = ((string)(resources.GetString("LvAddContact1.ToolTipText")));


	
	//
	// lvMnu - DmMainFrame
	//
	this.lvMnu.CommandManager = this.uiCommandManager;
	this.lvMnu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {	this.mnuSendMessage1,
this.mnuPlaceCall1,
this.Separator6,
this.LvAddContact2,
this.LvEditContact1,
this.LvDeleteContact1,
this.Separator19,
this.mnuCopy1,
this.mnuPaste1,
this.mnuSelectAll1,
this.Separator17,
this.contextMoveTo1});
	this.lvMnu.ImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("lvMnu.ImageList")));
	this.lvMnu.Key = "lvMnu";
	this.lvMnu.LargeImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("lvMnu.LargeImageList")));
	this.lvMnu.LargeImageSize = ((System.Drawing.Size)(resources.GetObject("lvMnu.LargeImageSize")));
	this.lvMnu.SmallImageSize = ((System.Drawing.Size)(resources.GetObject("lvMnu.SmallImageSize")));
	this.lvMnu.UseThemes = ((Janus.Windows.UI.InheritableBoolean)(1));
	this.lvMnu.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
	
	//
	// mnuSendMessage1
	//
	this.mnuSendMessage1.CategoryName = ((string)(resources.GetString("mnuSendMessage1.CategoryName")));
	this.mnuSendMessage1.ControlValue = ((object)(resources.GetObject("mnuSendMessage1.ControlValue")));
	this.mnuSendMessage1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuSendMessage1.Cursor")));
	this.mnuSendMessage1.DaysForInfrequency = ((int)(resources.GetObject("mnuSendMessage1.DaysForInfrequency")));
	this.mnuSendMessage1.Description = ((string)(resources.GetString("mnuSendMessage1.Description")));
	this.mnuSendMessage1.DisabledImageIndex = ((int)(resources.GetObject("mnuSendMessage1.DisabledImageIndex")));
	this.mnuSendMessage1.HotImageIndex = ((int)(resources.GetObject("mnuSendMessage1.HotImageIndex")));
	this.mnuSendMessage1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuSendMessage1.Icon")));
	this.mnuSendMessage1.Image = ((System.Drawing.Image)(resources.GetObject("mnuSendMessage1.Image")));
	this.mnuSendMessage1.ImageIndex = ((int)(resources.GetObject("mnuSendMessage1.ImageIndex")));
	this.mnuSendMessage1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuSendMessage1.ImageReplaceableColor")));
	this.mnuSendMessage1.Key = "mnuSendMessage";
	this.mnuSendMessage1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuSendMessage1.LargeDisabledImageIndex")));
	this.mnuSendMessage1.LargeHotImageIndex = ((int)(resources.GetObject("mnuSendMessage1.LargeHotImageIndex")));
	this.mnuSendMessage1.LargeImageIndex = ((int)(resources.GetObject("mnuSendMessage1.LargeImageIndex")));
	this.mnuSendMessage1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuSendMessage1.LargeSelectedImageIndex")));
	this.mnuSendMessage1.MergeOrder = ((int)(resources.GetObject("mnuSendMessage1.MergeOrder")));
	this.mnuSendMessage1.Name = "mnuSendMessage1";
	this.mnuSendMessage1.SelectedImageIndex = ((int)(resources.GetObject("mnuSendMessage1.SelectedImageIndex")));
	this.mnuSendMessage1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSendMessage1.Shortcut")));
	this.mnuSendMessage1.Text = ((string)(resources.GetString("mnuSendMessage1.Text")));
	this.mnuSendMessage1.ToolTipText = ((string)(resources.GetString("mnuSendMessage1.ToolTipText")));


	
	//
	// mnuPlaceCall1
	//
	this.mnuPlaceCall1.CategoryName = ((string)(resources.GetString("mnuPlaceCall1.CategoryName")));
	this.mnuPlaceCall1.ControlValue = ((object)(resources.GetObject("mnuPlaceCall1.ControlValue")));
	this.mnuPlaceCall1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuPlaceCall1.Cursor")));
	this.mnuPlaceCall1.DaysForInfrequency = ((int)(resources.GetObject("mnuPlaceCall1.DaysForInfrequency")));
	this.mnuPlaceCall1.Description = ((string)(resources.GetString("mnuPlaceCall1.Description")));
	this.mnuPlaceCall1.DisabledImageIndex = ((int)(resources.GetObject("mnuPlaceCall1.DisabledImageIndex")));
	this.mnuPlaceCall1.HotImageIndex = ((int)(resources.GetObject("mnuPlaceCall1.HotImageIndex")));
	this.mnuPlaceCall1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuPlaceCall1.Icon")));
	this.mnuPlaceCall1.Image = ((System.Drawing.Image)(resources.GetObject("mnuPlaceCall1.Image")));
	this.mnuPlaceCall1.ImageIndex = ((int)(resources.GetObject("mnuPlaceCall1.ImageIndex")));
	this.mnuPlaceCall1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuPlaceCall1.ImageReplaceableColor")));
	this.mnuPlaceCall1.Key = "mnuPlaceCall";
	this.mnuPlaceCall1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuPlaceCall1.LargeDisabledImageIndex")));
	this.mnuPlaceCall1.LargeHotImageIndex = ((int)(resources.GetObject("mnuPlaceCall1.LargeHotImageIndex")));
	this.mnuPlaceCall1.LargeImageIndex = ((int)(resources.GetObject("mnuPlaceCall1.LargeImageIndex")));
	this.mnuPlaceCall1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuPlaceCall1.LargeSelectedImageIndex")));
	this.mnuPlaceCall1.MergeOrder = ((int)(resources.GetObject("mnuPlaceCall1.MergeOrder")));
	this.mnuPlaceCall1.Name = "mnuPlaceCall1";
	this.mnuPlaceCall1.SelectedImageIndex = ((int)(resources.GetObject("mnuPlaceCall1.SelectedImageIndex")));
	this.mnuPlaceCall1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuPlaceCall1.Shortcut")));
	this.mnuPlaceCall1.Text = ((string)(resources.GetString("mnuPlaceCall1.Text")));
	this.mnuPlaceCall1.ToolTipText = ((string)(resources.GetString("mnuPlaceCall1.ToolTipText")));


	
	//
	// Separator6
	//
	this.Separator6.CategoryName = ((string)(resources.GetString("Separator6.CategoryName")));
	this.Separator6.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
	this.Separator6.ControlValue = ((object)(resources.GetObject("Separator6.ControlValue")));
	this.Separator6.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("Separator6.Cursor")));
	this.Separator6.DaysForInfrequency = ((int)(resources.GetObject("Separator6.DaysForInfrequency")));
	this.Separator6.Description = ((string)(resources.GetString("Separator6.Description")));
	this.Separator6.DisabledImageIndex = ((int)(resources.GetObject("Separator6.DisabledImageIndex")));
	this.Separator6.HotImageIndex = ((int)(resources.GetObject("Separator6.HotImageIndex")));
	this.Separator6.Icon = ((System.Drawing.Icon)(resources.GetObject("Separator6.Icon")));
	this.Separator6.Image = ((System.Drawing.Image)(resources.GetObject("Separator6.Image")));
	this.Separator6.ImageIndex = ((int)(resources.GetObject("Separator6.ImageIndex")));
	this.Separator6.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("Separator6.ImageReplaceableColor")));
	this.Separator6.Key = "Separator";
	this.Separator6.LargeDisabledImageIndex = ((int)(resources.GetObject("Separator6.LargeDisabledImageIndex")));
	this.Separator6.LargeHotImageIndex = ((int)(resources.GetObject("Separator6.LargeHotImageIndex")));
	this.Separator6.LargeImageIndex = ((int)(resources.GetObject("Separator6.LargeImageIndex")));
	this.Separator6.LargeSelectedImageIndex = ((int)(resources.GetObject("Separator6.LargeSelectedImageIndex")));
	this.Separator6.MergeOrder = ((int)(resources.GetObject("Separator6.MergeOrder")));
	this.Separator6.Name = "Separator6";
	this.Separator6.SelectedImageIndex = ((int)(resources.GetObject("Separator6.SelectedImageIndex")));
	this.Separator6.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("Separator6.Shortcut")));
	this.Separator6.Text = ((string)(resources.GetString("Separator6.Text")));
	this.Separator6.ToolTipText = ((string)(resources.GetString("Separator6.ToolTipText")));


	
	//
	// LvAddContact2
	//
	this.LvAddContact2.CategoryName = ((string)(resources.GetString("LvAddContact2.CategoryName")));
	this.LvAddContact2.ControlValue = ((object)(resources.GetObject("LvAddContact2.ControlValue")));
	this.LvAddContact2.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("LvAddContact2.Cursor")));
	this.LvAddContact2.DaysForInfrequency = ((int)(resources.GetObject("LvAddContact2.DaysForInfrequency")));
	this.LvAddContact2.Description = ((string)(resources.GetString("LvAddContact2.Description")));
	this.LvAddContact2.DisabledImageIndex = ((int)(resources.GetObject("LvAddContact2.DisabledImageIndex")));
	this.LvAddContact2.HotImageIndex = ((int)(resources.GetObject("LvAddContact2.HotImageIndex")));
	this.LvAddContact2.Icon = ((System.Drawing.Icon)(resources.GetObject("LvAddContact2.Icon")));
	this.LvAddContact2.Image = ((System.Drawing.Image)(resources.GetObject("LvAddContact2.Image")));
	this.LvAddContact2.ImageIndex = ((int)(resources.GetObject("LvAddContact2.ImageIndex")));
	this.LvAddContact2.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("LvAddContact2.ImageReplaceableColor")));
	this.LvAddContact2.Key = "LvAddContact";
	this.LvAddContact2.LargeDisabledImageIndex = ((int)(resources.GetObject("LvAddContact2.LargeDisabledImageIndex")));
	this.LvAddContact2.LargeHotImageIndex = ((int)(resources.GetObject("LvAddContact2.LargeHotImageIndex")));
	this.LvAddContact2.LargeImageIndex = ((int)(resources.GetObject("LvAddContact2.LargeImageIndex")));
	this.LvAddContact2.LargeSelectedImageIndex = ((int)(resources.GetObject("LvAddContact2.LargeSelectedImageIndex")));
	this.LvAddContact2.MergeOrder = ((int)(resources.GetObject("LvAddContact2.MergeOrder")));
	this.LvAddContact2.Name = "LvAddContact2";
	this.LvAddContact2.SelectedImageIndex = ((int)(resources.GetObject("LvAddContact2.SelectedImageIndex")));
	this.LvAddContact2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("LvAddContact2.Shortcut")));
	this.LvAddContact2.Text = ((string)(resources.GetString("LvAddContact2.Text")));
	this.LvAddContact2.ToolTipText = ((string)(resources.GetString("LvAddContact2.ToolTipText")));


	
	//
	// LvEditContact1
	//
	this.LvEditContact1.CategoryName = ((string)(resources.GetString("LvEditContact1.CategoryName")));
	this.LvEditContact1.ControlValue = ((object)(resources.GetObject("LvEditContact1.ControlValue")));
	this.LvEditContact1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("LvEditContact1.Cursor")));
	this.LvEditContact1.DaysForInfrequency = ((int)(resources.GetObject("LvEditContact1.DaysForInfrequency")));
	this.LvEditContact1.Description = ((string)(resources.GetString("LvEditContact1.Description")));
	this.LvEditContact1.DisabledImageIndex = ((int)(resources.GetObject("LvEditContact1.DisabledImageIndex")));
	this.LvEditContact1.HotImageIndex = ((int)(resources.GetObject("LvEditContact1.HotImageIndex")));
	this.LvEditContact1.Icon = ((System.Drawing.Icon)(resources.GetObject("LvEditContact1.Icon")));
	this.LvEditContact1.Image = ((System.Drawing.Image)(resources.GetObject("LvEditContact1.Image")));
	this.LvEditContact1.ImageIndex = ((int)(resources.GetObject("LvEditContact1.ImageIndex")));
	this.LvEditContact1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("LvEditContact1.ImageReplaceableColor")));
	this.LvEditContact1.Key = "LvEditContact";
	this.LvEditContact1.LargeDisabledImageIndex = ((int)(resources.GetObject("LvEditContact1.LargeDisabledImageIndex")));
	this.LvEditContact1.LargeHotImageIndex = ((int)(resources.GetObject("LvEditContact1.LargeHotImageIndex")));
	this.LvEditContact1.LargeImageIndex = ((int)(resources.GetObject("LvEditContact1.LargeImageIndex")));
	this.LvEditContact1.LargeSelectedImageIndex = ((int)(resources.GetObject("LvEditContact1.LargeSelectedImageIndex")));
	this.LvEditContact1.MergeOrder = ((int)(resources.GetObject("LvEditContact1.MergeOrder")));
	this.LvEditContact1.Name = "LvEditContact1";
	this.LvEditContact1.SelectedImageIndex = ((int)(resources.GetObject("LvEditContact1.SelectedImageIndex")));
	this.LvEditContact1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("LvEditContact1.Shortcut")));
	this.LvEditContact1.Text = ((string)(resources.GetString("LvEditContact1.Text")));
	this.LvEditContact1.ToolTipText = ((string)(resources.GetString("LvEditContact1.ToolTipText")));


	
	//
	// LvDeleteContact1
	//
	this.LvDeleteContact1.CategoryName = ((string)(resources.GetString("LvDeleteContact1.CategoryName")));
	this.LvDeleteContact1.ControlValue = ((object)(resources.GetObject("LvDeleteContact1.ControlValue")));
	this.LvDeleteContact1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("LvDeleteContact1.Cursor")));
	this.LvDeleteContact1.DaysForInfrequency = ((int)(resources.GetObject("LvDeleteContact1.DaysForInfrequency")));
	this.LvDeleteContact1.Description = ((string)(resources.GetString("LvDeleteContact1.Description")));
	this.LvDeleteContact1.DisabledImageIndex = ((int)(resources.GetObject("LvDeleteContact1.DisabledImageIndex")));
	this.LvDeleteContact1.HotImageIndex = ((int)(resources.GetObject("LvDeleteContact1.HotImageIndex")));
	this.LvDeleteContact1.Icon = ((System.Drawing.Icon)(resources.GetObject("LvDeleteContact1.Icon")));
	this.LvDeleteContact1.Image = ((System.Drawing.Image)(resources.GetObject("LvDeleteContact1.Image")));
	this.LvDeleteContact1.ImageIndex = ((int)(resources.GetObject("LvDeleteContact1.ImageIndex")));
	this.LvDeleteContact1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("LvDeleteContact1.ImageReplaceableColor")));
	this.LvDeleteContact1.Key = "LvDeleteContact";
	this.LvDeleteContact1.LargeDisabledImageIndex = ((int)(resources.GetObject("LvDeleteContact1.LargeDisabledImageIndex")));
	this.LvDeleteContact1.LargeHotImageIndex = ((int)(resources.GetObject("LvDeleteContact1.LargeHotImageIndex")));
	this.LvDeleteContact1.LargeImageIndex = ((int)(resources.GetObject("LvDeleteContact1.LargeImageIndex")));
	this.LvDeleteContact1.LargeSelectedImageIndex = ((int)(resources.GetObject("LvDeleteContact1.LargeSelectedImageIndex")));
	this.LvDeleteContact1.MergeOrder = ((int)(resources.GetObject("LvDeleteContact1.MergeOrder")));
	this.LvDeleteContact1.Name = "LvDeleteContact1";
	this.LvDeleteContact1.SelectedImageIndex = ((int)(resources.GetObject("LvDeleteContact1.SelectedImageIndex")));
	this.LvDeleteContact1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("LvDeleteContact1.Shortcut")));
	this.LvDeleteContact1.Text = ((string)(resources.GetString("LvDeleteContact1.Text")));
	this.LvDeleteContact1.ToolTipText = ((string)(resources.GetString("LvDeleteContact1.ToolTipText")));


	
	//
	// Separator19
	//
	this.Separator19.CategoryName = ((string)(resources.GetString("Separator19.CategoryName")));
	this.Separator19.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
	this.Separator19.ControlValue = ((object)(resources.GetObject("Separator19.ControlValue")));
	this.Separator19.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("Separator19.Cursor")));
	this.Separator19.DaysForInfrequency = ((int)(resources.GetObject("Separator19.DaysForInfrequency")));
	this.Separator19.Description = ((string)(resources.GetString("Separator19.Description")));
	this.Separator19.DisabledImageIndex = ((int)(resources.GetObject("Separator19.DisabledImageIndex")));
	this.Separator19.HotImageIndex = ((int)(resources.GetObject("Separator19.HotImageIndex")));
	this.Separator19.Icon = ((System.Drawing.Icon)(resources.GetObject("Separator19.Icon")));
	this.Separator19.Image = ((System.Drawing.Image)(resources.GetObject("Separator19.Image")));
	this.Separator19.ImageIndex = ((int)(resources.GetObject("Separator19.ImageIndex")));
	this.Separator19.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("Separator19.ImageReplaceableColor")));
	this.Separator19.Key = "Separator";
	this.Separator19.LargeDisabledImageIndex = ((int)(resources.GetObject("Separator19.LargeDisabledImageIndex")));
	this.Separator19.LargeHotImageIndex = ((int)(resources.GetObject("Separator19.LargeHotImageIndex")));
	this.Separator19.LargeImageIndex = ((int)(resources.GetObject("Separator19.LargeImageIndex")));
	this.Separator19.LargeSelectedImageIndex = ((int)(resources.GetObject("Separator19.LargeSelectedImageIndex")));
	this.Separator19.MergeOrder = ((int)(resources.GetObject("Separator19.MergeOrder")));
	this.Separator19.Name = "Separator19";
	this.Separator19.SelectedImageIndex = ((int)(resources.GetObject("Separator19.SelectedImageIndex")));
	this.Separator19.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("Separator19.Shortcut")));
	this.Separator19.Text = ((string)(resources.GetString("Separator19.Text")));
	this.Separator19.ToolTipText = ((string)(resources.GetString("Separator19.ToolTipText")));


	
	//
	// mnuCopy1
	//
	this.mnuCopy1.CategoryName = ((string)(resources.GetString("mnuCopy1.CategoryName")));
	this.mnuCopy1.ControlValue = ((object)(resources.GetObject("mnuCopy1.ControlValue")));
	this.mnuCopy1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuCopy1.Cursor")));
	this.mnuCopy1.DaysForInfrequency = ((int)(resources.GetObject("mnuCopy1.DaysForInfrequency")));
	this.mnuCopy1.Description = ((string)(resources.GetString("mnuCopy1.Description")));
	this.mnuCopy1.DisabledImageIndex = ((int)(resources.GetObject("mnuCopy1.DisabledImageIndex")));
	this.mnuCopy1.HotImageIndex = ((int)(resources.GetObject("mnuCopy1.HotImageIndex")));
	this.mnuCopy1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuCopy1.Icon")));
	this.mnuCopy1.Image = ((System.Drawing.Image)(resources.GetObject("mnuCopy1.Image")));
	this.mnuCopy1.ImageIndex = ((int)(resources.GetObject("mnuCopy1.ImageIndex")));
	this.mnuCopy1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuCopy1.ImageReplaceableColor")));
	this.mnuCopy1.Key = "mnuCopy";
	this.mnuCopy1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuCopy1.LargeDisabledImageIndex")));
	this.mnuCopy1.LargeHotImageIndex = ((int)(resources.GetObject("mnuCopy1.LargeHotImageIndex")));
	this.mnuCopy1.LargeImageIndex = ((int)(resources.GetObject("mnuCopy1.LargeImageIndex")));
	this.mnuCopy1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuCopy1.LargeSelectedImageIndex")));
	this.mnuCopy1.MergeOrder = ((int)(resources.GetObject("mnuCopy1.MergeOrder")));
	this.mnuCopy1.Name = "mnuCopy1";
	this.mnuCopy1.SelectedImageIndex = ((int)(resources.GetObject("mnuCopy1.SelectedImageIndex")));
	this.mnuCopy1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuCopy1.Shortcut")));
	this.mnuCopy1.Text = ((string)(resources.GetString("mnuCopy1.Text")));
	this.mnuCopy1.ToolTipText = ((string)(resources.GetString("mnuCopy1.ToolTipText")));


	
	//
	// mnuPaste1
	//
	this.mnuPaste1.CategoryName = ((string)(resources.GetString("mnuPaste1.CategoryName")));
	this.mnuPaste1.ControlValue = ((object)(resources.GetObject("mnuPaste1.ControlValue")));
	this.mnuPaste1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuPaste1.Cursor")));
	this.mnuPaste1.DaysForInfrequency = ((int)(resources.GetObject("mnuPaste1.DaysForInfrequency")));
	this.mnuPaste1.Description = ((string)(resources.GetString("mnuPaste1.Description")));
	this.mnuPaste1.DisabledImageIndex = ((int)(resources.GetObject("mnuPaste1.DisabledImageIndex")));
	this.mnuPaste1.HotImageIndex = ((int)(resources.GetObject("mnuPaste1.HotImageIndex")));
	this.mnuPaste1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuPaste1.Icon")));
	this.mnuPaste1.Image = ((System.Drawing.Image)(resources.GetObject("mnuPaste1.Image")));
	this.mnuPaste1.ImageIndex = ((int)(resources.GetObject("mnuPaste1.ImageIndex")));
	this.mnuPaste1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuPaste1.ImageReplaceableColor")));
	this.mnuPaste1.Key = "mnuPaste";
	this.mnuPaste1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuPaste1.LargeDisabledImageIndex")));
	this.mnuPaste1.LargeHotImageIndex = ((int)(resources.GetObject("mnuPaste1.LargeHotImageIndex")));
	this.mnuPaste1.LargeImageIndex = ((int)(resources.GetObject("mnuPaste1.LargeImageIndex")));
	this.mnuPaste1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuPaste1.LargeSelectedImageIndex")));
	this.mnuPaste1.MergeOrder = ((int)(resources.GetObject("mnuPaste1.MergeOrder")));
	this.mnuPaste1.Name = "mnuPaste1";
	this.mnuPaste1.SelectedImageIndex = ((int)(resources.GetObject("mnuPaste1.SelectedImageIndex")));
	this.mnuPaste1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuPaste1.Shortcut")));
	this.mnuPaste1.Text = ((string)(resources.GetString("mnuPaste1.Text")));
	this.mnuPaste1.ToolTipText = ((string)(resources.GetString("mnuPaste1.ToolTipText")));


	
	//
	// mnuSelectAll1
	//
	this.mnuSelectAll1.CategoryName = ((string)(resources.GetString("mnuSelectAll1.CategoryName")));
	this.mnuSelectAll1.ControlValue = ((object)(resources.GetObject("mnuSelectAll1.ControlValue")));
	this.mnuSelectAll1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuSelectAll1.Cursor")));
	this.mnuSelectAll1.DaysForInfrequency = ((int)(resources.GetObject("mnuSelectAll1.DaysForInfrequency")));
	this.mnuSelectAll1.Description = ((string)(resources.GetString("mnuSelectAll1.Description")));
	this.mnuSelectAll1.DisabledImageIndex = ((int)(resources.GetObject("mnuSelectAll1.DisabledImageIndex")));
	this.mnuSelectAll1.HotImageIndex = ((int)(resources.GetObject("mnuSelectAll1.HotImageIndex")));
	this.mnuSelectAll1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuSelectAll1.Icon")));
	this.mnuSelectAll1.Image = ((System.Drawing.Image)(resources.GetObject("mnuSelectAll1.Image")));
	this.mnuSelectAll1.ImageIndex = ((int)(resources.GetObject("mnuSelectAll1.ImageIndex")));
	this.mnuSelectAll1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuSelectAll1.ImageReplaceableColor")));
	this.mnuSelectAll1.Key = "mnuSelectAll";
	this.mnuSelectAll1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuSelectAll1.LargeDisabledImageIndex")));
	this.mnuSelectAll1.LargeHotImageIndex = ((int)(resources.GetObject("mnuSelectAll1.LargeHotImageIndex")));
	this.mnuSelectAll1.LargeImageIndex = ((int)(resources.GetObject("mnuSelectAll1.LargeImageIndex")));
	this.mnuSelectAll1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuSelectAll1.LargeSelectedImageIndex")));
	this.mnuSelectAll1.MergeOrder = ((int)(resources.GetObject("mnuSelectAll1.MergeOrder")));
	this.mnuSelectAll1.Name = "mnuSelectAll1";
	this.mnuSelectAll1.SelectedImageIndex = ((int)(resources.GetObject("mnuSelectAll1.SelectedImageIndex")));
	this.mnuSelectAll1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSelectAll1.Shortcut")));
	this.mnuSelectAll1.Text = ((string)(resources.GetString("mnuSelectAll1.Text")));
	this.mnuSelectAll1.ToolTipText = ((string)(resources.GetString("mnuSelectAll1.ToolTipText")));


	
	//
	// Separator17
	//
	this.Separator17.CategoryName = ((string)(resources.GetString("Separator17.CategoryName")));
	this.Separator17.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
	this.Separator17.ControlValue = ((object)(resources.GetObject("Separator17.ControlValue")));
	this.Separator17.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("Separator17.Cursor")));
	this.Separator17.DaysForInfrequency = ((int)(resources.GetObject("Separator17.DaysForInfrequency")));
	this.Separator17.Description = ((string)(resources.GetString("Separator17.Description")));
	this.Separator17.DisabledImageIndex = ((int)(resources.GetObject("Separator17.DisabledImageIndex")));
	this.Separator17.HotImageIndex = ((int)(resources.GetObject("Separator17.HotImageIndex")));
	this.Separator17.Icon = ((System.Drawing.Icon)(resources.GetObject("Separator17.Icon")));
	this.Separator17.Image = ((System.Drawing.Image)(resources.GetObject("Separator17.Image")));
	this.Separator17.ImageIndex = ((int)(resources.GetObject("Separator17.ImageIndex")));
	this.Separator17.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("Separator17.ImageReplaceableColor")));
	this.Separator17.Key = "Separator";
	this.Separator17.LargeDisabledImageIndex = ((int)(resources.GetObject("Separator17.LargeDisabledImageIndex")));
	this.Separator17.LargeHotImageIndex = ((int)(resources.GetObject("Separator17.LargeHotImageIndex")));
	this.Separator17.LargeImageIndex = ((int)(resources.GetObject("Separator17.LargeImageIndex")));
	this.Separator17.LargeSelectedImageIndex = ((int)(resources.GetObject("Separator17.LargeSelectedImageIndex")));
	this.Separator17.MergeOrder = ((int)(resources.GetObject("Separator17.MergeOrder")));
	this.Separator17.Name = "Separator17";
	this.Separator17.SelectedImageIndex = ((int)(resources.GetObject("Separator17.SelectedImageIndex")));
	this.Separator17.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("Separator17.Shortcut")));
	this.Separator17.Text = ((string)(resources.GetString("Separator17.Text")));
	this.Separator17.ToolTipText = ((string)(resources.GetString("Separator17.ToolTipText")));


	
	//
	// contextMoveTo1
	//
	this.contextMoveTo1.CategoryName = ((string)(resources.GetString("contextMoveTo1.CategoryName")));
	this.contextMoveTo1.ControlValue = ((object)(resources.GetObject("contextMoveTo1.ControlValue")));
	this.contextMoveTo1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("contextMoveTo1.Cursor")));
	this.contextMoveTo1.DaysForInfrequency = ((int)(resources.GetObject("contextMoveTo1.DaysForInfrequency")));
	this.contextMoveTo1.Description = ((string)(resources.GetString("contextMoveTo1.Description")));
	this.contextMoveTo1.DisabledImageIndex = ((int)(resources.GetObject("contextMoveTo1.DisabledImageIndex")));
	this.contextMoveTo1.HotImageIndex = ((int)(resources.GetObject("contextMoveTo1.HotImageIndex")));
	this.contextMoveTo1.Icon = ((System.Drawing.Icon)(resources.GetObject("contextMoveTo1.Icon")));
	this.contextMoveTo1.Image = ((System.Drawing.Image)(resources.GetObject("contextMoveTo1.Image")));
	this.contextMoveTo1.ImageIndex = ((int)(resources.GetObject("contextMoveTo1.ImageIndex")));
	this.contextMoveTo1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("contextMoveTo1.ImageReplaceableColor")));
	this.contextMoveTo1.Key = "contextMoveTo";
	this.contextMoveTo1.LargeDisabledImageIndex = ((int)(resources.GetObject("contextMoveTo1.LargeDisabledImageIndex")));
	this.contextMoveTo1.LargeHotImageIndex = ((int)(resources.GetObject("contextMoveTo1.LargeHotImageIndex")));
	this.contextMoveTo1.LargeImageIndex = ((int)(resources.GetObject("contextMoveTo1.LargeImageIndex")));
	this.contextMoveTo1.LargeSelectedImageIndex = ((int)(resources.GetObject("contextMoveTo1.LargeSelectedImageIndex")));
	this.contextMoveTo1.MergeOrder = ((int)(resources.GetObject("contextMoveTo1.MergeOrder")));
	this.contextMoveTo1.Name = "contextMoveTo1";
	this.contextMoveTo1.SelectedImageIndex = ((int)(resources.GetObject("contextMoveTo1.SelectedImageIndex")));
	this.contextMoveTo1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("contextMoveTo1.Shortcut")));
	this.contextMoveTo1.Text = ((string)(resources.GetString("contextMoveTo1.Text")));
	this.contextMoveTo1.ToolTipText = ((string)(resources.GetString("contextMoveTo1.ToolTipText")));


	
	//
	// msgLogmnu - DmMainFrame
	//
	this.msgLogmnu.CommandManager = this.uiCommandManager;
	this.msgLogmnu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {	this.mnuMsglogClear1,
this.mnuMsglogSaveAs1});
	this.msgLogmnu.ImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("msgLogmnu.ImageList")));
	this.msgLogmnu.Key = "msgLogmnu";
	this.msgLogmnu.LargeImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("msgLogmnu.LargeImageList")));
	this.msgLogmnu.LargeImageSize = ((System.Drawing.Size)(resources.GetObject("msgLogmnu.LargeImageSize")));
	this.msgLogmnu.SmallImageSize = ((System.Drawing.Size)(resources.GetObject("msgLogmnu.SmallImageSize")));
	this.msgLogmnu.UseThemes = ((Janus.Windows.UI.InheritableBoolean)(1));
	this.msgLogmnu.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
	
	//
	// mnuMsglogClear1
	//
	this.mnuMsglogClear1.CategoryName = ((string)(resources.GetString("mnuMsglogClear1.CategoryName")));
	this.mnuMsglogClear1.ControlValue = ((object)(resources.GetObject("mnuMsglogClear1.ControlValue")));
	this.mnuMsglogClear1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuMsglogClear1.Cursor")));
	this.mnuMsglogClear1.DaysForInfrequency = ((int)(resources.GetObject("mnuMsglogClear1.DaysForInfrequency")));
	this.mnuMsglogClear1.Description = ((string)(resources.GetString("mnuMsglogClear1.Description")));
	this.mnuMsglogClear1.DisabledImageIndex = ((int)(resources.GetObject("mnuMsglogClear1.DisabledImageIndex")));
	this.mnuMsglogClear1.HotImageIndex = ((int)(resources.GetObject("mnuMsglogClear1.HotImageIndex")));
	this.mnuMsglogClear1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuMsglogClear1.Icon")));
	this.mnuMsglogClear1.Image = ((System.Drawing.Image)(resources.GetObject("mnuMsglogClear1.Image")));
	this.mnuMsglogClear1.ImageIndex = ((int)(resources.GetObject("mnuMsglogClear1.ImageIndex")));
	this.mnuMsglogClear1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuMsglogClear1.ImageReplaceableColor")));
	this.mnuMsglogClear1.Key = "mnuMsglogClear";
	this.mnuMsglogClear1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuMsglogClear1.LargeDisabledImageIndex")));
	this.mnuMsglogClear1.LargeHotImageIndex = ((int)(resources.GetObject("mnuMsglogClear1.LargeHotImageIndex")));
	this.mnuMsglogClear1.LargeImageIndex = ((int)(resources.GetObject("mnuMsglogClear1.LargeImageIndex")));
	this.mnuMsglogClear1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuMsglogClear1.LargeSelectedImageIndex")));
	this.mnuMsglogClear1.MergeOrder = ((int)(resources.GetObject("mnuMsglogClear1.MergeOrder")));
	this.mnuMsglogClear1.Name = "mnuMsglogClear1";
	this.mnuMsglogClear1.SelectedImageIndex = ((int)(resources.GetObject("mnuMsglogClear1.SelectedImageIndex")));
	this.mnuMsglogClear1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuMsglogClear1.Shortcut")));
	this.mnuMsglogClear1.Text = ((string)(resources.GetString("mnuMsglogClear1.Text")));
	this.mnuMsglogClear1.ToolTipText = ((string)(resources.GetString("mnuMsglogClear1.ToolTipText")));


	
	//
	// mnuMsglogSaveAs1
	//
	this.mnuMsglogSaveAs1.CategoryName = ((string)(resources.GetString("mnuMsglogSaveAs1.CategoryName")));
	this.mnuMsglogSaveAs1.ControlValue = ((object)(resources.GetObject("mnuMsglogSaveAs1.ControlValue")));
	this.mnuMsglogSaveAs1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuMsglogSaveAs1.Cursor")));
	this.mnuMsglogSaveAs1.DaysForInfrequency = ((int)(resources.GetObject("mnuMsglogSaveAs1.DaysForInfrequency")));
	this.mnuMsglogSaveAs1.Description = ((string)(resources.GetString("mnuMsglogSaveAs1.Description")));
	this.mnuMsglogSaveAs1.DisabledImageIndex = ((int)(resources.GetObject("mnuMsglogSaveAs1.DisabledImageIndex")));
	this.mnuMsglogSaveAs1.HotImageIndex = ((int)(resources.GetObject("mnuMsglogSaveAs1.HotImageIndex")));
	this.mnuMsglogSaveAs1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuMsglogSaveAs1.Icon")));
	this.mnuMsglogSaveAs1.Image = ((System.Drawing.Image)(resources.GetObject("mnuMsglogSaveAs1.Image")));
	this.mnuMsglogSaveAs1.ImageIndex = ((int)(resources.GetObject("mnuMsglogSaveAs1.ImageIndex")));
	this.mnuMsglogSaveAs1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuMsglogSaveAs1.ImageReplaceableColor")));
	this.mnuMsglogSaveAs1.Key = "mnuMsglogSaveAs";
	this.mnuMsglogSaveAs1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuMsglogSaveAs1.LargeDisabledImageIndex")));
	this.mnuMsglogSaveAs1.LargeHotImageIndex = ((int)(resources.GetObject("mnuMsglogSaveAs1.LargeHotImageIndex")));
	this.mnuMsglogSaveAs1.LargeImageIndex = ((int)(resources.GetObject("mnuMsglogSaveAs1.LargeImageIndex")));
	this.mnuMsglogSaveAs1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuMsglogSaveAs1.LargeSelectedImageIndex")));
	this.mnuMsglogSaveAs1.MergeOrder = ((int)(resources.GetObject("mnuMsglogSaveAs1.MergeOrder")));
	this.mnuMsglogSaveAs1.Name = "mnuMsglogSaveAs1";
	this.mnuMsglogSaveAs1.SelectedImageIndex = ((int)(resources.GetObject("mnuMsglogSaveAs1.SelectedImageIndex")));
	this.mnuMsglogSaveAs1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuMsglogSaveAs1.Shortcut")));
	this.mnuMsglogSaveAs1.Text = ((string)(resources.GetString("mnuMsglogSaveAs1.Text")));
	this.mnuMsglogSaveAs1.ToolTipText = ((string)(resources.GetString("mnuMsglogSaveAs1.ToolTipText")));


	
	//
	// tvtemplatemenu - DmMainFrame
	//
	this.tvtemplatemenu.CommandManager = this.uiCommandManager;
	this.tvtemplatemenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {	this.mnuEditTemplate1,
this.mnuDeleteTemplate1,
this.mnuTemplateAll2,
this.TemplateRefresh1,
this.Separator18,
this.TvNewTemplate1});
	this.tvtemplatemenu.ImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("tvtemplatemenu.ImageList")));
	this.tvtemplatemenu.Key = "tvtemplatemenu";
	this.tvtemplatemenu.LargeImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("tvtemplatemenu.LargeImageList")));
	this.tvtemplatemenu.LargeImageSize = ((System.Drawing.Size)(resources.GetObject("tvtemplatemenu.LargeImageSize")));
	this.tvtemplatemenu.SmallImageSize = ((System.Drawing.Size)(resources.GetObject("tvtemplatemenu.SmallImageSize")));
	this.tvtemplatemenu.UseThemes = ((Janus.Windows.UI.InheritableBoolean)(1));
	this.tvtemplatemenu.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
	
	//
	// mnuEditTemplate1
	//
	this.mnuEditTemplate1.CategoryName = ((string)(resources.GetString("mnuEditTemplate1.CategoryName")));
	this.mnuEditTemplate1.ControlValue = ((object)(resources.GetObject("mnuEditTemplate1.ControlValue")));
	this.mnuEditTemplate1.Cursor = ((System.Windows.Forms.Cursor)(resources.GetObject("mnuEditTemplate1.Cursor")));
	this.mnuEditTemplate1.DaysForInfrequency = ((int)(resources.GetObject("mnuEditTemplate1.DaysForInfrequency")));
	this.mnuEditTemplate1.Description = ((string)(resources.GetString("mnuEditTemplate1.Description")));
	this.mnuEditTemplate1.DisabledImageIndex = ((int)(resources.GetObject("mnuEditTemplate1.DisabledImageIndex")));
	this.mnuEditTemplate1.HotImageIndex = ((int)(resources.GetObject("mnuEditTemplate1.HotImageIndex")));
	this.mnuEditTemplate1.Icon = ((System.Drawing.Icon)(resources.GetObject("mnuEditTemplate1.Icon")));
	this.mnuEditTemplate1.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditTemplate1.Image")));
	this.mnuEditTemplate1.ImageIndex = ((int)(resources.GetObject("mnuEditTemplate1.ImageIndex")));
	this.mnuEditTemplate1.ImageReplaceableColor = ((System.Drawing.Color)(resources.GetObject("mnuEditTemplate1.ImageReplaceableColor")));
	this.mnuEditTemplate1.Key = "mnuEditTemplate";
	this.mnuEditTemplate1.LargeDisabledImageIndex = ((int)(resources.GetObject("mnuEditTemplate1.LargeDisabledImageIndex")));
	this.mnuEditTemplate1.LargeHotImageIndex = ((int)(resources.GetObject("mnuEditTemplate1.LargeHotImageIndex")));
	this.mnuEditTemplate1.LargeImageIndex = ((int)(resources.GetObject("mnuEditTemplate1.LargeImageIndex")));
	this.mnuEditTemplate1.LargeSelectedImageIndex = ((int)(resources.GetObject("mnuEditTemplate1.LargeSelectedImageIndex")));
	this.mnuEditTemplate1.MergeOrder = ((int)(resources.GetObject("mnuEditTemplate1.MergeOrder")));
	this.mnuEditTemplate1.Name = "mnuEditTemplate1";
	}
	}}
