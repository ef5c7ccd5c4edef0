using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace DeviceManager.Controls
{
    /// <summary>
    /// Combo hosted in a grid cell. It drops WM_KEYUP, so the key-up of the key that moved into the
    /// cell (Tab, arrows) does not reach the combo and change its selection.
    /// </summary>
    public class NoKeyUpCombo : ComboBox
    {
        private const int WM_KEYUP = 0x101;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_KEYUP) return;
            base.WndProc(ref m);

        }  // protected override void WndProc(ref Message m)

    }  // public class NoKeyUpCombo : ComboBox

    /// <summary>
    /// Drop-down column: the editable combo column, but the combo keeps the DropDownStyle its owner
    /// gave it (DmGrid sets DropDownList). When the combo is bound to a list with a ValueMember,
    /// the cell stores the ValueMember and shows the DisplayMember of the same row; a text that
    /// names no row leaves the cell as it was.
    /// </summary>
    public class DataGridComboBoxColumn : DataGridEditComboBoxColumn
    {
        protected override void Edit(CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            ComboBoxStyle style = ColumnComboBox.DropDownStyle;
            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            ColumnComboBox.DropDownStyle = style;

        }  // protected override void Edit(...)

        protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
        {
            object value = base.GetColumnValueAtRow(source, rowNum);
            object text = Lookup(value, ColumnComboBox.ValueMember, ColumnComboBox.DisplayMember);
            return (text == null) ? value : text;

        }  // protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)

        protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)
        {
            if (ColumnComboBox.DataSource is IList && ColumnComboBox.ValueMember != "")
            {
                value = Lookup(value, ColumnComboBox.DisplayMember, ColumnComboBox.ValueMember);
                if (value == null) return;
            }
            base.SetColumnValueAtRow(source, rowNum, value);

        }  // protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)

        /// <summary>
        /// Finds the row of the combo's list whose fromMember equals key (compared as text) and
        /// returns its toMember, or null when there is no bound list or no such row.
        /// </summary>
        private object Lookup(object key, string fromMember, string toMember)
        {
            IList list = ColumnComboBox.DataSource as IList;
            if (list == null || ColumnComboBox.ValueMember == "") return null;
            foreach (object item in list)
            {
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(item);
                if (Convert.ToString(props[fromMember].GetValue(item)) == Convert.ToString(key))
                    return props[toMember].GetValue(item);
            }
            return null;

        }  // private object Lookup(object key, string fromMember, string toMember)

    }  // public class DataGridComboBoxColumn : DataGridEditComboBoxColumn
}
