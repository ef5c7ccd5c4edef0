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

		public JobsWindow()
		{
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

		/// <summary>Answers every message box shown until the returned timer is stopped with the button given ("OK", "Yes", "No", "Cancel").</summary>
		public static System.Windows.Forms.Timer Answer(string button)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name.Contains("MessageBox")).ToArray())
				{
					Button b = f.Controls.OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == button);
					if (b != null) b.PerformClick();
				}
			};
			timer.Start();
			return timer;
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
