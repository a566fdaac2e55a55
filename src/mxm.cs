using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace LanviRio
{
    /// <summary>
    /// EC57 heart-rate measurement comparison. refhr turns the reference annotations (or the
    /// record's file in the RAF-with-heart-rate folder) and the TAF into measurement files
    /// (.hrr, .hrt) in the test folder; each test measurement is paired with the nearest
    /// reference measurement in time.
    /// </summary>
    public class mxm : PhysionetAlgorithm
    {
        /// <summary>
        /// refhr's rate over the last three RR intervals.
        /// </summary>
        const int MEASURE_SUBTYPE = 0;

        /// <summary>
        /// Sum of squared test-minus-reference differences.
        /// </summary>
        public double errsum;
        /// <summary>
        /// Number of test measurements compared.
        /// </summary>
        public int ntmeas;
        /// <summary>
        /// Sum of the reference values used.
        /// </summary>
        public double refsum;

        public mxm()
        {
        }

        /// <summary>
        /// RMS error in percent of the mean reference value; negative when nothing was compared.
        /// </summary>
        public double RMS_Err()
        {
            if (ntmeas == 0 || refsum == 0)
                return -1;
            return 100 * Math.Sqrt(errsum / ntmeas) / (refsum / ntmeas);
        }

        /// <summary>
        /// Builds the measurement files and compares them from START_DEFSEC to the end of the
        /// record. Returns 0, or refhr's error code (2: input, 3: output) for the reference plus
        /// 10 or for the TAF plus 20.
        /// </summary>
        public int Run()
        {
            errsum = 0;
            ntmeas = 0;
            refsum = 0;
            string dir = DBFileBase.GetTestDir();
            Directory.CreateDirectory(dir);
            string hrr = Path.Combine(dir, record + DBFileBase.HRANN_REF_FILE_POSIX);
            string hrt = Path.Combine(dir, record + DBFileBase.HRANN_TST_FILE_POSIX);

            string refFile = DBFileBase.GetAnnFile(database, record);
            FileType refType = database == "OTHER" ? OwnDB.Get().GetAnnFormat(record) : FileType.FILE_BIN_MIT;
            string raf = setting.Get().RAFwithHR;
            if (!string.IsNullOrEmpty(raf) && File.Exists(Path.Combine(raf, record + DBFileBase.ANN_FILE_POSIX)))
            {
                refFile = Path.Combine(raf, record + DBFileBase.ANN_FILE_POSIX);
                refType = FileType.FILE_BIN_MIT;
            }
            int ret = refhr.Run(refFile, refType, freq, hrr, FileType.FILE_BIN_MIT, freq);
            if (ret != 0)
                return 10 + ret;
            ret = refhr.Run(_testAnnFile, _testType, _testFreq, hrt, FileType.FILE_BIN_MIT, freq, _testOffset, _testDelay);
            if (ret != 0)
                return 20 + ret;

            List<KeyValuePair<int, double>> refMeas = _readMeasures(hrr);
            List<KeyValuePair<int, double>> tstMeas = _readMeasures(hrt);
            int start = (int)(START_DEFSEC * freq);
            if (refMeas.Count == 0)
                return 0;
            int r = 0;
            foreach (var t in tstMeas.Where(m => m.Key >= start))
            {
                while (r + 1 < refMeas.Count && Math.Abs(refMeas[r + 1].Key - t.Key) <= Math.Abs(refMeas[r].Key - t.Key))
                    r++;
                double diff = t.Value - refMeas[r].Value;
                errsum += diff * diff;
                refsum += refMeas[r].Value;
                ntmeas++;
            }
            return 0;
        }

        /// <summary>
        /// The MEASURE annotations of MEASURE_SUBTYPE with their value from aux, in time order.
        /// </summary>
        static List<KeyValuePair<int, double>> _readMeasures(string file)
        {
            List<KeyValuePair<int, double>> list = new List<KeyValuePair<int, double>>();
            anaFile f = new anaFile(FileType.FILE_BIN_MIT);
            if (!f.OpenFile(file))
                return list;
            WFDB_ann ann = new WFDB_ann();
            double value;
            while (f.getann(ref ann) == 0)
            {
                if (ann.anntyp != (sbyte)ecgmap.ANNOTATION.MEASURE || ann.subtyp != MEASURE_SUBTYPE || ann.aux == null)
                    continue;
                if (double.TryParse(Encoding.ASCII.GetString(ann.aux, ann.index + 1, ann.aux[ann.index]), out value))
                    list.Add(new KeyValuePair<int, double>(ann.time, value));
            }
            f.CloseFile();
            return list;
        }
    }
}
