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
            this.toolStripMenuItem_Utility = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_RAFwithHR = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Replay = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Login = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Logout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_About = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_Account = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Utility,
            this.toolStripMenuItem_Help});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(984, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // toolStripMenuItem_Utility
            // 
            this.toolStripMenuItem_Utility.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_RAFwithHR,
            this.toolStripMenuItem_Replay});
            this.toolStripMenuItem_Utility.Name = "toolStripMenuItem_Utility";
            this.toolStripMenuItem_Utility.Text = "Utility";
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
            // toolStripMenuItem_Help
            // 
            this.toolStripMenuItem_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Login,
            this.toolStripMenuItem_Logout,
            this.toolStripMenuItem_About});
            this.toolStripMenuItem_Help.Name = "toolStripMenuItem_Help";
            this.toolStripMenuItem_Help.Text = "Help";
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
            // toolStripMenuItem_About
            // 
            this.toolStripMenuItem_About.Name = "toolStripMenuItem_About";
            this.toolStripMenuItem_About.Text = "About";
            this.toolStripMenuItem_About.Click += new System.EventHandler(this.toolStripMenuItem_About_Click);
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
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "ECG Database Analyzer";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Utility;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_RAFwithHR;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Replay;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Help;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Login;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Logout;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_About;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Account;
    }
}
