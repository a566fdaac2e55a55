using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanviRio;
using Xunit;

namespace LanviRio.Tests
{
    public class StartTests
    {
        /// <summary>
        /// The program's own start, with a command file that opens a dialog (its icon comes from
        /// its .resx) through the main window's command.
        /// </summary>
        [Fact]
        public void MainShowsTheMainWindowAndReplaysACommandFile()
        {
            string cmdFile = Path.Combine(TestFiles.NewDir(), "cmd.txt");
            // Parts beyond a command's arguments are passed over; the file ends while the dialog's
            // own replay timer runs.
            File.WriteAllText(cmdFile, "# opens a dialog\nMainForm_OtherDB(extra,parts)\n");
            string[] menus = null;
            bool replayed = false;
            Ui.Run(() =>
            {
                Timer watch = new Timer { Interval = 50 };
                watch.Tick += (s, e) =>
                {
                    MainForm form = Program.mainform;
                    if (form == null || !form.Visible)
                        return;
                    menus = form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                    Form dialog = Application.OpenForms.OfType<OwnDB_Panel>().FirstOrDefault();
                    if (dialog != null)
                    {
                        replayed = true;
                        dialog.Close();
                    }
                    else if (replayed)
                    {
                        watch.Stop();
                        form.Close();
                    }
                };
                watch.Start();
                typeof(MainForm).Assembly.EntryPoint.Invoke(null, new object[] { new string[] { cmdFile } });
                watch.Dispose();
                // Main closed the command log; the other tests in this process log on.
                typeof(CmdCenter).GetField("_logger", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            });
            Assert.Equal(new[] { "Utility", "Results", "Help" }, menus);
            Assert.True(replayed, "the command file was not replayed");
        }
    }
}
