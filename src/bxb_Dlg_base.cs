/*
 * Base form for the pair matrix dialogs: it makes the matrix labels clickable, lists the time
 * pairs for a clicked label in a context menu and opens an annForm for the chosen pair. Each click
 * goes through CmdCenter.RunCmd under names built from the dialog name, so it is logged and can be
 * replayed; the handlers named EVT_ do the work for both live and replayed clicks. Commands are
 * registered when the form is shown and removed when it closes, and a derived class must set _bxb
 * and call _bxb_Dlg_Init before clicks can work. Closing the form closes every annForm it opened
 * and the data file.
 */
using System;
using System.Collections.Generic;



namespace LanviRio
{
    public class bxb_Dlg_base: System.Windows.Forms.Form
    {
        /// <summary>
        /// Read by _bxb_Dlg_Init and the click handlers, so it must be set before either runs.
        /// </summary>
        public bxb _bxb { get; set; }

        /// <summary>
        /// The annForm windows opened from the menu, kept so this form can close them when it
        /// closes.
        /// </summary>
        private List<annForm>                  _pairGraphList = new List<annForm>();
        private string                         _DlgName;
        private System.Windows.Forms.ContextMenuStrip _menu;
        private string                         _clickPairName;
        /// <summary>
        /// Filled on each label click; the number in a menu item's text indexes into it.
        /// </summary>
        private List<KeyValuePair<int, int>>   _timePairList;
        /// <summary>
        /// _hea and _dat are opened on the first menu pick and reused for the life of the form.
        /// </summary>
        private heaFile                        _hea = null;
        private datFile                        _dat = null;
        /// <summary>
        /// Set while form_Closing closes the child windows, so their close callbacks leave
        /// _pairGraphList alone.
        /// </summary>
        private bool                           _isClosing = false;

        protected bxb_Dlg_base(string dlgName)
        {
            // The name prefixes all three command names; a dialog registering the same name
            // replaces the earlier handlers in CmdCenter.
            _DlgName = dlgName;
            
            this.Shown += new EventHandler(bxb_Dlg_base_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(bxb_Dlg_base_FormClosed);
        }

        protected void _bxb_Dlg_Init(System.Windows.Forms.TableLayoutPanel matrix, System.Windows.Forms.ContextMenuStrip menu, bool isShutdown=false)
        {
            foreach (System.Windows.Forms.Control ctrl in matrix.Controls)
            {
                if (ctrl is System.Windows.Forms.Label)
                {
                    System.Windows.Forms.Label label = (System.Windows.Forms.Label)ctrl;
                    string name = label.Name;
                    // Only labels named "label_" plus exactly two characters take part; the two
                    // characters are passed to getPairNum.
                    if( name.StartsWith("label_") && name.Length == 8)
                    {
                        string p = name.Substring(6, 2);    //"AB" or "ab"
                        int num = _bxb.getPairNum(p);
                        // A count of zero or less leaves the label's text and behaviour unchanged.
                        if(num > 0)
                        {
                            label.Text = num.ToString();
                            if (isShutdown)
                            {
                                // In shutdown mode clickability comes from labels already bold in
                                // the layout.
                                if (label.Font.Bold)
                                {
                                    label.Cursor = System.Windows.Forms.Cursors.Hand;
                                    label.Click += new EventHandler(label_Click);
                                }
                            }
                            else if (p[0] - 'A' != p[1] - 'a')    //not self, click label
                            {
                                // A label is clickable when the first character's offset from 'A'
                                // differs from the second's offset from 'a': "Ab" gives 0 and 1
                                // and becomes bold and clickable, "Aa" gives 0 and 0 and stays
                                // plain.
                                label.Font = new System.Drawing.Font(label.Font, System.Drawing.FontStyle.Bold);
                                label.Cursor = System.Windows.Forms.Cursors.Hand;
                                label.Click += new EventHandler(label_Click);
                            }
                        }
                    }
                }
            }
            _menu = menu;
            // Closing the child windows and the data file is hooked only here, so it happens only
            // for forms that called this method.
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.form_Closing);
        }

