// Example: the ALDAREX.Controls controls on one form.
using System;
using System.Drawing;
using System.Windows.Forms;
using ALDAREX.Controls;

static class Program
{
    [STAThread]
    static void Main()
    {
        var form = new Form { Text = "ALDAREX.Controls", ClientSize = new Size(420, 300) };
        int y = 10;
        Action<string, Control> add = (label, c) =>
        {
            form.Controls.Add(new Label { Text = label, Location = new Point(10, y + 3), AutoSize = true });
            c.Location = new Point(130, y);
            form.Controls.Add(c);
            y += 30;
        };
        add("Digits only", new NumericTextBox());
        add("Digits and a dot", new DotTextBox());
        add("File name", new NameTextBox());
        var ip = new IPControl();
        ip.SetIP("192.168.1.20");
        add("IP address", ip);

        var list = new SearchListView { View = View.Details, Size = new Size(270, 100) };
        list.Columns.Add("IP Address", 130);
        list.Columns.Add("Name", 130);
        list.Items.Add("192.168.1.20").SubItems.Add("pump");
        list.Items.Add("192.168.1.21").SubItems.Add("valve");
        add("Devices", list);
        y += 80;

        // Finds the IP control's address in the list; the folder button opens DirBrowser.
        var find = new Button { Text = "Find IP", Location = new Point(130, y) };
        find.Click += (s, e) =>
        {
            int i = list.SearchString(ip.GetIP(), 0);
            if (i > -1) list.Items[i].Selected = true;
            list.Focus();
        };
        var browse = new Button { Text = "Folder...", Location = new Point(220, y) };
        browse.Click += (s, e) =>
        {
            var dir = new DirBrowser();
            if (dir.ShowDialog() == DialogResult.OK) form.Text = dir.ReturnPath;
        };
        form.Controls.Add(find);
        form.Controls.Add(browse);

        Application.Run(form);
    }
}
