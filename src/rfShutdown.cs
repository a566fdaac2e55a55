/*
 * Builds, inside the constructor, a fixed-width text report of missed beats and shutdown time for
 * an array of bxb results, and fills a string table with the same cells. Each non-null array entry
 * becomes one row, and its counts and percentages are added into instance fields. The SUM, GROSS
 * and Average rows then turn those fields into totals, pooled percentages and per-record means.
 * The text goes straight into the read-only content box, and the table, its sizes and the line
 * counter stay filled for the Print and export buttons, which call base methods. Closing the form
 * raises OnFormClosedTrigger with this instance.
 */
using System;
using System.Windows.Forms;

namespace LanviRio
{
    public partial class rfShutdown : rfBase
    {
        /// <summary>
        /// Character widths of the text columns: the record name is padded to 7, the four counts
        /// take 5 each, the four percentages 10 each and the time 15, so a full line is 7 + 20 + 40
        /// + 15 = 82 characters.
        /// </summary>
        private const int COL_RECORD_LEN = 7;
        private const int COL_ITEM_LEN = 5;
        private const int COL_RESULT_LEN = 10;
        private const int COL_TIME_LEN = 15;

        /// <summary>
        /// Composite-format alignments matching the widths above; a positive alignment
        /// right-justifies, and a value longer than the width is written in full, pushing the rest
        /// of the line right.
        /// </summary>
        private const string ITEM_FORMAT_STR = "{0, 5}";
        private const string RESULT_FORMAT_STR = "{0, 10}";
        private const string TIME_FORMAT_STR = "{0, 15}";
        /// <summary>
        /// Per-record results given to the constructor; null entries are skipped everywhere, so
        /// they get neither a text row nor a table row.
        /// </summary>
        private bxb[] _run_bxbArray;

        /// <summary>
        /// Table column index of the first percentage; columns 5 to 8 hold percentages and column 9
        /// holds the shutdown time.
        /// </summary>
        private const int COL_RESULT_BEGIN = 5;

        /// <summary>
        /// Callback type for OnFormClosedTrigger; it receives the form instance that closed.
        /// </summary>
        public delegate void FormClosedCB(rfShutdown inst);
        public event FormClosedCB OnFormClosedTrigger;

        /// <summary>
        /// Running sums of the four count columns and of positive shutdown times over all shown
        /// records.
        /// </summary>
        private int sNx, sVx, sFx, sQx, sTime;
        /// <summary>
        /// Pooled numerators and denominators for the GROSS row; each is added to only for records
        /// whose matching percentage is not negative.
        /// </summary>
        private int sAllx, sAll;
        private int sAllNS, sAllV, sAllF;
        /// <summary>
        /// Sums of valid per-record percentages and how many were summed, which the Average row
        /// divides; nTime counts only records whose shutdown time is above zero.
        /// </summary>
        private double sBeat, sN, sV, sF;
        private int nBeat, nN, nV, nF, nTime;

