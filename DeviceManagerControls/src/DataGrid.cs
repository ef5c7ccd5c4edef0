using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceManager.Controls
{
    /// <summary>
    /// Plain text column with a boxed white edit field.
    /// </summary>
    public class DataGridTextColumn : DataGridTextBoxColumn
    {
        public DataGridTextColumn()
        {
            this.TextBox.BorderStyle = BorderStyle.FixedSingle;
            this.TextBox.BackColor = Color.White;
            this.TextBox.ForeColor = Color.Black;
        }  // public DataGridTextColumn()

        protected override void Dispose(bool disposing)
        {
            base.Dispose (disposing);

        }  // protected override void Dispose(bool disposing)

    }  // public class DataGridTextColumn : DataGridTextBoxColumn

    /// <summary>
    /// Allows only digits and control keys such as backspace. Pasted text gets past this check.
    /// </summary>
    public class DataGridNumberColumn : DataGridTextBoxColumn
    {
        public DataGridNumberColumn()
        {
            this.TextBox.BorderStyle = BorderStyle.FixedSingle;
            this.TextBox.BackColor = Color.White;
            this.TextBox.ForeColor = Color.Black;
            this.TextBox.KeyPress += new KeyPressEventHandler(DataGridNumberColumn_KeyPress);

        }  // public DataGridNumberColumn()

        private void DataGridNumberColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)) e.Handled = true;

        }  // private void DataGridNumberColumn_KeyPress(object sender, KeyPressEventArgs e)

        protected override void Dispose(bool disposing)
        {
            if (disposing) this.TextBox.KeyPress -= new KeyPressEventHandler(DataGridNumberColumn_KeyPress);
            base.Dispose(disposing);

        }  // protected override void Dispose(bool disposing)

    }  // public class DataGridNumberColumn : DataGridTextBoxColumn

    /// <summary>
    /// Allows letters A-Z and a-z, digits and '_', up to 30 characters. Control keys are always let
    /// through, so deleting still works at the limit.
    /// </summary>
    public class DataGridAgNameColumn : DataGridTextBoxColumn
    {
        public DataGridAgNameColumn()
        {
            this.TextBox.BorderStyle = BorderStyle.FixedSingle;
            this.TextBox.BackColor = Color.White;
            this.TextBox.ForeColor = Color.Black;
            this.TextBox.KeyPress += new KeyPressEventHandler(DataGridAgNameColumn_KeyPress);

        }  // public DataGridAgNameColumn()

        private void DataGridAgNameColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar)) e.Handled = false;
            else if (this.TextBox.Text.Length == 30) e.Handled = true;
            else if (e.KeyChar == '_' || Char.IsDigit(e.KeyChar) || 
                (e.KeyChar >= 'a' && e.KeyChar <= 'z') || (e.KeyChar >= 'A' && e.KeyChar <= 'Z')) e.Handled = false;
            else e.Handled = true;

        }  // private void DataGridAgNameColumn_KeyPress(object sender, KeyPressEventArgs e)

        protected override void Dispose(bool disposing)
        {
            if (disposing) this.TextBox.KeyPress -= new KeyPressEventHandler(DataGridAgNameColumn_KeyPress);
            base.Dispose(disposing);

        }  // protected override void Dispose(bool disposing)

    }  // public class DataGridAgNameColumn : DataGridTextBoxColumn

    /// <summary>
    /// Digits plus at most one '.'.
    /// </summary>
    public class DataGridFloatColumn : DataGridTextBoxColumn
    {
        public DataGridFloatColumn()
        {
            this.TextBox.BorderStyle = BorderStyle.FixedSingle;
            this.TextBox.BackColor = Color.White;
            this.TextBox.ForeColor = Color.Black;
            this.TextBox.KeyPress += new KeyPressEventHandler(DataGridFloatColumn_KeyPress);
        }

        private void DataGridFloatColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar))
                e.Handled = false;
            else if (e.KeyChar == '.')
            {
                if (this.TextBox.Text.IndexOf('.') > -1) e.Handled = true;
                else e.Handled = false;
            }
            else if (Char.IsDigit(e.KeyChar))
                e.Handled = false;
            else
                e.Handled = true;
        }  // private void DataGridFloatColumn_KeyPress(object sender, KeyPressEventArgs e)

        protected override void Dispose(bool disposing)
        {
            if (disposing) this.TextBox.KeyPress -= new KeyPressEventHandler(DataGridFloatColumn_KeyPress);
            base.Dispose(disposing);

        }  // protected override void Dispose(bool disposing)

    }  // public class DataGridFloatColumn : DataGridTextBoxColumn

    /// <summary>
    /// Digits and '.', but not a leading dot or two dots in a row. Octet values and the number of
    /// parts are not checked.
    /// </summary>
    public class DataGridIPColumn : DataGridTextBoxColumn
    {
        public DataGridIPColumn()
        {
            this.TextBox.BorderStyle = BorderStyle.FixedSingle;
            this.TextBox.BackColor = Color.White;
            this.TextBox.ForeColor = Color.Black;
            this.TextBox.KeyPress += new KeyPressEventHandler(DataGridIPColumn_KeyPress);
        }

        private void DataGridIPColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar))
                e.Handled = false;
            else if (e.KeyChar == '.')
            {
                if (this.TextBox.Text == "" || this.TextBox.Text[this.TextBox.Text.Length - 1] == '.') e.Handled = true;
                else e.Handled = false;
            }
            else if (Char.IsDigit(e.KeyChar))
                e.Handled = false;
            else
                e.Handled = true;
        }  // private void DataGridIPColumn_KeyPress(object sender, KeyPressEventArgs e)

        protected override void Dispose(bool disposing)
        {
            if (disposing) this.TextBox.KeyPress -= new KeyPressEventHandler(DataGridIPColumn_KeyPress);
            base.Dispose(disposing);

        }  // protected override void Dispose(bool disposing)

    }  // public class DataGridIPColumn : DataGridTextBoxColumn

    /// <summary>
    /// Column that never opens an editor (Edit is empty). The current cell is painted in the
    /// selection colour so the user can see where the focus is.
    /// </summary>
    public class DataGridReadOnly : DataGridTextBoxColumn
    {
        private int column;
        public DataGridReadOnly()
        {
            column = -2;
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            try
            {
                try
                {
                    // first find out what column number this is (only want to do it once)
                    DataGrid dg = this.DataGridTableStyle.DataGrid;
                    // -2 means the column index has not been looked up yet. If IndexOf fails, it
                    // is tried again on the next paint.
                    if (column == -2)
                    {
                        int i = this.DataGridTableStyle.GridColumnStyles.IndexOf(this);
                        if (i > -1) column = i;
                    }
                    // if this is the current row and cell then paint just like "selected" but then un"focused"
                    if (dg.CurrentRowIndex == rowNum)
                        if (dg.CurrentCell.ColumnNumber == column)
                        {
                            backBrush = new SolidBrush(System.Drawing.SystemColors.ActiveCaption);
                            foreBrush = new SolidBrush(Color.White);
                        }
                }
                catch (Exception)
                {
                    
                }
            } 
            finally
            {
                // In finally, so the cell is always painted, even if the highlight logic throws.
                base.Paint(g,bounds,source,rowNum,backBrush,foreBrush,alignToRight);
                
            }
        }  // protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        
        protected override void Edit(System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
        }
    } // public class DataGridReadOnly : DataGridTextBoxColumn
    
    /// <summary>
    /// Text column that swaps its text box for an editable combo while the cell is being edited.
    /// The value is written back either when focus leaves the combo or on Commit.
    /// </summary>
    public class DataGridEditComboBoxColumn : DataGridTextBoxColumn
    {
        private int _rowNum;
        public NoKeyUpCombo ColumnComboBox = null; 
        private CurrencyManager _source = null;
        private bool _isEditing = false;

        public DataGridEditComboBoxColumn() 
            : base()
        {
            ColumnComboBox =  new NoKeyUpCombo();
            ColumnComboBox.Leave += new EventHandler(LeaveComboBox);
            ColumnComboBox.Enter += new EventHandler(ComboMadeCurrent);
            ColumnComboBox.SelectionChangeCommitted += new EventHandler(ComboStartEditing);
        }  // public DataGridEditComboBoxColumn() 

        private void ComboMadeCurrent(object sender, EventArgs e)
        {
            _isEditing = true;
        }  // private void ComboMadeCurrent(object sender, EventArgs e)

        private void ComboStartEditing(object sender, EventArgs e)
        {
            _isEditing = true;
            // Tells the grid the cell is dirty, so Commit runs when the user moves away.
            base.ColumnStartedEditing((Control) sender);
        }  // private void ComboStartEditing(object sender, EventArgs e)

        private void LeaveComboBox(object sender, EventArgs e)
        {
            // Writes the value only if the combo was entered. _isEditing is cleared so Commit does
            // not write it a second time.
            if(_isEditing)
            {
                System.Diagnostics.Debug.WriteLine("Leave " + ColumnComboBox.Text);
                SetColumnValueAtRow(_source, _rowNum, ColumnComboBox.Text);
                _isEditing = false;
                this.Invalidate();
            }
            this.ColumnComboBox.Hide();
        }  // private void LeaveComboBox(object sender, EventArgs e)

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            try
            {
                // readOnly is passed through; read-only cells keep the base text box and never
                // get the combo, which otherwise reuses the text box bounds.
                base.Edit (source, rowNum, bounds, readOnly, instantText, cellIsVisible);
                if (readOnly) return;
                _rowNum = rowNum;
                _source = source;

                // The combo takes the text box's parent, position and width, then stays on top
                // with focus while the text box is hidden.
                ColumnComboBox.Parent = this.TextBox.Parent;
                ColumnComboBox.DropDownStyle = ComboBoxStyle.Simple;

                ColumnComboBox.Location = this.TextBox.Location;
                ColumnComboBox.Size = new Size(this.TextBox.Size.Width, ColumnComboBox.Size.Height);                
                ColumnComboBox.Text = this.TextBox.Text;

                this.TextBox.Visible = false;
                ColumnComboBox.Visible = true;
                ColumnComboBox.BringToFront();
                ColumnComboBox.Focus();
            }
            catch (System.Exception E)
            {
                System.Diagnostics.Debug.WriteLine(E.ToString());
            }

        }  // protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)

        protected override bool Commit(System.Windows.Forms.CurrencyManager dataSource, int rowNum)
        {
            // commit unless the value cannot be written, because we will leave item unedited if leaving
            // the rare occurance when nothing entered and we move off is negligable
            try
            {
                // Returns false if writing the value fails, so the grid keeps the cell in edit mode.
                // Errors also go to debug output.
                if (_isEditing)
                {
                    System.Diagnostics.Debug.WriteLine("Commit : " + ColumnComboBox.Text);
                    SetColumnValueAtRow(dataSource, rowNum, ColumnComboBox.Text);
                    _isEditing = false;
                }
            }
            catch (System.Exception E)
            {
                System.Diagnostics.Debug.WriteLine(E.ToString());
                return false;
            }
            return true;

        }  // protected override bool Commit(System.Windows.Forms.CurrencyManager dataSource, int rowNum)

    }  // public class DataGridEditComboBoxColumn : DataGridTextBoxColumn
}