        private void label_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Label label = (System.Windows.Forms.Label)sender;
            // The label's bottom-left corner in screen coordinates, so the menu opens just below
            // the label.
            System.Drawing.Point p = new System.Drawing.Point(0, label.Height);
            p = label.PointToScreen(p);
            // Going through RunCmd logs the label name and position, so replay rebuilds the same
            // menu without the mouse.
            CmdCenter.RunCmd(GetCmdNameLabelClick(), label.Name, p);
        }

        protected void EVT_LabelClick(object[] argus)
        {
            // Argument order matches the registered types: string, then point.
            string name = (string)argus[0];
            System.Drawing.Point p = (System.Drawing.Point)argus[1];

            // The menu is rebuilt on every click, so it lists only the pairs of the label just
            // clicked.
            _menu.Items.Clear();
            _clickPairName = name.Substring(6, 2);
            _timePairList = _bxb.getTimePairList(_clickPairName);
            int i = 1;
            foreach (KeyValuePair<int, int> time in _timePairList)
            {

                double s = time.Key/_bxb.freq;
                TimeSpan ts = TimeSpan.FromSeconds(s);
                string t_str1;
                // A time of 3725.5 s formats as "01h:02m:05.500s", and 65.25 s as "01m:05.250s".
                t_str1 = s >= 3600.0 ? String.Format("{0:D2}h:{1:D2}m:{2:D2}.{3:D3}s", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds)
                    : String.Format("{0:D2}m:{1:D2}.{2:D3}s", ts.Minutes, ts.Seconds, ts.Milliseconds);
                s = time.Value/_bxb.freq;
                ts = TimeSpan.FromSeconds(s);
                string t_str2;
                t_str2 = s >= 3600.0 ? String.Format("{0:D2}h:{1:D2}m:{2:D2}.{3:D3}s", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds)
                    : String.Format("{0:D2}m:{1:D2}.{2:D3}s", ts.Minutes, ts.Seconds, ts.Milliseconds);
                // The text starts with the item number and a dot, such as "1. A at ...", which
                // EVT_MenuItemClick parses back.
                String str = i++ + ". " + _clickPairName[0] + " at " + t_str1 + " ; " + _clickPairName[1] + " at " + t_str2;
                _menu.Items.Add(str, null, menuItem_Click);
                // i is already one past the item just added, so the menu stops after 30 items.
                if (i > 30)
                    break;
            }
            _menu.Show(p);
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ToolStripItem item = (System.Windows.Forms.ToolStripItem)sender;
            // The whole item text is logged, so replay picks the pair by its number rather than by
            // the menu item.
            CmdCenter.RunCmd(GetCmdNameMenuItemClick(), item.Text);
        }

        protected void EVT_MenuItemClick(object[] argus)
        {
            string str = (string)argus[0];

            string filePathPrefix = _bxb.database;
            string fileName = _bxb.record;
            // The first file must be opened before _dat, whose OpenFile reads the format, sample
            // rate and signals from it.
            if (_hea == null)
            {
                // If MakeHeaFileExist returns false, a message names the file and nothing is
                // opened.
                if (!DBFileBase.MakeHeaFileExist(filePathPrefix, fileName))
                {
                    System.Windows.Forms.MessageBox.Show(DBFileBase.GetHeaFile(filePathPrefix, fileName), "File not exist");
                    return;
                }
                _hea = new heaFile();
                if (!_hea.OpenFile(DBFileBase.GetHeaFile(filePathPrefix, fileName)))
                {
                    System.Windows.Forms.MessageBox.Show(DBFileBase.GetHeaFile(filePathPrefix, fileName), "Open file failed!");
                    // A failed open resets the field to null, so the next pick tries again.
                    _hea = null;
                    return;
                }
            }

            if (this._dat == null)
            {
                if (!DBFileBase.MakeDatFileExist(filePathPrefix, fileName))
                {
                    System.Windows.Forms.MessageBox.Show(DBFileBase.GetDatFile(filePathPrefix, fileName), "File not exist");
                    return;
                }
                _dat = new datFile();
                if (!_dat.OpenFile(DBFileBase.GetDatFile(filePathPrefix, fileName), _hea))
                {
                    System.Windows.Forms.MessageBox.Show(DBFileBase.GetDatFile(filePathPrefix, fileName), "Open file failed!");
                    _dat = null;
                    return;
                }
            }

            int index;
            try
            {
                int p = str.IndexOf('.');
                // "12. A at ..." gives index 11; text without a leading number makes the pick do
                // nothing.
                index = Int32.Parse(str.Substring(0, p)) - 1;
            }
            catch
            {
                return;
            }
            annForm newForm = new annForm(_bxb, str, _dat, _clickPairName[0], _clickPairName[1], _timePairList[index].Key, _timePairList[index].Value);
            // The callback lets the window remove itself from _pairGraphList when it closes on its
            // own.
            newForm.OnFormClosedTrigger += new annForm.FormClosedCB(this.PairGraphClosed);
            newForm.Show();
            _pairGraphList.Add(newForm);    
        }

