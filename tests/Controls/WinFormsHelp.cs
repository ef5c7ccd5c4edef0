using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DeviceManager.Tests.Controls
{
    /// <summary>Raises a control's protected On* event methods, as the window system would.</summary>
    static class WinFormsHelp
    {
        public static void Raise(Control c, string method, EventArgs e)
        {
            c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .First(m => m.Name == method && m.GetParameters().Length == 1)
                .Invoke(c, new object[] { e });
        }

        /// <summary>True when the control refuses the typed character.</summary>
        public static bool Refuses(Control c, char ch)
        {
            var e = new KeyPressEventArgs(ch);
            Raise(c, "OnKeyPress", e);
            return e.Handled;
        }

        /// <summary>Clicks the named button of the first open dialog that has it, once a modal loop runs.</summary>
        public static void ClickWhenShown(string button, Action<Form> before = null)
        {
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    var b = f.Controls.OfType<Button>().FirstOrDefault(x => x.Text == button);
                    if (b == null) continue;
                    t.Stop();
                    before?.Invoke(f);
                    b.PerformClick();
                    return;
                }
            };
            t.Start();
        }
    }
}
