/*
 * Builds the AF or VF alarm report from the epic entries and writes it twice: as fixed-width text
 * in the read-only content box, and as a string grid in the inherited _table. The constructor does
 * all the work in two passes over the same run lists. The first pass counts the runs that carry an
 * alarm time or an alarm type, which sizes the grid. The second pass writes two header rows and
 * then one row per such run. The button and close handlers only forward to inherited print and
 * export methods or raise OnFormClosedTrigger.
 */
using System;
using System.Windows.Forms;

using Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;

namespace LanviRio
{
    public partial class rfVF_Alarm : rfBase
    {
        /// <summary>
        /// Entries may be null; both passes skip null entries.
        /// </summary>
        private epic[] _runArray;
        private bool _AF;
        /// <summary>
        /// Run-list selector passed to getRunList: 0 for the AF report, 1 for the VF report.
        /// </summary>
        private Int32 _nType;

        /// <summary>
        /// Character widths of the text view's record, time and count columns. The header padding
        /// below is computed from these, so changing one moves the group titles as well.
        /// </summary>
        const Int32 COL_RECORD_LEN = 7;
        const Int32 COL_TIME_LEN = 15;
        const Int32 COL_ITEM_LEN = 5;

        /// <summary>
        /// Right-aligning formats matching those widths; the 7-wide one is also reused for the
        /// alarm Type column.
        /// </summary>
        const String RECORED_FORMAT_STR = "{0, 7}";
        const String TIME_FORMAT_STR = "{0, 15}";
        const String ITEM_FORMAT_STR = "{0, 5}";

        /// <summary>
        /// Raised from the FormClosed handler with this instance, so a listener can tell which
        /// report window closed.
        /// </summary>
        public delegate void FormClosedCB(rfVF_Alarm inst);
        public event FormClosedCB OnFormClosedTrigger;

        /// <summary>
        /// Grid column boundaries: columns 1 and 2 hold start and stop times, 3 to 6 the N, V, F, Q
        /// counts, and 7 and 8 the alarm time and type.
        /// </summary>
        const Int32 COL_ITEM_BEGIN = 3;
        const Int32 COL_ALARM_BEGIN = 7;

