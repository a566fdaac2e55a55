/*
 * Shows beat-by-beat comparison mismatches in a three-level tree: test annotation file, then
 * beat-pair code, then reference/test time pair. Choosing a time pair opens that record's header
 * and signal files once and hands both times to annCtrl. Given no instances, the form starts in
 * Load mode and fills itself from a saved XML file. Save and load run as named CmdCenter commands,
 * and tree selections and closing are logged there too; the commands are registered on Shown and
 * unregistered on FormClosed. _bxbs and _datFiles are parallel arrays indexed by top-level node
 * index, and _datFiles is rebuilt after every load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
#region [欲改用場.Net, 轉此declaration]
using System.Data;
using System.Linq;
#endregion

namespace LanviRio
{
    /// <summary>
    /// TAF的類型需為LUT，且offset需為0
    /// </summary>
    public partial class bxbErrorBrowser : Form
    {
        const double WIN_HALF_SEC = 1.0; // +-1秒，沒錯這邊是秒，不是BEAT或SECOND
        /// <summary>
        /// Comparison results in the same order as the top-level tree nodes, so a node's Index
        /// selects its entry here and in _datFiles.
        /// </summary>
        List<bxb> _bxbs = new List<bxb>();
        /// <summary>
        /// Opened signal files, one slot per _bxbs entry. A slot stays null until a time pair under
        /// that file is first selected. _datFilesClear closes them all and sets the array to null.
        /// </summary>
        datFile[] _datFiles;

        #region CMD_NAMES
        /// <summary>
        /// Each name is used both when logging or running a command and when registering its
        /// handler, so the two places must use the same constant.
        /// </summary>
        const string NAME_EVT_treeView_Error_AfterSelect = "bxbErrorBrowser_treeView_Error_AfterSelect";
        const string NAME_CMD_loadErrorFile = "bxbErrorBrowser_loadErrorFile";
        const string NAME_CMD_saveErrorFile = "bxbErrorBrowser_saveErrorFile";
        const string NAME_EVT_bxbErrorBrowser_FormClosed = "bxbErrorBrowser_FormClosed";
        #endregion


        /// <summary>
        /// A null argument means Load mode, and the button text "Load" is the only flag for it,
        /// which button_Save_Click checks. In that case _bxbs stays empty and _datFiles stays null.
        /// </summary>
        public bxbErrorBrowser(bxb[] instances)
        {
            InitializeComponent();
            button_Save.Select();

            if (instances == null)
            {
                button_Save.Text = "Load";
                return;
            }

            // Null entries are skipped, so tree and _datFiles indices follow _bxbs, not positions
            // in instances.
            for(int ii=0; ii<instances.Length; ii++)
            {
                if (instances[ii] != null)
                    _bxbs.Add(instances[ii]);
            }
            _initTree();
            // Allocated after filtering so its length equals _bxbs.Count.
            _datFiles = new datFile[_bxbs.Count];
        }

        /// <summary>
        /// Adds one top-level node per result, labelled with the file name and the sum of all pair
        /// counts in the 7x7 matrix. For example, non-null cells holding 3 and 2 pairs give
        /// "name(5)". It does not clear existing nodes, so CMD_loadErrorFile clears the tree before
        /// calling it. Child nodes are built later, on selection.
        /// </summary>
        private void _initTree()
        {
            for (int ii = 0; ii < _bxbs.Count; ii++)
            {
                bxb instance = _bxbs[ii];
                int totalCount = 0;
                var pairsMatrix = instance.getTimePairList();
                // Assumes getTimePairList returns an array of at least 7 by 7. Null cells mean
                // that beat pair has no entries.
                for (int jj = 0; jj < 7; jj++)
                {
                    for (int kk = 0; kk < 7; kk++)
                    {
                        if (pairsMatrix[jj, kk] != null)
                            totalCount += pairsMatrix[jj, kk].Count;
                    }
                }
                string nodeText = Path.GetFileName(instance._testAnnFile) + "(" + totalCount + ")";
                treeView_Error.Nodes.Add(nodeText);
            }
        }

        #region EVENT_HANDLE

        /// <summary>
        /// Level 0 builds that file's children once, level 1 only expands on a mouse click, and
        /// level 2 opens the record files and loads the pair. Every path that doesn't return early
        /// then logs the selection.
        /// </summary>
        private void treeView_Error_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;

            if (0 == node.Level)
            {
                // Children are built only when the node has none, so selecting it again does not
                // add duplicates.
                if (0 == node.GetNodeCount(false))
                {
                    bxb instance = _bxbs[e.Node.Index];
                    label_AnnFile.Text = instance._testAnnFile;
                    label_DB.Text = instance.database;
                    label_Record.Text = instance.record;

                    int totalCount = 0;
                    var pairsMatrix = instance.getTimePairList();
                    for (int ii = 0; ii < 7; ii++)
                    {
                        for (int jj = 0; jj < 7; jj++)
                        {
                            if (pairsMatrix[ii, jj] != null)
                            {
                                // The empty string makes + concatenate the two codes as text. The
                                // level-2 branch reads the first two characters of this label back
                                // as the beat-pair key, so the count must stay after them.
                                string behavior = ecgmap.idxTOamii(ii, true) + "" + ecgmap.idxTOamii(jj, false) +
                                                  "(" + pairsMatrix[ii, jj].Count + ")";
                                var tn = node.Nodes.Add(behavior);
                                foreach (var pair in pairsMatrix[ii, jj])
                                {
                                    // Children are added in the list's enumeration order. Level-2
                                    // selection later uses the child's Index into
                                    // getTimePairList(behNode), so both must enumerate the same
                                    // way.
                                    string timePair = instance.getTimeStrShort(pair.Key) + "_" + instance.getTimeStrShort(pair.Value);
                                    tn.Nodes.Add(timePair);
                                }
                                totalCount += pairsMatrix[ii, jj].Count;
                            }
                        }
                    }
                    node.Expand();
                }
            }
            else if (1 == node.Level)
            {
                // Programmatic selection, such as replay through EVT_treeView_Error_AfterSelect,
                // arrives with TreeViewAction.Unknown, so it does not expand the node.
                if (TreeViewAction.ByMouse == e.Action)
                    node.Expand();
            }
            else if (2 == node.Level)
            {
                // A time-pair node sits two levels below its file node, whose Index picks the
                // result.
                TreeNode bxbNode = node.Parent.Parent;
                bxb instance = _bxbs[bxbNode.Index];
                label_AnnFile.Text = instance._testAnnFile;
                label_DB.Text = instance.database;
                label_Record.Text = instance.record;

                #region CREATE_FILEINSTANCE
                // Opens the header first, then the signal file, which is opened with that header.
                // Every failure shows a message and returns before caching and before the LOG_CMD
                // block, so the selection isn't logged and the next selection retries.
                if (_datFiles[bxbNode.Index] == null)
                {
                    string database = instance.database;
                    string record = instance.record;

                    if (DBFileBase.MakeHeaFileExist(database, record) == false)
                    {
                        MessageBox.Show(DBFileBase.GetHeaFile(database, record), "File not exist");
                        return;
                    }
                    heaFile hfile = new heaFile();
                    if (hfile.OpenFile(DBFileBase.GetHeaFile(database, record)) == false)
                    {
                        MessageBox.Show(DBFileBase.GetHeaFile(database, record), "Open file failed!");
                        hfile = null;
                        return;
                    }
                    if (DBFileBase.MakeDatFileExist(database, record) == false)
                    {
                        MessageBox.Show(DBFileBase.GetDatFile(database, record), "File not exist");
                        return;
                    }
                    datFile dfile = new datFile();
                    if (dfile.OpenFile(DBFileBase.GetDatFile(database, record), hfile) == false)
                    {
                        MessageBox.Show(DBFileBase.GetDatFile(database, record), "Open file failed!");
                        dfile = null;
                        return;
                    }
                    _datFiles[bxbNode.Index] = dfile;
                }
                #endregion


                datFile datFile = _datFiles[bxbNode.Index];
                // Recovers the two-character beat-pair key from the parent label built at 333.
                string behNode = node.Parent.Text.Substring(0, 2);
                var refOrTestTimes = instance.getTimePairList(behNode);

                // Relies on the child order matching the list order, as noted at 338.
                int timePairIdx = node.Index;
                int refTime = refOrTestTimes[timePairIdx].Key;
                int testTime = refOrTestTimes[timePairIdx].Value;
                // The two key characters, widened to int and cast back to char for LoadPair.
                int refBAmii = behNode[0];
                int testBAmii = behNode[1];
                annCtrl.LoadPair(instance, datFile, (char)refBAmii, (char)testBAmii, refTime, testTime);
            }
            #region LOG_CMD
            {
                // Records the index path from the root to the selected node, filled from the
                // deepest level up. For example, the third pair under the second code of the first
                // file logs [0, 1, 2].
                TreeNode oper = treeView_Error.SelectedNode;
                int[] operNodeIdxs = new int[oper.Level+1];
                for (int ii = oper.Level; ii >= 0; ii--)
                {
                    operNodeIdxs[ii] = oper.Index;
                    oper = oper.Parent;
                }
                CmdCenter.LogCmd(NAME_EVT_treeView_Error_AfterSelect, operNodeIdxs);
            }
            #endregion
        }
        #region EVENT_GENERIC
        /// <summary>
        /// Replays a logged index path by walking Nodes and setting SelectedNode, which raises
        /// AfterSelect again. Deeper levels exist only if the parent's children were already built,
        /// which happens when earlier logged selections are replayed in order.
        /// </summary>
        private void EVT_treeView_Error_AfterSelect(object[] argus)
        {
            int[] operNodeIdxs = (int[])argus[0];
            TreeNode node = treeView_Error.Nodes[operNodeIdxs[0]];
            for (int ii = 1; ii < operNodeIdxs.Length; ii++)
                node = node.Nodes[operNodeIdxs[ii]];
            treeView_Error.SelectedNode = node;
        }
        #endregion

        /// <summary>
        /// The button text picks the mode. Both branches go through CmdCenter.RunCmd instead of
        /// calling the handler directly, so the action is logged. A cancelled dialog does nothing.
        /// </summary>
        private void button_Save_Click(object sender, EventArgs e)
        {
            if (button_Save.Text == "Load")
            {
                OpenFileDialog savedFile = new OpenFileDialog();
                // "*.xml" as the file name acts as the initial filter in the dialog.
                savedFile.FileName = "*.xml";
                if (savedFile.ShowDialog() == DialogResult.OK)
                {
                    #region LOG_CMD
                    CmdCenter.RunCmd(NAME_CMD_loadErrorFile, savedFile.FileName);
                    #endregion
                }
            }
            else
            {
                SaveFileDialog savedFile = new SaveFileDialog();
                // The default name carries a minute-resolution timestamp in the _yyyy_MMdd_HHmm
                // format.
                savedFile.FileName = "bxbError" + DateTime.Now.ToString("_yyyy_MMdd_HHmm") + ".xml";

                if (savedFile.ShowDialog() == DialogResult.OK)
                {
                    #region LOG_CMD
                    // The true argument asks CMD_saveErrorFile to show the success message.
                    CmdCenter.RunCmd(NAME_CMD_saveErrorFile, savedFile.FileName, true);
                    #endregion
                }
            }
        }

        /// <summary>
        /// Calls the save handler directly, bypassing CmdCenter, with the fixed name bxbError.xml
        /// and no success dialog. A failure still shows the error box.
        /// </summary>
        public void ExportToDir(string Dir)
        {
            CMD_saveErrorFile(new object[] { Path.Combine(Dir, "bxbError.xml"), false });
        }

        /// <summary>
        /// Writes a bxbErrors root whose Count is the number of TAF elements. Each TAF carries the
        /// file settings as attributes and has one child per non-null matrix cell, named by its
        /// two-character code, holding alternating RefTime and TestTime elements. CMD_loadErrorFile
        /// reads exactly this layout and order.
        /// </summary>
        private void CMD_saveErrorFile(object[] argus)
        {
            string fileName = (string)argus[0];
            bool showDlg = (bool)argus[1];
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "\t";
                using (XmlWriter writer = XmlWriter.Create(fileName, settings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("bxbErrors");
                    // Count is the number of TAF records, not of errors, and the loader loops this
                    // many times.
                    writer.WriteAttributeString("Count", _bxbs.Count.ToString());


                    foreach (bxb taf in _bxbs)
                    {
                        writer.WriteStartElement("TAF");
                        writer.WriteAttributeString("File", taf._testAnnFile);
                        writer.WriteAttributeString("DB", taf.database);
                        writer.WriteAttributeString("RD", taf.record);
                        writer.WriteAttributeString("Type", fileIF_Util.FileTypeToStr(taf._testType));
                        writer.WriteAttributeString("Freq", taf._testFreq.ToString());
                        writer.WriteAttributeString("Offset", taf._testOffset.ToString());
                        writer.WriteAttributeString("Delay", taf._testDelay.ToString());


                        var pairsMatrix = taf.getTimePairList();
                        for (int ii = 0; ii < 7; ii++)
                        {
                            for (int jj = 0; jj < 7; jj++)
                            {
                                if (pairsMatrix[ii, jj] != null)
                                {
                                    // The element name is the beat-pair code; the loader maps
                                    // Name[0] and Name[1] back to indices.
                                    string behString = ecgmap.idxTOamii(ii, true) + "" + ecgmap.idxTOamii(jj, false);
                                    writer.WriteStartElement(behString);
                                    writer.WriteAttributeString("Count", pairsMatrix[ii, jj].Count.ToString());
                                    foreach (var pair in pairsMatrix[ii, jj])
                                    {
                                        // RefTime must directly precede its TestTime sibling,
                                        // because the loader finds TestTime with
                                        // ReadToNextSibling.
                                        writer.WriteElementString("RefTime", pair.Key.ToString());
                                        writer.WriteElementString("TestTime", pair.Value.ToString());
                                    }
                                    writer.WriteEndElement();
                                }
                            }
                        }
                        writer.WriteEndElement();//TAF
                    }
                    writer.WriteEndElement();//bxbErrors
                    writer.WriteEndDocument();
                }
            }
            catch (Exception x)
            {
                // Any exception while creating or writing the file lands here, and the return
                // skips the success message.
                string text = "Save Error XML File Failed";
                MessageBox.Show(x.Message, text);
                return;
            }

            if (showDlg)
            {
                string text = _bxbs.Count.ToString() + " record(s) have been written in: " + fileName + 
                              "\n\nPlease use Error Browser in Utility to review.";
                MessageBox.Show(text, "Save Error XML File Succeed");
            }
        }

        /// <summary>
        /// Closes every opened signal file, then drops the array. Callers that keep using the form
        /// must allocate a new one, as CMD_loadErrorFile does at its end.
        /// </summary>
        private void _datFilesClear()
        {
            if(_datFiles != null)
            {
                foreach (datFile df in _datFiles)
                {
                    if (df != null)
                        df.CloseFile();
                }
                _datFiles = null;
            }
        }

        /// <summary>
        /// Clears results, files, labels, tree and viewer before parsing, so a failed load leaves
        /// an empty browser. Parsing is forward-only in document order. A missing header or Count
        /// returns early, which also skips the tree rebuild and _datFiles allocation. Later
        /// problems show a message and throw to the catch.
        /// </summary>
        private void CMD_loadErrorFile(object[] argus)
        {
            string fileName = (string)argus[0];
            _bxbs.Clear();
            _datFilesClear();
            label_AnnFile.Text = label_DB.Text = label_Record.Text = null;
            treeView_Error.Nodes.Clear();
            annCtrl.Clear();

            try
            {
                using (XmlReader reader = XmlReader.Create(fileName))
                {
                    if (!reader.ReadToFollowing("bxbErrors"))
                    {
                        MessageBox.Show("Missing bxbErrors header", "Load Error XML File Failed");
                        return;
                    }

                    #region GET_TOTAL_ERROR_COUNT
                    if (reader["Count"] == null)
                    {
                        MessageBox.Show("Missing Count attribute in bxbErrors", "Load Error XML File Failed");
                        return;
                    }
                    int errorCount = Convert.ToInt32(reader["Count"]);
                    #endregion

                    #region FOREACH_TAFNODE
                    // Reads as many TAF elements as the root Count states; ReadToFollowing finds
                    // the next TAF anywhere later in the file.
                    for (int ii = 0; ii < errorCount; ii++)
                    {
                        if (!reader.ReadToFollowing("TAF"))
                        {
                            MessageBox.Show("Missing TAF header", "Load Error XML File Failed");
                            throw new Exception();
                        }

                        #region TAF_PART
                        // Each required attribute is checked before conversion. A malformed number
                        // throws from Convert without a message and is handled by the same catch.
                        bxb taf = new bxb();

                        if (reader["File"] == null)
                        {
                            MessageBox.Show("Missing File attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        taf._testAnnFile = reader["File"];

                        if (reader["DB"] == null)
                        {
                            MessageBox.Show("Missing DB attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        taf.SetDatabase(reader["DB"]);

                        if (reader["RD"] == null)
                        {
                            MessageBox.Show("Missing RD attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        taf.SetRecord(reader["RD"]);

                        if (reader["Type"] == null)
                        {
                            MessageBox.Show("Missing Type attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        taf._testType = fileIF_Util.StrToFileType(reader["Type"]);

                        if (reader["Freq"] == null)
                        {
                            MessageBox.Show("Missing Freq attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        taf._testFreq = Convert.ToDouble(reader["Freq"]);
                        if (reader["Offset"] == null)
                        {
                            MessageBox.Show("Missing Offset attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        taf._testOffset = Convert.ToInt32(reader["Offset"]);

                        if (reader["Delay"] == null)
                        {
                            MessageBox.Show("Missing Delay attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        taf._testDelay = Convert.ToDouble(reader["Delay"]);
                        #endregion


                        // The save writes a record without mismatches as an empty TAF element.
                        if (reader.IsEmptyElement)
                        {
                            _bxbs.Add(taf);
                            continue;
                        }

                        #region BEHAVIOR_PART
                        // After the TAF start tag, each start element is a beat-pair element.
                        // IsStartElement first skips whitespace. End tags other than TAF are
                        // passed over, and the TAF end tag finishes this record.
                        while (reader.Read())
                        {
                            if (reader.IsStartElement())    //B/O start tag
                            {
                                // Reverses the idxTOamii mapping used when saving, turning the two
                                // name characters back into matrix indices.
                                int refB = ecgmap.amiiTOidx((char)reader.Name[0]);
                                int testB = ecgmap.amiiTOidx((char)reader.Name[1]);
                                if (reader["Count"] == null)
                                {
                                    MessageBox.Show("Missing Count attribute in " + reader.Name, "Load Error XML File Failed");
                                    throw new Exception();
                                }
                                int pairCount = Convert.ToInt32(reader["Count"]);

                                for (int jj = 0; jj < pairCount; jj++)
                                {
                                    int refTime, testTime;
                                    // Reads pairCount pairs. Each RefTime is found anywhere ahead,
                                    // and its TestTime must be a following sibling.
                                    if (reader.ReadToFollowing("RefTime"))
                                        refTime = reader.ReadElementContentAsInt();
                                    else
                                    {
                                        MessageBox.Show("Missing RefTime Element", "Load Error XML File Failed");
                                        throw new Exception();
                                    }
                                    if (reader.ReadToNextSibling("TestTime"))
                                        testTime = reader.ReadElementContentAsInt();
                                    else
                                    {
                                        MessageBox.Show("Missing TestTime Element", "Load Error XML File Failed");
                                        throw new Exception();
                                    }
                                    #region INSERT_KEYVAL
                                    taf.InsertPairMatrix(refB, testB, refTime, testTime);
                                    #endregion
                                }
                            }
                            else    //end tag of TAF
                            {
                                if (reader.Name != "TAF")
                                    continue;
                                // A record is added only once its TAF end tag is reached.
                                _bxbs.Add(taf);
                                break;
                            }
                        }
                        #endregion
                    }
                    #endregion
                }
            }
            catch
            {
                // Any failure discards every record read so far, including complete earlier ones,
                // and the tree is rebuilt empty.
                _bxbs.Clear();
            }
            // Rebuilds the top-level nodes and allocates fresh file slots sized to what was
            // loaded.
            _initTree();
            _datFiles = new datFile[_bxbs.Count];
        }

        /// <summary>
        /// Closes signal files, logs the dialog result while the commands are still registered, and
        /// then unregisters them.
        /// </summary>
        private void bxbErrorBrowser_FormClosed(object sender, FormClosedEventArgs e)
        {
            _datFilesClear();
            #region LOG_CMD
            CmdCenter.LogCmd(NAME_EVT_bxbErrorBrowser_FormClosed, DialogResult);
            #endregion
            _unregisterCommands();
        }
        /// <summary>
        /// Replays a logged close by restoring the dialog result and closing the form, using Invoke
        /// when the call comes from a thread other than the form's own.
        /// </summary>
        private void EVT_bxbErrorBrowser_FormClosed(object[] argus)
        {
            DialogResult = (DialogResult)argus[0];
            if (this.InvokeRequired)
                this.Invoke(new Action(() =>
                {
                    this.Close();
                }));
            else
            {
                this.Close();
            }
            
            CmdCenter.CloseDialog();
        }

        /// <summary>
        /// Commands are registered only once the form is shown, so they exist just while it is
        /// open.
        /// </summary>
        private void bxbErrorBrowser_Shown(object sender, EventArgs e)
        {
            _registerCommands();
            CmdCenter.ShowDialog();
        }

        /// <summary>
        /// Each parameter-type list matches, position by position, the casts its handler makes on
        /// argus: an int path; a file name; a file name and a flag; and a DialogResult.
        /// </summary>
        private void _registerCommands()
        {
            CmdCenter.RegCmd(NAME_EVT_treeView_Error_AfterSelect,
            new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_ARRAY_INT },
            EVT_treeView_Error_AfterSelect);

            CmdCenter.RegCmd(NAME_CMD_loadErrorFile,
            new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_STRING },
            CMD_loadErrorFile);

            CmdCenter.RegCmd(NAME_CMD_saveErrorFile,
            new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_STRING, CmdCenter.PARAM_TYPE.PARAM_BOOL },
            CMD_saveErrorFile);

            CmdCenter.RegCmd(NAME_EVT_bxbErrorBrowser_FormClosed,
            new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_DIALOG_RESULT },
            EVT_bxbErrorBrowser_FormClosed);
        }

        private void _unregisterCommands()
        {
            CmdCenter.UnregCmd(NAME_EVT_treeView_Error_AfterSelect);
            CmdCenter.UnregCmd(NAME_CMD_loadErrorFile);
            CmdCenter.UnregCmd(NAME_CMD_saveErrorFile);
            CmdCenter.UnregCmd(NAME_EVT_bxbErrorBrowser_FormClosed);
        }
        #endregion
    }
}
