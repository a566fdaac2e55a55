using System;
using System.Collections.Generic;
using System.Linq;

namespace LanviRio
{
    public enum RXR_TYPE_E { RXR_TYPE_VEB = 0, RXR_TYPE_SVEB }

    /// <summary>
    /// One run in the run matrix: its match window and the labels in it.
    /// </summary>
    public class rxr_run
    {
        /// <summary>
        /// The match window in database samples.
        /// </summary>
        public int startTime;
        public int endTime;
        /// <summary>
        /// A: the labels of the annotator whose run this is; B: the other annotator's labels in
        /// the window. Reference labels are upper case, test labels lower case.
        /// </summary>
        public KeyValuePair<int, char>[] timeLabelArrayA = new KeyValuePair<int, char>[0];
        public KeyValuePair<int, char>[] timeLabelArrayB = new KeyValuePair<int, char>[0];
    }

    /// <summary>
    /// EC57 run-by-run comparison. Each matrix is [plane, reference run length, test run length]
    /// with plane 0 for sensitivity (a reference run each) and plane 1 for positive
    /// predictivity (a test run each); length 6 stands for 6 or more, 0 for no run found.
    /// Couplets are runs of 2, short runs 3 to 5, long runs 6 or more.
    /// </summary>
    public class rxr : PhysionetAlgorithm
    {
        List<rxr_run>[,,] _runList = new List<rxr_run>[2, 7, 7];
        List<rxr_run>[,,] _sRunList = new List<rxr_run>[2, 7, 7];

        public rxr()
        {
        }

        #region run matrices

        static void _insert(List<rxr_run>[,,] matrix, bool isSe, int start, int end, int refLen, KeyValuePair<int, char>[] A, int tstLen, KeyValuePair<int, char>[] B)
        {
            int plane = isSe ? 0 : 1;
            if (matrix[plane, refLen, tstLen] == null)
                matrix[plane, refLen, tstLen] = new List<rxr_run>();
            matrix[plane, refLen, tstLen].Add(new rxr_run { startTime = start, endTime = end, timeLabelArrayA = A, timeLabelArrayB = B });
        }

        public void InsertRunMatrix(bool isSe, int start, int end, int refLen, KeyValuePair<int, char>[] A, int tstLen, KeyValuePair<int, char>[] B)
        {
            _insert(_runList, isSe, start, end, refLen, A, tstLen, B);
        }

        public void InsertSRunMatrix(bool isSe, int start, int end, int refLen, KeyValuePair<int, char>[] A, int tstLen, KeyValuePair<int, char>[] B)
        {
            _insert(_sRunList, isSe, start, end, refLen, A, tstLen, B);
        }

        public List<rxr_run>[,,] getRunList() { return _runList; }
        public List<rxr_run>[,,] getSRunList() { return _sRunList; }

        /// <summary>
        /// A cell by key: "S" + r + t is [0, r, t], "P" + r + t is [1, r, t].
        /// </summary>
        static List<rxr_run> _cell(List<rxr_run>[,,] matrix, string key)
        {
            return matrix[key[0] == 'S' ? 0 : 1, key[1] - '0', key[2] - '0'] ?? new List<rxr_run>();
        }

        public List<rxr_run> getRunList(string key) { return _cell(_runList, key); }
        public List<rxr_run> getSRunList(string key) { return _cell(_sRunList, key); }
        public int getRunNum(string key) { return getRunList(key).Count; }
        public int getSRunNum(string key) { return getSRunList(key).Count; }

        #endregion

        #region counts

        /// <summary>
        /// Runs of a plane whose own length (reference on plane 0, test on plane 1) is in
        /// [lo, hi], split by whether the other annotator's length is in the same range.
        /// </summary>
        static int _count(List<rxr_run>[,,] matrix, int plane, int lo, int hi, bool match)
        {
            int sum = 0;
            for (int own = lo; own <= hi; own++)
                for (int other = 0; other < 7; other++)
                {
                    if ((other >= lo && other <= hi) != match)
                        continue;
                    List<rxr_run> cell = plane == 0 ? matrix[0, own, other] : matrix[1, other, own];
                    if (cell != null)
                        sum += cell.Count;
                }
            return sum;
        }

