/*
 * Builds the false AF or VF segment report: one line for each run whose epic2List is empty, with
 * its start and stop times and counts of its reference labels. The report goes to the content box
 * as fixed-width text and to the inherited _table as a string grid. The grid is sized from each
 * entry's getFPR count and then filled from getRunList with the flag set to true. The fill
 * therefore relies on those counts matching the runs that pass the filter. Buttons and the close
 * event forward to inherited print and export methods and to OnFormClosedTrigger.
 */
using System;
using System.Windows.Forms;

using Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;

namespace LanviRio
{
    public partial class rfVF_False : rfBase
    {
        /// <summary>
        /// Null entries are skipped both when sizing the grid and when filling it.
        /// </summary>
        private epic[] _runArray;
        private bool _AF;
        /// <summary>
        /// 0 for AF, 1 for VF; passed to both getFPR and getRunList.
        /// </summary>
        private Int32 _nType;

        /// <summary>
        /// Character widths of the record, time and count columns in the text view; the header
        /// padding is derived from them.
        /// </summary>
        const Int32 COL_RECORD_LEN = 7;
        const Int32 COL_TIME_LEN = 15;
        const Int32 COL_ITEM_LEN = 5;

        /// <summary>
        /// Right-aligning formats matching the time and count widths.
        /// </summary>
        const String TIME_FORMAT_STR = "{0, 15}";
        const String ITEM_FORMAT_STR = "{0, 5}";

        /// <summary>
        /// Raised after closing with this instance, so a listener can tell which report window
        /// closed.
        /// </summary>
        public delegate void FormClosedCB(rfVF_False inst);
        public event FormClosedCB OnFormClosedTrigger;

        /// <summary>
        /// First count column: columns 1 and 2 are start and stop, and 3 through 7 are the N, V, F,
        /// Q, U counts.
        /// </summary>
        const Int32 COL_ITEM_BEGIN = 3;

        /// <summary>
        /// The base name depends on isAF, so one class serves both variants.
        /// </summary>
        public rfVF_False(epic[] runArray, Boolean isAF)
            :base(isAF ? "rfAF_False" : "rfVF_False")
        {
            InitializeComponent();

            this._textBox = this.textBox_Content;

            this._runArray = runArray;
            this._AF = isAF;
            this._nType = this._AF ? 0 : 1;

            // Eight grid columns: record, start, stop and five label counts.
            this._Column = 8;

            if (this._AF)
                this.Text = "False AF Performance Report";
            else
                this.Text = "False VF Performance Report";

            // Row total is the two header rows plus each non-null entry's getFPR value. The fill
            // loop writes one row per run with an empty epic2List. If the two counts differ, the
            // grid either keeps null rows or is indexed past its end.
            this._Row = 2;
            for(Int32 i = 0; i < this._runArray.Length; i++)
                if(this._runArray[i] != null)
                    this._Row += this._runArray[i].getFPR(this._nType);

            // Cells hold unpadded values; padding is applied only to the text box.
            this._table = new String[this._Row, this._Column];

            this._table[0, 0] = "Record";
            this._table[0, 1] = (this._AF) ? "False Afib Segments" : "False Vfib Segments";
            this._table[0, 2] = "";
            this._table[0, 3] = "Reference Labels";
            this._table[0, 4] = "";
            this._table[0, 5] = "";
            this._table[0, 6] = "";
            this._table[0, 7] = "";

            // "Record" is 6 characters, so one space pads it to the 7-wide record column.
            this.textBox_Content.AppendText(this._table[0, 0]);

            for(Int32 i = 0; i < COL_RECORD_LEN - this._table[0, 0].Length; i++)
                this.textBox_Content.AppendText(" ");

            // "False Afib Segments" has 19 characters (the Vfib title has the same length), so 30
            // - 19 = 11 spaces right-align it over the two time columns.
            var _size = COL_TIME_LEN * 2 - this._table[0, 1].Length;
            for (Int32 i = 0; i < _size || i < 0; i++)
                this.textBox_Content.AppendText(" ");
            this.textBox_Content.AppendText(this._table[0, 1]);

            // Derived from _Column: 5 × (8 - 3) = 25, minus 16 for "Reference Labels", gives 9
            // spaces.
            _size = COL_ITEM_LEN * (this._Column - COL_ITEM_BEGIN) - this._table[0, 3].Length;
            for(Int32 i = 0; i < _size; i++)
                this.textBox_Content.AppendText(" ");
            this.textBox_Content.AppendText(this._table[0, 3]);

            // Taken while the box holds only the first header line: 7 + 11 + 19 + 9 + 16 = 62
            // characters, which becomes the underline width.
            this.sHeader = this.textBox_Content.Text;
            this.textBox_Content.AppendText("\r\n");

            // One increment per emitted line, header lines included.
            this.lineCount++;

            this._table[1, 0] = "ID";
            this._table[1, 1] = "Start";
            this._table[1, 2] = "Stop";

            this._table[1, 3] = "N";
            this._table[1, 4] = "V";
            this._table[1, 5] = "F";
            this._table[1, 6] = "Q";
            this._table[1, 7] = "U";

            // Label row uses the same widths as the data rows so labels line up with their values.
            this.textBox_Content.AppendText(this._table[1, 0]);
            for(Int32 i = 0; i < COL_RECORD_LEN - this._table[1, 0].Length; i++)
                this.textBox_Content.AppendText(" ");
            for(Int32 i = 1; i < COL_ITEM_BEGIN; i++)
                this.textBox_Content.AppendText(String.Format(TIME_FORMAT_STR, this._table[1, i]));
            for(Int32 i = COL_ITEM_BEGIN; i < this._Column; i++)
                this.textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, this._table[1, i]));

