namespace LanviRio
{
    partial class rfShutdown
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(rfShutdown));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBox_Content = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox_ExportBtns = new System.Windows.Forms.GroupBox();
            this.button_Word = new System.Windows.Forms.Button();
            this.button_Excel = new System.Windows.Forms.Button();
            this.button_CSV = new System.Windows.Forms.Button();
            this.button_TXT = new System.Windows.Forms.Button();
            this.button_Print = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox_ExportBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.textBox_Content, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(944, 533);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // textBox_Content
            // 
            this.textBox_Content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Content.Font = new System.Drawing.Font("Consolas", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Content.Location = new System.Drawing.Point(3, 73);
            this.textBox_Content.Multiline = true;
            this.textBox_Content.Name = "textBox_Content";
            this.textBox_Content.ReadOnly = true;
            this.textBox_Content.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_Content.Size = new System.Drawing.Size(938, 457);
            this.textBox_Content.TabIndex = 0;
            this.textBox_Content.WordWrap = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox_ExportBtns);
            this.panel1.Controls.Add(this.button_Print);
            this.panel1.Controls.Add(this.button_Close);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(938, 64);
            this.panel1.TabIndex = 1;
            // 
            // groupBox_ExportBtns
            // 
            this.groupBox_ExportBtns.Controls.Add(this.button_Word);
            this.groupBox_ExportBtns.Controls.Add(this.button_Excel);
            this.groupBox_ExportBtns.Controls.Add(this.button_CSV);
            this.groupBox_ExportBtns.Controls.Add(this.button_TXT);
            this.groupBox_ExportBtns.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.groupBox_ExportBtns.Location = new System.Drawing.Point(114, 3);
            this.groupBox_ExportBtns.Name = "groupBox_ExportBtns";
            this.groupBox_ExportBtns.Size = new System.Drawing.Size(349, 56);
            this.groupBox_ExportBtns.TabIndex = 2;
            this.groupBox_ExportBtns.TabStop = false;
            this.groupBox_ExportBtns.Text = "Export";
            // 
            // button_Word
            // 
            this.button_Word.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Word.Location = new System.Drawing.Point(261, 16);
            this.button_Word.Name = "button_Word";
            this.button_Word.Size = new System.Drawing.Size(79, 34);
            this.button_Word.TabIndex = 4;
            this.button_Word.Text = "Word";
            this.button_Word.UseVisualStyleBackColor = true;
            this.button_Word.Click += new System.EventHandler(this.button_Word_Click);
            // 
            // button_Excel
            // 
            this.button_Excel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Excel.Location = new System.Drawing.Point(176, 17);
            this.button_Excel.Name = "button_Excel";
            this.button_Excel.Size = new System.Drawing.Size(79, 34);
            this.button_Excel.TabIndex = 3;
            this.button_Excel.Text = "Excel";
            this.button_Excel.UseVisualStyleBackColor = true;
            this.button_Excel.Click += new System.EventHandler(this.button_Excel_Click);
            // 
            // button_CSV
            // 
            this.button_CSV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_CSV.Location = new System.Drawing.Point(91, 17);
            this.button_CSV.Name = "button_CSV";
            this.button_CSV.Size = new System.Drawing.Size(79, 34);
            this.button_CSV.TabIndex = 2;
            this.button_CSV.Text = "CSV";
            this.button_CSV.UseVisualStyleBackColor = true;
            this.button_CSV.Click += new System.EventHandler(this.button_CSV_Click);
            // 
            // button_TXT
            // 
            this.button_TXT.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_TXT.Location = new System.Drawing.Point(6, 17);
            this.button_TXT.Name = "button_TXT";
            this.button_TXT.Size = new System.Drawing.Size(79, 34);
            this.button_TXT.TabIndex = 1;
            this.button_TXT.Text = "TXT";
            this.button_TXT.UseVisualStyleBackColor = true;
            this.button_TXT.Click += new System.EventHandler(this.button_TXT_Click);
            // 
            // button_Print
            // 
            this.button_Print.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Print.Location = new System.Drawing.Point(9, 20);
            this.button_Print.Name = "button_Print";
            this.button_Print.Size = new System.Drawing.Size(86, 34);
            this.button_Print.TabIndex = 1;
            this.button_Print.Text = "Print";
            this.button_Print.UseVisualStyleBackColor = true;
            this.button_Print.Click += new System.EventHandler(this.button_Print_Click);
            // 
            // button_Close
            // 
            this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Close.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Close.Location = new System.Drawing.Point(843, 20);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(86, 34);
            this.button_Close.TabIndex = 0;
            this.button_Close.Text = "Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // rfShutdown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(944, 533);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "rfShutdown";
            this.Text = "rfShutdown";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.rfShutdown_FormClosed);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.groupBox_ExportBtns.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox textBox_Content;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox_ExportBtns;
        private System.Windows.Forms.Button button_Word;
        private System.Windows.Forms.Button button_Excel;
        private System.Windows.Forms.Button button_CSV;
        private System.Windows.Forms.Button button_TXT;
        private System.Windows.Forms.Button button_Print;
        private System.Windows.Forms.Button button_Close;
    }
}
