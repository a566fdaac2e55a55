using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LanviRio;
using Xunit;

namespace LanviRio.Tests
{
    public class StartTests
    {
        static bool WaitFor(Func<bool> condition)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition() && sw.ElapsedMilliseconds < 30000)
                Thread.Sleep(50);
            return condition();
        }

        /// <summary>
        /// The program's own start, with a command file that opens a dialog (its icon comes from
        /// its .resx) through the main window's command.
        /// </summary>
        [Fact]
        public void MainShowsTheMainWindowAndReplaysACommandFile()
        {
            string cmdFile = Path.Combine(TestFiles.NewDir(), "cmd.txt");
            File.WriteAllText(cmdFile, "# opens a dialog\nMainForm_RAFwithHR()\n");
            Exception error = null;
            Thread ui = new Thread(() =>
            {
                try { typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[] { cmdFile } }); }
                catch (Exception ex) { error = ex; }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();

            Assert.True(WaitFor(() => error != null || (Program.mainform != null && Program.mainform.IsHandleCreated && Program.mainform.Visible)), "main window");
            MainForm form = Program.mainform;
            string[] menus = (string[])form.Invoke(new Func<string[]>(() =>
                form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
            Func<Form> dialog = () => (Form)form.Invoke(new Func<Form>(() => Application.OpenForms.OfType<RAFwithHR_Dlg>().FirstOrDefault()));
            bool replayed = WaitFor(() => error != null || dialog() != null);
            if (replayed)
                form.Invoke(new Action(() => dialog().Close()));
            form.Invoke(new Action(form.Close));

            Assert.True(ui.Join(10000));
            // Main closed the command log; the other tests in this process log on.
            typeof(CmdCenter).GetField("_logger", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            Assert.Null(error);
            Assert.Equal(new[] { "Utility", "Results", "Help" }, menus);
            Assert.True(replayed, "the command file was not replayed");
        }
    }
}
