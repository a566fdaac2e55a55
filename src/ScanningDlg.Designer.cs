namespace LanviRio
{
    partial class ScanningDlg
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
            this.components = new System.ComponentModel.Container();
            this.progressBar_Scan = new System.Windows.Forms.ProgressBar();
            this.label_Status = new System.Windows.Forms.Label();
            this.button_Abort = new System.Windows.Forms.Button();
            this.timer_Update = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressBar_Scan
            // 
            this.progressBar_Scan.Location = new System.Drawing.Point(12, 12);
            this.progressBar_Scan.Name = "progressBar_Scan";
            this.progressBar_Scan.Size = new System.Drawing.Size(360, 23);
            this.progressBar_Scan.TabIndex = 0;
            // 
            // label_Status
            // 
            this.label_Status.Location = new System.Drawing.Point(12, 44);
            this.label_Status.Name = "label_Status";
            this.label_Status.Size = new System.Drawing.Size(360, 20);
            this.label_Status.TabIndex = 1;
            this.label_Status.Text = "Scanning...";
            // 
            // button_Abort
            // 
            this.button_Abort.Location = new System.Drawing.Point(297, 70);
            this.button_Abort.Name = "button_Abort";
            this.button_Abort.Size = new System.Drawing.Size(75, 28);
            this.button_Abort.TabIndex = 2;
            this.button_Abort.Text = "Abort";
            this.button_Abort.UseVisualStyleBackColor = true;
            this.button_Abort.Click += new System.EventHandler(this.button_Abort_Click);
            // 
            // timer_Update
            // 
            this.timer_Update.Enabled = true;
            this.timer_Update.Interval = 100;
            this.timer_Update.Tick += new System.EventHandler(this.timer_Update_Tick);
            // 
            // ScanningDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 110);
            this.Controls.Add(this.progressBar_Scan);
            this.Controls.Add(this.label_Status);
            this.Controls.Add(this.button_Abort);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScanningDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Scan Synchronize";
            this.Shown += new System.EventHandler(this.ScanningDlg_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScanningDlg_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ScanningDlg_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar_Scan;
        private System.Windows.Forms.Label label_Status;
        private System.Windows.Forms.Button button_Abort;
        private System.Windows.Forms.Timer timer_Update;
    }
}
