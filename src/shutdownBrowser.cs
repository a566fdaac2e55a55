/*
 * Shows the shutdown periods of a set of bxb instances in a two-level tree: one root per instance,
 * labelled with its file name and period count, and one child per period, added the first time the
 * root is selected. Selecting a period opens that instance's header and data files once, caches
 * the data file, and hands it with the period to annCtrl. The same button saves every instance to
 * an XML file, or, when the form was built with null, loads such a file and rebuilds the tree.
 * Handlers are registered with CmdCenter when the form is shown and unregistered when it closes,
 * and selections and closing are logged there as index paths and results that the EVT handlers can
 * replay. _bxbs, the tree's root nodes and _datFiles share one index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace LanviRio
{
    public partial class shutdownBrowser : Form
    {
        /// <summary>
        /// One slot per entry of _bxbs; a null slot means that instance's files are not opened yet,
        /// and the whole array is null after _datFilesClear or while nothing is loaded.
        /// </summary>
        private datFile[] _datFiles;
        /// <summary>
        /// Entry i belongs to root node i of treeView_Error.
        /// </summary>
        private List<bxb> _bxbs = new List<bxb>();

        // command names
        private const string NAME_EVT_treeView_Error_AfterSelect = "shutdownErrorBrowser_treeView_Error_AfterSelect";
        private const string NAME_CMD_loadErrorFile = "shutdownErrorBrowser_loadErrorFile";
        private const string NAME_CMD_saveErrorFile = "shutdownErrorBrowser_saveErrorFile";
        private const string NAME_EVT_shutdownErrorBrowser_FormClosed = "shutdownErrorBrowser_FormClosed";

        // constructor
        public shutdownBrowser(bxb[] instances)
        {
            InitializeComponent();
            button_Save.Select();

            // A null array puts the form in load mode: the button reads "Load", the tree stays
            // empty and _datFiles stays null.
            if (instances == null)
            {
                button_Save.Text = "Load";
                return;
            }

            // Null entries are skipped, so indices into _bxbs follow the compacted list, not
            // positions in the passed array.
            for (int i = 0; i<instances.Length; i++)
            {
                if (instances[i] != null)
                {
                    _bxbs.Add(instances[i]);
                }
            }

            _initTree();
            // Sized after filtering so it lines up with _bxbs.
            _datFiles = new datFile[_bxbs.Count];
        }

        public void ExportToDir(string Dir)
        {
            // Calls the save handler directly, not through CmdCenter, and passes false so no
            // success message box is shown.
            CMD_saveErrorFile(new object[] { System.IO.Path.Combine(Dir, "shutdownPeriods.xml"), false });
        }

        // private method
        private void _initTree()
        {
            for (int i = 0; i < _bxbs.Count; i++)
            {
                bxb bb = _bxbs[i];
                // insert a node into tree
                System.Collections.Generic.List<shutdown_period> periodList = bb._shutdownList;
                int sdCnt = (periodList != null) ? periodList.Count : 0;

                // For example a file "rec.taf" with 3 periods gives "rec.taf(3)"; the count in the
                // last parentheses is read back by CMD_saveErrorFile and checked for "(0)" in the
                // selection handler.
                string labelNode = System.IO.Path.GetFileName(bb._testAnnFile) + "(" + sdCnt.ToString() + ")";
                treeView_Error.Nodes.Add(labelNode);
            }

        } // _initTree()

        private void treeView_Error_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            if (node.Level == 0)
            {
                // Roots without periods get no children, and a root that already has children is
                // not filled again, so child nodes are built once per root.
                if (node.Text.Contains("(0)") == true) return;
                if (node.GetNodeCount(true) > 0) return;

                bxb bb = _bxbs[node.Index];

                label_AnnFile.Text = bb._testAnnFile;
                label_DB.Text = bb.database;
                label_Record.Text = bb.record;

                System.Collections.Generic.List<shutdown_period> periodList = bb._shutdownList;

                for (int i = 0; i < periodList.Count; i++)
                {
                    shutdown_period sd = periodList[i];

                    // Child i is period i of _shutdownList, which the level-1 branch relies on
                    // when it looks the period up by node index.
                    string strText = bb.getTimeStrShort(sd.startTime) + " ~ " + bb.getTimeStrShort(sd.endTime);

                    node.Nodes.Add(strText);
                }

                node.Expand();
            }

            else if (1 == node.Level)
            {
                TreeNode parentNode = node.Parent;
                bxb bb = _bxbs[parentNode.Index];

                label_AnnFile.Text = bb._testAnnFile;
                label_DB.Text = bb.database;
                label_Record.Text = bb.record;

                // Header and data files are opened on the first period selected for an instance;
                // each failure shows the path and returns before anything is cached, so the next
                // selection tries again, and the selection is then not logged.
                if (_datFiles[parentNode.Index] == null)
                {
                    string database = bb.database;
                    string record = bb.record;

                    if (!DBFileBase.MakeHeaFileExist(database, record, false, null))
                    {
                        MessageBox.Show(DBFileBase.GetHeaFile(database, record),
                                        "File not exist");
                        return;
                    }

                    heaFile heaF = new heaFile();
                    if (!heaF.OpenFile(DBFileBase.GetHeaFile(database, record)))
                    {
                        MessageBox.Show(DBFileBase.GetHeaFile(database, record),
                                        "Open file failed!");
                        heaF = null;
                        return;
                    }

                    if (!DBFileBase.MakeDatFileExist(database, record, false, null))
                    {
                        MessageBox.Show(DBFileBase.GetDatFile(database, record),
                                        "File not exist");
                        return;
                    }

                    datFile datF = new datFile();
                    // The data file is opened with the header file just opened.
                    if (!datF.OpenFile(DBFileBase.GetDatFile(database, record), heaF))
                    {
                        MessageBox.Show(DBFileBase.GetDatFile(database, record),
                                        "Open file failed!");
                        datF = null;
                        return;
                    }

                    // Cached until _datFilesClear runs on load or close.
                    _datFiles[parentNode.Index] = datF;

                }

                datFile datfile = _datFiles[parentNode.Index];
                shutdown_period sd = bb._shutdownList[node.Index];

                annCtrl.LoadShutdown(bb, datfile, sd);                
            }

            // save selected node index to cmd center
            TreeNode selectNode = treeView_Error.SelectedNode;
            // Builds the index path from the root down, e.g. the second period under the third
            // root gives {2, 1}; the loop fills it from the deepest level upward by walking
            // Parent.
            int[] selectIndex = new int[selectNode.Level + 1];
            for (int i = selectNode.Level; i >= 0; i--)
            {
                selectIndex[i] = selectNode.Index;
                selectNode = selectNode.Parent;
            }

            // Only logged, so the selection is recorded without being run again.
            CmdCenter.LogCmd(NAME_EVT_treeView_Error_AfterSelect, new object[] { selectIndex });
        }

        /// <summary>
        /// Replays a logged selection by walking the index path from the roots; setting
        /// SelectedNode raises AfterSelect, which fills the labels, children and viewer as a user
        /// click would.
        /// </summary>
        private void EVT_treeView_Error_AfterSelect(object[] argus)
        {
            int[] selectIndex = (int[])argus[0];

            // switch to the indexed node
            TreeNode node = treeView_Error.Nodes[selectIndex[0]];
            for (int i = 1; i < selectIndex.Length; i++)
            {
                node = node.Nodes[selectIndex[i]];
            }

            treeView_Error.SelectedNode = node;
        }

        /// <summary>
        /// Writes one Period element whose Count attribute is the number of UTime children; a null
        /// UList is written as Count 0 with no children, which the loader reads back as a null
        /// UList.
        /// </summary>
        private void _writeOnePeriod(XmlWriter writer, shutdown_period period)
        {
            writer.WriteStartElement("Period");

            writer.WriteAttributeString("StartTime", period.startTime.ToString());
            writer.WriteAttributeString("EndTime", period.endTime.ToString());
            int cnt = (period.UList != null) ? period.UList.Count : 0;
            writer.WriteAttributeString("Count", cnt.ToString());
            if (cnt > 0)
            {
                for (int i = 0; i < period.UList.Count; i++)
                {
                    writer.WriteElementString("UTime", period.UList[i].ToString());
                }
            }


            writer.WriteEndElement();
        }

        /// <summary>
        /// One button serves two roles, chosen by its text, which the constructor sets to "Load"
        /// only when built with null.
        /// </summary>
        private void button_Save_Click(object sender, EventArgs e)
        {
            // if string equals 'Load', open error XML file
            if (button_Save.Text == "Load")
            {
                OpenFileDialog openErrorFileDialog = new OpenFileDialog();
                openErrorFileDialog.FileName = "*.xml";
                if (openErrorFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // Run through CmdCenter, which invokes the registered CMD_loadErrorFile.
                CmdCenter.RunCmd(NAME_CMD_loadErrorFile, new object[] { openErrorFileDialog.FileName });
                return;
            }

            SaveFileDialog saveErrorFileDialog = new SaveFileDialog();
            // The default name gets a timestamp suffix in the format _yyyy_MMdd_HHmm.
            saveErrorFileDialog.FileName = @"shutdownPeriods" + DateTime.Now.ToString("_yyyy_MMdd_HHmm") + ".xml";
            if (saveErrorFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            CmdCenter.RunCmd(NAME_CMD_saveErrorFile, new object[] { saveErrorFileDialog.FileName, true });
        }

        /// <summary>
        /// argus[0] is the output path and argus[1] says whether to show a success message,
        /// matching the string and bool types registered for this command.
        /// </summary>
        private void CMD_saveErrorFile(object[] argus)
        {
            string sFileName = (string)argus[0];
            bool bPromptFlag = (bool)argus[1];

            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = ("\t");
                using (XmlWriter writer = XmlWriter.Create(sFileName, settings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("shutdownPeriods");
                    // The loader reads exactly this many TAF elements.
                    writer.WriteAttributeString("Count", _bxbs.Count.ToString());

                    for (int i = 0; i < _bxbs.Count; i++)
                    {
                        bxb bb = _bxbs[i];


                        writer.WriteStartElement("TAF");
                        writer.WriteAttributeString("File", bb._testAnnFile);
                        writer.WriteAttributeString("DB", bb.database);
                        writer.WriteAttributeString("RD", bb.record);
                        writer.WriteAttributeString("Type", fileIF_Util.FileTypeToStr(bb._testType));
                        writer.WriteAttributeString("Freq", bb._testFreq.ToString());
                        writer.WriteAttributeString("Offset", bb._testOffset.ToString());
                        writer.WriteAttributeString("Delay", bb._testDelay.ToString());

                        // The period count is parsed from the tree label: for "rec.taf(12)",
                        // length 11 and the '(' at index 7 give Substring(8, 2) = "12".
                        string tNodeText = treeView_Error.Nodes[i].Text;
                        int index = tNodeText.LastIndexOf('(');
                        string strCnt = tNodeText.Substring(index + 1, tNodeText.Length - index - 2);
                        writer.WriteAttributeString("Count", strCnt);

                        // With a null list no Period elements are written, and the label count is
                        // 0 as well.
                        if (bb._shutdownList != null)
                        {
                            foreach(shutdown_period period in bb._shutdownList)
                            {
                                _writeOnePeriod(writer, period);
                            }
                        }
                        writer.WriteEndElement();


                    }

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }

            }
            catch (Exception err)
            {
                // Any error while writing, including a bad path, shows its message and skips the
                // success prompt.
                string strCaption = "Save Period XML File Failed";
                MessageBox.Show(err.Message, strCaption);
                return;
            }

            if (bPromptFlag == true)
            {
                MessageBox.Show(_bxbs.Count.ToString() + " record(s) have been written in: " + sFileName + "\n\nPlease use Error Browser in Utility to review.",
                                "Save Period XML File Succeed");
            }
        }

        /// <summary>
        /// Closes every data file opened so far and drops the array, so the next instance set needs
        /// a freshly sized array.
        /// </summary>
        private void _datFilesClear()
        {
            if (_datFiles != null)
            {
                foreach (datFile datf in _datFiles)
                {
                    if (datf != null)
                    {
                        datf.CloseFile();
                    }
                }

                _datFiles = null;
            }
        }

        private void CMD_loadErrorFile(object[] argus)
        {
            string sFileName = (string)argus[0];

            // State and view are cleared before parsing, so a failed load leaves an empty form.
            _bxbs.Clear();
            _datFilesClear();

            label_AnnFile.Text = null;
            label_DB.Text = null;
            label_Record.Text = null;
            treeView_Error.Nodes.Clear();
            annCtrl.Clear();

            try
            {
                using (XmlReader reader = XmlReader.Create(sFileName))
                {
                    // ReadToFollowing only moves forward, so elements are matched in document
                    // order.
                    if (!reader.ReadToFollowing("shutdownPeriods"))
                    {
                        MessageBox.Show("Missing shutdownPeriods header", "Load Period XML File Failed");
                        return;
                    }

                    if (reader["Count"] == null)
                    {
                        MessageBox.Show("Missing Count attribute in shutdownPeriods", "Load Period XML File Failed");
                        return;
                    }

                    // The root Count, not the number of TAF elements present, decides how many are
                    // read.
                    int totalReadCnt = Convert.ToInt32(reader["Count"]);
                    for (int i = 0; i < totalReadCnt; i++)
                    {
                        if (!reader.ReadToFollowing("TAF"))
                        {
                            MessageBox.Show("Missing TAF header", "Load Period XML File Failed");
                            // The message is shown first, then an empty exception jumps to the
                            // catch below, which discards everything read; parse errors from
                            // Convert or the reader reach the same catch with no message.
                            throw new Exception();
                        }

                        bxb bb = new bxb();

                        if (reader["File"] == null)
                        {
                            MessageBox.Show("Missing File attribute in TAF", "Load Period XML File Failed");
                            throw new Exception();
                        }
                        bb._testAnnFile = reader["File"];

                        if (reader["DB"] == null)
                        {
                            MessageBox.Show("Missing DB attribute in TAF", "Load Period XML File Failed");
                            throw new Exception();
                        }
                        bb.SetDatabase(reader["DB"]);

                        if (reader["RD"] == null)
                        {
                            MessageBox.Show("Missing RD attribute in TAF", "Load Period XML File Failed");
                            throw new Exception();
                        }
                        bb.SetRecord(reader["RD"]);

                        if (reader["Type"] == null)
                        {
                            MessageBox.Show("Missing Type attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        bb._testType = fileIF_Util.StrToFileType(reader["Type"]);

                        if (reader["Freq"] == null)
                        {
                            MessageBox.Show("Missing Freq attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        bb._testFreq = Convert.ToDouble(reader["Freq"]);

                        if (reader["Offset"] == null)
                        {
                            MessageBox.Show("Missing Offset attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        bb._testOffset = Convert.ToInt32(reader["Offset"]);

                        if (reader["Delay"] == null)
                        {
                            MessageBox.Show("Missing Delay attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        bb._testDelay = Convert.ToDouble(reader["Delay"]);

                        if (reader["Count"] == null)
                        {
                            MessageBox.Show("Missing Count attribute in TAF", "Load Period XML File Failed");
                            throw new Exception();
                        }
                        // Period elements are read by this count, which the save writes from the
                        // tree label.
                        int readCnt = Convert.ToInt32(reader["Count"]);
                        for (int j = 0; j < readCnt; j++)
                        {
                            if (!reader.ReadToFollowing("Period"))
                            {
                                MessageBox.Show("Missing Period record in TAF", "Load Period XML File Failed");
                                throw new Exception();
                            }

                            if (reader["StartTime"] == null)
                            {
                                MessageBox.Show("Missing StartTime attribute in Period", "Load Period XML File Failed");
                                throw new Exception();
                            }
                            int startTime = Convert.ToInt32( reader["StartTime"]);

                            if (reader["EndTime"] == null)
                            {
                                MessageBox.Show("Missing EndTime attribute in Period", "Load Period XML File Failed");
                                throw new Exception();
                            }
                            int endTime = Convert.ToInt32(reader["EndTime"]);

                            if (reader["Count"] == null)
                            {
                                MessageBox.Show("Missing Count attribute in Period", "Load Period XML File Failed");
                                throw new Exception();
                            }
                            int uCnt = Convert.ToInt32(reader["Count"]);
                            shutdown_period period = new shutdown_period();
                            period.startTime = startTime;
                            period.endTime = endTime;
                            // With a count of 0 UList stays null, matching the writer.
                            if (uCnt > 0)
                            {
                                period.UList = new List<int>();
                                for (int k = 0; k < uCnt; k++)
                                {
                                    int utime;
                                    if (reader.ReadToFollowing("UTime"))
                                    {                                        
                                         // A non-integer UTime throws and ends the load through
                                         // the catch.
                                         utime = reader.ReadElementContentAsInt();
                                    }
                                    else
                                    {
                                        MessageBox.Show("Missing UTime Element", "Load Period XML File Failed");
                                        throw new Exception();
                                    }
                                    period.UList.Add(utime);
                                }
                            }
                            bb.InsertShutdownPeriod(period);
                        }
                        _bxbs.Add(bb);

                    } // for i
                }
            }
            catch
            {
                // Instances read before the failure are dropped; the tree was already cleared and
                // _datFiles stays null, so the form shows nothing.
                _bxbs.Clear();
                return;
            }

            // Tree and file cache are rebuilt only after the whole file was read.
            _initTree();
            _datFiles = new datFile[_bxbs.Count];
        }

        /// <summary>
        /// Data files are closed first; the close is logged with the form's DialogResult before the
        /// handlers are unregistered.
        /// </summary>
        private void shutdownBrowser_FormClosed(object sender, FormClosedEventArgs e)
        {
            _datFilesClear();
            CmdCenter.LogCmd(NAME_EVT_shutdownErrorBrowser_FormClosed, new object[] { DialogResult });
            _unregisterCommands();
        }

        /// <summary>
        /// Replays a logged close: restores the recorded DialogResult, closes the form on its own
        /// thread, using Invoke when called from another one, then pairs CmdCenter.CloseDialog with
        /// the ShowDialog call made when the form was shown.
        /// </summary>
        private void EVT_shutdownErrorBrowser_FormClosed(object[] argus)
        {
            DialogResult = (DialogResult)argus[0];

            if (this.InvokeRequired)
            {
                Action DoFormClose = delegate ()
                {
                    this.Close();
                };

                this.Invoke(DoFormClose);
            }
            else
            {
                Close();
            }

            CmdCenter.CloseDialog();
        }

        private void shutdownErrorBrowser_Shown(object sender, EventArgs e)
        {
            // Commands are registered only once the form is shown, and stay registered until
            // FormClosed unregisters them.
            _registerCommands();
            CmdCenter.ShowDialog();
        }

        //
        // Command process
        //
        private void _registerCommands()
        {
            // The declared parameter types match the object arrays each handler casts: an int
            // array, a string, a string and bool, and a DialogResult.
            CmdCenter.RegCmd(NAME_EVT_treeView_Error_AfterSelect, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_ARRAY_INT }, EVT_treeView_Error_AfterSelect);
            CmdCenter.RegCmd(NAME_CMD_loadErrorFile, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_STRING }, CMD_loadErrorFile);
            CmdCenter.RegCmd(NAME_CMD_saveErrorFile, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_STRING, CmdCenter.PARAM_TYPE.PARAM_BOOL }, CMD_saveErrorFile);
            CmdCenter.RegCmd(NAME_EVT_shutdownErrorBrowser_FormClosed, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_DIALOG_RESULT }, EVT_shutdownErrorBrowser_FormClosed);
        }

        private void _unregisterCommands()
        {
            CmdCenter.UnregCmd(NAME_EVT_treeView_Error_AfterSelect);
            CmdCenter.UnregCmd(NAME_CMD_loadErrorFile);
            CmdCenter.UnregCmd(NAME_CMD_saveErrorFile);
            CmdCenter.UnregCmd(NAME_EVT_shutdownErrorBrowser_FormClosed);
        }
    }
}
