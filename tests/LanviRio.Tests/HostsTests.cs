/*
 * Runs the program's download, automation, update and logout code against local servers from the
 * StandIns namespace. A test that needs a server starts a WebStandIn or PlayerStandIn on a free
 * port and drives the program through forms or static methods inside Ui.Run. It then stops the
 * server; where the test asserts before stopping, it stops in finally. Web traffic reaches the
 * server because StartWeb sets WebRequest.DefaultWebProxy to it, and the tests lay out files under
 * the server's root by host name and path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using LanviRio;
using LiveUpdate;
using StandIns;
using Xunit;

namespace LanviRio.Tests
{
    public class HostsTests
    {
        /// <summary>
        /// A web stand-in on a free port with its own folder, reached as the program reaches it
        /// through http_proxy.
        /// </summary>
        static WebStandIn StartWeb(string root)
        {
            // Port 0 lets the system choose a free port, read back through web.Port.
            WebStandIn web = new WebStandIn(0, root);
            web.Start();
            // The default proxy applies to every later WebRequest in the process and is not reset
            // here.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", web.Port);
            return web;
        }

        [Fact]
        public void DownloadsAServedRecordAndFailsCleanlyOnAMissingOne()
        {
            string root = TestFiles.NewDir();
            // The record is written where the download path maps under the root, then the local
            // annotation and header copies of 101 and 102 are deleted, so the program must fetch
            // them.
            SyntheticRecord.Write(Path.Combine(root, "www.physionet.org", "physiobank", "database", "mitdb"), "101", 20);
            foreach (string f in new[] { DBFileBase.GetAnnFile("MIT-BIH", "101"), DBFileBase.GetHeaFile("MIT-BIH", "101"), DBFileBase.GetAnnFile("MIT-BIH", "102") })
                File.Delete(f);
            WebStandIn web = StartWeb(root);
            bool served = false, heaServed = false, missing = true;
            var shown = Ui.Run(() =>
            {
                Ui.Show(new MainForm());
                // Off the UI thread, as the analysis worker downloads, and on it with DownloadDlg.
                Thread worker = new Thread(() => served = DBFileBase.MakeAnnFileExist("MIT-BIH", "101"));
                worker.Start();
                while (!worker.Join(10))
                    Application.DoEvents();
                heaServed = DBFileBase.MakeHeaFileExist("MIT-BIH", "101");
                // Record 102 is not on the server: the call must return false, leave no file and
                // show a message starting "Network Downloading Failed", which Ui.Run collects in
                // shown.
                missing = DBFileBase.MakeAnnFileExist("MIT-BIH", "102");
            });
            web.Stop();

            Assert.True(served && heaServed);
            // The downloaded file must match the served one byte for byte.
            Assert.Equal(File.ReadAllBytes(Path.Combine(root, "www.physionet.org", "physiobank", "database", "mitdb", "101.atr")),
                File.ReadAllBytes(DBFileBase.GetAnnFile("MIT-BIH", "101")));
            Assert.False(missing);
            Assert.False(File.Exists(DBFileBase.GetAnnFile("MIT-BIH", "102")));
            Assert.Contains(shown, s => s.StartsWith("Network Downloading Failed"));
        }

        [Fact]
        public void AutomationPlaysARunSetAgainstThePlayer()
        {
            foreach (string record in new[] { "103", "104" })
                TestFiles.WriteRecord("MIT-BIH", record, 600, new WFDB_ann[0]);
            PlayerStandIn player = new PlayerStandIn(0, 600);
            player.Start();
            string[] times = null;
            // The worker must reach the grid on the UI thread; Ui.Run clears the check again.
            Control.CheckForIllegalCrossThreadCalls = true;
            Ui.Run(() =>
            {
                MECG_Panel panel = Ui.Show(new MECG_Panel());
                // The panel connects to the player's port, and Run Set opens SelectDB_Dlg, which
                // the handler below answers.
                Ui.Get<NumericUpDown>(panel, "numericUpDown_PortMECG").Value = player.Port;
                Ui.Get<Button>(panel, "button_ConnectMECG").PerformClick();
                Ui.Get<Button>(panel, "button_RunSet").PerformClick();
                Button run = Ui.Get<Button>(panel, "button_Run");
                run.PerformClick();
                // The button's text changes while the set plays, and the loop pumps messages until
                // it reads Run again.
                while (run.Text != "Run")
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                // Column 2 of each grid row holds the result text, which must start with "OK 0"
                // for both records.
                times = Ui.Get<DataGridView>(panel, "dataGridView_RunSet").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value.ToString()).ToArray();
                panel.Close();
            }, new Dictionary<string, Action<Form>> {
                { "SelectDB_Dlg", f => CmdCenter.RunCmd("SelectDB_Dlg_OK", "MIT-BIH", new List<string> { "103", "104" }) } });
            player.Stop();

            Assert.Equal(2, times.Length);
            Assert.All(times, t => Assert.StartsWith("OK 0", t));
        }

        [Fact]
        public void UpdateCheckPromptsOnlyForANewerVersionNotIgnored()
        {
            string root = TestFiles.NewDir();
            string dir = Path.Combine(root, "apps.example_800", "Release", "RDCA", "AP", "Main");
            Directory.CreateDirectory(dir);
            WebStandIn web = StartWeb(root);
            ToolLiveUpdate update = new ToolLiveUpdate();
            try
            {
                File.WriteAllText(Path.Combine(dir, "latest.txt"), "1.0.0.0\nLanviRio_1.0.0.0\n");
                update.CheckLatestVersionThread(null);
                File.WriteAllText(Path.Combine(dir, "latest.txt"), "2.0.0.0\nLanviRio_2.0.0.0\n");
                update.CheckLatestVersionThread("2.0.0.0");
                // A newer version not ignored needs the prompt, which is not set here.
                Assert.ThrowsAny<Exception>(() => update.CheckLatestVersionThread("1.5.0.0"));
            }
            finally
            {
                web.Stop();
            }
        }

        [Fact]
        public void LogoutWithoutALoginLeavesTheStatusLineLoggedOut()
        {
            WebStandIn web = StartWeb(TestFiles.NewDir());
            string status = null;
            try
            {
                Ui.Run(() =>
                {
                    MainForm main = Ui.Show(new MainForm());
                    // Logout is replayed without any login before it, and the account label must
                    // read "Not logged in".
                    CmdCenter.RunCmd("MainForm_Logout");
                    status = Ui.Get<ToolStripStatusLabel>(main, "toolStripStatusLabel_Account").Text;
                    main.Close();
                });
            }
            finally
            {
                web.Stop();
            }
            Assert.Equal("Not logged in", status);
        }
    }
}
