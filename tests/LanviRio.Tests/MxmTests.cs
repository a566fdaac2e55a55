/*
 * Checks the heart-rate measurement comparison. NewMxm builds an mxm over a TAF beat every
 * taf_beat_sec seconds at 250 Hz, and each test writes the reference first. The first test
 * compares a 75-a-minute TAF with a 60-a-minute reference. The second points the RAF-with-HR
 * setting at a folder whose reference also runs at 75, so the error vanishes.
 */
using System.IO;
using System.Linq;
using LanviRio;
using Xunit;
using static LanviRio.ecgmap;

namespace LanviRio.Tests
{
    public class MxmTests
    {
        static mxm NewMxm(string record, double taf_beat_sec)
        {
            // A TAF beat every taf_beat_sec seconds at 250 Hz for 600 s.
            int n = (int)(600 / taf_beat_sec);
            mxm m = new mxm();
            m.SetDatabase("MIT-BIH");
            m.SetRecord(record);
            // With 0.8 s the beats are about 200 samples apart, 75 a minute.
            m.SetTAF(TestFiles.WriteTL(Enumerable.Range(1, n).Select(k => (int)(k * taf_beat_sec * 250) + "\tN")));
            m._testType = FileType.FILE_TXT_TL_AAMI;
            m._testFreq = 250;
            return m;
        }

        [Fact]
        public void ComparesTheTafRateWithTheReferenceRate()
        {
            // Reference at 60 beats a minute, TAF at 75: every measurement is 15 off.
            TestFiles.WriteRef("MIT-BIH", "mxm1", Enumerable.Range(1, 600).Select(k => TestFiles.Ann(k * 360, ANNOTATION.NORMAL)));
            mxm m = NewMxm("mxm1", 0.8);
            Assert.Equal(0, m.Run());

            // Each of the 376 measurements errs by 15 beats a minute, so errsum is 225*376 and
            // refsum 60*376. RMS_Err 25 is 15 over 60 as a percentage.
            Assert.Equal(376, m.ntmeas);
            Assert.Equal(225.0 * 376, m.errsum, 6);
            Assert.Equal(60.0 * 376, m.refsum, 6);
            Assert.Equal(25.0, m.RMS_Err(), 6);
            // Run also leaves the reference heart-rate annotation file in the test directory.
            Assert.True(File.Exists(Path.Combine(DBFileBase.GetTestDir(), "mxm1" + DBFileBase.HRANN_REF_FILE_POSIX)));
        }

        [Fact]
        public void UsesTheReferenceInTheRafWithHeartRateFolder()
        {
            TestFiles.WriteRef("MIT-BIH", "mxm2", Enumerable.Range(1, 600).Select(k => TestFiles.Ann(k * 360, ANNOTATION.NORMAL)));
            string raf = TestFiles.NewDir();
            // 288 samples at 360 Hz is 0.8 s, the same 75 a minute as the TAF.
            TestFiles.WriteAtr(Path.Combine(raf, "mxm2.atr"), Enumerable.Range(1, 750).Select(k => TestFiles.Ann(k * 288, ANNOTATION.NORMAL)));
            mxm m = NewMxm("mxm2", 0.8);
            // setting.Get() is shared by the whole process, so the folder is cleared in finally
            // before other tests run.
            setting.Get().SetRAFwithHR(raf);
            try
            {
                Assert.Equal(0, m.Run());
            }
            finally
            {
                setting.Get().SetRAFwithHR("");
            }
            Assert.Equal(376, m.ntmeas);
            Assert.Equal(0.0, m.errsum, 6);
            Assert.Equal(0.0, m.RMS_Err(), 6);
        }
    }
}
