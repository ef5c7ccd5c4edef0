// Example: the DeviceManager.Controls controls on one form.
using System;
using System.Drawing;
using System.Windows.Forms;
using DeviceManager.Controls;

static class Program
{
    [STAThread]
    static void Main()
    {
        var form = new Form { Text = "DeviceManager.Controls", ClientSize = new Size(640, 420) };

        var tree = new DmSortTreeView { Dock = DockStyle.Left, Width = 180 };
        TreeNode site = tree.InsertGroup("Site", null);
        foreach (string ip in new[] { "10.0.0.10", "10.0.0.9", "192.168.1.5" })
            tree.InsertDevice(ip, site);
        site.Expand();

        // Click a header to sort; click it again to reverse.
        var list = new DmSortListView { Dock = DockStyle.Top, Height = 150, View = View.Details, FullRowSelect = true };
        list.Columns.Add("IP Address", 120);
        list.Columns.Add("Name", 120);
        list.SetHeaderImageList();
        list.SetComparerTypes(new[] { typeof(ListViewDotNumSort), typeof(ListViewTextSort) });
        foreach (string row in new[] { "10.0.0.10 pump", "10.0.0.9 valve", "192.168.1.5 meter" })
            list.Items.Add(row.Split(' ')[0]).SubItems.Add(row.Split(' ')[1]);

        var grid = new DmGrid { Dock = DockStyle.Fill };
        form.Controls.Add(grid);
        form.Controls.Add(list);
        form.Controls.Add(tree);
        grid.RowHeading = "Ch";
        grid.SetColumns1(new[] { "Name", "Kind", "Port", "On" },
            new[] { typeof(DataGridTextColumn), typeof(DataGridComboBoxColumn), typeof(DataGridNumberColumn), typeof(DataGridBoolColumn) },
            new[] { null, new[] { "Pump", "Valve", "Meter" }, null, null }, new[] { 120, 90, 60, 40 }, 50, HorizontalAlignment.Left);
        grid.AddRows(3);

        Application.Run(form);
    }
}
