/*
 * Builds a read-only, fixed-width text report of beat-detection and beat-classification results
 * across a set of runs, in either an SVEB or a VEB variant chosen by one flag. The constructor
 * does all the work in one pass: it sizes a string grid from the non-null runs, writes a header,
 * one line per run, then SUM, GROSS and Average lines and a short footer. Every cell goes both
 * into the on-screen text box and into the base class's _table grid, so the two must stay in step
 * column by column. The buttons hand off to base-class print and export routines. Closing the form
 * raises OnFormClosedTrigger.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace LanviRio
{
    //-----------------------------------------------------------------------------------------------------
    public class rfQRS_VEB : rfBase
    {
        //-------------------------------------------------------------------------------------------------
        private const int COL_RECORD_LEN    = 7;
        /// <summary>
        /// Count columns are right-aligned to 5 characters and percentage columns to 7; the record
        /// name column is padded to 7 characters by hand with spaces.
        /// </summary>
        private const int COL_ITEM_LEN      = 5;
        private const int COL_RESULT_LEN    = 7;
        /// <summary>
        /// A composite-format width pads on the left but never truncates, so a count wider than 5
        /// digits widens its line and shifts the later columns.
        /// </summary>
        private const string ITEM_FORMAT_STR   = "{0, 5}";
        private const string RESULT_FORMAT_STR = "{0, 7}";
        /// <summary>
        /// Table columns 1–11 hold integer counts and columns 12–16 hold percentages; this index
        /// splits the two widths and tells the GROSS and Average rows where their values start.
        /// </summary>
        private const int COL_RESULT_BEGIN  = 12;
        //-------------------------------------------------------------------------------------------------
        //----------------------------------------
        private bxb[]       _run_bxbArray;
        /// <summary>
        /// When true, every per-run value, header label and help dialog comes from the SVEB
        /// accessors; when false, from the VEB ones.
        /// </summary>
        private bool        _S;
        //----------------------------------------
        private int         sNnP;
        private int         sV_SnP;
        private int         sFnP;
        private int         sOnP;
        private int         sNv_s;
        private int         sV_Sv_s;
        private int         sFv_sP;
        private int         sOv_sP;
        private int         sNoP;
        private int         sV_SoP;
        private int         sFoP;
        /// <summary>
        /// Raw counts summed over every non-null run, held as long; the GROSS line divides these
        /// pooled totals instead of averaging per-record percentages.
        /// </summary>
        private long        sQTP;
        private long        sQFN;
        private long        sQFP;
        private long        sV_STP;
        private long        sV_SFN;
        private long        sV_STN;
        private long        sV_SFP;
        /// <summary>
        /// Sums of the per-record percentages that were not negative; the matching n-counters below
        /// hold how many went into each sum, so the Average line divides only by the records that
        /// had a value.
        /// </summary>
        private double      sQ_Se;
        private double      sQ_P;
        private double      sV_S_Se;
        private double      sV_S_P;
        private double      sV_S_FPR;
        private int         nQ_Se;
        private int         nQ_P;
        private int         nV_S_Se;
        private int         nV_S_P;
        private int         nV_S_FPR;
        //-------------------------------------------------------------------------------------------------
        private static rfVEB_Help   _VEB_HelpDlg = null;
        /// <summary>
        /// Static, so one help window of each kind is shared by every open report; the Help click
        /// reuses or recreates it.
        /// </summary>
        private static rfSVEB_Help _SVEB_HelpDlg = null;
        //-------------------------------------------------------------------------------------------------
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The layout puts the buttons in a 70-pixel top row and lets the read-only, non-wrapping
        /// text box fill the rest; its Consolas font is monospaced, which the space padding relies
        /// on to line up the columns.
        /// </summary>
        private TableLayoutPanel    tableLayoutPanel1;
        private TextBox             textBox_Content;
        private Panel               panel1;
        private GroupBox            groupBox_ExportBtns;
        private Button              button_Word;
        private Button              button_Excel;
        private Button              button_CSV;
        private Button              button_TXT;
        private Button              button_Print;
        private Button              button_Close;
        private PictureBox          pictureBox_Help;
        //-----------------------------------------------------------------------------------------------------
        public delegate void FormClosedCB( rfQRS_VEB inst );
        /// <summary>
        /// Raised from the FormClosed handler with this instance, so a listener can tell which
        /// report closed.
        /// </summary>
        public event FormClosedCB   OnFormClosedTrigger = null;
        //-------------------------------------------------------------------------------------------------
        //-------------------------------------------------------------------------------------------------
        //-------------------------------------------------------------------------------------------------
        public rfQRS_VEB( bxb[] runArray, bool isS) : base( isS ? "rfQRS_SVEB" : "rfQRS_VEB" )
        {
            // Controls must exist before the constructor writes into textBox_Content and hands it
            // to the base class as _textBox.
            InitializeComponent();
            //---------------------------
            _textBox    = textBox_Content;
            //---------------------------
            _run_bxbArray = runArray;
            // The flag must be stored before any header or value is chosen, since each column
            // below branches on it.
            _S = isS;
            //-----
            _Column     = 17;
            //-----
            if ( _S ) { this.Text = "QRS SVEB Performance Report"; }
            else      { this.Text = "QRS VEB Performance Report"; }
            //-----
            _Row        = 1;

            // _Row becomes 1 header row, plus one row per non-null run, plus 3 for SUM, GROSS and
            // Average. With three non-null runs _Row is 7: row 0 header, rows 1–3 runs, 4 SUM, 5
            // GROSS, 6 Average.
            foreach ( var runInst in _run_bxbArray )
            {
                if ( runInst != null ) { ++_Row; }
            }
            //-----
            _Row        += 3;
            //-----
            _table      = new string[ _Row, _Column ];
            //-----
            _table[ 0,  0 ] = "Record";
            //-----
            _table[ 0,  1 ] = "Nn'";
            // Labels swap between the SVEB and VEB variants column by column; only the header text
            // changes, while the column positions stay the same.
            _table[ 0,  2 ] = _S ? "Sn'" : "Vn'";
            _table[ 0,  3 ] = _S ? "Qn'" : "Fn'";
            _table[ 0,  4 ] = "On'";
            //
            _table[ 0,  5 ] = _S ? "Ns'" : "Nv'";
            _table[ 0,  6 ] = _S ? "Ss" : "Vv";
            _table[ 0,  7 ] = _S ? " Qs" : "Fv'";
            _table[ 0,  8 ] = _S ? "Os'" : "Ov'";
            //
            _table[ 0,  9 ] = "No'";
            _table[ 0, 10 ] = _S ? "So'" : "Vo'";
            _table[ 0, 11 ] = _S ? "Qo'" : "Fo'";
            //
            _table[ 0, 12 ] = "Q Se";
            _table[ 0, 13 ] = "Q +P";
            _table[ 0, 14 ] = _S ? "S Se"  : "V Se";
            _table[ 0, 15 ] = _S ? "S +P"  : "V +P";
            _table[ 0, 16 ] = _S ? "S FPR" : "V FPR";
            //
            textBox_Content.AppendText( _table[ 0,  0 ] );  for ( int k = 0; k < COL_RECORD_LEN - _table[ 0,  0 ].Length; ++k ) { textBox_Content.AppendText( " " ); }
            // Header labels use the same widths as the data, so each label sits above its column.
            for ( int k = 1; k < COL_RESULT_BEGIN; ++k )
            {
                textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,        _table[ 0, k ] ) );
            }

            // Once this loop ends, the text box holds only the header line, and that line is then
            // saved as sHeader. Its length, 7 + 11×5 + 5×7 = 97 characters when every label fits,
            // sets the length of each underscore rule.
            for ( int k = COL_RESULT_BEGIN; k < _Column; ++k )
            {
                textBox_Content.AppendText( string.Format( RESULT_FORMAT_STR,      _table[ 0, k ] ) );
            }
            //
            //----------
            sHeader = textBox_Content.Text;
            //----------
            textBox_Content.AppendText( "\r\n" );                                       ++lineCount;
            //----------
            for ( int k = 0; k < sHeader.Length; ++k )
            {
                textBox_Content.AppendText( "_" );
            }
            textBox_Content.AppendText( "\r\n" );
            //
            ++lineCount;
            //----------
            //----------
            string summaryStr   = null;
            // Left null until the first non-null run is found; the footer reads its database name.
            bxb infoInst        = null;
            int tableCol        = 0;
            
            // Row 0 is the header, so run rows start at 1; tableRow advances only for non-null
            // runs, which matches the count used to size _table.
            int tableRow 		= 1;
            foreach ( var runInst in _run_bxbArray )
            {
                // Null entries are skipped here as in the sizing loop, so no blank rows appear.
                if ( runInst != null )
                {
                    if ( infoInst == null ) { infoInst = runInst; }
                    
                    tableCol    = 0;
                    // A record name longer than 7 characters gets no padding, which pushes the
                    // rest of its text line to the right; the table cell is unaffected.
                    _table[ tableRow, tableCol++ ] = runInst.record;  textBox_Content.AppendText( runInst.record );  for ( int k = 0; k < COL_RECORD_LEN - runInst.record.Length; ++k ) { textBox_Content.AppendText( " " ); }    // Record

                    int val;
                    double valf;

                    // Each count column follows the same three steps: append it padded to the text
                    // line, add it to its running sum, and store it as text in the next table
                    // column via tableCol++.
                    val = _S ? runInst.SVEB_NnP()     : runInst.VEB_NnP();
                    textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  val ) );  sNnP         += val;
                    _table[ tableRow, tableCol++ ] = val.ToString();

                    val = _S ? runInst.SVEB_SnP()     : runInst.VEB_VnP();
                    textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  val ) );  sV_SnP       += val;
                    _table[ tableRow, tableCol++ ] = val.ToString();

                    val = _S ? runInst.SVEB_QnP()     : runInst.VEB_FnP();
                    textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  val ) );  sFnP         += val;
                    _table[ tableRow, tableCol++ ] = val.ToString();

                    val = _S ? runInst.SVEB_OnP()     : runInst.VEB_OnP();
                    textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  val ) );  sOnP         += val;
                    _table[ tableRow, tableCol++ ] = val.ToString();

                    val = _S ? runInst.SVEB_Ns()      : runInst.VEB_Nv();
                    textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  val ) );  sNv_s        += val;
                    _table[ tableRow, tableCol++ ] = val.ToString();

                    val = _S ? runInst.Ss             : runInst.Vv;
                    textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  val ) );  sV_Sv_s      += val;
                    _table[ tableRow, tableCol++ ] = val.ToString();

                    val = _S ? runInst.Qs             : runInst.VEB_FvP();
                    textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  val ) );  sFv_sP       += val;
                    _table[ tableRow, tableCol++ ] = val.ToString();

                    val = _S ? runInst.SVEB_OsP()     : runInst.VEB_OvP();
                    textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  val ) );  sOv_sP       += val;
                    _table[ tableRow, tableCol++ ] = val.ToString();

                    val = _S ? runInst.SVEB_NoP()     : runInst.VEB_NoP();
                    textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  val ) );  sNoP         += val;
                    _table[ tableRow, tableCol++ ] = val.ToString();


                    val = _S ? runInst.SVEB_SoP()     : runInst.VEB_VoP();
                    textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  val ) );  sV_SoP       += val;
                    _table[ tableRow, tableCol++ ] = val.ToString();

                    val = _S ? runInst.SVEB_QoP()     : runInst.VEB_FoP();
                    textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  val ) );  sFoP         += val;
                    _table[ tableRow, tableCol++ ] = val.ToString();


                    // A negative percentage marks a value that could not be computed: it shows as
                    // "-" and is left out of both the sum and its counter. If two records give 100
                    // and 50 and a third gives -1, Average later shows 75.00.
                    valf = runInst.QRS_Se();
                    if ( valf < 0 ) { summaryStr   = "-"; }
                    else            { summaryStr   = valf.ToString("f2");  sQ_Se      += valf;  ++nQ_Se; }
                    textBox_Content.AppendText( string.Format( RESULT_FORMAT_STR,  summaryStr ) );
                    _table[ tableRow, tableCol++ ] = summaryStr;
                    
                    valf = runInst.QRS_P();
                    if ( valf < 0 ) { summaryStr   = "-"; }
                    else            { summaryStr   = valf.ToString("f2");  sQ_P       += valf;  ++nQ_P; }
                    textBox_Content.AppendText( string.Format( RESULT_FORMAT_STR,  summaryStr ) );
                    _table[ tableRow, tableCol++ ] = summaryStr;


                    valf = _S ? runInst.SVEB_Se()     : runInst.VEB_Se();
                    if ( valf < 0 ) { summaryStr   = "-"; }
                    else            { summaryStr   = valf.ToString("f2");  sV_S_Se    += valf;  ++nV_S_Se; }
                    textBox_Content.AppendText( string.Format( RESULT_FORMAT_STR,  summaryStr ) );
                    _table[ tableRow, tableCol++ ] = summaryStr;
                    
                    valf = _S ? runInst.SVEB_P()      : runInst.VEB_P();
                    if ( valf < 0 ) { summaryStr   = "-"; }
                    else            { summaryStr   = valf.ToString("f2");  sV_S_P     += valf;  ++nV_S_P; }
                    textBox_Content.AppendText( string.Format( RESULT_FORMAT_STR,  summaryStr ) );
                    _table[ tableRow, tableCol++ ] = summaryStr;
                    
                    valf = _S ? runInst.SVEB_FPR()    : runInst.VEB_FPR();
                    if ( valf < 0 ) { summaryStr   = "-"; }
                    else            { summaryStr   = valf.ToString("f2");  sV_S_FPR   += valf;  ++nV_S_FPR; }
                    textBox_Content.AppendText( string.Format( RESULT_FORMAT_STR,  summaryStr ) );
                    _table[ tableRow, tableCol++ ] = summaryStr;

                    //
                    textBox_Content.AppendText( "\r\n" );
                    ++lineCount;
                    ++tableRow;

                    //
                    sQTP            += runInst.QTP();
                    // These raw counts are added for every non-null run whatever its percentages
                    // were, so GROSS can differ from Average. For example, TP 10, FN 0 and TP 1,
                    // FN 1 give a gross Se of 11/12 = 91.67, while the average of 100 and 50 is
                    // 75.00.
                    sQFN            += runInst.QFN();
                    sQFP            += runInst.QFP();
                    sV_STP          += ( _S ? runInst.STP()        : runInst.VTP());
                    sV_SFN          += ( _S ? runInst.SFN()        : runInst.VFN());
                    sV_STN          += ( _S ? runInst.STN()        : runInst.VTN());
                    sV_SFP          += ( _S ? runInst.SFP()        : runInst.VFP());
                }
            }
            //
            for ( int k = 0; k < sHeader.Length; ++k )
            {
                // Closes the run block with a rule as wide as the header line.
                textBox_Content.AppendText("_");
            }
            textBox_Content.AppendText( "\r\n" );
            //
            ++lineCount;
            //-------------------------
            tableCol = 0;
            // The SUM line carries only the eleven count sums; its text line ends after column 11.
            _table[ tableRow, tableCol++ ] = "SUM";  textBox_Content.AppendText( _table[ tableRow,  0 ] );  for ( int k = 0; k < COL_RECORD_LEN - _table[ tableRow, 0 ].Length; ++k ) { textBox_Content.AppendText( " " ); }    // Record

            textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  sNnP     ) );   _table[ tableRow, tableCol++ ] = sNnP.ToString();
            textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  sV_SnP   ) );   _table[ tableRow, tableCol++ ] = sV_SnP.ToString();
            textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  sFnP     ) );   _table[ tableRow, tableCol++ ] = sFnP.ToString();
            textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  sOnP     ) );   _table[ tableRow, tableCol++ ] = sOnP.ToString();
            textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  sNv_s    ) );   _table[ tableRow, tableCol++ ] = sNv_s.ToString();
            textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  sV_Sv_s  ) );   _table[ tableRow, tableCol++ ] = sV_Sv_s.ToString();
            textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  sFv_sP   ) );   _table[ tableRow, tableCol++ ] = sFv_sP.ToString();
            textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  sOv_sP   ) );   _table[ tableRow, tableCol++ ] = sOv_sP.ToString();
            textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  sNoP     ) );   _table[ tableRow, tableCol++ ] = sNoP.ToString();
            textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  sV_SoP   ) );   _table[ tableRow, tableCol++ ] = sV_SoP.ToString();
            textBox_Content.AppendText( string.Format( ITEM_FORMAT_STR,  sFoP     ) );   _table[ tableRow, tableCol++ ] = sFoP.ToString();
            //
            textBox_Content.AppendText( "\r\n" );
            ++lineCount;
            //-------------------------
            for ( int k = tableCol; k < _Column; ++k ) { _table[ tableRow, tableCol++ ] = ""; }
            // The loop above filled SUM columns 12–16 with empty strings, so exporters see a full
            // row even though the text line has no percentage part.
            ++tableRow;
            //-------------------------
            tableCol = 0;
            // The GROSS line leaves the count area blank in the text box and in table columns
            // 1–11, then fills the five percentage columns.
            _table[ tableRow, tableCol++ ] = "GROSS"; textBox_Content.AppendText(_table[ tableRow, 0 ]);  for ( int k = 0; k < COL_RECORD_LEN - _table[ tableRow, 0 ].Length; ++k ) { textBox_Content.AppendText( " " ); }    // Record
            //
            for ( int k = 1; k < COL_RESULT_BEGIN; ++k )
            {
                // 11 count columns × 5 spaces = 55 blanks, so the first percentage lines up under
                // column 12.
                for ( int l = 0; l < COL_ITEM_LEN; ++l ) { textBox_Content.AppendText( " " ); }
            }
            //
            for ( int k = tableCol; k < COL_RESULT_BEGIN; ++k ) { _table[ tableRow, tableCol++ ] = ""; }
            //
            long QTNs       = sQTP + sQFN;
            // Pooled Q Se = 100 × TP / (TP + FN); a zero denominator prints "-" instead of
            // dividing. With TP 990 and FN 10 this shows 99.00.
            if ( QTNs == 0 ) { summaryStr   = "-"; }
            else             { summaryStr   = ( 100.0 * ( sQTP ) / ( QTNs ) ).ToString("f2"); }
            //
            textBox_Content.AppendText( string.Format( RESULT_FORMAT_STR,     summaryStr ) );
            _table[ tableRow, tableCol++ ] = summaryStr;
            //----------
            long QTTs       = sQTP + sQFP;
            // Pooled Q +P = 100 × TP / (TP + FP), with "-" when both totals are zero.
            if ( QTTs == 0 ) { summaryStr   = "-"; }
            else             { summaryStr   = ( 100.0 * ( sQTP ) / ( QTTs) ).ToString("f2"); }
            //
            textBox_Content.AppendText( string.Format( RESULT_FORMAT_STR,     summaryStr ) );
            _table[ tableRow, tableCol++ ] = summaryStr;
            //----------
            long VTNs       = sV_STP + sV_SFN;
            // Pooled sensitivity for the selected beat class, using its TP and FN totals.
            if ( VTNs == 0 ) { summaryStr   = "-"; }
            else             { summaryStr   = ( 100.0 * ( sV_STP ) / ( VTNs ) ).ToString("f2"); }
            //
            textBox_Content.AppendText( string.Format( RESULT_FORMAT_STR,     summaryStr ) );
            _table[ tableRow, tableCol++ ] = summaryStr;
            //----------
            long VTTs       = sV_STP + sV_SFP;
            // Pooled positive predictivity for the selected class: TP over TP + FP.
            if ( VTTs == 0 ) { summaryStr   = "-"; }
            else             { summaryStr   = ( 100.0 * ( sV_STP ) / ( VTTs ) ).ToString("f2"); }
            //
            textBox_Content.AppendText( string.Format( RESULT_FORMAT_STR,     summaryStr ) );
            _table[ tableRow, tableCol++ ] = summaryStr;
            //----------
            long VTPs       = sV_STN + sV_SFP;
            // The false positive rate divides FP by TN + FP, not by a TP-based total. With TN 900
            // and FP 100 it shows 10.00.
            if ( VTPs == 0 ) { summaryStr   = "-"; }
            else             { summaryStr   = ( 100.0 * ( sV_SFP ) / ( VTPs ) ).ToString("f2"); }
            //
            textBox_Content.AppendText( string.Format( RESULT_FORMAT_STR,     summaryStr ) );
            _table[ tableRow, tableCol++ ] = summaryStr;

            //
            textBox_Content.AppendText( "\r\n" );
            ++lineCount;
            ++tableRow;
            //-------------------------
            tableCol = 0;
            // The Average line divides each percentage sum by the number of records that gave a
            // non-negative value; a counter of zero prints "-".
            _table[ tableRow, tableCol++ ] = "Average"; textBox_Content.AppendText( _table[ tableRow, 0 ] );  for ( int k = 0; k < COL_RECORD_LEN - _table[ tableRow, 0 ].Length; ++k ) { textBox_Content.AppendText( " " ); }    // Record
            //
            for ( int k = 1; k < COL_RESULT_BEGIN; ++k )
            {
                // Same 55-space blank as on the GROSS line, keeping the averages under the
                // percentage headers.
                for ( int l = 0; l < COL_ITEM_LEN; ++l ) { textBox_Content.AppendText( " " ); }
            }
            // Table columns 1–11 of this row are empty strings, matching the blank text.
            for ( int k = tableCol; k < COL_RESULT_BEGIN; ++k ) { _table[ tableRow, tableCol++ ] = ""; }
            //
            if ( nQ_Se == 0 ) { summaryStr   = "-"; }
            else              { summaryStr   = ( sQ_Se / nQ_Se ).ToString( "f2" ); }
            //
            textBox_Content.AppendText( string.Format( RESULT_FORMAT_STR,     summaryStr ) );
            _table[ tableRow, tableCol++ ] = summaryStr;
            //
            if ( nQ_P == 0 )  { summaryStr   = "-"; }
            else              { summaryStr   = ( sQ_P / nQ_P   ).ToString( "f2" ); }
            //
            textBox_Content.AppendText( string.Format( RESULT_FORMAT_STR,     summaryStr ) );
            _table[ tableRow, tableCol++ ] = summaryStr;
            //
            if ( nV_S_Se == 0 ) { summaryStr   = "-"; }
            else                { summaryStr   = ( sV_S_Se / nV_S_Se ).ToString( "f2" ); }
            //
            textBox_Content.AppendText( string.Format( RESULT_FORMAT_STR,     summaryStr ) );
            _table[ tableRow, tableCol++ ] = summaryStr;
            //
            if ( nV_S_P == 0 )  { summaryStr   = "-"; }
            else                { summaryStr   = ( sV_S_P / nV_S_P    ).ToString( "f2" ); }
            //
            textBox_Content.AppendText( string.Format( RESULT_FORMAT_STR,     summaryStr ) );
            _table[ tableRow, tableCol++ ] = summaryStr;
            //
            if ( nV_S_FPR == 0 ) { summaryStr   = "-"; }
            else                 { summaryStr   = ( sV_S_FPR / nV_S_FPR ).ToString( "f2" ); }
            //
            textBox_Content.AppendText( string.Format( RESULT_FORMAT_STR,     summaryStr ) );
            _table[ tableRow, tableCol++ ] = summaryStr;
            //
            textBox_Content.AppendText( "\r\n" );
            ++lineCount;
            //
            for ( int k = 0; k < sHeader.Length; ++k )
            {
                textBox_Content.AppendText( "_" );
            }
            // The footer that follows reads infoInst.database, so it expects at least one non-null
            // run.
            textBox_Content.AppendText( "\r\n" );
            //
            ++lineCount;
            //
            textBox_Content.AppendText( string.Format( "Beat summary statistics for {0} database\r\n", infoInst.database ) );
            ++lineCount;
            //----------
            long SVEBs      = sV_SFN + sV_STP;
            // Total reference beats is TP + FN, that is, detected plus missed; the class total on
            // the next lines is built the same way from the selected class's counts.
            long Qs         = sQTP + sQFN;
            textBox_Content.AppendText( string.Format( "Total QRS complexes: {0}\r\n", Qs ) );
            ++lineCount;
            // Only the label changes with the flag; the value is the SVEB or VEB total summed
            // above.
            textBox_Content.AppendText( string.Format( (_S ? "Total SVEBs: {0}\r\n" : "Total VEBs: {0}\r\n"), SVEBs ) );
            ++lineCount;
            //
            textBox_Content.AppendText( "Summary of results from " + ( _Row - 4 ).ToString() + " records" );
            // The record count in the footer is _Row − 4, which undoes the header and three
            // summary rows added when sizing and so equals the number of non-null runs.
            ++lineCount;
        }

        //-------------------------------------------------------------------------------------------------
        private void ReportForm_FormClosed( object sender, FormClosedEventArgs e )
        {
            // Passes this instance so the listener can tell which report closed.
            OnFormClosedTrigger( this );
        }

        //-------------------------------------------------------------------------------------------------
        private void button_Close_Click(object sender, EventArgs e)
        {
            // Closing runs the FormClosed handler, which raises OnFormClosedTrigger.
            Close();
        }

        //-------------------------------------------------------------------------------------------------
        private void button_Print_Click(object sender, EventArgs e)
        {
            // Printing and each export below go through base-class routines that work on the
            // _table grid and _textBox set up in the constructor.
            _PrintPreview();
        }

        //-------------------------------------------------------------------------------------------------
        private void button_TXT_Click(object sender, EventArgs e)
        {
            _ExportTxt();
        }

        //-------------------------------------------------------------------------------------------------
        private void button_CSV_Click(object sender, EventArgs e)
        {
            _ExportCsv();
        }

        //-------------------------------------------------------------------------------------------------
        private void button_Excel_Click(object sender, EventArgs e)
        {
            _ExportExcel();
        }

        //-------------------------------------------------------------------------------------------------
        private void button_Word_Click(object sender, EventArgs e)
        {
            _ExportWord();
        }

        //-------------------------------------------------------------------------------------------------
        //-------------------------------------------------------------------------------------------------
        private void pictureBox_Help_Click(object sender, EventArgs e)
        {
            // Each variant has its own shared help window, chosen by the same flag as the report.
            if ( _S )
            {
                // A window the user has closed is disposed but still referenced, so the reference
                // is cleared to force a fresh one.
                if ( _SVEB_HelpDlg != null && _SVEB_HelpDlg.IsDisposed ) { _SVEB_HelpDlg = null; }

                if ( _SVEB_HelpDlg == null )
                {
                    _SVEB_HelpDlg = new rfSVEB_Help();
                    _SVEB_HelpDlg.TopMost = true;
                    _SVEB_HelpDlg.Show();
                }
                else
                {
                    // An existing window is restored if minimized and raised, rather than opening
                    // a second copy.
                    if ( _SVEB_HelpDlg.WindowState == FormWindowState.Minimized ) _SVEB_HelpDlg.WindowState = FormWindowState.Normal;
                    _SVEB_HelpDlg.BringToFront();
                }
            }
            else
            {
                if ( _VEB_HelpDlg != null && _VEB_HelpDlg.IsDisposed ) { _VEB_HelpDlg = null; }

                if ( _VEB_HelpDlg == null )
                {
                    _VEB_HelpDlg = new rfVEB_Help();
                    _VEB_HelpDlg.TopMost = true;
                    _VEB_HelpDlg.Show();
                }
                else
                {
                    if ( _VEB_HelpDlg.WindowState == FormWindowState.Minimized ) _VEB_HelpDlg.WindowState = FormWindowState.Normal;
                    _VEB_HelpDlg.BringToFront();
                }
            }
        }

        //-------------------------------------------------------------------------------------------------
        protected override void Dispose( bool disposing )
        {
            // Frees designer-held components only on an explicit dispose, then lets the base form
            // release its controls.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        //-------------------------------------------------------------------------------------------------
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( rfQRS_VEB ) );
            this.tableLayoutPanel1      = new TableLayoutPanel();
            this.textBox_Content        = new TextBox();
            this.panel1                 = new Panel();
            this.groupBox_ExportBtns    = new GroupBox();
            this.button_Word            = new Button();
            this.button_Excel           = new Button();
            this.button_CSV             = new Button();
            this.button_TXT             = new Button();
            this.button_Print           = new Button();
            this.button_Close           = new Button();
            this.pictureBox_Help        = new PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox_ExportBtns.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox_Help ) ).BeginInit();
            this.SuspendLayout();
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100F ) );
            this.tableLayoutPanel1.Controls.Add( this.textBox_Content, 0, 1 );
            this.tableLayoutPanel1.Controls.Add( this.panel1, 0, 0 );
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point( 0, 0 );
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Absolute, 70F ) );
            this.tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Percent, 100F ) );
            this.tableLayoutPanel1.Size = new System.Drawing.Size( 1083, 533 );
            this.tableLayoutPanel1.TabIndex = 1;
            //
            // textBox_Content
            //
            this.textBox_Content.Dock = DockStyle.Fill;
            this.textBox_Content.Font = new System.Drawing.Font( "Consolas", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.textBox_Content.Location = new System.Drawing.Point( 3, 73 );
            this.textBox_Content.Multiline = true;
            this.textBox_Content.Name = "textBox_Content";
            this.textBox_Content.ReadOnly = true;
            this.textBox_Content.ScrollBars = ScrollBars.Both;
            this.textBox_Content.Size = new System.Drawing.Size( 1077, 457 );
            this.textBox_Content.TabIndex = 0;
            this.textBox_Content.WordWrap = false;
            //
            // panel1
            //
            this.panel1.Controls.Add( this.pictureBox_Help );
            this.panel1.Controls.Add( this.groupBox_ExportBtns );
            this.panel1.Controls.Add( this.button_Print );
            this.panel1.Controls.Add( this.button_Close );
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point( 3, 3 );
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size( 1077, 64 );
            this.panel1.TabIndex = 1;
            //
            // groupBox_ExportBtns
            //
            this.groupBox_ExportBtns.Controls.Add( this.button_Word );
            this.groupBox_ExportBtns.Controls.Add( this.button_Excel );
            this.groupBox_ExportBtns.Controls.Add( this.button_CSV );
            this.groupBox_ExportBtns.Controls.Add( this.button_TXT );
            this.groupBox_ExportBtns.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F );
            this.groupBox_ExportBtns.Location = new System.Drawing.Point( 114, 3 );
            this.groupBox_ExportBtns.Name = "groupBox_ExportBtns";
            this.groupBox_ExportBtns.Size = new System.Drawing.Size( 349, 56 );
            this.groupBox_ExportBtns.TabIndex = 2;
            this.groupBox_ExportBtns.TabStop = false;
            this.groupBox_ExportBtns.Text = "Export";
            //
            // button_Word
            //
            this.button_Word.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F );
            this.button_Word.Location = new System.Drawing.Point( 261, 16 );
            this.button_Word.Name = "button_Word";
            this.button_Word.Size = new System.Drawing.Size( 79, 34 );
            this.button_Word.TabIndex = 4;
            this.button_Word.Text = "Word";
            this.button_Word.UseVisualStyleBackColor = true;
            this.button_Word.Click += new EventHandler( this.button_Word_Click );
            //
            // button_Excel
            //
            this.button_Excel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F );
            this.button_Excel.Location = new System.Drawing.Point( 176, 17 );
            this.button_Excel.Name = "button_Excel";
            this.button_Excel.Size = new System.Drawing.Size( 79, 34 );
            this.button_Excel.TabIndex = 3;
            this.button_Excel.Text = "Excel";
            this.button_Excel.UseVisualStyleBackColor = true;
            this.button_Excel.Click += new EventHandler( this.button_Excel_Click );
            //
            // button_CSV
            //
            this.button_CSV.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F );
            this.button_CSV.Location = new System.Drawing.Point( 91, 17 );
            this.button_CSV.Name = "button_CSV";
            this.button_CSV.Size = new System.Drawing.Size( 79, 34 );
            this.button_CSV.TabIndex = 2;
            this.button_CSV.Text = "CSV";
            this.button_CSV.UseVisualStyleBackColor = true;
            this.button_CSV.Click += new EventHandler( this.button_CSV_Click );
            //
            // button_TXT
            //
            this.button_TXT.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F );
            this.button_TXT.Location = new System.Drawing.Point( 6, 17 );
            this.button_TXT.Name = "button_TXT";
            this.button_TXT.Size = new System.Drawing.Size( 79, 34 );
            this.button_TXT.TabIndex = 1;
            this.button_TXT.Text = "TXT";
            this.button_TXT.UseVisualStyleBackColor = true;
            this.button_TXT.Click += new EventHandler( this.button_TXT_Click );
            //
            // button_Print
            //
            this.button_Print.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F );
            this.button_Print.Location = new System.Drawing.Point( 9, 20 );
            this.button_Print.Name = "button_Print";
            this.button_Print.Size = new System.Drawing.Size( 86, 34 );
            this.button_Print.TabIndex = 1;
            this.button_Print.Text = "Print";
            this.button_Print.UseVisualStyleBackColor = true;
            this.button_Print.Click += new EventHandler( this.button_Print_Click );
            //
            // button_Close
            //
            this.button_Close.Anchor = ( (AnchorStyles)( ( AnchorStyles.Top | AnchorStyles.Right ) ) );
            this.button_Close.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F );
            this.button_Close.Location = new System.Drawing.Point( 982, 20 );
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size( 86, 34 );
            this.button_Close.TabIndex = 0;
            this.button_Close.Text = "Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new EventHandler( this.button_Close_Click );
            //
            // pictureBox_Help
            //
            this.pictureBox_Help.Cursor = Cursors.Hand;
            this.pictureBox_Help.Image = global::LanviRio.Properties.Resources.help_pro;
            this.pictureBox_Help.Location = new System.Drawing.Point( 948, 29 );
            this.pictureBox_Help.Margin = new Padding( 0 );
            this.pictureBox_Help.Name = "pictureBox_Help";
            this.pictureBox_Help.Size = new System.Drawing.Size( 20, 24 );
            this.pictureBox_Help.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox_Help.TabIndex = 13;
            this.pictureBox_Help.TabStop = false;
            this.pictureBox_Help.Click += new EventHandler( this.pictureBox_Help_Click );
            //
            // rfQRS_VEB
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 1083, 533 );
            this.Controls.Add( this.tableLayoutPanel1 );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.Name = "rfQRS_VEB";
            this.Text = "rfQRS_VEB";
            this.FormClosed += new FormClosedEventHandler( this.ReportForm_FormClosed );
            this.tableLayoutPanel1.ResumeLayout( false );
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout( false );
            this.groupBox_ExportBtns.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox_Help ) ).EndInit();
            this.ResumeLayout( false );
        }
    }
}