        static double _percent(int tp, int miss)
        {
            return tp + miss == 0 ? -1 : 100.0 * tp / (tp + miss);
        }

        public int CTPs() { return _count(_runList, 0, 2, 2, true); }
        public int CFN() { return _count(_runList, 0, 2, 2, false); }
        public int CTPp() { return _count(_runList, 1, 2, 2, true); }
        public int CFP() { return _count(_runList, 1, 2, 2, false); }
        public int STPs() { return _count(_runList, 0, 3, 5, true); }
        public int SFN() { return _count(_runList, 0, 3, 5, false); }
        public int STPp() { return _count(_runList, 1, 3, 5, true); }
        public int SFP() { return _count(_runList, 1, 3, 5, false); }
        public int LTPs() { return _count(_runList, 0, 6, 6, true); }
        public int LFN() { return _count(_runList, 0, 6, 6, false); }
        public int LTPp() { return _count(_runList, 1, 6, 6, true); }
        public int LFP() { return _count(_runList, 1, 6, 6, false); }

        public int SCTPs() { return _count(_sRunList, 0, 2, 2, true); }
        public int SCFN() { return _count(_sRunList, 0, 2, 2, false); }
        public int SCTPp() { return _count(_sRunList, 1, 2, 2, true); }
        public int SCFP() { return _count(_sRunList, 1, 2, 2, false); }
        public int SSTPs() { return _count(_sRunList, 0, 3, 5, true); }
        public int SSFN() { return _count(_sRunList, 0, 3, 5, false); }
        public int SSTPp() { return _count(_sRunList, 1, 3, 5, true); }
        public int SSFP() { return _count(_sRunList, 1, 3, 5, false); }
        public int SLTPs() { return _count(_sRunList, 0, 6, 6, true); }
        public int SLFN() { return _count(_sRunList, 0, 6, 6, false); }
        public int SLTPp() { return _count(_sRunList, 1, 6, 6, true); }
        public int SLFP() { return _count(_sRunList, 1, 6, 6, false); }

        public double VE_Couplet_Se() { return _percent(CTPs(), CFN()); }
        public double VE_Couplet_P() { return _percent(CTPp(), CFP()); }
        public double VE_ShortRun_Se() { return _percent(STPs(), SFN()); }
        public double VE_ShortRun_P() { return _percent(STPp(), SFP()); }
        public double VE_LongRun_Se() { return _percent(LTPs(), LFN()); }
        public double VE_LongRun_P() { return _percent(LTPp(), LFP()); }
        public double SVE_Couplet_Se() { return _percent(SCTPs(), SCFN()); }
        public double SVE_Couplet_P() { return _percent(SCTPp(), SCFP()); }
        public double SVE_ShortRun_Se() { return _percent(SSTPs(), SSFN()); }
        public double SVE_ShortRun_P() { return _percent(SSTPp(), SSFP()); }
        public double SVE_LongRun_Se() { return _percent(SLTPs(), SLFN()); }
        public double SVE_LongRun_P() { return _percent(SLTPp(), SLFP()); }

        #endregion

        #region comparison

