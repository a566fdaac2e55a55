using System;
using System.Collections.Generic;
using System.Linq;

namespace LanviRio
{
    /// <summary>
    /// Episode types; each value is a row of the episode matrix.
    /// </summary>
    public enum EPIC_TYPE_E { EPIC_TYPE_AF = 0, EPIC_TYPE_VF = 1, EPIC_TYPE_ST = 4 }

    /// <summary>
    /// One episode of one annotator, with the other annotator's episodes that overlap it and the
    /// other annotator's beat labels inside it.
    /// </summary>
    public class epic_run
    {
        public int startTime1;
        public int endTime1;
        public List<KeyValuePair<int, int>> epic2List = new List<KeyValuePair<int, int>>();
        public List<KeyValuePair<int, char>> annList = new List<KeyValuePair<int, char>>();
        /// <summary>
        /// Typed by the user in alarm_Dlg.
        /// </summary>
        public string alarmTime;
        public string alarmType;

        public epic_run(int startTime1, int endTime1)
        {
            this.startTime1 = startTime1;
            this.endTime1 = endTime1;
        }
    }

    /// <summary>
    /// EC57 episode comparison. The matrix has a row per EPIC_TYPE_E; column 0 holds the
    /// reference episodes (sensitivity), column 1 the test episodes (positive predictivity). An
    /// episode is matched when it overlaps one of the other annotator's episodes.
    /// </summary>
    public class epic : PhysionetAlgorithm
    {
        List<epic_run>[,] _runList = new List<epic_run>[5, 2];

        public epic()
        {
        }

        public List<epic_run>[,] getRunList()
        {
            return _runList;
        }

        public List<epic_run> getRunList(int type, bool P)
        {
            return _runList[type, P ? 1 : 0];
        }

        /// <summary>
        /// The test episodes of a type that overlap no reference episode.
        /// </summary>
        public int getFPR(int type)
        {
            return _runList[type, 1] == null ? 0 : _runList[type, 1].Count(r => r.epic2List.Count == 0);
        }

        public void InsertRunMatrix(int type, bool isPlusP, int startTime1, int endTime1, List<KeyValuePair<int, int>> epic2List, List<KeyValuePair<int, char>> annList)
        {
            int col = isPlusP ? 1 : 0;
            if (_runList[type, col] == null)
                _runList[type, col] = new List<epic_run>();
            epic_run run = new epic_run(startTime1, endTime1);
            run.epic2List = epic2List;
            run.annList = annList;
            _runList[type, col].Add(run);
        }

        /// <summary>
        /// Hours, minutes, seconds and milliseconds, e.g. 01:02:03.250.
        /// </summary>
        public string sampleToTimeLineFormat(int sample)
        {
            TimeSpan t = TimeSpan.FromSeconds(sample / freq);
            return string.Format("{0:D2}:{1:D2}:{2:D2}.{3:D3}", (int)t.TotalHours, t.Minutes, t.Seconds, t.Milliseconds);
        }

        /// <summary>
        /// Compares the AF, VF and ST episodes of the TAF with the reference's. Returns 0, or 1 when
        /// the reference or 2 when the TAF cannot be read.
        /// </summary>
        public int Run()
        {
            _runList = new List<epic_run>[5, 2];
            List<rr> refList = new List<rr>();
            List<rr> tstList = new List<rr>();
            fileIF fRef, fTst;
            int end;
            int err = OpenBoth(-1, refList, tstList, out fRef, out fTst, out end);
            if (err != 0)
                return err;

            foreach (EPIC_TYPE_E type in new[] { EPIC_TYPE_E.EPIC_TYPE_AF, EPIC_TYPE_E.EPIC_TYPE_VF, EPIC_TYPE_E.EPIC_TYPE_ST })
            {
                var refEpisodes = ReadEpisodes(fRef, type, end);
                var tstEpisodes = ReadEpisodes(fTst, type, end);
                _match((int)type, false, refEpisodes, tstEpisodes, tstList);
                _match((int)type, true, tstEpisodes, refEpisodes, refList);
            }
            fRef.CloseFile();
            fTst.CloseFile();
            return 0;
        }

        void _match(int type, bool isPlusP, List<KeyValuePair<int, int>> own, List<KeyValuePair<int, int>> other, List<rr> otherBeats)
        {
            foreach (var e in own)
            {
                InsertRunMatrix(type, isPlusP, e.Key, e.Value,
                    other.Where(o => o.Key <= e.Value && o.Value >= e.Key).ToList(),
                    otherBeats.Where(b => b.time >= e.Key && b.time <= e.Value).Select(b => new KeyValuePair<int, char>(b.time, b.label)).ToList());
            }
        }
    }
}
