/*
 * Builds a clickable matrix of run counts and opens graph windows for chosen runs. Every user
 * action goes through CmdCenter under a name built from the form's Text: a label click runs
 * EVT_LabelClick, which fills a popup menu of up to 30 runs, and a menu click runs
 * EVT_MenuItemClick, which opens an annForm for the chosen run. The menu entry's leading number
 * indexes _runPairList, which only the latest label click sets. The header and data files open on
 * first use and stay open across graphs until the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LanviRio
{
    public class rxr_Dlg_base : Form
    {
        protected rxr _rxr { get; set; }
        protected RXR_TYPE_E _type { get; set; }
        /// <summary>
        /// Picks the S-variant run queries on _rxr and the S/s letters in menu text instead of V/v.
        /// </summary>
        protected bool _S { get; set; }


        private List<annForm> _runGraphList = new List<annForm>();
        private ContextMenuStrip _menu;
        /// <summary>
        /// Run list from the most recent label click; menu entry numbers are 1-based positions in
        /// this list.
        /// </summary>
        private List<rxr_run> _runPairList;

        private heaFile _hea;
        private datFile _dat;
        /// <summary>
        /// Set once closing starts, so RunGraphClosed stops changing _runGraphList while
        /// form_Closing walks it.
        /// </summary>
        private bool _isClosing;
        private System.ComponentModel.IContainer components;
        #region Constructor Part
        protected rxr_Dlg_base()
        {
            this.Shown += rxr_Dlg_base_Shown;
            this.FormClosed += rxr_Dlg_base_FormClosed;
        }
        protected void _rxr_Dlg_Init(TableLayoutPanel matrix, ContextMenuStrip menu)
        {
            foreach (Control c in matrix.Controls)
            {
                if (c is Label)
                {
                    Label label = (Label)c;
                    string key = label.Name;
                    // Only names of exactly nine characters are used; the last three, such as
                    // "S12" from "label_S12", are the key passed to _rxr.
                    if (key.StartsWith("label_S") || key.StartsWith("label_P"))
                    {
                        if (key.Length == 9)
                        {
                            string ii = key.Substring(6);
                            int run_num = _S? _rxr.getSRunNum(ii):_rxr.getRunNum(ii);
                            if (run_num > 0)
                            {
                                label.Text = run_num.ToString();
                                // Only labels with a non-default background whose two index
                                // characters differ become clickable, so "S11" never opens a menu.
                                if (label.BackColor != SystemColors.Control && ii[1] != ii[2])
                                {
                                    label.Font = new Font(label.Font, FontStyle.Bold);
                                    label.Cursor = Cursors.Hand;
                                    label.Click += label_Click;
                                }
                            }
                        }
                    }
                }
            }
            this._menu = menu;
            this.FormClosing += form_Closing;
        }

        void label_Click(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            // Anchors the menu at the label's bottom-left corner, turned into screen coordinates
            // because ContextMenuStrip.Show takes a screen point.
            Point pos = new Point(0, label.Height);
            pos = label.PointToScreen(pos);
            object[] argus = {label.Name, pos};
            // Goes through CmdCenter instead of calling EVT_LabelClick directly, with the name and
            // point matching the types registered in _registerCommands.
            CmdCenter.RunCmd(GetCmdNameLabelClick(),  argus);
        }

        protected void EVT_LabelClick(object[] argus)
        {
            string name = (string)argus[0];
            Point pos = (Point)argus[1];
            _menu.Items.Clear();
            string label_str;
            // Character 6 is 'S' or 'P'. With _S false, "label_S12" gives "V1v2" and "label_P12"
            // gives "v2V1"; EVT_MenuItemClick later reads that first letter back.
            if (name[6] == 'S')
            {
                if (_S)
                {
                    label_str = "S" + name[7] + "s" + name[8];
                }
                else
                {
                    label_str = "V" + name[7] + "v" + name[8];
                }
            }
            else
            {
                if (_S)
                {
                    label_str = "s" + name[8] + "S" + name[7];
                }
                else
                {
                    label_str = "v" + name[8] + "V" + name[7];
                }
            }
            string run_ii = name.Substring(6);
            if (_S)
            {
                _runPairList = _rxr.getSRunList(run_ii);
            }
            else
            {
                _runPairList = _rxr.getRunList(run_ii);
            }
            int ii = 1;
            foreach (rxr_run run in _runPairList)
            {
                // Dividing by _rxr.freq gives seconds for TimeSpan.FromSeconds; 3725.5 seconds
                // shows as "01h:02m:05.500s", and anything under an hour leaves out the hours
                // field.
                double time = run.startTime / _rxr.freq;
                TimeSpan elapseTime = TimeSpan.FromSeconds(time);
                string timeStr;
                if (time >= 3600)
                {
                    timeStr = $"{elapseTime.Hours:D2}h:{elapseTime.Minutes:D2}m:{elapseTime.Seconds:D2}.{elapseTime.Milliseconds:D3}s";
                }
                else
                {
                    timeStr = $"{elapseTime.Minutes:D2}m:{elapseTime.Seconds:D2}.{elapseTime.Milliseconds:D3}s";
                }
                
                double endTime = run.endTime / _rxr.freq;
                TimeSpan endElapseTime = TimeSpan.FromSeconds(endTime);
                string endTimeStr;
                if (endTime >= 3600)
                {
                    endTimeStr = $"{endElapseTime.Hours:D2}h:{endElapseTime.Minutes:D2}m:{endElapseTime.Seconds:D2}.{endElapseTime.Milliseconds:D3}s";
                }
                else
                {
                    endTimeStr = $"{endElapseTime.Minutes:D2}m:{endElapseTime.Seconds:D2}.{endElapseTime.Milliseconds:D3}s";
                }
                
                string text = (ii++) + ". " + label_str + " " + timeStr + " ~ " + endTimeStr;
                _menu.Items.Add(text, null, menuItem_Click);
                // ii is raised after each item, so it reaches 31 after the thirtieth entry and the
                // loop stops there.
                if (ii > 30)
                {
                    break;
                }
            }
            _menu.Show(pos);
        }
        void menuItem_Click(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;
            object[] argus = { item.Text};
            CmdCenter.RunCmd(GetCmdNameMenuItemClick(),  argus);
        }
        protected void EVT_MenuItemClick(object[] argus)
        {
            string text = (string)argus[0];
            string dbPath = _rxr.database;
            string recordPath = _rxr.record;
            // The header opens first because datFile.OpenFile needs it; on failure the field goes
            // back to null, so the next click tries again.
            if (_hea == null)
            {
                if (!DBFileBase.MakeHeaFileExist(dbPath, recordPath, false, null))
                {
                    return;
                }
                _hea = new heaFile();
                if (!_hea.OpenFile(DBFileBase.GetHeaFile(dbPath, recordPath)))
                {
                    _hea = null;
                    return;
                }
            }
            if (_dat == null)
            {
                if (!DBFileBase.MakeDatFileExist(dbPath, recordPath, false, null))
                {
                    return;
                }
                _dat = new datFile();
                if (!_dat.OpenFile( DBFileBase.GetDatFile(dbPath, recordPath), _hea))
                {
                    _dat = null;
                    return;
                }
            }
            
            int index;
            bool nonRedundantGraph = false;
            bool isSGraph = false;
            try
            {
                // Text looks like "3. V1v2 …": the number before '.' is the 1-based index, and
                // pos+2 skips the space to the first label letter.
                int pos = text.IndexOf('.');
                index = int.Parse(text.Substring(0, pos)) - 1;
                if (text[pos + 2] == 'V' || text[pos + 2] == 'S')
                {
                    nonRedundantGraph = true;
                }
                else
                {
                    nonRedundantGraph = false;
                }
                if (nonRedundantGraph)
                {
                    if (text[pos+2] == 'S')
                    {
                        isSGraph = true;
                    }
                    else
                    {
                        isSGraph = false;
                    }
                }
                else
                {
                    // An uppercase first letter marks a non-redundant graph, and then 'S' sets
                    // isSGraph; a lowercase first letter marks a redundant one, and 's' sets it.
                    isSGraph = text[pos + 2] == 's';
                }
            }
            catch
            {
                // Malformed text gives up quietly without opening a graph.
                return;
            }
            // index points into _runPairList, which matches this menu because each label click
            // clears and rebuilds the menu from the same list.
            annForm formGraph = new annForm(_rxr, text, _dat, _runPairList[index], nonRedundantGraph,isSGraph);
            formGraph.OnFormClosedTrigger += RunGraphClosed;
            formGraph.Show();
            _runGraphList.Add(formGraph);
        }
        public void RunGraphClosed(annForm graph)
        {
            // While form_Closing's foreach runs over _runGraphList, a removal would change the
            // list mid-enumeration and throw.
            if (_isClosing) return;
            _runGraphList.Remove(graph);
        }
        void form_Closing(object sender, FormClosingEventArgs e)
        {
            _isClosing = true;
            foreach (annForm graph in _runGraphList)
            {
                graph.Close();
            }
            if (_dat != null)
            {
                // Only the data file is closed here.
                _dat.CloseFile();
            }
        }
        protected string GetCmdNameLabelClick()
        {
            // Command names depend on this.Text, so Text must stay the same from Shown to
            // FormClosed or unregistering will miss the registered names.
            return this.Text + "_rxrMatrix_LabelClick";
        }
        protected string GetCmdNameMenuItemClick()
        {
            return this.Text + "_rxrMatrix_MenuItemClick";
        }
        protected string GetCmdNameClose()
        {
            return this.Text + "_rxrMatrix_Close";
        }

        void _registerCommands()
        {
            // The parameter types must match the argument arrays built in label_Click,
            // menuItem_Click and rxr_Dlg_base_FormClosed.
            CmdCenter.RegCmd(GetCmdNameLabelClick(),
                            new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_STRING, CmdCenter.PARAM_TYPE.PARAM_POINT },
                            EVT_LabelClick);
            CmdCenter.RegCmd(GetCmdNameMenuItemClick(),
                            new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_STRING },
                            EVT_MenuItemClick);
            CmdCenter.RegCmd(GetCmdNameClose(),
                            new CmdCenter.PARAM_TYPE[] { },
                            EVT_rxr_Dlg_base_FormClosed);
        }

        protected void _unregisterCommands()
        {
            CmdCenter.UnregCmd(GetCmdNameLabelClick());
            CmdCenter.UnregCmd(GetCmdNameMenuItemClick());
            CmdCenter.UnregCmd(GetCmdNameClose());
        }


        void rxr_Dlg_base_Shown(object sender, EventArgs e)
        {
            _registerCommands();
            // Registration happens first so the commands exist before the dialog is announced to
            // CmdCenter.
            CmdCenter.ShowDialog();
        }
        void rxr_Dlg_base_FormClosed(object sender, EventArgs e)
        {
            // Logs the close under its command name with no arguments, then removes this form's
            // three commands.
            CmdCenter.LogCmd(GetCmdNameClose(), new object[0]);
            _unregisterCommands();
        }
        private void EVT_rxr_Dlg_base_FormClosed(object[] argus)
        {
            // A close that comes through CmdCenter may arrive off the UI thread, so Close is
            // marshalled with Invoke when needed.
            if (this.InvokeRequired)
            {
                Action safeWrite = delegate { this.Close(); };
                this.Invoke(safeWrite);
            }
            else
            {
                this.Close();
            }
            CmdCenter.CloseDialog();
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "rxr_Dlg_base";
        }
        #endregion


    }
}
