/*
 * Drives the error browsers and per-record dialogs over the MainForm that ReportsTests builds
 * lazily, so the analysis of records 231 and 232 runs once and is shared. SaveAndLoad shows a
 * browser built from results and reads its root nodes. It exports them to a folder, then shows a
 * browser built with null, replays that browser's load command with the exported XML and reads its
 * tree again. The other tests replay selection and close commands through CmdCenter, some from a
 * worker thread via Ui.RunCmdFromWorker, and expect the form to end up hidden.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanviRio;
using Xunit;
using static LanviRio.ecgmap;

namespace LanviRio.Tests
{
    /// <summary>
    /// The error browsers and per-record dialogs on the results of ReportsTests' analysis.
    /// </summary>
    public class BrowsersTests
    {
        /// <summary>
        /// Reading Value runs ReportsTests._analyse on first use. Every later test in either class
        /// sees the same MainForm and its _bxbs, _rxrs and _epics arrays.
        /// </summary>
        static MainForm Main { get { return ReportsTests._results.Value; } }

        static string[] Tree(Form browser)
        {
            // Only root nodes are read, one per record, with text such as "231.txt(7)" whose
            // bracketed number the tests compare.
            return Ui.Get<TreeView>(browser, "treeView_Error").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        /// <summary>
        /// The browser's tree, then the tree of a browser in Load mode after ExportToDir saved it.
        /// </summary>
        static string[][] SaveAndLoad(Func<bool, Form> browser, string xml, string dir = null)
        {
            // Without a folder, each call exports into a fresh one, so no run reads another's XML.
            // The shutdown test passes its own folder so it can parse the file afterwards.
            dir = dir ?? TestFiles.NewDir();
            string[] saved = null, loaded = null;
            Assert.NotNull(Main);
            Ui.Run(() =>
            {
                // browser(false) builds the form from results; browser(true) builds it with null,
                // the empty form that the load command fills.
                Form b = Ui.Show(browser(false));
                saved = Tree(b);
                // ExportToDir is invoked by reflection so one helper serves every browser type
                // passed in; the file it writes must carry the name given in xml.
                b.GetType().GetMethod("ExportToDir").Invoke(b, new object[] { dir });
                b.Close();
                Form l = Ui.Show(browser(true));
                // The command name comes from the form's type name. "bxbErrorBrowser" first
                // becomes "bxbErrorErrorBrowser" and the second Replace turns it back.
                // "shutdownBrowser" becomes "shutdownErrorBrowser", giving
                // "shutdownErrorBrowser_loadErrorFile".
                CmdCenter.RunCmd(l.GetType().Name.Replace("Browser", "ErrorBrowser").Replace("ErrorErrorBrowser", "ErrorBrowser") + "_loadErrorFile", Path.Combine(dir, xml));
                loaded = Tree(l);
                l.Close();
            });
            return new[] { saved, loaded };
        }

        [Fact]
        public void BeatBrowserSavesAndLoadsARecordWithoutErrors()
        {
            // A record whose run found no errors is appended, so the tree must also show a zero
            // entry, 234.txt(0), and keep it through the round trip.
            bxb clean = new bxb();
            clean.SetDatabase("MIT-BIH");
            clean.SetRecord("234");
            clean._testAnnFile = "234.txt";
            bxb[] results = Main._bxbs.Concat(new[] { clean }).ToArray();
            string[][] trees = SaveAndLoad(load => new bxbErrorBrowser(load ? null : results), "bxbError.xml");
            Assert.Equal(new[] { "231.txt(7)", "232.txt(2)", "234.txt(0)" }, trees[0]);
            // The loaded tree must equal the saved one node for node, so the XML keeps both the
            // record order and the counts.
            Assert.Equal(trees[0], trees[1]);
        }

        [Fact]
        public void RunEpisodeAndShutdownBrowsersRoundTrip()
        {
            string[][] runs = SaveAndLoad(load => new rxrErrorBrowser(load ? null : Main._rxrs), "rxrError.xml");
            Assert.Equal(new[] { "231.txt(5)", "232.txt(6)" }, runs[0]);
            Assert.Equal(runs[0], runs[1]);
            string[][] episodes = SaveAndLoad(load => new epicErrorBrowser(load ? null : Main._epics), "epicError.xml");
            Assert.Equal(new[] { "231.txt(4)", "232.txt(4)" }, episodes[0]);
            Assert.Equal(episodes[0], episodes[1]);
            string dir = TestFiles.NewDir();
            // This browser gets a known folder so the XML it wrote can be opened below.
            string[][] shutdowns = SaveAndLoad(load => new shutdownBrowser(load ? null : Main._bxbs), "shutdownPeriods.xml", dir);
            Assert.Equal(new[] { "231.txt(1)", "232.txt(1)" }, shutdowns[0]);
            Assert.Equal(shutdowns[0], shutdowns[1]);
            // Each record is its own TAF element, not nested in the one before.
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(Path.Combine(dir, "shutdownPeriods.xml"));
            Assert.Equal(2, doc.SelectNodes("/shutdownPeriods/TAF").Count);
        }

        [Fact]
        public void RunBrowserShowsTheReselectedRecordAndClosesFromAnyThread()
        {
            string record = null;
            rxr[] results = Main._rxrs;
            Ui.Run(() =>
            {
                rxrErrorBrowser browser = Ui.Show(new rxrErrorBrowser(results));
                // Record 0 is selected again after record 1, so the label must follow each
                // selection, not the first one.
                foreach (int root in new[] { 0, 1, 0 })
                    CmdCenter.RunCmd("rxrErrorBrowser_treeView_Error_AfterSelect", new[] { root });
                record = Ui.Get<Label>(browser, "label_Record").Text;
                // The close is replayed from a worker thread; the test expects null back and the
                // form no longer visible.
                Assert.Null(Ui.RunCmdFromWorker("rxrErrorBrowser_FormClosed", DialogResult.OK));
                Assert.False(browser.Visible);
            });
            // The label text is compared after Ui.Run returns, with the record name of the first
            // run result.
            Assert.Equal(results[0].record, record);
        }

        [Fact]
        public void RunMatrixCountsTheRunsOfEachCellAndRecordDialogsCloseFromAnyThread()
        {
            Dictionary<string, string> cells = null;
            rxr result = Main._rxrs[0];
            bxb beats = Main._bxbs[0];
            Ui.Run(() =>
            {
                rxrMatrix_Dlg dlg = Ui.Show(new rxrMatrix_Dlg(result, false));
                // Only controls whose names are nine characters long, such as label_S21, are kept;
                // other names in the panel fall out.
                cells = Ui.Get<TableLayoutPanel>(dlg, "tableLayoutPanel_Matrix").Controls.Cast<Control>()
                    .Where(c => c.Name.Length == 9).ToDictionary(c => c.Name, c => c.Text);
                // The close command's name starts with the dialog's caption, so it is built from
                // dlg.Text.
                Assert.Null(Ui.RunCmdFromWorker(dlg.Text + "_rxrMatrix_Close"));
                Assert.False(dlg.Visible);
                Nmiss_Dlg nmiss = Ui.Show(new Nmiss_Dlg(beats));
                Assert.Null(Ui.RunCmdFromWorker("Nmiss_bxbMatrix_Close"));
                Assert.False(nmiss.Visible);
            });
            Assert.Equal(new[] { "1", "1", "1", "0" }, new[] { "label_S21", "label_S60", "label_P06", "label_S22" }.Select(n => cells[n]));
        }

        [Fact]
        public void AOneSignalRecordAfterATwoSignalOneKeepsTheWaveformUsable()
        {
            // 650 beats one second apart at 360 samples a second, with a PVC at beat 400; the 1
            // passed to WriteRecord makes 233 the one-signal record of the test's name.
            var beats = Enumerable.Range(1, 650).Select(k => TestFiles.Ann(k * 360, k == 400 ? ANNOTATION.PVC : ANNOTATION.NORMAL)).ToList();
            TestFiles.WriteRecord("MIT-BIH", "233", 651, beats, 1);
            bxb one = new bxb();
            one.SetDatabase("MIT-BIH");
            one.SetRecord("233");
            one._testType = FileType.FILE_TXT_TL_AAMI;
            // Every reference time is labelled N, so the PVC at beat 400 is read as N and the
            // browser has an error to show.
            one.SetTAF(TestFiles.WriteTL(beats.Select(a => a.time + "\tN")));
            Assert.Equal(0, one.Run());
            bxb two = Main._bxbs[0];
            Ui.Run(() =>
            {
                // The shared result comes first, so the second pass of the loop switches the
                // waveform from that record to the one-signal record 233.
                bxbErrorBrowser browser = Ui.Show(new bxbErrorBrowser(new[] { two, one }));
                foreach (int record in new[] { 0, 1 })
                {
                    CmdCenter.RunCmd("bxbErrorBrowser_treeView_Error_AfterSelect", new[] { record });
                    // A path three deep under the record's root is selected after the root itself.
                    CmdCenter.RunCmd("bxbErrorBrowser_treeView_Error_AfterSelect", new[] { record, 0, 0 });
                }
                annGraph top = Ui.Get<annGraph>(Ui.Get<annControl>(browser, "annCtrl"), "mUpZ");
                // OnMouseMove is protected on Control, so reflection sends a move at (100, 100) to
                // the upper graph mUpZ; the test fails if that throws.
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(top, new object[] { new MouseEventArgs(MouseButtons.None, 0, 100, 100, 0) });
                Assert.Null(Ui.RunCmdFromWorker("bxbErrorBrowser_FormClosed", DialogResult.OK));
                Assert.False(browser.Visible);
            });
        }
    }
}
