/*
 * Shows the folder path kept in setting's RAFwithHR value in a read-only box. The Folder label
 * picks a new path, Clear empties the box, and OK saves the box's value if it changed and then
 * closes.
 */
using System;
using System.Windows.Forms;

namespace LanviRio
{
    public partial class RAFwithHR_Dlg : Form
    {
        public RAFwithHR_Dlg()
        {
            InitializeComponent();
            this.textBox_Folder.Text = setting.Get().RAFwithHR;
        }

        private void label_Clear_Click(object sender, EventArgs e)
        {
            this.textBox_Folder.Text = "";
        }

        private void label_Folder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fol = new FolderBrowserDialog();
            fol.SelectedPath = System.IO.Directory.GetCurrentDirectory();
            if (fol.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            this.textBox_Folder.Text = fol.SelectedPath;

            // The picked folder is saved at once, so closing with Cancel afterwards keeps it,
            // while a Clear is kept only if OK is pressed.
            setting.Get().SetRAFwithHR(fol.SelectedPath);
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            if (this.textBox_Folder.Text != setting.Get().RAFwithHR)
                setting.Get().SetRAFwithHR(this.textBox_Folder.Text);

            this.Close();
        }
    }
}
