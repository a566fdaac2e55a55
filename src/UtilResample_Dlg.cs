/*
 * Runs the dialog that loads a test annotation file (TAF), lines its timing up against a database
 * record's annotation file (RAF) and signal, and writes a re-timed copy in a chosen format and
 * sample rate. Most user actions go through CmdCenter. Click handlers call RunCmd with a name
 * registered in _registerCommands. Value-change handlers call LogCmd, and the matching EVT_/CMD_
 * method applies an argument from CmdCenter back to its control. The readers and lists are opened
 * lazily by _prepareRAF, _prepareTAF and _prepareDat and cached in fields; any edit that affects
 * timing calls _TAFDirty or _RAFDirty to drop them, so the next Match reads them again. Each
 * offset is held both as a sample index and as sign/min/sec/ms, and _UpdateInternal stops those
 * two sets of controls from feeding back into each other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;

namespace LanviRio
{
    public partial class UtilResample_Dlg : Form
    {
        /// <summary>
        /// Length in seconds of one waveform page. Page starts are snapped to multiples of it,
        /// _AItimingSynchronizer uses it as the number of entries tried at each end, and
        /// CMD_loadTAFFile uses it as a divisibility test on a header sample rate.
        /// </summary>
        private const int WAVE_SECONDS = 10;

        /// <summary>
        /// Created on the first TAF load and kept; it is used here only for TryMatch, which maps a
        /// file name to a database and record.
        /// </summary>
        private SelectDB_Dlg    _SelDBInst;

        /// <summary>
        /// Graph control that the constructor adds into panel_Wave; panel_Wave_Resize keeps its
        /// size equal to the panel's.
        /// </summary>
        private FactoryGraph    mUpZ;

        /// <summary>
        /// Header and signal readers for the selected record. _prepareDat opens them, and _RAFDirty
        /// and FormClosed close them together. _dat is opened with _hea, so _hea must be set first.
        /// </summary>
        private heaFile         _hea = null;
        private datFile         _dat = null;
        /// <summary>
        /// Sample rate of the database record, set only by _prepareTAF. Every sample/second
        /// conversion below multiplies or divides by it, so the paths that use it first call
        /// _prepareTAF and stop if it fails.
        /// </summary>
        private int             _freq = 0;

        /// <summary>
        /// Reader for the TAF and the list filled from it. _annList is non-null exactly while _ann
        /// is, and _TAFDirty and FormClosed clear both together.
        /// </summary>
        private fileIF          _ann = null;
        private List<rr>        _annList = null;
        /// <summary>
        /// Times of the first and last entries of _annList, in record samples; the waveform paging
        /// uses them as its bounds.
        /// </summary>
        private int             _annFirstTime = 0;
        private int             _annLastTime = 0;

        /// <summary>
        /// Reader and list for the database annotation file, loaded by _prepareRAF and dropped by
        /// _RAFDirty.
        /// </summary>
        private fileIF          _refAnn = null;
        private List<rr>        _refList = null;

        /// <summary>
        /// Start of the waveform page shown, in whole seconds. The show methods keep it a multiple
        /// of WAVE_SECONDS.
        /// </summary>
        private int             _secondOffset = 0;

        /// <summary>
        /// State shared between the UI thread and the worker thread running
        /// _ScanTimingSynchronizer. _scanDlg receives progress and results. AbortScanning sets
        /// _scanAbort, and the worker checks it after each shift pair it rates.
        /// </summary>
        private ScanningDlg     _scanDlg;
        private Thread          _scanThread;
        private bool            _scanAbort = false;

        /// <summary>
        /// Set while code writes one set of offset controls from the other. The ValueChanged
        /// handlers then return at once, so the write does not bounce back and loop.
        /// </summary>
        private bool            _UpdateInternal = false;

        /// <summary>
        /// Passed to the indexed match-rate calls in _AItimingSynchronizer, in the argument
        /// position where the whole-list baseline calls pass 360.
        /// </summary>
        private const int LOCAL_MATCH_LEN = 100;

        /// <summary>
        /// Scan settings. At most 200 begin shifts are kept as candidates. Begin shifts step by 15
        /// ms and end shifts by 100 ms, each converted to samples with _freq. SCAN_BEGIN_MATCH_LEN
        /// goes to the begin-only rate calls, and the 0.030 s window is what _solvePricese uses to
        /// break ties.
        /// </summary>
        private int SCAN_BEGIN_CANDIDATE_MAX_NUM = 200;
        private float SCAN_BEGIN_STEP_MS = 15;
        private float SCAN_END_STEP_MS = 100;
        private int SCAN_BEGIN_MATCH_LEN = 200;
        private double SCAN_PRECISE_WINDOW_SECOND = 0.030;

        public UtilResample_Dlg()
        {
            // The designer controls must exist before the graph is added to panel_Wave and sized
            // to it, the same sizing panel_Wave_Resize repeats later.
            InitializeComponent();
            mUpZ = new FactoryGraph();
            panel_Wave.Controls.Add(mUpZ);
            Size size = panel_Wave.Size;
            mUpZ.Size = size;
            // Puts the initial focus on the TAF open label.
            label_TAF.Select();
        }

        private void UtilResample_Dlg_Shown(object sender, EventArgs e)
        {
            // label_Match is enabled on first show only if a caller has already set a format and a
            // record (through SetFormat and SetRecord, whose TextChanged handlers enable it). In
            // that mode the source and database labels are locked and a match runs at once.
            if(label_Match.Enabled)
            {
                label_TAF.Enabled = false;
                label_DB.Enabled = false;
                Text = "Detailed Timing Synchronize before Analyze";
                // The null sender makes label_Match_Click call EVT_label_Match_Click directly
                // rather than through CmdCenter; this runs before _registerCommands below.
                label_Match_Click(null, null);
            }
            _registerCommands();
            CmdCenter.ShowDialog();
        }

        private void UtilResample_Dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases every cached reader and list. Each list is cleared only inside its reader's
            // null check, because the prepare methods set the list whenever the reader stays set.
            if(null != _ann)
            {
                _ann.CloseFile();
                _ann = null;
                _annList.Clear();
                _annList = null;
            }
            if(null != _refAnn)
            {
                _refAnn.CloseFile();
                _refAnn = null;
                _refList.Clear();
                _refList = null;
            }
            if (null != _dat)
            {
                _dat.CloseFile();
                _dat = null;
                _hea = null;
            }
            // Logs the final DialogResult under the name whose handler,
            // EVT_UtilResample_Dlg_FormClosed, sets it back and closes the form; unregistering
            // comes after so that name is still registered when logged.
            CmdCenter.LogCmd(NAME_EVT_UtilResample_Dlg_FormClosed,DialogResult);
            _unregisterCommands();
        }

        private void EVT_UtilResample_Dlg_FormClosed(object[] argus)
        {
            // Applies a close delivered by CmdCenter. The result is set before Close, so the form
            // closes with it. Invoke moves Close onto the UI thread when the call comes from
            // another thread.
            DialogResult = (DialogResult)argus[0];

            if (InvokeRequired)
            {
                Invoke(new Action(() =>
                {
                    Close();
                }));
            }
            else
            {
                Close();
            }

            CmdCenter.CloseDialog();
        }

        private void panel_Wave_Resize(object sender, EventArgs e)
        {
            // mUpZ is null until the constructor creates it after InitializeComponent, so any
            // resize before then is skipped.
            if (null != mUpZ)
            {
                Size size = new Size(panel_Wave.Width, panel_Wave.Height);
                mUpZ.Size = size;

                // Centres label_MatchRate over the graph, 20 px right of centre. Example: panel
                // width 856 and label width 77 give X = mUpZ.X + 428 - 38 + 20 = mUpZ.X + 410.
                // label_Collerataion is then placed to its left and one label height lower.
                Point location = new Point(mUpZ.Location.X + size.Width / 2 - label_MatchRate.Width / 2 + 20, label_MatchRate.Location.Y);
                label_MatchRate.Location = location;
                location.X -= label_Collerataion.Width;
                location.Y += label_Collerataion.Height;
                label_Collerataion.Location = location;
            }
        }

        public void SetTAF(string TAF)
        {
            // Setting the text fires label_AnnFile_TextChanged, which drops every cached reader
            // through _RAFDirty.
            label_AnnFile.Text = TAF;
        }

        public void SetFormat(string format)
        {
            // Setting the text fires comboBox_AnnFormat_TextChanged, which enables Export and, if
            // a record is set, Match.
            comboBox_AnnFormat.Text = format;
        }

        public void SetSampleRate(double Hz)
        {
            // A negative rate selects absolute-time mode, the same convention GetSampleRate
            // returns. Any other value must lie in the control's range of 100 to 1500, or
            // NumericUpDown throws.
            if(Hz < 0)
            {
                radioButton_AbsTime.Checked = true;
            }
            else
            {
                numericUpDown_Freq.Value = (decimal)Hz;
            }
        }

        public void SetDB(string DB)
        {
            label_Database.Text = DB;
        }

        public void SetRecord(string ID)
        {
            // Setting the record fires label_Record_TextChanged, which gates Match, AI Sync and
            // Scan and drops the cached readers.
            label_Record.Text = ID;
        }

        public void SetAbsolute(bool V)
        {
            // Writes only when the value differs, so an unchanged call fires no CheckedChanged and
            // leaves the cached TAF intact.
            if(radioButton_AbsTime.Checked != V)
            {
                radioButton_AbsTime.Checked = V;
            }
        }

        public void SetBeginOffset(int idx, bool neg, int min, int sec, int ms)
        {
            // Each write fires its control's handler. The index rewrites min/sec/ms from itself.
            // Each later sign or time-field write then recomputes the index from the time fields
            // at numericUpDown_Freq, if the index control is enabled. So in sample mode the final
            // index follows neg/min/sec/ms.
            numericUpDown_Offset.Value = idx;
            checkBox_neg.Checked = neg;
            numericUpDown_min.Value = min;
            numericUpDown_sec.Value = sec;
            numericUpDown_ms.Value = ms;
        }

        public void SetEndDelay(int idx, bool neg, int min, int sec, int ms)
        {
            // Same write chain as SetBeginOffset, for the end-delta controls and
            // numericUpDown_Delay.
            numericUpDown_Delay.Value = idx;
            checkBox_Dneg.Checked = neg;
            numericUpDown_Dmin.Value = min;
            numericUpDown_Dsec.Value = sec;
            numericUpDown_Dms.Value = ms;
        }

        public bool IsPass()
        {
            // Pass is read from the colour of the rate label. EVT_label_Match_Click sets it Blue
            // only when the whole-record rate exceeds 80, and _cleanWaveform sets it back to Black
            // on any invalidation.
            return label_MatchRate.ForeColor == Color.Blue;
        }

        public double GetSampleRate()
        {
            // Returns -1 in absolute-time mode, the value SetSampleRate takes to select that mode.
            if (radioButton_AbsTime.Checked)
            {
                return -1;
            }
            else
            {
                return (double)numericUpDown_Freq.Value;
            }
        }

        public void GetBeginOffset(ref bool neg, ref int min, ref int sec, ref int ms)
        {
            // Returns only the sign and time-field form of the begin offset, never the sample
            // index.
            neg = checkBox_neg.Checked;
            min = (int)numericUpDown_min.Value;
            sec = (int)numericUpDown_sec.Value;
            ms = (int)numericUpDown_ms.Value;

        }

        public void GetEndDelay(ref bool neg, ref int min, ref int sec, ref int ms)
        {
            // End-delta counterpart of GetBeginOffset, read from the D-prefixed controls.
            neg = checkBox_Dneg.Checked;
            min = (int)numericUpDown_Dmin.Value;
            sec = (int)numericUpDown_Dsec.Value;
            ms = (int)numericUpDown_Dms.Value;

        }

        /// <summary>
        /// Opens and reads the TAF once and caches it. A later call returns true at once until
        /// _TAFDirty clears _ann. Each failure shows a message and returns false with _ann and
        /// _annList left null, so the next call starts over.
        /// </summary>
        private Boolean _prepareTAF()
        {
            if(null != _ann)
            {
                return true;
            }
            string db = label_Database.Text;
            string record = label_Record.Text;
            // A database and a record are needed first, because they decide _freq below.
            if (null == db || 0 == db.Length || null == record || 0 == record.Length)
            {
                MessageBox.Show("Source Database not set!", "Error");
                return false;
            }
            // Zero stands for "rate unknown" and is rejected after the lookup. OTHER asks OwnDB
            // for the record's rate; MIT-BIH and NST use 360, AHA, CU and ESC use 250, and any
            // other name falls back to the source-rate control.
            _freq = 0;
            if (db == "OTHER")
            {
                _freq = OwnDB.Get().GetSampleRate(record);
            }
            else if (db == "MIT-BIH" || db == "NST")
            {
                _freq = 360;
            }
            else if (db == "AHA" || db == "CU" || db == "ESC")
            {
                _freq = 250;
            }
            else
            {
                _freq = (int)numericUpDown_Freq.Value;
            }
            if (0 == _freq)
            {
                MessageBox.Show("Database Sample Rate not solved!", "Error");
                return false;
            }
            // The format comes from the combo text. Text that maps to none of the four handled
            // types stops here, before any file is opened.
            FileType srcFormat = fileIF_Util.StrToFileType(comboBox_AnnFormat.Text);
            switch (srcFormat)
            {
                case FileType.FILE_BIN_MIT:
                    _ann = new anaFile(FileType.FILE_BIN_MIT);
                    break;
                case FileType.FILE_TXT_AAMI:
                case FileType.FILE_TXT_MIT:
                    _ann = new rdannFile(srcFormat);
                    break;
                case FileType.FILE_TXT_TL_AAMI:
                    _ann = new timeLabelFile(srcFormat);
                    break;
                default:
                    MessageBox.Show("Source Format not set!", "Error");
                    return false;
            }
            // On an open failure only _ann needs resetting, since no list or label has been
            // touched yet.
            if (!_ann.OpenFile(label_AnnFile.Text))
            {
                _ann = null;
                MessageBox.Show("Open Source TAF failed!", "Error");
                return false;
            }
            // The database rate, then the file rate and start offset, and then the end delta are
            // handed to the reader before ann2rrList reads from it.
            _ann.SetDBSampleRate(_freq);
            double d;
            int changingSecond;
            // Sample mode passes the file rate and the raw index from numericUpDown_Offset.
            // Absolute mode passes -1 as the rate and turns the time fields into a count at 360
            // per second, rounded. Example: 1 min 2 s 500 ms gives 62.5 * 360 = 22500, or -22500
            // with Minus checked.
            if (radioButton_Sample.Checked)
            {
                _ann.SetFileSampleRate((double)numericUpDown_Freq.Value);
                _ann.SetOffset((int)numericUpDown_Offset.Value);
            }
            else
            {
                _ann.SetFileSampleRate(-1);
                int offsetLength = (int)((((double)numericUpDown_min.Value * 60 + (double)numericUpDown_sec.Value + (double)numericUpDown_ms.Value / 1000) * 360) + 0.5);
                _ann.SetOffset(checkBox_neg.Checked ? -offsetLength : offsetLength);
            }

            // The end delta is passed in signed seconds, and only when non-zero. Example: 0 min 1
            // s 250 ms with Minus checked passes -1.25.
            d = (double)numericUpDown_Dmin.Value * 60 + (double)numericUpDown_Dsec.Value + (double)numericUpDown_Dms.Value / 1000;
            if (0 != d)
            {
                _ann.SetEndDelay(checkBox_Dneg.Checked ? -d : d);
            }

            // Stays -1 unless the RAF list is loaded and its first entry lies beyond 30 s of
            // samples. Then it is that first time minus 2 s. Example at 360: a first time of 18000
            // exceeds 10800, giving 18000 - 720 = 17280. It is passed to ann2rrList as its fourth
            // argument.
            changingSecond = -1;
            if (null != _refList)
            {
                if (_refList.First().time > _freq * 30)
                {
                    changingSecond = _refList.First().time - _freq * 2; 
                }
            }

            _annList = new List<rr>();
            // A read failure and an empty result both close the reader and null both fields, so
            // the cache never holds a list that cannot be used.
            if (!fileIF_Util.ann2rrList(_ann, _annList, false, changingSecond, Int32.MaxValue))
            {
                _ann.CloseFile();
                _ann = null;
                _annList = null;
                MessageBox.Show("Read TAF annotation failed!", "Error");
                return false;
            }
            if (_annList.Count == 0)
            {
                _ann.CloseFile();
                _ann = null;
                _annList = null;
                MessageBox.Show("TAF contains no beat annotation!", "Error");
                return false;
            }

            // First and last entry times, shown as elapsed time. Example at 360: a first time of
            // 4500 gives 12.5 s and "00:12.500". A last time of 1300000 gives 3611.111 s and
            // "1:00:11.111", since hours appear only when non-zero.
            _annFirstTime = _annList.First().time;
            _annLastTime = _annList.Last().time;
            TimeSpan beginn = TimeSpan.FromSeconds((double)_annFirstTime / _freq);
            if (beginn.Hours == 0)
            {
                label_Head.Text = string.Format("{0:D2}:{1:D2}.{2:D3}", beginn.Minutes, beginn.Seconds, beginn.Milliseconds);
            }
            else
            {
                label_Head.Text = string.Format("{0}:{1:D2}:{2:D2}.{3:D3}", beginn.Hours, beginn.Minutes, beginn.Seconds, beginn.Milliseconds);
            }
            TimeSpan endn = TimeSpan.FromSeconds((double)_annLastTime / _freq);
            if (endn.Hours == 0)
            {
                label_End.Text = string.Format("{0:D2}:{1:D2}.{2:D3}", endn.Minutes, endn.Seconds, endn.Milliseconds);
            }
            else
            {
                label_End.Text = string.Format("{0}:{1:D2}:{2:D2}.{3:D3}", endn.Hours, endn.Minutes, endn.Seconds, endn.Milliseconds);
            }
            return true;
        }

        /// <summary>
        /// Opens and reads the database annotation file once and caches it; a later call returns
        /// true until _RAFDirty clears _refAnn. The file path comes from DBFileBase.GetAnnFile for
        /// the database and record in the labels.
        /// </summary>
        private Boolean _prepareRAF()
        {
            if(null != _refAnn)
            {
                return true;
            }
            string db = label_Database.Text;
            string record = label_Record.Text;
            if (null == db || 0 == db.Length || null == record || 0 == record.Length)
            {
                MessageBox.Show("Source Database not set!", "Error");
                return false;
            }
            // For OTHER the reader type follows the format OwnDB gives for the record. Every other
            // database is read as binary MIT.
            if (db == "OTHER")
            {
                switch (OwnDB.Get().GetAnnFormat(record))
                {
                    case FileType.FILE_BIN_MIT:
                        _refAnn = new anaFile(FileType.FILE_BIN_MIT);
                        break;
                    case FileType.FILE_TXT_AAMI:
                    case FileType.FILE_TXT_MIT:
                        _refAnn = new rdannFile(OwnDB.Get().GetAnnFormat(record));
                        break;
                    case FileType.FILE_TXT_TL_AAMI:
                        _refAnn = new timeLabelFile(OwnDB.Get().GetAnnFormat(record));
                        break;
                }
            }
            else
            {
                _refAnn = new anaFile(FileType.FILE_BIN_MIT);
            }
            if (!_refAnn.OpenFile(DBFileBase.GetAnnFile(db, record)))
            {
                _refAnn = null;
                MessageBox.Show("Open Database RAF failed!", "Error");
                return false;
            }

            _refList = new List<rr>();
            // Read with true and -1, unlike the TAF read, which passes false and the computed
            // changingSecond.
            if (!fileIF_Util.ann2rrList(_refAnn, _refList, true, -1, Int32.MaxValue))
            {
                _refAnn.CloseFile();
                _refAnn = null;
                _refList = null;
                MessageBox.Show("Read RAF annotation failed!", "Error");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the header and signal for the waveform. It returns quietly on any failure, leaving
        /// _dat null; updateWaveform then draws annotations without samples.
        /// </summary>
        private void _prepareDat()
        {
            if (null != _dat)
            {
                return;
            }
            string db = label_Database.Text;
            string record = label_Record.Text;
            if(null == db || 0 == db.Length || null == record || 0 == record.Length)
            {
                return;
            }
            // The header is opened first because datFile.OpenFile takes _hea. A false from
            // MakeHeaFileExist or MakeDatFileExist ends the method without a message.
            if(null == _hea)
            {
                if(!DBFileBase.MakeHeaFileExist(db, record, false, null))
                {
                    return;
                }
                _hea = new heaFile();
                if (!_hea.OpenFile(DBFileBase.GetHeaFile(db, record)))
                {
                    _hea = null;
                    return;
                }
            }
            if (null == _dat)
            {
                if (!DBFileBase.MakeDatFileExist(db, record, false, null))
                {
                    return;
                }
                _dat = new datFile();
                if (!_dat.OpenFile(DBFileBase.GetDatFile(db, record), _hea))
                {
                    _dat = null;
                    return;
                }
            }
        }

        /// <summary>
        /// Drops the RAF, the signal and then everything _TAFDirty drops. The TAF cache must go
        /// too, because _prepareTAF takes _freq from the record and changingSecond from _refList.
        /// </summary>
        private void _RAFDirty()
        {
            if(null != _refAnn)
            {
                _refAnn.CloseFile();
                _refAnn = null;
                _refList.Clear();
                _refList = null;
            }
            if (null != _dat)
            {
                _dat.CloseFile();
                _dat = null;
                _hea = null;
            }
            _TAFDirty();
        }

        /// <summary>
        /// Drops the cached TAF so the next _prepareTAF reads it again with the current offsets.
        /// The graph is cleared only when the navigation buttons are enabled, which happens only
        /// after a match has drawn a page.
        /// </summary>
        private void _TAFDirty()
        {
            if (null != _ann)
            {
                _ann.CloseFile();
                _ann = null;
                _annList.Clear();
                _annList = null;
            }
            if(pictureBox_Head.Enabled)
            {
                _cleanWaveform();
            }
        }

        private void label_TAF_Click(object sender, EventArgs e)
        {
            // The file dialog runs outside the command, so only the chosen file name passes
            // through CmdCenter.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = @"Annotation Files(*.atr,*.txt)|*.atr;*.txt";
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            CmdCenter.RunCmd(NAME_CMD_loadTAFFile, dlg.FileName);
        }

        private void CMD_loadTAFFile(object[] argus)
        {
            // Setting label_AnnFile fires _RAFDirty. The destination folder defaults to the TAF's
            // folder only while it is still empty.
            string fileName = (string)argus[0];
            
            label_AnnFile.Text = fileName;
            if(textBox_Folder.Text.Length == 0)
            {
                textBox_Folder.Text = System.IO.Path.GetDirectoryName(fileName);
            }
            // The format is blanked before detection, so the final assignment always changes the
            // text and fires comboBox_AnnFormat_TextChanged, even when the detected format equals
            // the old one.
            comboBox_AnnFormat.Text = "";
            // Detection falls back to BIN-MIT unless rdannFile.TryMatch sets a text type; only if
            // that fails is the time-label check tried.
            FileType type = FileType.FILE_BIN_MIT;
            if (!rdannFile.TryMatch(fileName, ref type))
            {
                if (timeLabelFile.TryMatch(fileName))
                {
                    type = FileType.FILE_TXT_TL_AAMI;
                }
            }
            comboBox_AnnFormat.Text = fileIF_Util.FileTypeToStr(type);

            // The destination format copies the source only while it has never been chosen.
            if (comboBox_AnnFormat.Text.Length > 0 && comboBox_DstFormat.Text.Length == 0)
            {
                comboBox_DstFormat.Text = comboBox_AnnFormat.Text;
            }

            if (null == _SelDBInst)
            {
                _SelDBInst = new SelectDB_Dlg("", "");
            }
            string tafName = System.IO.Path.GetFileName(fileName);
            string db="", recordName="";
            // On a name match, the database and record labels are set and the source rate is
            // preset. OTHER takes OwnDB's rate, MIT-BIH and NST take 360, and every other matched
            // database takes 250. The destination rate then copies the source rate.
            if (_SelDBInst.TryMatch(tafName, ref db, ref recordName))
            {
                label_Database.Text = db;
                label_Record.Text = recordName;

                if (db == "OTHER")
                {
                    numericUpDown_Freq.Value = OwnDB.Get().GetSampleRate(recordName);
                }
                else if(db == "MIT-BIH" || db == "NST")
                {
                    numericUpDown_Freq.Value = (decimal)360;
                }
                else
                {
                    numericUpDown_Freq.Value = (decimal)250;
                }

                numericUpDown_DstFreq.Value = numericUpDown_Freq.Value;

                // A rate found in the file replaces the preset only if it is positive, a multiple
                // of WAVE_SECONDS, and more than 40 away from it. Example: with a preset of 360, a
                // header rate of 500 is taken (gap 140). A header rate of 365 is ignored because
                // it is not a multiple of 10.
                int headerFreq = rdannFile.TryGetSampleRate(fileName);
                if( 0 < headerFreq && 0 == headerFreq % WAVE_SECONDS)
                {
                    int dbFreq = (int)numericUpDown_Freq.Value;
                    if(Math.Abs(headerFreq - dbFreq) > 40)
                    {
                        numericUpDown_Freq.Value = (decimal)headerFreq;
                    }
                }
            }
            else
            {
                // With no match, the database and record are cleared, which disables Match through
                // label_Record_TextChanged, and both rates drop to the 100 minimum.
                label_Database.Text = "";
                label_Record.Text = "";
                numericUpDown_Freq.Value = numericUpDown_Freq.Minimum;
                numericUpDown_DstFreq.Value = numericUpDown_Freq.Value;
            }
            label_AI.Select();
        }

        private void comboBox_AnnFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The items are BIN-MIT, TXT-AAMI/AHA, TXT-MIT and TXT-TL-AAMI/AHA, so absolute time
            // is offered only for the two rdann text formats. Any other choice forces sample mode.
            if (comboBox_AnnFormat.SelectedIndex == 1 || comboBox_AnnFormat.SelectedIndex == 2)
            {
                radioButton_AbsTime.Enabled = true;
            }
            else
            {
                radioButton_AbsTime.Enabled = false;
                radioButton_Sample.Checked = true;
            }
            CmdCenter.LogCmd(NAME_EVT_comboBox_AnnFormat_SelectedIndexChanged, comboBox_AnnFormat.SelectedIndex);
        }

        private void EVT_comboBox_AnnFormat_SelectedIndexChanged(object[] argus)
        {
            int index = (int)argus[0];
            // Setting SelectedIndex fires comboBox_AnnFormat_SelectedIndexChanged again, which
            // repeats the enabling and logs the index.
            comboBox_AnnFormat.SelectedIndex = index;
        }

        private void comboBox_AnnFormat_TextChanged(object sender, EventArgs e)
        {
            // Match needs both a format and a record; Export needs only a format.
            if(comboBox_AnnFormat.Text.Length == 0)
            {
                label_Match.Enabled = false;
                label_Export.Enabled = false;
            }
            else
            {
                label_Match.Enabled = label_Record.Text != null && label_Record.Text.Length > 0;
                label_Export.Enabled = true;
            }
        }

        private void radioButton_Sample_CheckedChanged(object sender, EventArgs e)
        {
            // In sample mode the rate and both index controls are editable. In absolute mode only
            // the sign and time fields are, and the _sync methods stop rewriting the disabled
            // indexes.
            numericUpDown_Freq.Enabled = radioButton_Sample.Checked;
            numericUpDown_Offset.Enabled = radioButton_Sample.Checked;
            numericUpDown_Delay.Enabled = radioButton_Sample.Checked;
            // Only this radio button's CheckedChanged is handled. It fires on both check and
            // uncheck, so every mode switch drops the cached TAF.
            _TAFDirty();
            CmdCenter.LogCmd(NAME_EVT_radioButton_Sample_CheckedChanged, radioButton_Sample.Checked);
        }

        private void EVT_radioButton_Sample_CheckedChanged(object[] argus)
        {
            if ((bool)argus[0])
            {
                radioButton_Sample.Checked = true;
            }
            else
            {
                radioButton_AbsTime.Checked = true;
            }
        }

        private void numericUpDown_Freq_ValueChanged(object sender, EventArgs e)
        {
            // Recomputes both indexes from the unchanged time fields at the new rate, so the time
            // offset holds and the index rescales. Example: 1 s is 250 at 250 Hz and becomes 360
            // when the rate is set to 360.
            _syncBeginOffsetByTime();
            _syncEndDelayByTime();
            _TAFDirty();
            CmdCenter.LogCmd(NAME_EVT_numericUpDown_Freq_ValueChanged, (double)numericUpDown_Freq.Value);
        }

        private void EVT_numericUpDown_Freq_ValueChanged(object[] argus)
        {
            double value = (double)argus[0];
            numericUpDown_Freq.Value = (decimal)value;
        }

        private void label_DB_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_label_DB_Click);
        }

        /// <summary>
        /// The database dialog runs inside the command. Accepting it updates both labels, and the
        /// record label's TextChanged then gates the buttons and drops the cache.
        /// </summary>
        private void EVT_label_DB_Click(object[] argus)
        {
            string db = label_Database.Text;
            string record = label_Record.Text;
            SelectDB_Dlg dlg = new SelectDB_Dlg(db, record);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                label_Database.Text = dlg.Database;
                label_Record.Text = dlg.RecordID;
            }
        }

        private void label_AnnFile_TextChanged(object sender, EventArgs e)
        {
            // A new TAF path can mean a different record, so every cached reader goes, not just
            // the TAF.
            _RAFDirty();
        }

        private void label_Record_TextChanged(object sender, EventArgs e)
        {
            if (null == label_Record.Text || label_Record.Text.Length == 0)
            {
                label_Match.Enabled = false;
            }
            else
            {
                label_Match.Enabled = comboBox_AnnFormat.Text != null && comboBox_AnnFormat.Text.Length > 0;
            }
            // AI Sync and the Scan group follow the same rule as Match: a record and a format are
            // both set.
            label_AI.Enabled = label_Match.Enabled;
            groupBox_Scan.Enabled = label_Match.Enabled;
            _RAFDirty();
        }

        private void label_Match_Click(object sender, EventArgs e)
        {
            // A real click has a non-null sender and is sent through CmdCenter. Internal calls
            // pass null and run the match directly.
            if (sender != null)
            {
                CmdCenter.RunCmd(NAME_EVT_label_Match_Click);
                return;
            }

            EVT_label_Match_Click(null);
        }

        private void EVT_label_Match_Click(object[] argus)
        {
            // The RAF is prepared before the TAF because _prepareTAF reads _refList to derive
            // changingSecond.
            if (!_prepareRAF())
            {
                return;
            }
            if (!_prepareTAF())
            {
                return;
            }

            // The tolerance is 0.15 s in samples, rounded: 54 at 360 Hz and 38 at 250 Hz. The
            // whole-record rate must exceed 80 to turn Blue and count as a pass for IsPass.
            int turbulence = (int)(0.15 * _freq + 0.5);
            if (_annList.Count > 0)
            {
                float v = fileIF_Util.rrListMatchRate(turbulence, _refList, _annList, 0, 0);
                bool passed = v > 80;
                label_MatchRate.ForeColor = passed ? Color.Blue : Color.Red;
                label_MatchRate.Text = v.ToString("f1") + "%";
                // label_TAF is disabled only in the Shown path for a caller-preset record. Only
                // there is Return offered, and only on a pass.
                if (!label_TAF.Enabled)
                {
                    button_Return.Visible = passed;
                }
            }
            // Loads the signal if possible, draws the first page, then enables paging; _TAFDirty
            // checks pictureBox_Head.Enabled to decide whether to clear the graph.
            _prepareDat();
            showHead();
            pictureBox_Head.Enabled = true;
            pictureBox_Prev.Enabled = true;
            pictureBox_Next.Enabled = true;
            pictureBox_End.Enabled = true;
        }

        private void label_AI_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_label_AI_Click);
        }

        private void EVT_label_AI_Click(object[] argus)
        {
            if (!Program.mainform.CheckoutLicenseBasic(Program.mainform.CanTryLicense(label_Database.Text, label_Record.Text)))
            {
                return;
            }

            // Zeroing both indexes (whose handlers also zero the time fields when the value
            // changes) and then dropping the cache makes _prepareTAF read the TAF with no earlier
            // correction, so the search measures the raw misalignment.
            numericUpDown_Offset.Value = 0;
            numericUpDown_Delay.Value = 0;
            _TAFDirty();
            if (!_prepareRAF() || !_prepareTAF())
            {
                MessageBox.Show("Open RAF or TAF file failed", "AI Synchronize Failed");
                return;
            }
            int beginOffset, endOffset;
            // A non-zero err is a _checkLength code, returned unchanged and mapped to a message
            // below.
            int err = _AItimingSynchronizer(out beginOffset, out endOffset);
            if (0 == err)
            {
                // The offsets come back in record samples. In sample mode they are rescaled to the
                // file rate, rounding half away from zero. Example: with _freq 360 and file rate
                // 250, 720 becomes 500 and -100 becomes (int)(-69.44 - 0.5) = -69.
                if (radioButton_Sample.Checked)
                {
                    if ((decimal)_freq != numericUpDown_Freq.Value)
                    {
                        if(beginOffset > 0)
                        {
                            beginOffset = (int)(((double)numericUpDown_Freq.Value * beginOffset) / _freq + 0.5);
                        }
                        else
                        {
                            beginOffset = (int)(((double)numericUpDown_Freq.Value * beginOffset) / _freq - 0.5);
                        }
                        if (endOffset > 0)
                        {
                            endOffset = (int)(((double)numericUpDown_Freq.Value * endOffset) / _freq + 0.5);
                        }
                        else
                        {
                            endOffset = (int)(((double)numericUpDown_Freq.Value * endOffset) / _freq - 0.5);
                        }
                    }
                    numericUpDown_Offset.Value = beginOffset;
                    numericUpDown_Delay.Value = endOffset;
                }
                else
                {
                    // Absolute mode splits each offset into sign and min/sec/ms through TimeSpan.
                    // Example: -450 at 360 is -1.25 s, so Minus is checked with 0 min 1 s 250 ms.
                    // Whole hours are not kept, since only Minutes, Seconds and Milliseconds are
                    // read.
                    double dd = (double)beginOffset / _freq;
                    checkBox_neg.Checked = dd < 0d;
                    if (checkBox_neg.Checked)
                    {
                        dd = -dd;
                    }
                    TimeSpan span = TimeSpan.FromSeconds(dd);
                    numericUpDown_min.Value = span.Minutes;
                    numericUpDown_sec.Value = span.Seconds;
                    numericUpDown_ms.Value = span.Milliseconds;
                    dd = (double)endOffset / _freq;
                    checkBox_Dneg.Checked = dd < 0d;
                    if (checkBox_Dneg.Checked)
                    {
                        dd = -dd;
                    }
                    span = TimeSpan.FromSeconds(dd);
                    numericUpDown_Dmin.Value = span.Minutes;
                    numericUpDown_Dsec.Value = span.Seconds;
                    numericUpDown_Dms.Value = span.Milliseconds;
                }

                // The writes above already dropped the cache through the handlers. Dropping it
                // again and re-running Match draws the page and rate with the new offsets.
                _TAFDirty();
                label_Match_Click(null, null);
            }
            else
            {
                string errStr = "";
                // Codes 1 and 2 mean a list is missing. Codes 3 and 4 mean the span difference is
                // beyond _checkLength's limit.
                if (err == 1)
                {
                    errStr = "Read RAF annotations failed!";
                }
                else if (err == 2)
                {
                    errStr = "Read TAF annotations failed!";
                }
                else if (err == 3)
                {
                    errStr = "TAF is longer than RAF above 1 minute!";
                }
                else if (err == 4)
                {
                    errStr = "TAF is shorter than RAF!";
                }
                MessageBox.Show(errStr, "AI Synchronize Failed");
            }
        }

        private void label_Scan_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_label_Scan_Click);
        }

        private void EVT_label_Scan_Click(object[] argus)
        {
            // Both sync buttons require a licence checkout for the current database and record
            // before any work is done.
            if (!Program.mainform.CheckoutLicenseBasic(Program.mainform.CanTryLicense(label_Database.Text, label_Record.Text)))
            {
                return;
            }
            _scanSynchronize();
        }

        private void _scanSynchronize()
        {

            // Same reset as the AI path: the TAF is read again with no correction before the
            // length check and scan.
            numericUpDown_Offset.Value = 0;
            numericUpDown_Delay.Value = 0;
            _TAFDirty();
            if (!_prepareRAF() || !_prepareTAF())
            {
                MessageBox.Show("Open RAF or TAF file failed", "Scan Synchronize Failed");
                return;
            }
            int diff;
            int err = _checkLength(out diff);
            if (0 != err)
            {
                string errStr = "";
                if (err == 1)
                {
                    errStr = "Read RAF annotations failed!";
                }
                else if (err == 2)
                {
                    errStr = "Read TAF annotations failed!";
                }
                else if (err == 3)
                {
                    errStr = "TAF is longer than RAF above 1 minute!";
                }
                else if (err == 4)
                {
                    errStr = "TAF is shorter than RAF!";
                }
                // An error code outside 1 to 4 returns without a message.
                if (errStr.Length > 0)
                {
                    MessageBox.Show(errStr, "Scan Timing Parameter Failed");
                }
                return;
            }
            
            // The scan dialog must exist before the worker starts, because the worker calls
            // SetProgress, SetScanningStatus and SetResult on it. ShowDialog blocks this thread
            // until the dialog closes, and the offsets are read from it afterwards.
            _scanDlg = new ScanningDlg(this);
            if(!startScan())
            {
                return;
            }
            _scanDlg.ShowDialog();
            int beginOffset = _scanDlg.BeginOffset, endOffset = _scanDlg.EndOffset;
            
            // Same rescaling and splitting as in EVT_label_AI_Click, applied to the scan result.
            if (radioButton_Sample.Checked)
            {
                if ((decimal)_freq != numericUpDown_Freq.Value)
                {
                    if (beginOffset > 0)
                    {
                        beginOffset = (int)(((double)numericUpDown_Freq.Value * beginOffset) / _freq + 0.5);
                    }
                    else
                    {
                        beginOffset = (int)(((double)numericUpDown_Freq.Value * beginOffset) / _freq - 0.5);
                    }
                    if (endOffset > 0)
                    {
                        endOffset = (int)(((double)numericUpDown_Freq.Value * endOffset) / _freq + 0.5);
                    }
                    else
                    {
                        endOffset = (int)(((double)numericUpDown_Freq.Value * endOffset) / _freq - 0.5);
                    }
                }
                numericUpDown_Offset.Value = beginOffset;
                numericUpDown_Delay.Value = endOffset;
            }
            else
            {
                double dd = (double)beginOffset / _freq;
                checkBox_neg.Checked = dd < 0d;
                if (checkBox_neg.Checked)
                {
                    dd = -dd;
                }
                TimeSpan span = TimeSpan.FromSeconds(dd);
                numericUpDown_min.Value = span.Minutes;
                numericUpDown_sec.Value = span.Seconds;
                numericUpDown_ms.Value = span.Milliseconds;
                dd = (double)endOffset / _freq;
                checkBox_Dneg.Checked = dd < 0d;
                if (checkBox_Dneg.Checked)
                {
                    dd = -dd;
                }
                span = TimeSpan.FromSeconds(dd);
                numericUpDown_Dmin.Value = span.Minutes;
                numericUpDown_Dsec.Value = span.Seconds;
                numericUpDown_Dms.Value = span.Milliseconds;
            }

            _TAFDirty();
            label_Match_Click(null, null);
            // The dialog reference is dropped only after its offsets have been applied and the
            // match redrawn.
            _scanDlg = null;
        }

        private bool startScan()
        {
            try
            {
                // The abort flag is reset before the thread starts, so a stale abort from an
                // earlier scan cannot end the new one at its first pair. If creating or starting
                // the thread throws, the message is shown and false keeps _scanSynchronize from
                // showing the dialog.
                _scanAbort = false;
                _scanThread = new Thread(_ScanTimingSynchronizer);
                _scanThread.Priority = ThreadPriority.Highest;
                _scanThread.Start();
            }
            catch (Exception ex)
            {
                string exStr = "Fork Scanning Thread Failed";
                MessageBox.Show(ex.Message, exStr);
                return false;
            }
            return true;
        }

        public void AbortScanning()
        {
            // The worker sees the flag after its current pair, resolves the best pairs found so
            // far through _solvePricese and reports them with SetResult.
            _scanAbort = true;
        }

        private void numericUpDown_Offset_ValueChanged(object sender, EventArgs e)
        {
            // Skipped while _syncBeginOffsetByTime is writing this control, so the index and time
            // fields do not rewrite each other.
            if (_UpdateInternal)
            {
                return;
            }
            // Converts the index to seconds at numericUpDown_Freq, not _freq. Example: -375 at 250
            // is -1.5 s, so Minus is checked with 0 min 1 s 500 ms. The guard flag is already set
            // when those fields change, so their handlers only log and do not write the index
            // back.
            double dd = (double)numericUpDown_Offset.Value / (double)numericUpDown_Freq.Value;
            _UpdateInternal = true;
            checkBox_neg.Checked = dd < 0d;
            if (checkBox_neg.Checked)
            {
                dd = -dd;
            }
            TimeSpan span = TimeSpan.FromSeconds(dd);
            numericUpDown_min.Value = span.Minutes;
            numericUpDown_sec.Value = span.Seconds;
            numericUpDown_ms.Value = span.Milliseconds;
            _UpdateInternal = false;
            _TAFDirty();
            CmdCenter.LogCmd(NAME_EVT_numericUpDown_Offset_ValueChanged, (int)numericUpDown_Offset.Value);
        }

        private void EVT_numericUpDown_Offset_ValueChanged(object[] argus)
        {
            int ms = (int)argus[0];
            // Setting the value fires numericUpDown_Offset_ValueChanged, which rewrites the time
            // fields and logs again.
            numericUpDown_Offset.Value = ms;
        }

        private void _syncBeginOffsetByTime()
        {
            if (_UpdateInternal)
            {
                return;
            }
            // Only in sample mode, where the index control is enabled, is the index rebuilt from
            // the time fields at numericUpDown_Freq, rounded. Example: 1 min 2 s 40 ms at 250 is
            // 62.04 * 250 = 15510.
            if (numericUpDown_Offset.Enabled)
            {
                int beginOffset = (int)((((double)numericUpDown_min.Value * 60
                    + (double)numericUpDown_sec.Value
                    + (double)numericUpDown_ms.Value / 1000) * (double)numericUpDown_Freq.Value) + 0.5);
                if (checkBox_neg.Checked)
                {
                    beginOffset = -beginOffset;
                }
                _UpdateInternal = true;
                numericUpDown_Offset.Value = beginOffset;
                _UpdateInternal = false;
            }
            // When the guard returns early, the caller that set it (the index handler) drops the
            // cache itself.
            _TAFDirty();
        }

        private void numericUpDown_min_ValueChanged(object sender, EventArgs e)
        {
            // Every sign and time-field handler for the begin offset follows this pattern: resync
            // the index, then log the new value.
            _syncBeginOffsetByTime();
            CmdCenter.LogCmd(NAME_EVT_numericUpDown_min_ValueChanged, (int)numericUpDown_min.Value);
        }

        private void EVT_numericUpDown_min_ValueChanged(object[] argus)
        {
            int m = (int)argus[0];
            // Setting the value fires numericUpDown_min_ValueChanged, so the index is resynced as
            // for a user edit.
            numericUpDown_min.Value = m;
        }

        private void numericUpDown_sec_ValueChanged(object sender, EventArgs e)
        {
            _syncBeginOffsetByTime();
            CmdCenter.LogCmd(NAME_EVT_numericUpDown_sec_ValueChanged, (int)numericUpDown_sec.Value);
        }

        private void EVT_numericUpDown_sec_ValueChanged(object[] argus)
        {
            int s = (int)argus[0];
            // Fires numericUpDown_sec_ValueChanged, which resyncs the index and logs.
            numericUpDown_sec.Value = s;
        }

        private void numericUpDown_ms_ValueChanged(object sender, EventArgs e)
        {
            _syncBeginOffsetByTime();
            CmdCenter.LogCmd(NAME_EVT_numericUpDown_ms_ValueChanged, (int)numericUpDown_ms.Value);
        }

        private void EVT_numericUpDown_ms_ValueChanged(object[] argus)
        {
            int ms = (int)argus[0];
            // Fires numericUpDown_ms_ValueChanged, which resyncs the index and logs.
            numericUpDown_ms.Value = ms;
        }

        private void checkBox_neg_CheckedChanged(object sender, EventArgs e)
        {
            _syncBeginOffsetByTime();
            CmdCenter.LogCmd(NAME_EVT_checkBox_neg_CheckedChanged, checkBox_neg.Checked);
        }

        private void EVT_checkBox_neg_CheckedChanged(object[] argus)
        {
            bool v = (bool)argus[0];
            // Fires checkBox_neg_CheckedChanged, which flips the sign of the index when it is
            // enabled.
            checkBox_neg.Checked = v;
        }

        private void numericUpDown_Delay_ValueChanged(object sender, EventArgs e)
        {
            // End-delta counterpart of numericUpDown_Offset_ValueChanged, with the same guard and
            // the same conversion at numericUpDown_Freq into checkBox_Dneg and the D-prefixed time
            // fields.
            if (_UpdateInternal)
            {
                return;
            }
            double dd = (double)numericUpDown_Delay.Value / (double)numericUpDown_Freq.Value;
            _UpdateInternal = true;
            checkBox_Dneg.Checked = dd < 0d;
            if (checkBox_Dneg.Checked)
            {
                dd = -dd;
            }
            TimeSpan span = TimeSpan.FromSeconds(dd);
            numericUpDown_Dmin.Value = span.Minutes;
            numericUpDown_Dsec.Value = span.Seconds;
            numericUpDown_Dms.Value = span.Milliseconds;
            _UpdateInternal = false;
            _TAFDirty();
            CmdCenter.LogCmd(NAME_EVT_numericUpDown_Delay_ValueChanged, (int)numericUpDown_Delay.Value);
        }

        private void EVT_numericUpDown_Delay_ValueChanged(object[] argus)
        {
            int value = (int)argus[0];
            numericUpDown_Delay.Value = value;
        }

        private void _syncEndDelayByTime()
        {
            if (_UpdateInternal)
            {
                return;
            }
            // End-delta counterpart of _syncBeginOffsetByTime. Example: 0 min 2 s 0 ms at 360 with
            // Minus checked gives -720.
            if (numericUpDown_Delay.Enabled)
            {
                int endDelay = (int)((((double)numericUpDown_Dmin.Value * 60
                    + (double)numericUpDown_Dsec.Value
                    + (double)numericUpDown_Dms.Value / 1000) * (double)numericUpDown_Freq.Value) + 0.5);
                if (checkBox_Dneg.Checked)
                {
                    endDelay = -endDelay;
                }
                _UpdateInternal = true;
                numericUpDown_Delay.Value = endDelay;
                _UpdateInternal = false;
            }
            _TAFDirty();
        }

        private void numericUpDown_Dmin_ValueChanged(object sender, EventArgs e)
        {
            // The end-delta handlers follow the same resync-then-log pattern as the begin ones.
            _syncEndDelayByTime();
            CmdCenter.LogCmd(NAME_EVT_numericUpDown_Dmin_ValueChanged, (int)numericUpDown_Dmin.Value);
        }

        private void EVT_numericUpDown_Dmin_ValueChanged(object[] argus)
        {
            int m = (int)argus[0];
            // Fires numericUpDown_Dmin_ValueChanged, resyncing the end index.
            numericUpDown_Dmin.Value = m;
        }

        private void numericUpDown_Dsec_ValueChanged(object sender, EventArgs e)
        {
            _syncEndDelayByTime();
            CmdCenter.LogCmd(NAME_EVT_numericUpDown_Dsec_ValueChanged, (int)numericUpDown_Dsec.Value);
        }

        private void EVT_numericUpDown_Dsec_ValueChanged(object[] argus)
        {
            int s = (int)argus[0];
            // Fires numericUpDown_Dsec_ValueChanged, resyncing the end index.
            numericUpDown_Dsec.Value = s;
        }

        private void numericUpDown_Dms_ValueChanged(object sender, EventArgs e)
        {
            _syncEndDelayByTime();
            CmdCenter.LogCmd(NAME_EVT_numericUpDown_Dms_ValueChanged, (int)numericUpDown_Dms.Value);
        }

        private void EVT_numericUpDown_Dms_ValueChanged(object[] argus)
        {
            int ms = (int)argus[0];
            // Fires numericUpDown_Dms_ValueChanged, resyncing the end index.
            numericUpDown_Dms.Value = ms;
        }

        private void checkBox_Dneg_CheckedChanged(object sender, EventArgs e)
        {
            _syncEndDelayByTime();
            CmdCenter.LogCmd(NAME_EVT_checkBox_Dneg_CheckedChanged, checkBox_Dneg.Checked);
        }

        private void EVT_checkBox_Dneg_CheckedChanged(object[] argus)
        {
            bool v = (bool)argus[0];
            // Fires checkBox_Dneg_CheckedChanged, flipping the sign of the end index when it is
            // enabled.
            checkBox_Dneg.Checked = v;
        }

        private void pictureBox_Head_Click(object sender, EventArgs e)
        {
            // The four paging clicks go through CmdCenter. Their handlers only move _secondOffset
            // and redraw.
            CmdCenter.RunCmd(NAME_EVT_pictureBox_Head_Click);
        }

        private void EVT_pictureBox_Head_Click(object[] argus)
        {
            showHead();
        }

        private void pictureBox_Prev_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_pictureBox_Prev_Click);
        }

        private void EVT_pictureBox_Prev_Click(object[] argus)
        {
            showPrev();
        }

        private void pictureBox_Next_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_pictureBox_Next_Click);
        }

        private void EVT_pictureBox_Next_Click(object[] argus)
        {
            showNext();
        }

        private void pictureBox_End_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_pictureBox_End_Click);
        }

        private void EVT_pictureBox_End_Click(object[] argus)
        {
            showEnd();
        }

        private int _getHeadSecondOffset()
        {
            // First page start: the first TAF time in seconds, truncated, then rounded down to a
            // multiple of WAVE_SECONDS. Example: 4500 at 360 is 12.5 s, giving 12 and then 10.
            return ((((int)(((double)_annFirstTime / _freq)))) / WAVE_SECONDS) * WAVE_SECONDS;
        }

        private int _getEndSecondOffset()
        {
            // Last page start, found the same way from the last TAF time. Example: 1300000 at 360
            // is 3611 s, giving 3610.
            return ((((int)(((double)_annLastTime / _freq)))) / WAVE_SECONDS) * WAVE_SECONDS;
        }

        private void showHead()
        {
            _secondOffset = _getHeadSecondOffset();
            updateWaveform();
        }

        private void showPrev()
        {
            // Steps back one page but never before the first TAF page.
            int secondOffset = _secondOffset - WAVE_SECONDS;
            if(_getHeadSecondOffset() > secondOffset)
            {
                secondOffset = _getHeadSecondOffset();
            }
            _secondOffset = secondOffset;
            updateWaveform();
        }

        private void showNext()
        {
            // Steps forward one page but never past the page holding the last TAF entry.
            int secondOffset = _secondOffset + WAVE_SECONDS;
            if(_getEndSecondOffset() < secondOffset)
            {
                secondOffset = _getEndSecondOffset();
            }
            _secondOffset = secondOffset;
            updateWaveform();
        }

        private void showEnd()
        {
            _secondOffset = _getEndSecondOffset();
            updateWaveform();
        }

        private void updateWaveform()
        {
            mUpZ.Clear();
            // A start before 0 is clamped to 0 and stored, so later paging continues from the
            // clamped value.
            if(_secondOffset < 0)
            {
                _secondOffset = 0;
            }
            int secondOffset = _secondOffset;
            // The page covers WAVE_SECONDS * _freq samples starting at secondOffset * _freq. The
            // axis is labelled from ts.Seconds, the seconds within the minute. Example: a page at
            // 70 s gets an axis of 10 to 20.
            int beginTime = secondOffset * _freq;
            int length = WAVE_SECONDS * _freq;
            TimeSpan ts = TimeSpan.FromSeconds(secondOffset);
            int elapsedSecond = ts.Seconds;
            mUpZ.UpdateDuration(elapsedSecond, elapsedSecond + WAVE_SECONDS);

            if (null != _dat)
            {
                // The ±1000000 bounds are passed in by reference. If reMin comes back unchanged,
                // no range was read and the scale is left alone. Otherwise the scale is reset when
                // the new range lies entirely outside the current one, or when the ratio test on
                // the next branch passes.
                double reMin = -1000000, reMax = 1000000;
                int localCount = 0;
                double[,] values = _dat.ReadSampleValue(beginTime, length, ref reMin, ref reMax, ref localCount);
                if (reMin != -1000000)
                {
                    double curMin = mUpZ.GetMinY(), curMax = mUpZ.GetMaxY();
                    if (reMin > curMax || reMax < curMin)
                    {
                        mUpZ.UpdateScale(reMax, reMin);
                    }
                    else if ((curMax - curMin) / (reMin - reMax) > 2)
                    {
                        mUpZ.UpdateScale(reMax, reMin);
                    }
                }
                // Samples are plotted from elapsedSecond in steps of 1/_freq seconds.
                mUpZ.UpdateValue(values, 0, localCount, elapsedSecond, 1 / (double)_freq);
            }

            mUpZ.StartAnnotation();

            // Pairs the two annotation sets on this page within 0.15 s, as Match does. The list
            // called refList here is extracted from _annList, and testList from _refList. The walk
            // advances j through testList as i advances through refList.
            int turbulence = (int)(0.15 * _freq + 0.5);
            List<KeyValuePair<int, char>> refList = fileIF_Util.rrListExtract(_annList, beginTime, length);
            List<KeyValuePair<int, char>> testList = fileIF_Util.rrListExtract(_refList, beginTime, length);
            int passCount = 0;
            int j = 0;
            for (int i = 0; i < refList.Count; i++)
            {
                while (j < testList.Count)
                {
                    // testList entries more than the tolerance before the current refList entry
                    // can no longer pair, so they are drawn alone with the false flag.
                    if (refList[i].Key - testList[j].Key <= turbulence)
                    {
                        break;
                    }
                    else
                    {
                        double ii = (double)(testList[j].Key - beginTime) / _freq + elapsedSecond;
                        mUpZ.AddAnnotation(ii, testList[j].Value, false);
                        j++;
                    }
                }
                // Within the tolerance the two are drawn as a pair and counted. Example at 360:
                // times 1000 and 1030 differ by 30, within 54. Otherwise the refList entry is
                // drawn alone with the true flag.
                if (j < testList.Count && Math.Abs(refList[i].Key - testList[j].Key) <= turbulence)
                {
                    double rightValue = (double)(testList[j].Key - beginTime) / _freq + elapsedSecond;
                    double leftValue = (double)(refList[i].Key - beginTime) / _freq + elapsedSecond;
                    mUpZ.AddAnnotation(leftValue, refList[i].Value,
                                        rightValue, testList[j].Value);
                    j++; passCount++;
                }
                else
                {
                    double ii = (double)(refList[i].Key - beginTime) / _freq + elapsedSecond;
                    mUpZ.AddAnnotation(ii, refList[i].Value, true);
                }
            }
            // testList entries left after the last refList entry cannot pair and are drawn alone.
            for(; j < testList.Count; j++)
            {
                double ii = (double)(testList[j].Key - beginTime) / _freq + elapsedSecond;
                mUpZ.AddAnnotation(ii, testList[j].Value, false);
            }

            mUpZ.EndAnnotation();
            // Integer page rate, 0 when the page holds no refList entries. Above 80 the axis title
            // is black, otherwise red. Example: 7 of 8 paired is 87 and black; 6 of 8 is 75 and
            // red.
            int matchRate = (refList.Count == 0 ? 0 : (passCount * 100)/ refList.Count);
            Color rateColor = (matchRate > 80 ? Color.Black : Color.Red);

            ((ZedGraph.Label)mUpZ.GraphPane.XAxis.Title).FontSpec.FontColor = rateColor;
            // The title shows hours only when the page start has an hour part; the end time comes
            // from the same start plus WAVE_SECONDS.
            TimeSpan end = TimeSpan.FromSeconds(secondOffset + WAVE_SECONDS);
            if (ts.Hours > 0)
            {
                ((ZedGraph.Label)mUpZ.GraphPane.XAxis.Title).Text = "Time: " + 
                    string.Format("{0}:{1:D2}:{2:D2} ~ {3}:{4:D2}:{5:D2}", ts.Hours, ts.Minutes, ts.Seconds, end.Hours, end.Minutes, end.Seconds) +
                    string.Format("  Match Rate: {0}%", matchRate);
            }
            else
            {
                ((ZedGraph.Label)mUpZ.GraphPane.XAxis.Title).Text = "Time: " + 
                    string.Format("{0:D2}:{1:D2} ~ {2:D2}:{3:D2}", ts.Minutes, ts.Seconds, end.Minutes, end.Seconds) + 
                    string.Format("  Match Rate: {0}%", matchRate);
            }
            mUpZ.Invalidate();
        }

        private void _cleanWaveform()
        {
            // Returns the match display to its state before any match. IsPass reports false until
            // the next Match, and paging stays off until then.
            label_MatchRate.ForeColor = Color.Black;
            label_MatchRate.Text = "?%";
            button_Return.Visible = false;

            pictureBox_Head.Enabled = false;
            pictureBox_Prev.Enabled = false;
            pictureBox_Next.Enabled = false;
            pictureBox_End.Enabled = false;

            mUpZ.Reset();
        }

        private int _AItimingSynchronizer(out int beginOffset, out int endOffset)
        {
            // Estimates the begin and end offsets, in record samples, from annotation times alone.
            // It returns the _checkLength code on failure and 0 otherwise. Either offset is forced
            // to 0 when its search fails to beat the unshifted baseline or is smaller than 0.075
            // s.
            beginOffset = 0; endOffset = 0;
            int at;
            int err = _checkLength(out at);
            if (0 != err)
            {
                return err;
            }

            List<rr> refList = _refList;
            List<rr> testList = _annList;

            // A window of 5 s of samples, 1800 at 360. The search starts at the first ref entry
            // later than the span difference minus that window, and ends at the first entry past
            // that one's time plus 10 s. Example: a difference of 3600 gives at = 1800.
            int turbulence = 5 * _freq;
            at -= turbulence;
            int i = 0;
            for (; i < refList.Count; i++)
            {
                if (refList[i].time > at)
                {
                    break;
                }
            }
            int ed = refList[i].time + 2 * turbulence;
            int j = i + 1;
            for (; j < refList.Count; j++)
            {
                if (refList[j].time > ed)
                {
                    break;
                }
            }
            // Baseline rate from both list starts with no shift, using the 0.15 s window and 360
            // in the length position.
            float beginMatch = fileIF_Util.rrListMatchRate(
                            (int)(0.15 * _freq + 0.5),
                            refList, 0,
                            testList, 0,
                            360, 0);


            // Each of the first WAVE_SECONDS TAF entries is tried against each ref entry in [i,
            // j), with the shift that lands one on the other. The local rate uses a 0.05 s window
            // (18 at 360). The best shift is kept, and both loops stop at a perfect 100.
            int predictBeginShift = (int)(0.05 * _freq + 0.5);
            float maxRate = -1;
            for (int k = 0; k < WAVE_SECONDS; k++)
            {
                for (int m = i; m < j; m++)
                {
                    int shift = refList[m].time - testList[k].time;
                    float matchRate = fileIF_Util.rrListMatchRate(
                                    predictBeginShift,
                                    refList, m,
                                    testList, k,
                                    LOCAL_MATCH_LEN, shift);
                    if (matchRate > maxRate)
                    {
                        maxRate = matchRate;
                        beginOffset = shift;
                        if (matchRate == 100)
                        {
                            break;
                        }
                    }
                }
                if (maxRate == 100)
                {
                    break;
                }
            }
            // The found shift is dropped if the baseline is at least as good, or if it is under
            // 0.075 s (27 at 360).
            if (beginMatch >= maxRate || Math.Abs(beginOffset) < (int)(0.075 * _freq + 0.5))
            {
                beginOffset = 0;
            }

            // End baseline, compared backwards from both last entries with the chosen begin offset
            // applied.
            float endMatch = fileIF_Util.rrListMatchRateRev((int)(0.15 * _freq + 0.5),
                                                refList, refList.Count - 1,
                                                testList, testList.Count - 1,
                                                360, beginOffset);
            int lastEnd = 0;
            int n = testList.Count - 1;
            // n is the last TAF entry that, once shifted, lies no more than 5 s past the last ref
            // entry; lastEnd is its shifted time.
            for (; n >= 0; n--)
            {
                lastEnd = testList[n].time + beginOffset;
                if (lastEnd - refList.Last().time <= turbulence)
                {
                    break;
                }
            }
            int p = refList.Count - 1;
            // p is the last ref entry that lies less than 5 s past lastEnd.
            for (; p >= 0; p--)
            {
                if (refList[p].time - lastEnd < turbulence)
                {
                    break;
                }
            }
            // q walks down from p until a ref entry lies more than 5 s before the shifted TAF
            // entry WAVE_SECONDS places before n, which bounds the ref range (q, p] tried below.
            int lastBegin = testList[n - WAVE_SECONDS].time + beginOffset;
            int q = p;
            for (; q >= 0; q--)
            {
                if (lastBegin - refList[q].time > turbulence)
                {
                    break;
                }
            }

            maxRate = -1;
            predictBeginShift = (int)(0.05 * _freq + 0.5);
            // Tries the last WAVE_SECONDS TAF entries up to n against each ref entry in (q, p].
            // The shift is measured on top of beginOffset, and the rate call gets the combined
            // shift.
            for (int r = 0; r < WAVE_SECONDS; r++)
            {
                int m = n - r;
                for (int k = p; k > q; k--)
                {
                    int shift = refList[k].time - (testList[m].time + beginOffset);
                    float matchRate = fileIF_Util.rrListMatchRateRev(
                                    predictBeginShift,
                                    refList, k,
                                    testList, m,
                                    LOCAL_MATCH_LEN, shift + beginOffset);

                    // Only positive rates count. On a tie the smaller shift is kept, and a perfect
                    // 100 ends both loops.
                    if (matchRate > 0)
                    {
                        if (matchRate > maxRate)
                        {
                            maxRate = matchRate;
                            endOffset = shift;
                            if (maxRate == 100)
                            {
                                break;
                            }
                        }
                        else if (matchRate == maxRate && shift < endOffset)
                        {
                            maxRate = matchRate;
                            endOffset = shift;
                            if (maxRate == 100)
                            {
                                break;
                            }
                        }
                    }
                }
                if (maxRate == 100)
                {
                    break;
                }
            }
            // Same rejection rule as for the begin offset, against the end baseline.
            if (endMatch >= maxRate || Math.Abs(endOffset) < (int)(0.075 * _freq + 0.5))
            {
                endOffset = 0;
            }
            return 0;
        }

        /// <summary>
        /// Worker-thread search over pairs of begin and end shifts, in record samples. It ends by
        /// calling SetResult on _scanDlg exactly once: on a near-perfect rate, on abort, or after
        /// every pair is tried.
        /// </summary>
        private void _ScanTimingSynchronizer()
        {
            // The ranges come from the Scan group in seconds; the window is 0.15 s less 2 samples
            // when sample mode uses a rate other than _freq. Example: 360 gives 54, or 52.
            int begJump = (int)numericUpDown_ScanBegin.Value;
            int endJump = (int)numericUpDown_ScanEnd.Value;
            List<rr> refList = _refList;
            List<rr> testList = _annList;

            int predictBeginShift = (int)(0.15 * _freq + 0.5);
            if (radioButton_Sample.Checked && (decimal)_freq != numericUpDown_Freq.Value)
            {
                predictBeginShift -= 2;
            }

            // Keeps the best begin shifts in descending order of rate, found by rating list starts
            // only.
            int candidateCount = 0;
            int[] candidateTime = new int[SCAN_BEGIN_CANDIDATE_MAX_NUM];
            float[] matchRate = new float[SCAN_BEGIN_CANDIDATE_MAX_NUM];

            // Example at 360 with a 15 s range: the step is (int)(5.4 + 0.5) = 5 and the range
            // 5400, so 2160 shifts from -5400 to 5395 are rated.
            int beginShiftStep = (int)(SCAN_BEGIN_STEP_MS * _freq / 1000.0f + 0.5f);
            int beginShiftRange = begJump * _freq / beginShiftStep * beginShiftStep;
            for (int beginShift = -beginShiftRange; beginShift < beginShiftRange; beginShift += beginShiftStep)
            {
                float rate = fileIF_Util.rrListMatchRate(
                                predictBeginShift,
                                refList, 0,
                                testList, 0,
                                SCAN_BEGIN_MATCH_LEN, beginShift);
                // Insertion into the sorted candidates. A new rate goes before the first lower
                // one, growing the count while there is room and otherwise dropping the last. On
                // equal rates the earlier shift stays ahead, and a new lowest rate is appended
                // only while there is room.
                int i = 0;
                for (; i < candidateCount; i++)
                {
                    if (matchRate[i] < rate)
                    {
                        if (candidateCount < SCAN_BEGIN_CANDIDATE_MAX_NUM)
                        {
                            candidateCount++;
                        }
                        for (int j = candidateCount - 1; j > i; j--)
                        {
                            candidateTime[j] = candidateTime[j - 1];
                            matchRate[j] = matchRate[j - 1];
                        }
                        candidateTime[i] = beginShift;
                        matchRate[i] = rate;
                        break;
                    }
                }
                if (i == candidateCount && candidateCount < SCAN_BEGIN_CANDIDATE_MAX_NUM)
                {
                    candidateTime[candidateCount] = beginShift;
                    matchRate[candidateCount++] = rate;
                }
            }
            // i1 counts the leading candidates within 10 points of the best. Example: rates 95,
            // 90, 86, 84 give i1 = 3.
            int i1 = 0;
            while (i1 < candidateCount)
            {
                if (matchRate[0] - matchRate[i1] <= 10)
                {
                    i1++;
                }
                else
                {
                    break;
                }
            }


            // maxRange is the progress denominator: the good candidates plus every signed begin
            // step. The end range is rounded with the begin step, and the end step is 100 ms.
            // Example at 360 with End 2: range 720, step 36.
            int maxRange = (beginShiftRange / beginShiftStep + 1) * 2 + i1;
            int endShiftRange = endJump * _freq / beginShiftStep * beginShiftStep;
            int endShiftStep = (int)(SCAN_END_STEP_MS * _freq / 1000.0f + 0.5f);
            float maxRate = -1;
            List<KeyValuePair<int, int>> maxMatchPair = new List<KeyValuePair<int, int>>();
            // First pass: each good candidate's begin shift, held in the variable endShift, is
            // paired with every end shift. The status is reported in ms.
            for (int i = 0; i < i1; i++)
            {
                _scanDlg.SetProgress(i * 100 / maxRange);
                int endShift = candidateTime[i];
                for (int j = -endShiftRange; j < endShiftRange; j += endShiftStep)
                {
                    float rate = fileIF_Util.rrListMatchRate(
                                    predictBeginShift,
                                    refList, testList,
                                    endShift, j);
                    _scanDlg.SetScanningStatus(endShift*1000/_freq, j*1000/_freq, rate);
                    // A rate of 99.99 or more ends the scan at once, after _reduceWindow tries to
                    // refine the begin shift.
                    if (rate >= 99.99f)
                    {
                        endShift = _reduceWindow(predictBeginShift, refList, testList, endShift, j, rate);
                        _scanDlg.SetResult(endShift, j);
                        return;
                    }
                    // All pairs sharing the best rate so far are kept for _solvePricese to choose
                    // among.
                    if(rate > maxRate)
                    {
                        maxRate = rate;
                        maxMatchPair.Clear();
                        maxMatchPair.Add(new KeyValuePair<int, int>(endShift, j));
                    }
                    else if(rate == maxRate)
                    {
                        maxMatchPair.Add(new KeyValuePair<int, int>(endShift, j));
                    }
                    if(_scanAbort)
                    {
                        int bp, ep;
                        _solvePricese(maxMatchPair, out bp, out ep);
                        _scanDlg.SetResult(bp, ep);
                        return;
                    }
                }
            }
            // Second pass: every begin step outward from zero, alternating positive and negative,
            // is tried with the same stop, tie and abort rules. This includes shifts already tried
            // as candidates, and progress keeps counting on from i1.
            for (int i = beginShiftStep; i < beginShiftRange; i += beginShiftStep)
            {
                for(int neg=0; neg<2; neg++)
                {
                    _scanDlg.SetProgress(++i1 * 100 / maxRange);
                    int endShift = neg == 0 ? i : -i ;
                    for (int j = -endShiftRange; j < endShiftRange; j += endShiftStep)
                    {
                        float rate = fileIF_Util.rrListMatchRate(
                                        predictBeginShift,
                                        refList, testList,
                                        endShift, j);
                        _scanDlg.SetScanningStatus(endShift * 1000 / _freq, j * 1000 / _freq, rate);
                        if (rate >= 99.99f)
                        {
                            endShift = _reduceWindow(predictBeginShift, refList, testList, endShift, j, rate);
                            _scanDlg.SetResult(endShift, j);
                            return;
                        }
                        if (rate > maxRate)
                        {
                            maxRate = rate;
                            maxMatchPair.Clear();
                            maxMatchPair.Add(new KeyValuePair<int, int>(endShift, j));
                        }
                        else if (rate == maxRate)
                        {
                            maxMatchPair.Add(new KeyValuePair<int, int>(endShift, j));
                        }
                        if (_scanAbort)
                        {
                            int bp, ep;
                            _solvePricese(maxMatchPair, out bp, out ep);
                            _scanDlg.SetResult(bp, ep);
                            return;
                        }
                    }
                }
            }
            // Reached only when no pair hit 99.99 and no abort occurred; the tied best pairs are
            // resolved and reported.
            int resultBegin, resultEnd;
            _solvePricese(maxMatchPair, out resultBegin, out resultEnd);
            _scanDlg.SetResult(resultBegin, resultEnd);
        }

        /// <summary>
        /// Picks one pair from the tied best by rating each again with the narrower 0.030 s window
        /// (11 samples at 360). With &gt;= the last of the highest rates wins, and an empty list
        /// gives 0 and 0.
        /// </summary>
        private void _solvePricese(List<KeyValuePair<int, int>> maxMatchPair, out int beginOffset, out int endOffset)
        {
            beginOffset = 0;
            endOffset = 0;
            List<rr> refList = _refList;
            List<rr> testList = _annList;
            int predictBeginShift = (int)(SCAN_PRECISE_WINDOW_SECOND * _freq + 0.5);
            float maxRate = -1;
            foreach (KeyValuePair<int, int> shift in maxMatchPair)
            {
                float matchRate = fileIF_Util.rrListMatchRate(
                                    predictBeginShift,
                                    refList, testList,
                                    shift.Key, shift.Value);
                if (matchRate >= maxRate)
                {
                    maxRate = matchRate;
                    beginOffset = shift.Key;
                    endOffset = shift.Value;
                }
            }
        }

        private int _reduceWindow(int windowTime,
                                 List<rr> rrRefList, List<rr> rrTestList,
                                 int timeOffset, int endTimeOffset,
                                 float matchRate)
        {
            // Nudges the begin shift by the average that rrListAvgDivice gives for this pair,
            // keeping it only if the rate does not drop. Example: 100 with an average of 3 tries
            // 103.
            int avgDice = fileIF_Util.rrListAvgDivice(
                windowTime,
                rrRefList, rrTestList,
                timeOffset, endTimeOffset);
            int shift = timeOffset + avgDice;
            float shiftRate = fileIF_Util.rrListMatchRate(
                        windowTime,
                        rrRefList, rrTestList,
                        shift, endTimeOffset);
            if (shiftRate >= matchRate)
            {
                return shift;
            }
            else
            {
                return timeOffset;
            }
        }

        /// <summary>
        /// Compares the spans (last time minus first time) of both lists in record samples. It
        /// returns 1 or 2 when a list is missing and 3 or 4 when the difference is beyond 300 s of
        /// samples, 108000 at 360. nLenDiff is the RAF span minus the TAF span, filled even for
        /// codes 3 and 4.
        /// </summary>
        private int _checkLength(out int nLenDiff)
        {
            nLenDiff = 0;
            if (null == _refList)
            {
                return 1;
            }
            if (null == _annList)
            {
                return 2;
            }

            int refLen = _refList.Last().time - _refList.First().time;
            int testLen = _annList.Last().time - _annList.First().time;
            nLenDiff = refLen - testLen;
            if (nLenDiff < -300 * _freq)
            {
                return 3;
            }
            if (nLenDiff > 300 * _freq)
            {
                return 4;
            }
            return 0;
        }

        private void label_Export_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_label_Export_Click);
        }

        private void EVT_label_Export_Click(object[] argus)
        {
            // Export checks out a licence with false rather than the per-record CanTryLicense used
            // by the sync buttons.
            if (!Program.mainform.CheckoutLicenseBasic(false))
            {
                return;
            }
            _exportTAF();
        }

        private void _exportTAF()
        {

            // Uses its own readers, separate from the cached _ann, so exporting leaves the match
            // state alone. Both are closed on every path after the source opens.
            fileIF[] ann = new fileIF[2];
            double freq;
            // The destination rate is what the source reader gets as its database rate and the
            // writer gets as its file rate.
            if (0 >= (freq = (double)numericUpDown_DstFreq.Value))
            {
                MessageBox.Show("Destination Sample Rate not set!", "Error");
                return;
            }
            FileType dstFormat = fileIF_Util.StrToFileType(comboBox_DstFormat.Text);
            string dstName, dstFullName;
            try
            {
                // The name is the TAF name without its extension, plus the postfix, plus .atr for
                // BIN-MIT and .txt otherwise. Example: 100.atr with _cvt and a text format gives
                // 100_cvt.txt. Path methods can throw on a bad name, hence the catch.
                string ext = (dstFormat == FileType.FILE_BIN_MIT ? ".atr" : ".txt");
                dstName = Path.GetFileNameWithoutExtension(label_AnnFile.Text) + textBox_Postfix.Text + ext;
                dstFullName = Path.Combine(textBox_Folder.Text, dstName);
            }
            catch
            {
                MessageBox.Show("Form Destination Path failed!", "Error");
                return;
            }
            if(File.Exists(dstFullName))
            {
                // An existing file is overwritten only after OK.
                if(DialogResult.OK != MessageBox.Show(dstFullName + " exists!\nOverwrite it?", "Destination File Exists", MessageBoxButtons.OKCancel))
                {
                    return;
                }
            }

            FileType srcFormat = fileIF_Util.StrToFileType(comboBox_AnnFormat.Text);
            switch (srcFormat)
            {
                case FileType.FILE_BIN_MIT:
                    ann[0] = new anaFile(FileType.FILE_BIN_MIT);
                    break;
                case FileType.FILE_TXT_AAMI:
                case FileType.FILE_TXT_MIT:
                    ann[0] = new rdannFile(srcFormat);
                    break;
                case FileType.FILE_TXT_TL_AAMI:
                    ann[0] = new timeLabelFile(srcFormat);
                    break;
                default:
                    MessageBox.Show("Source Format not set!", "Error");
                    return;
            }
            if (!ann[0].OpenFile(label_AnnFile.Text))
            {
                MessageBox.Show("Open Source TAF failed!", "Error");
                return;
            }

            // The offsets are set as in _prepareTAF, including 360 per second in absolute mode,
            // but the database rate is the destination rate rather than _freq.
            ann[0].SetDBSampleRate(freq);
            if (radioButton_Sample.Checked)
            {
                ann[0].SetFileSampleRate((double)numericUpDown_Freq.Value);
                ann[0].SetOffset((int)numericUpDown_Offset.Value);
            }
            else
            {
                ann[0].SetFileSampleRate(-1);
                int offsetLength = (int)((((double)numericUpDown_min.Value * 60 + (double)numericUpDown_sec.Value + (double)numericUpDown_ms.Value / 1000) * 360) + 0.5);
                ann[0].SetOffset(checkBox_neg.Checked ? -offsetLength : offsetLength);
            }

            double d = (double)numericUpDown_Dmin.Value * 60 + (double)numericUpDown_Dsec.Value + (double)numericUpDown_Dms.Value / 1000;
            if (0 != d)
            {
                ann[0].SetEndDelay(checkBox_Dneg.Checked ? -d : d);
            }

            // A destination text that maps to none of the four types closes the open source and
            // stops.
            switch (dstFormat)
            {
                case FileType.FILE_BIN_MIT:
                    ann[1] = new anaFile(dstFormat);
                    break;
                case FileType.FILE_TXT_AAMI:
                case FileType.FILE_TXT_MIT:
                    ann[1] = new rdannFile(dstFormat);
                    break;
                case FileType.FILE_TXT_TL_AAMI:
                    ann[1] = new timeLabelFile(dstFormat);
                    break;
                default:
                    MessageBox.Show("Destination Format not set!", "Error");
                    ann[0].CloseFile();
                    return;
            }

            ann[1].SetFileSampleRate(freq);
            if (!ann[1].CreateFile(dstFullName))
            {
                MessageBox.Show("Create Destination File failed!", "Error");
                ann[0].CloseFile();
                return;
            }
            WFDB_ann annotation = new WFDB_ann();
            // Every annotation is copied until getann returns non-zero, then both files are closed
            // before the success message.
            ann[0].iannsettime(0);
            while(0 == ann[0].getann(ref annotation))
            {
                ann[1].putann(annotation);
            }
            ann[0].CloseFile();
            ann[1].CloseFile();
            MessageBox.Show("Write " + dstFullName + " completed!", "Export Succeed");
        }

        private void label_Folder_Click(object sender, EventArgs e)
        {
            // The folder dialog starts at the process's current directory, and only the chosen
            // path passes through CmdCenter.
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.SelectedPath = Directory.GetCurrentDirectory();
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            CmdCenter.RunCmd(NAME_CMD_setFolder, dlg.SelectedPath);
        }

        private void CMD_setFolder(object[] argus)
        {
            string dir = (string)argus[0];
            textBox_Folder.Text = dir;
        }

        #region Commands Trigger
        //DEFINE COMMANDS
        private const string NAME_CMD_loadTAFFile = "UtilResample_Dlg_loadTAFFile";
        /// <summary>
        /// Command names passed to RunCmd and LogCmd. Each is registered in _registerCommands and
        /// removed in _unregisterCommands.
        /// </summary>
        private const string NAME_EVT_comboBox_AnnFormat_SelectedIndexChanged = "UtilResample_Dlg_comboBox_AnnFormat_SelectedIndexChanged";
        private const string NAME_EVT_radioButton_Sample_CheckedChanged = "UtilResample_Dlg_radioButton_Sample_CheckedChanged";
        private const string NAME_EVT_numericUpDown_Freq_ValueChanged = "UtilResample_Dlg_numericUpDown_Freq_ValueChanged";
        private const string NAME_EVT_label_DB_Click = "UtilResample_Dlg_label_DB_Click";
        private const string NAME_EVT_label_Match_Click = "UtilResample_Dlg_label_Match_Click";
        private const string NAME_EVT_label_AI_Click = "UtilResample_Dlg_label_AI_Click";
        private const string NAME_EVT_label_Scan_Click = "UtilResample_Dlg_label_Scan_Click";
        private const string NAME_EVT_numericUpDown_Offset_ValueChanged = "UtilResample_Dlg_numericUpDown_Offset_ValueChanged";
        private const string NAME_EVT_numericUpDown_min_ValueChanged = "UtilResample_Dlg_numericUpDown_min_ValueChanged";
        private const string NAME_EVT_numericUpDown_sec_ValueChanged = "UtilResample_Dlg_numericUpDown_sec_ValueChanged";
        private const string NAME_EVT_numericUpDown_ms_ValueChanged = "UtilResample_Dlg_numericUpDown_ms_ValueChanged";
        private const string NAME_EVT_checkBox_neg_CheckedChanged = "UtilResample_Dlg_checkBox_neg_CheckedChanged";
        private const string NAME_EVT_numericUpDown_Delay_ValueChanged = "UtilResample_Dlg_numericUpDown_Delay_ValueChanged";
        private const string NAME_EVT_numericUpDown_Dmin_ValueChanged = "UtilResample_Dlg_numericUpDown_Dmin_ValueChanged";
        private const string NAME_EVT_numericUpDown_Dsec_ValueChanged = "UtilResample_Dlg_numericUpDown_Dsec_ValueChanged";
        private const string NAME_EVT_numericUpDown_Dms_ValueChanged = "UtilResample_Dlg_numericUpDown_Dms_ValueChanged";
        private const string NAME_EVT_checkBox_Dneg_CheckedChanged = "UtilResample_Dlg_checkBox_Dneg_CheckedChanged";
        private const string NAME_EVT_numericUpDown_ScanBegin_ValueChanged = "UtilResample_Dlg_numericUpDown_ScanBegin_ValueChanged";
        private const string NAME_EVT_numericUpDown_ScanEnd_ValueChanged = "UtilResample_Dlg_numericUpDown_ScanEnd_ValueChanged";
        private const string NAME_EVT_pictureBox_Head_Click = "UtilResample_Dlg_pictureBox_Head_Click";
        private const string NAME_EVT_pictureBox_Prev_Click = "UtilResample_Dlg_pictureBox_Prev_Click";
        private const string NAME_EVT_pictureBox_Next_Click = "UtilResample_Dlg_pictureBox_Next_Click";
        private const string NAME_EVT_pictureBox_End_Click = "UtilResample_Dlg_pictureBox_End_Click";
        private const string NAME_EVT_label_Export_Click = "UtilResample_Dlg_Export_Click";
        private const string NAME_EVT_textBox_Postfix_TextChanged = "UtilResample_Dlg_textBox_Postfix_TextChanged";
        private const string NAME_CMD_setFolder = "UtilResample_Dlg_setFolder";
        private const string NAME_EVT_DstFormat_SelectedIndexChanged = "UtilResample_Dlg_DstFormat_SelectedIndexChanged";
        private const string NAME_EVT_numericUpDown_DstFreq_ValueChanged = "UtilResample_Dlg_numericUpDown_DstFreq_ValueChanged";
        private const string NAME_EVT_UtilResample_Dlg_FormClosed = "UtilResample_Dlg_FormClosed";
        //REGIST COMMAND
        private void _registerCommands()
        {
            // Each parameter type must match what its handler casts argus[0] to: INT to int, BOOL
            // to bool, DOUBLE to double, STRING to string, DIALOG_RESULT to DialogResult. The same
            // 30 names are removed in _unregisterCommands.
            CmdCenter.RegCmd(NAME_CMD_loadTAFFile, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_STRING }, CMD_loadTAFFile);
            CmdCenter.RegCmd(NAME_EVT_comboBox_AnnFormat_SelectedIndexChanged, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_INT }, EVT_comboBox_AnnFormat_SelectedIndexChanged);
            CmdCenter.RegCmd(NAME_EVT_radioButton_Sample_CheckedChanged, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_BOOL }, EVT_radioButton_Sample_CheckedChanged);
            CmdCenter.RegCmd(NAME_EVT_numericUpDown_Freq_ValueChanged, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_DOUBLE }, EVT_numericUpDown_Freq_ValueChanged);
            CmdCenter.RegCmd(NAME_EVT_label_DB_Click, new CmdCenter.PARAM_TYPE[] { }, EVT_label_DB_Click);
            CmdCenter.RegCmd(NAME_EVT_label_Match_Click, new CmdCenter.PARAM_TYPE[] { }, EVT_label_Match_Click);
            CmdCenter.RegCmd(NAME_EVT_label_AI_Click, new CmdCenter.PARAM_TYPE[] { }, EVT_label_AI_Click);
            CmdCenter.RegCmd(NAME_EVT_label_Scan_Click, new CmdCenter.PARAM_TYPE[] { }, EVT_label_Scan_Click);
            CmdCenter.RegCmd(NAME_EVT_numericUpDown_Offset_ValueChanged, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_INT }, EVT_numericUpDown_Offset_ValueChanged);
            CmdCenter.RegCmd(NAME_EVT_numericUpDown_min_ValueChanged, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_INT }, EVT_numericUpDown_min_ValueChanged);
            CmdCenter.RegCmd(NAME_EVT_numericUpDown_sec_ValueChanged, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_INT }, EVT_numericUpDown_sec_ValueChanged);
            CmdCenter.RegCmd(NAME_EVT_numericUpDown_ms_ValueChanged, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_INT }, EVT_numericUpDown_ms_ValueChanged);
            CmdCenter.RegCmd(NAME_EVT_checkBox_neg_CheckedChanged, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_BOOL }, EVT_checkBox_neg_CheckedChanged);
            CmdCenter.RegCmd(NAME_EVT_numericUpDown_Delay_ValueChanged, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_INT }, EVT_numericUpDown_Delay_ValueChanged);
            CmdCenter.RegCmd(NAME_EVT_numericUpDown_Dmin_ValueChanged, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_INT }, EVT_numericUpDown_Dmin_ValueChanged);
            CmdCenter.RegCmd(NAME_EVT_numericUpDown_Dsec_ValueChanged, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_INT }, EVT_numericUpDown_Dsec_ValueChanged);
            CmdCenter.RegCmd(NAME_EVT_numericUpDown_Dms_ValueChanged, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_INT }, EVT_numericUpDown_Dms_ValueChanged);
            CmdCenter.RegCmd(NAME_EVT_checkBox_Dneg_CheckedChanged, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_BOOL }, EVT_checkBox_Dneg_CheckedChanged);
            CmdCenter.RegCmd(NAME_EVT_numericUpDown_ScanBegin_ValueChanged, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_INT }, EVT_numericUpDown_ScanBegin_ValueChanged);
            CmdCenter.RegCmd(NAME_EVT_numericUpDown_ScanEnd_ValueChanged, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_INT }, EVT_numericUpDown_ScanEnd_ValueChanged);
            CmdCenter.RegCmd(NAME_EVT_pictureBox_Head_Click, new CmdCenter.PARAM_TYPE[] { }, EVT_pictureBox_Head_Click);
            CmdCenter.RegCmd(NAME_EVT_pictureBox_Prev_Click, new CmdCenter.PARAM_TYPE[] { }, EVT_pictureBox_Prev_Click);
            CmdCenter.RegCmd(NAME_EVT_pictureBox_Next_Click, new CmdCenter.PARAM_TYPE[] { }, EVT_pictureBox_Next_Click);
            CmdCenter.RegCmd(NAME_EVT_pictureBox_End_Click, new CmdCenter.PARAM_TYPE[] { }, EVT_pictureBox_End_Click);
            CmdCenter.RegCmd(NAME_EVT_label_Export_Click, new CmdCenter.PARAM_TYPE[] { }, EVT_label_Export_Click);
            CmdCenter.RegCmd(NAME_EVT_textBox_Postfix_TextChanged, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_STRING }, EVT_textBox_Postfix_TextChanged);
            CmdCenter.RegCmd(NAME_CMD_setFolder, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_STRING }, CMD_setFolder);
            CmdCenter.RegCmd(NAME_EVT_DstFormat_SelectedIndexChanged, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_INT }, EVT_DstFormat_SelectedIndexChanged);
            CmdCenter.RegCmd(NAME_EVT_numericUpDown_DstFreq_ValueChanged, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_DOUBLE }, EVT_numericUpDown_DstFreq_ValueChanged);
            CmdCenter.RegCmd(NAME_EVT_UtilResample_Dlg_FormClosed, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_DIALOG_RESULT }, EVT_UtilResample_Dlg_FormClosed);
        }
        //UNREGIST COMMAND
        private void _unregisterCommands()
        {
            // Called from FormClosed after the close is logged; it removes the same 30 names in
            // the same order as registration.
            CmdCenter.UnregCmd(NAME_CMD_loadTAFFile);
            CmdCenter.UnregCmd(NAME_EVT_comboBox_AnnFormat_SelectedIndexChanged);
            CmdCenter.UnregCmd(NAME_EVT_radioButton_Sample_CheckedChanged);
            CmdCenter.UnregCmd(NAME_EVT_numericUpDown_Freq_ValueChanged);
            CmdCenter.UnregCmd(NAME_EVT_label_DB_Click);
            CmdCenter.UnregCmd(NAME_EVT_label_Match_Click);
            CmdCenter.UnregCmd(NAME_EVT_label_AI_Click);
            CmdCenter.UnregCmd(NAME_EVT_label_Scan_Click);
            CmdCenter.UnregCmd(NAME_EVT_numericUpDown_Offset_ValueChanged);
            CmdCenter.UnregCmd(NAME_EVT_numericUpDown_min_ValueChanged);
            CmdCenter.UnregCmd(NAME_EVT_numericUpDown_sec_ValueChanged);
            CmdCenter.UnregCmd(NAME_EVT_numericUpDown_ms_ValueChanged);
            CmdCenter.UnregCmd(NAME_EVT_checkBox_neg_CheckedChanged);
            CmdCenter.UnregCmd(NAME_EVT_numericUpDown_Delay_ValueChanged);
            CmdCenter.UnregCmd(NAME_EVT_numericUpDown_Dmin_ValueChanged);
            CmdCenter.UnregCmd(NAME_EVT_numericUpDown_Dsec_ValueChanged);
            CmdCenter.UnregCmd(NAME_EVT_numericUpDown_Dms_ValueChanged);
            CmdCenter.UnregCmd(NAME_EVT_checkBox_Dneg_CheckedChanged);
            CmdCenter.UnregCmd(NAME_EVT_numericUpDown_ScanBegin_ValueChanged);
            CmdCenter.UnregCmd(NAME_EVT_numericUpDown_ScanEnd_ValueChanged);
            CmdCenter.UnregCmd(NAME_EVT_pictureBox_Head_Click);
            CmdCenter.UnregCmd(NAME_EVT_pictureBox_Prev_Click);
            CmdCenter.UnregCmd(NAME_EVT_pictureBox_Next_Click);
            CmdCenter.UnregCmd(NAME_EVT_pictureBox_End_Click);
            CmdCenter.UnregCmd(NAME_EVT_label_Export_Click);
            CmdCenter.UnregCmd(NAME_EVT_textBox_Postfix_TextChanged);
            CmdCenter.UnregCmd(NAME_CMD_setFolder);
            CmdCenter.UnregCmd(NAME_EVT_DstFormat_SelectedIndexChanged);
            CmdCenter.UnregCmd(NAME_EVT_numericUpDown_DstFreq_ValueChanged);
            CmdCenter.UnregCmd(NAME_EVT_UtilResample_Dlg_FormClosed);
        }
        #endregion

      
        #region Control Events
        //EVT_numericUpDown_ScanBegin_ValueChanged
        private void numericUpDown_ScanBegin_ValueChanged(object sender, EventArgs e)
        {
            // The scan range is only logged here; _ScanTimingSynchronizer reads both values when
            // it starts.
            CmdCenter.LogCmd(NAME_EVT_numericUpDown_ScanBegin_ValueChanged, (int)numericUpDown_ScanBegin.Value);
        }
        //EVT_numericUpDown_ScanBegin_ValueChanged
        private void EVT_numericUpDown_ScanBegin_ValueChanged(object[] argus)
        {
            int v = (int)argus[0];
            // Setting the value fires the ValueChanged handler, which logs it again.
            numericUpDown_ScanBegin.Value = v;
        }

        //EVT_numericUpDown_ScanEnd_ValueChanged
        private void numericUpDown_ScanEnd_ValueChanged(object sender, EventArgs e)
        {
            // Only logged; the worker reads the end range when the scan starts.
            CmdCenter.LogCmd(NAME_EVT_numericUpDown_ScanEnd_ValueChanged, (int)numericUpDown_ScanEnd.Value);
        }
        //EVT_numericUpDown_ScanEnd_ValueChanged
        private void EVT_numericUpDown_ScanEnd_ValueChanged(object[] argus)
        {
            int v = (int)argus[0];
            numericUpDown_ScanEnd.Value = v;
        }

        //EVT_textBox_Postfix_TextChanged
        private void textBox_Postfix_TextChanged(object sender, EventArgs e)
        {
            // Only logged; _exportTAF reads the postfix when it builds the destination name.
            CmdCenter.LogCmd(NAME_EVT_textBox_Postfix_TextChanged, textBox_Postfix.Text);
        }

        //EVT_textBox_Postfix_TextChanged
        private void EVT_textBox_Postfix_TextChanged(object[] argus)
        {
            string v = (string)argus[0];
            textBox_Postfix.Text = v;
        }

        //EVT_DstFormat_SelectedIndexChanged
        private void comboBox_DstFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only logged; _exportTAF parses the destination format from the combo text.
            CmdCenter.LogCmd(NAME_EVT_DstFormat_SelectedIndexChanged, comboBox_DstFormat.SelectedIndex);
        }

        //EVT_DstFormat_SelectedIndexChanged
        private void EVT_DstFormat_SelectedIndexChanged(object[] argus)
        {
            int v = (int)argus[0];
            comboBox_DstFormat.SelectedIndex = v;
        }

        //EVT_numericUpDown_DstFreq_ValueChanged
        private void numericUpDown_DstFreq_ValueChanged(object sender, EventArgs e)
        {
            // Only logged; _exportTAF reads the destination rate when it runs.
            CmdCenter.LogCmd(NAME_EVT_numericUpDown_DstFreq_ValueChanged, (double)numericUpDown_DstFreq.Value);
        }

        //EVT_numericUpDown_DstFreq_ValueChanged
        private void EVT_numericUpDown_DstFreq_ValueChanged(object[] argus)
        {
            double v = (double)argus[0];
            numericUpDown_DstFreq.Value = (decimal)v;
        }

        #endregion
    }
}
