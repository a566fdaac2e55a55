/*
 * Shows the analysis progress held by MainForm, polling its progress value and message every half
 * second, and closes itself once MainForm reports that analysis has stopped.
 */
using System.Windows.Forms;

namespace LanviRio
{
    public partial class AnalyzeDlg : Form
    {
        private MainForm parentForm;
        private System.Windows.Forms.Timer checkCloseTimer;
        private ProgressBar progressBar_Current;
        private Button button_Abort;
        private Label label_Current;

        public AnalyzeDlg(MainForm parent)
        {
            parentForm = parent;

            InitializeComponent();

            checkCloseTimer = new System.Windows.Forms.Timer();
            checkCloseTimer.Interval = 500;
            checkCloseTimer.Tick += CheckCloseTimerTrigger;
            checkCloseTimer.Start();//计时器开始
        }

        private void CheckCloseTimerTrigger(object o, System.EventArgs e)
        {
            // The label is refreshed only when the progress value changes, so a new message with
            // an unchanged value waits for the next change.
            if (parentForm.analyzeProgress != this.progressBar_Current.Value)
            {
                this.progressBar_Current.Value = parentForm.analyzeProgress;
                this.label_Current.Text = parentForm.analyzeMsg;
            }
            if (!parentForm.IsAnalyzing())
            {
                checkCloseTimer.Stop();
                this.Close();
            }
        }

        private void button_Abort_Click(object sender, System.EventArgs e)
        {
            // The dialog is not closed here; it closes on a later tick, once IsAnalyzing returns
            // false.
            parentForm.AbortAnalyzing();
        }

    }
}
