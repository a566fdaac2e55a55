using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace LanviRio.Tests
{
    /// <summary>
    /// Runs test code on one STA thread, where all the forms live: Mono delivers the Windows
    /// Forms synchronization context's posts (WebClient's completion among them) to the first UI
    /// thread only. Message boxes, and forms the test names, are closed as soon as they show;
    /// their captions and texts are returned.
    /// </summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        static readonly Thread _thread = _startThread();

        static Thread _startThread()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action action in _queue.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        public static List<string> Run(Action body, params string[] closeForms)
        {
            return Run(body, new Dictionary<string, Action<Form>>(), closeForms);
        }

        /// <summary>
        /// As Run, and a form of a type named in onShow gets that action once it shows (a modal
        /// dialog's own commands, as a replay would give them).
        /// </summary>
        public static List<string> Run(Action body, Dictionary<string, Action<Form>> onShow, params string[] closeForms)
        {
            HashSet<Form> handled = new HashSet<Form>();
            List<string> shown = new List<string>();
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            _queue.Add(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (f.Visible && onShow.ContainsKey(f.GetType().Name) && handled.Add(f))
                            onShow[f.GetType().Name](f);
                        else if (f.Visible && (f.GetType().Name == "MessageBoxForm" || closeForms.Contains(f.GetType().Name)))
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
                // A test that checks cross-thread access leaves it unchecked for the next one.
                Control.CheckForIllegalCrossThreadCalls = false;
                timer.Stop();
                timer.Dispose();
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    f.Dispose();
                done.Set();
            });
            if (!done.WaitOne(120000))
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

        public static T Get<T>(object target, string field, Type declaring = null)
        {
            return (T)(declaring ?? target.GetType()).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// The names of the commands that CmdCenter has registered now.
        /// </summary>
        public static string[] Commands()
        {
            var map = (System.Collections.IDictionary)typeof(CmdCenter).GetField("_cmdMap", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return map.Keys.Cast<string>().ToArray();
        }

        /// <summary>
        /// Runs a command on another thread, as a replay from off the UI thread would, with
        /// cross-thread control access checked; this thread pumps messages meanwhile. Returns
        /// what the command threw, or null.
        /// </summary>
        public static Exception RunCmdFromWorker(string name, params object[] args)
        {
            Exception error = null;
            Control.CheckForIllegalCrossThreadCalls = true;
            Thread worker = new Thread(() =>
            {
                try { CmdCenter.RunCmd(name, args); }
                catch (Exception ex) { error = ex; }
            });
            worker.Start();
            while (!worker.Join(10))
                Application.DoEvents();
            Control.CheckForIllegalCrossThreadCalls = false;
            return error;
        }
    }
}
