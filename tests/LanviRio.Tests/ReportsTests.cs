/*
 * Runs the shared analysis once through a Lazy MainForm, then opens each report as the menu does
 * and reads its cell table and text. _analyse writes the reference and the TAF for 231 and 232,
 * points the main window at the TAF folder and analyses them; BrowsersTests reads the same
 * instance. Report re-registers that window's commands, replays MainForm_Report with a kind
 * number, reads the newest open form and closes it. Row finds a row by its first cell, such as a
 * record name, SUM, GROSS or Average.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanviRio;
using Xunit;
using static LanviRio.ecgmap;

namespace LanviRio.Tests
{
    /// <summary>
    /// Report windows on engine results of two synthetic records, 231 and 232 (650 s at 360 Hz,
    /// V at 350..390 s and a V couplet at 451 s, AF from 500.5 s to 520.5 s, VF from 550.5 s to
    /// 555.5 s). 231's TAF misses the V at 390 s, sees the couplet's second beat as N, shuts down
    /// from 420.2 s to 425.2 s, has AF from 510.5 s to 530.5 s, misses the VF and has a false VF at
    /// 600.5 s. 232's TAF is the reference with a shutdown from 440.2 s to 442.2 s.
    /// </summary>
    public class ReportsTests
    {
        internal static readonly Lazy<MainForm> _results = new Lazy<MainForm>(_analyse);

        static MainForm _analyse()
        {
            // Beats 350 to 390 in steps of ten, plus the couplet 451 and 452, are V in the
            // reference.
            var v = new HashSet<int> { 350, 360, 370, 380, 390, 451, 452 };
            string dir = TestFiles.NewDir();
            foreach (string record in new[] { "231", "232" })
            {
                bool one = record == "231";
                var refAnns = new List<WFDB_ann>();
                var lines = new List<string>();
                // These marks, in seconds, stay for 232 only. 232 gains U marks at 440.2 and 442.2
                // below, while 231 gets its own set.
                var marks = new SortedDictionary<double, string> { { 500.5, "{" }, { 520.5, "}" }, { 550.5, "[" }, { 555.5, "]" } };
                if (one)
                    marks = new SortedDictionary<double, string> { { 510.5, "{" }, { 530.5, "}" }, { 600.5, "[" }, { 605.5, "]" }, { 420.2, "U" }, { 425.2, "U" } };
                else
                    marks.Add(440.2, "U"); 
                if (!one)
                    marks.Add(442.2, "U");
                foreach (int k in Enumerable.Range(1, 650))
                {
                    refAnns.Add(TestFiles.Ann(k * 360, v.Contains(k) ? ANNOTATION.PVC : ANNOTATION.NORMAL));
                    // 231 leaves out beat 390 and beats 421 to 425 inside its shutdown; 232 leaves
                    // out 441 and 442.
                    if (!(one && (k == 390 || (k > 420 && k <= 425))) && !(!one && k > 440 && k <= 442))
                        lines.Add(k * 360 + "\t" + (v.Contains(k) && !(one && k == 452) ? "V" : "N"));
                    // (int)m.Key picks the beat the mark follows; 420.2 s is written after beat
                    // 420 as 151272.
                    foreach (var m in marks.Where(m => (int)m.Key == k))
                        lines.Add((int)(m.Key * 360) + "\t" + m.Value);
                }
                // 180180, 187380, 198180 and 199980 are 500.5, 520.5, 550.5 and 555.5 s at 360 Hz.
                refAnns.AddRange(new[] { TestFiles.Ann(180180, ANNOTATION.RHYTHM, "(AFIB"), TestFiles.Ann(187380, ANNOTATION.RHYTHM, "(N"),
                    TestFiles.Ann(198180, ANNOTATION.VFON), TestFiles.Ann(199980, ANNOTATION.VFOFF) });
                // The rhythm and VF notes were appended after the beats, so the annotations are
                // sorted by time before writing.
                TestFiles.WriteRecord("MIT-BIH", record, 651, refAnns.OrderBy(a => a.time));
                File.WriteAllLines(Path.Combine(dir, record + ".txt"), lines);
            }
            MainForm main = null;
            Ui.Run(() =>
            {
                main = new MainForm();
                CmdCenter.RunCmd("MainForm_setFolder", dir);
                // Analyze gets the job list read from the private _checkedJobs field of the window
                // that setFolder filled.
                main.Analyze(Ui.Call(main, "_checkedJobs") as List<MainForm.AnalyzeJob>, true, true, true, true);
            });
            return main;
        }

        /// <summary>
        /// The text of the report that Report opened last.
        /// </summary>
        static string _text;

        /// <summary>
        /// Opens a report from the main window's Results as the menu does, returns its table.
        /// </summary>
        static string[,] Report(int kind)
        {
            MainForm main = _results.Value;
            string[,] table = null;
            Ui.Run(() =>
            {
                // Commands go to the main window that registered them last.
                Ui.Call(main, "_registerCommands");
                CmdCenter.RunCmd("MainForm_Report", kind);
                // The report is taken as the last of Application.OpenForms, so it must be the
                // newest open form.
                Form report = Application.OpenForms.Cast<Form>().Last();
                // _table and _textBox are declared on rfBase, so the lookup names that type.
                table = Ui.Get<string[,]>(report, "_table", typeof(rfBase));
                _text = Ui.Get<TextBox>(report, "_textBox", typeof(rfBase)).Text;
                report.Close();
            });
            return table;
        }

        static string[] Row(string[,] table, string first)
        {
            // First throws if no row starts with that text.
            int r = Enumerable.Range(0, table.GetLength(0)).First(i => table[i, 0] == first);
            return Enumerable.Range(0, table.GetLength(1)).Select(c => table[r, c]).ToArray();
        }

        [Fact]
        public void QrsVebReport()
        {
            string[,] t = Report(0);
            Assert.Equal(new[] { "231", "339", "1", "0", "0", "0", "5", "0", "0", "5", "1", "0", "98.29", "100.00", "71.43", "100.00", "0.00" }, Row(t, "231"));
            Assert.Equal("12", Row(t, "SUM")[6]);
            Assert.Equal("85.71", Row(t, "GROSS")[14]);
            Assert.Equal("98.86", Row(t, "Average")[12]);
        }

        [Fact]
        public void MatrixReportSumsThePairs()
        {
            string[,] t = Report(2);
            // Rows and columns in the report's order N V F Q S O X.
            Assert.Equal("1", t[2 + 1, 2 + 0]);
            Assert.Equal("7", t[2 + 0, 2 + 6]);
        }

        [Fact]
        public void ShutdownReportAveragesTheTime()
        {
            string[,] t = Report(3);
            // Column 9 reads 5 for 231, the sum is 7, and both GROSS and Average come to 7/2 =
            // 3.50.
            Assert.Equal("5", Row(t, "231")[9]);
            Assert.Equal("7", Row(t, "SUM")[9]);
            Assert.Equal("3.50", Row(t, "GROSS")[9]);
            Assert.Equal("3.50", Row(t, "Average")[9]);
        }

        [Fact]
        public void RunReport()
        {
            string[,] t = Report(4);
            Assert.Equal(new[] { "0", "1" }, Row(t, "231").Skip(1).Take(2));
            Assert.Equal(new[] { "50", "100", "-", "-", "50", "50" }, Row(t, "GROSS").Skip(13));
        }

        [Fact]
        public void EpisodeReportComputesDurations()
        {
            string[,] t = Report(6);
            // Each AF episode lasts 0:00:20, which gives the SUM of 40 s. Column 7 is 50 for 231,
            // and both the GROSS and Average values are 75.
            Assert.Equal(new[] { "231", "1", "0", "1", "0", "100", "100", "50", "50", "0:00:20", "0:00:20" }, Row(t, "231"));
            Assert.Equal("0:00:40", Row(t, "SUM")[9]);
            Assert.Equal("75", Row(t, "GROSS")[7]);
            Assert.Equal("75", Row(t, "Average")[7]);
            // Every column of the text stands apart from the next.
            foreach (string first in new[] { "231", "GROSS", "Average" })
                Assert.Equal(Row(t, first).Where(c => c != ""), _text.Split('\n').First(l => l.StartsWith(first)).Split(new[] { ' ', '\r' }, StringSplitOptions.RemoveEmptyEntries));
            Assert.Equal(new[] { "0", "1" }, Row(Report(7), "231").Skip(1).Take(2));
        }

        [Fact]
        public void AlarmAndFalseEpisodeReports()
        {
            // The shared results are changed in place, so this alarm time stays on 232's VF run
            // for later reads. 00:09:10.500 and 00:09:15.500 are that run's 550.5 s and 555.5 s.
            _results.Value._epics[1].getRunList(1, false)[0].alarmTime = "00:09:11";
            Assert.Equal(new[] { "232", "00:09:10.500", "00:09:15.500" }, Row(Report(9), "232").Take(3));
            // 00:10:00.500 is 231's false VF at 600.5 s.
            Assert.Equal(new[] { "231", "00:10:00.500" }, Row(Report(11), "231").Take(2));
        }

        [Fact]
        public void HeartRateReport()
        {
            string[,] t = Report(12);
            Assert.Equal(new[] { "231", "4893.75", "345", "20700", "6.28" }, Row(t, "231"));
            Assert.Equal("694", Row(t, "SUM")[2]);
            Assert.Equal("5.15", Row(t, "GROSS")[4]);
            Assert.Equal("4.99", Row(t, "Average")[4]);
            // A replayed Report on a main window without results opens an empty report.
            Ui.Run(() =>
            {
                // The new window registers its commands last, so the replayed command goes to it
                // and opens an rfRMS_RR with no results.
                MainForm empty = new MainForm();
                Ui.Call(empty, "_registerCommands");
                CmdCenter.RunCmd("MainForm_Report", 12);
                Assert.IsType<rfRMS_RR>(Application.OpenForms.Cast<Form>().Last());
            });
        }

        [Fact]
        public void ExportsWriteTheTableWithNullCellsEmpty()
        {
            MainForm main = _results.Value;
            string dir = TestFiles.NewDir();
            string[,] table = null;
            Ui.Run(() =>
            {
                rfVF_False report = Ui.Show(new rfVF_False(main._epics, false));
                report.OnFormClosedTrigger += r => { };
                table = Ui.Get<string[,]>(report, "_table", typeof(rfBase));
                // One cell is nulled so each export must write it as an empty field.
                table[1, 1] = null;
                foreach (string kind in new[] { "Csv", "Excel", "Word", "Txt" })
                    CmdCenter.RunCmd("rfVF_False_Export" + kind, Path.Combine(dir, "r." + kind));
                report.Close();
            });
            // The expected CSV lines join cells with commas and write null cells as empty.
            string[] rows = Enumerable.Range(0, table.GetLength(0)).Select(r => string.Join(",", Enumerable.Range(0, table.GetLength(1)).Select(c => table[r, c] ?? ""))).ToArray();
            Assert.Equal(rows, File.ReadAllLines(Path.Combine(dir, "r.Csv")));
            Assert.Equal(rows.Select(r => r.Replace(",", "\t")), File.ReadAllLines(Path.Combine(dir, "r.Excel")));
            // The Word file has one extra first line, which is skipped before comparing.
            Assert.Equal(rows.Select(r => r.Replace(",", "\t")), File.ReadAllLines(Path.Combine(dir, "r.Word")).Skip(1));
            Assert.Contains("False Vfib Segments", File.ReadAllText(Path.Combine(dir, "r.Txt")));
        }
    }
}
