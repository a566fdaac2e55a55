/*
 * A modal form that collects an annotation file, a database file, a format name for each and a
 * sample rate. The caller can preset the fields with the setters, show the form, and read them
 * back with the getters once it returns OK. The two browse buttons fill in a path and guess its
 * format; picking a database file also sets the rate. OK stays disabled until an annotation file
 * has been picked or set, and for MIT-DAT it also requires a matching .hea file next to the
 * database file.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace LanviRio
{
    public partial class AddOwnDB_Dlg : Form
    {
        public AddOwnDB_Dlg()
        {
            InitializeComponent();
        }

        public string GetAnnFile()
        {
            return this.textBox_AnnFile.Text;
        }
        public string GetAnnFormat()
        {
            return this.comboBox_AnnFormat.Text;
        }
        public string GetDBFile()
        {
            return this.textBox_DBFile.Text;
        }
        public string GetDBFormat()
        {
            return this.comboBox_DBFormat.Text;
        }

        public int GetSampleRate()
        {
            return (int)this.numericUpDown_Freq.Value;
        }

        /// <summary>
        /// This enables OK for any string, including an empty one, so a caller preset counts the
        /// same as a pick made with the browse button.
        /// </summary>
        public void SetAnnFile(string annFile)
        {
            this.textBox_AnnFile.Text = annFile;
            this.button_OK.Enabled = true;
        }
        public void SetAnnFormat(string format)
        {
            this.comboBox_AnnFormat.Text = format;
        }
        public void SetDBFile(string DBFile)
        {
            this.textBox_DBFile.Text = DBFile;
        }
        public void SetDBFormat(string format)
        {
            this.comboBox_DBFormat.Text = format;
        }
        /// <summary>
        /// NumericUpDown throws ArgumentOutOfRangeException for values outside its Minimum and
        /// Maximum, which the designer sets to 100 and 1500.
        /// </summary>
        public void SetSampleRate(int sampleRate)
        {
            this.numericUpDown_Freq.Value = (decimal)sampleRate;
        }


        private void button_AnnFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Annotation Files(*.atr,*.txt)|*.atr;*.txt";

            // A cancelled pick returns here and leaves the earlier path and format as they were.
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            this.textBox_AnnFile.Text = dlg.FileName;

            // BIN-MIT is the fallback. TryMatch may overwrite it through ref, and the time-label
            // test runs only when TryMatch returns false.
            FileType type = FileType.FILE_BIN_MIT;
            if (!rdannFile.TryMatch(dlg.FileName, ref type))
            {
                if (timeLabelFile.TryMatch(dlg.FileName)) type = FileType.FILE_TXT_TL_AAMI;
            }
            this.comboBox_AnnFormat.Text = fileIF_Util.FileTypeToStr(type);
            this.button_OK.Enabled = true;
        }

        private void button_DBFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            this.textBox_DBFile.Text = dlg.FileName;
            // The format and the rate are set together, so each database pick overwrites any rate
            // set earlier by SetSampleRate or typed in.
            if (timeLabelFile.TryMatch(dlg.FileName))
            {
                this.comboBox_DBFormat.Text = fileIF_Util.DBFileTypeToStr(DBFileType.FILE_AHA_TXT);
                this.numericUpDown_Freq.Value = 250;
            }
            else
            {
                this.comboBox_DBFormat.Text = fileIF_Util.DBFileTypeToStr(DBFileType.FILE_MIT_DAT);
                this.numericUpDown_Freq.Value = 360;
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // The check compares the exact combo text, and the combo is editable, so any other
            // typed spelling skips it. Without a database file there is no header to look for.
            if (comboBox_DBFormat.Text == "MIT-DAT" && this.textBox_DBFile.Text.Length > 0)
            {   // MIT 형식은 헤더 파일이 있어야 한다.
                // For example, C:\db\100.dat gives C:\db\100.hea: only the extension is swapped,
                // and the directory stays the same.
                string heafile = Path.Combine(Path.GetDirectoryName(this.textBox_DBFile.Text),
                                               Path.GetFileNameWithoutExtension(this.textBox_DBFile.Text) + ".hea");
                if (!File.Exists(heafile))
                {
                    System.Windows.Forms.MessageBox.Show(heafile, "Missing hea file");
                    return;
                }
            }
            // This is the only path that ends with OK; the early return above keeps the dialog
            // open so the user can fix the file.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