        /// <summary>
        /// runArray must not be null, because its length sets the table size before any text is
        /// written.
        /// </summary>
        public rfShutdown(bxb[] runArray) : base("rfShutdown")
        {
            InitializeComponent();
            _textBox       = this.textBox_Content;
            this._run_bxbArray = runArray;
            // _Column takes the value of COL_RESULT_LEN, and that value of 10 equals the number of
            // table columns (Record, four counts, four percentages, time); here it is not used as
            // a character width.
            this._Column   = COL_RESULT_LEN;

            this.Text = "Shutdown Performance Report";
            
            // Row count is one header row, one row per non-null record and three summary rows; for
            // example, 3 non-null entries in a 5-slot array give 1 + 3 + 3 = 7 rows, with SUM,
            // GROSS and Average at rows 4, 5 and 6.
            this._Row = 1;
            for (int i = 0; i < this._run_bxbArray.Length; i++)
            {
                if (this._run_bxbArray[i] != null)
                {
                    this._Row++;
                }
            }
            this._Row += 3;

            this._table = new string[this._Row, this._Column];
            // The table keeps the long headings, while the text splits the percentage headings
            // over two lines because "% beats missed" is 14 characters and would overflow a
            // 10-wide column.
            this._table[0, 0] = "Record";
            this._table[0, 1] = "Nx+Sx";
            this._table[0, 2] = "Vx";
            this._table[0, 3] = "Fx";
            this._table[0, 4] = "Qx";
            this._table[0, 5] = "% beats missed";
            this._table[0, 6] = "% N and S missed";
            this._table[0, 7] = "% V missed";
            this._table[0, 8] = "% F missed";
            this._table[0, 9] = "Total Shutdown Time";

            textBox_Content.AppendText(this._table[0, 0]);
            for (int i = 0; i < (COL_RECORD_LEN - this._table[0, 0].Length); i++)
            {
                textBox_Content.AppendText(" ");
            }
            // Columns 1 to 4 reuse the table headings directly, since each fits in 5 characters.
            for (int i = 1; i < 5; i++)
            {
                textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, this._table[0, i]));
            }
            textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, "% beats"));
            textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, "% N and S"));
            textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, "% V"));
            textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, "% F"));
            textBox_Content.AppendText(String.Format(TIME_FORMAT_STR, "Total"));

            // The first header line is captured before its line break, so sHeader.Length (82 with
            // these widths) sets the length of every underline rule drawn later.
            sHeader = textBox_Content.Text;
            textBox_Content.AppendText("\r\n");
            lineCount++;

            // The second header line leaves 7 + 4 × 5 = 27 blanks under Record and the counts,
            // then writes "missed" under each percentage column (indices 5 to 8, stopping before
            // the time column at _Column - 1).
            for (int i = 0; i < COL_RECORD_LEN; i++)
            {
                textBox_Content.AppendText(" ");
            }
            for (int i = 1; i < 5; i++)
            {
                for (int j = 0; j < COL_ITEM_LEN; j++)
                {
                    textBox_Content.AppendText(" ");
                }
            }
            for (int i = COL_RESULT_BEGIN; i < (this._Column - 1); i++)
            {
                textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, "missed"));
            }
            textBox_Content.AppendText(String.Format(TIME_FORMAT_STR, "Shutdown Time"));
            textBox_Content.AppendText("\r\n");
            lineCount++;

            for (int i = 0; i < sHeader.Length; i++)
            {
                textBox_Content.AppendText("_");
            }
            textBox_Content.AppendText("\r\n");
            lineCount++;

            string buff = null;
            bxb bxbTmplt = null;
            int idx = 1;
            // idx is the next table row and advances only for non-null entries, so table rows stay
            // packed even when the array has gaps.
            for (int k = 0; k < this._run_bxbArray.Length; k++)
            {
                bxb bxb1;
                if ((bxb1 = this._run_bxbArray[k]) != null)
                {
                    if (bxbTmplt == null)
                    {
                        bxbTmplt = bxb1;
                    }

                    int m = 0;
                    this._table[idx, m++] = bxb1.record;
                    textBox_Content.AppendText(bxb1.record);
                    // The padding loop runs zero times for a name of 7 or more characters, so a
                    // long name shifts that text row to the right while its table cell is
                    // unaffected.
                    for (int i = 0; i < (COL_RECORD_LEN - bxb1.record.Length); i++)
                    {
                        textBox_Content.AppendText(" ");
                    }

                    // number of Normal beats misclassified
                    int val;
                    // Nx and Sx share one column and are summed into sNx, which the GROSS row
                    // later also uses as the numerator of the N and S percentage.
                    val = bxb1.Nx + bxb1.Sx;
                    textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, val));
                    sNx += val;
                    this._table[idx, m++] = val.ToString();

                    // number of Ventricular beats misclassified
                    val = bxb1.Vx;
                    textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, val));
                    sVx += val;
                    this._table[idx, m++] = val.ToString();

                    // number of Fusion beats misclassified
                    val = bxb1.Fx;
                    textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, val));
                    sFx += val;
                    this._table[idx, m++] = val.ToString();

                    // number of beats of any type missed
                    val = bxb1.Qx;
                    textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, val));
                    sQx += val;
                    this._table[idx, m++] = val.ToString();

                    // % all beats missed
                    double pc = bxb1.Beat_Miss();
                    // A negative percentage is shown as "-" and left out of both the average and
                    // the pooled totals; otherwise it is printed with two decimals, and Allx and
                    // QTP plus QFN are added to the pooled numerator and denominator.
                    if (pc < 0.0)
                    {
                        buff = "-";
                    }
                    else
                    {
                        buff = pc.ToString("f2");
                        sBeat += pc;
                        nBeat++;
                        sAllx += bxb1.Allx();
                        sAll += bxb1.QTP() + bxb1.QFN();
                    }
                    textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, buff));
                    this._table[idx, m++] = buff;

                    // % normal beats missed
                    pc = bxb1.NS_Miss();
                    // The same rule holds for N and S: only records with a non-negative value add
                    // to sN, nN and the denominator sAllNS.
                    if (pc < 0.0)
                    {
                        buff = "-";
                    }
                    else
                    {
                        buff = pc.ToString("f2");
                        sN += pc;
                        nN++;
                        sAllNS += bxb1.AllNS();
                    }
                    textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, buff));
                    this._table[idx, m++] = buff;

                    // % ventricular beats missed
                    pc = bxb1.V_Miss();
                    if (pc < 0.0)
                    {
                        buff = "-";
                    }
                    else
                    {
                        buff = pc.ToString("f2");
                        sV += pc;
                        nV++;
                        sAllV += bxb1.AllV();
                    }
                    textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, buff));
                    this._table[idx, m++] = buff;

                    // % fusion beats missed
                    pc = bxb1.F_Miss();
                    if (pc < 0.0)
                    {
                        buff = "-";
                    }
                    else
                    {
                        buff = pc.ToString("f2");
                        sF += pc;
                        nF++;
                        sAllF += bxb1.AllF();
                    }
                    textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, buff));
                    this._table[idx, m++] = buff;

                    // total shutdown time
                    val = bxb1.shut_down;
                    // Every record's time is written to the text and table, but only positive
                    // times add to sTime and nTime, so a zero still counts as a record in the
                    // Average row but not in GROSS.
                    textBox_Content.AppendText(String.Format(TIME_FORMAT_STR, val));
                    this._table[idx, m++] = val.ToString();
                    if (val > 0)
                    {
                        sTime += val;
                        nTime++;
                    }

                    textBox_Content.AppendText("\r\n");
                    lineCount++;
                    idx++;
                }
            }

            for (int i = 0; i < sHeader.Length; i++)
            {
                textBox_Content.AppendText("_");
            }
            textBox_Content.AppendText("\r\n");
            lineCount++;

            // The SUM row totals the four counts and the shutdown time; its percentage cells are
            // blank in the text and empty strings in the table.
            this._table[idx, 0] = "SUM";
            textBox_Content.AppendText(this._table[idx, 0]);
            for (int i = 0; i < (COL_RECORD_LEN - this._table[idx, 0].Length); i++)
            {
                textBox_Content.AppendText(" ");
            }
            int col = 1;

            textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, sNx));
            this._table[idx, col++] = sNx.ToString();

            textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, sVx));
            this._table[idx, col++] = sVx.ToString();

            textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, sFx));
            this._table[idx, col++] = sFx.ToString();

            textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR,  sQx));
            this._table[idx, col++] = sQx.ToString();

            ulong dwTot;
            for (int i = COL_RESULT_BEGIN; i < (this._Column - 1); i++)
            {
                for (int j = 0; j < COL_RESULT_LEN; j++)
                {
                    textBox_Content.AppendText(" ");
                }
                this._table[idx, col++] = "";
            }
            textBox_Content.AppendText(String.Format(TIME_FORMAT_STR, sTime));
            this._table[idx, col++] = sTime.ToString();
            textBox_Content.AppendText("\r\n");
            lineCount++;
            idx++;

            this._table[idx, 0] = "GROSS";
            textBox_Content.AppendText(this._table[idx, 0]);
            for (int i = 0; i < (COL_RECORD_LEN - this._table[idx, 0].Length); i++)
            {
                textBox_Content.AppendText(" ");
            }
            for (int i = 1; i < 5; i++)
            {
                for (int j = 0; j < COL_ITEM_LEN; j++)
                {
                    textBox_Content.AppendText(" ");
                }
            }

            col = 1;
            while (col < 5)
            {
                this._table[idx, col++] = "";
            }

            // GROSS pools counts across records instead of averaging percentages: for example,
            // sAllx = 5 over sAll = 200 gives 100 × 5 / 200 = 2.50; a zero denominator prints "-"
            // instead of dividing.
            if ((dwTot = (ulong)sAll) == 0)
            {
                buff = "-";
            }
            else
            {
                buff = ((100.0 * sAllx) / dwTot).ToString("f2");
            }
            textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, buff));
            this._table[idx, col++] = buff;

            if ((dwTot = (ulong)sAllNS) == 0)
            {
                buff = "-";
            }
            else
            {
                buff = ((100.0 * sNx) / dwTot).ToString("f2");
            }
            textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, buff));
            this._table[idx, col++] = buff;

            if ((dwTot = (ulong)sAllV) == 0)
            {
                buff = "-";
            }
            else
            {
                buff = ((100.0 * sVx) / dwTot).ToString("f2");
            }
            textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, buff));
            this._table[idx, col++] = buff;

            if ((dwTot = (ulong)sAllF) == 0)
            {
                buff = "-";
            }
            else
            {
                buff = ((100.0 * sFx) / dwTot).ToString("f2");
            }
            textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, buff));
            this._table[idx, col++] = buff;

            // The GROSS time is the mean over records with a positive shutdown time only: times
            // 30, 0 and 0 give 30 / 1 = 30.00.
            if (nTime == 0)
            {
                buff = "-";
            }
            else
            {
                buff = ((double)sTime / nTime).ToString("f2");
            }
            textBox_Content.AppendText(String.Format(TIME_FORMAT_STR, buff));
            this._table[idx, col++] = buff;
            textBox_Content.AppendText("\r\n");
            lineCount++;

            idx++;
            this._table[idx, 0] = "Average";
            textBox_Content.AppendText(this._table[idx, 0]);
            for (int i = 0; i < (COL_RECORD_LEN - this._table[idx, 0].Length); i++)
            {
                textBox_Content.AppendText(" ");
            }
            for (int i = 1; i < 5; i++)
            {
                for (int j = 0; j < COL_ITEM_LEN; j++)
                {
                    textBox_Content.AppendText(" ");
                }
            }

            col = 1;
            while (col < 5)
            {
                this._table[idx, col++] = "";
            }

            // The Average row is the plain mean of the valid per-record percentages: 10.00, "-"
            // and 20.00 give (10 + 20) / 2 = 15.00.
            if (nBeat == 0)
            {
                buff = "-";
            }
            else
            {
                buff = (sBeat / (double)nBeat).ToString("f2");
            }
            textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, buff));
            this._table[idx, col++] = buff;

            if (nN == 0)
            {
                buff = "-";
            }
            else
            {
                buff = (sN / (double)nN).ToString("f2");
            }
            textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, buff));
            this._table[idx, col++] = buff;

            if (nV == 0)
            {
                buff = "-";
            }
            else
            {
                buff = (sV / (double)nV).ToString("f2");
            }
            textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, buff));
            this._table[idx, col++] = buff;

            if (nF == 0)
            {
                buff = "-";
            }
            else
            {
                buff = (sF / (double)nF).ToString("f2");
            }
            textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, buff));
            this._table[idx, col++] = buff;

            // _Row - 4 equals the number of non-null records, so the Average time divides by every
            // shown record, zeros included: times 30, 0 and 0 give 10.00; with no non-null entries
            // it prints "-".
            if (this._Row - 4 == 0)
            {
                buff = "-";
            }
            else
            {
                buff = ((double)sTime / (this._Row - 4)).ToString("f2");
            }
            textBox_Content.AppendText(String.Format(TIME_FORMAT_STR, buff));
            this._table[idx, col++] = buff;
            textBox_Content.AppendText("\r\n");
            lineCount++;

            for (int i = 0; i < sHeader.Length; i++)
            {
                textBox_Content.AppendText("_");
            }
            textBox_Content.AppendText("\r\n");
            lineCount++;

            // The closing summary line gets no trailing line break, but lineCount is still
            // advanced so it counts as a line.
            textBox_Content.AppendText("Summary of results from " + (this._Row - 4).ToString() + " records");
            lineCount++;
        }

        /// <summary>
        /// Passes this form to the subscriber of OnFormClosedTrigger after the form has closed.
        /// </summary>
        private void rfShutdown_FormClosed(object sender, FormClosedEventArgs e)
        {
            OnFormClosedTrigger(this);
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Print and each export button call a base method with no arguments, after the constructor
        /// has already filled the text and the table.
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