            this.textBox_Content.AppendText("\r\n");
            this.lineCount++;

            for(Int32 i = 0; i < this.sHeader.Length; i++)
                this.textBox_Content.AppendText("_");
            this.textBox_Content.AppendText("\r\n");

            this.lineCount++;

            String tmp = null;

            // Grid row cursor; it starts after the two header rows.
            Int32 r_Current = 2;
            for(Int32 r = 0; r < this._runArray.Length; r++)
            {
                var rec = this._runArray[r];
                if (rec != null)
                {
                    var p = rec.getRunList(this._nType, true);
                    if (p != null)
                    {
                        foreach (var item in p)
                        {
                            // Only runs with no epic2List entries are reported. epic2List is read
                            // without a null check, so every run in this list must have one.
                            if (item.epic2List.Count == 0)
                            {
                                Int32 c = 0;
                                this._table[r_Current, c++] = rec.record;
                                // Record ID padded to 7 characters; a longer ID gets no padding
                                // and shifts the rest of that line.
                                this.textBox_Content.AppendText(rec.record);
                                for (Int32 i = 0; i < COL_RECORD_LEN - rec.record.Length; i++)
                                    this.textBox_Content.AppendText(" ");

                                // Start and stop go through rec.sampleToTimeLineFormat. The same
                                // string is right-aligned in the box and stored unpadded in the
                                // grid.
                                tmp = rec.sampleToTimeLineFormat(item.startTime1);
                                this.textBox_Content.AppendText(String.Format(TIME_FORMAT_STR, tmp));
                                this._table[r_Current, c++] = tmp;

                                tmp = rec.sampleToTimeLineFormat(item.endTime1);
                                this.textBox_Content.AppendText(String.Format(TIME_FORMAT_STR, tmp));
                                this._table[r_Current, c++] = tmp;

                                // Only uppercase N, V, F, Q and U are counted; any other label
                                // value is ignored. For example, labels N, V, V, x give 1, 2, 0,
                                // 0, 0. A null annList leaves every count at zero.
                                Int32 n_count = 0;
                                Int32 v_count = 0;
                                Int32 f_count = 0;
                                Int32 q_count = 0;
                                Int32 u_count = 0;

                                if (item.annList != null)
                                {
                                    foreach (var line in item.annList)
                                    {
                                        switch (line.Value)
                                        {
                                            case 'N':
                                                n_count++;
                                                break;
                                            case 'V':
                                                v_count++;
                                                break;
                                            case 'F':
                                                f_count++;
                                                break;
                                            case 'Q':
                                                q_count++;
                                                break;
                                            case 'U':
                                                u_count++;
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
                                this.textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, u_count));
                                this._table[r_Current, c++] = u_count.ToString();

                                this.textBox_Content.AppendText("\r\n");

                                this.lineCount++;

                                // Advanced only for reported runs, so each grid row matches one
                                // text line.
                                r_Current++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes this instance to the OnFormClosedTrigger listeners after the window closes.
        /// </summary>
        private void rfVF_False_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.OnFormClosedTrigger(this);
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The print and export handlers call inherited methods with no arguments. They act on the
        /// grid and text box as the constructor filled them.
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
