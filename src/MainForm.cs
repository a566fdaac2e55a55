/*
 * Loads a folder of annotation files into a grid, matches each file to a database record with a
 * sample rate, offset and delay, runs the chosen comparisons on a worker thread, and opens
 * reports, browsers and per-record dialogs on the results. Each user action is split in two: a UI
 * handler collects the input, and a named handler, registered with CmdCenter in _registerCommands,
 * is reached through CmdCenter.RunCmd with only string, int and bool arguments, so a replayed
 * command file can drive it without the dialogs that collected them. Analyze sizes four result
 * arrays to the grid's row count, and the worker fills them by grid row index. The Results menu,
 * the reports, the export and the record dialogs all read those arrays afterwards. Results
 * therefore line up with the grid only while its rows stay as they were when Analyze ran.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LiveUpdate;
using MivoZa;

namespace LanviRio
{
    /// <summary>
    /// The hub of the program: the TAF list and its analysis, the results, and every tool. Its
    /// actions go through CmdCenter so that a replay can drive them.
    /// </summary>
    public partial class MainForm : Form
    {
        // Grid columns
        const int COL_CHECK = 0, COL_FILE = 1, COL_FORMAT = 2, COL_DB = 3, COL_RECORD = 4, COL_RATE = 5, COL_OFFSET = 6, COL_DELAY = 7, COL_RESULT = 8;
        /// <summary>
        /// Text put in the rate column in place of a number when a row uses absolute time; _rowRate
        /// turns it into -1, and a sync that returns a negative rate writes it back.
        /// </summary>
        const string RATE_ABSOLUTE = "ABS";

        /// <summary>
        /// Created by _matchRow on first use and reused for every later row; this form only calls
        /// its TryMatch and never displays it.
        /// </summary>
        SelectDB_Dlg _matcher;
        /// <summary>
        /// Version the user chose to ignore at the update prompt; null until then, and handed to
        /// the next CheckLatestVersionThread call.
        /// </summary>
        string _ignoreVersion = null;

        // Analysis state, shared with the worker thread.
        public volatile int analyzeProgress;
        /// <summary>
        /// Public and volatile so another thread or form can read the latest value without locking;
        /// the worker sets it to the file, database and record being run.
        /// </summary>
        public volatile string analyzeMsg = "";
        /// <summary>
        /// True from just before the worker starts until its finally block runs, whether the jobs
        /// finish, are aborted or throw; IsAnalyzing reports it.
        /// </summary>
        volatile bool _analyzing;
        /// <summary>
        /// Set by AbortAnalyzing and reset at the start of each Analyze. The worker checks it
        /// before each job and before each engine, so an engine already running is not interrupted;
        /// only the next step is skipped. After the run it also decides whether a row without
        /// results shows Failed or stays blank.
        /// </summary>
        volatile bool _abort;

        // Results of the last analysis: a slot per grid row, null where the row failed or was not
        // run.
        internal bxb[] _bxbs = new bxb[0];
        internal rxr[] _rxrs = new rxr[0];
        internal epic[] _epics = new epic[0];
        internal mxm[] _mxms = new mxm[0];
        /// <summary>
        /// Report windows now open; each one removes itself through its OnFormClosedTrigger.
        /// </summary>
        List<Form> _reports = new List<Form>();

        public MainForm()
        {
            InitializeComponent();
            // Commands are registered before anything else, since every UI action reaches its
            // handler by name through CmdCenter.RunCmd.
            _registerCommands();
            // Sets the status line at once, so it matches whatever account ServerLoginForm already
            // holds.
            UpdateLogin();
        }

        /// <summary>
        /// Shows the logged-in account in the status line.
        /// </summary>
        public void UpdateLogin()
        {
            string account = ServerLoginForm.Account;
            // A null or empty account reads as not logged in.
            this.toolStripStatusLabel_Account.Text = string.IsNullOrEmpty(account) ? "Not logged in" : "Account: " + account;
        }

        #region licence

        /// <summary>
        /// A trial asks the server for nothing; everything else needs the basic licence.
        /// </summary>
        public bool CheckoutLicenseBasic(bool tryLicense)
        {
            // The flag only picks which feature is checked out; the caller continues only when
            // Checkout returns true.
            return ServerLoginForm.Checkout(tryLicense ? license.features.LICENSE_TRY : license.features.LICENSE_BASIC);
        }

        /// <summary>
        /// Nothing names the records a trial may use, so none is let through.
        /// </summary>
        public bool CanTryLicense(string db, string record)
        {
            return false;
        }

        #endregion

        #region TAF list

        private void button_Folder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            // Starts from the folder in the text box, or from the working directory when the box
            // is empty.
            dlg.SelectedPath = textBox_Folder.Text.Length > 0 ? textBox_Folder.Text : Directory.GetCurrentDirectory();
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Only the chosen path goes to the command, so a replay sets the folder without
            // showing the browser dialog.
            CmdCenter.RunCmd(NAME_CMD_setFolder, dlg.SelectedPath);
        }

        const string NAME_CMD_setFolder = "MainForm_setFolder";
        /// <summary>
        /// One row per annotation file (.atr, .txt) of the folder, with its format, database,
        /// record and rate found as the TAF Factory finds them.
        /// </summary>
        private void CMD_setFolder(object[] argus)
        {
            string dir = (string)argus[0];
            textBox_Folder.Text = dir;
            // Rows are cleared before the folder is read, so a folder that cannot be read leaves
            // an empty grid.
            dataGridView_TAF.Rows.Clear();
            string[] files;
            try
            {
                // Keeps only .atr and .txt names, in any letter case, sorted by full path;
                // replayed commands refer to rows by index, so the same folder has to give the
                // same row order.
                files = Directory.GetFiles(dir).Where(f => f.EndsWith(".atr", StringComparison.OrdinalIgnoreCase)
                    || f.EndsWith(".txt", StringComparison.OrdinalIgnoreCase)).OrderBy(f => f).ToArray();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Open TAF Folder Failed");
                return;
            }
            foreach (string file in files)
            {
                // FILE_BIN_MIT is the starting value. rdannFile.TryMatch may change it through
                // ref. When that match fails, a file that timeLabelFile accepts becomes
                // FILE_TXT_TL_AAMI; otherwise the row keeps whatever value type then holds.
                FileType type = FileType.FILE_BIN_MIT;
                if (!rdannFile.TryMatch(file, ref type))
                {
                    if (timeLabelFile.TryMatch(file))
                    {
                        type = FileType.FILE_TXT_TL_AAMI;
                    }
                }
                // Cell values follow the column constants: check, file name, format text, then
                // database, record and rate left empty, offset 0 and delay 0.0. The offset cell
                // holds an int and the delay cell a double, and later code casts them back to
                // exactly those types.
                int row = dataGridView_TAF.Rows.Add(false, Path.GetFileName(file), fileIF_Util.FileTypeToStr(type), "", "", "", 0, 0.0, "");
                // The Tag holds the full path, while the file column shows only the name.
                dataGridView_TAF.Rows[row].Tag = file;
                _matchRow(row);
            }
        }

        /// <summary>
        /// Database, record and rate of a row from its file name; a matched row is checked.
        /// </summary>
        void _matchRow(int row)
        {
            if (_matcher == null)
            {
                _matcher = new SelectDB_Dlg("", "");
            }
            string db = "", record = "";
            // Matches on the bare file name. When the match fails, db and record keep whatever
            // TryMatch leaves in them.
            bool matched = _matcher.TryMatch(Path.GetFileName((string)dataGridView_TAF.Rows[row].Tag), ref db, ref record);
            _setRecord(row, db, record);
            // The check box follows the match, so a row that did not match stays out of the next
            // analysis unless the user checks it.
            dataGridView_TAF.Rows[row].Cells[COL_CHECK].Value = matched;
        }

        void _setRecord(int row, string db, string record)
        {
            DataGridViewCellCollection cells = dataGridView_TAF.Rows[row].Cells;
            cells[COL_DB].Value = db;
            cells[COL_RECORD].Value = record;
            // OTHER records take their rate from OwnDB, and a public database gives one rate for
            // all its records. A row without a database gets no rate, which _rowRate reads as 0
            // and which keeps the row out of the analysis.
            if (db == SelectDB_Dlg.DB_OTHER)
                cells[COL_RATE].Value = OwnDB.Get().GetSampleRate(record).ToString();
            else if (db.Length > 0)
                cells[COL_RATE].Value = PhysionetAlgorithm.GetDBFreq(db).ToString();
            else
                cells[COL_RATE].Value = "";
        }

        /// <summary>
        /// The OTHER records changed: rows of OTHER and unmatched rows are matched again.
        /// </summary>
        public void OwnDBChanged()
        {
            for (int row = 0; row < dataGridView_TAF.Rows.Count; row++)
            {
                string db = (string)dataGridView_TAF.Rows[row].Cells[COL_DB].Value;
                // Rows set to a public database are left alone. Rows that are matched again also
                // get their check box reset to the new match result.
                if (db == SelectDB_Dlg.DB_OTHER || db.Length == 0)
                    _matchRow(row);
            }
        }

        int _selectedRow()
        {
            // Returns -1 when the grid has no current row; every caller tests for this before it
            // runs a command.
            return dataGridView_TAF.CurrentRow == null ? -1 : dataGridView_TAF.CurrentRow.Index;
        }

        private void dataGridView_TAF_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the header (row -1) and on other columns are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != COL_CHECK)
                return;
            // The new state is worked out before the command runs, so the command carries the
            // final value and a replay sets the box instead of toggling it.
            bool check = !(bool)dataGridView_TAF.Rows[e.RowIndex].Cells[COL_CHECK].Value;
            CmdCenter.RunCmd(NAME_EVT_checkRow, e.RowIndex, check);
        }

        const string NAME_EVT_checkRow = "MainForm_checkRow";
        private void EVT_checkRow(object[] argus)
        {
            dataGridView_TAF.Rows[(int)argus[0]].Cells[COL_CHECK].Value = (bool)argus[1];
            // RefreshEdit redisplays the cell from its value, so a check box that is in edit shows
            // the state just written.
            dataGridView_TAF.RefreshEdit();
        }

        private void button_DB_Click(object sender, EventArgs e)
        {
            if (_selectedRow() >= 0)
                CmdCenter.RunCmd(NAME_EVT_button_DB_Click, _selectedRow());
        }

        const string NAME_EVT_button_DB_Click = "MainForm_DB";
        private void EVT_button_DB_Click(object[] argus)
        {
            int row = (int)argus[0];
            DataGridViewCellCollection cells = dataGridView_TAF.Rows[row].Cells;
            // The dialog opens on the row's current database and record.
            SelectDB_Dlg dlg = new SelectDB_Dlg((string)cells[COL_DB].Value, (string)cells[COL_RECORD].Value);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _setRecord(row, dlg.Database, dlg.RecordID);
                // A row set by hand is checked even when its file name did not match.
                cells[COL_CHECK].Value = true;
            }
        }

        private void button_Sync_Click(object sender, EventArgs e)
        {
            if (_selectedRow() >= 0)
                CmdCenter.RunCmd(NAME_EVT_button_Sync_Click, _selectedRow());
        }

        const string NAME_EVT_button_Sync_Click = "MainForm_Sync";
        /// <summary>
        /// The TAF Factory in its pre-analysis mode for the row; a passed match brings its rate,
        /// offset and delay back into the row.
        /// </summary>
        private void EVT_button_Sync_Click(object[] argus)
        {
            int row = (int)argus[0];
            DataGridViewCellCollection cells = dataGridView_TAF.Rows[row].Cells;
            // The rate sets the time base: a positive value is samples per second, -1 means
            // absolute time, and 0 means unknown.
            double rate = _rowRate(row);
            if (rate == 0)
            {
                MessageBox.Show("Pick the database and record first.", "Sync");
                return;
            }
            // The offset is stored in samples and the delay in seconds, and both may be negative;
            // the dialog receives the magnitude and the sign separately.
            int offset = (int)cells[COL_OFFSET].Value;
            double delay = (double)cells[COL_DELAY].Value;
            // Absolute time counts the offset in samples at 360 Hz, as the readers do.
            TimeSpan offsetTime = TimeSpan.FromSeconds(Math.Abs(offset) / (rate < 0 ? 360 : rate));
            TimeSpan delayTime = TimeSpan.FromSeconds(Math.Abs(delay));

            UtilResample_Dlg dlg = new UtilResample_Dlg();
            dlg.SetTAF((string)dataGridView_TAF.Rows[row].Tag);
            dlg.SetFormat((string)cells[COL_FORMAT].Value);
            dlg.SetSampleRate(rate);
            dlg.SetDB((string)cells[COL_DB].Value);
            dlg.SetRecord((string)cells[COL_RECORD].Value);
            dlg.SetAbsolute(rate < 0);
            // In absolute mode the sample count passed is 0 and only the time is given. For
            // example, an offset of -720 at 360 Hz becomes sign true, 0 min, 2 s, 0 ms.
            dlg.SetBeginOffset(rate < 0 ? 0 : offset, offset < 0, offsetTime.Minutes, offsetTime.Seconds, offsetTime.Milliseconds);
            // The end delay becomes samples as delay × rate, rounded; for example, 0.5 s at 250 Hz
            // gives 125. Absolute mode passes 0.
            dlg.SetEndDelay((int)Math.Round(delay * (rate < 0 ? 0 : rate)), delay < 0, delayTime.Minutes, delayTime.Seconds, delayTime.Milliseconds);
            // A cancelled dialog, or a match that did not pass, leaves the row unchanged.
            if (dlg.ShowDialog() != DialogResult.OK || !dlg.IsPass())
            {
                return;
            }
            rate = dlg.GetSampleRate();
            bool neg = false;
            int min = 0, sec = 0, ms = 0;
            dlg.GetBeginOffset(ref neg, ref min, ref sec, ref ms);
            // Turns the offset back into signed seconds; for example, negative with 1 min, 2 s and
            // 500 ms gives -62.5.
            double seconds = (neg ? -1 : 1) * (min * 60 + sec + ms / 1000.0);
            // A negative rate is stored as the absolute marker, so _rowRate reads -1 again.
            cells[COL_RATE].Value = rate < 0 ? RATE_ABSOLUTE : rate.ToString();
            // The seconds are stored as samples at the row's rate, or at 360 for absolute time:
            // -62.5 s at 360 gives -22500.
            cells[COL_OFFSET].Value = (int)Math.Round(seconds * (rate < 0 ? 360 : rate));
            dlg.GetEndDelay(ref neg, ref min, ref sec, ref ms);
            // The delay stays in seconds, with the same sign rule as the offset.
            cells[COL_DELAY].Value = (neg ? -1 : 1) * (min * 60 + sec + ms / 1000.0);
        }

        /// <summary>
        /// The TAF's rate: negative for absolute time, 0 when unknown.
        /// </summary>
        double _rowRate(int row)
        {
            string rate = (string)dataGridView_TAF.Rows[row].Cells[COL_RATE].Value;
            double value;
            if (rate == RATE_ABSOLUTE)
                return -1;
            // Any rate text that does not parse counts as unknown.
            return double.TryParse(rate, out value) ? value : 0;
        }

        #endregion

        #region analysis

        /// <summary>
        /// One checked row as the worker needs it.
        /// </summary>
        internal class AnalyzeJob
        {
            /// <summary>
            /// The grid row index, which is also the slot the worker fills in each result array.
            /// </summary>
            public int row;
            public string taf;
            public FileType type;
            public string db;
            public string record;
            /// <summary>
            /// The rate as _rowRate returns it, so -1 stands for absolute time.
            /// </summary>
            public double rate;
            /// <summary>
            /// Offset in samples and delay in seconds, copied unchanged from the grid cells.
            /// </summary>
            public int offset;
            public double delay;
        }

        private void button_Analyze_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_button_Analyze_Click);
        }

        const string NAME_EVT_button_Analyze_Click = "MainForm_Analyze";
        private void EVT_button_Analyze_Click(object[] argus)
        {
            List<AnalyzeJob> jobs = _checkedJobs();
            // Needs at least one usable row and at least one analysis check box.
            if (jobs.Count == 0 || !(checkBox_Beat.Checked || checkBox_Run.Checked || checkBox_Episode.Checked || checkBox_HR.Checked))
            {
                MessageBox.Show("Check the TAFs with a database and record, and the analyses to run.", "Analyze");
                return;
            }
            // jobs is not empty here and CanTryLicense returns false, so All gives false and the
            // basic licence is requested.
            if (!CheckoutLicenseBasic(jobs.All(j => CanTryLicense(j.db, j.record))))
            {
                return;
            }
            // Downloads need consent, asked once per public database whose files are missing.
            foreach (string db in jobs.Where(j => j.db != SelectDB_Dlg.DB_OTHER && !_hasReference(j.db, j.record)).Select(j => j.db).Distinct())
            {
                // If the user declines any one database, the whole analysis stops before anything
                // runs.
                if (!DBFileBase.ConfirmDownload(db))
                {
                    return;
                }
            }
            // The check boxes are read here on the UI thread and passed as values, so the worker
            // never reads controls.
            Analyze(jobs, checkBox_Beat.Checked, checkBox_Run.Checked, checkBox_Episode.Checked, checkBox_HR.Checked);
        }

        /// <summary>
        /// The checked rows that have a database and record.
        /// </summary>
        List<AnalyzeJob> _checkedJobs()
        {
            List<AnalyzeJob> jobs = new List<AnalyzeJob>();
            for (int row = 0; row < dataGridView_TAF.Rows.Count; row++)
            {
                DataGridViewCellCollection cells = dataGridView_TAF.Rows[row].Cells;
                // Unchecked rows and rows of unknown rate are skipped. Each job keeps its grid
                // index, even when earlier rows were skipped.
                if (!(bool)cells[COL_CHECK].Value || _rowRate(row) == 0)
                    continue;
                jobs.Add(new AnalyzeJob
                {
                    row = row,
                    taf = (string)dataGridView_TAF.Rows[row].Tag,
                    type = fileIF_Util.StrToFileType((string)cells[COL_FORMAT].Value),
                    db = (string)cells[COL_DB].Value,
                    record = (string)cells[COL_RECORD].Value,
                    rate = _rowRate(row),
                    offset = (int)cells[COL_OFFSET].Value,
                    delay = (double)cells[COL_DELAY].Value,
                });
            }
            return jobs;
        }

        static bool _hasReference(string db, string record)
        {
            // All three reference files must exist; if any one is missing, the record counts as
            // absent and the user is asked to consent to the download.
            return File.Exists(DBFileBase.GetAnnFile(db, record)) && File.Exists(DBFileBase.GetHeaFile(db, record)) && File.Exists(DBFileBase.GetDatFile(db, record));
        }

        /// <summary>
        /// Runs the chosen engines for each job on a worker thread while AnalyzeDlg shows the
        /// progress, then keeps their results.
        /// </summary>
        internal void Analyze(List<AnalyzeJob> jobs, bool beat, bool run, bool episode, bool heartRate)
        {
            // Fresh arrays replace the previous results, so a new run discards all earlier ones,
            // including those of rows not run this time.
            int rows = dataGridView_TAF.Rows.Count;
            _bxbs = new bxb[rows];
            _rxrs = new rxr[rows];
            _epics = new epic[rows];
            _mxms = new mxm[rows];
            analyzeProgress = 0;
            analyzeMsg = "";
            // The flags are reset before the thread starts, so the worker does not inherit the
            // previous run's abort and the progress starts at 0.
            _abort = false;
            _analyzing = true;
            Thread worker = new Thread(() => _analyzeThread(jobs, beat, run, episode, heartRate));
            // A background thread does not keep the process alive when the program exits.
            worker.IsBackground = true;
            worker.Start();
            // ShowDialog returns only when AnalyzeDlg closes. Join then waits for the worker,
            // which may still be inside an engine if the dialog closed first.
            new AnalyzeDlg(this).ShowDialog();
            worker.Join();
            foreach (AnalyzeJob job in jobs)
            {
                // A row counts as done when any engine returned a result. A row with none shows
                // Failed, or stays blank when the run was aborted.
                bool done = _bxbs[job.row] != null || _rxrs[job.row] != null || _epics[job.row] != null || _mxms[job.row] != null;
                dataGridView_TAF.Rows[job.row].Cells[COL_RESULT].Value = done ? "Done" : _abort ? "" : "Failed";
            }
            // The Results menu is enabled even when nothing succeeded; DropDownOpening then
            // disables each report that has no result.
            toolStripMenuItem_Results.Enabled = true;
        }

        void _analyzeThread(List<AnalyzeJob> jobs, bool beat, bool run, bool episode, bool heartRate)
        {
            try
            {
                for (int i = 0; i < jobs.Count && !_abort; i++)
                {
                    AnalyzeJob job = jobs[i];
                    analyzeMsg = string.Format("{0} ({1} {2})", Path.GetFileName(job.taf), job.db, job.record);
                    // Progress counts the jobs already finished as a percentage; for example, job
                    // 3 of 4 (i = 2) shows 50 while it runs.
                    analyzeProgress = i * 100 / jobs.Count;
                    // The comparisons need the annotations; the header and signal are for the waveform
                    // windows, and an OTHER record may have none.
                    if (!DBFileBase.MakeAnnFileExist(job.db, job.record))
                    {
                        // A record without annotations is skipped. Its slots stay null, so it
                        // shows Failed unless the run was aborted.
                        continue;
                    }
                    // Their return values are ignored, so a missing header or signal does not stop
                    // the comparisons.
                    DBFileBase.MakeHeaFileExist(job.db, job.record);
                    DBFileBase.MakeDatFileExist(job.db, job.record);
                    // Each engine gets a new instance, and _abort is checked again before each
                    // engine.
                    if (beat && !_abort)
                        _bxbs[job.row] = _runEngine(new bxb(), job, b => b.Run());
                    if (run && !_abort)
                        _rxrs[job.row] = _runEngine(new rxr(), job, r => r.Run());
                    if (episode && !_abort)
                        _epics[job.row] = _runEngine(new epic(), job, ep => ep.Run());
                    if (heartRate && !_abort)
                        _mxms[job.row] = _runEngine(new mxm(), job, m => m.Run());
                }
                // Reached when the loop ends without an exception, including the case where an
                // abort ended it early.
                analyzeProgress = 100;
            }
            finally
            {
                // The finally block clears the flag even when an engine throws, so IsAnalyzing
                // turns false; the exception itself is not caught here.
                _analyzing = false;
            }
        }

        /// <summary>
        /// The engine with the job's members set, or null when its comparison failed.
        /// </summary>
        static T _runEngine<T>(T engine, AnalyzeJob job, Func<T, int> run) where T : PhysionetAlgorithm
        {
            // The job's values are set before run is called; the type, rate, offset and delay are
            // written straight into the engine's fields.
            engine.SetDatabase(job.db);
            engine.SetRecord(job.record);
            engine.SetTAF(job.taf);
            engine._testType = job.type;
            engine._testFreq = job.rate;
            engine._testOffset = job.offset;
            engine._testDelay = job.delay;
            // A return value of 0 from Run means success; any other code gives null, which the
            // grid shows as Failed.
            return run(engine) == 0 ? engine : null;
        }

        public bool IsAnalyzing()
        {
            return _analyzing;
        }

        /// <summary>
        /// Stops the worker between records, and a download it is waiting for.
        /// </summary>
        public void AbortAnalyzing()
        {
            // The worker reads the flag at its next check, so the engine already running finishes
            // first.
            _abort = true;
            DBFileBase.AbortDownload();
        }

        #endregion

        #region Results

        /// <summary>
        /// Report windows: the engine whose results a report shows, and how to open it.
        /// </summary>
        enum REPORT_E { QRS_VEB = 0, QRS_SVEB, MATRIX7X7, SHUTDOWN, VEB_RUN, SVEB_RUN, AF_EPISODE, VF_EPISODE, AF_ALARM, VF_ALARM, AF_FALSE, VF_FALSE, RMS_RR }

        /// <summary>
        /// Maps a report to the result array it reads: the four beat reports to _bxbs, the two run
        /// reports to _rxrs, RMS_RR to _mxms, and every other value (the episode, alarm and
        /// false-alarm reports) to _epics.
        /// </summary>
        PhysionetAlgorithm[] _reportResults(REPORT_E report)
        {
            switch (report)
            {
                case REPORT_E.QRS_VEB: case REPORT_E.QRS_SVEB: case REPORT_E.MATRIX7X7: case REPORT_E.SHUTDOWN:
                    return _bxbs;
                case REPORT_E.VEB_RUN: case REPORT_E.SVEB_RUN:
                    return _rxrs;
                case REPORT_E.RMS_RR:
                    return _mxms;
            }
            return _epics;
        }

        /// <summary>
        /// A report is offered only when its engine has a result: the reports index their first
        /// entry.
        /// </summary>
        private void toolStripMenuItem_Results_DropDownOpening(object sender, EventArgs e)
        {
            foreach (ToolStripItem item in toolStripMenuItem_Results.DropDownItems)
            {
                // Items whose Tag is not a REPORT_E are left as they are.
                if (item.Tag is REPORT_E)
                    item.Enabled = _reportResults((REPORT_E)item.Tag).Any(r => r != null);
            }
        }

        private void toolStripMenuItem_Report_Click(object sender, EventArgs e)
        {
            // The Tag is sent as an int, to match the PARAM_INT this command is registered with.
            CmdCenter.RunCmd(NAME_EVT_Report_Click, (int)(REPORT_E)((ToolStripItem)sender).Tag);
        }

        const string NAME_EVT_Report_Click = "MainForm_Report";
        /// <summary>
        /// Opens a report window on the results of the last analysis. The reports raise
        /// OnFormClosedTrigger without a null check, so it is subscribed before the window shows.
        /// </summary>
        private void EVT_Report_Click(object[] argus)
        {
            Form report = null;
            switch ((REPORT_E)(int)argus[0])
            {
                case REPORT_E.QRS_VEB: case REPORT_E.QRS_SVEB:
                    // The second argument selects the SVEB variant of the report.
                    rfQRS_VEB qrs = new rfQRS_VEB(_bxbs, (REPORT_E)(int)argus[0] == REPORT_E.QRS_SVEB);
                    qrs.OnFormClosedTrigger += inst => _reports.Remove(inst);
                    report = qrs;
                    break;
                case REPORT_E.MATRIX7X7:
                    rfMatrix7x7 matrix = new rfMatrix7x7(_bxbs);
                    matrix.OnFormClosedTrigger += inst => _reports.Remove(inst);
                    report = matrix;
                    break;
                case REPORT_E.SHUTDOWN:
                    rfShutdown shutdown = new rfShutdown(_bxbs);
                    shutdown.OnFormClosedTrigger += inst => _reports.Remove(inst);
                    report = shutdown;
                    break;
                case REPORT_E.VEB_RUN: case REPORT_E.SVEB_RUN:
                    rfCouplet_Run runs = new rfCouplet_Run(_rxrs, (REPORT_E)(int)argus[0] == REPORT_E.SVEB_RUN);
                    runs.OnFormClosedTrigger += inst => _reports.Remove(inst);
                    report = runs;
                    break;
                case REPORT_E.AF_EPISODE: case REPORT_E.VF_EPISODE:
                    // AF_EPISODE selects the AF episode type, and VF_EPISODE selects the VF type.
                    rfEpic_Dura episodes = new rfEpic_Dura(_epics, (REPORT_E)(int)argus[0] == REPORT_E.AF_EPISODE ? EPIC_TYPE_E.EPIC_TYPE_AF : EPIC_TYPE_E.EPIC_TYPE_VF);
                    episodes.OnFormClosedTrigger += inst => _reports.Remove(inst);
                    report = episodes;
                    break;
                case REPORT_E.AF_ALARM: case REPORT_E.VF_ALARM:
                    rfVF_Alarm alarms = new rfVF_Alarm(_epics, (REPORT_E)(int)argus[0] == REPORT_E.AF_ALARM);
                    alarms.OnFormClosedTrigger += inst => _reports.Remove(inst);
                    report = alarms;
                    break;
                case REPORT_E.AF_FALSE: case REPORT_E.VF_FALSE:
                    rfVF_False falses = new rfVF_False(_epics, (REPORT_E)(int)argus[0] == REPORT_E.AF_FALSE);
                    falses.OnFormClosedTrigger += inst => _reports.Remove(inst);
                    report = falses;
                    break;
                case REPORT_E.RMS_RR:
                    rfRMS_RR rms = new rfRMS_RR(_mxms);
                    rms.OnFormClosedTrigger += inst => _reports.Remove(inst);
                    report = rms;
                    break;
            }
            // Stays in _reports until its closed event removes it.
            _reports.Add(report);
            // Shown modeless with this form as owner, so several reports can stay open side by
            // side.
            report.Show(this);
        }

        private void toolStripMenuItem_Browser_Click(object sender, EventArgs e)
        {
            // false opens the browser on the last analysis; the Browse menu item sends the same
            // command with true.
            CmdCenter.RunCmd(NAME_EVT_Browser_Click, (int)((ToolStripItem)sender).Tag, false);
        }

        const string NAME_EVT_Browser_Click = "MainForm_Browser";
        /// <summary>
        /// An error browser (0 beat, 1 run, 2 episode, 3 shutdown) on the last analysis, or empty
        /// in its Load mode.
        /// </summary>
        private void EVT_Browser_Click(object[] argus)
        {
            bool load = (bool)argus[1];
            _newBrowser((int)argus[0], load).ShowDialog();
        }

        Form _newBrowser(int kind, bool load)
        {
            switch (kind)
            {
                case 0:
                    // With load set, each browser receives null instead of results.
                    return new bxbErrorBrowser(load ? null : _bxbs);
                case 1:
                    return new rxrErrorBrowser(load ? null : _rxrs);
                case 2:
                    return new epicErrorBrowser(load ? null : _epics);
            }
            // Any kind other than 0 to 2 opens the shutdown browser on the beat results.
            return new shutdownBrowser(load ? null : _bxbs);
        }

        private void toolStripMenuItem_ExportErrors_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.SelectedPath = textBox_Folder.Text;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            CmdCenter.RunCmd(NAME_CMD_ExportErrors, dlg.SelectedPath);
        }

        const string NAME_CMD_ExportErrors = "MainForm_ExportErrors";
        /// <summary>
        /// Each browser with results saves its errors into the folder.
        /// </summary>
        private void CMD_ExportErrors(object[] argus)
        {
            string dir = (string)argus[0];
            // The beat results feed two exports, errors and shutdown; the heart-rate results have
            // no export.
            if (_bxbs.Any(b => b != null))
            {
                new bxbErrorBrowser(_bxbs).ExportToDir(dir);
                new shutdownBrowser(_bxbs).ExportToDir(dir);
            }
            if (_rxrs.Any(r => r != null))
                new rxrErrorBrowser(_rxrs).ExportToDir(dir);
            if (_epics.Any(r => r != null))
                new epicErrorBrowser(_epics).ExportToDir(dir);
        }

        private void toolStripMenuItem_RecordDialog_Click(object sender, EventArgs e)
        {
            if (_selectedRow() >= 0)
                CmdCenter.RunCmd(NAME_EVT_RecordDialog_Click, (int)((ToolStripItem)sender).Tag, _selectedRow());
        }

        const string NAME_EVT_RecordDialog_Click = "MainForm_RecordDialog";
        /// <summary>
        /// A dialog on one row's results: 0 N missed in shutdown, 1 VEB and 2 SVEB run matrix, 3 AF
        /// and 4 VF time to detection.
        /// </summary>
        private void EVT_RecordDialog_Click(object[] argus)
        {
            int kind = (int)argus[0];
            int row = (int)argus[1];
            // Kind 0 reads beat results, 1 and 2 read run results, and 3 or higher reads episode
            // results.
            PhysionetAlgorithm[] results = kind == 0 ? (PhysionetAlgorithm[])_bxbs : kind < 3 ? (PhysionetAlgorithm[])_rxrs : _epics;
            // The row may lie past the end when the grid gained rows after the last analysis, or
            // hold null when it was not run or failed.
            if (row >= results.Length || results[row] == null)
            {
                MessageBox.Show("The selected TAF has no result of this analysis.", "Results");
                return;
            }
            Form dlg;
            if (kind == 0)
                dlg = new Nmiss_Dlg(_bxbs[row]);
            else if (kind < 3)
                dlg = new rxrMatrix_Dlg(_rxrs[row], kind == 2);
            else
                dlg = new alarm_Dlg(_epics[row], kind == 3 ? EPIC_TYPE_E.EPIC_TYPE_AF : EPIC_TYPE_E.EPIC_TYPE_VF);
            dlg.ShowDialog();
        }

        #endregion

        #region Utility

        private void toolStripMenuItem_TAFFactory_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_TAFFactory_Click);
        }

        const string NAME_EVT_TAFFactory_Click = "MainForm_TAFFactory";
        private void EVT_TAFFactory_Click(object[] argus)
        {
            // Opens a blank TAF Factory that is not tied to any row, so nothing it does comes back
            // into the grid.
            new UtilResample_Dlg().ShowDialog();
        }

        private void toolStripMenuItem_OtherDB_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_OtherDB_Click);
        }

        const string NAME_EVT_OtherDB_Click = "MainForm_OtherDB";
        private void EVT_OtherDB_Click(object[] argus)
        {
            new OwnDB_Panel(this).ShowDialog();
        }

        private void toolStripMenuItem_Automation_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_Automation_Click);
        }

        const string NAME_EVT_Automation_Click = "MainForm_Automation";
        private void EVT_Automation_Click(object[] argus)
        {
            new MECG_Panel().ShowDialog();
        }

        private void toolStripMenuItem_RAFwithHR_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_RAFwithHR_Click);
        }

        const string NAME_EVT_RAFwithHR_Click = "MainForm_RAFwithHR";
        private void EVT_RAFwithHR_Click(object[] argus)
        {
            new RAFwithHR_Dlg().ShowDialog();
        }

        private void toolStripMenuItem_Browse_Click(object sender, EventArgs e)
        {
            // Same command as the results browsers, but with load true, so the browser opens
            // without results.
            CmdCenter.RunCmd(NAME_EVT_Browser_Click, (int)((ToolStripItem)sender).Tag, true);
        }

        /// <summary>
        /// Replay is not a command itself, so a replayed log does not start another replay.
        /// </summary>
        private void toolStripMenuItem_Replay_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Command File (*.txt)|*.txt|All Files (*.*)|*.*";
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            CmdCenter.Replay(dlg.FileName);
        }

        #endregion

        #region Help

        private void toolStripMenuItem_Login_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_Login_Click);
        }

        const string NAME_EVT_Login_Click = "MainForm_Login";
        private void EVT_Login_Click(object[] argus)
        {
            new ServerLoginForm().ShowDialog();
        }

        private void toolStripMenuItem_Logout_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_Logout_Click);
        }

        const string NAME_EVT_Logout_Click = "MainForm_Logout";
        private void EVT_Logout_Click(object[] argus)
        {
            ServerLoginForm.Logout();
            ServerLoginForm.ResetAccount();
            // The label is refreshed after both calls, so it shows the account as it stands
            // afterwards.
            UpdateLogin();
        }

        private void toolStripMenuItem_Update_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_Update_Click);
        }

        const string NAME_EVT_Update_Click = "MainForm_Update";
        /// <summary>
        /// The check runs on a background thread; its prompt is shown on the UI thread. What the
        /// check throws is caught here, so the program stays up.
        /// </summary>
        private void EVT_Update_Click(object[] argus)
        {
            ToolLiveUpdate update = new ToolLiveUpdate();
            // The prompt callback is a method of this form, which moves the dialog onto the UI
            // thread.
            update.PromptUpdate = _promptUpdate;
            // The ignored version is copied before the thread starts, so the check uses the value
            // as it stands at this moment.
            string ignore = _ignoreVersion;
            Thread check = new Thread(() =>
            {
                try
                {
                    update.CheckLatestVersionThread(ignore);
                }
                catch (Exception ex)
                {
                    // BeginInvoke posts the message to the UI thread without waiting, so the check
                    // thread can end right away.
                    BeginInvoke(new Action(() => MessageBox.Show(this, ex.Message, "Check for Update Failed")));
                }
            });
            check.IsBackground = true;
            check.Start();
        }

        DialogResult _promptUpdate(string version, string downloadFile, string releaseNoteFile, bool isInstallVer)
        {
            // Invoke blocks the check thread until the user answers, and the answer comes back as
            // its result.
            return (DialogResult)Invoke(new Func<DialogResult>(() =>
            {
                LiveUpdateConfirmForm dlg = new LiveUpdateConfirmForm("Version " + version + " is available.\nUpdate now?",
                    "Check for Update", releaseNoteFile, MessageBoxIcon.Question);
                DialogResult result = dlg.ShowDialog(this);
                // Sets the ignored version on the UI thread; it takes effect from the next check.
                if (dlg.IgnoreUpdate)
                    _ignoreVersion = version;
                return result;
            }));
        }

        private void toolStripMenuItem_About_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_About_Click);
        }

        const string NAME_EVT_About_Click = "MainForm_About";
        private void EVT_About_Click(object[] argus)
        {
            string feature = "";
            int days = 0;
            // GetInfo fills in feature and days through ref when it finds a licence.
            string info = ServerLoginForm.GetInfo(ref feature, ref days)
                ? string.Format("License: {0}\nDays left: {1}", feature, days)
                : "No license was found.";
            MessageBox.Show(this, Application.ProductName + " " + Application.ProductVersion + "\n\n" + info, "About");
        }

        #endregion

        void _registerCommands()
        {
            // Binds each name to its handler, with the argument types in the same order the RunCmd
            // calls pass them.
            CmdCenter.RegCmd(NAME_CMD_setFolder, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_STRING }, CMD_setFolder);
            CmdCenter.RegCmd(NAME_EVT_checkRow, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_INT, CmdCenter.PARAM_TYPE.PARAM_BOOL }, EVT_checkRow);
            CmdCenter.RegCmd(NAME_EVT_button_DB_Click, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_INT }, EVT_button_DB_Click);
            CmdCenter.RegCmd(NAME_EVT_button_Sync_Click, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_INT }, EVT_button_Sync_Click);
            // An empty type array is used for commands that take no arguments.
            CmdCenter.RegCmd(NAME_EVT_button_Analyze_Click, new CmdCenter.PARAM_TYPE[0], EVT_button_Analyze_Click);
            CmdCenter.RegCmd(NAME_EVT_Report_Click, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_INT }, EVT_Report_Click);
            // The Browse menu reuses this command with its bool set to true, so one registration
            // covers both menus.
            CmdCenter.RegCmd(NAME_EVT_Browser_Click, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_INT, CmdCenter.PARAM_TYPE.PARAM_BOOL }, EVT_Browser_Click);
            CmdCenter.RegCmd(NAME_CMD_ExportErrors, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_STRING }, CMD_ExportErrors);
            CmdCenter.RegCmd(NAME_EVT_RecordDialog_Click, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_INT, CmdCenter.PARAM_TYPE.PARAM_INT }, EVT_RecordDialog_Click);
            CmdCenter.RegCmd(NAME_EVT_TAFFactory_Click, new CmdCenter.PARAM_TYPE[0], EVT_TAFFactory_Click);
            CmdCenter.RegCmd(NAME_EVT_OtherDB_Click, new CmdCenter.PARAM_TYPE[0], EVT_OtherDB_Click);
            CmdCenter.RegCmd(NAME_EVT_Automation_Click, new CmdCenter.PARAM_TYPE[0], EVT_Automation_Click);
            CmdCenter.RegCmd(NAME_EVT_RAFwithHR_Click, new CmdCenter.PARAM_TYPE[0], EVT_RAFwithHR_Click);
            CmdCenter.RegCmd(NAME_EVT_Login_Click, new CmdCenter.PARAM_TYPE[0], EVT_Login_Click);
            CmdCenter.RegCmd(NAME_EVT_Logout_Click, new CmdCenter.PARAM_TYPE[0], EVT_Logout_Click);
            CmdCenter.RegCmd(NAME_EVT_Update_Click, new CmdCenter.PARAM_TYPE[0], EVT_Update_Click);
            CmdCenter.RegCmd(NAME_EVT_About_Click, new CmdCenter.PARAM_TYPE[0], EVT_About_Click);
        }
    }
}