        /// <summary>
        /// Compares the runs of the TAF with the reference's from START_DEFSEC to the end of the
        /// record. Returns 0, or 1 when the reference or 2 when the TAF cannot be read.
        /// </summary>
        public int Run()
        {
            _runList = new List<rxr_run>[2, 7, 7];
            _sRunList = new List<rxr_run>[2, 7, 7];
            int start = (int)(START_DEFSEC * freq);
            int window = (int)(WINDOW_DEFSEC * freq);

            List<rr> refList = new List<rr>();
            List<rr> tstList = new List<rr>();
            fileIF fRef, fTst;
            int end;
            int err = OpenBoth(-1, refList, tstList, out fRef, out fTst, out end);
            if (err != 0)
                return err;
            var refVF = ReadEpisodes(fRef, EPIC_TYPE_E.EPIC_TYPE_VF, end);
            var tstVF = ReadEpisodes(fTst, EPIC_TYPE_E.EPIC_TYPE_VF, end);
            var refAF = ReadEpisodes(fRef, EPIC_TYPE_E.EPIC_TYPE_AF, end);
            var tstAF = ReadEpisodes(fTst, EPIC_TYPE_E.EPIC_TYPE_AF, end);
            fRef.CloseFile();
            fTst.CloseFile();

            Func<char, bool> isV = c => c == 'V' || c == 'F' || c == 'v' || c == 'f';
            Func<char, bool> isS = c => c == 'S' || c == 's';
            _compare(_runList, true, refList, refVF, tstList, tstVF, isV, start, window);
            _compare(_runList, false, tstList, tstVF, refList, refVF, isV, start, window);
            _compare(_sRunList, true, refList, refAF, tstList, tstAF, isS, start, window);
            _compare(_sRunList, false, tstList, tstAF, refList, refAF, isS, start, window);
            return 0;
        }

        /// <summary>
        /// For each run of one annotator (from its first beat at or after start), the longest run
        /// of the other annotator inside the run's window, which reaches window samples beyond its
        /// first and last beat. An episode counts as a run of 6 or more.
        /// </summary>
        static void _compare(List<rxr_run>[,,] matrix, bool isSe, List<rr> own, List<KeyValuePair<int, int>> ownEpisodes,
            List<rr> other, List<KeyValuePair<int, int>> otherEpisodes, Func<char, bool> isEct, int start, int window)
        {
            foreach (var run in _findRuns(own, ownEpisodes, isEct))
            {
                if (run.Key < start)
                    continue;
                int wStart = run.Key - window;
                int wEnd = run.Value.Key + window;
                var inWindow = other.Where(b => b.time >= wStart && b.time <= wEnd).ToList();
                int otherLen = 0, len = 0;
                foreach (rr b in inWindow)
                {
                    len = isEct(b.label) ? len + 1 : 0;
                    otherLen = Math.Max(otherLen, len);
                }
                if (otherEpisodes.Any(e => e.Key <= wEnd && e.Value >= wStart))
                    otherLen = 6;
                var A = own.Where(b => b.time >= wStart && b.time <= wEnd).Select(b => new KeyValuePair<int, char>(b.time, b.label)).ToArray();
                var B = inWindow.Select(b => new KeyValuePair<int, char>(b.time, b.label)).ToArray();
                int ownLen = Math.Min(run.Value.Value, 6);
                otherLen = Math.Min(otherLen, 6);
                _insert(matrix, isSe, wStart, wEnd, isSe ? ownLen : otherLen, A, isSe ? otherLen : ownLen, B);
            }
        }

        /// <summary>
        /// Runs as (first time, (last time, length)): consecutive ectopic beats, and episodes as
        /// runs of 6 that take in the beats inside them.
        /// </summary>
        static List<KeyValuePair<int, KeyValuePair<int, int>>> _findRuns(List<rr> beats, List<KeyValuePair<int, int>> episodes, Func<char, bool> isEct)
        {
            var runs = new List<KeyValuePair<int, KeyValuePair<int, int>>>();
            foreach (var e in episodes)
                runs.Add(new KeyValuePair<int, KeyValuePair<int, int>>(e.Key, new KeyValuePair<int, int>(e.Value, 6)));
            int first = 0, last = 0, len = 0;
            foreach (rr b in beats)
            {
                bool inEpisode = episodes.Any(e => b.time >= e.Key && b.time <= e.Value);
                if (isEct(b.label) && !inEpisode)
                {
                    if (len == 0)
                        first = b.time;
                    last = b.time;
                    len++;
                    continue;
                }
                if (len > 0)
                    runs.Add(new KeyValuePair<int, KeyValuePair<int, int>>(first, new KeyValuePair<int, int>(last, len)));
                len = 0;
            }
            if (len > 0)
                runs.Add(new KeyValuePair<int, KeyValuePair<int, int>>(first, new KeyValuePair<int, int>(last, len)));
            return runs.OrderBy(r => r.Key).ToList();
        }

        #endregion
    }
}
