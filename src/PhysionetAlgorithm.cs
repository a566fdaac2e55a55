using System;
using System.Collections.Generic;
using System.Text;
using ZedGraph;

namespace LanviRio
{
    /// <summary>
    /// Base of the EC57 comparisons (bxb, rxr, epic, mxm): the reference record, the test
    /// annotation file (TAF) with its format, rate, offset and end delay, and the readers of both.
    /// </summary>
    public class PhysionetAlgorithm
    {
        public const double AHA_CU_ESC_DEFFREQ = 250;
        public const double MIT_NST_DEFFREQ = 360;
        protected const double START_DEFSEC = 300;
        protected const double WINDOW_DEFSEC = 0.15;
        protected const int MIT_SAMPLE_NUM = 650000;

        public static string AHA_DB = "AHA";
        public static string MIT_DB = "MIT-BIH";
        public static string NST_DB = "NST";
        public static string CU_DB = "CU";
        public static string ESC_DB = "ESC";

        /// <summary>
        /// "MIT-BIH" and "NST" give 360 Hz. Every other name, including unknown ones, gives 250 Hz.
        /// The comparison is case-sensitive.
        /// </summary>
        public static double GetDBFreq(string database)
        {
            if ((database == MIT_DB)
                || (database == NST_DB))
            {
                return MIT_NST_DEFFREQ;
            }
            else
            {
                return AHA_CU_ESC_DEFFREQ;
            }
        }

        public string database = "";
        public string record = "";
        public string _testAnnFile;
        public FileType _testType;
        /// <summary>
        /// Negative: the TAF's times come from its time column.
        /// </summary>
        public double _testFreq;
        public int _testOffset;
        /// <summary>
        /// End-delay stretch in seconds.
        /// </summary>
        public double _testDelay;

        /// <summary>
        /// The database rate, from the database and record alone, since instances reloaded from a
        /// saved file set their members one by one in any order.
        /// </summary>
        public double freq
        {
            get { return database == "OTHER" ? OwnDB.Get().GetSampleRate(record) : GetDBFreq(database); }
        }

        public void SetTAF(string file)
        {
            _testAnnFile = file;
        }

        public void SetDatabase(string db)
        {
            database = db;
        }

        public void SetRecord(string rd)
        {
            record = rd;
        }

        /// <summary>
        /// A reader for an annotation format; null for FILE_UNKNOW.
        /// </summary>
        public static fileIF CreateAnnFile(FileType type)
        {
            switch (type)
            {
                case FileType.FILE_BIN_MIT:
                    return new anaFile(type);
                case FileType.FILE_TXT_AAMI:
                case FileType.FILE_TXT_MIT:
                    return new rdannFile(type);
                case FileType.FILE_TXT_TL_AAMI:
                    return new timeLabelFile(type);
            }
            return null;
        }

        /// <summary>
        /// The reference annotations at the database rate; null when they cannot be opened. The
        /// caller closes the file.
        /// </summary>
        public fileIF OpenRefAnn()
        {
            fileIF f = CreateAnnFile(database == "OTHER" ? OwnDB.Get().GetAnnFormat(record) : FileType.FILE_BIN_MIT);
            if (f == null || !f.OpenFile(DBFileBase.GetAnnFile(database, record)))
                return null;
            f.SetDBSampleRate(freq);
            f.SetFileSampleRate(freq);
            return f;
        }

        /// <summary>
        /// The TAF with its rate, offset and end delay, its times in database samples; null when it
        /// cannot be opened. The caller closes the file.
        /// </summary>
        public fileIF OpenTstAnn()
        {
            fileIF f = CreateAnnFile(_testType);
            if (f == null || !f.OpenFile(_testAnnFile))
                return null;
            f.SetDBSampleRate(freq);
            f.SetFileSampleRate(_testFreq);
            f.SetOffset(_testOffset);
            f.SetEndDelay(_testDelay);
            return f;
        }

        /// <summary>
        /// Opens the reference and the TAF and reads their beats from start on. Returns 0 with both
        /// files open (the caller closes them), 1 when the reference or 2 when the TAF cannot be
        /// opened; end is the time of the last beat of either.
        /// </summary>
        protected int OpenBoth(int start, List<rr> refList, List<rr> tstList, out fileIF fRef, out fileIF fTst, out int end)
        {
            end = 0;
            fTst = null;
            fRef = OpenRefAnn();
            if (fRef == null)
                return 1;
            fTst = OpenTstAnn();
            if (fTst == null)
            {
                fRef.CloseFile();
                return 2;
            }
            fileIF_Util.ann2rrList(fRef, refList, true, start);
            fileIF_Util.ann2rrList(fTst, tstList, false, start);
            end = Math.Max(refList.Count > 0 ? refList[refList.Count - 1].time : 0, tstList.Count > 0 ? tstList[tstList.Count - 1].time : 0);
            return 0;
        }

        /// <summary>
        /// Episodes of one type as (start, end) annotation times: AF from a RHYTHM annotation
        /// whose aux starts "(AFIB" to the next RHYTHM of another rhythm, VF from VFON to VFOFF,
        /// ST from the STCH that opens an episode ("(ST...") to the one that closes it ("ST...)").
        /// An episode without an end ends at recordEnd.
        /// </summary>
        protected static List<KeyValuePair<int, int>> ReadEpisodes(fileIF f, EPIC_TYPE_E type, int recordEnd)
        {
            List<KeyValuePair<int, int>> list = new List<KeyValuePair<int, int>>();
            if (f.iannsettime(0) != 0)
                return list;
            WFDB_ann ann = new WFDB_ann();
            int open = -1;
            while (f.getann(ref ann) == 0)
            {
                string aux = ann.aux == null ? "" : Encoding.ASCII.GetString(ann.aux, ann.index + 1, ann.aux[ann.index]);
                bool begin, end;
                switch (type)
                {
                    case EPIC_TYPE_E.EPIC_TYPE_AF:
                        begin = ann.anntyp == (sbyte)ecgmap.ANNOTATION.RHYTHM && aux.StartsWith("(AFIB");
                        end = ann.anntyp == (sbyte)ecgmap.ANNOTATION.RHYTHM && !begin;
                        break;
                    case EPIC_TYPE_E.EPIC_TYPE_VF:
                        begin = ann.anntyp == (sbyte)ecgmap.ANNOTATION.VFON;
                        end = ann.anntyp == (sbyte)ecgmap.ANNOTATION.VFOFF;
                        break;
                    default:
                        begin = ann.anntyp == (sbyte)ecgmap.ANNOTATION.STCH && aux.StartsWith("(ST");
                        end = ann.anntyp == (sbyte)ecgmap.ANNOTATION.STCH && aux.StartsWith("ST") && aux.EndsWith(")");
                        break;
                }
                if (open < 0 && begin)
                {
                    open = ann.time;
                }
                else if (open >= 0 && end)
                {
                    list.Add(new KeyValuePair<int, int>(open, ann.time));
                    open = -1;
                }
            }
            if (open >= 0)
                list.Add(new KeyValuePair<int, int>(open, Math.Max(open, recordEnd)));
            return list;
        }

        /// <summary>
        /// Minutes, seconds and milliseconds, e.g. 5:02.250.
        /// </summary>
        public string getTimeStrShort(int sample)
        {
            TimeSpan t = TimeSpan.FromSeconds(sample / freq);
            return string.Format("{0}:{1:D2}.{2:D3}", (int)t.TotalMinutes, t.Seconds, t.Milliseconds);
        }
    }


}