        public void PairGraphClosed(annForm graph)
        {
            // While form_Closing loops over _pairGraphList, removing from it would make that
            // foreach throw, so removal is skipped.
            if (_isClosing)
                return;
            _pairGraphList.Remove(graph);
        }

        private void form_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            _isClosing = true;
            foreach(annForm af in _pairGraphList){
                af.Close();
            }
            // Only _dat is closed here; _hea is not.
            if (_dat != null)
                _dat.CloseFile();
        }

        protected string GetCmdNameLabelClick()
        {
            return _DlgName + "_bxbMatrix_LabelClick";
        }
        protected string GetCmdNameMenuItemClick()
        {
            return _DlgName + "_bxbMatrix_MenuItemClick";
        }
        protected string GetCmdNameClose()
        {
            return _DlgName + "_bxbMatrix_Close";
        }

        private void _registerCommands()
        {
            CmdCenter.RegCmd(GetCmdNameLabelClick(), new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_STRING, CmdCenter.PARAM_TYPE.PARAM_POINT }, new CmdCenter.CMD_GENERIC(this.EVT_LabelClick));
            CmdCenter.RegCmd(GetCmdNameMenuItemClick(), new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_STRING }, new CmdCenter.CMD_GENERIC(this.EVT_MenuItemClick));
            // The close command takes no arguments, so it is logged as the name followed by "()".
            CmdCenter.RegCmd(GetCmdNameClose(), new CmdCenter.PARAM_TYPE[0], new CmdCenter.CMD_GENERIC(this.EVT_bxb_Dlg_base_FormClosed));
        }

        protected void _unregisterCommands()
        {
            CmdCenter.UnregCmd(GetCmdNameLabelClick());
            CmdCenter.UnregCmd(GetCmdNameMenuItemClick());
            CmdCenter.UnregCmd(GetCmdNameClose());
        }

        private void bxb_Dlg_base_Shown(object sender, System.EventArgs e)
        {
            // Commands exist only from this point, so replayed lines for this dialog that come
            // earlier are skipped by CmdCenter.
            _registerCommands();
            CmdCenter.ShowDialog();
        }

        private void bxb_Dlg_base_FormClosed(object sender, System.EventArgs e)
        {
            // The close is logged before the commands are removed; during replay LogCmd writes
            // nothing.
            CmdCenter.LogCmd(GetCmdNameClose());
            _unregisterCommands();
        }

        private void EVT_bxb_Dlg_base_FormClosed(object[] argus)
        {
            // Invoke runs the close on the form's own thread when this handler is called from
            // another one.
            if(this.InvokeRequired)
                this.Invoke(new Action(()=>
                    {
                        this.Close();
                    }
                    ));
            else
                this.Close();
            // Pops the replay timer pushed by ShowDialog when this form was shown; outside replay
            // it does nothing.
            CmdCenter.CloseDialog();
        }
    }
}
