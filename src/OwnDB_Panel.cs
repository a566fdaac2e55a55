/*
 * Shows the OwnDB records in an editable list, where each row has either four subitems (number,
 * annotation file, format, rate) or six, adding a DB file and format. Each Add, Delete, Edit and
 * Save click gathers its input and passes it to CmdCenter.RunCmd under a name that
 * _registerCommands binds to the matching EVT_ handler. The Add, Delete and Edit handlers change
 * only the list and enable Save. Commands are registered when the form is shown and unregistered
 * when it closes. Saving writes the list back in the tab layout OwnDB reads, reloads OwnDB and
 * notifies the parent form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using MivoZa;

namespace LanviRio
{
    public partial class OwnDB_Panel : Form
    {
        /// <summary>
        /// Told through OwnDBChanged after each successful save.
        /// </summary>
        MainForm _parent;
        public OwnDB_Panel(MainForm mf)
        {
            InitializeComponent();

            _parent = mf;

            foreach (OwnDB_Rec rec in OwnDB.Get().Records)
            {
                // Row numbers start at 1 and follow list order; the delete handler rebuilds them.
                ListViewItem item = new ListViewItem((listView1.Items.Count + 1).ToString());

                item.SubItems.Add(rec.AnnFile);
                item.SubItems.Add(fileIF_Util.FileTypeToStr(rec.AnnFormat));
                item.SubItems.Add(rec.SampleRate.ToString());

                // Records without a DB file get only four subitems; the save and edit code tell
                // the two row shapes apart by SubItems.Count > 4.
                if (rec.DBFile != null)
                {
                    item.SubItems.Add(rec.DBFile);
                    item.SubItems.Add(fileIF_Util.DBFileTypeToStr(rec.DBFormat));

                }

                listView1.Items.Add(item);

            }
        }

        private void button_Add_Click(object sender, EventArgs e)
        {
            AddOwnDB_Dlg dlg = new AddOwnDB_Dlg();

            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // The five arguments must match, in order and as strings, the five PARAM_STRING types
            // registered for this name, which is why the rate is turned into text here.
            CmdCenter.RunCmd(NAME_EVT_button_Add_Click, new object[] {
                dlg.GetAnnFile(), dlg.GetAnnFormat(), dlg.GetSampleRate().ToString(),dlg.GetDBFile(),dlg.GetDBFormat()
            });

            return;
        }

        const string NAME_EVT_button_Add_Click = "OwnDB_Panel_Add";
        private void EVT_button_Add_Click(object[] argus)
        {
            string AnnFile = (string)argus[0];
            string AnnFormat = (string)argus[1];
            string SampleRate = (string)argus[2];
            string DBFile = (string)argus[3];
            string DBFormat = (string)argus[4];

            ListViewItem item = new ListViewItem((listView1.Items.Count + 1).ToString());

            item.SubItems.Add(AnnFile);
            item.SubItems.Add(AnnFormat);
            item.SubItems.Add(SampleRate);
            // A null or empty DB file also drops the DB format, so the row keeps four subitems and
            // is saved as a three-field line.
            if ((DBFile != null) && (DBFile.Length > 0))
            {
                item.SubItems.Add(DBFile);
                item.SubItems.Add(DBFormat);
            }

            listView1.Items.Add(item);

            // Changes stay only in the list until Save writes them.
            button_Save.Enabled = true;
        }
        private void button_Save_Click(object sender, EventArgs e)
        {
            // Close is called as soon as RunCmd returns, with no check on whether the save took
            // place.
            CmdCenter.RunCmd(NAME_EVT_button_Save_Click, new object[] { });

            /* exit */
            Close();
        }

        const string NAME_EVT_button_Save_Click = "OwnDB_Panel_Save";
        private void EVT_button_Save_Click(object[] argus)
        {
            // Without this license feature nothing is written, and Save stays enabled.
            if (!ServerLoginForm.Checkout(license.features.LICENSE_OWN_DB, false))
            {
                return;
            }
            _save();
        }

        private void _save()
        {
            // Disabled before writing; only a later add, delete or edit enables it again.
            button_Save.Enabled = false;
            string fileName;
            fileName = DBFileBase.GetOwnDBFile();
            try
            {
                // The whole file is rewritten from the current list.
                using (StreamWriter writeFile = new StreamWriter(fileName))
                {
                    foreach (ListViewItem item in listView1.Items)
                    {
                        string contents;
                        // SubItems[0], the row number, is not written; subitems 1 to 3 become the
                        // three required fields.
                        contents = string.Format("{0}\t{1}\t{2}",
                                                 item.SubItems[1].Text,
                                                 item.SubItems[2].Text,
                                                 item.SubItems[3].Text);

                        if (item.SubItems.Count > 4)
                        {
                            contents += string.Format("\t{0}\t{1}",
                                                item.SubItems[4].Text,
                                                item.SubItems[5].Text);
                        }

                        writeFile.WriteLine(contents);
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure, OwnDB is not reloaded and the parent is not notified.
                MessageBox.Show(fileName + "\n\n" + ex.Message, "Save Other DB Failed");
                return;
            }


            // Reloading makes OwnDB.Get().Records match the file just written before the parent
            // reacts to the change.
            OwnDB.Get().Reload();

            _parent.OwnDBChanged();
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected; Delete and Edit read
            // SelectedItems[0] and can be clicked only while a row is selected.
            if (listView1.SelectedItems.Count == 0)
            {
                button_delete.Enabled = false;
                button_Edit.Enabled = false;
            }
            else
            {
                button_delete.Enabled = true;
                button_Edit.Enabled = true;
            }
        }

        private void button_delete_Click(object sender, EventArgs e)
        {
            int index;
            // The row's index is sent rather than the item, so the handler acts on whatever row
            // sits at that index.
            index = listView1.SelectedItems[0].Index;
            CmdCenter.RunCmd(NAME_EVT_button_delete_Click, new object[] {
                index
            });
        }

        const string NAME_EVT_button_delete_Click = "OwnDB_Panel_delete";
        private void EVT_button_delete_Click(object[] argus)
        {
            int index = (int)argus[0];
            listView1.Items.RemoveAt(index);

            // Rows after the removed one move up and are renumbered: deleting index 1 from rows
            // numbered 1 to 5 leaves indices 1 to 3 showing 2, 3 and 4.
            for (int i = index; i < listView1.Items.Count; i ++)
            {
                listView1.Items[i].SubItems[0].Text = (i + 1).ToString();
            }

            button_Save.Enabled = true;
        }

        private void button_Edit_Click(object sender, EventArgs e)
        {
            int index = listView1.SelectedItems[0].Index;
            ListViewItem selectItem = listView1.Items[index];
            AddOwnDB_Dlg dlg = new AddOwnDB_Dlg();

            dlg.SetAnnFile(selectItem.SubItems[1].Text);
            dlg.SetAnnFormat(selectItem.SubItems[2].Text);

            {
                int int1;
                // The rate column holds text made from an int by Add, Edit or the constructor, so
                // it parses back for the dialog.
                int1 = Convert.ToInt32(selectItem.SubItems[3].Text);
                dlg.SetSampleRate(int1);
            }

            // Only six-subitem rows fill in the DB fields; four-subitem rows open the dialog with
            // those fields unset.
            if (selectItem.SubItems.Count > 4)
            {
                dlg.SetDBFile(selectItem.SubItems[4].Text);
                dlg.SetDBFormat(selectItem.SubItems[5].Text);
            }


            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // ShowDialog is modal, so the index read again here points to the same row that filled
            // the dialog.
            CmdCenter.RunCmd(NAME_EVT_button_Edit_Click, new object[] {
                listView1.SelectedItems[0].Index,
                dlg.GetAnnFile(),dlg.GetAnnFormat(),dlg.GetSampleRate().ToString(),dlg.GetDBFile(),dlg.GetDBFormat()
            });
        }

        const string NAME_EVT_button_Edit_Click = "OwnDB_Panel_Edit";
        private void EVT_button_Edit_Click(object[] argus)
        {
            int index = (int)argus[0];
            string AnnFile = (string)argus[1];
            string AnnFormat = (string)argus[2];
            string SampleRate = (string)argus[3];
            string DBFile = (string)argus[4];
            string DBFormat = (string)argus[5];

            ListViewItem selectItem = listView1.Items[index];
            selectItem.SubItems[1].Text = AnnFile;
            selectItem.SubItems[2].Text = AnnFormat;
            selectItem.SubItems[3].Text = SampleRate;

            if ((DBFile != null) && (DBFile.Length > 0))
            {
                // A four-subitem row gains the two DB subitems; a six-subitem row has them
                // overwritten.
                if (selectItem.SubItems.Count > 4)
                {
                    selectItem.SubItems[4].Text = DBFile;
                    selectItem.SubItems[5].Text = DBFormat;
                }
                else
                {
                    selectItem.SubItems.Add(DBFile);
                    selectItem.SubItems.Add(DBFormat);
                }
            }
            else if (selectItem.SubItems.Count > 4)
            {
                // As in Add, a null or empty signal file leaves the row at four subitems.
                selectItem.SubItems.RemoveAt(5);
                // This must follow RemoveAt(5): removing 4 first would shift the format down to
                // index 4 and leave no index 5.
                selectItem.SubItems.RemoveAt(4);
            }

            button_Save.Enabled = true;
        }

        void _registerCommands()
        {
            // Each type list follows the order of the arguments that the matching click handler
            // passes to RunCmd.
            CmdCenter.RegCmd(NAME_EVT_button_Add_Click,
                new CmdCenter.PARAM_TYPE[] { 
                    CmdCenter.PARAM_TYPE.PARAM_STRING,
                    CmdCenter.PARAM_TYPE.PARAM_STRING,
                    CmdCenter.PARAM_TYPE.PARAM_STRING,
                    CmdCenter.PARAM_TYPE.PARAM_STRING,
                    CmdCenter.PARAM_TYPE.PARAM_STRING, 
                }, EVT_button_Add_Click);

            CmdCenter.RegCmd(NAME_EVT_button_delete_Click, new CmdCenter.PARAM_TYPE[] { 
                                CmdCenter.PARAM_TYPE.PARAM_INT
                            }, EVT_button_delete_Click);

            CmdCenter.RegCmd(NAME_EVT_button_Edit_Click, new CmdCenter.PARAM_TYPE[] { 
                                CmdCenter.PARAM_TYPE.PARAM_INT, 
                                CmdCenter.PARAM_TYPE.PARAM_STRING, CmdCenter.PARAM_TYPE.PARAM_STRING, 
                                CmdCenter.PARAM_TYPE.PARAM_STRING, CmdCenter.PARAM_TYPE.PARAM_STRING, 
                                CmdCenter.PARAM_TYPE.PARAM_STRING
                            }, EVT_button_Edit_Click);

            CmdCenter.RegCmd(NAME_EVT_button_Save_Click, new CmdCenter.PARAM_TYPE[0]
                            , EVT_button_Save_Click);


            // The close command carries one DialogResult, matching what OwnDB_Panel_FormClosed
            // logs.
            CmdCenter.RegCmd(NAME_EVT_OwnDB_Panel_FormClosed, new CmdCenter.PARAM_TYPE[] { 
                                CmdCenter.PARAM_TYPE.PARAM_DIALOG_RESULT,  
                            }, EVT_OwnDB_Panel_FormClosed);

        }

        void _unregisterCommands()
        {
            CmdCenter.UnregCmd(NAME_EVT_button_Add_Click);
            CmdCenter.UnregCmd(NAME_EVT_button_delete_Click);
            CmdCenter.UnregCmd(NAME_EVT_button_Edit_Click);
            CmdCenter.UnregCmd(NAME_EVT_button_Save_Click);
            CmdCenter.UnregCmd(NAME_EVT_OwnDB_Panel_FormClosed);


        }


        const string NAME_EVT_OwnDB_Panel_FormClosed = "OwnDB_Panel_FormClosed";
        private void EVT_OwnDB_Panel_FormClosed(object[] argus)
        {

            // Close must run on the form's UI thread, so a call from another thread goes through
            // Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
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

        private void OwnDB_Panel_Shown(object sender, EventArgs e)
        {
            /* register commands */
            _registerCommands();
            // Registration comes first, so all five names are bound before CmdCenter.ShowDialog is
            // called.
            CmdCenter.ShowDialog();
        }

        private void OwnDB_Panel_FormClosed(object sender, FormClosedEventArgs e)
        {
            /* unregister command */
            CmdCenter.LogCmd(NAME_EVT_OwnDB_Panel_FormClosed, new object[] {
                                this.DialogResult });

            // The close is recorded with LogCmd rather than run, and then all five names are
            // unregistered.
            _unregisterCommands();
        }
    }
}
