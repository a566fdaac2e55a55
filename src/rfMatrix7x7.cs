/*
 * Builds a 7 × 7 beat-by-beat comparison table. For each non-null bxb record it adds getPairNum
 * for every pairing of an uppercase row label with a lowercase column label. It then lays the
 * totals out both in the inherited _table grid and as fixed-width text in the read-only box, with
 * rows labelled Reference and columns labelled Algorithm. The constructor does all of this and
 * keeps lineCount in step with each line break.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace LanviRio
{
    public partial class rfMatrix7x7 : rfBase
    {
        /// <summary>
        /// In the text layout a 12-character margin holds the Reference label, 5 characters hold
        /// the row letter field and one holds '|' or a rule mark, followed by seven right-aligned
        /// cells of 8, so a full rule is 12 + 5 + 1 + 56 = 74 characters.
        /// </summary>
        private const int COL_HEADER_LEN = 12;
        private const int ROW_HEADER_LEN = 5;
        private const int COL_VALUE_LEN = 8;
        private const string VALUE_FORMAT_STR = "{0, 8}";

        /// <summary>
        /// Index i in both arrays names row i and column i of _matrix, and a key joins the row
        /// letter and then the column letter, so row 1 and column 0 give "Vn".
        /// </summary>
        private string[] sRowIndex = new string[] { "N", "V", "F", "Q", "S", "O", "X" };
        private string[] sColIndex = new string[] { "n", "v", "f", "q", "s", "o", "x" };
        private bxb[] _run_bxbArray;
        /// <summary>
        /// Holds totals over all records and starts at zero.
        /// </summary>
        int[,] _matrix = new int[7, 7];

        public delegate void FormClosedCB(rfMatrix7x7 inst);
        public event FormClosedCB OnFormClosedTrigger;


        public rfMatrix7x7(bxb[] runArray) : base("rfMatrix7x7")
        {
            InitializeComponent();
            _textBox = textBox_Content;

            _run_bxbArray = runArray;
            _Column = 9;
            this.Text = "Summary Table of Beat-by-Beat Comparison";
            // _table is 9 × 9: row 0 holds the Algorithm title, row 1 the column letters and rows
            // 2 to 8 the matrix; column 0 holds Reference, column 1 the row letter and columns 2
            // to 8 the counts.
            _Row = 7 + 2;
            _table = new string[_Row, _Column];

            int idx = 0;
            bxb pFirst = null;
            for (int i = 0; i < _run_bxbArray.Length; i++)
            {
                bxb bn;
                if ((bn = _run_bxbArray[i]) != null)
                {
                    if (pFirst == null) pFirst = bn;
                    for (int rowIndex = 0; rowIndex < 7; rowIndex++)
                    {
                        for (int colIndex = 0; colIndex < 7; colIndex++)
                        {
                            string key = sRowIndex[rowIndex] + sColIndex[colIndex];
                            // Cells accumulate across records, so each one ends as the sum of that
                            // key's count over every non-null record.
                            _matrix[rowIndex, colIndex] += bn.getPairNum(key);
                        }
                    }
                    // idx counts the non-null records for the footer, and pFirst supplies the
                    // database name.
                    idx++;
                }
            }

            for (int j = 0; j < _Column; j++) _table[0, j] = j == 2 ? "Algorithm" : "";
            _table[1, 0] = ""; _table[1, 1] = "";
            for (int j = 0; j < 7; j++) _table[1, j + 2] = sColIndex[j];
            for (int i = 2; i < _Row; i++) _table[i, 0] = i == 2 ? "Reference" : "";
            for (int i = 0; i < 7; i++) _table[i + 2, 1] = sColIndex[i];
            _table[0, 1] = ""; _table[1, 1] = "";
            // Column 1 of rows 2 to 8 ends up with the uppercase row letters, matching the letters
            // printed before each text row.
            for (int i = 0; i < 7; i++) _table[i + 2, 1] = sRowIndex[i];
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    _table[i + 2, j + 2] = _matrix[i, j].ToString();
                }
            }

            // The first three text lines start with 12 + 5 + 1 = 18 characters of margin so the
            // title, top rule and column letters sit above the data, which begins after the '|' of
            // each row.
            for (int i = 0; i < COL_HEADER_LEN; i++) textBox_Content.AppendText(" ");
            for (int i = 0; i < ROW_HEADER_LEN; i++) textBox_Content.AppendText(" "); textBox_Content.AppendText(" ");
            textBox_Content.AppendText(_table[0, 2]);
            textBox_Content.AppendText("\r\n"); lineCount++;
            for (int i = 0; i < COL_HEADER_LEN; i++) textBox_Content.AppendText(" ");
            for (int i = 0; i < ROW_HEADER_LEN; i++) textBox_Content.AppendText(" "); textBox_Content.AppendText("_");
            for (int i = 0; i < 7; i++) { for (int j = 0; j < COL_VALUE_LEN; j++) textBox_Content.AppendText("_"); }
            textBox_Content.AppendText("\r\n"); lineCount++;
            for (int i = 0; i < COL_HEADER_LEN; i++) textBox_Content.AppendText(" ");
            for (int i = 0; i < ROW_HEADER_LEN; i++) textBox_Content.AppendText(" "); textBox_Content.AppendText("|");
            for (int i = 0; i < 7; i++) textBox_Content.AppendText(string.Format(VALUE_FORMAT_STR, sColIndex[i]));
            textBox_Content.AppendText("\r\n"); lineCount++;
            for (int i = 2; i < _Row; i++)
            {
                // Only the first data row carries the Reference label, padded to 12, and later
                // rows get 12 spaces so the row letters stay aligned.
                if (i == 2) {
                    textBox_Content.AppendText(_table[2, 0]);
                    for (int j = 0; j < (COL_HEADER_LEN - _table[2, 0].Length); j++) textBox_Content.AppendText(" ");
                } else {
                    for (int j = 0; j < COL_HEADER_LEN; j++) textBox_Content.AppendText(" ");
                }
                textBox_Content.AppendText(sRowIndex[i - 2]);
                // The row letter is padded to 5 with 4 spaces and followed by '|', matching the 5
                // + 1 characters of the header margin.
                for (int j = 0; j < (ROW_HEADER_LEN - 1); j++) textBox_Content.AppendText(" "); textBox_Content.AppendText("|");
                for (int j = 0; j < 7; j++) textBox_Content.AppendText(string.Format(VALUE_FORMAT_STR, _table[i, j + 2]));
                textBox_Content.AppendText("\r\n"); lineCount++;
            }
            // The bottom rule spans the whole table, 74 underscores.
            for (int i = 0; i < COL_HEADER_LEN; i++) textBox_Content.AppendText("_");
            for (int i = 0; i < ROW_HEADER_LEN; i++) textBox_Content.AppendText("_"); textBox_Content.AppendText("_");
            for (int i = 0; i < 7; i++) { for (int j = 0; j < COL_VALUE_LEN; j++) textBox_Content.AppendText("_"); }
            textBox_Content.AppendText("\r\n"); lineCount++;
            textBox_Content.AppendText("Summary table(matrix format) of "
                                     + " beat-by-beat comparison for " + pFirst.database + " database\r\n"); lineCount++;
            textBox_Content.AppendText("Summary of results from " + idx.ToString() + " records"); lineCount++;

            _IsMatrix = true;
        }


        private void ReportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Passes this instance so the subscriber can tell which report closed.
            OnFormClosedTrigger(this);
        }


        private void button_Close_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed, which fires OnFormClosedTrigger through
            // ReportForm_FormClosed.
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