        /// <summary>
        /// The name handed to the base depends on isAF, so this one class serves both report
        /// variants.
        /// </summary>
        public rfVF_Alarm(epic[] runArray, Boolean isAF)
            :base(isAF ? "rfAF_Alarm" : "rfVF_Alarm")
        {
            InitializeComponent();

            this._textBox = this.textBox_Content;

            this._runArray = runArray;
            this._AF = isAF;
            this._nType = this._AF ? 0 : 1;

            // Nine grid columns: record, start, stop, four counts, alarm time and alarm type.
            this._Column = 9;

            if (this._AF)
                this.Text = "AF Alarm Performance Report";
            else
                this.Text = "VF Alarm Performance Report";

            // Two header rows, plus one row for each run that has an alarm time or an alarm type.
            // The fill loop applies the same filter, and the two filters must stay identical or
            // r_Current runs past the grid or leaves null rows.
            this._Row = 2;
            for(Int32 r = 0; r < this._runArray.Length; r++)
            {
                var rec = this._runArray[r];
                if(rec != null)
                {
                    var p = rec.getRunList(this._nType, false);
                    if(p != null)
                    {
                        foreach(var item in p)
                        {
                            if(item.alarmTime != null || item.alarmType != null)
                            {
                                this._Row++;
                            }
                        }
                    }
                }
            }

            // Grid cells hold unpadded values; padding exists only in the text box.
            this._table = new String[this._Row, this._Column];

            this._table[0, 0] = "Record";

            this._table[0, 1] = (this._AF) ? "Reference Afib Segments" : "Reference Vfib Segments";
            this._table[0, 2] = "";

            this._table[0, 3] = "Algorithm Labels";
            this._table[0, 4] = "";
            this._table[0, 5] = "";
            this._table[0, 6] = "";

            this._table[0, 7] = "Alarm Activity";
            this._table[0, 8] = "";

            // First header line: "Record" padded to 7 characters, then each group title
            // right-aligned over the columns it spans.
            this.textBox_Content.AppendText(this._table[0, 0]);

            for(Int32 i = 0; i < COL_RECORD_LEN - this._table[0, 0].Length; i++)
                this.textBox_Content.AppendText(" ");

            // The title spans two 15-wide time columns. "Reference Afib Segments" has 23
            // characters (the Vfib title has the same length), so 30 - 23 = 7 leading spaces. A
            // size of zero or less writes no spaces.
            var _size = COL_TIME_LEN * 2 - this._table[0, 1].Length;

            for (Int32 i = 0; i < _size || i < 0; i++)
                this.textBox_Content.AppendText(" ");
            this.textBox_Content.AppendText(this._table[0, 1]);

            // Four 5-wide count columns: 20 - 16 for "Algorithm Labels" gives 4 spaces.
            _size = COL_ITEM_LEN * 4 - this._table[0, 3].Length;
            for(Int32 i = 0; i < _size || i < 0; i++)
                this.textBox_Content.AppendText(" ");
            this.textBox_Content.AppendText(this._table[0, 3]);

            // Time (15) plus Type (7): 22 - 14 for "Alarm Activity" gives 8 spaces.
            _size = COL_TIME_LEN + COL_RECORD_LEN - this._table[0, 7].Length;
            for (Int32 i = 0; i < _size || i < 0; i++)
                this.textBox_Content.AppendText(" ");
            this.textBox_Content.AppendText(this._table[0, 7]);

            // Taken before the line break, while the box holds only the first header line: 7 + 7 +
            // 23 + 4 + 16 + 8 + 14 = 79 characters. That length sets the underline width below.
            this.sHeader = this.textBox_Content.Text;
            this.textBox_Content.AppendText("\r\n");

            // Incremented once per emitted line, header lines included.
            this.lineCount++;

            this._table[1, 0] = "ID";
            this._table[1, 1] = "Start";
            this._table[1, 2] = "Stop";

            this._table[1, 3] = "N";
            this._table[1, 4] = "V";
            this._table[1, 5] = "F";
            this._table[1, 6] = "Q";

            this._table[1, 7] = "Time";
            this._table[1, 8] = "Type";

            // Second header line uses the same widths as the data rows, so each label sits over
            // its right-aligned values.
            this.textBox_Content.AppendText(this._table[1, 0]);

            for (Int32 i = 0; i < COL_RECORD_LEN - this._table[1, 0].Length; i++)
                this.textBox_Content.AppendText(" ");

            for (Int32 c = 1; c < COL_ITEM_BEGIN; c++)
                this.textBox_Content.AppendText(String.Format(TIME_FORMAT_STR, this._table[1, c]));
            for (Int32 c = COL_ITEM_BEGIN; c < COL_ALARM_BEGIN; c++)
                this.textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, this._table[1, c]));

            this.textBox_Content.AppendText(String.Format(TIME_FORMAT_STR, this._table[1, 7]));
            this.textBox_Content.AppendText(String.Format(RECORED_FORMAT_STR, this._table[1, 8]));
            this.textBox_Content.AppendText("\r\n");

            this.lineCount++;

            // Underline as long as the first header line.
            for (Int32 i = 0; i < this.sHeader.Length; i++)
                this.textBox_Content.AppendText("_");
            this.textBox_Content.AppendText("\r\n");

            this.lineCount++;

            String tmp = null;

