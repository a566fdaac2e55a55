namespace LanviRio
{
    partial class AnalyzeDlg
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        /// 
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalyzeDlg));
            this.progressBar_Current = new System.Windows.Forms.ProgressBar();
            this.button_Abort = new System.Windows.Forms.Button();
            this.label_Current = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar_Current
            // 
            this.progressBar_Current.Location = new System.Drawing.Point(32, 80);
            this.progressBar_Current.Name = "progressBar_Current";
            this.progressBar_Current.Size = new System.Drawing.Size(549, 40);
            this.progressBar_Current.TabIndex = 0;
            // 
            // button_Abort
            // 
            this.button_Abort.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Abort.Location = new System.Drawing.Point(248, 135);
            this.button_Abort.Name = "button_Abort";
            this.button_Abort.Size = new System.Drawing.Size(96, 29);
            this.button_Abort.TabIndex = 1;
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
            this.label_Current.TabIndex = 2;
            this.label_Current.Text = "Analyzing...";
            // 
            // AnalyzeDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 176);
            this.Controls.Add(this.label_Current);
            this.Controls.Add(this.button_Abort);
            this.Controls.Add(this.progressBar_Current);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnalyzeDlg";
            this.Text = "Analyzing Annotation";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
