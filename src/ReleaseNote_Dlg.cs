/*
 * Shows a text file's contents in a read-only box. A file that cannot be read leaves the box
 * empty, and focus starts on the Close button.
 */
using System.Windows.Forms;

namespace LanviRio
{
    public partial class ReleaseNote_Dlg : Form
    {
        public ReleaseNote_Dlg(string file)
        {
            InitializeComponent();
            try
            {
                System.IO.StreamReader reader = new System.IO.StreamReader(file);
                string content = reader.ReadToEnd();
                reader.Close();
                this.textBox_Content.Text = content;
            }
            catch
            {
            }

            this.ActiveControl = this.button_Close;
        }
    }
}
