/*
 * Browses, saves and reloads the run errors found by run-by-run comparisons, with one root tree
 * node per comparison record. Records come either from the constructor or from an XML file read by
 * CMD_loadErrorFile, and both paths end in _initTree, which adds one root node per record so that
 * root index, _rxrs index and _datFiles index always refer to the same record. Selecting a run
 * node opens that record's header and data files once, caches them, and passes the run to the
 * annotation control. Selections, load, save and close go through CmdCenter under the name
 * constants, and those names are registered only between the Shown and FormClosed events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace LanviRio
{
    public partial class rxrErrorBrowser : Form
    {
        // 1. obj
        private List<rxr> _rxrs = new List<rxr>();
        /// <summary>
        /// Parallel to _rxrs: slot i holds the opened data file for record i, filled the first time
        /// one of that record's runs is selected, and null when nothing is open. The whole array is
        /// null in Load mode until a file has been loaded.
        /// </summary>
        private datFile[] _datFiles;

        // 2. cmd
        private const string NAME_EVT_treeView_Error_AfterSelect = "rxrErrorBrowser_treeView_Error_AfterSelect";
        /// <summary>
        /// NAME_CMD names are run through CmdCenter.RunCmd from button clicks, while NAME_EVT names
        /// are only logged after the UI has already acted, so they can be replayed later.
        /// </summary>
        private const string NAME_CMD_loadErrorFile = "rxrErrorBrowser_loadErrorFile";
        private const string NAME_CMD_saveErrorFile = "rxrErrorBrowser_saveErrorFile";
        private const string NAME_EVT_rxrErrorBrowser_FormClosed = "rxrErrorBrowser_FormClosed";

        // 3. init
        public rxrErrorBrowser(rxr[] instances)
        {
            // Controls must exist before button_Save and the tree are used below.
            InitializeComponent();

            // Gives the Save/Load button the initial focus.
            button_Save.Select();

            // A null array puts the form in Load mode: the button caption becomes the flag that
            // button_Save_Click tests, and _rxrs and _datFiles stay empty and null until a file is
            // loaded.
            if (instances == null)
            {
                button_Save.Text = "Load";
                return;
            }

            // Null entries are skipped, so the root node index matches the position in _rxrs, not
            // the position in instances.
            for (int i = 0; i < instances.Length; i++)
            {
                if (instances[i] != null)
                    _rxrs.Add(instances[i]);
            }

            // Must run after _rxrs is filled, because one root node is added for each record in
            // list order.
            _initTree();

            // Sized after filtering so that each root node index is a valid slot.
            _datFiles = new datFile[_rxrs.Count];
        }

        // 4. method
        public void ExportToDir(string Dir)
        {
            // The file name is fixed, so a second export to the same directory replaces the
            // earlier file.
            string annFile = System.IO.Path.Combine(Dir, "rxrError.xml");

            // Calls the handler directly instead of through CmdCenter.RunCmd, so it works even
            // before the form is shown and the commands are registered. The false flag suppresses
            // the success message box, though a failed write still shows its error box.
            CMD_saveErrorFile(new object[] { annFile, false });
        }

        // 6. function
        private void _initTree()
        {
            // Adds one root node per record, labelled with the annotation file name and the total
            // number of runs in its four groups; CMD_saveErrorFile later reads this count back
            // from the label text.
            for (int i = 0; i < _rxrs.Count; i++)
            {
                rxr erb = _rxrs[i];

                int count = 0;
                // The first array index picks the group (0 for SE, 1 for +P), and only indices 2
                // to 6 on one axis and 0 to 6 on the other are scanned here and everywhere else in
                // this class.
                List<rxr_run>[,,] runM = erb.getRunList();

                // SE group: cells [0, j, k] with j from 2 to 6 and k from 0 to 6; null cells hold
                // no runs.
                for (int j = 2; j < 7; j++)
                {
                    for (int k = 0; k < 7; k++)
                    {
                        if (runM[0, j, k] != null)
                            count += runM[0, j, k].Count;
                    }
                }

                // +P group uses the transposed order [1, k, j], so the 2-to-6 range falls on the
                // third index instead of the second.
                for (int j = 2; j < 7; j++)
                {
                    for (int k = 0; k < 7; k++)
                    {
                        if (runM[1, k, j] != null)
                            count += runM[1, k, j].Count;
                    }
                }

                // The S lists are scanned with the same index ranges and group order as the plain
                // lists.
                List<rxr_run>[,,] runSM = erb.getSRunList();

                for (int j = 2; j < 7; j++)
                {
                    for (int k = 0; k < 7; k++)
                    {
                        if (runSM[0, j, k] != null)
                            count += runSM[0, j, k].Count;
                    }
                }

                for (int j = 2; j < 7; j++)
                {
                    for (int k = 0; k < 7; k++)
                    {
                        if (runSM[1, k, j] != null)
                            count += runSM[1, k, j].Count;
                    }
                }

                // Example: one run in runM[0, 3, 1] and two in runSM[1, 0, 5] give a label such as
                // "rec.atr(3)". Only the file name is shown, not its directory.
                string nodeName = Path.GetFileName(erb._testAnnFile) + "(" + count.ToString() + ")";

                // Nodes are appended, so their Index equals i as long as the tree was empty before
                // this call, which the constructor and CMD_loadErrorFile both ensure.
                treeView_Error.Nodes.Add(nodeName);
            }
        }

        /// <summary>
        /// Handles user selections and replayed ones by node depth: 0 is a record, 1 is a group,
        /// and 2 is a single run. Every path that does not return early ends by logging the
        /// selected node's index path.
        /// </summary>
        private void treeView_Error_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            
            // The record labels are refreshed each time a root is selected, not only on the first
            // selection.
            if (node.Level == 0)
            {
                rxr erb = _rxrs[e.Node.Index];
                
                label_AnnFile.Text = erb._testAnnFile;
                label_DB.Text = erb.database;
                label_Record.Text = erb.record;

                // Children are built on first selection only; reselecting a root that already has
                // children keeps the built subtree, and the selection is still logged.
                if (node.GetNodeCount(true) == 0)
                {
                    // Four group nodes are always added in the fixed order SE, +P, S SE, S +P,
                    // even when a group has no runs and its count is 0.
                    TreeNode Vs = node.Nodes.Add("VEB SE");

                    int count = 0;
                    List<rxr_run>[,,] runM = erb.getRunList();
                
                    // Each child is named from its cell indices, for example runM[0, 3, 1] gives
                    // "V3v1", followed by the run's short start and end times. The level 2 branch
                    // later reads the digits back from characters 1 and 3 of this text.
                    for (int j = 2; j < 7; j++)
                    {
                        for (int k = 0; k < 7; k++)
                        {
                            if (runM[0, j, k] != null)
                            {
                                count += runM[0, j, k].Count;

                                List<rxr_run> run = runM[0, j, k];
                                for (int i = 0; i < run.Count; i++)
                                {
                                    rxr_run Run = run[i];
                                    string nodeName = "V" + j.ToString() + "v" + k.ToString() + " " + erb.getTimeStrShort(Run.startTime) + " ~ " + erb.getTimeStrShort(Run.endTime);
                                    TreeNode child = Vs.Nodes.Add(nodeName);
                                    // The tag is the run's position inside its own cell list, not
                                    // inside the group, so two children of one group can carry the
                                    // same tag.
                                    child.Tag = i;
                                }
                            }
                        }
                    }

                    // The count is appended only after all children exist, for example "VEB
                    // SE(4)".
                    Vs.Text += "(" + count.ToString() + ")";

                    TreeNode vs = node.Nodes.Add("VEB +P");

                    count = 0;
                
                    for (int j = 2; j < 7; j++)
                    {
                        for (int k = 0; k < 7; k++)
                        {
                            // Reads cell [1, k, j] but names the node "v" + j + "V" + k, so the
                            // third array index comes first in the text; the level 2 branch swaps
                            // the digits back when it builds the key.
                            if (runM[1, k, j] != null)
                            {
                                count += runM[1, k, j].Count;

                                List<rxr_run> run = runM[1, k, j];
                                for (int i = 0; i < run.Count; i++)
                                {
                                    rxr_run Run = run[i];
                                    string nodeName = "v" + j.ToString() + "V" + k.ToString() + " " + erb.getTimeStrShort(Run.startTime) + " ~ " + erb.getTimeStrShort(Run.endTime);
                                    TreeNode child = vs.Nodes.Add(nodeName);
                                    child.Tag = i;
                                }
                            }
                        }
                    }

                    vs.Text += "(" + count.ToString() + ")";

                    // S lists follow the same pattern, with 'S' and 's' as the first character in
                    // place of 'V' and 'v'; that first letter tells the level 2 branch which kind
                    // of list to read.
                    TreeNode SVs = node.Nodes.Add("SVEB SE");

                    count = 0;
                    List<rxr_run>[,,] runSM = erb.getSRunList();

                    for (int j = 2; j < 7; j++)
                    {
                        for (int k = 0; k < 7; k++)
                        {
                            if (runSM[0, j, k] != null)
                            {
                                count += runSM[0, j, k].Count;

                                List<rxr_run> run = runSM[0, j, k];
                                for (int i = 0; i < run.Count; i++)
                                {
                                    rxr_run Run = run[i];
                                    string nodeName = "S" + j.ToString() + "s" + k.ToString() + " " + erb.getTimeStrShort(Run.startTime) + " ~ " + erb.getTimeStrShort(Run.endTime);
                                    TreeNode child = SVs.Nodes.Add(nodeName);
                                    child.Tag = i;
                                }
                            }
                        }
                    }
                    SVs.Text += "(" + count.ToString() + ")";

                    TreeNode svs = node.Nodes.Add("SVEB +P");

                    count = 0;
                
                    for (int j = 2; j < 7; j++)
                    {
                        for (int k = 0; k < 7; k++)
                        {
                            if (runSM[1, k, j] != null)
                            {
                                count += runSM[1, k, j].Count;

                                List<rxr_run> run = runSM[1, k, j];
                                for (int i = 0; i < run.Count; i++)
                                {
                                    rxr_run Run = run[i];
                                    string nodeName = "s" + j.ToString() + "S" + k.ToString() + " " + erb.getTimeStrShort(Run.startTime) + " ~ " + erb.getTimeStrShort(Run.endTime);
                                    TreeNode child = svs.Nodes.Add(nodeName);
                                    child.Tag = i;
                                }
                            }
                        }
                    }

                    svs.Text += "(" + count.ToString() + ")";

                    // Expands only when the children were just built; an already built record
                    // keeps its current expansion.
                    node.Expand();
                }
            }
            else if (1 == node.Level)
            {
                // Group nodes expand only on mouse selection, so a programmatic or replayed
                // selection of a group leaves it collapsed.
                if (e.Action == TreeViewAction.ByMouse)
                    node.Expand();
            }
            else if (2 == node.Level)
            {
                // A run node's grandparent is its record root, and the root's index selects both
                // the record and its cached data file.
                TreeNode parent = node.Parent.Parent;
                
                rxr erb = _rxrs[parent.Index];

                label_AnnFile.Text = erb._testAnnFile;
                label_DB.Text = erb.database;
                label_Record.Text = erb.record;

                datFile erbRun;
                // Opens the header file and then the data file for this record only once. On any
                // failure a message is shown and the handler returns before the cache is set and
                // before the selection is logged, so the next selection tries again.
                if (_datFiles[parent.Index] == null)
                {
                    string database = erb.database;
                    string recordName = erb.record;

                    // The header must exist and open before the data file, because the data file
                    // is opened with the header object.
                    if (!DBFileBase.MakeHeaFileExist(database, recordName, false, null))
                    {
                        MessageBox.Show(DBFileBase.GetHeaFile(database, recordName), "File not exist");
                        return;
                    }

                    heaFile hea = new heaFile();

                    if (!hea.OpenFile(DBFileBase.GetHeaFile(database, recordName)))
                    {
                        MessageBox.Show(DBFileBase.GetHeaFile(database, recordName), "Open file failed!");
                        hea = null;
                        return;
                    }

                    if (!DBFileBase.MakeDatFileExist(database, recordName, false, null))
                    {
                        MessageBox.Show(DBFileBase.GetDatFile(database, recordName), "File not exist");
                        return;
                    }

                    datFile dat = new datFile();

                    if (!dat.OpenFile(DBFileBase.GetDatFile(database, recordName), hea))
                    {
                        MessageBox.Show(DBFileBase.GetDatFile(database, recordName), "Open file failed!");
                        dat = null;
                        return;
                    }

                    // Cached until _datFilesClear closes every open file on load or close.
                    _datFiles[parent.Index] = dat;
                }

                erbRun = _datFiles[parent.Index];

                // Upper-case first letters ('V', 'S') mark SE nodes and lower-case ones mark +P
                // nodes; 'S' or 's' also selects the S lists.
                bool bV = (node.Text[0] == 'V' || node.Text[0] == 'S') ? true : false;

                string key;
                rxr_run run;
                bool bS;

                if (bV)
                {
                    // Builds the key as the group letter followed by the second and third array
                    // indices. Example: "V3v1" gives key "S31" and bS false, so the run is
                    // getRunList("S31") at the tag position.
                    key = "S" + node.Text[1].ToString() + node.Text[3].ToString();
                    if ((bS = (node.Text[0] == 'S')) == true)
                        run = erb.getSRunList(key)[(int)node.Tag];
                    else
                        run = erb.getRunList(key)[(int)node.Tag];
                }
                else
                {
                    // Swaps the displayed digits back into array order. Example: "s5S0" came from
                    // runSM[1, 0, 5], so the key is "P05" and bS is true, giving
                    // getSRunList("P05") at the tag position.
                    key = "P" + node.Text[3].ToString() + node.Text[1].ToString();
                    if ((bS = (node.Text[0] == 's')) == true)
                        run = erb.getSRunList(key)[(int)node.Tag];
                    else
                        run = erb.getRunList(key)[(int)node.Tag];
                }

                // Passes the record, its cached data file, the run, and both flags to the
                // annotation control for display.
                annCtrl.LoadRun(erb, erbRun, run, bV, bS);
            }


            // Records the selection as child indices from the root down, for example root 1, group
            // 2, run 5 gives [1, 2, 5], which EVT_treeView_Error_AfterSelect walks back down.
            TreeNode nNode = treeView_Error.SelectedNode;
            // The array length is the node depth plus one, so a root selection logs a single
            // index.
            int[] path = new int[nNode.Level + 1];
            for (int j = nNode.Level; j >= 0; j--)
            {
                path[j] = nNode.Index;
                nNode = nNode.Parent;
            }
            // Logged after the UI has already changed, so a replay of this command is the only
            // thing that runs EVT_treeView_Error_AfterSelect.
            CmdCenter.LogCmd(NAME_EVT_treeView_Error_AfterSelect, new object[] { path });
        }

        /// <summary>
        /// Replays a logged selection by walking the index path from a root node. Each index must
        /// exist in the current tree, so a run path can be replayed only after its record root has
        /// been selected and its children built.
        /// </summary>
        private void EVT_treeView_Error_AfterSelect(object[] argus)
        {
            int[] path = (int[])argus[0];
            TreeNode nNode = treeView_Error.Nodes[path[0]];

            for (int i = 1; i < path.Length; i++)
            {
                nNode = nNode.Nodes[path[i]];
            }

            // Setting SelectedNode raises AfterSelect again, which rebuilds, loads and displays
            // exactly as a user selection would.
            treeView_Error.SelectedNode = nNode;
        }


        /// <summary>
        /// The button caption chooses the mode: "Load" is set only by the constructor when it
        /// receives a null array, and every other caption means save.
        /// </summary>
        private void button_Save_Click(object sender, EventArgs e)
        {
            if (button_Save.Text == "Load")
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.FileName = "*.xml";

                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                CmdCenter.RunCmd(NAME_CMD_loadErrorFile, new object[] { dlg.FileName });
            }
            else
            {
                SaveFileDialog dlg = new SaveFileDialog();
                // The suggested name embeds the current time in the _yyyy_MMdd_HHmm format, so
                // saves made in different minutes get different default names.
                dlg.FileName = "rxrError" + DateTime.Now.ToString("_yyyy_MMdd_HHmm") + ".xml";

                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                // The second argument turns on the success message box, unlike ExportToDir.
                CmdCenter.RunCmd(NAME_CMD_saveErrorFile, new object[] { dlg.FileName, true });
            }
        }

        /// <summary>
        /// Writes every record as a TAF element with its settings and all of its runs. argus[0] is
        /// the target path and argus[1] says whether to announce success; any exception is shown in
        /// a message box and ends the method without that announcement.
        /// </summary>
        private void CMD_saveErrorFile(object[] argus)
        {
            string XMLFile = (string)argus[0];
            bool bShowMessageBox = (bool)argus[1];

            try
            {
                // 1. XMLWriterSettings
                XmlWriterSettings ws = new XmlWriterSettings();
                // Tab indentation only affects layout; the reader in CMD_loadErrorFile finds
                // elements by name.
                ws.Indent = true;
                ws.IndentChars = "\t";

                // 2. XMLWriter
                using (XmlWriter writer = XmlWriter.Create(XMLFile, ws))
                {
                    // 2.1. document
                    writer.WriteStartDocument();

                    // 2.3. element - root
                    writer.WriteStartElement("rxrErrors");
                    // The loader reads exactly this many TAF elements.
                    writer.WriteAttributeString("Count", _rxrs.Count.ToString());

                    for (int i = 0; i < _rxrs.Count; i++)
                    {
                        rxr erb = _rxrs[i];

                        // 2.4 element - TAF
                        writer.WriteStartElement("TAF");
                        writer.WriteAttributeString("File", erb._testAnnFile);
                        writer.WriteAttributeString("DB", erb.database);
                        writer.WriteAttributeString("RD", erb.record);
                        writer.WriteAttributeString("Type", fileIF_Util.FileTypeToStr(erb._testType));
                        writer.WriteAttributeString("Freq", erb._testFreq.ToString());
                        writer.WriteAttributeString("Offset", erb._testOffset.ToString());
                        writer.WriteAttributeString("Delay", erb._testDelay.ToString());

                        // The TAF Count is taken from the root node label, which relies on node i
                        // being record i and on the label still ending in "(n)".
                        string nodeText = treeView_Error.Nodes[i].Text;
                        int index = nodeText.LastIndexOf('(');
                        // Takes the text between the last '(' and the final character. Example:
                        // "a(12)" has length 5 and '(' at 1, so Substring(2, 2) gives "12".
                        string countStr = nodeText.Substring(index + 1, nodeText.Length - index - 2);
                        writer.WriteAttributeString("Count", countStr);

                        List<rxr_run>[,,] runM = erb.getRunList();

                        // Runs are written in group order SE, +P, S SE, S +P. The loader does not
                        // depend on this order, because each run carries its own Type.
                        for (int j = 2; j < 7; j++)
                        {
                            for (int k = 0; k < 7; k++)
                            {
                                if (runM[0, j, k] != null)
                                {
                                    foreach (rxr_run run in runM[0, j, k])
                                    {
                                        writer.WriteStartElement("Run");

                                        // The Type is a kind letter plus the second and third
                                        // array indices, each a single digit because the ranges
                                        // stop at 6. Example: a run in runM[0, 3, 1] gets "V31".
                                        string type = "V" + j.ToString() + k.ToString();
                                        writer.WriteAttributeString("Type", type);
                                        writer.WriteAttributeString("Start", run.startTime.ToString());
                                        writer.WriteAttributeString("End", run.endTime.ToString());

                                        writer.WriteStartElement("TimeLabelArrayA");
                                        // Each array element becomes a Time element followed by a
                                        // Label element, and the Count attribute tells the loader
                                        // how many pairs to read.
                                        writer.WriteAttributeString("Count", run.timeLabelArrayA.Length.ToString());
                                        foreach (KeyValuePair<int, char> itL in run.timeLabelArrayA)
                                        {
                                            writer.WriteElementString("Time", itL.Key.ToString());
                                            writer.WriteElementString("Label", itL.Value.ToString());
                                        }
                                        writer.WriteEndElement();

                                        writer.WriteStartElement("TimeLabelArrayB");
                                        writer.WriteAttributeString("Count", run.timeLabelArrayB.Length.ToString());
                                        foreach (KeyValuePair<int, char> itL in run.timeLabelArrayB)
                                        {
                                            writer.WriteElementString("Time", itL.Key.ToString());
                                            writer.WriteElementString("Label", itL.Value.ToString());
                                        }
                                        writer.WriteEndElement();

                                        writer.WriteEndElement();
                                    }
                                }
                            }
                        }

                        // For [1, k, j] the Type is "v" + k + j, again the second then the third
                        // index; for example runM[1, 0, 5] gives "v05", so the loader can use the
                        // same digit positions for every kind.
                        for (int j = 2; j < 7; j++)
                        {
                            for (int k = 0; k < 7; k++)
                            {
                                if (runM[1, k, j] != null)
                                {
                                    foreach (rxr_run run in runM[1, k, j])
                                    {
                                        writer.WriteStartElement("Run");

                                        string type = "v" + k.ToString() + j.ToString();
                                        writer.WriteAttributeString("Type", type);
                                        writer.WriteAttributeString("Start", run.startTime.ToString());
                                        writer.WriteAttributeString("End", run.endTime.ToString());

                                        writer.WriteStartElement("TimeLabelArrayA");
                                        writer.WriteAttributeString("Count", run.timeLabelArrayA.Length.ToString());
                                        foreach (KeyValuePair<int, char> itL in run.timeLabelArrayA)
                                        {
                                            writer.WriteElementString("Time", itL.Key.ToString());
                                            writer.WriteElementString("Label", itL.Value.ToString());
                                        }
                                        writer.WriteEndElement();

                                        writer.WriteStartElement("TimeLabelArrayB");
                                        writer.WriteAttributeString("Count", run.timeLabelArrayB.Length.ToString());
                                        foreach (KeyValuePair<int, char> itL in run.timeLabelArrayB)
                                        {
                                            writer.WriteElementString("Time", itL.Key.ToString());
                                            writer.WriteElementString("Label", itL.Value.ToString());
                                        }
                                        writer.WriteEndElement();

                                        writer.WriteEndElement();
                                    }
                                }
                            }
                        }

                        // The S lists are written with the same layout, using 'S' for SE and 's'
                        // for +P.
                        List<rxr_run>[,,] runSM = erb.getSRunList();

                        for (int j = 2; j < 7; j++)
                        {
                            for (int k = 0; k < 7; k++)
                            {
                                if (runSM[0, j, k] != null)
                                {
                                    foreach (rxr_run run in runSM[0, j, k])
                                    {
                                        writer.WriteStartElement("Run");

                                        string type = "S" + j.ToString() + k.ToString();
                                        writer.WriteAttributeString("Type", type);
                                        writer.WriteAttributeString("Start", run.startTime.ToString());
                                        writer.WriteAttributeString("End", run.endTime.ToString());

                                        writer.WriteStartElement("TimeLabelArrayA");
                                        writer.WriteAttributeString("Count", run.timeLabelArrayA.Length.ToString());
                                        foreach (KeyValuePair<int, char> itL in run.timeLabelArrayA)
                                        {
                                            writer.WriteElementString("Time", itL.Key.ToString());
                                            writer.WriteElementString("Label", itL.Value.ToString());
                                        }
                                        writer.WriteEndElement();

                                        writer.WriteStartElement("TimeLabelArrayB");
                                        writer.WriteAttributeString("Count", run.timeLabelArrayB.Length.ToString());
                                        foreach (KeyValuePair<int, char> itL in run.timeLabelArrayB)
                                        {
                                            writer.WriteElementString("Time", itL.Key.ToString());
                                            writer.WriteElementString("Label", itL.Value.ToString());
                                        }
                                        writer.WriteEndElement();

                                        writer.WriteEndElement();
                                    }
                                }
                            }
                        }

                        for (int j = 2; j < 7; j++)
                        {
                            for (int k = 0; k < 7; k++)
                            {
                                if (runSM[1, k, j] != null)
                                {
                                    foreach (rxr_run run in runSM[1, k, j])
                                    {
                                        writer.WriteStartElement("Run");

                                        string type = "s" + k.ToString() + j.ToString();
                                        writer.WriteAttributeString("Type", type);
                                        writer.WriteAttributeString("Start", run.startTime.ToString());
                                        writer.WriteAttributeString("End", run.endTime.ToString());

                                        writer.WriteStartElement("TimeLabelArrayA");
                                        writer.WriteAttributeString("Count", run.timeLabelArrayA.Length.ToString());
                                        foreach (KeyValuePair<int, char> itL in run.timeLabelArrayA)
                                        {
                                            writer.WriteElementString("Time", itL.Key.ToString());
                                            writer.WriteElementString("Label", itL.Value.ToString());
                                        }
                                        writer.WriteEndElement();

                                        writer.WriteStartElement("TimeLabelArrayB");
                                        writer.WriteAttributeString("Count", run.timeLabelArrayB.Length.ToString());
                                        foreach (KeyValuePair<int, char> itL in run.timeLabelArrayB)
                                        {
                                            writer.WriteElementString("Time", itL.Key.ToString());
                                            writer.WriteElementString("Label", itL.Value.ToString());
                                        }
                                        writer.WriteEndElement();

                                        writer.WriteEndElement();
                                    }
                                }
                            }
                        }

                        // Closes TAF; the next record starts a new sibling element.
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();

                    writer.WriteEndDocument();
                }
            }
            catch (Exception ex)
            {
                // Failures in creating the file or writing any record are caught here. Because the
                // writer sits in a using block it is disposed first, so a partly written file can
                // remain on disk.
                string caption = "Save Error XML File Failed";
                MessageBox.Show(ex.Message, caption);

                return;
            }

            // Reached only when no exception occurred.
            if (bShowMessageBox)
                MessageBox.Show(_rxrs.Count.ToString() + " record(s) have been written in: " + XMLFile + "\n\nPlease use Error Browser in Utility to review.", "Save Error XML File Succeed");
        }

        /// <summary>
        /// Closes every cached data file and drops the array. Callers that keep using the form must
        /// allocate a new array, as CMD_loadErrorFile does after a successful load.
        /// </summary>
        private void _datFilesClear()
        {
            if (_datFiles != null)
            {
                foreach (datFile df in _datFiles)
                {
                    if (df != null)
                        df.CloseFile();
                }

                // Setting the array to null makes a second call do nothing.
                _datFiles = null;
            }
        }

        /// <summary>
        /// Replaces all records with those read from an XML file in the layout that
        /// CMD_saveErrorFile writes. The form is cleared before reading, so a failed load leaves it
        /// empty. Every missing element or attribute inside a TAF shows a message and throws, and
        /// the bare catch turns that into an empty record list.
        /// </summary>
        private void CMD_loadErrorFile(object[] argus)
        {
            string XMLFile = (string)argus[0];

            // The old data files are closed before the list and tree are rebuilt, so that no
            // cached file can belong to a different record index.
            _rxrs.Clear();
            _datFilesClear();

            label_AnnFile.Text = null;
            label_DB.Text = null;
            label_Record.Text = null;

            // Emptying the tree here lets _initTree give root index i to record i again.
            treeView_Error.Nodes.Clear();
            annCtrl.Clear();

            try
            {
                // XmlReader
                using (XmlReader reader = XmlReader.Create(XMLFile))
                {
                    // header
                    if (!reader.ReadToFollowing("rxrErrors"))
                    {
                        MessageBox.Show("Missing rxrErrors header", "Load Error XML File Failed");
                        return;
                    }
                    if (reader["Count"] == null)
                    {
                        MessageBox.Show("Missing Count attribute in rxrErrors", "Load Error XML File Failed");
                        return;
                    }

                    // Sets how many TAF elements are read; a smaller value ignores later records,
                    // and a larger one fails on the first missing TAF.
                    int countRxr = Convert.ToInt32(reader["Count"]);
                    for (int indexRxr = 0; indexRxr < countRxr; indexRxr++)
                    {
                        // ReadToFollowing moves forward through the document in order, so each TAF
                        // is read after the runs of the previous one.
                        if (!reader.ReadToFollowing("TAF"))
                        {
                            MessageBox.Show("Missing TAF header", "Load Error XML File Failed");
                            throw new Exception();
                        }

                        // The record is built field by field and added to _rxrs only after all of
                        // its runs have been read.
                        rxr erb = new rxr();

                        if (reader["File"] == null)
                        {
                            MessageBox.Show("Missing File attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        erb.SetTAF(reader["File"]);

                        if (reader["DB"] == null)
                        {
                            MessageBox.Show("Missing DB attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        erb.SetDatabase(reader["DB"]);

                        if (reader["RD"] == null)
                        {
                            MessageBox.Show("Missing RD attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        erb.SetRecord(reader["RD"]);

                        if (reader["Type"] == null)
                        {
                            MessageBox.Show("Missing Type attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        // The type text is converted back by the counterpart of the helper that
                        // the save path uses.
                        erb._testType = fileIF_Util.StrToFileType(reader["Type"]);

                        if (reader["Freq"] == null)
                        {
                            MessageBox.Show("Missing Freq attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        erb._testFreq = Convert.ToDouble(reader["Freq"]);

                        if (reader["Offset"] == null)
                        {
                            MessageBox.Show("Missing Offset attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        erb._testOffset = Convert.ToInt32(reader["Offset"]);

                        if (reader["Delay"] == null)
                        {
                            MessageBox.Show("Missing Delay attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        erb._testDelay = Convert.ToDouble(reader["Delay"]);

                        if (reader["Count"] == null)
                        {
                            MessageBox.Show("Missing Count attribute in TAF", "Load Error XML File Failed");
                            throw new Exception();
                        }
                        // This count must match the number of Run elements in the TAF, because
                        // runs are found by reading forward; the value written by the save path is
                        // the count from the tree label.
                        int countRun = Convert.ToInt32(reader["Count"]);
                        for (int indexRun = 0; indexRun < countRun; indexRun++)
                        {
                            if (!reader.ReadToFollowing("Run"))
                            {
                                MessageBox.Show("Missing Run record in TAF", "Load Error XML File Failed");
                                throw new Exception();
                            }

                            if (reader["Type"] == null)
                            {
                                MessageBox.Show("Missing Type attribute in Run", "Load Error XML File Failed");
                                throw new Exception();
                            }
                            // The first Type letter decides the list and group: 'S' and 's' mean
                            // the S list, and upper case means SE. Example: "v05" gives bS false
                            // and bV false.
                            bool bS = (reader["Type"][0] == 'S' || reader["Type"][0] == 's') ? true : false;
                            bool bV = (reader["Type"][0] == 'S' || reader["Type"][0] == 'V') ? true : false;
                            // Single-digit index parsing that matches the writer. Example: "v05"
                            // gives x 0 and y 5, and "V31" gives x 3 and y 1.
                            int x = reader["Type"][1] - '0';
                            int y = reader["Type"][2] - '0';

                            if (reader["Start"] == null)
                            {
                                MessageBox.Show("Missing Start attribute in Run", "Load Error XML File Failed");
                                throw new Exception();
                            }
                            int start = Convert.ToInt32(reader["Start"]);

                            if (reader["End"] == null)
                            {
                                MessageBox.Show("Missing End attribute in Run", "Load Error XML File Failed");
                                throw new Exception();
                            }
                            int end = Convert.ToInt32(reader["End"]);


                            // The A array is read before the B array, the same order the writer
                            // uses.
                            if (!reader.ReadToFollowing("TimeLabelArrayA"))
                            {
                                MessageBox.Show("Missing TimeLabelArrayA record in Run", "Load Error XML File Failed");
                                throw new Exception();
                            }

                            if (reader["Count"] == null)
                            {
                                MessageBox.Show("Missing Count attribute in TimeLabelArrayA", "Load Error XML File Failed");
                                throw new Exception();
                            }

                            int labelCount = Convert.ToInt32(reader["Count"]);
                            // Sized from the Count attribute. Each pair is read by finding the
                            // next Time element and then its Label sibling, and only the first
                            // character of the label text is kept.
                            KeyValuePair<int, char>[] youngLabels = new KeyValuePair<int, char>[labelCount];
                            for (int l = 0; l < labelCount; l++)
                            {
                                int time;
                                if (reader.ReadToFollowing("Time"))
                                    time = reader.ReadElementContentAsInt();
                                else
                                {
                                    MessageBox.Show("Missing Time Element", "Load Error XML File Failed");
                                    throw new Exception();
                                }

                                char label;
                                if (reader.ReadToNextSibling("Label"))
                                    label = reader.ReadElementContentAsString()[0];
                                else
                                {
                                    MessageBox.Show("Missing Label Element", "Load Error XML File Failed");
                                    throw new Exception();
                                }

                                // Pairs are stored in file order, which matches the order in which
                                // the writer enumerated the arrays.
                                youngLabels[l] = new KeyValuePair<int, char>(time, label);
                            }

                            if (!reader.ReadToFollowing("TimeLabelArrayB"))
                            {
                                MessageBox.Show("Missing TimeLabelArrayB record in Run", "Load Error XML File Failed");
                                throw new Exception();
                            }

                            if (reader["Count"] == null)
                            {
                                MessageBox.Show("Missing Count attribute in TimeLabelArrayB", "Load Error XML File Failed");
                                throw new Exception();
                            }

                            // The B array reuses the same steps as the A array.
                            labelCount = Convert.ToInt32(reader["Count"]);
                            KeyValuePair<int, char>[] parentLabels = new KeyValuePair<int, char>[labelCount];
                            for (int l = 0; l < labelCount; l++)
                            {
                                int time;
                                if (reader.ReadToFollowing("Time"))
                                    time = reader.ReadElementContentAsInt();
                                else
                                {
                                    MessageBox.Show("Missing Time Element", "Load Error XML File Failed");
                                    throw new Exception();
                                }
                                    
                                    char label;
                                if (reader.ReadToNextSibling("Label"))
                                    label = reader.ReadElementContentAsString()[0];
                                else
                                {
                                    MessageBox.Show("Missing Label Element", "Load Error XML File Failed");
                                    throw new Exception();
                                }

                                parentLabels[l] = new KeyValuePair<int, char>(time, label);
                            }

                            // Passes both the kind flag and the indices so the run lands in the
                            // cell it was saved from. Example: "V31" goes to the plain list with
                            // bV true, x 3 and y 1.
                            if (bS)
                                erb.InsertSRunMatrix(bV, start, end, x, youngLabels, y, parentLabels);
                            else
                                erb.InsertRunMatrix(bV, start, end, x, youngLabels, y, parentLabels);
                        }

                        // Added only after the record's last run, so a failure partway leaves no
                        // half-built record in the list.
                        _rxrs.Add(erb);
                    }
                }
            }
            catch
            {
                // Catches the exceptions thrown after each message above as well as errors in
                // parsing numbers or XML, so the form is left with no records and no tree nodes.
                _rxrs.Clear();
                return;
            }

            // Runs only after a complete load, building one root node per loaded record.
            _initTree();

            // A fresh cache sized to the new record count replaces the one that _datFilesClear
            // dropped.
            _datFiles = new datFile[_rxrs.Count];
        }

        /// <summary>
        /// Clean-up order: cached files are closed, the close is logged with its result, and the
        /// commands are unregistered last so that the log call still uses registered names.
        /// </summary>
        private void rxrErrorBrowser_FormClosed(object sender, FormClosedEventArgs e)
        {
            _datFilesClear();

            // The dialog result is logged so that a replay can close the form with the same
            // result.
            CmdCenter.LogCmd(NAME_EVT_rxrErrorBrowser_FormClosed, new object[] { this.DialogResult });

            _unregisterCommands();
        }

        /// <summary>
        /// Replays a logged close: it restores the dialog result and closes the form on its UI
        /// thread.
        /// </summary>
        private void EVT_rxrErrorBrowser_FormClosed(object[] argus)
        {
            // Set before Close so that the replayed close carries the same result.
            DialogResult = (DialogResult)argus[0];

            // Close must run on the thread that owns the form, so calls from other threads are
            // marshalled with Invoke.
            if (this.InvokeRequired)
            {
                Invoke((Action)(()=>
                {
                    Close();
                }));
            }
            else
            {
                Close();
            }

            // Called after Close on every path, whether or not Invoke was needed.
            CmdCenter.CloseDialog();
        }

        /// <summary>
        /// Commands exist only while the form is on screen; the button handlers depend on them
        /// being registered here.
        /// </summary>
        private void rxrErrorBrowser_Shown(object sender, EventArgs e)
        {
            _registerCommands();

            // Runs after registration, so the commands are already available to CmdCenter.
            CmdCenter.ShowDialog();
        }

        // 8. command
        private void _registerCommands()
        {
            // Each name is registered with the parameter types of the array its handler unpacks:
            // an index path, a file path, a file path with a message flag, and a dialog result.
            CmdCenter.RegCmd(NAME_EVT_treeView_Error_AfterSelect, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_ARRAY_INT }, EVT_treeView_Error_AfterSelect);
            CmdCenter.RegCmd(NAME_CMD_loadErrorFile, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_STRING }, CMD_loadErrorFile);
            CmdCenter.RegCmd(NAME_CMD_saveErrorFile, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_STRING, CmdCenter.PARAM_TYPE.PARAM_BOOL }, CMD_saveErrorFile);
            CmdCenter.RegCmd(NAME_EVT_rxrErrorBrowser_FormClosed, new CmdCenter.PARAM_TYPE[] { CmdCenter.PARAM_TYPE.PARAM_DIALOG_RESULT }, EVT_rxrErrorBrowser_FormClosed);
        }

        /// <summary>
        /// Removes the same four names registered in _registerCommands, so that they can be
        /// registered again when the form is shown again.
        /// </summary>
        private void _unregisterCommands()
        {
            CmdCenter.UnregCmd(NAME_EVT_treeView_Error_AfterSelect);
            CmdCenter.UnregCmd(NAME_CMD_loadErrorFile);
            CmdCenter.UnregCmd(NAME_CMD_saveErrorFile);
            CmdCenter.UnregCmd(NAME_EVT_rxrErrorBrowser_FormClosed);
        }
    }
}
