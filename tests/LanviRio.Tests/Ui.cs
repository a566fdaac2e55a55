using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace LanviRio.Tests
{
    /// <summary>
    /// Runs test code on an STA thread, where the forms live. Message boxes, and forms the test
    /// names, are closed as soon as they show; their captions and texts are returned.
    /// </summary>
    static class Ui
    {
        public static List<string> Run(Action body, params string[] closeForms)
        {
            List<string> shown = new List<string>();
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (f.Visible && (f.GetType().Name == "MessageBoxForm" || closeForms.Contains(f.GetType().Name)))
                        {
                            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                            shown.Add(f.Text + ": " + (text == null ? "" : text.GetValue(f)));
                            f.Close();
                        }
                    }
                };
                timer.Start();
                try { body(); }
                catch (Exception ex) { error = ex; }
                timer.Stop();
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    f.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(120000))
                throw new TimeoutException("UI thread");
            if (error != null)
                throw new Exception("on the UI thread", error);
            return shown;
        }

        /// <summary>
        /// Shows a form and lets its Shown handler run, as the program's ShowDialog would.
        /// </summary>
        public static T Show<T>(T form) where T : Form
        {
            form.Show();
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return form;
        }

        /// <summary>
        /// Calls a private method: the code behind a licence check, which the tests start from.
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }
    }
}
