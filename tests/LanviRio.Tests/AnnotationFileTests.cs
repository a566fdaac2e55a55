/*
 * Tests of the annotation readers and writers: binary MIT files, the MIT and AAMI text formats and
 * the time-label format, written with TestFiles or with the writers themselves and read back
 * through fileIF. They check that times, types, aux text, subtypes, channels and numbers survive a
 * write and a read, and how offset, sample-rate conversion and end delay move times. They also
 * cover format detection, a noise run at the start of a file, format-212 signal samples read under
 * a culture with a decimal comma, and the backward RR match.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanviRio;
using Xunit;
using static LanviRio.ecgmap;

namespace LanviRio.Tests
{
    public class AnnotationFileTests
    {
        /// <summary>
        /// Opens, reads every annotation and closes, and fails the test if the file does not open.
        /// </summary>
        static List<WFDB_ann> Read(fileIF f, string file)
        {
            Assert.True(f.OpenFile(file));
            List<WFDB_ann> anns = TestFiles.ReadAll(f);
            f.CloseFile();
            return anns;
        }

        [Fact]
        public void BinaryRoundTripKeepsTimesBeyondTenBitsAndModifiers()
        {
            string file = Path.Combine(TestFiles.NewDir(), "100.atr");
            // Its time 70000 lies 68500 samples after the previous annotation, more than ten bits
            // can hold, so the writer needs a skip; chan, num and subtyp get non-default values so
            // their round trip shows.
            WFDB_ann noise = TestFiles.Ann(70000, ANNOTATION.NOISE, null, 0x30);
            noise.chan = 1;
            noise.num = -1;
            TestFiles.WriteAtr(file, new[] {
                TestFiles.Ann(18, ANNOTATION.NORMAL),
                TestFiles.Ann(1000, ANNOTATION.RHYTHM, "(AFIB"),
                TestFiles.Ann(1500, ANNOTATION.PVC),
                noise,
                TestFiles.Ann(69990 + 100, ANNOTATION.NORMAL) });

            List<WFDB_ann> anns = Read(new anaFile(FileType.FILE_BIN_MIT), file);

            Assert.Equal(new[] { 18, 1000, 1500, 70000, 70090 }, anns.Select(a => a.time));
            // Type codes in source order: NORMAL 1, RHYTHM 28, PVC 5, NOISE 14, NORMAL 1.
            Assert.Equal(new sbyte[] { 1, 28, 5, 14, 1 }, anns.Select(a => a.anntyp));
            // The aux array is length-prefixed: byte 0 holds the length of the text that follows.
            Assert.Equal("(AFIB", System.Text.Encoding.ASCII.GetString(anns[1].aux, 1, anns[1].aux[0]));
            Assert.Equal(0x30, anns[3].subtyp);
            Assert.Equal(new byte[] { 0, 0, 0, 1, 0 }, anns.Select(a => a.chan));
            Assert.Equal(new sbyte[] { 0, 0, 0, -1, 0 }, anns.Select(a => a.num));
            // The reader also keeps the label letter of each beat, 'V' for the PVC.
            Assert.Equal('V', anns[2].original);
        }

        [Fact]
        public void OffsetRateAndEndDelayMoveBinaryTimes()
        {
            string file = Path.Combine(TestFiles.NewDir(), "100.atr");
            TestFiles.WriteAtr(file, new[] { 100, 720, 1440 }.Select(t => TestFiles.Ann(t, ANNOTATION.NORMAL)));

            anaFile f = new anaFile(FileType.FILE_BIN_MIT);
            Assert.True(f.OpenFile(file));
            // With an offset of -200 the times become -100, 520 and 1240, and the one that would
            // fall before sample 0 is dropped.
            f.SetOffset(-200);
            Assert.Equal(new[] { 520, 1240 }, TestFiles.ReadAll(f).Select(a => a.time));

            f.SetOffset(0);
            // File samples at 360 Hz are converted to 250 Hz: 100 gives 69.4, which rounds to 69,
            // 720 gives 500 and 1440 gives 1000.
            f.SetDBSampleRate(250);
            f.SetFileSampleRate(360);
            // Rewinds to the start and returns the new position, 0.
            Assert.Equal(0, f.iannsettime(0));
            Assert.Equal(new[] { 69, 500, 1000 }, TestFiles.ReadAll(f).Select(a => a.time));

            // One second at 360 Hz: the last annotation moves by 360 file samples, the middle by
            // half; the conversion rounds as rdannFile's does.
            f.SetEndDelay(1);
            // The first annotation moves by 100/1440 of 360, that is 25 samples, to 125, and 125 *
            // 250 / 360 = 86.8 rounds to 87.
            Assert.Equal(new[] { 87, 625, 1250 }, TestFiles.ReadAll(f).Select(a => a.time));
            f.CloseFile();
        }

        [Fact]
        public void TextRateConversionGoesToTheNearestSample()
        {
            string file = Path.Combine(TestFiles.NewDir(), "mit.txt");
            // The file rate is set before writing, and the database rate only before reading back.
            rdannFile f = new rdannFile(FileType.FILE_TXT_MIT);
            f.SetFileSampleRate(360);
            Assert.True(f.CreateFile(file));
            foreach (int t in new[] { 500, 720 })
                f.putann(TestFiles.Ann(t, ANNOTATION.NORMAL));
            f.CloseFile();
            // As the TAF Factory exports at 250 Hz: 500 * 250 / 360 = 347.2.
            f.SetDBSampleRate(250);
            // 720 * 250 / 360 is exactly 500.
            Assert.Equal(new[] { 347, 500 }, Read(f, file).Select(a => a.time));
        }

        [Fact]
        public void TextFormatsReadIntoTheSameAnnotations()
        {
            string dir = TestFiles.NewDir();
            // Normal, PVC, rhythm with aux text, and fusion, also written once as a binary
            // reference.
            WFDB_ann[] source = {
                TestFiles.Ann(250, ANNOTATION.NORMAL), TestFiles.Ann(500, ANNOTATION.PVC),
                TestFiles.Ann(750, ANNOTATION.RHYTHM, "(AFIB"), TestFiles.Ann(1000, ANNOTATION.FUSION) };
            string atr = Path.Combine(dir, "a.atr");
            TestFiles.WriteAtr(atr, source);

            var files = new Dictionary<string, fileIF> {
                { "aami.txt", new rdannFile(FileType.FILE_TXT_AAMI) },
                { "mit.txt", new rdannFile(FileType.FILE_TXT_MIT) },
                { "tl.txt", new timeLabelFile(FileType.FILE_TXT_TL_AAMI) } };
            foreach (var kv in files)
            {
                // Each writer gets the file rate of 250 Hz before it writes the same four
                // annotations.
                kv.Value.SetFileSampleRate(250);
                Assert.True(kv.Value.CreateFile(Path.Combine(dir, kv.Key)));
                foreach (WFDB_ann a in source)
                    kv.Value.putann(a);
                kv.Value.CloseFile();
            }

            FileType type = FileType.FILE_UNKNOW;
            // TryMatch recognises the AAMI text and reports its type through ref; the time-label
            // check rejects the binary file.
            Assert.True(rdannFile.TryMatch(Path.Combine(dir, "aami.txt"), ref type));
            Assert.Equal(FileType.FILE_TXT_AAMI, type);
            Assert.True(timeLabelFile.TryMatch(Path.Combine(dir, "tl.txt")));
            Assert.False(timeLabelFile.TryMatch(atr));

            // What the binary MIT reader returns is the reference that each text format must
            // reproduce in time and type.
            var expected = Read(new anaFile(FileType.FILE_BIN_MIT), atr).Select(a => new { a.time, a.anntyp }).ToList();
            foreach (var kv in files)
            {
                var anns = Read(kv.Value, Path.Combine(dir, kv.Key));
                Assert.Equal(expected, anns.Select(a => new { a.time, a.anntyp }).ToList());
                // Only the '(AF' prefix of the rhythm text is compared across the formats.
                Assert.StartsWith("(AF", System.Text.Encoding.ASCII.GetString(anns[2].aux, 1, anns[2].aux[0]));
            }
        }

        [Fact]
        public void NoiseRunAtTheStartSurvivesARewind()
        {
            string dir = TestFiles.NewDir();
            string tl = Path.Combine(dir, "tl.txt");
            // Both files start with two U labels at 50 and 60, then a normal at 100, and end with
            // U at 500 and 600; only the time-label file has a normal at 300.
            File.WriteAllLines(tl, new[] { "50\tU", "60\tU", "100\tN", "300\tN", "500\tU", "600\tU" });
            string aami = Path.Combine(dir, "aami.txt");
            File.WriteAllLines(aami, new[] {
                " 0:00:00.200       50     U    0    0    0", " 0:00:00.240       60     U    0    0    0",
                " 0:00:00.400      100     N    0    0    0", " 0:00:02.000      500     U    0    0    0",
                " 0:00:02.400      600     U    0    0    0" });

            foreach (fileIF f in new fileIF[] { new timeLabelFile(FileType.FILE_TXT_TL_AAMI), new rdannFile(FileType.FILE_TXT_AAMI) })
            {
                Assert.True(f.OpenFile(f is timeLabelFile ? tl : aami));
                // The end delay is set after opening; the leading U pair must still come back
                // first as two NOISE annotations (14), with subtyp 0x30 and the first time still
                // 50.
                f.SetEndDelay(1);
                List<WFDB_ann> anns = TestFiles.ReadAll(f);
                f.CloseFile();
                Assert.Equal(new sbyte[] { 14, 14, 1 }, anns.Take(3).Select(a => a.anntyp));
                Assert.Equal(0x30, anns[0].subtyp);
                Assert.Equal(50, anns[0].time);
            }
        }

        [Fact]
        public void FormatTwelveSignalsReadAtAnyOffsetAndCulture()
        {
            string dir = TestFiles.NewDir();
            string hea = Path.Combine(dir, "r.hea");
            // Samples 1 to 5 of one signal, two samples to three bytes, with a gain written with a point.
            File.WriteAllText(hea, "r 1 360 5\nr.dat 212 0.5 12 0 0 0 0 S0\n");
            // Format 212 packs two 12-bit samples in three bytes: the first from byte 0 and the
            // low four bits of byte 1, the second from byte 2 and the high four bits; so 1,0,2
            // gives samples 1 and 2, and the last triple ends with a padding 0.
            File.WriteAllBytes(Path.Combine(dir, "r.dat"), new byte[] { 1, 0, 2, 3, 0, 4, 5, 0, 0 });
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma, so the gain 0.5 in the header must be parsed
            // regardless of the thread's culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                heaFile h = new heaFile();
                Assert.True(h.OpenFile(hea));
                datFile d = new datFile();
                Assert.True(d.OpenFile(Path.Combine(dir, "r.dat"), h));
                double max = -1000, min = 1000;
                int len = 0;
                // Reading 3 samples from index 1 starts inside the first triple: samples 2, 3 and
                // 4 divided by the gain 0.5 give 4, 6 and 8.
                Assert.Equal(new double[] { 4, 6, 8 }, d.ReadSampleValue(1, 3, ref max, ref min, ref len).Cast<double>());
                d.CloseFile();
            }
            finally
            {
                // Restores the culture so later tests on this thread parse as before.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void BackwardMatchStopsWhenTheReferenceRunsOut()
        {
            var refList = new[] { 100, 200, 300 }.Select(t => new rr(t, 'N', 'N')).ToList();
            var tstList = new[] { 50, 150, 250, 350, 450 }.Select(t => new rr(t, 'n', 'N')).ToList();
            // Going backwards from reference index 2 and test index 4 with a shift of -50, the
            // test times 350, 250 and 150 fall on 300, 200 and 100; the walk must end when the
            // reference list is used up, and with every reference matched the result is 100.
            Assert.Equal(100f, fileIF_Util.rrListMatchRateRev(10, refList, 2, tstList, 4, 360, -50));
        }
    }
}
