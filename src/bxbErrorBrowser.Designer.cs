namespace LanviRio
{
    partial class bxbErrorBrowser
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(bxbErrorBrowser));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_Record = new System.Windows.Forms.Label();
            this.label_DB = new System.Windows.Forms.Label();
            this.label_AnnFile = new System.Windows.Forms.Label();
            this.label_DBB = new System.Windows.Forms.Label();
            this.label_TAF = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.annCtrl = new LanviRio.annControl();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.treeView_Error = new System.Windows.Forms.TreeView();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_Save = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.label_Record);
            this.panel1.Controls.Add(this.label_DB);
            this.panel1.Controls.Add(this.label_AnnFile);
            this.panel1.Controls.Add(this.label_DBB);
            this.panel1.Controls.Add(this.label_TAF);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(971, 44);
            this.panel1.TabIndex = 0;
            // 
            // label_Record
            // 
            this.label_Record.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Record.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Record.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label_Record.Location = new System.Drawing.Point(868, 9);
            this.label_Record.Name = "label_Record";
            this.label_Record.Size = new System.Drawing.Size(100, 26);
            this.label_Record.TabIndex = 27;
            this.label_Record.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_DB
            // 
            this.label_DB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_DB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_DB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label_DB.Location = new System.Drawing.Point(762, 9);
            this.label_DB.Name = "label_DB";
            this.label_DB.Size = new System.Drawing.Size(100, 26);
            this.label_DB.TabIndex = 26;
            this.label_DB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_AnnFile
            // 
            this.label_AnnFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_AnnFile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_AnnFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label_AnnFile.Location = new System.Drawing.Point(59, 9);
            this.label_AnnFile.Name = "label_AnnFile";
            this.label_AnnFile.Size = new System.Drawing.Size(620, 26);
            this.label_AnnFile.TabIndex = 24;
            this.label_AnnFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_DBB
            // 
            this.label_DBB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_DBB.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label_DBB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_DBB.Cursor = System.Windows.Forms.Cursors.Default;
            this.label_DBB.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label_DBB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_DBB.Location = new System.Drawing.Point(685, 14);
            this.label_DBB.Name = "label_DBB";
            this.label_DBB.Size = new System.Drawing.Size(71, 19);
            this.label_DBB.TabIndex = 20;
            this.label_DBB.Text = "Database";
            this.label_DBB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_TAF
            // 
            this.label_TAF.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label_TAF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_TAF.Cursor = System.Windows.Forms.Cursors.Default;
            this.label_TAF.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label_TAF.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_TAF.Location = new System.Drawing.Point(3, 14);
            this.label_TAF.Name = "label_TAF";
            this.label_TAF.Size = new System.Drawing.Size(50, 19);
            this.label_TAF.TabIndex = 1;
            this.label_TAF.Text = "TAF";
            this.label_TAF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.splitter1);
            this.panel2.Controls.Add(this.treeView_Error);
            this.panel2.Location = new System.Drawing.Point(12, 62);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(971, 404);
            this.panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel3.Controls.Add(this.annCtrl);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(261, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(710, 404);
            this.panel3.TabIndex = 3;
            // 
            // annCtrl
            // 
            this.annCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.annCtrl.Location = new System.Drawing.Point(0, 0);
            this.annCtrl.Name = "annCtrl";
            this.annCtrl.Size = new System.Drawing.Size(710, 404);
            this.annCtrl.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitter1.Location = new System.Drawing.Point(254, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(7, 404);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // treeView_Error
            // 
            this.treeView_Error.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeView_Error.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.treeView_Error.HideSelection = false;
            this.treeView_Error.Location = new System.Drawing.Point(0, 0);
            this.treeView_Error.Name = "treeView_Error";
            this.treeView_Error.Size = new System.Drawing.Size(254, 404);
            this.treeView_Error.TabIndex = 0;
            this.treeView_Error.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Error_AfterSelect);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Cancel.Location = new System.Drawing.Point(866, 472);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(117, 38);
            this.button_Cancel.TabIndex = 23;
            this.button_Cancel.Text = "Close";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_Save
            // 
            this.button_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Save.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Save.Location = new System.Drawing.Point(743, 472);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(117, 38);
            this.button_Save.TabIndex = 24;
            this.button_Save.Text = "Save";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // bxbErrorBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(995, 515);
            this.Controls.Add(this.button_Save);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "bxbErrorBrowser";
            this.Text = "Beat-by-beat(bxb) Comparison Error Browser";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.bxbErrorBrowser_FormClosed);
            this.Shown += new System.EventHandler(this.bxbErrorBrowser_Shown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_TAF;
        private System.Windows.Forms.Label label_DBB;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.TreeView treeView_Error;
        private System.Windows.Forms.Panel panel3;
        private annControl annCtrl;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Label label_AnnFile;
        private System.Windows.Forms.Label label_Record;
        private System.Windows.Forms.Label label_DB;
    }
}
