/*
 * Builds a fixed-width text report and a matching string grid from an array of rxr results: one
 * row per non-null entry, then SUM, GROSS and Average rows and a short totals footer. All of it is
 * produced once, in the constructor. Each cell is appended to the read-only text box and also
 * stored in _table at the same column index. Per-record counts and valid percentages are added
 * into the s* and n* fields, which the summary rows read afterwards. A flag picks between two
 * families of rxr accessors and the window title, and each button makes a single call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;


namespace LanviRio
{
    /// <summary>
    /// A report form whose content is computed only in its constructor; later changes to the rxr
    /// objects are not reflected in the text or the table.
    /// </summary>
    public class rfCouplet_Run : rfBase
    {
        /// <summary>
        /// isS decides both the name handed to the base constructor and, through _S, which rxr
        /// accessor is called for every cell.
        /// </summary>
        public rfCouplet_Run(rxr[] runArray, bool isS)
            : base(isS? "rfCouplet_SRun": "rfCouplet_Run")
        {
            // Must run before anything else here, because textBox_Content is created inside it and
            // is written to throughout the constructor.
            InitializeComponent();

            _textBox = this.textBox_Content;
            _runArray = runArray;
            _S = isS;
            // 7 + 12 = 19 columns: column 0 is the record label, columns 1–12 are counts and
            // columns 13–18 are percentages, with COL_RESULT_BEGIN (13) marking the split.
            _Column = COL_RECORD_LEN + 12;
            if (_S)
            {
                Text = "SVEB Couplet and Run Performance Report";
            }
            else
            {
                Text = "VEB Couplet and Run Performance Report";
            }

            // Row count is one header, one per non-null rxr and three summary rows; for example, 5
            // entries with 2 nulls give 1 + 3 + 3 = 7 rows.
            _Row = 1;       //for Header
            for (int i = 0; i < _runArray.Length; i++)
            {
                // Nulls are skipped here and in the fill loop alike, so the number of rows
                // allocated equals the number of rows written.
                if (_runArray[i] != null)
                    _Row++;
            }
            _Row += 3;
            _table = new string[_Row, _Column];

            {
                int A, B;
                string printStr;

                // The label order must match the order in which values are written below, because
                // both rely on the same column index A.
                _table[0, 0] = "Record";
                _table[0, 1] = "CTs";
                _table[0, 2] = "CFN";
                _table[0, 3] = "CTp";
                _table[0, 4] = "CFP";
                _table[0, 5] = "STs";
                _table[0, 6] = "SFN";
                _table[0, 7] = "STp";
                _table[0, 8] = "SFP";
                _table[0, 9] = "LTs";
                _table[0, 10] = "LFN";
                _table[0, 11] = "LTp";
                _table[0, 12] = "LFP";
                _table[0, 13] = "CSe";
                _table[0, 14] = "C+P";
                _table[0, 15] = "SSe";
                _table[0, 16] = "S+P";
                _table[0, 17] = "LSe";
                _table[0, 18] = "L+P";

                textBox_Content.AppendText(_table[0, 0]);
                // Pads the label to COL_RECORD_LEN characters; a label longer than 7 gets no
                // padding, since the loop bound is then negative, and the rest of that line shifts
                // right.
                for (int i = 0; i < (COL_RECORD_LEN - _table[0, 0].Length); i++)
                    textBox_Content.AppendText(" ");
                for (int i = 1; i < COL_RESULT_BEGIN; i++)
                    textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, _table[0, i]));
                for (int i = COL_RESULT_BEGIN; i < _Column; i++)
                    textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, _table[0, i]));
                // The whole box text equals the header line only because the box is still empty at
                // this point; its length sets the width of every underline, which is 7 + 12×5 +
                // 6×5 = 97 when no label exceeds its field.
                sHeader = textBox_Content.Text;

                textBox_Content.AppendText("\r\n");
                // lineCount is bumped once per line appended, including the last footer line,
                // which has no line break.
                lineCount++;
                for (int i = 0; i < sHeader.Length; i++)
                    textBox_Content.AppendText("_");
                textBox_Content.AppendText("\r\n");
                lineCount++;

                printStr = null;
                rxr firstInst = null;
                // ii is the table row and i is the array index; they differ because null entries
                // advance i but not ii.
                int ii = 1;
                for (int i = 0; i < _runArray.Length; i++)
                {
                    rxr inst;

                    if ((inst = _runArray[i]) != null)
                    {
                        if (firstInst == null)
                            firstInst = inst;

                        A = 0;
                        // A is the column cursor: each A++ moves to the next of the 19 columns in
                        // header order, so the blocks below must stay in that order.
                        _table[ii, A++] = inst.record;
                        textBox_Content.AppendText(inst.record);
                        for (int j = 0; j < (COL_RECORD_LEN - inst.record.Length); j++)
                            textBox_Content.AppendText(" ");

                        int sum24;
                        // sum24 holds each count in turn; each one is written out and also added
                        // to its running total for the SUM row and the GROSS ratios.
                        sum24 = _S? inst.SCTPs(): inst.CTPs();
                        textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sum24));
                        sCTs += sum24;
                        _table[ii, A++] = sum24.ToString();

                        sum24 = _S? inst.SCFN(): inst.CFN();
                        textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sum24));
                        sCFN += sum24;
                        _table[ii, A++] = sum24.ToString();

                        sum24 = _S? inst.SCTPp(): inst.CTPp();
                        textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sum24));
                        sCTp += sum24;
                        _table[ii, A++] = sum24.ToString();

                        sum24 = _S? inst.SCFP(): inst.CFP();
                        textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sum24));
                        sCFP += sum24;
                        _table[ii, A++] = sum24.ToString();

                        sum24 = _S? inst.SSTPs(): inst.STPs();
                        textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sum24));
                        sSTs += sum24;
                        _table[ii, A++] = sum24.ToString();

                        sum24 = _S? inst.SSFN(): inst.SFN();
                        textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sum24));
                        sSFN += sum24;
                        _table[ii, A++] = sum24.ToString();

                        sum24 = _S? inst.SSTPp(): inst.STPp();
                        textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sum24));
                        sSTp += sum24;
                        _table[ii, A++] = sum24.ToString();

                        sum24 = _S? inst.SSFP(): inst.SFP();
                        textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sum24));
                        sSFP += sum24;
                        _table[ii, A++] = sum24.ToString();

                        sum24 = _S? inst.SLTPs(): inst.LTPs();
                        textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sum24));
                        sLTs += sum24;
                        _table[ii, A++] = sum24.ToString();

                        sum24 = _S? inst.SLFN(): inst.LFN();
                        textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sum24));
                        sLFN += sum24;
                        _table[ii, A++] = sum24.ToString();

                        sum24 = _S? inst.SLTPp(): inst.LTPp();
                        textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sum24));
                        sLTp += sum24;
                        _table[ii, A++] = sum24.ToString();

                        sum24 = _S? inst.SLFP(): inst.LFP();
                        textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sum24));
                        sLFP += sum24;
                        _table[ii, A++] = sum24.ToString();

                        double perc;
                        perc = _S ? inst.SVE_Couplet_Se() : inst.VE_Couplet_Se();
                        // A negative value from the accessor marks the percentage as unavailable:
                        // it is shown as "-" and left out of both the sum and the count, so
                        // Average covers only records that have a value.
                        if (perc < 0)
                        {
                            printStr = "-";
                        }
                        else
                        {
                            // Adding 0.5 before truncating rounds half up for non-negative values
                            // (87.5 → 88, 87.49 → 87); only the display is rounded, while sCSe
                            // receives the unrounded perc.
                            B = (int)(perc + 0.5);
                            printStr = B.ToString();
                            sCSe += perc;
                            nCSe++;
                        }
                        textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, printStr));
                        _table[ii, A++] = printStr;

                        perc = _S ? inst.SVE_Couplet_P() : inst.VE_Couplet_P();
                        if (perc < 0)
                        {
                            printStr = "-";
                        }
                        else
                        {
                            B = (int)(perc + 0.5);
                            printStr = B.ToString();
                            sC_P += perc;
                            nC_P++;
                        }
                        textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, printStr));
                        _table[ii, A++] = printStr;

                        perc = _S ? inst.SVE_ShortRun_Se() : inst.VE_ShortRun_Se();
                        if (perc < 0)
                        {
                            printStr = "-";
                        }
                        else
                        {
                            B = (int)(perc + 0.5);
                            printStr = B.ToString();
                            sSSe += perc;
                            nSSe++;
                        }
                        textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, printStr));
                        _table[ii, A++] = printStr;

                        perc = _S ? inst.SVE_ShortRun_P() : inst.VE_ShortRun_P();
                        if (perc < 0)
                        {
                            printStr = "-";
                        }
                        else
                        {
                            B = (int)(perc + 0.5);
                            printStr = B.ToString();
                            sS_P += perc;
                            nS_P++;
                        }
                        textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, printStr));
                        _table[ii, A++] = printStr;

                        perc = _S ? inst.SVE_LongRun_Se() : inst.VE_LongRun_Se();
                        if (perc < 0)
                        {
                            printStr = "-";
                        }
                        else
                        {
                            B = (int)(perc + 0.5);
                            printStr = B.ToString();
                            sLSe += perc;
                            nLSe++;
                        }
                        textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, printStr));
                        _table[ii, A++] = printStr;

                        perc = _S ? inst.SVE_LongRun_P() : inst.VE_LongRun_P();
                        if (perc < 0)
                        {
                            printStr = "-";
                        }
                        else
                        {
                            B = (int)(perc + 0.5);
                            printStr = B.ToString();
                            sL_P += perc;
                            nL_P++;
                        }
                        textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, printStr));
                        _table[ii, A++] = printStr;

                        textBox_Content.AppendText("\r\n");
                        lineCount++;
                        // Advanced only for non-null entries, so after the loop ii equals the
                        // number of records plus one, which is the SUM row.
                        ii++;
                    }
                }

                for (int i = 0; i < sHeader.Length; i++)
                    textBox_Content.AppendText("_");
                textBox_Content.AppendText("\r\n");
                lineCount++;

                // The SUM row reuses the label padding of the record rows so its count columns
                // line up under theirs.
                _table[ii, 0] = "SUM";
                textBox_Content.AppendText(_table[ii, 0]);
                for (int i = 0; i < (COL_RECORD_LEN - _table[ii, 0].Length); i++)
                    textBox_Content.AppendText(" ");

                // Count totals go into columns 1–12 in the same order as the per-record counts.
                A = 1;
                textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sCTs));
                _table[ii, A++] = sCTs.ToString();

                textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sCFN));
                _table[ii, A++] = sCFN.ToString();

                textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sCTp));
                _table[ii, A++] = sCTp.ToString();

                textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sCFP));
                _table[ii, A++] = sCFP.ToString();

                textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sSTs));
                _table[ii, A++] = sSTs.ToString();

                textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sSFN));
                _table[ii, A++] = sSFN.ToString();

                textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sSTp));
                _table[ii, A++] = sSTp.ToString();

                textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sSFP));
                _table[ii, A++] = sSFP.ToString();

                textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sLTs));
                _table[ii, A++] = sLTs.ToString();

                textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sLFN));
                _table[ii, A++] = sLFN.ToString();

                textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sLTp));
                _table[ii, A++] = sLTp.ToString();

                textBox_Content.AppendText(string.Format(ITEM_FORMAT_STR, sLFP));
                _table[ii, A++] = sLFP.ToString();
                textBox_Content.AppendText("\r\n");
                lineCount++;

                // Percentage columns 13–18 of SUM hold "" because sums of percentages are not
                // reported; j only bounds the loop while A moves the column.
                for (int j = A; j < _Column; j++)
                {
                    _table[ii, A++] = "";	//make all cells of the row non-null
                }

                ii++;
                // GROSS leaves the count columns blank, as 12 × COL_ITEM_LEN spaces in the text
                // and "" in the table, so its values fall under the percentage headings.
                _table[ii, 0] = "GROSS";
                textBox_Content.AppendText(_table[ii, 0]);
                for (int i = 0; i < (COL_RECORD_LEN - _table[ii, 0].Length); i++)
                    textBox_Content.AppendText(" ");
                for (int i = 1; i < COL_RESULT_BEGIN; i++)
                    for (int j = 0; j < COL_ITEM_LEN; j++)
                        textBox_Content.AppendText(" ");

                A = 1;
                while (A < COL_RESULT_BEGIN)
                {
                    _table[ii, A++] = "";	//make all cells of the row non-null
                }

                long L;
                // GROSS pools counts across all records: for example, sCTs = 45 and sCFN = 5 give
                // 100×45/50 = 90; when both are zero, "-" is printed instead of dividing by zero.
                // The later blocks use the pairs (CTp, CFP), (STs, SFN), (STp, SFP), (LTs, LFN)
                // and (LTp, LFP).
                if ((L = sCTs + sCFN) == 0)
                    printStr = "-";
                else
                {
                    B = (int)((100.0 * (double)sCTs) / (L) + 0.5);
                    printStr = B.ToString();
                }
                textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, printStr));
                _table[ii, A++] = printStr;

                if ((L = sCTp + sCFP) == 0)
                    printStr = "-";
                else
                {
                    B = (int)((100.0 * (double)sCTp) / (L) + 0.5);
                    printStr = B.ToString();
                }
                textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, printStr));
                _table[ii, A++] = printStr;

                if ((L = sSTs + sSFN) == 0)
                    printStr = "-";
                else
                {
                    B = (int)((100.0 * (double)sSTs) / (L) + 0.5);
                    printStr = B.ToString();
                }
                textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, printStr));
                _table[ii, A++] = printStr;

                if ((L = sSTp + sSFP) == 0)
                    printStr = "-";
                else
                {
                    B = (int)((100.0 * (double)sSTp) / (L) + 0.5);
                    printStr = B.ToString();
                }
                textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, printStr));
                _table[ii, A++] = printStr;

                if ((L = sLTs + sLFN) == 0)
                    printStr = "-";
                else
                {
                    B = (int)((100.0 * (double)sLTs) / (L) + 0.5);
                    printStr = B.ToString();
                }
                textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, printStr));
                _table[ii, A++] = printStr;

                if ((L = sLTp + sLFP) == 0)
                    printStr = "-";
                else
                {
                    B = (int)((100.0 * (double)sLTp) / (L) + 0.5);
                    printStr = B.ToString();
                }
                textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, printStr));
                _table[ii, A++] = printStr;

                textBox_Content.AppendText("\r\n");
                lineCount++;

                ii++;
                // Average is the unweighted mean of per-record values: records at 80 and 95 give
                // 87.5 → 88 however many events each record held, so it can differ from GROSS.
                _table[ii, 0] = "Average";
                textBox_Content.AppendText(_table[ii, 0]);
                for (int i = 0; i < (COL_RECORD_LEN - _table[ii, 0].Length); i++)
                    textBox_Content.AppendText(" ");
                for (int i = 1; i < COL_RESULT_BEGIN; i++)
                    for (int j = 0; j < COL_ITEM_LEN; j++)
                        textBox_Content.AppendText(" ");

                A = 1;
                while (A < COL_RESULT_BEGIN)
                {
                    _table[ii, A++] = "";	//make all cells of the row non-null
                }

                // A zero count means no record supplied this percentage, so "-" avoids dividing by
                // zero.
                if (nCSe == 0)
                    printStr = "-";
                else
                {
                    B = (int)(sCSe / nCSe + 0.5);
                    printStr = B.ToString();
                }
                textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, printStr));
                _table[ii, A++] = printStr;

                if (nC_P == 0)
                    printStr = "-";
                else
                {
                    B = (int)(sC_P / nC_P + 0.5);
                    printStr = B.ToString();
                }
                textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, printStr));
                _table[ii, A++] = printStr;

                if (nSSe == 0)
                    printStr = "-";
                else
                {
                    B = (int)(sSSe / nSSe + 0.5);
                    printStr = B.ToString();
                }
                textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, printStr));
                _table[ii, A++] = printStr;

                if (nS_P == 0)
                    printStr = "-";
                else
                {
                    B = (int)(sS_P / nS_P + 0.5);
                    printStr = B.ToString();
                }
                textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, printStr));
                _table[ii, A++] = printStr;

                if (nLSe == 0)
                    printStr = "-";
                else
                {
                    B = (int)(sLSe / nLSe + 0.5);
                    printStr = B.ToString();
                }
                textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, printStr));
                _table[ii, A++] = printStr;

                if (nL_P == 0)
                    printStr = "-";
                else
                {
                    B = (int)(sL_P / nL_P + 0.5);
                    printStr = B.ToString();
                }
                textBox_Content.AppendText(string.Format(RESULT_FORMAT_STR, printStr));
                _table[ii, A++] = printStr;

                textBox_Content.AppendText("\r\n");
                lineCount++;

                for (int i = 0; i < sHeader.Length; i++)
                    textBox_Content.AppendText("_");
                textBox_Content.AppendText("\r\n");
                lineCount++;

                long sAllCTs, sAllSTs, sAllLTs;
                // Each total adds the Ts and FN sums, the same denominators used by the first,
                // third and fifth GROSS columns.
                sAllCTs = sCTs + sCFN;
                sAllSTs = sSTs + sSFN;
                sAllLTs = sLTs + sLFN;
                textBox_Content.AppendText("Total couplets: " + sAllCTs.ToString() + "\r\n");
                lineCount++;
                textBox_Content.AppendText("Total short runs: " + sAllSTs.ToString() + "\r\n");
                lineCount++;
                textBox_Content.AppendText("Total long runs: " + sAllLTs.ToString() + "\r\n");
                lineCount++;
                // Subtracting 4 removes the header and the three summary rows, leaving the number
                // of non-null entries; this last line gets no line break.
                textBox_Content.AppendText("Summary of results from " + (_Row-4).ToString() + " records");
                lineCount++;
            }
        }

        /// <summary>
        /// Subscribers receive the closing form itself, so one handler can tell apart several open
        /// instances.
        /// </summary>
        public delegate void FormClosedCB(rfCouplet_Run inst);

        public event FormClosedCB OnFormClosedTrigger;

        // Event handler
        private void rfCouplet_Run_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs from the FormClosed event, so it fires whether the form is closed by the Close
            // button or by the window frame.
            OnFormClosedTrigger(this);
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which in turn raises OnFormClosedTrigger.
            Close();
        }

        /// <summary>
        /// The Print and export buttons each make one call; none of these handlers touch _table or
        /// the text box directly.
        /// </summary>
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

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on explicit disposal; the base
            // class is disposed either way.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(rfCouplet_Run));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBox_Content = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox_ExportBtns = new System.Windows.Forms.GroupBox();
            this.button_Word = new System.Windows.Forms.Button();
            this.button_Excel = new System.Windows.Forms.Button();
            this.button_CSV = new System.Windows.Forms.Button();
            this.button_TXT = new System.Windows.Forms.Button();
            this.button_Print = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox_ExportBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.textBox_Content, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1083, 533);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // textBox_Content
            // 
            this.textBox_Content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Content.Font = new System.Drawing.Font("Consolas", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Content.Location = new System.Drawing.Point(3, 73);
            this.textBox_Content.Multiline = true;
            this.textBox_Content.Name = "textBox_Content";
            this.textBox_Content.ReadOnly = true;
            this.textBox_Content.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_Content.Size = new System.Drawing.Size(1077, 457);
            this.textBox_Content.TabIndex = 0;
            this.textBox_Content.WordWrap = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox_ExportBtns);
            this.panel1.Controls.Add(this.button_Print);
            this.panel1.Controls.Add(this.button_Close);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1077, 64);
            this.panel1.TabIndex = 1;
            // 
            // groupBox_ExportBtns
            // 
            this.groupBox_ExportBtns.Controls.Add(this.button_Word);
            this.groupBox_ExportBtns.Controls.Add(this.button_Excel);
            this.groupBox_ExportBtns.Controls.Add(this.button_CSV);
            this.groupBox_ExportBtns.Controls.Add(this.button_TXT);
            this.groupBox_ExportBtns.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.groupBox_ExportBtns.Location = new System.Drawing.Point(114, 3);
            this.groupBox_ExportBtns.Name = "groupBox_ExportBtns";
            this.groupBox_ExportBtns.Size = new System.Drawing.Size(349, 56);
            this.groupBox_ExportBtns.TabIndex = 2;
            this.groupBox_ExportBtns.TabStop = false;
            this.groupBox_ExportBtns.Text = "Export";
            // 
            // button_Word
            // 
            this.button_Word.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Word.Location = new System.Drawing.Point(261, 16);
            this.button_Word.Name = "button_Word";
            this.button_Word.Size = new System.Drawing.Size(79, 34);
            this.button_Word.TabIndex = 4;
            this.button_Word.Text = "Word";
            this.button_Word.UseVisualStyleBackColor = true;
            this.button_Word.Click += new System.EventHandler(this.button_Word_Click);
            // 
            // button_Excel
            // 
            this.button_Excel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Excel.Location = new System.Drawing.Point(176, 17);
            this.button_Excel.Name = "button_Excel";
            this.button_Excel.Size = new System.Drawing.Size(79, 34);
            this.button_Excel.TabIndex = 3;
            this.button_Excel.Text = "Excel";
            this.button_Excel.UseVisualStyleBackColor = true;
            this.button_Excel.Click += new System.EventHandler(this.button_Excel_Click);
            // 
            // button_CSV
            // 
            this.button_CSV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_CSV.Location = new System.Drawing.Point(91, 17);
            this.button_CSV.Name = "button_CSV";
            this.button_CSV.Size = new System.Drawing.Size(79, 34);
            this.button_CSV.TabIndex = 2;
            this.button_CSV.Text = "CSV";
            this.button_CSV.UseVisualStyleBackColor = true;
            this.button_CSV.Click += new System.EventHandler(this.button_CSV_Click);
            // 
            // button_TXT
            // 
            this.button_TXT.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_TXT.Location = new System.Drawing.Point(6, 17);
            this.button_TXT.Name = "button_TXT";
            this.button_TXT.Size = new System.Drawing.Size(79, 34);
            this.button_TXT.TabIndex = 1;
            this.button_TXT.Text = "TXT";
            this.button_TXT.UseVisualStyleBackColor = true;
            this.button_TXT.Click += new System.EventHandler(this.button_TXT_Click);
            // 
            // button_Print
            // 
            this.button_Print.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Print.Location = new System.Drawing.Point(9, 20);
            this.button_Print.Name = "button_Print";
            this.button_Print.Size = new System.Drawing.Size(86, 34);
            this.button_Print.TabIndex = 1;
            this.button_Print.Text = "Print";
            this.button_Print.UseVisualStyleBackColor = true;
            this.button_Print.Click += new System.EventHandler(this.button_Print_Click);
            // 
            // button_Close
            // 
            this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Close.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Close.Location = new System.Drawing.Point(982, 20);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(86, 34);
            this.button_Close.TabIndex = 0;
            this.button_Close.Text = "Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // rfCouplet_Run
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1083, 533);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "rfCouplet_Run";
            this.Text = "rfCouplet_Run";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.rfCouplet_Run_FormClosed);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox_ExportBtns.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Kept after construction; null entries are allowed and skipped.
        /// </summary>
        private rxr[] _runArray;
        /// <summary>
        /// The width of the record column, also used to size _Column, so changing it changes the
        /// table width as well.
        /// </summary>
        const int COL_RECORD_LEN = 7;
        /// <summary>
        /// Must equal the width in ITEM_FORMAT_STR (5), because GROSS and Average pad their blank
        /// count columns with this many spaces; if the two differ, those rows misalign.
        /// </summary>
        const int COL_ITEM_LEN = 5;
        const int COL_RESULT_LEN = 5;
        const string ITEM_FORMAT_STR = "{0, 5}";
        const string RESULT_FORMAT_STR = "{0, 5}";
        /// <summary>
        /// Index 13, the first percentage column; the columns before it hold the label and the
        /// twelve counts.
        /// </summary>
        const int COL_RESULT_BEGIN = COL_RECORD_LEN + 6;

        /// <summary>
        /// When set, the S-prefixed rxr accessors are used for every cell.
        /// </summary>
        bool _S;
        /// <summary>
        /// Count totals over all records; they feed the SUM row, the GROSS ratios and the footer
        /// totals.
        /// </summary>
        int sCTs, sCFN;
        int sCTp, sCFP;
        int sSTs, sSFN;
        int sSTp, sSFP;
        int sLTs, sLFN;
        int sLTp, sLFP;

        /// <summary>
        /// Sums of unrounded per-record percentages, divided by the matching n* counts for the
        /// Average row.
        /// </summary>
        double sCSe, sC_P;
        double sSSe, sS_P;
        double sLSe, sL_P;

        /// <summary>
        /// Number of records whose matching percentage was non-negative; zero produces "-" in the
        /// Average row.
        /// </summary>
        int nCSe;
        int nC_P;
        int nSSe;
        int nS_P;
        int nLSe;
        int nL_P;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox textBox_Content;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox_ExportBtns;
        private System.Windows.Forms.Button button_Word;
        private System.Windows.Forms.Button button_Excel;
        private System.Windows.Forms.Button button_CSV;
        private System.Windows.Forms.Button button_TXT;
        private System.Windows.Forms.Button button_Print;
        private System.Windows.Forms.Button button_Close;
    }
}
