/*
 * Runs a data grid that builds and binds its own single DataTable instead of taking an outside
 * data source. SetColumns1 must run first: it creates the table, picks a column style for each
 * requested type, and appends a blank two-pixel spacer column. The row methods work on that table
 * and keep the private nRows counter in step with it. The Rows setter together with RefreshRows
 * rebuilds the table from the counter. The Paint handler writes labels into the row headers, and
 * the resize and column-width handlers both call SetLastColWidth so the spacer fills the leftover
 * width.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

namespace DeviceManager.Controls
{
    /// <summary>
    /// Every row and clear method reads TableStyles[0] and myDataSet.Tables[0], so each assumes
    /// SetColumns1 has already built exactly one table style and one table.
    /// </summary>
    public class DmGrid : DataGrid
    {
        /// <summary>
        /// Stays null until SetColumns1 runs. Before that, DeleteRow and AddNewRow hit a caught
        /// NullReferenceException, while DeleteAllRows and RefreshRows throw it to the caller.
        /// </summary>
        private DataSet myDataSet;                      // dataset for the grid
        
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Adding the grid to the container makes the container dispose the grid when the container
        /// itself is disposed.
        /// </summary>
        public DmGrid(System.ComponentModel.IContainer container)
        {
            myDataSet = null;
            container.Add(this);
            InitializeComponent();
        }  // public DmGrid(System.ComponentModel.IContainer container)        

        public DmGrid()
        {
            myDataSet = null;
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null) components.Dispose();
            base.Dispose(disposing);

        }  // protected override void Dispose(bool disposing)

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.AllowSorting = false;
            this.BackColor = Color.Silver;
            this.BackgroundColor = Color.Gray;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.CaptionVisible = false;
            this.ForeColor = Color.Black;
            this.GridLineColor = Color.LightGray;
            this.HeaderBackColor = Color.LightGray;
            this.HeaderForeColor = Color.Black;
            this.ParentRowsBackColor = Color.LightGray;
            this.ParentRowsForeColor = Color.Black;
            this.PreferredRowHeight = 20;
            
            this.RowHeaderWidth = 64;
            this.SelectionBackColor = SystemColors.ActiveCaption;
            this.MouseDown += new MouseEventHandler(Grid_MouseDown);
            this.Paint += new PaintEventHandler(Grid_Paint);
            this.Resize += new EventHandler(DmGrid_Resize);


            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        /// <summary>
        /// Returns 1-based row numbers, not grid indexes. With bAll false, if nRows is 5 and rows 1
        /// and 3 are selected, the loops return [2, 4]. The result is built from the nRows counter,
        /// not from the table's real row count.
        /// </summary>
        public int[] GetSelectedRowNums(bool bAll)
        {
            try
            {
                int[] nRowData;
                if (bAll == true)
                {
                    nRowData = new int[nRows];
                    for (int i = 1; i <= nRows; i++) nRowData[i - 1] = i;
                }
                else
                {
                    bool bFlag = false;
                    int nRow = 0;
                    for (int i = 0; i < nRows; i++)
                    {
                        if (this.IsSelected(i) == true)
                        {
                            bFlag = true;
                            nRow++;
                        }
                    }

                    // With no row selected, the method falls back to returning every row, the same
                    // as bAll true.
                    if (!bFlag) nRow = nRows;

                    nRowData = new int[nRow];
                    // This branch is also taken when every row is selected, and it gives the same
                    // full list as the no-selection case.
                    if (nRow == nRows)
                    {
                        for (int i = 1; i <= nRows; i++) nRowData[i - 1] = i;
                    }
                    else
                    {
                        int nRow1 = 0;
                        for (int i = 0; i < nRows; i++)
                        {
                            if (IsSelected(i) == true)
                            {
                                nRowData[nRow1++] = i + 1;
                            }
                        }
                    }
                }
                return nRowData;
            }
            catch (System.Exception E)
            {
                System.Diagnostics.Debug.WriteLine(E.ToString());
            }
            // Any exception gives null, so callers must check for null as well as for an empty
            // array.
            return null;

        }  // public int[] GetSelectedRowNums(bool bAll)
        
        /// <summary>
        /// Blanks only the selected rows, writing false into bool columns and an empty string into
        /// all others. If nothing is selected, it clears the whole grid through ClearAll. It does
        /// nothing until the control's window has been created.
        /// </summary>
        public void Clear()
        {
            try
            {
                if (Created == false) return;
                bool bClear = false;
                for (int i = 0; i < nRows; i++)
                {
                    if (this.IsSelected(i) == true)
                    {                        
                        // The loop stops at nColCount - 1, so the trailing spacer column that
                        // SetColumns1 adds is never written.
                        for (int j = 0; j < nColCount - 1; j++)
                        {
                            if (this.TableStyles[0].GridColumnStyles[j].GetType() == typeof(DataGridBoolColumn))
                                this[i,j] = false;
                            else
                                this[i,j] = "";
                        }

                        bClear = true;
                    }
                }
                // bClear stays false only when no row was selected, so the two clear methods
                // together always clear something.
                if (bClear == false) ClearAll();
            }
            catch (System.Exception E)
            {
                System.Diagnostics.Debug.WriteLine(E.ToString());
            }

        }  // public void Clear()
        
        /// <summary>
        /// Does the same as Clear but has no fallback, so it changes nothing when no row is
        /// selected.
        /// </summary>
        public void ClearSelected()
        {
            try
            {
                if (Created == false) return;
                for (int i = 0; i < nRows; i++)
                {
                    if (this.IsSelected(i) == true)
                    {
                        for (int j = 0; j < nColCount - 1; j++)
                        {
                            if (this.TableStyles[0].GridColumnStyles[j].GetType() == typeof(DataGridBoolColumn))
                                this[i,j] = false;
                            else
                                this[i,j] = "";
                        }
                    }
                }
            }
            catch (System.Exception E)
            {
                System.Diagnostics.Debug.WriteLine(E.ToString());
            }

        }  // public void ClearSelected()
        
        /// <summary>
        /// Blanks every row using the same bool-or-empty-string rule. Unlike the other clear
        /// methods, it reports errors in a message box rather than in debug output.
        /// </summary>
        public void ClearAll()
        {
            if (Created == false) return;
            try
            {
                for (int i = 0; i < nRows; i++)
                {
                    for (int j = 0; j < nColCount - 1; j++)
                    {
                        if (this.TableStyles[0].GridColumnStyles[j].GetType() == typeof(DataGridBoolColumn))
                            this[i,j] = false;
                        else
                            this[i,j] = "";
                    }
                }
            }
            catch (System.Exception E)
            {
                MessageBox.Show(E.ToString());
            }

        }  // public void ClearAll()

        /// <summary>
        /// The setter changes only the counter and never touches the table. Call RefreshRows
        /// afterwards to rebuild the table with that many blank rows.
        /// </summary>
        public int Rows
        {
            get { return nRows; }
            set { nRows = value; }
        }  // public int Rows

        /// <summary>
        /// Leaves out the trailing spacer column, so the count matches the column names passed to
        /// SetColumns1.
        /// </summary>
        public int Columns
        {
            get { return (nColCount - 1); }
        }  // public int Columns

        /// <summary>
        /// nRow is a 0-based table index. The counter is decremented only after RemoveAt succeeds,
        /// so an out-of-range index leaves the count unchanged.
        /// </summary>
        public void DeleteRow(int nRow)
        {
            try
            {
                DataTable dataTable = myDataSet.Tables[0];
                dataTable.Rows.RemoveAt(nRow);
                nRows--;
            }
            catch (System.Exception E)
            {
                System.Diagnostics.Debug.WriteLine(E.ToString());
            }
                                    
        }  // public void DeleteRow(int nRow)
       
        /// <summary>
        /// Removes only the first selected row and returns its 0-based index. It returns -1 when no
        /// row is selected or when the removal throws. To delete several rows, call it repeatedly
        /// until it returns -1.
        /// </summary>
        public int DeleteSelRow()
        {
            try
            {
                for (int i = 0; i < nRows; i++)
                {
                    if (this.IsSelected(i) == true)
                    {
                        DataTable dataTable = myDataSet.Tables[0];
                        dataTable.Rows.RemoveAt(i);
                        nRows--;
                        return i;
                    }
                }
            }
            catch (System.Exception E)
            {
                System.Diagnostics.Debug.WriteLine(E.ToString());
            }
            return -1;
        }  // public int DeleteSelRow()

        /// <summary>
        /// Appends one blank row and increments the counter. The count is not incremented if the
        /// add throws.
        /// </summary>
        public void AddNewRow()
        {
            try
            {
                DataTable dataTable = myDataSet.Tables[0];
                DataRow dataRow = dataTable.NewRow();
                // This loop runs over every column, including the spacer, which gets an empty
                // string because its style is DataGridReadOnly.
                for (int i = 0; i < nColCount; i++)
                {                    
                    if (this.TableStyles[0].GridColumnStyles[i].GetType() == typeof(DataGridBoolColumn))
                        dataRow[i] = false;
                    else
                        dataRow[i] = "";
                }
                dataTable.Rows.Add(dataRow);
                nRows++;
            }
            catch (System.Exception E)
            {
                MessageBox.Show(E.ToString());
            }
         }  // public void AddNewRow()
       
        /// <summary>
        /// Unlike the other row methods, this one has no exception handling, so a null myDataSet
        /// throws to the caller.
        /// </summary>
        public void DeleteAllRows()
        {
            DataTable dataTable = myDataSet.Tables[0];
            dataTable.Rows.Clear();
            nRows = 0;

        }  // public void DeleteAllRows()

        /// <summary>
        /// A zero or negative count adds no rows. Each failing AddNewRow shows its own message box.
        /// </summary>
        public void AddRows(int nCount)
        {
            for (int i = 0; i < nCount; i++) 
                AddNewRow();
        }  // public void AddRows(int nCount)

        /// <summary>
        /// After SetColumns1 this equals the number of column names plus one for the spacer. It is
        /// 0 before that, which turns off MouseDown, Paint and SetLastColWidth.
        /// </summary>
        private int nColCount = 0;                      // column count including  
        /// <summary>
        /// Mirrors the table's row count only while every row change goes through the methods of
        /// this class.
        /// </summary>
        private int nRows = 0;                          // row counts

        /// <summary>
        /// Prefix for the row header labels drawn in Grid_Paint. The empty default turns the labels
        /// off.
        /// </summary>
        private String strRowHead = "";
        public String RowHeading
        {
            set { strRowHead = value; }
        }    

        /// <summary>
        /// nColumn is 0-based. A null list only empties the drop-down list. A column that is
        /// neither kind of combo style fails the cast, and the error goes to debug output.
        /// </summary>
        public void SetComboItems(int nColumn, System.Collections.Specialized.StringCollection strItems)
        {
            try
            {
                if (this.TableStyles[0].GridColumnStyles[nColumn].GetType() == typeof(DataGridEditComboBoxColumn))
                {
                    DataGridEditComboBoxColumn cmbCol = (DataGridEditComboBoxColumn)this.TableStyles[0].GridColumnStyles[nColumn];
                    cmbCol.ColumnComboBox.Items.Clear();
                    if (strItems != null)
                    {
                        for (int i = 0; i < strItems.Count; i++)
                            cmbCol.ColumnComboBox.Items.Add(strItems[i]);
                    }
                }
                else
                {
                    // Any style that is not exactly DataGridEditComboBoxColumn is cast to
                    // DataGridComboBoxColumn.
                    DataGridComboBoxColumn cmbCol = (DataGridComboBoxColumn)this.TableStyles[0].GridColumnStyles[nColumn];
                    cmbCol.ColumnComboBox.Items.Clear();
                    if (strItems != null)
                    {
                        for (int i = 0; i < strItems.Count; i++)
                            cmbCol.ColumnComboBox.Items.Add(strItems[i]);
                    }
                }
            }
            catch (System.Exception E)
            {
                System.Diagnostics.Debug.WriteLine(E.ToString());
            }

        }  // public void SetComboItems(int nColumn, System.Collections.Specialized.StringCollection strItems)

        /// <summary>
        /// Throws away all table rows and recreates nRows blank ones, using false for bool columns
        /// and an empty string elsewhere. Cell values are therefore lost, which makes this the
        /// companion to the Rows setter.
        /// </summary>
        public void RefreshRows()
        {
            myDataSet.Tables[0].Rows.Clear();
            for (int i = 0; i < nRows; i++)
            {
                DataRow dataRow = myDataSet.Tables[0].NewRow();                
                for (int j = 0; j < nColCount; j++)
                {                    
                if (this.TableStyles[0].GridColumnStyles[j].GetType() == typeof(DataGridBoolColumn))
                        dataRow[myDataSet.Tables[0].Columns[j].ColumnName] = false;
                    else
                        dataRow[myDataSet.Tables[0].Columns[j].ColumnName] = "";                    
                }
                myDataSet.Tables[0].Rows.Add(dataRow);
            }

        }  // public void RefreshRows()

        /// <summary>
        /// types holds column style types compared by exact Type, not the data types of the
        /// columns. colNames, types and nWidths need at least one entry per column. strItems is
        /// indexed only for combo columns. An exception part way through leaves the setup half
        /// built and is only written to debug output.
        /// </summary>
        public void SetColumns1(String[] colNames, Type[] types, String[][] strItems, int[] nWidths, int nRowWidth, HorizontalAlignment alignMent)
        {
            try
            {
                this.TableStyles.Clear();                               // clear table styles
                nColCount = colNames.Length;                            // total columns

                myDataSet = new DataSet("myDataSet");                   // make a dataset
                DataTable dataTable = new DataTable("Info");            // make a datatable

                for (int i = 0; i < nColCount; i++)
                {
                    DataColumn dataColumn;                              // add columns
                    // Only bool columns get a typed DataColumn. All others use DataColumn's
                    // default string type, which the empty-string blanks rely on.
                    if (types[i] == typeof(DataGridBoolColumn))
                        dataColumn = new DataColumn(colNames[i], System.Type.GetType("System.Boolean"));
                    else
                        dataColumn = new DataColumn(colNames[i]);
                    dataTable.Columns.Add(dataColumn);
                }
                // The spacer data column is named with two spaces and is matched by the read-only
                // style added after the loop.
                DataColumn myDataColumn = new DataColumn("  ");
                dataTable.Columns.Add(myDataColumn);

                myDataSet.Tables.Add(dataTable);                        // add our DataTable to the DataSet
                this.SetDataBinding(myDataSet, "Info");                 // bind the grid to the datatable                              
                this.DataSource = myDataSet.Tables[0];                  // fill the grid with values from the DataTable 

                // Turning off AllowNew and AllowDelete on the bound view stops users from adding
                // or deleting rows in the grid, so nRows can only change through this class's
                // methods.
                CurrencyManager myCurrencyManager = (CurrencyManager)BindingContext[this.DataSource,this.DataMember];
                ((DataView)myCurrencyManager.List).AllowNew = false;
                ((DataView)myCurrencyManager.List).AllowDelete = false;

                // define tabledefstyle
                DataGridTableStyle tableDefStyle = new DataGridTableStyle();
                tableDefStyle.MappingName = "Info";                     // set for dataset
                tableDefStyle.AllowSorting = false;                     // no sorting
                
                // A type not listed in this chain adds no column style for that column, although
                // its data column already exists.
                for (int i = 0; i < nColCount; i++)
                {
                    if (types[i] == typeof(DataGridComboBoxColumn))
                    {
                        DataGridComboBoxColumn myCol = new DataGridComboBoxColumn();
                        myCol.MappingName = colNames[i];
                        myCol.HeaderText = colNames[i];
                        myCol.Width = nWidths[i];
                        myCol.Alignment = alignMent;
                        tableDefStyle.GridColumnStyles.Add(myCol);
                        // Each branch sets the row height, but the assignment after the loop
                        // overwrites it with 22.
                        tableDefStyle.PreferredRowHeight = myCol.ColumnComboBox.Height + 3;

                        if (strItems[i] != null)
                        {
                            myCol.ColumnComboBox.Items.Clear();
                            for (int j = 0; j < strItems[i].Length; j++) myCol.ColumnComboBox.Items.Add(strItems[i][j]);
                        }
                        myCol.ColumnComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    }
                    // edit and dropdown combobox
                    else if (types[i] == typeof(DataGridEditComboBoxColumn))
                    {
                        DataGridEditComboBoxColumn myCol = new DataGridEditComboBoxColumn();
                        myCol.MappingName = colNames[i];
                        myCol.HeaderText = colNames[i];
                        myCol.Width = nWidths[i];
                        myCol.Alignment = alignMent;
                        // An empty NullText makes DBNull cells show blank instead of the default
                        // null text.
                        myCol.NullText = string.Empty;
                        tableDefStyle.GridColumnStyles.Add(myCol);
                        tableDefStyle.PreferredRowHeight = myCol.ColumnComboBox.Height + 3;
                        myCol.ColumnComboBox.Items.Clear();
                        if (strItems[i] != null)
                        {
                            for (int j = 0; j < strItems[i].Length; j++) myCol.ColumnComboBox.Items.Add(strItems[i][j]);
                        }
                        myCol.ColumnComboBox.DropDownStyle = ComboBoxStyle.Simple;
                    }
                    else if (types[i] == typeof(DataGridNumberColumn))
                    {
                        DataGridNumberColumn myCol = new DataGridNumberColumn();
                        myCol.MappingName = colNames[i];
                        myCol.HeaderText = colNames[i];                        
                        myCol.Width = nWidths[i];
                        myCol.Alignment = alignMent;
                        tableDefStyle.GridColumnStyles.Add(myCol);
                        tableDefStyle.PreferredRowHeight = myCol.TextBox.Height + 3;
                    }
                    else if (types[i] == typeof(DataGridFloatColumn))
                    {
                        DataGridFloatColumn myCol = new DataGridFloatColumn();
                        myCol.MappingName = colNames[i];                        
                        myCol.HeaderText = colNames[i];
                        myCol.Width = nWidths[i];
                        myCol.Alignment = alignMent;
                        tableDefStyle.GridColumnStyles.Add(myCol);
                        tableDefStyle.PreferredRowHeight = myCol.TextBox.Height + 3;
                    }
                    else if (types[i] == typeof(DataGridTextColumn))
                    {
                        DataGridTextColumn myCol = new DataGridTextColumn();
                        myCol.MappingName = colNames[i];                        
                        myCol.HeaderText = colNames[i];
                        myCol.Width = nWidths[i];
                        myCol.Alignment = alignMent;
                        tableDefStyle.GridColumnStyles.Add(myCol);
                        tableDefStyle.PreferredRowHeight = myCol.TextBox.Height + 3;
                    }
                    else if (types[i] == typeof(DataGridAgNameColumn))
                    {
                        DataGridAgNameColumn myCol = new DataGridAgNameColumn();
                        myCol.MappingName = colNames[i];                        
                        myCol.HeaderText = colNames[i];
                        myCol.Width = nWidths[i];
                        myCol.Alignment = alignMent;
                        tableDefStyle.GridColumnStyles.Add(myCol);
                        tableDefStyle.PreferredRowHeight = myCol.TextBox.Height + 3;
                    }
                    else if (types[i] == typeof(DataGridIPColumn))
                    {
                        DataGridIPColumn myCol = new DataGridIPColumn();
                        myCol.MappingName = colNames[i];                       
                        myCol.HeaderText = colNames[i];
                        myCol.Width = nWidths[i];
                        myCol.Alignment = alignMent;
                        tableDefStyle.GridColumnStyles.Add(myCol);
                        tableDefStyle.PreferredRowHeight = myCol.TextBox.Height + 3;
                    }
                    else if (types[i] == typeof(DataGridReadOnly))
                    {
                        DataGridReadOnly myCol = new DataGridReadOnly();
                        myCol.MappingName = colNames[i];                       
                        myCol.HeaderText = colNames[i];
                        myCol.Width = nWidths[i];
                        myCol.Alignment = alignMent;
                        tableDefStyle.GridColumnStyles.Add(myCol);
                        tableDefStyle.PreferredRowHeight = 22;
                    }                    
                    else if (types[i] == typeof(DataGridBoolColumn))
                    {
                        DataGridBoolColumn myCol = new DataGridBoolColumn();
                        myCol.MappingName = colNames[i];                       
                        myCol.HeaderText = colNames[i];
                        myCol.Width = nWidths[i];
                        myCol.TrueValue = true;
                        myCol.FalseValue = false;
                        myCol.AllowNull = false;
                        tableDefStyle.GridColumnStyles.Add(myCol);
                    }
                }

                // Counts the spacer column, so nColCount - 1 is the number of user columns from
                // here on.
                nColCount++;
                DataGridReadOnly myCol1 = new DataGridReadOnly();
                myCol1.MappingName = "  ";
                myCol1.HeaderText = "  ";
                // Starts at 2 pixels. SetLastColWidth later widens it to fill whatever space is
                // left.
                myCol1.Width = 2;
                myCol1.Alignment = alignMent;
                tableDefStyle.GridColumnStyles.Add(myCol1);
                tableDefStyle.PreferredRowHeight = 22;
                tableDefStyle.RowHeaderWidth = nRowWidth;

                // Now add my tableDefinitionstyle to the table style collection
                this.TableStyles.Add(tableDefStyle);
                // Every column, the spacer included, resizes the spacer whenever any column width
                // changes.
                foreach (System.Windows.Forms.DataGridColumnStyle columnstyle
                    in this.TableStyles[0].GridColumnStyles)
                    columnstyle.WidthChanged += new EventHandler(col_WidthChanged);
            }
            catch (System.Exception E)
            {
                System.Diagnostics.Debug.WriteLine(E.ToString());
            }
        }  // public void SetColumns1(String[] colNames, Type[] types, String[][] strItems, int[] nWidths, int nRowWidth, HorizontalAlignment alignMent)

        /// <summary>
        /// A click above and to the left of cell (0,0), in the corner where the row and column
        /// headers meet, selects every row. For example, if the cell starts at (64, 20), a click at
        /// (10, 5) selects all rows.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (nColCount == 0 || nRows == 0) return;

                Rectangle rect;
                rect = new Rectangle();
                rect = this.GetCellBounds(0, 0);
                // Both coordinates must be smaller. A click in the column header or the row header
                // alone does nothing.
                if (e.X < rect.X && e.Y < rect.Y)
                {
                    for (int i = 0; i < nRows; i++) this.Select(i);
                }
            }
            catch (System.Exception E)
            {
                System.Diagnostics.Debug.WriteLine(E.ToString());
            }

        }  // private void Grid_MouseDown(object sender, MouseEventArgs e)
        
        /// <summary>
        /// Draws the prefix plus the 1-based row number in each row header, placed 16 pixels from
        /// the left edge, but only once columns exist and a prefix has been set.
        /// </summary>
        private void Grid_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                if (nColCount > 0 && strRowHead != "")
                {
                    for (int i = 0; i < nRows; i++)
                    {
                        Rectangle rect;
                        rect = new Rectangle();
                        rect = this.GetCellBounds(i, 0);
                        rect.Width = this.RowHeaderWidth;
                        rect.Y += 2;
                        rect.Height = rect.Height - 2;
                        string strBuf = "";
                        // With the prefix "Ch", row index 0 is labelled "Ch1".
                        strBuf = String.Format("{0}{1}", strRowHead, i + 1);
                        // Rows whose cell bounds, after trimming 2 pixels, are shorter than 4
                        // pixels get no label.
                        if (rect.Height < 4)
                        {
                            continue;
                        }
                        rect.X = 16;
                        e.Graphics.DrawString(strBuf, this.Font, new SolidBrush(Color.Black), rect);
                    }
                }
            }
            catch (System.Exception E)
            {
                System.Diagnostics.Debug.WriteLine(E.ToString());
            }

        }  // private void Grid_Paint(object sender, PaintEventArgs e)

        /// <summary>
        /// The argument is ignored, and the result is always the visibility of this grid's vertical
        /// scroll bar.
        /// </summary>
        protected bool IsScrollBarVisible(System.Windows.Forms.Control aControl)
        {
            return this.VertScrollBar.Visible;

        }  // protected bool IsScrollBarVisible(System.Windows.Forms.Control aControl)
        
        /// <summary>
        /// Stretches the last column, which is the spacer, to use the leftover width. The grid
        /// width minus 68 and minus the scroll bar width when visible is the space available; all
        /// other columns are subtracted from it. For a 600-pixel grid with no scroll bar and
        /// columns of 100 and 150, the spacer gets 600 - 68 - 250 = 282.
        /// </summary>
        public void SetLastColWidth()
        {
            // Check for null case.
            if(nColCount > 0)
            {
                System.Windows.Forms.GridColumnStylesCollection myGridCols =
                    this.TableStyles[0].GridColumnStyles;

                // Check if table is empty. A check on rows or columns.
                if(myGridCols.Count==0)
                    return;
                        
                // Find grid size and also consider borders.
                int borderwidth = this.Size.Width - 68;

                // Just to be sure to be sure.
                if(this.IsScrollBarVisible(this))
                    borderwidth = borderwidth - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
                        
                // Start processing from right end.
                // Get count of columns.
                int cols = this.TableStyles[0].GridColumnStyles.Count;
                // get index for last column.
                int index = cols - 1;
                // Used to track total size minus last column.
                int gridwidth = borderwidth;
                
                // Strting from 1st column to last column -1
                for (int counter=0; counter < index; counter++)
                {
                    // For Each Column in the column collection.
                    gridwidth -= myGridCols[counter].Width;
                }

                // When 2 pixels or less would be left, the last column keeps its current width
                // instead of shrinking.
                int ngap = 2;
                // Set the width of last column.
                if (gridwidth > ngap)
                    myGridCols[index].Width = gridwidth;
            }

        }  // public void SetLastColWidth()
        
        /// <summary>
        /// Keeps the spacer filling the grid as the control changes size.
        /// </summary>
        private void DmGrid_Resize(object sender, EventArgs e)
        {
            SetLastColWidth();

        }  // private void DmGrid_Resize(object sender, EventArgs e)

        /// <summary>
        /// Wired to every column in SetColumns1, so manually resizing any column gives the space
        /// back to, or takes it from, the spacer.
        /// </summary>
        private void col_WidthChanged(object sender, System.EventArgs e)
        {
            SetLastColWidth();
        }  // private void col_WidthChanged(object sender, System.EventArgs e)
        
        private void bindingManager_PositionChanged(object sender, EventArgs e)
        {   
        }  // private void bindingManager_PositionChanged(object sender, EventArgs e)
    }
}
