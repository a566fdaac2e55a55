/*
 * Runs the beat-by-beat comparison on synthetic records in the MIT-BIH folders and checks pair
 * counts, time pairs, statistics and shutdown periods. RunSynthetic writes a reference and a
 * time-label TAF at 250 Hz and sets the test fields. Run must then return 0 before any getter is
 * read. The last test fills a bxb through InsertPairMatrix alone and reads the same lookups back.
 */
using System.Collections.Generic;
using System.Linq;
using LanviRio;
using Xunit;
using static LanviRio.ecgmap;

namespace LanviRio.Tests
{
    public class BxbTests
    {
        /// <summary>
        /// Reference: a beat a second at 360 Hz for 700 s, V at 330 s and 360 s, S at 350 s. The TAF
        /// (time labels at 250 Hz, 5 samples late) misses 310 s, adds 320.5 s, reads V as N at
        /// 330 s, N as V at 340 s, S as N at 350 s, and shuts down from 400.2 s to 410.2 s. A
        /// missed beat at 100 s lies before the comparison starts.
        /// </summary>
        static bxb RunSynthetic()
        {
            // Reference beat k sits at k*360 samples, k seconds at 360 Hz.
            var refAnns = Enumerable.Range(1, 700).Select(k => TestFiles.Ann(k * 360,
                k == 330 || k == 360 ? ANNOTATION.PVC : k == 350 ? ANNOTATION.APC : ANNOTATION.NORMAL));
            TestFiles.WriteRef("MIT-BIH", "bxb1", refAnns);

            var lines = new List<string>();
            foreach (int k in Enumerable.Range(1, 700))
            {
                // Beat 100 is dropped before the comparison starts, 310 is a plain miss, and 401
                // to 410 are the ten beats inside the shutdown.
                if (k == 100 || k == 310 || (k > 400 && k <= 410))
                    continue;
                // Beat k at 250 Hz is k*250; the +5 makes each label 5 samples, 20 ms, late. Beats
                // 340 and 360 are labelled V.
                lines.Add((k * 250 + 5) + "\t" + (k == 340 || k == 360 ? "V" : "N"));
                if (k == 320)
                    lines.Add((320 * 250 + 125) + "\tN");
                if (k == 400)
                    lines.AddRange(new[] { "100050\tU", "101000\tU", "102550\tU" });
            }

            bxb b = new bxb();
            b.SetDatabase("MIT-BIH");
            b.SetRecord("bxb1");
            b._testAnnFile = TestFiles.WriteTL(lines);
            b._testType = FileType.FILE_TXT_TL_AAMI;
            b._testFreq = 250;
            Assert.Equal(0, b.Run());
            return b;
        }

        [Fact]
        public void CountsPairsAndStatisticsOfASyntheticRecord()
        {
            bxb b = RunSynthetic();

            // The cells hold 401 reference beats, those from 300 s to 700 s: 386 in Nn plus
            // 1+1+1+1+1+10 = 15 in the other cells.
            Assert.Equal(386, b.getPairNum("Nn"));
            Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 10 }, new[] { "No", "On", "Vn", "Nv", "Sn", "Vv", "Nx" }.Select(b.getPairNum));
            // A missed beat pairs its reference time with itself: 310*360 = 111600 on both sides.
            Assert.Equal(new[] { new KeyValuePair<int, int>(310 * 360, 310 * 360) }, b.getTimePairList("No"));
            // The TAF time 330*250+5 converts to 360 Hz as 118800 + 7.2, kept as +7.
            Assert.Equal(new[] { new KeyValuePair<int, int>(330 * 360, 330 * 360 + 7) }, b.getTimePairList("Vn"));
            Assert.Equal(320 * 360 + 180, b.getTimePairList("On").Single().Value);
            Assert.Empty(b.getTimePairList("Nn"));
            // Normal-to-normal pairs keep no times. The named lookup gives an empty list while the
            // raw matrix cell is null.
            Assert.Null(b.getTimePairList()[0, 0]);