            // Grid row cursor; it starts after the two header rows.
            Int32 r_Current = 2;
            for (Int32 r = 0; r < this._runArray.Length; r++)
            {
                var rec = this._runArray[r];
                if (rec != null)
                {
                    var p = rec.getRunList(this._nType, false);
                    if (p != null)
                    {
                        foreach (var item in p)
                        {
                            // Must match the counting filter in the first pass.
                            if (item.alarmTime != null || item.alarmType != null)
                            {
                                Int32 c = 0;
                                this._table[r_Current, c++] = rec.record;

                                // Record ID padded to 7 characters. A longer ID gets no padding
                                // and pushes the rest of that line to the right.
                                this.textBox_Content.AppendText(rec.record);
                                for (Int32 i = 0; i < COL_RECORD_LEN - rec.record.Length; i++)
                                    this.textBox_Content.AppendText(" ");

                                // The same converted string is written to the box (right-aligned
                                // to 15) and to the grid (unpadded).
                                tmp = rec.sampleToTimeLineFormat(item.startTime1);
                                this.textBox_Content.AppendText(String.Format(TIME_FORMAT_STR, tmp));
                                this._table[r_Current, c++] = tmp;

                                tmp = rec.sampleToTimeLineFormat(item.endTime1);
                                this.textBox_Content.AppendText(String.Format(TIME_FORMAT_STR, tmp));
                                this._table[r_Current, c++] = tmp;

                                // Tallies the run's labels by value. Only lowercase n, v, f and q
                                // are counted; any other value is ignored. For example, labels n,
                                // n, v, x give 2, 1, 0, 0. A null annList leaves all four counts
                                // at zero.
                                Int32 n_count = 0;
                                Int32 v_count = 0;
                                Int32 f_count = 0;
                                Int32 q_count = 0;

                                if (item.annList != null)
                                {
                                    foreach (var line in item.annList)
                                    {
                                        switch (line.Value)
                                        {
                                            case 'n':
                                                n_count++;
                                                break;
                                            case 'v':
                                                v_count++;
                                                break;
                                            case 'f':
                                                f_count++;
                                                break;
                                            case 'q':
                                                q_count++;
                                                break;
                                        }

                                    }
                                }

                                this.textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, n_count));
                                this._table[r_Current, c++] = n_count.ToString();
                                this.textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, v_count));
                                this._table[r_Current, c++] = v_count.ToString();
                                this.textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, f_count));
                                this._table[r_Current, c++] = f_count.ToString();
                                this.textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, q_count));
                                this._table[r_Current, c++] = q_count.ToString();

                                // A run qualifies with just one of its two alarm fields set, so a
                                // missing field is shown and stored as an empty string.
                                if (item.alarmTime != null)
                                    tmp = item.alarmTime;
                                else
                                    tmp = "";

                                this.textBox_Content.AppendText(String.Format(TIME_FORMAT_STR, tmp));
                                this._table[r_Current, c++] = tmp;

                                if (item.alarmType != null)
                                    tmp = item.alarmType;
                                else
                                    tmp = "";

                                this.textBox_Content.AppendText(String.Format(RECORED_FORMAT_STR, tmp));
                                this._table[r_Current, c++] = tmp;

                                this.textBox_Content.AppendText("\r\n");

                                this.lineCount++;

                                // Advanced only for qualifying runs, which keeps grid rows in step
                                // with the first-pass count.
                                r_Current++;
                            }
                        }
                    }                    
                }
            }   
        }

        /// <summary>
        /// Passes this instance to the OnFormClosedTrigger listeners once the window has closed.
        /// </summary>
        private void rfVF_Alarm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.OnFormClosedTrigger(this);
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The print and export handlers forward to inherited methods without arguments. Those
        /// methods get the grid and text box in whatever state the constructor left them.
        /// </summary>
        private void button_Print_Click(object sender, EventArgs e)
        {
            this._PrintPreview();
        }

        private void button_TXT_Click(object sender, EventArgs e)
        {
            this._ExportTxt();
        }

        private void button_CSV_Click(object sender, EventArgs e)
        {
            this._ExportCsv();
        }

        private void button_Excel_Click(object sender, EventArgs e)
        {
            this._ExportExcel();
        }

        private void button_Word_Click(object sender, EventArgs e)
        {
            this._ExportWord();
        }
    }
}
