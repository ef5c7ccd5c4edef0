using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DeviceManager.Controls;
using Xunit;
using static DeviceManager.Tests.Controls.WinFormsHelp;

namespace DeviceManager.Tests.Controls
{
    [Collection("WinForms")]
    public class DeviceManagerControlsTests
    {
        [Fact]
        public void DmSortListView_SortsByTheClickedColumn_AndFindsARow()
        {
            var form = new Form();
            var lv = new DmSortListView { View = View.Details };
            form.Controls.Add(lv);
            form.Show();                            // the list sorts once it has a window
            lv.Columns.Add("IP Address");
            lv.Columns.Add("Name");
            lv.SetHeaderImageList();
            lv.SetComparerTypes(new[] { typeof(ListViewDotNumSort), typeof(ListViewTextSort) });
            foreach (var row in new[] { "10.0.0.10:b", "10.0.0.9:C", "9.1.1.1:a" })
                lv.Items.Add(row.Split(':')[0]).SubItems.Add(row.Split(':')[1]);
            SortOrder seen = SortOrder.None;
            lv.ColumnClick += (s, e) => seen = lv.SortOrder;
            Func<int, string> column = c => string.Join(" ", lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[c].Text));

            Raise(lv, "OnColumnClick", new ColumnClickEventArgs(0));
            Assert.Equal("9.1.1.1 10.0.0.9 10.0.0.10", column(0));
            Assert.Equal(SortOrder.Ascending, seen);
            Assert.Equal(0, lv.Columns[0].ImageIndex);

            Raise(lv, "OnColumnClick", new ColumnClickEventArgs(0));
            Assert.Equal("10.0.0.10 10.0.0.9 9.1.1.1", column(0));
            Assert.Equal(SortOrder.Descending, seen);

            // Text columns ignore case; a new column starts ascending.
            Raise(lv, "OnColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal("a b C", column(1));
            Assert.Equal(-1, lv.Columns[0].ImageIndex);

            Assert.Equal(1, lv.SearchString("10.0.0.10", 0));
            Assert.Equal(-1, lv.SearchString("10.0.0.1", 0));
            form.Close();
        }

        [Fact]
        public void DmGrid_BuildsItsColumnsOverATable()
        {
            var form = new Form();
            var grid = new DmGrid();
            form.Controls.Add(grid);
            grid.SetColumns1(new[] { "Name", "Kind", "Note", "On" },
                new[] { typeof(DataGridTextColumn), typeof(DataGridComboBoxColumn), typeof(DataGridEditComboBoxColumn), typeof(DataGridBoolColumn) },
                new[] { null, new[] { "A", "B" }, new[] { "x" }, null }, new[] { 80, 60, 60, 30 }, 40, HorizontalAlignment.Left);
            grid.AddRows(2);

            var styles = grid.TableStyles[0].GridColumnStyles;
            Assert.Equal(4, grid.Columns);
            Assert.Equal(5, styles.Count);          // plus the blank filler column
            var kind = Assert.IsType<DataGridComboBoxColumn>(styles[1]);
            Assert.Equal(ComboBoxStyle.DropDownList, kind.ColumnComboBox.DropDownStyle);
            Assert.Equal(new object[] { "A", "B" }, kind.ColumnComboBox.Items.Cast<object>());
            Assert.Equal(ComboBoxStyle.Simple, ((DataGridEditComboBoxColumn)styles[2]).ColumnComboBox.DropDownStyle);

            var table = (DataTable)grid.DataSource;
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("", table.Rows[1]["Name"]);
            Assert.Equal(false, table.Rows[1]["On"]);

            grid.SetComboItems(1, new StringCollection { "C" });
            Assert.Equal(new object[] { "C" }, kind.ColumnComboBox.Items.Cast<object>());

            // Editing a drop-down cell opens its combo over the cell, still a drop-down list.
            form.Show();
            grid.CurrentCell = new DataGridCell(0, 1);
            Assert.True(kind.ColumnComboBox.Visible);
            Assert.Equal(ComboBoxStyle.DropDownList, kind.ColumnComboBox.DropDownStyle);
            form.Close();
        }

        [Fact]
        public void DmSortTreeView_AddsFindsAndRemovesADeviceNode()
        {
            var tree = new DmSortTreeView();
            TreeNode site = tree.InsertGroup("Site", null);
            foreach (string ip in new[] { "10.0.0.10", "10.0.0.9", "9.1.1.1" })
                tree.InsertDevice(ip, site);

            Assert.Equal(new[] { "9.1.1.1", "10.0.0.9", "10.0.0.10" }, site.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Same(site.Nodes[1], tree.GetIPNode("10.0.0.9", null));
            Assert.Same(site, tree.GetNode("Site"));

            tree.RemoveDevice(null, "10.0.0.9");
            Assert.Null(tree.GetIPNode("10.0.0.9", null));
            Assert.Equal(2, tree.GetDeviceCount(site));
        }
    }
}
