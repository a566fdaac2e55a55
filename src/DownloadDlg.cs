/*
 * Modal progress window for a single WebClient download, showing its address in the label.
 * UpdateProgress and Finished may be called from any thread: off the UI thread they re-invoke
 * themselves through Invoke and ignore any exception. Abort only cancels the client, and the
 * window closes when the completed event leads to Finished.
 */
using System;
using System.Windows.Forms;
using LanviRio;

namespace LanviRio
{
    public partial class DownloadDlg : Form
    {
        /// <summary>
        /// The client whose download this window tracks.
        /// </summary>
        System.Net.WebClient _web;

        delegate void updateProgressCB(int percent);

        public DownloadDlg(System.Net.WebClient web, string url)
        {
            InitializeComponent();

            label_Current.Text = url;
            _web = web;
        }

        /// <summary>
        /// The value goes straight to the bar, whose default range of 0 to 100 fits WebClient
        /// percentages.
        /// </summary>
        public void UpdateProgress(int percent)
        {
            if (this.progressBar_Current.InvokeRequired)
            {
                updateProgressCB cb = new updateProgressCB(UpdateProgress);
                try
                {
                    progressBar_Current.Invoke(cb, new object[] { percent });
                }
                catch
                {
                }
            }
            else
            {
                progressBar_Current.Value = percent;
            }
        }

        delegate void finishedCB();

        public void Finished()
        {
            if (this.InvokeRequired)
            {
                finishedCB cb = new finishedCB(Finished);
                try
                {
                    this.Invoke(cb);
                }
                catch
                {
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Does not close the window itself; the resulting completed event calls Finished.
        /// </summary>
        private void button_Abort_Click(object sender, EventArgs e)
        {
            _web.CancelAsync();
        }
    }

}
