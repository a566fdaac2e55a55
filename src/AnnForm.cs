/*
 * Wraps annControl in a window, with one constructor for each kind of view: an annotation pair, a
 * run, an episode or a shutdown period. Each constructor sets the title and calls the matching
 * Load method. Once shown, the form registers a close command with CmdCenter under a name built
 * from its title; on closing it raises OnFormClosedTrigger, logs that command and unregisters it.
 */
using System;
using System.Windows.Forms;

namespace LanviRio
{
    public partial class annForm : Form
    {
        public annForm(bxb _bxb, string title, datFile file, char annRef, char annTst, int timeRef, int timeTst)
        {
            InitializeComponent();

            Text = title;
            annCtl.LoadPair(_bxb, file, annRef, annTst, timeRef, timeTst);
        }
        public annForm(rxr _rxr, string title, datFile file, rxr_run irxr, bool isSensitive, bool isSVEB)
        {
            InitializeComponent();

            Text = title;
            annCtl.LoadRun(_rxr, file, irxr, isSensitive, isSVEB);
        }
        public annForm(epic _epic, string title, datFile file, epic_run iepic, bool isSensitive, bool isAF)
        {
            InitializeComponent();

            Text = title;
            annCtl.LoadEpisode(_epic, file, iepic, isSensitive, isAF);
        }
        public annForm(bxb _bxb, string title, datFile file, shutdown_period ishutdown)
        {
            InitializeComponent();

            Text = title;
            annCtl.LoadShutdown(_bxb, file, ishutdown);
        }

        public delegate void FormClosedCB(annForm inst);

        public event FormClosedCB OnFormClosedTrigger;

        private void annForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            OnFormClosedTrigger(this);

            CmdCenter.LogCmd(GetCmdNameClose(), new object[0]);
            _unregisterCommands();
        }

        /// <summary>
        /// Registration happens only after the constructor has set Text, so the command name
        /// includes the final title.
        /// </summary>
        private void annForm_Shown(object sender, EventArgs e)
        {
            _registerCommands();
        }


        #region Command
        /// <summary>
        /// The name is rebuilt from Text on each call, so registering and unregistering match only
        /// while the title stays as it was when the form was shown.
        /// </summary>
        protected string GetCmdNameClose()
        {
            return this.Text + "_AnnForm_Close";
        }

        protected void _registerCommands()
        {
            CmdCenter.RegCmd(GetCmdNameClose(), new CmdCenter.PARAM_TYPE[] { }, new CmdCenter.CMD_GENERIC(CMD_Close));
        }

        protected void _unregisterCommands()
        {
            CmdCenter.UnregCmd(GetCmdNameClose());
        }

        /// <summary>
        /// The command may arrive on a thread other than the UI thread, so Close is marshalled
        /// through Invoke, which waits for it to finish.
        /// </summary>
        private void CMD_Close(object[] argus)
        {
            if (InvokeRequired)
            {
                Action del = new Action(delegate()
                {
                    this.Close();
                });
                Invoke(del);
            }
            else
            {
                this.Close();
            }
        }
        #endregion
    }
}
