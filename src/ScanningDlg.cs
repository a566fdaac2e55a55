using System;
using System.Windows.Forms;

namespace LanviRio
{
    /// <summary>
    /// Progress of UtilResample_Dlg's scan synchroniser. The scan thread reports through the
    /// Set* methods, which only store values; a timer on the UI thread shows them and closes the
    /// dialog once SetResult has come, even if that was before the dialog was shown. Closing
    /// early asks the scan to abort and waits for its result.
    /// </summary>
    public partial class ScanningDlg : Form
    {
        UtilResample_Dlg _owner;
        volatile int _progress;
        volatile int _beginMs;
        volatile int _endMs;
        volatile float _rate;
        volatile bool _done;

        public int BeginOffset { get; private set; }
        public int EndOffset { get; private set; }

        public ScanningDlg(UtilResample_Dlg owner)
        {
            InitializeComponent();
            _owner = owner;
        }

        public void SetProgress(int percent)
        {
            _progress = percent;
        }

        public void SetScanningStatus(int beginMs, int endMs, float ratePercent)
        {
            _beginMs = beginMs;
            _endMs = endMs;
            _rate = ratePercent;
        }

        /// <summary>
        /// Called once, last, by the scan thread.
        /// </summary>
        public void SetResult(int begin, int end)
        {
            BeginOffset = begin;
            EndOffset = end;
            _done = true;
        }

        private void timer_Update_Tick(object sender, EventArgs e)
        {
            if (_done)
            {
                timer_Update.Stop();
                Close();
                return;
            }
            progressBar_Scan.Value = Math.Max(0, Math.Min(100, _progress));
            label_Status.Text = string.Format("Begin {0} ms, End {1} ms: {2:f2} %", _beginMs, _endMs, _rate);
        }

        private void ScanningDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_done)
            {
                e.Cancel = true;
                _owner.AbortScanning();
                label_Status.Text = "Aborting...";
            }
        }

        private void button_Abort_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_button_Abort_Click);
        }

        const string NAME_EVT_button_Abort_Click = "ScanningDlg_Abort";
        private void EVT_button_Abort_Click(object[] argus)
        {
            Close();
        }

        private void ScanningDlg_Shown(object sender, EventArgs e)
        {
            CmdCenter.RegCmd(NAME_EVT_button_Abort_Click, new CmdCenter.PARAM_TYPE[0], EVT_button_Abort_Click);
        }

        private void ScanningDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            CmdCenter.UnregCmd(NAME_EVT_button_Abort_Click);
        }
    }
}
