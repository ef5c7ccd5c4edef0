using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataGridLab;
using Mono.Data.Sqlite;
using Xunit;
using static DeviceManager.Tests.Controls.WinFormsHelp;

namespace DeviceManager.Tests.DataGridLab
{
    /// <summary>
    /// frmTest over the demo database the build puts under "C:" in the test's folder (the working
    /// directory): it loads from and saves to the Desktop\DataGridLab copy.
    /// </summary>
    [Collection("WinForms")]
    public class FrmTestTests
    {
        const string LoadedDb = "C:/Documents and Settings/Administrator/Desktop/DataGridLab/DatagridTest.mdb";

        static frmTest Open(out DataGrid grid)
        {
            var form = new frmTest();
            form.Show();
            grid = form.Controls.OfType<DataGrid>().Single();
            grid.Refresh();                         // the first paint hooks the button column to the grid
            return form;
        }

        [Fact]
        public void Grid_LoadsThePersonRows_WithTheStyledColumns()
        {
            var form = Open(out DataGrid grid);
            var table = ((DataSet)grid.DataSource).Tables["Employees"];
            var styles = grid.TableStyles["Employees"].GridColumnStyles.Cast<DataGridColumnStyle>();

            Assert.Equal(4, table.Rows.Count);
            Assert.Equal(new[] { typeof(DataGridComboBoxColumn), typeof(DataGridDTPColumn), typeof(DataGridTextBoxColumn),
                typeof(DataGridHyperlinkColumn), typeof(DataGridTextBoxColumn), typeof(DataGridTextBoxColumn),
                typeof(DataGridButtonColumn.ButtonColumn) }, styles.Select(s => s.GetType()));
            Assert.Equal("Johor", grid[0, 0]);      // the combo shows the state's name for its id
            Assert.Equal(new DateTime(2005, 1, 15), grid[0, 1]);
            Assert.Equal("Ahmad Zaki", grid[0, 2]);
            Assert.Equal("http://www.example.com/ahmad", grid[0, 3]);
            form.Close();
        }

        [Fact]
        public void ButtonCell_Click_ReportsItsRowAndColumn()
        {
            var form = Open(out DataGrid grid);
            var cell = grid.GetCellBounds(1, 6);

            var shown = MessageBoxesShownBy(() =>
                Raise(grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0)));

            Assert.Equal(new[] { "Row = 1", "Column = 6", "Siti Aminah" }, shown);
            form.Close();
        }

        [Fact]
        public void Button1_SavesAnEditedRow_ThatReadsBack()
        {
            // The demo data is put back afterwards, for the other tests.
            string demo = Path.GetTempFileName();
            File.Copy(LoadedDb, demo, true);
            try
            {
                var form = Open(out DataGrid grid);
                grid.CurrentCell = new DataGridCell(1, 0);  // the combo opens over the cell
                var combo = grid.Controls.OfType<ComboBox>().Single(c => c.Visible);
                combo.SelectedIndex = combo.FindStringExact("Melaka");
                grid.CurrentCell = new DataGridCell(1, 1);  // the date picker opens over the cell
                grid.Controls.OfType<DateTimePicker>().Single().Value = new DateTime(2006, 2, 3);
                grid.CurrentCell = new DataGridCell(1, 5);
                grid[1, 5] = "WKL 9";
                grid.CurrentCell = new DataGridCell(2, 2);  // moving to another row ends the row's edit

                form.Controls.OfType<Button>().Single().PerformClick();
                form.Close();

                using (var conn = new SqliteConnection("Data Source=" + LoadedDb))
                {
                    conn.Open();
                    var cmd = new SqliteCommand("select Negeri, TarikhDaftar, NoPlat from person where ID_Person = 2", conn);
                    using (var r = cmd.ExecuteReader())
                    {
                        Assert.True(r.Read());
                        Assert.Equal(3L, r.GetInt64(0));
                        Assert.Equal(new DateTime(2006, 2, 3), r.GetDateTime(1));
                        Assert.Equal("WKL 9", r.GetString(2));
                    }
                }
            }
            finally
            {
                File.Copy(demo, LoadedDb, true);
                File.Delete(demo);
            }
        }

        /// <summary>Runs act, closing each message box it opens and keeping its text.</summary>
        static List<string> MessageBoxesShownBy(Action act)
        {
            var shown = new List<string>();
            var text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
                .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            var t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().DeclaringType == typeof(MessageBox)).ToArray())
                {
                    shown.Add((string)text.GetValue(f));
                    f.Close();
                }
            };
            t.Start();
            try { act(); } finally { t.Dispose(); }
            return shown;
        }
    }
}
