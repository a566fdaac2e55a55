namespace LanviRio
{
    partial class MECG_Panel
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MECG_Panel));
            this.button_InvokeMECG = new System.Windows.Forms.Button();
            this.textBox_ExePath = new System.Windows.Forms.TextBox();
            this.button_BrowseExe = new System.Windows.Forms.Button();
            this.button_ConnectMECG = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDown_PortMECG = new System.Windows.Forms.NumericUpDown();
            this.button_RunSet = new System.Windows.Forms.Button();
            this.dataGridView_RunSet = new System.Windows.Forms.DataGridView();
            this.Column_DB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_RD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.button_loadDLL = new System.Windows.Forms.Button();
            this.textBox_DllPath = new System.Windows.Forms.TextBox();
            this.button_BrowseDll = new System.Windows.Forms.Button();
            this.button_ConnectDUT = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDown_PortDUT = new System.Windows.Forms.NumericUpDown();
            this.button_Run = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PortMECG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_RunSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PortDUT)).BeginInit();
            this.SuspendLayout();
            // 
            // button_InvokeMECG
            // 
            this.button_InvokeMECG.Enabled = false;
            this.button_InvokeMECG.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_InvokeMECG.Location = new System.Drawing.Point(12, 32);
            this.button_InvokeMECG.Name = "button_InvokeMECG";
            this.button_InvokeMECG.Size = new System.Drawing.Size(79, 34);
            this.button_InvokeMECG.TabIndex = 3;
            this.button_InvokeMECG.Text = "Invoke";
            this.button_InvokeMECG.UseVisualStyleBackColor = true;
            this.button_InvokeMECG.Click += new System.EventHandler(this.button_InvokeMECG_Click);
            // 
            // textBox_ExePath
            // 
            this.textBox_ExePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_ExePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBox_ExePath.Location = new System.Drawing.Point(97, 36);
            this.textBox_ExePath.Name = "textBox_ExePath";
            this.textBox_ExePath.Size = new System.Drawing.Size(535, 26);
            this.textBox_ExePath.TabIndex = 4;
            // 
            // button_BrowseExe
            // 
            this.button_BrowseExe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_BrowseExe.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.button_BrowseExe.Location = new System.Drawing.Point(638, 32);
            this.button_BrowseExe.Name = "button_BrowseExe";
            this.button_BrowseExe.Size = new System.Drawing.Size(79, 34);
            this.button_BrowseExe.TabIndex = 5;
            this.button_BrowseExe.Text = "EXE Path";
            this.button_BrowseExe.UseVisualStyleBackColor = true;
            this.button_BrowseExe.Click += new System.EventHandler(this.button_BrowseExe_Click);
            // 
            // button_ConnectMECG
            // 
            this.button_ConnectMECG.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_ConnectMECG.Location = new System.Drawing.Point(12, 72);
            this.button_ConnectMECG.Name = "button_ConnectMECG";
            this.button_ConnectMECG.Size = new System.Drawing.Size(79, 34);
            this.button_ConnectMECG.TabIndex = 6;
            this.button_ConnectMECG.Text = "Connect";
            this.button_ConnectMECG.UseVisualStyleBackColor = true;
            this.button_ConnectMECG.Click += new System.EventHandler(this.button_ConnectMECG_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label1.Location = new System.Drawing.Point(97, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.TabIndex = 7;
            this.label1.Text = "Socket Port :";
            // 
            // numericUpDown_PortMECG
            // 
            this.numericUpDown_PortMECG.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.numericUpDown_PortMECG.Location = new System.Drawing.Point(203, 77);
            this.numericUpDown_PortMECG.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_PortMECG.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDown_PortMECG.Name = "numericUpDown_PortMECG";
            this.numericUpDown_PortMECG.Size = new System.Drawing.Size(123, 26);
            this.numericUpDown_PortMECG.TabIndex = 8;
            this.numericUpDown_PortMECG.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_PortMECG.Value = new decimal(new int[] {
            60991,
            0,
            0,
            0});
            this.numericUpDown_PortMECG.ValueChanged += new System.EventHandler(this.numericUpDown_PortMECG_ValueChanged);
            // 
            // button_RunSet
            // 
            this.button_RunSet.Enabled = false;
            this.button_RunSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_RunSet.Location = new System.Drawing.Point(12, 112);
            this.button_RunSet.Name = "button_RunSet";
            this.button_RunSet.Size = new System.Drawing.Size(79, 34);
            this.button_RunSet.TabIndex = 9;
            this.button_RunSet.Text = "Run Set";
            this.button_RunSet.UseVisualStyleBackColor = true;
            this.button_RunSet.Click += new System.EventHandler(this.button_RunSet_Click);
            // 
            // dataGridView_RunSet
            // 
            this.dataGridView_RunSet.AllowUserToAddRows = false;
            this.dataGridView_RunSet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_RunSet.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_RunSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_RunSet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_DB,
            this.Column_RD,
            this.Column_Time});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_RunSet.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_RunSet.Location = new System.Drawing.Point(101, 113);
            this.dataGridView_RunSet.Name = "dataGridView_RunSet";
            this.dataGridView_RunSet.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView_RunSet.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView_RunSet.RowHeadersWidth = 60;
            this.dataGridView_RunSet.RowTemplate.Height = 24;
            this.dataGridView_RunSet.Size = new System.Drawing.Size(615, 141);
            this.dataGridView_RunSet.TabIndex = 10;
            this.dataGridView_RunSet.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView_RunSet_RowsRemoved);
            // 
            // Column_DB
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Column_DB.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column_DB.HeaderText = "DB";
            this.Column_DB.Name = "Column_DB";
            this.Column_DB.ReadOnly = true;
            // 
            // Column_RD
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Column_RD.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column_RD.HeaderText = "Record";
            this.Column_RD.Name = "Column_RD";
            this.Column_RD.ReadOnly = true;
            // 
            // Column_Time
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            dataGridViewCellStyle6.NullValue = null;
            this.Column_Time.DefaultCellStyle = dataGridViewCellStyle6;
            this.Column_Time.HeaderText = "Time";
            this.Column_Time.Name = "Column_Time";
            this.Column_Time.ReadOnly = true;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(13, 257);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(704, 5);
            this.label2.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(124, 20);
            this.label3.TabIndex = 12;
            this.label3.Text = "MECG Control";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(12, 262);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 20);
            this.label4.TabIndex = 13;
            this.label4.Text = "DUT Plug In";
            // 
            // button_loadDLL
            // 
            this.button_loadDLL.Enabled = false;
            this.button_loadDLL.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_loadDLL.Location = new System.Drawing.Point(12, 285);
            this.button_loadDLL.Name = "button_loadDLL";
            this.button_loadDLL.Size = new System.Drawing.Size(79, 34);
            this.button_loadDLL.TabIndex = 14;
            this.button_loadDLL.Text = "Load";
            this.button_loadDLL.UseVisualStyleBackColor = true;
            this.button_loadDLL.Click += new System.EventHandler(this.button_loadDLL_Click);
            // 
            // textBox_DllPath
            // 
            this.textBox_DllPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_DllPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBox_DllPath.Location = new System.Drawing.Point(97, 289);
            this.textBox_DllPath.Name = "textBox_DllPath";
            this.textBox_DllPath.Size = new System.Drawing.Size(535, 26);
            this.textBox_DllPath.TabIndex = 15;
            // 
            // button_BrowseDll
            // 
            this.button_BrowseDll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_BrowseDll.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.button_BrowseDll.Location = new System.Drawing.Point(638, 285);
            this.button_BrowseDll.Name = "button_BrowseDll";
            this.button_BrowseDll.Size = new System.Drawing.Size(79, 34);
            this.button_BrowseDll.TabIndex = 16;
            this.button_BrowseDll.Text = "DLL Path";
            this.button_BrowseDll.UseVisualStyleBackColor = true;
            this.button_BrowseDll.Click += new System.EventHandler(this.button_BrowseDll_Click);
            // 
            // button_ConnectDUT
            // 
            this.button_ConnectDUT.Enabled = false;
            this.button_ConnectDUT.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_ConnectDUT.Location = new System.Drawing.Point(12, 325);
            this.button_ConnectDUT.Name = "button_ConnectDUT";
            this.button_ConnectDUT.Size = new System.Drawing.Size(79, 34);
            this.button_ConnectDUT.TabIndex = 17;
            this.button_ConnectDUT.Text = "Connect";
            this.button_ConnectDUT.UseVisualStyleBackColor = true;
            this.button_ConnectDUT.Click += new System.EventHandler(this.button_ConnectDUT_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label5.Location = new System.Drawing.Point(97, 332);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(86, 20);
            this.label5.TabIndex = 18;
            this.label5.Text = "COM Port :";
            // 
            // numericUpDown_PortDUT
            // 
            this.numericUpDown_PortDUT.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.numericUpDown_PortDUT.Location = new System.Drawing.Point(203, 330);
            this.numericUpDown_PortDUT.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_PortDUT.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_PortDUT.Name = "numericUpDown_PortDUT";
            this.numericUpDown_PortDUT.Size = new System.Drawing.Size(123, 26);
            this.numericUpDown_PortDUT.TabIndex = 19;
            this.numericUpDown_PortDUT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_PortDUT.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericUpDown_PortDUT.ValueChanged += new System.EventHandler(this.numericUpDown_PortDUT_ValueChanged);
            // 
            // button_Run
            // 
            this.button_Run.Enabled = false;
            this.button_Run.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Run.Location = new System.Drawing.Point(12, 220);
            this.button_Run.Name = "button_Run";
            this.button_Run.Size = new System.Drawing.Size(79, 34);
            this.button_Run.TabIndex = 20;
            this.button_Run.Text = "Run";
            this.button_Run.UseVisualStyleBackColor = true;
            this.button_Run.Click += new System.EventHandler(this.button_Run_Click);
            // 
            // MECG_Panel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(729, 496);
            this.Controls.Add(this.button_Run);
            this.Controls.Add(this.numericUpDown_PortDUT);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.button_ConnectDUT);
            this.Controls.Add(this.button_BrowseDll);
            this.Controls.Add(this.textBox_DllPath);
            this.Controls.Add(this.button_loadDLL);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dataGridView_RunSet);
            this.Controls.Add(this.button_RunSet);
            this.Controls.Add(this.numericUpDown_PortMECG);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_ConnectMECG);
            this.Controls.Add(this.button_BrowseExe);
            this.Controls.Add(this.textBox_ExePath);
            this.Controls.Add(this.button_InvokeMECG);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MECG_Panel";
            this.Text = "Automation";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MECG_Panel_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PortMECG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_RunSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PortDUT)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button button_InvokeMECG;
        private System.Windows.Forms.TextBox textBox_ExePath;
        private System.Windows.Forms.Button button_BrowseExe;
        private System.Windows.Forms.Button button_ConnectMECG;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDown_PortMECG;
        private System.Windows.Forms.Button button_RunSet;
        private System.Windows.Forms.DataGridView dataGridView_RunSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_DB;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_RD;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Time;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button_loadDLL;
        private System.Windows.Forms.TextBox textBox_DllPath;
        private System.Windows.Forms.Button button_BrowseDll;
        private System.Windows.Forms.Button button_ConnectDUT;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDown_PortDUT;
        private System.Windows.Forms.Button button_Run;
    }
}
