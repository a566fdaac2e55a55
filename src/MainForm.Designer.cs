namespace LanviRio
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_Account = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripMenuItem_Utility = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_TAFFactory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_OtherDB = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Automation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_RAFwithHR = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Replay = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Results = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_BeatErrors = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_RunErrors = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_EpisodeErrors = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ShutdownPeriods = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ExportErrors = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Nmiss = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_VEBMatrix = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_SVEBMatrix = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_AFAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_VFAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_BrowseBeat = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_BrowseRun = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_BrowseEpisode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_BrowseShutdown = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_ErrorBrowser = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_Browsers = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator_Record = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_QRS_VEB = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_QRS_SVEB = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Matrix7x7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Shutdown = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_VEB_Run = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_SVEB_Run = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_AF_Episode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_VF_Episode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_AF_Alarm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_VF_Alarm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_AF_False = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_VF_False = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_RMS_RR = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Login = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Logout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Update = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_About = new System.Windows.Forms.ToolStripMenuItem();
            this.label_Folder = new System.Windows.Forms.Label();
            this.textBox_Folder = new System.Windows.Forms.TextBox();
            this.button_Folder = new System.Windows.Forms.Button();
            this.dataGridView_TAF = new System.Windows.Forms.DataGridView();
            this.Column_Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column_File = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Format = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_DB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Record = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Rate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Offset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Delay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_DB = new System.Windows.Forms.Button();
            this.button_Sync = new System.Windows.Forms.Button();
            this.checkBox_Beat = new System.Windows.Forms.CheckBox();
            this.checkBox_Run = new System.Windows.Forms.CheckBox();
            this.checkBox_Episode = new System.Windows.Forms.CheckBox();
            this.checkBox_HR = new System.Windows.Forms.CheckBox();
            this.button_Analyze = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_TAF)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Utility,
            this.toolStripMenuItem_Results,
            this.toolStripMenuItem_Help});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(984, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // toolStripMenuItem_Utility
            // 
            this.toolStripMenuItem_Utility.Name = "toolStripMenuItem_Utility";
            this.toolStripMenuItem_Utility.Text = "Utility";
            this.toolStripMenuItem_Utility.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_TAFFactory,
            this.toolStripMenuItem_OtherDB,
            this.toolStripMenuItem_Automation,
            this.toolStripMenuItem_RAFwithHR,
            this.toolStripMenuItem_ErrorBrowser,
            this.toolStripMenuItem_Replay});
            // 
            // toolStripMenuItem_TAFFactory
            // 
            this.toolStripMenuItem_TAFFactory.Name = "toolStripMenuItem_TAFFactory";
            this.toolStripMenuItem_TAFFactory.Text = "TAF Factory";
            this.toolStripMenuItem_TAFFactory.Click += new System.EventHandler(this.toolStripMenuItem_TAFFactory_Click);
            // 
            // toolStripMenuItem_OtherDB
            // 
            this.toolStripMenuItem_OtherDB.Name = "toolStripMenuItem_OtherDB";
            this.toolStripMenuItem_OtherDB.Text = "Other DB";
            this.toolStripMenuItem_OtherDB.Click += new System.EventHandler(this.toolStripMenuItem_OtherDB_Click);
            // 
            // toolStripMenuItem_Automation
            // 
            this.toolStripMenuItem_Automation.Name = "toolStripMenuItem_Automation";
            this.toolStripMenuItem_Automation.Text = "Automation";
            this.toolStripMenuItem_Automation.Click += new System.EventHandler(this.toolStripMenuItem_Automation_Click);
            // 
            // toolStripMenuItem_RAFwithHR
            // 
            this.toolStripMenuItem_RAFwithHR.Name = "toolStripMenuItem_RAFwithHR";
            this.toolStripMenuItem_RAFwithHR.Text = "RAF with Heart Rate";
            this.toolStripMenuItem_RAFwithHR.Click += new System.EventHandler(this.toolStripMenuItem_RAFwithHR_Click);
            // 
            // toolStripMenuItem_Replay
            // 
            this.toolStripMenuItem_Replay.Name = "toolStripMenuItem_Replay";
            this.toolStripMenuItem_Replay.Text = "Replay";
            this.toolStripMenuItem_Replay.Click += new System.EventHandler(this.toolStripMenuItem_Replay_Click);
            // 
            // toolStripMenuItem_Results
            // 
            this.toolStripMenuItem_Results.Name = "toolStripMenuItem_Results";
            this.toolStripMenuItem_Results.Text = "Results";
            this.toolStripMenuItem_Results.Enabled = false;
            this.toolStripMenuItem_Results.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_QRS_VEB,
            this.toolStripMenuItem_QRS_SVEB,
            this.toolStripMenuItem_Matrix7x7,
            this.toolStripMenuItem_Shutdown,
            this.toolStripMenuItem_VEB_Run,
            this.toolStripMenuItem_SVEB_Run,
            this.toolStripMenuItem_AF_Episode,
            this.toolStripMenuItem_VF_Episode,
            this.toolStripMenuItem_AF_Alarm,
            this.toolStripMenuItem_VF_Alarm,
            this.toolStripMenuItem_AF_False,
            this.toolStripMenuItem_VF_False,
            this.toolStripMenuItem_RMS_RR,
            this.toolStripSeparator_Browsers,
            this.toolStripMenuItem_BeatErrors,
            this.toolStripMenuItem_RunErrors,
            this.toolStripMenuItem_EpisodeErrors,
            this.toolStripMenuItem_ShutdownPeriods,
            this.toolStripMenuItem_ExportErrors,
            this.toolStripSeparator_Record,
            this.toolStripMenuItem_Nmiss,
            this.toolStripMenuItem_VEBMatrix,
            this.toolStripMenuItem_SVEBMatrix,
            this.toolStripMenuItem_AFAlarm,
            this.toolStripMenuItem_VFAlarm});
            this.toolStripMenuItem_Results.DropDownOpening += new System.EventHandler(this.toolStripMenuItem_Results_DropDownOpening);
            // 
            // toolStripMenuItem_BeatErrors
            // 
            this.toolStripMenuItem_BeatErrors.Name = "toolStripMenuItem_BeatErrors";
            this.toolStripMenuItem_BeatErrors.Tag = 0;
            this.toolStripMenuItem_BeatErrors.Text = "Beat Errors";
            this.toolStripMenuItem_BeatErrors.Click += new System.EventHandler(this.toolStripMenuItem_Browser_Click);
            // 
            // toolStripMenuItem_RunErrors
            // 
            this.toolStripMenuItem_RunErrors.Name = "toolStripMenuItem_RunErrors";
            this.toolStripMenuItem_RunErrors.Tag = 1;
            this.toolStripMenuItem_RunErrors.Text = "Run Errors";
            this.toolStripMenuItem_RunErrors.Click += new System.EventHandler(this.toolStripMenuItem_Browser_Click);
            // 
            // toolStripMenuItem_EpisodeErrors
            // 
            this.toolStripMenuItem_EpisodeErrors.Name = "toolStripMenuItem_EpisodeErrors";
            this.toolStripMenuItem_EpisodeErrors.Tag = 2;
            this.toolStripMenuItem_EpisodeErrors.Text = "Episode Errors";
            this.toolStripMenuItem_EpisodeErrors.Click += new System.EventHandler(this.toolStripMenuItem_Browser_Click);
            // 
            // toolStripMenuItem_ShutdownPeriods
            // 
            this.toolStripMenuItem_ShutdownPeriods.Name = "toolStripMenuItem_ShutdownPeriods";
            this.toolStripMenuItem_ShutdownPeriods.Tag = 3;
            this.toolStripMenuItem_ShutdownPeriods.Text = "Shutdown Periods";
            this.toolStripMenuItem_ShutdownPeriods.Click += new System.EventHandler(this.toolStripMenuItem_Browser_Click);
            // 
            // toolStripMenuItem_ExportErrors
            // 
            this.toolStripMenuItem_ExportErrors.Name = "toolStripMenuItem_ExportErrors";
            this.toolStripMenuItem_ExportErrors.Text = "Export Errors...";
            this.toolStripMenuItem_ExportErrors.Click += new System.EventHandler(this.toolStripMenuItem_ExportErrors_Click);
            // 
            // toolStripMenuItem_Nmiss
            // 
            this.toolStripMenuItem_Nmiss.Name = "toolStripMenuItem_Nmiss";
            this.toolStripMenuItem_Nmiss.Tag = 0;
            this.toolStripMenuItem_Nmiss.Text = "N Missed in Shutdown (selected TAF)";
            this.toolStripMenuItem_Nmiss.Click += new System.EventHandler(this.toolStripMenuItem_RecordDialog_Click);
            // 
            // toolStripMenuItem_VEBMatrix
            // 
            this.toolStripMenuItem_VEBMatrix.Name = "toolStripMenuItem_VEBMatrix";
            this.toolStripMenuItem_VEBMatrix.Tag = 1;
            this.toolStripMenuItem_VEBMatrix.Text = "VEB Run Matrix (selected TAF)";
            this.toolStripMenuItem_VEBMatrix.Click += new System.EventHandler(this.toolStripMenuItem_RecordDialog_Click);
            // 
            // toolStripMenuItem_SVEBMatrix
            // 
            this.toolStripMenuItem_SVEBMatrix.Name = "toolStripMenuItem_SVEBMatrix";
            this.toolStripMenuItem_SVEBMatrix.Tag = 2;
            this.toolStripMenuItem_SVEBMatrix.Text = "SVEB Run Matrix (selected TAF)";
            this.toolStripMenuItem_SVEBMatrix.Click += new System.EventHandler(this.toolStripMenuItem_RecordDialog_Click);
            // 
            // toolStripMenuItem_AFAlarm
            // 
            this.toolStripMenuItem_AFAlarm.Name = "toolStripMenuItem_AFAlarm";
            this.toolStripMenuItem_AFAlarm.Tag = 3;
            this.toolStripMenuItem_AFAlarm.Text = "AF Time to Detection (selected TAF)";
            this.toolStripMenuItem_AFAlarm.Click += new System.EventHandler(this.toolStripMenuItem_RecordDialog_Click);
            // 
            // toolStripMenuItem_VFAlarm
            // 
            this.toolStripMenuItem_VFAlarm.Name = "toolStripMenuItem_VFAlarm";
            this.toolStripMenuItem_VFAlarm.Tag = 4;
            this.toolStripMenuItem_VFAlarm.Text = "VF Time to Detection (selected TAF)";
            this.toolStripMenuItem_VFAlarm.Click += new System.EventHandler(this.toolStripMenuItem_RecordDialog_Click);
            // 
            // toolStripMenuItem_BrowseBeat
            // 
            this.toolStripMenuItem_BrowseBeat.Name = "toolStripMenuItem_BrowseBeat";
            this.toolStripMenuItem_BrowseBeat.Tag = 0;
            this.toolStripMenuItem_BrowseBeat.Text = "Beat";
            this.toolStripMenuItem_BrowseBeat.Click += new System.EventHandler(this.toolStripMenuItem_Browse_Click);
            // 
            // toolStripMenuItem_BrowseRun
            // 
            this.toolStripMenuItem_BrowseRun.Name = "toolStripMenuItem_BrowseRun";
            this.toolStripMenuItem_BrowseRun.Tag = 1;
            this.toolStripMenuItem_BrowseRun.Text = "Run";
            this.toolStripMenuItem_BrowseRun.Click += new System.EventHandler(this.toolStripMenuItem_Browse_Click);
            // 
            // toolStripMenuItem_BrowseEpisode
            // 
            this.toolStripMenuItem_BrowseEpisode.Name = "toolStripMenuItem_BrowseEpisode";
            this.toolStripMenuItem_BrowseEpisode.Tag = 2;
            this.toolStripMenuItem_BrowseEpisode.Text = "Episode";
            this.toolStripMenuItem_BrowseEpisode.Click += new System.EventHandler(this.toolStripMenuItem_Browse_Click);
            // 
            // toolStripMenuItem_BrowseShutdown
            // 
            this.toolStripMenuItem_BrowseShutdown.Name = "toolStripMenuItem_BrowseShutdown";
            this.toolStripMenuItem_BrowseShutdown.Tag = 3;
            this.toolStripMenuItem_BrowseShutdown.Text = "Shutdown";
            this.toolStripMenuItem_BrowseShutdown.Click += new System.EventHandler(this.toolStripMenuItem_Browse_Click);
            // 
            // toolStripMenuItem_ErrorBrowser
            // 
            this.toolStripMenuItem_ErrorBrowser.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_BrowseBeat,
            this.toolStripMenuItem_BrowseRun,
            this.toolStripMenuItem_BrowseEpisode,
            this.toolStripMenuItem_BrowseShutdown});
            this.toolStripMenuItem_ErrorBrowser.Name = "toolStripMenuItem_ErrorBrowser";
            this.toolStripMenuItem_ErrorBrowser.Text = "Error Browser";
            // 
            // toolStripMenuItem_QRS_VEB
            // 
            this.toolStripMenuItem_QRS_VEB.Name = "toolStripMenuItem_QRS_VEB";
            this.toolStripMenuItem_QRS_VEB.Tag = LanviRio.MainForm.REPORT_E.QRS_VEB;
            this.toolStripMenuItem_QRS_VEB.Text = "QRS and VEB";
            this.toolStripMenuItem_QRS_VEB.Click += new System.EventHandler(this.toolStripMenuItem_Report_Click);
            // 
            // toolStripMenuItem_QRS_SVEB
            // 
            this.toolStripMenuItem_QRS_SVEB.Name = "toolStripMenuItem_QRS_SVEB";
            this.toolStripMenuItem_QRS_SVEB.Tag = LanviRio.MainForm.REPORT_E.QRS_SVEB;
            this.toolStripMenuItem_QRS_SVEB.Text = "QRS and SVEB";
            this.toolStripMenuItem_QRS_SVEB.Click += new System.EventHandler(this.toolStripMenuItem_Report_Click);
            // 
            // toolStripMenuItem_Matrix7x7
            // 
            this.toolStripMenuItem_Matrix7x7.Name = "toolStripMenuItem_Matrix7x7";
            this.toolStripMenuItem_Matrix7x7.Tag = LanviRio.MainForm.REPORT_E.MATRIX7X7;
            this.toolStripMenuItem_Matrix7x7.Text = "Beat Matrix 7x7";
            this.toolStripMenuItem_Matrix7x7.Click += new System.EventHandler(this.toolStripMenuItem_Report_Click);
            // 
            // toolStripMenuItem_Shutdown
            // 
            this.toolStripMenuItem_Shutdown.Name = "toolStripMenuItem_Shutdown";
            this.toolStripMenuItem_Shutdown.Tag = LanviRio.MainForm.REPORT_E.SHUTDOWN;
            this.toolStripMenuItem_Shutdown.Text = "Shutdown";
            this.toolStripMenuItem_Shutdown.Click += new System.EventHandler(this.toolStripMenuItem_Report_Click);
            // 
            // toolStripMenuItem_VEB_Run
            // 
            this.toolStripMenuItem_VEB_Run.Name = "toolStripMenuItem_VEB_Run";
            this.toolStripMenuItem_VEB_Run.Tag = LanviRio.MainForm.REPORT_E.VEB_RUN;
            this.toolStripMenuItem_VEB_Run.Text = "VEB Couplets and Runs";
            this.toolStripMenuItem_VEB_Run.Click += new System.EventHandler(this.toolStripMenuItem_Report_Click);
            // 
            // toolStripMenuItem_SVEB_Run
            // 
            this.toolStripMenuItem_SVEB_Run.Name = "toolStripMenuItem_SVEB_Run";
            this.toolStripMenuItem_SVEB_Run.Tag = LanviRio.MainForm.REPORT_E.SVEB_RUN;
            this.toolStripMenuItem_SVEB_Run.Text = "SVEB Couplets and Runs";
            this.toolStripMenuItem_SVEB_Run.Click += new System.EventHandler(this.toolStripMenuItem_Report_Click);
            // 
            // toolStripMenuItem_AF_Episode
            // 
            this.toolStripMenuItem_AF_Episode.Name = "toolStripMenuItem_AF_Episode";
            this.toolStripMenuItem_AF_Episode.Tag = LanviRio.MainForm.REPORT_E.AF_EPISODE;
            this.toolStripMenuItem_AF_Episode.Text = "AF Episodes and Duration";
            this.toolStripMenuItem_AF_Episode.Click += new System.EventHandler(this.toolStripMenuItem_Report_Click);
            // 
            // toolStripMenuItem_VF_Episode
            // 
            this.toolStripMenuItem_VF_Episode.Name = "toolStripMenuItem_VF_Episode";
            this.toolStripMenuItem_VF_Episode.Tag = LanviRio.MainForm.REPORT_E.VF_EPISODE;
            this.toolStripMenuItem_VF_Episode.Text = "VF Episodes and Duration";
            this.toolStripMenuItem_VF_Episode.Click += new System.EventHandler(this.toolStripMenuItem_Report_Click);
            // 
            // toolStripMenuItem_AF_Alarm
            // 
            this.toolStripMenuItem_AF_Alarm.Name = "toolStripMenuItem_AF_Alarm";
            this.toolStripMenuItem_AF_Alarm.Tag = LanviRio.MainForm.REPORT_E.AF_ALARM;
            this.toolStripMenuItem_AF_Alarm.Text = "AF Alarms";
            this.toolStripMenuItem_AF_Alarm.Click += new System.EventHandler(this.toolStripMenuItem_Report_Click);
            // 
            // toolStripMenuItem_VF_Alarm
            // 
            this.toolStripMenuItem_VF_Alarm.Name = "toolStripMenuItem_VF_Alarm";
            this.toolStripMenuItem_VF_Alarm.Tag = LanviRio.MainForm.REPORT_E.VF_ALARM;
            this.toolStripMenuItem_VF_Alarm.Text = "VF Alarms";
            this.toolStripMenuItem_VF_Alarm.Click += new System.EventHandler(this.toolStripMenuItem_Report_Click);
            // 
            // toolStripMenuItem_AF_False
            // 
            this.toolStripMenuItem_AF_False.Name = "toolStripMenuItem_AF_False";
            this.toolStripMenuItem_AF_False.Tag = LanviRio.MainForm.REPORT_E.AF_FALSE;
            this.toolStripMenuItem_AF_False.Text = "False AF";
            this.toolStripMenuItem_AF_False.Click += new System.EventHandler(this.toolStripMenuItem_Report_Click);
            // 
            // toolStripMenuItem_VF_False
            // 
            this.toolStripMenuItem_VF_False.Name = "toolStripMenuItem_VF_False";
            this.toolStripMenuItem_VF_False.Tag = LanviRio.MainForm.REPORT_E.VF_FALSE;
            this.toolStripMenuItem_VF_False.Text = "False VF";
            this.toolStripMenuItem_VF_False.Click += new System.EventHandler(this.toolStripMenuItem_Report_Click);
            // 
            // toolStripMenuItem_RMS_RR
            // 
            this.toolStripMenuItem_RMS_RR.Name = "toolStripMenuItem_RMS_RR";
            this.toolStripMenuItem_RMS_RR.Tag = LanviRio.MainForm.REPORT_E.RMS_RR;
            this.toolStripMenuItem_RMS_RR.Text = "Heart Rate RMS Error";
            this.toolStripMenuItem_RMS_RR.Click += new System.EventHandler(this.toolStripMenuItem_Report_Click);
            // 
            // toolStripMenuItem_Help
            // 
            this.toolStripMenuItem_Help.Name = "toolStripMenuItem_Help";
            this.toolStripMenuItem_Help.Text = "Help";
            this.toolStripMenuItem_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Login,
            this.toolStripMenuItem_Logout,
            this.toolStripMenuItem_Update,
            this.toolStripMenuItem_About});
            // 
            // toolStripMenuItem_Login
            // 
            this.toolStripMenuItem_Login.Name = "toolStripMenuItem_Login";
            this.toolStripMenuItem_Login.Text = "Login";
            this.toolStripMenuItem_Login.Click += new System.EventHandler(this.toolStripMenuItem_Login_Click);
            // 
            // toolStripMenuItem_Logout
            // 
            this.toolStripMenuItem_Logout.Name = "toolStripMenuItem_Logout";
            this.toolStripMenuItem_Logout.Text = "Logout";
            this.toolStripMenuItem_Logout.Click += new System.EventHandler(this.toolStripMenuItem_Logout_Click);
            // 
            // toolStripMenuItem_Update
            // 
            this.toolStripMenuItem_Update.Name = "toolStripMenuItem_Update";
            this.toolStripMenuItem_Update.Text = "Check for Update";
            this.toolStripMenuItem_Update.Click += new System.EventHandler(this.toolStripMenuItem_Update_Click);
            // 
            // toolStripMenuItem_About
            // 
            this.toolStripMenuItem_About.Name = "toolStripMenuItem_About";
            this.toolStripMenuItem_About.Text = "About";
            this.toolStripMenuItem_About.Click += new System.EventHandler(this.toolStripMenuItem_About_Click);
            // 
            // label_Folder
            // 
            this.label_Folder.Location = new System.Drawing.Point(12, 35);
            this.label_Folder.Size = new System.Drawing.Size(70, 20);
            this.label_Folder.Text = "TAF Folder";
            this.label_Folder.Name = "label_Folder";
            // 
            // textBox_Folder
            // 
            this.textBox_Folder.Location = new System.Drawing.Point(88, 32);
            this.textBox_Folder.Size = new System.Drawing.Size(800, 20);
            this.textBox_Folder.ReadOnly = true;
            this.textBox_Folder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Folder.Name = "textBox_Folder";
            // 
            // button_Folder
            // 
            this.button_Folder.Location = new System.Drawing.Point(894, 30);
            this.button_Folder.Size = new System.Drawing.Size(78, 24);
            this.button_Folder.Text = "Browse...";
            this.button_Folder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Folder.Click += new System.EventHandler(this.button_Folder_Click);
            this.button_Folder.Name = "button_Folder";
            // 
            // dataGridView_TAF
            // 
            this.dataGridView_TAF.Location = new System.Drawing.Point(12, 62);
            this.dataGridView_TAF.Size = new System.Drawing.Size(960, 400);
            this.dataGridView_TAF.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_TAF.AllowUserToAddRows = false;
            this.dataGridView_TAF.AllowUserToDeleteRows = false;
            this.dataGridView_TAF.ReadOnly = true;
            this.dataGridView_TAF.RowHeadersVisible = false;
            this.dataGridView_TAF.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_TAF.MultiSelect = false;
            this.dataGridView_TAF.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_TAF.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_TAF_CellContentClick);
            this.dataGridView_TAF.Name = "dataGridView_TAF";
            // 
            // Column_Check
            // 
            this.Column_Check.HeaderText = "";
            this.Column_Check.Name = "Column_Check";
            this.Column_Check.FillWeight = 30F;
            // 
            // Column_File
            // 
            this.Column_File.HeaderText = "TAF";
            this.Column_File.Name = "Column_File";
            this.Column_File.FillWeight = 200F;
            // 
            // Column_Format
            // 
            this.Column_Format.HeaderText = "Format";
            this.Column_Format.Name = "Column_Format";
            this.Column_Format.FillWeight = 110F;
            // 
            // Column_DB
            // 
            this.Column_DB.HeaderText = "Database";
            this.Column_DB.Name = "Column_DB";
            this.Column_DB.FillWeight = 80F;
            // 
            // Column_Record
            // 
            this.Column_Record.HeaderText = "Record";
            this.Column_Record.Name = "Column_Record";
            this.Column_Record.FillWeight = 80F;
            // 
            // Column_Rate
            // 
            this.Column_Rate.HeaderText = "Sample Rate";
            this.Column_Rate.Name = "Column_Rate";
            this.Column_Rate.FillWeight = 80F;
            // 
            // Column_Offset
            // 
            this.Column_Offset.HeaderText = "Begin Offset";
            this.Column_Offset.Name = "Column_Offset";
            this.Column_Offset.FillWeight = 80F;
            // 
            // Column_Delay
            // 
            this.Column_Delay.HeaderText = "End Delay (s)";
            this.Column_Delay.Name = "Column_Delay";
            this.Column_Delay.FillWeight = 80F;
            // 
            // Column_Result
            // 
            this.Column_Result.HeaderText = "Result";
            this.Column_Result.Name = "Column_Result";
            this.Column_Result.FillWeight = 80F;
            this.dataGridView_TAF.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Check,
            this.Column_File,
            this.Column_Format,
            this.Column_DB,
            this.Column_Record,
            this.Column_Rate,
            this.Column_Offset,
            this.Column_Delay,
            this.Column_Result});
            // 
            // button_DB
            // 
            this.button_DB.Location = new System.Drawing.Point(12, 476);
            this.button_DB.Size = new System.Drawing.Size(90, 28);
            this.button_DB.Text = "Database...";
            this.button_DB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_DB.Click += new System.EventHandler(this.button_DB_Click);
            this.button_DB.Name = "button_DB";
            // 
            // button_Sync
            // 
            this.button_Sync.Location = new System.Drawing.Point(108, 476);
            this.button_Sync.Size = new System.Drawing.Size(90, 28);
            this.button_Sync.Text = "Sync...";
            this.button_Sync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Sync.Click += new System.EventHandler(this.button_Sync_Click);
            this.button_Sync.Name = "button_Sync";
            // 
            // checkBox_Beat
            // 
            this.checkBox_Beat.Location = new System.Drawing.Point(230, 482);
            this.checkBox_Beat.Size = new System.Drawing.Size(120, 20);
            this.checkBox_Beat.Text = "Beat (bxb)";
            this.checkBox_Beat.Checked = true;
            this.checkBox_Beat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox_Beat.Name = "checkBox_Beat";
            // 
            // checkBox_Run
            // 
            this.checkBox_Run.Location = new System.Drawing.Point(355, 482);
            this.checkBox_Run.Size = new System.Drawing.Size(120, 20);
            this.checkBox_Run.Text = "Run (rxr)";
            this.checkBox_Run.Checked = true;
            this.checkBox_Run.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox_Run.Name = "checkBox_Run";
            // 
            // checkBox_Episode
            // 
            this.checkBox_Episode.Location = new System.Drawing.Point(480, 482);
            this.checkBox_Episode.Size = new System.Drawing.Size(120, 20);
            this.checkBox_Episode.Text = "Episode (epic)";
            this.checkBox_Episode.Checked = true;
            this.checkBox_Episode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox_Episode.Name = "checkBox_Episode";
            // 
            // checkBox_HR
            // 
            this.checkBox_HR.Location = new System.Drawing.Point(605, 482);
            this.checkBox_HR.Size = new System.Drawing.Size(120, 20);
            this.checkBox_HR.Text = "Heart Rate (mxm)";
            this.checkBox_HR.Checked = true;
            this.checkBox_HR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox_HR.Name = "checkBox_HR";
            // 
            // button_Analyze
            // 
            this.button_Analyze.Location = new System.Drawing.Point(882, 476);
            this.button_Analyze.Size = new System.Drawing.Size(90, 28);
            this.button_Analyze.Text = "Analyze";
            this.button_Analyze.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Analyze.Click += new System.EventHandler(this.button_Analyze_Click);
            this.button_Analyze.Name = "button_Analyze";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_Account});
            this.statusStrip1.Location = new System.Drawing.Point(0, 539);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(984, 22);
            this.statusStrip1.TabIndex = 1;
            // 
            // toolStripStatusLabel_Account
            // 
            this.toolStripStatusLabel_Account.Name = "toolStripStatusLabel_Account";
            this.toolStripStatusLabel_Account.Text = "Not logged in";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.label_Folder);
            this.Controls.Add(this.textBox_Folder);
            this.Controls.Add(this.button_Folder);
            this.Controls.Add(this.dataGridView_TAF);
            this.Controls.Add(this.button_DB);
            this.Controls.Add(this.button_Sync);
            this.Controls.Add(this.checkBox_Beat);
            this.Controls.Add(this.checkBox_Run);
            this.Controls.Add(this.checkBox_Episode);
            this.Controls.Add(this.checkBox_HR);
            this.Controls.Add(this.button_Analyze);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "ECG Database Analyzer";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_TAF)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Account;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Utility;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_TAFFactory;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_OtherDB;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Automation;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_RAFwithHR;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Replay;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Results;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_BeatErrors;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_RunErrors;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_EpisodeErrors;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ShutdownPeriods;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ExportErrors;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Nmiss;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_VEBMatrix;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_SVEBMatrix;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_AFAlarm;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_VFAlarm;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_BrowseBeat;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_BrowseRun;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_BrowseEpisode;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_BrowseShutdown;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_ErrorBrowser;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Browsers;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator_Record;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_QRS_VEB;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_QRS_SVEB;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Matrix7x7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Shutdown;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_VEB_Run;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_SVEB_Run;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_AF_Episode;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_VF_Episode;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_AF_Alarm;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_VF_Alarm;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_AF_False;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_VF_False;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_RMS_RR;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Help;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Login;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Logout;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Update;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_About;
        private System.Windows.Forms.Label label_Folder;
        private System.Windows.Forms.TextBox textBox_Folder;
        private System.Windows.Forms.Button button_Folder;
        private System.Windows.Forms.DataGridView dataGridView_TAF;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column_Check;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_File;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Format;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_DB;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Record;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Rate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Offset;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Delay;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Result;
        private System.Windows.Forms.Button button_DB;
        private System.Windows.Forms.Button button_Sync;
        private System.Windows.Forms.CheckBox checkBox_Beat;
        private System.Windows.Forms.CheckBox checkBox_Run;
        private System.Windows.Forms.CheckBox checkBox_Episode;
        private System.Windows.Forms.CheckBox checkBox_HR;
        private System.Windows.Forms.Button button_Analyze;
    }
}
