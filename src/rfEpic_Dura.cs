using System;
using System.Windows.Forms;

namespace LanviRio
{
    public partial class rfEpic_Dura : rfBase
    {
        private const int COL_RECORD_LEN = 7;
        private const int COL_ITEM_RESULT_LEN = 5;
        private const int COL_DURATION_LEN = 15;
        /// <summary>
        /// These widths must stay equal to COL_ITEM_RESULT_LEN and COL_DURATION_LEN so values
        /// right-align in fixed text columns.
        /// </summary>
        private const string ITEM_RESULT_FORMAT_STR = "{0, 5}";
        private const string DURATION_FORMAT_STR = "{0, 15}";
        private const int COL_RESULT_BEGIN = 5;
        private const int COL_DURATION_BEGIN = 9;
        

        private epic[] _runArray;
        private EPIC_TYPE_E _type;
        private int _nType;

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
        private double sESe = 0.0;
        private double sE_P = 0.0;
        private double sDSe = 0.0;
        private double sD_P = 0.0;
        private int nESe = 0;
        private int nE_P = 0;
        private int nDSe = 0;
        private int nD_P = 0;

        /// <summary>
        /// The closing form passes itself so a listener holding several report windows can tell
        /// which one closed.
        /// </summary>
        public delegate void FormClosedCB(rfEpic_Dura inst);
        public event FormClosedCB OnFormClosedTrigger;


        /// <summary>
        /// Raises OnFormClosedTrigger with no null check, so a handler must be attached before the
        /// form can close.
        /// </summary>
        private void rfEpic_Dura_FormClosed(object sender, FormClosedEventArgs e)
        {
            OnFormClosedTrigger(this);
        }


        private void button_Close_Click(object sender, EventArgs e)
        {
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
