/*
 * Builds a fixed-width text report of RMS error values for an array of mxm entries and shows it in
 * the read-only text box, while filling the string table _table with the same cells. The
 * constructor does all the work: it counts the non-null entries to size the table, then writes a
 * header, one row per entry, then SUM, GROSS and Average rows and a footer. The row pass adds into
 * the sum fields, and the GROSS and Average rows are computed from those totals, so the row pass
 * must run first. The buttons hand off to print and export helpers, and closing the form raises
 * OnFormClosedTrigger.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace LanviRio
{
	public partial class rfRMS_RR : rfBase
	{
		/// <summary>
		/// Column widths: the record is left-justified and padded with spaces to 7 characters, and
		/// each item is right-aligned to 12. A record longer than 7 gets no padding and pushes its
		/// row's later columns to the right.
		/// </summary>
		const int COL_RECORD_LEN = 7;
		const int COL_ITEM_LEN = 12;
		const int COL_RESULT_LEN = 15;
		const string ITEM_FORMAT_STR = "{0, 12}";
		const string RESULT_FORMAT_STR = "{0, 15}";
		const int COL_RESULT_BEGIN = 4;
		mxm[] _run_mxmbArray;
		/// <summary>
		/// These running totals start at zero and are only added to in the constructor's row loop.
		/// </summary>
		double sErrsum, sNtmeas, sRefsum, sRMS_Err;
		int nRMS_Err;

		public event FormClosedCB OnFormClosedTrigger;
		public delegate void FormClosedCB(rfRMS_RR inst);

		public rfRMS_RR(mxm[] runArray) : base("rfRMS_RR")
		{
			InitializeComponent();
			_textBox = this.textBox_Content;
			_run_mxmbArray = runArray;
			_Column = 5;
			this.Text = "RMS HR Error Report";
			// Row count is 1 header, plus one row per non-null entry, plus 3 summary rows. For
			// example, 4 entries with 1 null give 1+3+3 = 7 rows.
			_Row = 1;								// Header
 
			for(int i = 0; i < _run_mxmbArray.Length; i++)
			{
				if (_run_mxmbArray[i] != null)
				{
					_Row++;
				}
			}
			_Row += 3;								// necessary space for adding SUM, GROSS, Average lines.
			_table = new string[_Row, _Column];

			_table[0, 0] = "Record";
			_table[0, 1] = "errsum";
			_table[0, 2] = "ntmeas";
			_table[0, 3] = "refsum";
			_table[0, 4] = "RMS error (%)";
			textBox_Content.AppendText(_table[0, 0]);
			for (int i = 0; i < COL_RECORD_LEN - _table[0, 0].Length; i++)
				textBox_Content.AppendText(" ");
			for (int i = 1; i < 4; i++)
			{
				textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, _table[0, i]));
			}
			textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, _table[0, 4]));

			// Taken before the newline, so its length (7+3×12+15 = 58) sets the length of every
			// underline.
			sHeader = textBox_Content.Text;
			textBox_Content.AppendText("\r\n");
			lineCount++;

			for (int i = 0; i < sHeader.Length; i++)
				textBox_Content.AppendText("_");
			textBox_Content.AppendText("\r\n");
			lineCount++;

			string rr_str = null;
			mxm pp, firstPP = null;
			int r = 1;
			int c;
			double d;
			for (int n = 0; n < _run_mxmbArray.Length; n++)
			{
				if ((pp = _run_mxmbArray[n])!=null)
				{
					if (firstPP == null)
						firstPP = pp;
					c = 0;

					_table[r, c++] = pp.record;
					textBox_Content.AppendText(pp.record);
					for (int i = 0; i < COL_RECORD_LEN - pp.record.Length; i++)
						textBox_Content.AppendText(" ");

					d = pp.errsum;
					// The text box shows two decimals, but _table keeps the full d.ToString()
					// value. ntmeas is written unformatted.
					textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, d.ToString("f2")));
					sErrsum += d;
					_table[r, c++] = d.ToString();

					d = pp.ntmeas;
					textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, d));
					sNtmeas += d;
					_table[r, c++] = d.ToString();

					d = pp.refsum;
					textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, d.ToString("f2")));
					sRefsum += d;
					_table[r, c++] = d.ToString();

					// A negative RMS_Err prints "-" and is left out of both sRMS_Err and nRMS_Err,
					// so it does not lower the Average.
					d = pp.RMS_Err();
					if (d < 0)
					{
						rr_str = "-";
					}
					else
					{
						rr_str = d.ToString("f2");
						sRMS_Err += d;
						nRMS_Err++;
					}
					textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, rr_str));
					_table[r, c++] = rr_str;

					textBox_Content.AppendText("\r\n");
					lineCount++;
					r++;
				}
			}
			for(int i=0; i<sHeader.Length; i++)
				textBox_Content.AppendText("_");
			textBox_Content.AppendText("\r\n");
			lineCount++;

			_table[r, 0] = "SUM";
			textBox_Content.AppendText(_table[r, 0]);
			for (int i = 0; i < COL_RECORD_LEN - _table[r, 0].Length; i++)
				textBox_Content.AppendText(" ");
			c = 1;
			textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, sErrsum.ToString("f2")));
			_table[r, c++] = sErrsum.ToString();
			textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, sNtmeas));
			_table[r, c++] = sNtmeas.ToString();
			textBox_Content.AppendText(String.Format(ITEM_FORMAT_STR, sRefsum.ToString("f2")));
			_table[r, c++] = sRefsum.ToString();

			textBox_Content.AppendText("\r\n");
			lineCount++;
			// Fills the fifth cell so the SUM row has no null entry in its result column.
			_table[r, c++] = "";
			r++;


			_table[r, 0] = "GROSS";
			textBox_Content.AppendText(_table[r, 0]);
			for (int i = 0; i < COL_RECORD_LEN - _table[r, 0].Length; i++)
				textBox_Content.AppendText(" ");
			for (int i = 1; i < 4; i++)
			{
				for (int j = 0; j < COL_ITEM_LEN; j++)
					textBox_Content.AppendText(" ");
			}
			c = 1;
			while(c<4)
				_table[r, c++] = "";
			// Pooled error from the totals. For example, errsum 2, ntmeas 50 and refsum 100 give
			// sqrt(2×50/10000)×100 = 10.00. A zero refsum total makes this infinite or NaN.
			d = Math.Sqrt(sErrsum * sNtmeas / (sRefsum * sRefsum)) * 100;
			rr_str = d.ToString("f2");
			textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, rr_str));
			_table[r, c++] = rr_str;

			textBox_Content.AppendText("\r\n");
			lineCount++;
			r++;

			_table[r, 0] = "Average";
			textBox_Content.AppendText(_table[r, 0]);
			for (int i = 0; i < COL_RECORD_LEN - _table[r, 0].Length; i++)
				textBox_Content.AppendText(" ");
			for (int i = 1; i < 4; i++)
			{
				for (int j = 0; j < COL_ITEM_LEN; j++)
					textBox_Content.AppendText(" ");
			}
			c = 1;
			while (c < 4)
				_table[r, c++] = "";
			// This is double division, so if every entry was negative or null (nRMS_Err 0), the
			// result is NaN rather than an exception.
			d = sRMS_Err / nRMS_Err;
			rr_str = d.ToString("f2");
			textBox_Content.AppendText(String.Format(RESULT_FORMAT_STR, rr_str));
			_table[r, c++] = rr_str;

			textBox_Content.AppendText("\r\n");
			lineCount++;

			for (int i = 0; i < sHeader.Length; i++)
				textBox_Content.AppendText("_");
			textBox_Content.AppendText("\r\n");
			lineCount++;


			// firstPP is null when every entry is null; an empty run names no database.
			if (firstPP != null)
			{
				textBox_Content.AppendText("RMS HR Error statistics for " + firstPP.database + " database\r\n");
				lineCount++;
			}
			// Subtracting the header and 3 summary rows leaves the count of non-null entries.
			textBox_Content.AppendText("Summary of results from " + (_Row - 4) + " records");
			lineCount++;
		}

		private void ReportForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Passes this instance to the subscriber. The event is called without a null check, so
			// a handler must be attached before the form closes.
			OnFormClosedTrigger(this);
		}
		private void button_Close_Click(object sender, EventArgs e)
		{
			this.Close();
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
