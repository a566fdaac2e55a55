/*
 * Builds the dialog's controls and frees its components on disposal. Both path boxes are
 * read-only, so paths change only through the browse buttons or the setters. OK starts disabled,
 * and Cancel closes the form through its DialogResult without a handler. The rate box allows 100
 * to 1500 and starts at 250.
 */
namespace LanviRio
{
    partial class AddOwnDB_Dlg
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only when called from Dispose() rather than a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddOwnDB_Dlg));
            this.button_AnnFile = new System.Windows.Forms.Button();
            this.button_DBFile = new System.Windows.Forms.Button();
            this.textBox_AnnFile = new System.Windows.Forms.TextBox();
            this.textBox_DBFile = new System.Windows.Forms.TextBox();
            this.comboBox_AnnFormat = new System.Windows.Forms.ComboBox();
            this.comboBox_DBFormat = new System.Windows.Forms.ComboBox();
            this.numericUpDown_Freq = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Freq)).BeginInit();
            this.SuspendLayout();
            // 
            // button_AnnFile
            // 
            this.button_AnnFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.button_AnnFile.Location = new System.Drawing.Point(12, 12);
            this.button_AnnFile.Name = "button_AnnFile";
            this.button_AnnFile.Size = new System.Drawing.Size(94, 43);
            this.button_AnnFile.TabIndex = 6;
            this.button_AnnFile.Text = "Annotation\r\nFile";
            this.button_AnnFile.UseVisualStyleBackColor = true;
            this.button_AnnFile.Click += new System.EventHandler(this.button_AnnFile_Click);
            // 
            // button_DBFile
            // 
            this.button_DBFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.button_DBFile.Location = new System.Drawing.Point(12, 117);
            this.button_DBFile.Name = "button_DBFile";
            this.button_DBFile.Size = new System.Drawing.Size(94, 43);
            this.button_DBFile.TabIndex = 7;
            this.button_DBFile.Text = "Database\r\nFile";
            this.button_DBFile.UseVisualStyleBackColor = true;
            this.button_DBFile.Click += new System.EventHandler(this.button_DBFile_Click);
            // 
            // textBox_AnnFile
            // 
            this.textBox_AnnFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBox_AnnFile.Location = new System.Drawing.Point(112, 19);
            this.textBox_AnnFile.Name = "textBox_AnnFile";
            this.textBox_AnnFile.ReadOnly = true;
            this.textBox_AnnFile.Size = new System.Drawing.Size(479, 26);
            this.textBox_AnnFile.TabIndex = 8;
            // 
            // textBox_DBFile
            // 
            this.textBox_DBFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBox_DBFile.Location = new System.Drawing.Point(112, 124);
            this.textBox_DBFile.Name = "textBox_DBFile";
            this.textBox_DBFile.ReadOnly = true;
            this.textBox_DBFile.Size = new System.Drawing.Size(479, 26);
            this.textBox_DBFile.TabIndex = 9;
            // 
            // comboBox_AnnFormat
            // 
            this.comboBox_AnnFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.comboBox_AnnFormat.FormattingEnabled = true;
            this.comboBox_AnnFormat.Items.AddRange(new object[] {
            "BIN-MIT",
            "TXT-AAMI/AHA",
            "TXT-MIT",
            "TXT-TL-AAMI/AHA"});
            this.comboBox_AnnFormat.Location = new System.Drawing.Point(597, 17);
            this.comboBox_AnnFormat.Name = "comboBox_AnnFormat";
            this.comboBox_AnnFormat.Size = new System.Drawing.Size(138, 28);
            this.comboBox_AnnFormat.TabIndex = 10;
            // 
            // comboBox_DBFormat
            // 
            this.comboBox_DBFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.comboBox_DBFormat.FormattingEnabled = true;
            this.comboBox_DBFormat.Items.AddRange(new object[] {
            "MIT-DAT",
            "AHA-TXT"});
            this.comboBox_DBFormat.Location = new System.Drawing.Point(597, 124);
            this.comboBox_DBFormat.Name = "comboBox_DBFormat";
            this.comboBox_DBFormat.Size = new System.Drawing.Size(138, 28);
            this.comboBox_DBFormat.TabIndex = 11;
            // 
            // numericUpDown_Freq
            // 
            this.numericUpDown_Freq.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.numericUpDown_Freq.Location = new System.Drawing.Point(597, 57);
            this.numericUpDown_Freq.Maximum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.numericUpDown_Freq.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown_Freq.Name = "numericUpDown_Freq";
            this.numericUpDown_Freq.Size = new System.Drawing.Size(107, 26);
            this.numericUpDown_Freq.TabIndex = 12;
            this.numericUpDown_Freq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_Freq.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label1.Location = new System.Drawing.Point(502, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 17);
            this.label1.TabIndex = 13;
            this.label1.Text = "Sample Rate";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label2.Location = new System.Drawing.Point(710, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 17);
            this.label2.TabIndex = 14;
            this.label2.Text = "Hz";
            // 
            // button_OK
            // 
            this.button_OK.Enabled = false;
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_OK.Location = new System.Drawing.Point(571, 186);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(79, 34);
            this.button_OK.TabIndex = 15;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Cancel.Location = new System.Drawing.Point(656, 186);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(79, 34);
            this.button_Cancel.TabIndex = 16;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // AddOwnDB_Dlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(749, 235);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericUpDown_Freq);
            this.Controls.Add(this.comboBox_DBFormat);
            this.Controls.Add(this.comboBox_AnnFormat);
            this.Controls.Add(this.textBox_DBFile);
            this.Controls.Add(this.textBox_AnnFile);
            this.Controls.Add(this.button_DBFile);
            this.Controls.Add(this.button_AnnFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddOwnDB_Dlg";
            this.Text = "Add Other DB Record - Reference Files";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Freq)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_AnnFile;
        private System.Windows.Forms.Button button_DBFile;
        private System.Windows.Forms.TextBox textBox_AnnFile;
        private System.Windows.Forms.TextBox textBox_DBFile;
        /// <summary>
        /// Both format combo boxes are editable, so their Text can hold a value that is not one of
        /// the listed items.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox_AnnFormat;
        private System.Windows.Forms.ComboBox comboBox_DBFormat;
        private System.Windows.Forms.NumericUpDown numericUpDown_Freq;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
    }
}