            // QTP 390 = Nn 386 + Vn + Nv + Sn + Vv. QFN 11 = No 1 + Nx 10. QFP is the one On beat.
            // Sensitivity is therefore 390/401.
            Assert.Equal(new[] { 390, 11, 1 }, new[] { b.QTP(), b.QFN(), b.QFP() });
            Assert.Equal(100.0 * 390 / 401, b.QRS_Se(), 6);
            // VTN 387 is Nn 386 plus the S read as N. VEB_Se is 1/(1+1), and VEB_FPR is 1 false V
            // over 388 non-V beats.
            Assert.Equal(new[] { 1, 1, 1, 387 }, new[] { b.VTP(), b.VFN(), b.VFP(), b.VTN() });
            Assert.Equal(50.0, b.VEB_Se(), 6);
            Assert.Equal(100.0 / 388, b.VEB_FPR(), 6);
            Assert.Equal(0.0, b.SVEB_Se(), 6);
            // No TAF beat is labelled S, so SVEB_P has a zero denominator and comes back negative.
            Assert.True(b.SVEB_P() < 0);

            Assert.Equal(10, b.Allx());
            // AllNS is the 401 counted beats less the two reference V beats. NS_Miss is the ten Nx
            // beats over these 399. F_Miss is negative with no F beats.
            Assert.Equal(399, b.AllNS());
            Assert.Equal(100.0 * 10 / 399, b.NS_Miss(), 6);
            Assert.True(b.F_Miss() < 0);
            Assert.Equal(10, b.shut_down);
            shutdown_period p = b._shutdownList.Single();
            // The U labels at 400.2 s and 410.2 s convert to 144072 and 147672 reference samples.
            // UList holds only these two, not the 404 s mark.
            Assert.Equal(new[] { 144072, 147672 }, new[] { p.startTime, p.endTime });
            Assert.Equal(new[] { p.startTime, p.endTime }, p.UList);
        }

        [Fact]
        public void AReferenceBeatAfterTheLastOfTheTafIsMissed()
        {
            TestFiles.WriteRef("MIT-BIH", "bxb2", Enumerable.Range(1, 400).Select(k => TestFiles.Ann(k * 360, ANNOTATION.NORMAL)));
            bxb b = new bxb();
            b.SetDatabase("MIT-BIH");
            b.SetRecord("bxb2");
            // The TAF stops at beat 399, so reference beat 400 has no partner and still counts as
            // a miss.
            b.SetTAF(TestFiles.WriteTL(Enumerable.Range(1, 399).Select(k => k * 360 + "\tN")));
            b._testType = FileType.FILE_TXT_TL_AAMI;
            b._testFreq = 360;
            Assert.Equal(0, b.Run());
            Assert.Equal(new[] { new KeyValuePair<int, int>(400 * 360, 400 * 360) }, b.getTimePairList("No"));
            Assert.Equal(1, b.QFN());
        }

        [Fact]
        public void AnInstanceRebuiltMemberByMemberKeepsItsPairs()
        {
            bxb b = new bxb();
            // The pairs go in before SetRecord and SetDatabase; the lookups below must still find
            // them afterwards.
            b.InsertPairMatrix(amiiTOidx('V'), amiiTOidx('n'), 3600, 3610);
            b.InsertPairMatrix(amiiTOidx('N'), amiiTOidx('x'), 7200, 7200);
            b.SetRecord("bxb1");
            b.SetDatabase("MIT-BIH");

            Assert.Equal(1, b.getPairNum("Vn"));
            Assert.Equal(3610, b.getTimePairList("Vn")[0].Value);
            // The Nx field counts the one N-to-x pair inserted above.
            Assert.Equal(1, b.Nx);
            // 3600 samples at the record's 360 Hz is 10 s, printed as 0:10.000.
            Assert.Equal("0:10.000", b.getTimeStrShort(3600));
        }
    }
}
