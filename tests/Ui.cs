using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>Reflection access to a form's own members, and a person's part in modal dialogs.</summary>
    public static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, Any).GetValue(o);
        }

        public static void Set(object o, string field, object value)
        {
            o.GetType().GetField(field, Any).SetValue(o, value);
        }

        public static object Call(object o, string method, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethods(Any).First(x => x.Name == method && x.GetParameters().Length == args.Length);
            return m.Invoke(o, args);
        }

        /// <summary>Runs <paramref name="act"/> while a timer answers the dialogs that open: the
        /// newest open form is handed to <paramref name="answer"/>, which may open another dialog
        /// (answered in turn).</summary>
        public static void WithAnswers(Action act, Func<Form, bool> answer)
        {
            var t = new Timer { Interval = 200 };
            DateTime end = DateTime.Now.AddSeconds(60);
            t.Tick += (s, e) =>
            {
                Form[] open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray();
                if (open.Length == 0) return;
                if (DateTime.Now > end)
                {
                    // nobody answers: close every dialog so the test fails instead of hanging
                    foreach (Form f in open)
                        if (f.Modal) f.DialogResult = DialogResult.Cancel;
                    return;
                }
                answer(open.Last());
            };
            t.Start();
            try { act(); } finally { t.Stop(); t.Dispose(); }
        }

        /// <summary>Accepts a folder dialog, which shows the path it was given.</summary>
        public static bool AcceptFolder(Form f)
        {
            return f.GetType().Name == "DialogForm" && Press(f, "OK");
        }

        /// <summary>Picks the first entry of a selection dialog (frmCmpSel, frmFXSel, ...) of type T.</summary>
        public static bool PickFirst<T>(Form f) where T : Form
        {
            if (!(f is T)) return false;
            var lst = Get<ListBox>(f, "lstSel");
            if (lst.Items.Count == 0)
            {
                // the list loads when the dialog is activated, which a display without a window
                // manager may not do
                if (f.Tag == null) { f.Tag = 1; Call(f, "fillSel"); }
                return false;
            }
            lst.SelectedIndex = 0;
            Get<Button>(f, "butSelect").PerformClick();
            return true;
        }

        /// <summary>Presses the named button of a message box or dialog.</summary>
        public static bool Press(Form f, string text)
        {
            Button b = All(f).OfType<Button>().FirstOrDefault(x => x.Text == text);
            if (b == null) return false;
            b.PerformClick();
            return true;
        }

        public static System.Collections.Generic.IEnumerable<Control> All(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in All(x)) yield return y;
            }
        }
    }
}
