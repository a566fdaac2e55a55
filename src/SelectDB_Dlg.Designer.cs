namespace LanviRio
{
    partial class SelectDB_Dlg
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
            this.label_DB = new System.Windows.Forms.Label();
            this.comboBox_DB = new System.Windows.Forms.ComboBox();
            this.listBox_Record = new System.Windows.Forms.ListBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_DB
            // 
            this.label_DB.AutoSize = true;
            this.label_DB.Location = new System.Drawing.Point(12, 15);
            this.label_DB.Name = "label_DB";
            this.label_DB.Size = new System.Drawing.Size(53, 13);
            this.label_DB.TabIndex = 0;
            this.label_DB.Text = "Database";
            // 
            // comboBox_DB
            // 
            this.comboBox_DB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DB.Items.AddRange(new object[] {
            "MIT-BIH",
            "NST",
            "AHA",
            "CU",
            "ESC",
            "OTHER"});
            this.comboBox_DB.Location = new System.Drawing.Point(80, 12);
            this.comboBox_DB.Name = "comboBox_DB";
            this.comboBox_DB.Size = new System.Drawing.Size(160, 21);
            this.comboBox_DB.TabIndex = 1;
            this.comboBox_DB.SelectedIndexChanged += new System.EventHandler(this.comboBox_DB_SelectedIndexChanged);
            // 
            // listBox_Record
            // 
            this.listBox_Record.Location = new System.Drawing.Point(12, 44);
            this.listBox_Record.MultiColumn = true;
            this.listBox_Record.Name = "listBox_Record";
            this.listBox_Record.Size = new System.Drawing.Size(400, 225);
            this.listBox_Record.TabIndex = 2;
            this.listBox_Record.SelectedIndexChanged += new System.EventHandler(this.listBox_Record_SelectedIndexChanged);
            this.listBox_Record.DoubleClick += new System.EventHandler(this.button_OK_Click);
            // 
            // button_OK
            // 
            this.button_OK.Enabled = false;
            this.button_OK.Location = new System.Drawing.Point(256, 280);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 3;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(337, 280);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 4;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // SelectDB_Dlg
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(424, 320);
            this.Controls.Add(this.label_DB);
            this.Controls.Add(this.comboBox_DB);
            this.Controls.Add(this.listBox_Record);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectDB_Dlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Database and Record";
            this.Shown += new System.EventHandler(this.SelectDB_Dlg_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SelectDB_Dlg_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_DB;
        private System.Windows.Forms.ComboBox comboBox_DB;
        private System.Windows.Forms.ListBox listBox_Record;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
    }
}
