namespace LanviRio
{
    partial class RAFwithHR_Dlg
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RAFwithHR_Dlg));
            this.label_Folder = new System.Windows.Forms.Label();
            this.textBox_Folder = new System.Windows.Forms.TextBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.label_Clear = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_Folder
            // 
            this.label_Folder.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label_Folder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Folder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_Folder.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label_Folder.Location = new System.Drawing.Point(12, 22);
            this.label_Folder.Name = "label_Folder";
            this.label_Folder.Size = new System.Drawing.Size(71, 19);
            this.label_Folder.TabIndex = 15;
            this.label_Folder.Text = "Folder";
            this.label_Folder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_Folder.Click += new System.EventHandler(this.label_Folder_Click);
            // 
            // textBox_Folder
            // 
            this.textBox_Folder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Folder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBox_Folder.Location = new System.Drawing.Point(89, 17);
            this.textBox_Folder.Name = "textBox_Folder";
            this.textBox_Folder.ReadOnly = true;
            this.textBox_Folder.Size = new System.Drawing.Size(622, 26);
            this.textBox_Folder.TabIndex = 16;
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Cancel.Location = new System.Drawing.Point(671, 61);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(117, 38);
            this.button_Cancel.TabIndex = 23;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_OK.Location = new System.Drawing.Point(548, 61);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(117, 38);
            this.button_OK.TabIndex = 24;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // label_Clear
            // 
            this.label_Clear.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label_Clear.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Clear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_Clear.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label_Clear.Location = new System.Drawing.Point(717, 22);
            this.label_Clear.Name = "label_Clear";
            this.label_Clear.Size = new System.Drawing.Size(71, 19);
            this.label_Clear.TabIndex = 25;
            this.label_Clear.Text = "Clear";
            this.label_Clear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_Clear.Click += new System.EventHandler(this.label_Clear_Click);
            // 
            // RAFwithHR_Dlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 110);
            this.Controls.Add(this.label_Clear);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.textBox_Folder);
            this.Controls.Add(this.label_Folder);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RAFwithHR_Dlg";
            this.Text = "Specify RAF with Heart Rate (same algorithm as TAF) Folder";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_Folder;
        private System.Windows.Forms.TextBox textBox_Folder;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label label_Clear;
    }
}
