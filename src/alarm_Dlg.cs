/*
 * Shows a grid with one row for each run of a single arrhythmia type taken from the `_epic`
 * object, for comparing reference segments with algorithm labels and alarms. The constructor fills
 * the grid: it formats each run's start and stop sample positions as clock times, counts the run's
 * beat labels by letter, and copies any stored alarm time and type. Clicking one of the read-only
 * cells passes that row's index and a caption to `showGraph`. Edits to the Time and Type cells are
 * written back to the run at the same index in `_runList`, so row order has to stay the same as
 * list order. The mouse enter and leave handlers share `_MouseCursorChanged` so that only a cursor
 * they changed is put back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LanviRio
    {
    public class alarm_Dlg    :    epic_Dlg_base
        {
        /// <summary>
        /// Cell indices for each row; these must follow the order of the columns passed to
        /// `Columns.AddRange` in `InitializeComponent` (Column1 is index 0 … Column8 is index 7).
        /// </summary>
        private const int   COL_IDX_START   = 0;
        private const int   COL_IDX_END     = 1;
        private const int   COL_IDX_N       = 2;
        private const int   COL_IDX_V       = 3;
        private const int   COL_IDX_F       = 4;
        private const int   COL_IDX_Q       = 5;
        /// <summary>
        /// Indices 6 and 7 are the only columns not marked `ReadOnly`, so they are the only cells
        /// the user can edit.
        /// </summary>
        private const int   COL_IDX_Time    = 6;
        private const int   COL_IDX_Type    = 7;

        /// <summary>
        /// Set when `CellMouseEnter` switches the grid cursor, and cleared when `CellMouseLeave`
        /// restores it, so the leave handler only resets a cursor this class changed.
        /// </summary>
        private    bool                _MouseCursorChanged;

        private IContainer                  components = null;
        private Label                       label_Title;
        private TableLayoutPanel            tableLayoutPanel1;
        private Label                       label_HeaderM;
        private Label                       label_HeaderL;
        private Label                       label_HeaderR;
        private DataGridView                dataGridView_RunSet;
        private DataGridViewTextBoxColumn   Column1;
        private DataGridViewTextBoxColumn   Column2;
        private DataGridViewTextBoxColumn   Column3;
        private DataGridViewTextBoxColumn   Column4;
        private DataGridViewTextBoxColumn   Column5;
        private DataGridViewTextBoxColumn   Column6;
        private DataGridViewTextBoxColumn   Column7;
        private DataGridViewTextBoxColumn   Column8;

        /// <summary>
        /// Builds the form, sets the shared base state for alarm mode, and fills the grid once;
        /// later edits update `_runList` in place rather than rebuilding rows.
        /// </summary>
        public     alarm_Dlg            (epic iepic, EPIC_TYPE_E type)
            {
            InitializeComponent();
            _epic = iepic;
            _type = type;
            _P = false;
            _Alarm = true;

            // The caption pairs the record's `.atr` reference annotations with the file name of
            // the test annotation file being compared.
            label_Title.Text = _epic.database + ":" + _epic.record + ".atr  vs  " + Path.GetFileName(_epic._testAnnFile);

            // The assignment inside the condition stores the AF flag for the base class as a side
            // effect. Only the AF case replaces the left header, because the designer default
            // already reads "Reference Vfib Segments".
            if ((_AF = (type == EPIC_TYPE_E.EPIC_TYPE_AF)) == true)
                {
                this.Text = "AF time to detection";
                label_HeaderL.Text = "Reference Afib\nSegments";

                }
            else
                {
                this.Text = "VF time to detection";
                }

            // A null run list leaves the grid empty but still shows the dialog; with no rows, none
            // of the cell handlers can reach `_runList`.
            if ((_runList = _epic.getRunList((int)_type, _P)) == null)
                return;

            foreach (epic_run run in _runList)
                {

                // Converts a sample position to seconds by dividing by the sampling frequency. For
                // example, 931375 samples at 250 gives 3725.5 s.
                double tstart = run.startTime1 / _epic.freq;
                TimeSpan tspan = TimeSpan.FromSeconds(tstart);
                string st;
                // Hours are shown only from one hour up. For example, 3725.5 s becomes
                // "01h:02m:05.500s", while 65.25 s becomes "01m:05.250s".
                if (tstart >= 3600)
                    st = string.Format("{0:D2}h:{1:D2}m:{2:D2}.{3:D3}s", tspan.Hours, tspan.Minutes, tspan.Seconds, tspan.Milliseconds);
                else
                    st = string.Format("{0:D2}m:{1:D2}.{2:D3}s", tspan.Minutes, tspan.Seconds, tspan.Milliseconds);

                // The stop time uses the same conversion and the same one-hour cutoff as the start
                // time, so the two cells can use different formats.
                double tend = run.endTime1 / _epic.freq;
                tspan = TimeSpan.FromSeconds(tend);
                string et;
                if (tend >= 3600)
                    et = string.Format("{0:D2}h:{1:D2}m:{2:D2}.{3:D3}s", tspan.Hours, tspan.Minutes, tspan.Seconds, tspan.Milliseconds);
                else
                    et = string.Format("{0:D2}m:{1:D2}.{2:D3}s", tspan.Minutes, tspan.Seconds, tspan.Milliseconds);

                // Tallies the run's label characters into the four count columns. Any other
                // character is ignored, and a null `annList` leaves all four counts at zero.
                int n = 0;
                int v = 0;
                int f = 0;
                int q = 0;
                if (run.annList != null)
                    {
                    foreach (KeyValuePair<int, char> ann in run.annList)
                        {
                        switch (ann.Value)
                            {
                            case 'n':   n++;    break;
                            case 'v':   v++;    break;
                            case 'f':   f++;    break;
                            case 'q':   q++;    break;

                            }
                        }

                    }

                // `CreateCells` gives the row one cell for each grid column, so the `COL_IDX_*`
                // indices can be used before the row is added.
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(dataGridView_RunSet);
                row.Cells[COL_IDX_START].Value = st;
                row.Cells[COL_IDX_END].Value = et;
                row.Cells[COL_IDX_N].Value = n.ToString();
                row.Cells[COL_IDX_V].Value = v.ToString();
                row.Cells[COL_IDX_F].Value = f.ToString();
                row.Cells[COL_IDX_Q].Value = q.ToString();
                // A null alarm time or type leaves the cell empty; that cell only gets a value
                // when the user types one.
                if (run.alarmTime != null)
                    row.Cells[COL_IDX_Time].Value = run.alarmTime;

                if (run.alarmType != null)
                    row.Cells[COL_IDX_Type].Value = run.alarmType;

                // Reading `RowCount` before the insert makes this an append, so row i always holds
                // `_runList[i]`. The header shows a 1-based number, e.g. the first run gets "1".
                int idx = dataGridView_RunSet.RowCount;
                row.HeaderCell.Value = (idx + 1).ToString();
                dataGridView_RunSet.Rows.Insert(idx, row);
                // Sets each inserted row to the same 40-pixel height as `RowTemplate`.
                dataGridView_RunSet.Rows[idx].Height = 40;

                }

            }


        /// <summary>
        /// Opens the graph for the clicked run when the click lands on one of its read-only data
        /// cells.
        /// </summary>
        private void    dataGridView_RunSet_CellMouseClick  (object sender, DataGridViewCellMouseEventArgs e)
            {
            // A negative index means the click was on a column header or a row header, which has
            // no run cell.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // Columns above 5 are the editable Time and Type cells, so clicking them starts
            // editing instead of opening the graph.
            if (e.ColumnIndex > 5)
                return;

            // Builds a caption from the row number and the start and stop cells, which the
            // constructor always fills. For example: "3. (01m:05.250s~01m:30.000s)".
            string    title = dataGridView_RunSet.Rows[e.RowIndex].HeaderCell.Value.ToString() + ". (" + dataGridView_RunSet.Rows[e.RowIndex].Cells[0].Value.ToString() + "~" + dataGridView_RunSet.Rows[e.RowIndex].Cells[1].Value.ToString() + ")";
            showGraph(e.RowIndex, title);


            }

        /// <summary>
        /// Sends closing to the shared `form_Closing` handler in the base class.
        /// </summary>
        private void    alarm_Dlg_FormClosing  (object sender, FormClosingEventArgs e)
            {
            form_Closing(sender, e);
            }

        /// <summary>
        /// Copies a committed edit back into the run at the same index. This depends on rows
        /// matching `_runList` order; users cannot add, delete or sort rows.
        /// </summary>
        private void    dataGridView_RunSet_CellEndEdit                 (object sender, DataGridViewCellEventArgs e)
            {
            if (e.ColumnIndex == COL_IDX_Time)
                {
                // Clearing a cell leaves the value null, so the run keeps its earlier alarm time
                // rather than being blanked.
                if (dataGridView_RunSet.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                    _runList[e.RowIndex].alarmTime = dataGridView_RunSet.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                }
            else if (e.ColumnIndex == COL_IDX_Type)
                {
                // The Type column follows the same rule: a null cell value leaves `alarmType` as
                // it was.
                if (dataGridView_RunSet.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                    _runList[e.RowIndex].alarmType = dataGridView_RunSet.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                }

            return;
            }

        /// <summary>
        /// Changes the cursor to show what a click will do: a text cursor over the editable Time
        /// and Type cells, and a hand over cells that open the graph.
        /// </summary>
        private void    dataGridView_RunSet_CellMouseEnter              (object sender, DataGridViewCellEventArgs e)
            {
            int row = e.RowIndex;
            int column = e.ColumnIndex;

            // Header cells have a negative index and keep the default cursor; in that case the
            // flag is not set.
            if (row >= 0 && column >= 0)
                {
                DataGridView dg = (DataGridView)sender;
                // Any column index of 6 or more is an editable column, since the grid has eight
                // columns.
                if (column >= COL_IDX_Time)
                    dg.Cursor = Cursors.IBeam;
                else
                    dg.Cursor = Cursors.Hand;
                _MouseCursorChanged = true;
                }
            return;
            }

        private void    dataGridView_RunSet_CellMouseLeave              (object sender, DataGridViewCellEventArgs e)
            {
            // Only resets the cursor when `CellMouseEnter` changed it, so leaving a header cell
            // makes no change.
            if (_MouseCursorChanged == true)
                {
                ((DataGridView)sender).Cursor = Cursors.Default;
                _MouseCursorChanged = false;
                }
            return;
            }

        /// <summary>
        /// Frees the designer component container along with the form's own resources.
        /// </summary>
        protected override void    Dispose                      (bool disposing)
            {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
            }

        /// <summary>
        /// Builds the controls. `SuspendLayout` and `BeginInit` hold back layout and grid
        /// initialization until the matching `ResumeLayout` and `EndInit` calls at the end.
        /// </summary>
        private void    InitializeComponent                             ()
            {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            // Used only to load the form icon from the form's embedded resources.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(alarm_Dlg));
            this.label_Title = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label_HeaderR = new Label();
            this.label_HeaderM = new Label();
            this.label_HeaderL = new Label();
            this.dataGridView_RunSet = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView_RunSet)).BeginInit();
            this.SuspendLayout();

            // label_Title
            this.label_Title.AutoEllipsis = true;
            this.label_Title.Dock = DockStyle.Top;
            this.label_Title.Font = new Font("Microsoft Sans Serif", 18F);
            this.label_Title.Location = new Point(0, 0);
            this.label_Title.Margin = new Padding(3);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new Size(779, 50);
            this.label_Title.TabIndex = 7;
            this.label_Title.Text = "Beat Label Classifications";
            this.label_Title.TextAlign = ContentAlignment.MiddleCenter;

            // tableLayoutPanel1
            this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.BackColor = SystemColors.ButtonHighlight;
            this.tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            // The 34/32/34 percent bands sit above the grid as group headers: 34 covers Start and
            // Stop (17+17), 32 covers the four count columns (8×4), and 34 covers Time and Type
            // (17+17).
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 34F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 32F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 34F));
            // The right band is "Alarm Activity" over Time and Type; the middle band is "Algorithm
            // Labels" over N, V, F and Q.
            this.tableLayoutPanel1.Controls.Add(this.label_HeaderR, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label_HeaderM, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label_HeaderL, 0, 0);
            this.tableLayoutPanel1.Location = new Point(62, 56);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(717, 50);
            this.tableLayoutPanel1.TabIndex = 8;

            // label_HeaderR
            this.label_HeaderR.Anchor = AnchorStyles.None;
            this.label_HeaderR.AutoSize = true;
            this.label_HeaderR.Font = new Font("Microsoft Sans Serif", 13F);
            this.label_HeaderR.Location = new Point(535, 14);
            this.label_HeaderR.Name = "label_HeaderR";
            this.label_HeaderR.Size = new Size(118, 22);
            this.label_HeaderR.TabIndex = 2;
            this.label_HeaderR.Text = "Alarm Activity";

            // label_HeaderM
            this.label_HeaderM.Anchor = AnchorStyles.None;
            this.label_HeaderM.AutoSize = true;
            this.label_HeaderM.Font = new Font("Microsoft Sans Serif", 13F);
            this.label_HeaderM.Location = new Point(286, 14);
            this.label_HeaderM.Name = "label_HeaderM";
            this.label_HeaderM.Size = new Size(143, 22);
            this.label_HeaderM.TabIndex = 1;
            this.label_HeaderM.Text = "Algorithm Labels";

            // label_HeaderL
            this.label_HeaderL.Anchor = AnchorStyles.None;
            this.label_HeaderL.AutoSize = true;
            this.label_HeaderL.Font = new Font("Microsoft Sans Serif", 13F);
            this.label_HeaderL.Location = new Point(57, 3);
            this.label_HeaderL.Name = "label_HeaderL";
            this.label_HeaderL.Size = new Size(129, 44);
            this.label_HeaderL.TabIndex = 0;
            // This is the VF default; the constructor replaces it when the dialog is opened for
            // AF.
            this.label_HeaderL.Text = "Reference Vfib\r\nSegments";
            this.label_HeaderL.TextAlign = ContentAlignment.MiddleCenter;

            // dataGridView_RunSet
            this.dataGridView_RunSet.AllowUserToAddRows = false;
            this.dataGridView_RunSet.AllowUserToDeleteRows = false;
            this.dataGridView_RunSet.AllowUserToResizeColumns = false;
            this.dataGridView_RunSet.AllowUserToResizeRows = false;
            this.dataGridView_RunSet.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView_RunSet.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("Microsoft Sans Serif", 13F);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView_RunSet.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dataGridView_RunSet.ColumnHeadersHeight = 40;
            this.dataGridView_RunSet.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView_RunSet.Columns.AddRange(new DataGridViewColumn[] {
                this.Column1,
                this.Column2,
                this.Column3,
                this.Column4,
                this.Column5,
                this.Column6,
                this.Column7,
                this.Column8});
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("Microsoft Sans Serif", 13F);
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dataGridView_RunSet.DefaultCellStyle = cellStyle;
            // `EditOnEnter` opens a cell for editing as soon as it is selected. Because of the
            // `ReadOnly` columns, only the Time and Type cells can actually be edited.
            this.dataGridView_RunSet.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dataGridView_RunSet.Location = new Point(3, 106);
            this.dataGridView_RunSet.Margin = new Padding(0);
            this.dataGridView_RunSet.MultiSelect = false;
            this.dataGridView_RunSet.Name = "dataGridView_RunSet";
            this.dataGridView_RunSet.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = SystemColors.Control;
            rowHeaderStyle.Font = new Font("Microsoft Sans Serif", 13F);
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView_RunSet.RowHeadersDefaultCellStyle = rowHeaderStyle;
            // The row header shows the 1-based run number set in the constructor.
            this.dataGridView_RunSet.RowHeadersWidth = 60;
            this.dataGridView_RunSet.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView_RunSet.RowTemplate.Height = 40;
            this.dataGridView_RunSet.ScrollBars = ScrollBars.Vertical;
            this.dataGridView_RunSet.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_RunSet.Size = new Size(776, 287);
            this.dataGridView_RunSet.TabIndex = 9;
            // These four handlers are the only grid events the class handles: edit commit,
            // click-to-graph, and the two cursor changes.
            this.dataGridView_RunSet.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView_RunSet_CellEndEdit);
            this.dataGridView_RunSet.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView_RunSet_CellMouseClick);
            this.dataGridView_RunSet.CellMouseEnter += new DataGridViewCellEventHandler(this.dataGridView_RunSet_CellMouseEnter);
            this.dataGridView_RunSet.CellMouseLeave += new DataGridViewCellEventHandler(this.dataGridView_RunSet_CellMouseLeave);

            // Column1
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // The fill weights add up to 100 (17+17+8+8+8+8+17+17), so each column's share of the
            // grid width equals its weight in percent.
            this.Column1.FillWeight = 17F;
            this.Column1.HeaderText = "Start";
            this.Column1.Name = "Column1";
            // Start, Stop and the four count columns are read-only because they come from the run
            // data; only Column7 and Column8 leave `ReadOnly` unset.
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column2
            this.Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.FillWeight = 17F;
            this.Column2.HeaderText = "Stop";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column3
            this.Column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.FillWeight = 8F;
            this.Column3.HeaderText = "N";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column4
            this.Column4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column4.FillWeight = 8F;
            this.Column4.HeaderText = "V";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column5
            this.Column5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column5.FillWeight = 8F;
            this.Column5.HeaderText = "F";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column6
            this.Column6.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column6.FillWeight = 8F;
            this.Column6.HeaderText = "Q";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column7
            this.Column7.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column7.FillWeight = 17F;
            this.Column7.HeaderText = "Time";
            this.Column7.Name = "Column7";
            this.Column7.SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column8
            this.Column8.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column8.FillWeight = 17F;
            this.Column8.HeaderText = "Type";
            this.Column8.Name = "Column8";
            this.Column8.SortMode = DataGridViewColumnSortMode.NotSortable;

            // alarm_Dlg
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(779, 402);
            this.Controls.Add(this.dataGridView_RunSet);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.label_Title);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "alarm_Dlg";
            this.Text = "alarm_Dlg";
            // Wires closing to the handler that forwards to the base class `form_Closing`.
            this.FormClosing += new FormClosingEventHandler(this.alarm_Dlg_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.dataGridView_RunSet)).EndInit();
            this.ResumeLayout(false);
            }

        }
    }
