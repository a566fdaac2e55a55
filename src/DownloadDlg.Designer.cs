namespace LanviRio
{
    partial class DownloadDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadDlg));
            this.button_Abort = new System.Windows.Forms.Button();
            this.label_Current = new System.Windows.Forms.Label();
            this.progressBar_Current = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // button_Abort
            // 
            this.button_Abort.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Abort.Location = new System.Drawing.Point(248, 135);
            this.button_Abort.Name = "button_Abort";
            this.button_Abort.Size = new System.Drawing.Size(96, 29);
            this.button_Abort.TabIndex = 2;
            this.button_Abort.Text = "Abort";
            this.button_Abort.UseVisualStyleBackColor = true;
            this.button_Abort.Click += new System.EventHandler(this.button_Abort_Click);
            // 
            // label_Current
            // 
            this.label_Current.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label_Current.Location = new System.Drawing.Point(30, 18);
            this.label_Current.Name = "label_Current";
            this.label_Current.Size = new System.Drawing.Size(550, 50);
            this.label_Current.TabIndex = 4;
            this.label_Current.Text = "Analyzing...";
            // 
            // progressBar_Current
            // 
            this.progressBar_Current.Location = new System.Drawing.Point(32, 80);
            this.progressBar_Current.Name = "progressBar_Current";
            this.progressBar_Current.Size = new System.Drawing.Size(549, 40);
            this.progressBar_Current.TabIndex = 3;
            // 
            // DownloadDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(605, 179);
            this.Controls.Add(this.label_Current);
            this.Controls.Add(this.progressBar_Current);
            this.Controls.Add(this.button_Abort);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadDlg";
            this.Text = "Network Downloading ...";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button_Abort;
        private System.Windows.Forms.Label label_Current;
        private System.Windows.Forms.ProgressBar progressBar_Current;
    }
}
