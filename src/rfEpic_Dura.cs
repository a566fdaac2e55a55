/*
 * Builds a fixed-width text report of episode detection results for one episode type. It has one
 * row per non-null record plus SUM, GROSS and Average rows, and it both fills the inherited _table
 * grid and appends the same rows as text to the read-only box. The constructor does all the work
 * in order: header, rule, record rows, rule, summary rows, rule, footer. _appendRow and
 * _appendRule write the text and keep lineCount in step with each line break. Per-record figures
 * come from the run lists of each epic, converted from samples to seconds by its freq.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LanviRio
{
    public partial class rfEpic_Dura : rfBase
    {
        /// <summary>
        /// In the text layout the record column is padded to 7 characters, columns 1 to 8 are
        /// right-aligned in 5, and columns 9 and 10 in 15, so a line is 7 + 8 × 5 + 2 × 15 = 77
        /// characters wide when no value overflows its width.
        /// </summary>
        private const int COL_RECORD_LEN = 7;
        private const int COL_ITEM_RESULT_LEN = 5;
        private const int COL_DURATION_LEN = 15;
        private const string ITEM_RESULT_FORMAT_STR = "{0, 5}";
        private const string DURATION_FORMAT_STR = "{0, 15}";
        /// <summary>
        /// Columns 5 to 8 hold the four percentages and columns 9 and 10 the durations; the loops
        /// in the constructor and in _appendRow use these two bounds.
        /// </summary>
        private const int COL_RESULT_BEGIN = 5;
        private const int COL_DURATION_BEGIN = 9;
        

        private epic[] _runArray;
        private EPIC_TYPE_E _type;
        /// <summary>
        /// The same episode type as an int, the form getRunList takes.
        /// </summary>
        private int _nType;

        /// <summary>
        /// Running totals across records: episode counts and reference and test durations in whole
        /// seconds feed the SUM row, while nOverlap, nDuration, nOverlapP and nDurationP pool
        /// overlaps and durations for the GROSS duration percentages.
        /// </summary>
        private int sTPs = 0;
        private int sFN = 0;
        private int sTPp = 0;
        private int sFP = 0;
        private int sDuration = 0;
        private int sDurationP = 0;
        private int nOverlap = 0;
        private int nDuration = 0;
        private int nOverlapP = 0;
        private int nDurationP = 0;
        /// <summary>
        /// Sums of the exact per-record percentages and how many records had a nonzero denominator;
        /// _percent fills these, and the Average row divides each sum by its count.
        /// </summary>
        private double sESe = 0.0;
        private double sE_P = 0.0;
        private double sDSe = 0.0;
        private double sD_P = 0.0;
        private int nESe = 0;
        private int nE_P = 0;
        private int nDSe = 0;
        private int nD_P = 0;

        public delegate void FormClosedCB(rfEpic_Dura inst);
        public event FormClosedCB OnFormClosedTrigger;


        /// <summary>
        /// Passes this instance to the subscriber so it can tell which report closed.
        /// </summary>
        private void rfEpic_Dura_FormClosed(object sender, FormClosedEventArgs e)
        {
            OnFormClosedTrigger(this);
        }


        /// <summary>
        /// One row per record, then SUM, GROSS and Average: episodes matched and missed on each
        /// side (TPs, FN, TPp, FP), episode sensitivity and positive predictivity, duration
        /// sensitivity (overlap over reference duration) and positive predictivity (overlap over
        /// test duration), and the reference and test durations.
        /// </summary>
        public rfEpic_Dura(epic[] runArray, EPIC_TYPE_E type)
            : base(type == EPIC_TYPE_E.EPIC_TYPE_AF ? "rfAF_Dura" : "rfVF_Dura")
        {
            // InitializeComponent must run first so textBox_Content exists before it is handed to
            // _textBox and written to.
            InitializeComponent();
            _textBox = textBox_Content;
            _runArray = runArray;
            _type = type;
            _nType = (int)type;
            _Column = 11;
            string name = type == EPIC_TYPE_E.EPIC_TYPE_AF ? "AF" : (type == EPIC_TYPE_E.EPIC_TYPE_VF ? "VF" : "ST");
            Text = name + " Episode and Duration Report";
            // One header row, one row per non-null record, then SUM, GROSS and Average; with 10
            // entries of which 2 are null, _Row is 1 + 8 + 3 = 12.
            _Row = 1 + _runArray.Count(r => r != null) + 3;
            _table = new string[_Row, _Column];

            string[] titles = { "Record", "TPs", "FN", "TPp", "FP", "ESe", "E+P", "DSe", "D+P", "Ref Duration", "Test Duration" };
            for (int c = 0; c < _Column; c++)
                _table[0, c] = titles[c];
            // _appendRow writes no line break for row 0, so sHeader captures exactly the header
            // line, and its length sets the width of every rule.
            _appendRow(0);
            sHeader = textBox_Content.Text;
            textBox_Content.AppendText("\r\n");
            lineCount++;
            _appendRule();

            int row = 1;
            epic first = null;
            foreach (epic ep in _runArray)
            {
                if (ep == null)
                    continue;
                if (first == null)
                    first = ep;
                // Runs fetched with false feed TPs, FN and the reference duration, and runs
                // fetched with true feed TPp, FP and the test duration; a null list counts as
                // empty.
                List<epic_run> refs = ep.getRunList(_nType, false) ?? new List<epic_run>();
                List<epic_run> tsts = ep.getRunList(_nType, true) ?? new List<epic_run>();
                // A run counts as matched when its epic2List has any entry, and the rest are
                // missed, so tps + fn equals refs.Count.
                int tps = refs.Count(r => r.epic2List.Count > 0), tpp = tsts.Count(r => r.epic2List.Count > 0);
                int fn = refs.Count - tps, fp = tsts.Count - tpp;
                // Overlaps and durations are summed in samples, then divided by freq and rounded
                // to whole seconds with Math.Round's default to-even rule, so 2.5 s becomes 2; the
                // duration percentages are taken from these rounded seconds.
                int overlap = (int)Math.Round(refs.Sum(r => _overlap(r)) / ep.freq);
                int overlapP = (int)Math.Round(tsts.Sum(r => _overlap(r)) / ep.freq);
                int duration = (int)Math.Round(refs.Sum(r => r.endTime1 - r.startTime1) / ep.freq);
                int durationP = (int)Math.Round(tsts.Sum(r => r.endTime1 - r.startTime1) / ep.freq);
                sTPs += tps; sFN += fn; sTPp += tpp; sFP += fp;
                sDuration += duration; sDurationP += durationP;
                nOverlap += overlap; nDuration += duration; nOverlapP += overlapP; nDurationP += durationP;

                _table[row, 0] = ep.record;
                _table[row, 1] = tps.ToString();
                _table[row, 2] = fn.ToString();
                _table[row, 3] = tpp.ToString();
                _table[row, 4] = fp.ToString();
                // Each _percent call also adds its exact value to the Average accumulators unless
                // the denominator is 0; in that case the cell shows "-" and the record is left out
                // of that average.
                _table[row, 5] = _percent(tps, tps + fn, ref sESe, ref nESe);
                _table[row, 6] = _percent(tpp, tpp + fp, ref sE_P, ref nE_P);
                _table[row, 7] = _percent(overlap, duration, ref sDSe, ref nDSe);
                _table[row, 8] = _percent(overlapP, durationP, ref sD_P, ref nD_P);
                _table[row, 9] = _time(duration);
                _table[row, 10] = _time(durationP);
                _appendRow(row++);
            }
            _appendRule();

            double none = 0;
            int noCount = 0;
            _table[row, 0] = "SUM";
            _table[row, 1] = sTPs.ToString();
            _table[row, 2] = sFN.ToString();
            _table[row, 3] = sTPp.ToString();
            _table[row, 4] = sFP.ToString();
            for (int c = COL_RESULT_BEGIN; c < COL_DURATION_BEGIN; c++)
                _table[row, c] = "";
            _table[row, 9] = _time(sDuration);
            _table[row, 10] = _time(sDurationP);
            _appendRow(row++);

            // GROSS pools the counts and durations of all records.
            _table[row, 0] = "GROSS";
            for (int c = 1; c < COL_RESULT_BEGIN; c++)
                _table[row, c] = "";
            // GROSS passes the throwaway none and noCount so its values stay out of the Average
            // row; pooled counts of 9 matched out of 10 reference episodes give 90 whatever the
            // per-record values were.
            _table[row, 5] = _percent(sTPs, sTPs + sFN, ref none, ref noCount);
            _table[row, 6] = _percent(sTPp, sTPp + sFP, ref none, ref noCount);
            _table[row, 7] = _percent(nOverlap, nDuration, ref none, ref noCount);
            _table[row, 8] = _percent(nOverlapP, nDurationP, ref none, ref noCount);
            _table[row, 9] = "";
            _table[row, 10] = "";
            _appendRow(row++);

            // Average takes the per-record figures that were not "-".
            _table[row, 0] = "Average";
            for (int c = 1; c < COL_RESULT_BEGIN; c++)
                _table[row, c] = "";
            // Average is the mean of the per-record percentages, rounded half up: values 100, 50
            // and 66.67 give 216.67 / 3 + 0.5 = 72.72, shown as 72.
            _table[row, 5] = nESe == 0 ? "-" : ((int)(sESe / nESe + 0.5)).ToString();
            _table[row, 6] = nE_P == 0 ? "-" : ((int)(sE_P / nE_P + 0.5)).ToString();
            _table[row, 7] = nDSe == 0 ? "-" : ((int)(sDSe / nDSe + 0.5)).ToString();
            _table[row, 8] = nD_P == 0 ? "-" : ((int)(sD_P / nD_P + 0.5)).ToString();
            _table[row, 9] = "";
            _table[row, 10] = "";
            _appendRow(row);
            _appendRule();

            if (first != null)
            {
                // The database name is taken from the first non-null record only.
                textBox_Content.AppendText(name + " episode statistics for " + first.database + " database\r\n");
                lineCount++;
            }
            // Subtracting 4 removes the header and the three summary rows, leaving the number of
            // non-null records.
            textBox_Content.AppendText("Summary of results from " + (_Row - 4) + " records");
            lineCount++;
        }

        /// <summary>
        /// The part of the episode that the other annotator's episodes cover, in samples.
        /// </summary>
        static int _overlap(epic_run run)
        {
            // Each epic2List entry is a Key..Value interval, and its intersection with
            // startTime1..endTime1 is clamped at 0 when the two do not meet; a run of 100..200
            // with entries 50..120 and 180..300 gives 20 + 20 = 40 samples.
            return run.epic2List.Sum(o => Math.Max(0, Math.Min(o.Value, run.endTime1) - Math.Max(o.Key, run.startTime1)));
        }

        /// <summary>
        /// 100 * num / den as a whole number rounded half up, its exact value added to the sum and
        /// count of the Average row; "-" when den is 0.
        /// </summary>
        static string _percent(int num, int den, ref double sum, ref int count)
        {
            if (den == 0)
                return "-";
            // For 2 of 3 the exact 66.67 is added to sum, and the cell shows (int)(67.17) = 67.
            double pc = 100.0 * num / den;
            sum += pc;
            count++;
            return ((int)(pc + 0.5)).ToString();
        }

        static string _time(int seconds)
        {
            // Hours are unpadded and minutes and seconds take two digits, so 3725 seconds gives
            // 1:02:05.
            return string.Format("{0}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
        }

        void _appendRow(int row)
        {
            textBox_Content.AppendText(_table[row, 0]);
            // Record names of 7 or more characters get no padding and push the rest of the line to
            // the right.
            for (int i = 0; i < COL_RECORD_LEN - _table[row, 0].Length; i++)
                textBox_Content.AppendText(" ");
            for (int c = 1; c < COL_DURATION_BEGIN; c++)
                textBox_Content.AppendText(string.Format(ITEM_RESULT_FORMAT_STR, _table[row, c]));
            for (int c = COL_DURATION_BEGIN; c < _Column; c++)
                textBox_Content.AppendText(string.Format(DURATION_FORMAT_STR, _table[row, c]));
            // Row 0 ends without a line break so the constructor can copy the header text before
            // the break is added.
            if (row > 0)
            {
                textBox_Content.AppendText("\r\n");
                lineCount++;
            }
        }

        void _appendRule()
        {
            // The rule length follows sHeader, so sHeader must be set before the first call.
            textBox_Content.AppendText(new string('_', sHeader.Length) + "\r\n");
            lineCount++;
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed, which in turn fires OnFormClosedTrigger.
            Close();
        }

        private void button_Print_Click(object sender, EventArgs e)
        {
            _PrintPreview();
        }

        private void button_TXT_Click(object sender, EventArgs e)
        {
            _ExportTxt();
        }

        private void button_CSV_Click(object sender, EventArgs e)
        {
            _ExportCsv();
        }

        private void button_Excel_Click(object sender, EventArgs e)
        {
            _ExportExcel();
        }

        private void button_Word_Click(object sender, EventArgs e)
        {
            _ExportWord();
        }
    }
}
