namespace LanviRio
{
    partial class UtilResample_Dlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UtilResample_Dlg));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label_AnnFile = new System.Windows.Forms.Label();
            this.label_Record = new System.Windows.Forms.Label();
            this.label_Database = new System.Windows.Forms.Label();
            this.radioButton_Sample = new System.Windows.Forms.RadioButton();
            this.label_DB = new System.Windows.Forms.Label();
            this.radioButton_AbsTime = new System.Windows.Forms.RadioButton();
            this.numericUpDown_Freq = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label_TAF = new System.Windows.Forms.Label();
            this.comboBox_AnnFormat = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.checkBox_neg = new System.Windows.Forms.CheckBox();
            this.numericUpDown_ms = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_sec = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.numericUpDown_Offset = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_min = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button_Return = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label_Export = new System.Windows.Forms.Label();
            this.textBox_Postfix = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDown_DstFreq = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label_Folder = new System.Windows.Forms.Label();
            this.comboBox_DstFormat = new System.Windows.Forms.ComboBox();
            this.textBox_Folder = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label_Collerataion = new System.Windows.Forms.Label();
            this.groupBox_Scan = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.numericUpDown_ScanEnd = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_ScanBegin = new System.Windows.Forms.NumericUpDown();
            this.label_Scan = new System.Windows.Forms.Label();
            this.label_AI = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox_Dneg = new System.Windows.Forms.CheckBox();
            this.label_MatchRate = new System.Windows.Forms.Label();
            this.label_Head = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label_End = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.pictureBox_Head = new System.Windows.Forms.PictureBox();
            this.label11 = new System.Windows.Forms.Label();
            this.pictureBox_Prev = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox_Next = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox_End = new System.Windows.Forms.PictureBox();
            this.label_Match = new System.Windows.Forms.Label();
            this.panel_Wave = new System.Windows.Forms.Panel();
            this.numericUpDown_Dms = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_Dsec = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDown_Delay = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_Dmin = new System.Windows.Forms.NumericUpDown();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Freq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Offset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_min)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DstFreq)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox_Scan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ScanEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ScanBegin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Head)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Prev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Next)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_End)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Dms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Dsec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Delay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Dmin)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label_AnnFile);
            this.groupBox1.Controls.Add(this.label_Record);
            this.groupBox1.Controls.Add(this.label_Database);
            this.groupBox1.Controls.Add(this.radioButton_Sample);
            this.groupBox1.Controls.Add(this.label_DB);
            this.groupBox1.Controls.Add(this.radioButton_AbsTime);
            this.groupBox1.Controls.Add(this.numericUpDown_Freq);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label_TAF);
            this.groupBox1.Controls.Add(this.comboBox_AnnFormat);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.groupBox1.Location = new System.Drawing.Point(12, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(878, 91);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Source";
            // 
            // label_AnnFile
            // 
            this.label_AnnFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_AnnFile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_AnnFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label_AnnFile.Location = new System.Drawing.Point(83, 22);
            this.label_AnnFile.Name = "label_AnnFile";
            this.label_AnnFile.Size = new System.Drawing.Size(783, 26);
            this.label_AnnFile.TabIndex = 38;
            this.label_AnnFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_AnnFile.TextChanged += new System.EventHandler(this.label_AnnFile_TextChanged);
            // 
            // label_Record
            // 
            this.label_Record.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Record.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Record.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label_Record.Location = new System.Drawing.Point(766, 54);
            this.label_Record.Name = "label_Record";
            this.label_Record.Size = new System.Drawing.Size(100, 26);
            this.label_Record.TabIndex = 37;
            this.label_Record.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_Record.TextChanged += new System.EventHandler(this.label_Record_TextChanged);
            // 
            // label_Database
            // 
            this.label_Database.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Database.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Database.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label_Database.Location = new System.Drawing.Point(660, 54);
            this.label_Database.Name = "label_Database";
            this.label_Database.Size = new System.Drawing.Size(100, 26);
            this.label_Database.TabIndex = 36;
            this.label_Database.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // radioButton_Sample
            // 
            this.radioButton_Sample.AutoSize = true;
            this.radioButton_Sample.Checked = true;
            this.radioButton_Sample.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.radioButton_Sample.Location = new System.Drawing.Point(212, 59);
            this.radioButton_Sample.Name = "radioButton_Sample";
            this.radioButton_Sample.Size = new System.Drawing.Size(107, 21);
            this.radioButton_Sample.TabIndex = 35;
            this.radioButton_Sample.TabStop = true;
            this.radioButton_Sample.Text = "Sample Rate";
            this.radioButton_Sample.UseVisualStyleBackColor = true;
            this.radioButton_Sample.CheckedChanged += new System.EventHandler(this.radioButton_Sample_CheckedChanged);
            // 
            // label_DB
            // 
            this.label_DB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_DB.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label_DB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_DB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_DB.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label_DB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_DB.Location = new System.Drawing.Point(583, 59);
            this.label_DB.Name = "label_DB";
            this.label_DB.Size = new System.Drawing.Size(71, 19);
            this.label_DB.TabIndex = 17;
            this.label_DB.Text = "Database";
            this.label_DB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_DB.Click += new System.EventHandler(this.label_DB_Click);
            // 
            // radioButton_AbsTime
            // 
            this.radioButton_AbsTime.AutoSize = true;
            this.radioButton_AbsTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.radioButton_AbsTime.Location = new System.Drawing.Point(411, 58);
            this.radioButton_AbsTime.Name = "radioButton_AbsTime";
            this.radioButton_AbsTime.Size = new System.Drawing.Size(116, 21);
            this.radioButton_AbsTime.TabIndex = 26;
            this.radioButton_AbsTime.Text = "Absolute Time";
            this.radioButton_AbsTime.UseVisualStyleBackColor = true;
            // 
            // numericUpDown_Freq
            // 
            this.numericUpDown_Freq.DecimalPlaces = 1;
            this.numericUpDown_Freq.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.numericUpDown_Freq.Location = new System.Drawing.Point(320, 56);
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
            this.numericUpDown_Freq.Size = new System.Drawing.Size(85, 26);
            this.numericUpDown_Freq.TabIndex = 17;
            this.numericUpDown_Freq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_Freq.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.numericUpDown_Freq.ValueChanged += new System.EventHandler(this.numericUpDown_Freq_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label2.Location = new System.Drawing.Point(25, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 17);
            this.label2.TabIndex = 15;
            this.label2.Text = "Format";
            // 
            // label_TAF
            // 
            this.label_TAF.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label_TAF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_TAF.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_TAF.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label_TAF.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_TAF.Location = new System.Drawing.Point(6, 27);
            this.label_TAF.Name = "label_TAF";
            this.label_TAF.Size = new System.Drawing.Size(71, 19);
            this.label_TAF.TabIndex = 0;
            this.label_TAF.Text = "TAF";
            this.label_TAF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_TAF.Click += new System.EventHandler(this.label_TAF_Click);
            // 
            // comboBox_AnnFormat
            // 
            this.comboBox_AnnFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.comboBox_AnnFormat.FormattingEnabled = true;
            this.comboBox_AnnFormat.Items.AddRange(new object[] {
            "BIN-MIT",
            "TXT-AAMI/AHA",
            "TXT-MIT",
            "TXT-TL-AAMI/AHA"});
            this.comboBox_AnnFormat.Location = new System.Drawing.Point(82, 58);
            this.comboBox_AnnFormat.Name = "comboBox_AnnFormat";
            this.comboBox_AnnFormat.Size = new System.Drawing.Size(120, 24);
            this.comboBox_AnnFormat.TabIndex = 11;
            this.comboBox_AnnFormat.SelectedIndexChanged += new System.EventHandler(this.comboBox_AnnFormat_SelectedIndexChanged);
            this.comboBox_AnnFormat.TextChanged += new System.EventHandler(this.comboBox_AnnFormat_TextChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.label15.Location = new System.Drawing.Point(97, 18);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(123, 24);
            this.label15.TabIndex = 34;
            this.label15.Text = "Begin Offset";
            // 
            // checkBox_neg
            // 
            this.checkBox_neg.AutoSize = true;
            this.checkBox_neg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.checkBox_neg.Location = new System.Drawing.Point(101, 52);
            this.checkBox_neg.Name = "checkBox_neg";
            this.checkBox_neg.Size = new System.Drawing.Size(85, 24);
            this.checkBox_neg.TabIndex = 33;
            this.checkBox_neg.Text = "Minus(-)";
            this.checkBox_neg.UseVisualStyleBackColor = true;
            this.checkBox_neg.CheckedChanged += new System.EventHandler(this.checkBox_neg_CheckedChanged);
            // 
            // numericUpDown_ms
            // 
            this.numericUpDown_ms.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.numericUpDown_ms.Location = new System.Drawing.Point(373, 51);
            this.numericUpDown_ms.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDown_ms.Name = "numericUpDown_ms";
            this.numericUpDown_ms.Size = new System.Drawing.Size(50, 26);
            this.numericUpDown_ms.TabIndex = 31;
            this.numericUpDown_ms.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_ms.ValueChanged += new System.EventHandler(this.numericUpDown_ms_ValueChanged);
            // 
            // numericUpDown_sec
            // 
            this.numericUpDown_sec.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.numericUpDown_sec.Location = new System.Drawing.Point(281, 51);
            this.numericUpDown_sec.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDown_sec.Name = "numericUpDown_sec";
            this.numericUpDown_sec.Size = new System.Drawing.Size(50, 26);
            this.numericUpDown_sec.TabIndex = 29;
            this.numericUpDown_sec.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_sec.ValueChanged += new System.EventHandler(this.numericUpDown_sec_ValueChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label14.Location = new System.Drawing.Point(245, 56);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(30, 17);
            this.label14.TabIndex = 28;
            this.label14.Text = "min";
            // 
            // numericUpDown_Offset
            // 
            this.numericUpDown_Offset.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.numericUpDown_Offset.Location = new System.Drawing.Point(323, 20);
            this.numericUpDown_Offset.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numericUpDown_Offset.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
            this.numericUpDown_Offset.Name = "numericUpDown_Offset";
            this.numericUpDown_Offset.Size = new System.Drawing.Size(100, 26);
            this.numericUpDown_Offset.TabIndex = 24;
            this.numericUpDown_Offset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_Offset.ValueChanged += new System.EventHandler(this.numericUpDown_Offset_ValueChanged);
            // 
            // numericUpDown_min
            // 
            this.numericUpDown_min.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.numericUpDown_min.Location = new System.Drawing.Point(189, 51);
            this.numericUpDown_min.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDown_min.Name = "numericUpDown_min";
            this.numericUpDown_min.Size = new System.Drawing.Size(50, 26);
            this.numericUpDown_min.TabIndex = 27;
            this.numericUpDown_min.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_min.ValueChanged += new System.EventHandler(this.numericUpDown_min_ValueChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.button_Return);
            this.groupBox2.Controls.Add(this.button_Cancel);
            this.groupBox2.Controls.Add(this.label_Export);
            this.groupBox2.Controls.Add(this.textBox_Postfix);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.numericUpDown_DstFreq);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label_Folder);
            this.groupBox2.Controls.Add(this.comboBox_DstFormat);
            this.groupBox2.Controls.Add(this.textBox_Folder);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.groupBox2.Location = new System.Drawing.Point(12, 423);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(878, 94);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Destination";
            // 
            // button_Return
            // 
            this.button_Return.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Return.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_Return.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Return.Location = new System.Drawing.Point(625, 51);
            this.button_Return.Name = "button_Return";
            this.button_Return.Size = new System.Drawing.Size(117, 38);
            this.button_Return.TabIndex = 23;
            this.button_Return.Text = "Return";
            this.button_Return.UseVisualStyleBackColor = true;
            this.button_Return.Visible = false;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Cancel.Location = new System.Drawing.Point(748, 51);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(117, 38);
            this.button_Cancel.TabIndex = 22;
            this.button_Cancel.Text = "Close";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // label_Export
            // 
            this.label_Export.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label_Export.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Export.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_Export.Enabled = false;
            this.label_Export.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label_Export.Location = new System.Drawing.Point(6, 27);
            this.label_Export.Name = "label_Export";
            this.label_Export.Size = new System.Drawing.Size(71, 19);
            this.label_Export.TabIndex = 21;
            this.label_Export.Text = "Export";
            this.label_Export.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_Export.Click += new System.EventHandler(this.label_Export_Click);
            // 
            // textBox_Postfix
            // 
            this.textBox_Postfix.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBox_Postfix.Location = new System.Drawing.Point(139, 22);
            this.textBox_Postfix.Name = "textBox_Postfix";
            this.textBox_Postfix.Size = new System.Drawing.Size(100, 26);
            this.textBox_Postfix.TabIndex = 20;
            this.textBox_Postfix.Text = "_cvt";
            this.textBox_Postfix.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_Postfix.TextChanged += new System.EventHandler(this.textBox_Postfix_TextChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label9.Location = new System.Drawing.Point(84, 28);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(49, 17);
            this.label9.TabIndex = 19;
            this.label9.Text = "Postfix";
            // 
            // numericUpDown_DstFreq
            // 
            this.numericUpDown_DstFreq.DecimalPlaces = 1;
            this.numericUpDown_DstFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.numericUpDown_DstFreq.Location = new System.Drawing.Point(309, 56);
            this.numericUpDown_DstFreq.Maximum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.numericUpDown_DstFreq.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDown_DstFreq.Name = "numericUpDown_DstFreq";
            this.numericUpDown_DstFreq.Size = new System.Drawing.Size(85, 26);
            this.numericUpDown_DstFreq.TabIndex = 17;
            this.numericUpDown_DstFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DstFreq.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.numericUpDown_DstFreq.ValueChanged += new System.EventHandler(this.numericUpDown_DstFreq_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label6.Location = new System.Drawing.Point(214, 60);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 17);
            this.label6.TabIndex = 16;
            this.label6.Text = "Sample Rate";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label7.Location = new System.Drawing.Point(25, 60);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 17);
            this.label7.TabIndex = 15;
            this.label7.Text = "Format";
            // 
            // label_Folder
            // 
            this.label_Folder.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label_Folder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Folder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_Folder.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label_Folder.Location = new System.Drawing.Point(245, 27);
            this.label_Folder.Name = "label_Folder";
            this.label_Folder.Size = new System.Drawing.Size(71, 19);
            this.label_Folder.TabIndex = 14;
            this.label_Folder.Text = "Folder";
            this.label_Folder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_Folder.Click += new System.EventHandler(this.label_Folder_Click);
            // 
            // comboBox_DstFormat
            // 
            this.comboBox_DstFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.comboBox_DstFormat.FormattingEnabled = true;
            this.comboBox_DstFormat.Items.AddRange(new object[] {
            "BIN-MIT",
            "TXT-AAMI/AHA",
            "TXT-MIT",
            "TXT-TL-AAMI/AHA"});
            this.comboBox_DstFormat.Location = new System.Drawing.Point(82, 57);
            this.comboBox_DstFormat.Name = "comboBox_DstFormat";
            this.comboBox_DstFormat.Size = new System.Drawing.Size(120, 24);
            this.comboBox_DstFormat.TabIndex = 11;
            this.comboBox_DstFormat.SelectedIndexChanged += new System.EventHandler(this.comboBox_DstFormat_SelectedIndexChanged);
            // 
            // textBox_Folder
            // 
            this.textBox_Folder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Folder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.textBox_Folder.Location = new System.Drawing.Point(322, 22);
            this.textBox_Folder.Name = "textBox_Folder";
            this.textBox_Folder.ReadOnly = true;
            this.textBox_Folder.Size = new System.Drawing.Size(543, 26);
            this.textBox_Folder.TabIndex = 9;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.label_Collerataion);
            this.groupBox3.Controls.Add(this.groupBox_Scan);
            this.groupBox3.Controls.Add(this.label_AI);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.checkBox_Dneg);
            this.groupBox3.Controls.Add(this.label_MatchRate);
            this.groupBox3.Controls.Add(this.label_Head);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label_End);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.pictureBox_Head);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.pictureBox_Prev);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.pictureBox_Next);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.pictureBox_End);
            this.groupBox3.Controls.Add(this.label_Match);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.panel_Wave);
            this.groupBox3.Controls.Add(this.numericUpDown_Dms);
            this.groupBox3.Controls.Add(this.checkBox_neg);
            this.groupBox3.Controls.Add(this.numericUpDown_min);
            this.groupBox3.Controls.Add(this.numericUpDown_ms);
            this.groupBox3.Controls.Add(this.numericUpDown_Dsec);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.numericUpDown_Offset);
            this.groupBox3.Controls.Add(this.numericUpDown_Delay);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.numericUpDown_sec);
            this.groupBox3.Controls.Add(this.numericUpDown_Dmin);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.groupBox3.Location = new System.Drawing.Point(12, 104);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(878, 313);
            this.groupBox3.TabIndex = 19;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Timing";
            // 
            // label_Collerataion
            // 
            this.label_Collerataion.AutoSize = true;
            this.label_Collerataion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label_Collerataion.Location = new System.Drawing.Point(332, 97);
            this.label_Collerataion.Name = "label_Collerataion";
            this.label_Collerataion.Size = new System.Drawing.Size(77, 17);
            this.label_Collerataion.TabIndex = 57;
            this.label_Collerataion.Text = "Correlation";
            // 
            // groupBox_Scan
            // 
            this.groupBox_Scan.Controls.Add(this.label17);
            this.groupBox_Scan.Controls.Add(this.label16);
            this.groupBox_Scan.Controls.Add(this.label10);
            this.groupBox_Scan.Controls.Add(this.numericUpDown_ScanEnd);
            this.groupBox_Scan.Controls.Add(this.numericUpDown_ScanBegin);
            this.groupBox_Scan.Controls.Add(this.label_Scan);
            this.groupBox_Scan.Enabled = false;
            this.groupBox_Scan.Location = new System.Drawing.Point(6, 77);
            this.groupBox_Scan.Name = "groupBox_Scan";
            this.groupBox_Scan.Size = new System.Drawing.Size(325, 47);
            this.groupBox_Scan.TabIndex = 56;
            this.groupBox_Scan.TabStop = false;
            this.groupBox_Scan.Text = "Scan";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label17.Location = new System.Drawing.Point(201, 23);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(33, 17);
            this.label17.TabIndex = 61;
            this.label17.Text = "End";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label16.Location = new System.Drawing.Point(77, 23);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(44, 17);
            this.label16.TabIndex = 60;
            this.label16.Text = "Begin";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label10.Location = new System.Drawing.Point(291, 23);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(30, 17);
            this.label10.TabIndex = 59;
            this.label10.Text = "sec";
            // 
            // numericUpDown_ScanEnd
            // 
            this.numericUpDown_ScanEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.numericUpDown_ScanEnd.Location = new System.Drawing.Point(240, 18);
            this.numericUpDown_ScanEnd.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDown_ScanEnd.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ScanEnd.Name = "numericUpDown_ScanEnd";
            this.numericUpDown_ScanEnd.Size = new System.Drawing.Size(50, 26);
            this.numericUpDown_ScanEnd.TabIndex = 58;
            this.numericUpDown_ScanEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_ScanEnd.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDown_ScanEnd.ValueChanged += new System.EventHandler(this.numericUpDown_ScanEnd_ValueChanged);
            // 
            // numericUpDown_ScanBegin
            // 
            this.numericUpDown_ScanBegin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.numericUpDown_ScanBegin.Location = new System.Drawing.Point(127, 18);
            this.numericUpDown_ScanBegin.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDown_ScanBegin.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown_ScanBegin.Name = "numericUpDown_ScanBegin";
            this.numericUpDown_ScanBegin.Size = new System.Drawing.Size(50, 26);
            this.numericUpDown_ScanBegin.TabIndex = 57;
            this.numericUpDown_ScanBegin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_ScanBegin.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numericUpDown_ScanBegin.ValueChanged += new System.EventHandler(this.numericUpDown_ScanBegin_ValueChanged);
            // 
            // label_Scan
            // 
            this.label_Scan.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label_Scan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Scan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_Scan.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label_Scan.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_Scan.Location = new System.Drawing.Point(6, 22);
            this.label_Scan.Name = "label_Scan";
            this.label_Scan.Size = new System.Drawing.Size(65, 19);
            this.label_Scan.TabIndex = 56;
            this.label_Scan.Text = "Start";
            this.label_Scan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_Scan.Click += new System.EventHandler(this.label_Scan_Click);
            // 
            // label_AI
            // 
            this.label_AI.BackColor = System.Drawing.Color.MistyRose;
            this.label_AI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_AI.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_AI.Enabled = false;
            this.label_AI.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label_AI.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_AI.Location = new System.Drawing.Point(6, 25);
            this.label_AI.Name = "label_AI";
            this.label_AI.Size = new System.Drawing.Size(71, 19);
            this.label_AI.TabIndex = 54;
            this.label_AI.Text = "AI Sync.";
            this.label_AI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_AI.Click += new System.EventHandler(this.label_AI_Click);
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label8.Location = new System.Drawing.Point(632, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(96, 17);
            this.label8.TabIndex = 53;
            this.label8.Text = "Sample Count";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label1.Location = new System.Drawing.Point(225, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 17);
            this.label1.TabIndex = 52;
            this.label1.Text = "Sample Index";
            // 
            // checkBox_Dneg
            // 
            this.checkBox_Dneg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_Dneg.AutoSize = true;
            this.checkBox_Dneg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.checkBox_Dneg.Location = new System.Drawing.Point(512, 51);
            this.checkBox_Dneg.Name = "checkBox_Dneg";
            this.checkBox_Dneg.Size = new System.Drawing.Size(85, 24);
            this.checkBox_Dneg.TabIndex = 51;
            this.checkBox_Dneg.Text = "Minus(-)";
            this.checkBox_Dneg.UseVisualStyleBackColor = true;
            this.checkBox_Dneg.CheckedChanged += new System.EventHandler(this.checkBox_Dneg_CheckedChanged);
            // 
            // label_MatchRate
            // 
            this.label_MatchRate.AutoSize = true;
            this.label_MatchRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 30F);
            this.label_MatchRate.Location = new System.Drawing.Point(411, 79);
            this.label_MatchRate.Name = "label_MatchRate";
            this.label_MatchRate.Size = new System.Drawing.Size(77, 46);
            this.label_MatchRate.TabIndex = 50;
            this.label_MatchRate.Text = "?%";
            this.label_MatchRate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Head
            // 
            this.label_Head.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Head.AutoSize = true;
            this.label_Head.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label_Head.Location = new System.Drawing.Point(533, 104);
            this.label_Head.Name = "label_Head";
            this.label_Head.Size = new System.Drawing.Size(93, 20);
            this.label_Head.TabIndex = 38;
            this.label_Head.Text = "0:00:00.000";
            this.label_Head.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label13.Location = new System.Drawing.Point(840, 55);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(26, 17);
            this.label13.TabIndex = 49;
            this.label13.Text = "ms";
            // 
            // label_End
            // 
            this.label_End.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_End.AutoSize = true;
            this.label_End.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label_End.Location = new System.Drawing.Point(772, 104);
            this.label_End.Name = "label_End";
            this.label_End.Size = new System.Drawing.Size(93, 20);
            this.label_End.TabIndex = 37;
            this.label_End.Text = "0:00:00.000";
            this.label_End.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label12.Location = new System.Drawing.Point(748, 55);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(30, 17);
            this.label12.TabIndex = 48;
            this.label12.Text = "sec";
            // 
            // pictureBox_Head
            // 
            this.pictureBox_Head.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Head.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox_Head.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_Head.Enabled = false;
            this.pictureBox_Head.Image = global::LanviRio.Properties.Resources.sq_br_first_icon_24;
            this.pictureBox_Head.Location = new System.Drawing.Point(630, 94);
            this.pictureBox_Head.Name = "pictureBox_Head";
            this.pictureBox_Head.Size = new System.Drawing.Size(30, 30);
            this.pictureBox_Head.TabIndex = 25;
            this.pictureBox_Head.TabStop = false;
            this.pictureBox_Head.Click += new System.EventHandler(this.pictureBox_Head_Click);
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label11.Location = new System.Drawing.Point(656, 55);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(30, 17);
            this.label11.TabIndex = 47;
            this.label11.Text = "min";
            // 
            // pictureBox_Prev
            // 
            this.pictureBox_Prev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Prev.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox_Prev.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_Prev.Enabled = false;
            this.pictureBox_Prev.Image = global::LanviRio.Properties.Resources.sq_br_prev_icon_24;
            this.pictureBox_Prev.Location = new System.Drawing.Point(666, 94);
            this.pictureBox_Prev.Name = "pictureBox_Prev";
            this.pictureBox_Prev.Size = new System.Drawing.Size(30, 30);
            this.pictureBox_Prev.TabIndex = 24;
            this.pictureBox_Prev.TabStop = false;
            this.pictureBox_Prev.Click += new System.EventHandler(this.pictureBox_Prev_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label5.Location = new System.Drawing.Point(429, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 17);
            this.label5.TabIndex = 46;
            this.label5.Text = "ms";
            // 
            // pictureBox_Next
            // 
            this.pictureBox_Next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Next.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox_Next.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_Next.Enabled = false;
            this.pictureBox_Next.Image = global::LanviRio.Properties.Resources.sq_br_next_icon_24;
            this.pictureBox_Next.Location = new System.Drawing.Point(702, 94);
            this.pictureBox_Next.Name = "pictureBox_Next";
            this.pictureBox_Next.Size = new System.Drawing.Size(30, 30);
            this.pictureBox_Next.TabIndex = 23;
            this.pictureBox_Next.TabStop = false;
            this.pictureBox_Next.Click += new System.EventHandler(this.pictureBox_Next_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label4.Location = new System.Drawing.Point(337, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 17);
            this.label4.TabIndex = 45;
            this.label4.Text = "sec";
            // 
            // pictureBox_End
            // 
            this.pictureBox_End.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_End.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox_End.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox_End.Enabled = false;
            this.pictureBox_End.Image = global::LanviRio.Properties.Resources.sq_br_last_icon_24;
            this.pictureBox_End.Location = new System.Drawing.Point(738, 94);
            this.pictureBox_End.Name = "pictureBox_End";
            this.pictureBox_End.Size = new System.Drawing.Size(30, 30);
            this.pictureBox_End.TabIndex = 22;
            this.pictureBox_End.TabStop = false;
            this.pictureBox_End.Click += new System.EventHandler(this.pictureBox_End_Click);
            // 
            // label_Match
            // 
            this.label_Match.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.label_Match.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Match.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_Match.Enabled = false;
            this.label_Match.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label_Match.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_Match.Location = new System.Drawing.Point(6, 55);
            this.label_Match.Name = "label_Match";
            this.label_Match.Size = new System.Drawing.Size(71, 19);
            this.label_Match.TabIndex = 26;
            this.label_Match.Text = "Match";
            this.label_Match.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_Match.Click += new System.EventHandler(this.label_Match_Click);
            // 
            // panel_Wave
            // 
            this.panel_Wave.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Wave.Location = new System.Drawing.Point(9, 127);
            this.panel_Wave.Name = "panel_Wave";
            this.panel_Wave.Size = new System.Drawing.Size(856, 180);
            this.panel_Wave.TabIndex = 20;
            this.panel_Wave.Resize += new System.EventHandler(this.panel_Wave_Resize);
            // 
            // numericUpDown_Dms
            // 
            this.numericUpDown_Dms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_Dms.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.numericUpDown_Dms.Location = new System.Drawing.Point(784, 51);
            this.numericUpDown_Dms.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDown_Dms.Name = "numericUpDown_Dms";
            this.numericUpDown_Dms.Size = new System.Drawing.Size(50, 26);
            this.numericUpDown_Dms.TabIndex = 42;
            this.numericUpDown_Dms.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_Dms.ValueChanged += new System.EventHandler(this.numericUpDown_Dms_ValueChanged);
            // 
            // numericUpDown_Dsec
            // 
            this.numericUpDown_Dsec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_Dsec.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.numericUpDown_Dsec.Location = new System.Drawing.Point(692, 51);
            this.numericUpDown_Dsec.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDown_Dsec.Name = "numericUpDown_Dsec";
            this.numericUpDown_Dsec.Size = new System.Drawing.Size(50, 26);
            this.numericUpDown_Dsec.TabIndex = 41;
            this.numericUpDown_Dsec.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_Dsec.ValueChanged += new System.EventHandler(this.numericUpDown_Dsec_ValueChanged);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(508, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 24);
            this.label3.TabIndex = 36;
            this.label3.Text = "End Delta";
            // 
            // numericUpDown_Delay
            // 
            this.numericUpDown_Delay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_Delay.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.numericUpDown_Delay.Location = new System.Drawing.Point(734, 20);
            this.numericUpDown_Delay.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.numericUpDown_Delay.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
            this.numericUpDown_Delay.Name = "numericUpDown_Delay";
            this.numericUpDown_Delay.Size = new System.Drawing.Size(100, 26);
            this.numericUpDown_Delay.TabIndex = 37;
            this.numericUpDown_Delay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_Delay.ValueChanged += new System.EventHandler(this.numericUpDown_Delay_ValueChanged);
            // 
            // numericUpDown_Dmin
            // 
            this.numericUpDown_Dmin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_Dmin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.numericUpDown_Dmin.Location = new System.Drawing.Point(600, 51);
            this.numericUpDown_Dmin.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDown_Dmin.Name = "numericUpDown_Dmin";
            this.numericUpDown_Dmin.Size = new System.Drawing.Size(50, 26);
            this.numericUpDown_Dmin.TabIndex = 39;
            this.numericUpDown_Dmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_Dmin.ValueChanged += new System.EventHandler(this.numericUpDown_Dmin_ValueChanged);
            // 
            // UtilResample_Dlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(903, 523);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UtilResample_Dlg";
            this.Text = "Test Annotation File (TAF) Factory";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UtilResample_Dlg_FormClosed);
            this.Shown += new System.EventHandler(this.UtilResample_Dlg_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Freq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_sec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Offset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_min)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DstFreq)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox_Scan.ResumeLayout(false);
            this.groupBox_Scan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ScanEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ScanBegin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Head)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Prev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Next)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_End)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Dms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Dsec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Delay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Dmin)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBox_AnnFormat;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_TAF;
        private System.Windows.Forms.NumericUpDown numericUpDown_Freq;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown numericUpDown_DstFreq;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label_Folder;
        private System.Windows.Forms.ComboBox comboBox_DstFormat;
        private System.Windows.Forms.TextBox textBox_Folder;
        private System.Windows.Forms.TextBox textBox_Postfix;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numericUpDown_Offset;
        private System.Windows.Forms.RadioButton radioButton_AbsTime;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox checkBox_neg;
        private System.Windows.Forms.NumericUpDown numericUpDown_ms;
        private System.Windows.Forms.NumericUpDown numericUpDown_sec;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown numericUpDown_min;
        private System.Windows.Forms.RadioButton radioButton_Sample;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label_DB;
        private System.Windows.Forms.Panel panel_Wave;
        private System.Windows.Forms.PictureBox pictureBox_End;
        private System.Windows.Forms.PictureBox pictureBox_Next;
        private System.Windows.Forms.PictureBox pictureBox_Prev;
        private System.Windows.Forms.PictureBox pictureBox_Head;
        private System.Windows.Forms.NumericUpDown numericUpDown_Dms;
        private System.Windows.Forms.NumericUpDown numericUpDown_Dsec;
        private System.Windows.Forms.NumericUpDown numericUpDown_Dmin;
        private System.Windows.Forms.NumericUpDown numericUpDown_Delay;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label_Match;
        private System.Windows.Forms.Label label_End;
        private System.Windows.Forms.Label label_Head;
        private System.Windows.Forms.Label label_Export;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label_MatchRate;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_Return;
        private System.Windows.Forms.Label label_AnnFile;
        private System.Windows.Forms.Label label_Record;
        private System.Windows.Forms.Label label_Database;
        private System.Windows.Forms.CheckBox checkBox_Dneg;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_AI;
        private System.Windows.Forms.GroupBox groupBox_Scan;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numericUpDown_ScanEnd;
        private System.Windows.Forms.NumericUpDown numericUpDown_ScanBegin;
        private System.Windows.Forms.Label label_Scan;
        private System.Windows.Forms.Label label_Collerataion;
    }
}
