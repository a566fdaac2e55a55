/*
 * Tests that drive MainForm on the UI thread, through CmdCenter commands and its own methods,
 * against reference records and algorithm files that TestFiles writes. One test checks how a
 * folder is listed, with format, database, record, rate and checked state per row. It also checks
 * that the MainForm_Analyze command yields no results without a licence, while calling Analyze
 * directly compares the checked rows. The other test aborts from a second thread and checks that
 * the worker stops between records.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LanviRio;
using Xunit;
using static LanviRio.ecgmap;

namespace LanviRio.Tests
{
    public class AnalysisTests
    {
        /// <summary>
        /// 650 beats at k times every samples, with k from 1 and every tenth beat a PVC; at 360
        /// samples apart that spans 650 seconds, inside the 660-second records written below.
        /// </summary>
        static List<WFDB_ann> Beats(int every)
        {
            return Enumerable.Range(1, 650).Select(k => TestFiles.Ann(k * every, k % 10 == 0 ? ANNOTATION.PVC : ANNOTATION.NORMAL)).ToList();
        }

        static DataGridView Grid(MainForm main)
        {
            return Ui.Get<DataGridView>(main, "dataGridView_TAF");
        }

        [Fact]
        public void TheFolderIsListedAndAnalysedOnlyBehindTheLicence()
        {
            TestFiles.WriteRecord("MIT-BIH", "201", 660, Beats(360));
            TestFiles.WriteRecord("CU", "cu02", 660, Beats(250));
            string dir = TestFiles.NewDir();
            TestFiles.WriteAtr(Path.Combine(dir, "201_alg.atr"), Beats(360));
            File.WriteAllLines(Path.Combine(dir, "cu02_alg.txt"), Beats(250).Select(a => a.time + "\t" + mitTOamii((byte)a.anntyp, true)));
            File.WriteAllText(Path.Combine(dir, "e0104.txt"), " 0:00:01.000      250     N    0    0    0\n 0:00:02.000      500     V    0    0    0\n");
            // A name that matches no known record, so the row is listed unchecked with database,
            // record and rate left empty.
            File.WriteAllText(Path.Combine(dir, "none.txt"), "10\tN\n");

            MainForm main = null;
            List<string> shown = Ui.Run(() =>
            {
                main = Ui.Show(new MainForm());
                CmdCenter.RunCmd("MainForm_setFolder", dir);
                string[][] rows = Grid(main).Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Take(6).Select(c => c.Value.ToString()).ToArray()).ToArray();
                Assert.Equal(new[] { "True", "201_alg.atr", "BIN-MIT", "MIT-BIH", "201", "360" }, rows[0]);
                Assert.Equal(new[] { "True", "cu02_alg.txt", "TXT-TL-AAMI/AHA", "CU", "cu02", "250" }, rows[1]);
                Assert.Equal(new[] { "True", "e0104.txt", "TXT-AAMI/AHA", "ESC", "e0104", "250" }, rows[2]);
                Assert.Equal(new[] { "False", "none.txt", "TXT-TL-AAMI/AHA", "", "", "" }, rows[3]);

                // Without a licence the command stops at the login window asserted below, so no
                // comparison results are stored.
                CmdCenter.RunCmd("MainForm_Analyze");
                Assert.Empty(main._bxbs);

                // Unchecks the e0104 row (index 2), so the direct Analyze call below leaves its
                // result slot null.
                CmdCenter.RunCmd("MainForm_checkRow", 2, false);
                // Analyze is called directly with the jobs from the private _checkedJobs, and row
                // 1 reaching Done shows the comparison runs past the licence check that the
                // command met.
                main.Analyze(Ui.Call(main, "_checkedJobs") as List<MainForm.AnalyzeJob>, true, false, false, false);
                Assert.Equal("Done", Grid(main).Rows[1].Cells[8].Value);
                main.Close();
            }, "ServerLoginForm");
            Assert.Contains(shown, s => s.Contains("License") || s.Contains("Server"));
            // 36 and 315 are the beats with k from 300 to 650: 351 in all, 36 of them multiples of
            // ten, so only beats from 300 seconds on are counted, at 360 Hz and 250 Hz alike.
            Assert.Equal(new[] { 36, 36 }, main._bxbs.Take(2).Select(b => b.getPairNum("Vv")));
            Assert.Equal(new[] { 315, 315 }, main._bxbs.Take(2).Select(b => b.getPairNum("Nn")));
            Assert.Null(main._bxbs[2]);
            Assert.All(main._rxrs, Assert.Null);
        }

        [Fact]
        public void AbortStopsTheWorkerBetweenRecords()
        {
            TestFiles.WriteRecord("MIT-BIH", "202", 660, Beats(360));
            string dir = TestFiles.NewDir();
            for (int i = 0; i < 12; i++)
                TestFiles.WriteAtr(Path.Combine(dir, "202_" + i.ToString("D2") + ".atr"), Beats(360));
            // A warm engine compares a record in half a millisecond; a long first TAF gives the
            // abort thread time to be scheduled before the second record starts.
            TestFiles.WriteAtr(Path.Combine(dir, "202_00.atr"), Enumerable.Range(1, 20000).Select(k => TestFiles.Ann(k * 360, ANNOTATION.NORMAL)));

            MainForm main = null;
            Ui.Run(() =>
            {
                main = Ui.Show(new MainForm());
                CmdCenter.RunCmd("MainForm_setFolder", dir);
                // As AnalyzeDlg's Abort button does, as soon as the worker runs.
                new Thread(() =>
                {
                    // Spins until the worker has started, so the abort comes during the first,
                    // long record rather than before analysis begins.
                    while (!main.IsAnalyzing())
                        Thread.Sleep(1);
                    main.AbortAnalyzing();
                }).Start();
                main.Analyze(Ui.Call(main, "_checkedJobs") as List<MainForm.AnalyzeJob>, true, false, false, false);
                main.Close();
            });
            // The result array is sized for all twelve jobs even after an abort; at most the first
            // record finishes, and the last slot is never filled.
            Assert.Equal(12, main._bxbs.Length);
            Assert.True(main._bxbs.Count(b => b != null) < 2);
            Assert.Null(main._bxbs[11]);
        }
    }
}
