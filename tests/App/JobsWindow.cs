using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeviceManager.UI;
using Janus.Windows.UI.CommandBars;

namespace DeviceManager.Tests.App
{
	/// <summary>
	/// The main window as Main builds it (splash, DmMainFrame(splash), shown so DmMainFrame_Load
	/// runs), and the user's gestures on it: menu command keys through the Janus stand-in's
	/// command click, nav bar items, tree selection, message boxes answered.
	/// </summary>
	internal sealed class JobsWindow : IDisposable
	{
		public readonly DmMainFrame Frame;
		public string Reply = "OK";
		public readonly System.Collections.Generic.List<string> Boxes = new System.Collections.Generic.List<string>();
		readonly System.Windows.Forms.Timer boxes = new System.Windows.Forms.Timer { Interval = 100 };

		public JobsWindow()
		{
			boxes.Tick += AnswerMessageBoxes;
			boxes.Start();
			Frame = new DmMainFrame(new DmFlash());
			Frame.Show();
			Application.DoEvents();
		}

		public static T Get<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (f != null) return (T)f.GetValue(o);
			}
			throw new MissingFieldException(name);
		}

		public static object Call(object o, string name, params object[] args)
		{
			MethodInfo m = o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
				.First(x => x.Name == name && x.GetParameters().Length == args.Length);
			try { return m.Invoke(o, args); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}

		/// <summary>Clicks the menu command with the given key.</summary>
		public void Command(string key)
		{
			UICommandManager manager = Frame.uiCommandManager;
			UICommand command = manager.Commands.Cast<UICommand>().FirstOrDefault(c => c != null && c.Key == key) ?? new UICommand(key);
			typeof(UICommandManager).GetMethod("OnCommandClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, new object[] { command, null });
			Application.DoEvents();
		}

		/// <summary>Pops the context menu held in the window's field and clicks the item'th command of its popup with the given key.</summary>
		public void ContextCommand(string menu, string key, int item)
		{
			UIContextMenu context = Get<UIContextMenu>(Frame, menu);
			context.Show(Tree, 10, 10);
			ContextMenuStrip strip = Get<ContextMenuStrip>(context, "strip");
			ToolStripMenuItem popup = (ToolStripMenuItem)strip.Items[context.Commands.FindIndex(c => c != null && c.Key == key)];
			strip.Close();
			popup.DropDownItems[item].PerformClick();
			Application.DoEvents();
		}

		/// <summary>Clicks the nav bar item of a module: Calendar, Schedules, SmsMessages, Contacts, Templates.</summary>
		public void Module(string name)
		{
			int index = Array.IndexOf(new[] { "Calendar", "Schedules", "SmsMessages", "Contacts", "Templates" }, name);
			OfficeNavBar.OfficeNavBarArea bar = Get<OfficeNavBar.OfficeNavBarArea>(Frame, "officeNavBarAreaTree");
			Call(Frame, "officeNavBarAreaTree_NavBarItemClick", bar.NavBarItems[index], EventArgs.Empty);
			Application.DoEvents();
		}

		public TreeView Tree
		{
			get { return (TreeView)Frame.pnlTopGroups.Controls[0]; }
		}

		public ListView List
		{
			get { return Frame.lvDeviceInfo; }
		}

		/// <summary>Selects the tree node with the given text (depth first) and returns it.</summary>
		public TreeNode Select(string text)
		{
			TreeNode node = Find(Tree.Nodes, text);
			Tree.SelectedNode = node;
			Application.DoEvents();
			return node;
		}

		static TreeNode Find(TreeNodeCollection nodes, string text)
		{
			foreach (TreeNode n in nodes)
			{
				if (n.Text == text) return n;
				TreeNode found = Find(n.Nodes, text);
				if (found != null) return found;
			}
			return null;
		}

		public string[] Column(int index)
		{
			return List.Items.Cast<ListViewItem>().Select(i => i.SubItems[index].Text).ToArray();
		}

		/// <summary>Once a form of type T is visible, runs act on it (until act returns true).</summary>
		public static void WhenShown<T>(Func<T, bool> act) where T : Form
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
				if (f != null && act(f)) timer.Stop();
			};
			timer.Start();
		}

		/// <summary>
		/// Answers every message box while the window is open with the button named in Reply
		/// ("OK", "Yes", "No", "Cancel"; else the first button) and keeps its text in Boxes.
		/// </summary>
		void AnswerMessageBoxes(object sender, EventArgs e)
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name.Contains("MessageBox") && x.Visible).ToArray())
			{
				Button[] buttons = f.Controls.OfType<Button>().ToArray();
				Button b = buttons.FirstOrDefault(x => x.Text.Replace("&", "") == Reply) ?? buttons.FirstOrDefault();
				if (b == null) continue;
				FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
				Boxes.Add(text != null ? (string)text.GetValue(f) ?? "" : f.Text);
				b.PerformClick();
			}
		}

		/// <summary>Answers the next save-file dialog with the given file name.</summary>
		public static void SaveAs(string file)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.GetType().Name == "DialogForm");
				if (f == null) return;
				timer.Stop();
				All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
				All(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
			};
			timer.Start();
		}

		static Control[] All(Control c)
		{
			return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))).ToArray();
		}

		public static bool WaitFor(Func<bool> condition, int seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!condition())
			{
				if (DateTime.Now > end) return false;
				Application.DoEvents();
				Thread.Sleep(50);
			}
			return true;
		}

		public void Dispose()
		{
			boxes.Stop();
			foreach (string timer in new[] { "LogTimer", "timer1", "NetConnection" })
				Get<System.Windows.Forms.Timer>(Frame, timer).Stop();
			DmMainFrame.AutoResetEventFlag = false;
			if (DmMainFrame.Event != null) DmMainFrame.Event.Set();
			if (Frame.device != null && Frame.device.IsConnected) Frame.device.Stop();
			DmMainFrame.SendingOption = true;
			Frame.Dispose();
		}
	}
}
