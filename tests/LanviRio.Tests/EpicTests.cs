/*
 * Checks the AF and VF episode comparison on a synthetic record, and an epic rebuilt through
 * InsertRunMatrix. The first test writes reference rhythm and VF annotations plus a TAF with brace
 * and bracket marks at 250 Hz, runs epic, and then reads run lists by kind index and side. The
 * second fills the run matrix directly and reads it back through getRunList and getFPR.
 */
using System.Collections.Generic;
using System.Linq;
using LanviRio;
using Xunit;
using static LanviRio.ecgmap;

namespace LanviRio.Tests
{
    public class EpicTests
    {
        static KeyValuePair<int, int> Span(double from, double to)
        {
            // Seconds become 360 Hz samples, truncated; 320.5 s gives 115380.
            return new KeyValuePair<int, int>((int)(from * 360), (int)(to * 360));
        }

        [Fact]
        public void MatchesAfAndVfEpisodesOfASyntheticRecord()
        {
            // Reference: AF from 320.5 s to 340.5 s, VF from 400.5 s to 410.5 s. TAF: AF from
            // 330.5 s to 350.5 s (partial overlap), no VF there, a false VF from 500.5 s to 505.5 s.
            var refAnns = new List<WFDB_ann>();
            foreach (int k in Enumerable.Range(1, 600))
            {
                refAnns.Add(TestFiles.Ann(k * 360, ANNOTATION.NORMAL));
                // A "(AFIB" rhythm note half a second after beat 320 opens AF, and "(N" after beat
                // 340 closes it.
                if (k == 320) refAnns.Add(TestFiles.Ann(k * 360 + 180, ANNOTATION.RHYTHM, "(AFIB"));
                if (k == 340) refAnns.Add(TestFiles.Ann(k * 360 + 180, ANNOTATION.RHYTHM, "(N"));
                if (k == 400) refAnns.Add(TestFiles.Ann(k * 360 + 180, ANNOTATION.VFON));
                if (k == 410) refAnns.Add(TestFiles.Ann(k * 360 + 180, ANNOTATION.VFOFF));
            }
            TestFiles.WriteRef("MIT-BIH", "epic1", refAnns);
            var marks = new Dictionary<int, string> { { 330, "{" }, { 350, "}" }, { 500, "[" }, { 505, "]" } };
            var lines = new List<string>();
            foreach (int k in Enumerable.Range(1, 600))
            {
                lines.Add((k * 250 + 5) + "\tN");
                if (marks.ContainsKey(k))
                    lines.Add((k * 250 + 125) + "\t" + marks[k]);
            }
            epic ep = new epic();
            ep.SetDatabase("MIT-BIH");
            ep.SetRecord("epic1");
            ep.SetTAF(TestFiles.WriteTL(lines));
            ep._testType = FileType.FILE_TXT_TL_AAMI;
            ep._testFreq = 250;
            Assert.Equal(0, ep.Run());

            // Index 0 holds the AF runs and index 1 the VF runs, as the asserted spans show. false
            // reads the reference side and true reads the TAF side.
            epic_run refAF = ep.getRunList(0, false).Single();
            epic_run tstAF = ep.getRunList(0, true).Single();
            Assert.Equal(Span(320.5, 340.5), new KeyValuePair<int, int>(refAF.startTime1, refAF.endTime1));
            // Each run lists the overlapping episodes of the other side: the TAF's 330.5 to 350.5
            // s here, and the reference's in the TAF run.
            Assert.Equal(new[] { Span(330.5, 350.5) }, refAF.epic2List);
            Assert.Equal(new[] { Span(320.5, 340.5) }, tstAF.epic2List);
            // The reference run gathers the 20 TAF beats inside it, 321 to 340 s, as lower-case
            // labels at converted times: 321*250+5 becomes 321*360+7.
            Assert.Equal(20, refAF.annList.Count);
            Assert.All(refAF.annList, l => Assert.Equal('n', l.Value));
            Assert.Equal(321 * 360 + 7, refAF.annList[0].Key);
            Assert.All(tstAF.annList, l => Assert.Equal('N', l.Value));

            // No TAF episode overlaps the reference VF, and the TAF's only VF run starts at 500.5
            // s.
            Assert.Empty(ep.getRunList(1, false).Single().epic2List);
            Assert.Equal(Span(500.5, 505.5).Key, ep.getRunList(1, true).Single().startTime1);
            // AF has no TAF run without overlap, while the false VF is one.
            Assert.Equal(new[] { 0, 1 }, new[] { ep.getFPR(0), ep.getFPR(1) });
            // Kind 4 has no runs in this record, so its list is null rather than empty.
            Assert.Null(ep.getRunList(4, false));
            // 300 s at 360 Hz is 108000 samples, printed with hours.
            Assert.Equal("00:05:00.000", ep.sampleToTimeLineFormat(300 * 360));
        }

        [Fact]
        public void AnInstanceRebuiltThroughInsertRunMatrixKeepsItsEpisodes()
        {
            epic ep = new epic();
            var overlap = new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(10, 20) };
            // The overlap list passed in is stored as it is, which Assert.Same checks below.
            ep.InsertRunMatrix(4, true, 5, 15, overlap, new List<KeyValuePair<int, char>>());
            ep.InsertRunMatrix(1, true, 30, 40, new List<KeyValuePair<int, int>>(), new List<KeyValuePair<int, char>>());

            // [4, 1] is kind 4 on the side passed as true.
            Assert.Same(overlap, ep.getRunList()[4, 1][0].epic2List);
            Assert.Equal(1, ep.getFPR(1));
            Assert.Equal(0, ep.getFPR(4));
        }
    }
}
