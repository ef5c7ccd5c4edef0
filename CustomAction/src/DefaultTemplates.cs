/*
 * Runs as an installer custom action that trims the Templates.xml file installed beside the
 * assembly. The routine DefaultTemplates_Committed runs from Install and again when the Committed
 * event fires. On its first pass it turns each template file name into a full path under the
 * common program files folder and shows DmFrmCustomTemplates. It then deletes the rows for the
 * sectors the user unchecked, or every row on cancel, and rewrites the file. Each pass that still
 * has rows then adds an empty PickedUpQuery column and saves the file again.
 */
namespace CustomAction
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Configuration.Install;
    using System.Data;
    using System.Windows.Forms;

    [RunInstaller(true)]
    public class DefaultTemplates : Installer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public DefaultTemplates()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Committed fires after the base commit work, so the template routine runs a second
            // time at commit; the first-row check inside that routine keeps this pass from
            // prompting again.
            this.Committed += new InstallEventHandler(DefaultTemplates_Committed);
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Only defers to the base, which raises the Committed event wired up in the constructor.
        /// </summary>
        public override void Commit(System.Collections.IDictionary savedState)
        {
            base.Commit(savedState);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// This Function Checks the user selected templates
        /// and deletes other Templates from the Templates.xml
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DefaultTemplates_Committed(object sender, System.Configuration.Install.InstallEventArgs e)
        {            
            DataSet dsTemplate = new DataSet();
            
            // Only the "assemblypath" entry is read from this dictionary; it holds the full path
            // of the installed assembly file.
            StringDictionary paramStringDictionary = new StringDictionary();

            // Mono's installutil creates this installer with no parent and no context: then the
            // assembly path is this assembly's own, as given to installutil.
            if (Parent != null)
                paramStringDictionary = Parent.Context.Parameters;
            else
                paramStringDictionary["assemblypath"] = GetType().Assembly.Location;

            // Keeps the folder part of the assembly path, e.g. C:\App\CustomAction.dll gives
            // C:\App; a path with no backslash makes LastIndexOf return -1 and Substring throw,
            // and this line sits outside the try below.
            string assemblypath = paramStringDictionary["assemblypath"].Substring(0, paramStringDictionary["assemblypath"].LastIndexOf("\\"));

            // Any failure from here on, such as a missing or malformed Templates.xml, is caught
            // and ignored, so the install is not stopped.
            try
            {
                string DocumentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + "\\SMS Merge Templates";

                // The first table read from the file holds one row per template, and its DataBase
                // column names the template file.
                dsTemplate.ReadXml(assemblypath + "\\Templates.xml");

                if (dsTemplate.Tables.Count > 0 && dsTemplate.Tables[0].Rows.Count > 0)
                {
                    int rowcount = dsTemplate.Tables[0].Rows.Count;                   
                    
                    bool displayName = true;

                    // Only true while the first row still holds the bare automobile file name;
                    // once a pass has rewritten it to a full path this is false, so the prefix and
                    // dialog steps are skipped.
                    if (dsTemplate.Tables[0].Rows[0]["DataBase"].ToString() == "Automobile Standard Template.xls")
                    {
                        displayName = true;
                    }
                    else
                    {
                        displayName = false;
                    }
                    
                    if (displayName)
                    {
                        // Turns each name into a full path, e.g. Retail Sector Standard
                        // Template.xls becomes <common program files>\SMS Merge Templates\Retail
                        // Sector Standard Template.xls.
                        for (int iValue = 0; iValue < rowcount; iValue++)
                        {
                            // Set the Path Of the Templates to the SMS Merge Templates folder
                            dsTemplate.Tables[0].Rows[iValue]["DataBase"] = DocumentFolderPath + "\\" +  dsTemplate.Tables[0].Rows[iValue]["DataBase"].ToString();
                        }
                    }
                    
                    if (displayName) //Validation for Selecting only once
                    {
                        try
                        {
                            // ShowDialog blocks until the form closes; the results come back
                            // through the form's static TemplateList and CheckTemplateList, and
                            // the list holds the names of unchecked sectors, not the chosen ones.
                            DmFrmCustomTemplates DmFrmCustomTemplates = new DmFrmCustomTemplates();
                            DmFrmCustomTemplates.ShowDialog();
                            if (DmFrmCustomTemplates.CheckTemplateList)
                            {
                                int rowCount = dsTemplate.Tables[0].Rows.Count;                                
                                
                                foreach (string selectedItem in DmFrmCustomTemplates.TemplateList)
                                {
                                    // After a removal i is set to -1 so the scan restarts at row 0
                                    // with the new count, e.g. rows A, B, C with B listed: B goes
                                    // at i = 1, the scan restarts over A, C and ends, so every row
                                    // matching the name is removed.
                                    for (int i = 0; i < rowCount; i++)
                                    {

                                        string valueToBeDeleted = DocumentFolderPath + "\\" + selectedItem;
                                        if (dsTemplate.Tables[0].Rows[i]["DataBase"].ToString() == valueToBeDeleted)
                                        {
                                            dsTemplate.Tables[0].Rows.RemoveAt(i);
                                            i = -1;
                                        }
                                        rowCount = dsTemplate.Tables[0].Rows.Count;                                        
                                    }
                                }
                            }
                            else
                            {
                                // Cancel leaves CheckTemplateList false, so every row is dropped
                                // and no template is kept.
                                dsTemplate.Tables[0].Clear();
                            }
                            // The edited table is written back over Templates.xml before the
                            // column step below.
                            dsTemplate.Tables[0].AcceptChanges();
                            dsTemplate.WriteXml(assemblypath + "\\Templates.xml");
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    
                    DataColumn columnFileName;
                    // Checked again because the dialog may have left the table empty, in which
                    // case no column is added and the file stays as just written.
                    if (dsTemplate.Tables.Count > 0 && dsTemplate.Tables[0].Rows.Count > 0)   
                    {
                        try
                        {
                            // The column's DefaultValue fills every existing row with an empty
                            // string; if the file already holds this column from an earlier pass,
                            // Add throws and the catch skips the rewrite.
                            columnFileName = new DataColumn("PickedUpQuery", Type.GetType("System.String"));
                            columnFileName.DefaultValue = "";
                            dsTemplate.Tables[0].Columns.Add(columnFileName);
                            dsTemplate.AcceptChanges();
                            dsTemplate.WriteXml(assemblypath + "\\Templates.xml");
                            dsTemplate.ReadXml(assemblypath + "\\Templates.xml");
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Runs the template routine during install as well; the empty event arguments suffice
        /// because the routine never reads them.
        /// </summary>
        public override void Install(System.Collections.IDictionary savedState)
        {
            base.Install(savedState);
            this.DefaultTemplates_Committed(this, new InstallEventArgs());
        }
        #endregion
    }
}
