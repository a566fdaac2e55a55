using System;
using System.Windows.Forms;
using MivoZa;

namespace LanviRio
{
    /// <summary>
    /// The hub of the program: every tool, analysis and result opens from here. Menu actions go
    /// through CmdCenter so that a replay can drive them.
    /// </summary>
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
            _registerCommands();
            UpdateLogin();
        }

        /// <summary>
        /// Shows the logged-in account in the status line.
        /// </summary>
        public void UpdateLogin()
        {
            string account = ServerLoginForm.Account;
            this.toolStripStatusLabel_Account.Text = string.IsNullOrEmpty(account) ? "Not logged in" : "Account: " + account;
        }

        /// <summary>
        /// A trial asks the server for nothing; everything else needs the basic licence.
        /// </summary>
        public bool CheckoutLicenseBasic(bool tryLicense)
        {
            return ServerLoginForm.Checkout(tryLicense ? license.features.LICENSE_TRY : license.features.LICENSE_BASIC);
        }

        /// <summary>
        /// Nothing names the records a trial may use, so none is let through.
        /// </summary>
        public bool CanTryLicense(string db, string record)
        {
            return false;
        }

        #region Utility

        private void toolStripMenuItem_RAFwithHR_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_RAFwithHR_Click);
        }

        const string NAME_EVT_RAFwithHR_Click = "MainForm_RAFwithHR";
        private void EVT_RAFwithHR_Click(object[] argus)
        {
            new RAFwithHR_Dlg().ShowDialog();
        }

        /// <summary>
        /// Replay is not a command itself, so a replayed log does not start another replay.
        /// </summary>
        private void toolStripMenuItem_Replay_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Command File (*.txt)|*.txt|All Files (*.*)|*.*";
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            CmdCenter.Replay(dlg.FileName);
        }

        #endregion

        #region Help

        private void toolStripMenuItem_Login_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_Login_Click);
        }

        const string NAME_EVT_Login_Click = "MainForm_Login";
        private void EVT_Login_Click(object[] argus)
        {
            new ServerLoginForm().ShowDialog();
        }

        private void toolStripMenuItem_Logout_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_Logout_Click);
        }

        const string NAME_EVT_Logout_Click = "MainForm_Logout";
        private void EVT_Logout_Click(object[] argus)
        {
            ServerLoginForm.Logout();
            ServerLoginForm.ResetAccount();
            UpdateLogin();
        }

        private void toolStripMenuItem_About_Click(object sender, EventArgs e)
        {
            CmdCenter.RunCmd(NAME_EVT_About_Click);
        }

        const string NAME_EVT_About_Click = "MainForm_About";
        private void EVT_About_Click(object[] argus)
        {
            string feature = "";
            int days = 0;
            string info = ServerLoginForm.GetInfo(ref feature, ref days)
                ? string.Format("License: {0}\nDays left: {1}", feature, days)
                : "No license was found.";
            MessageBox.Show(this, Application.ProductName + " " + Application.ProductVersion + "\n\n" + info, "About");
        }

        #endregion

        void _registerCommands()
        {
            CmdCenter.RegCmd(NAME_EVT_RAFwithHR_Click, new CmdCenter.PARAM_TYPE[0], EVT_RAFwithHR_Click);
            CmdCenter.RegCmd(NAME_EVT_Login_Click, new CmdCenter.PARAM_TYPE[0], EVT_Login_Click);
            CmdCenter.RegCmd(NAME_EVT_Logout_Click, new CmdCenter.PARAM_TYPE[0], EVT_Logout_Click);
            CmdCenter.RegCmd(NAME_EVT_About_Click, new CmdCenter.PARAM_TYPE[0], EVT_About_Click);
        }
    }
}
