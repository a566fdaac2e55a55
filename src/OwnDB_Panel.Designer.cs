namespace LanviRio
{
    partial class OwnDB_Panel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OwnDB_Panel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_Save = new System.Windows.Forms.Button();
            this.button_Edit = new System.Windows.Forms.Button();
            this.button_delete = new System.Windows.Forms.Button();
            this.button_Add = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader_No = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_AnnFile = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_AnnFormat = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_SampleRate = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_DBFile = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_DBFormat = new System.Windows.Forms.ColumnHeader();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.button_Save);
            this.panel1.Controls.Add(this.button_Edit);
            this.panel1.Controls.Add(this.button_delete);
            this.panel1.Controls.Add(this.button_Add);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(859, 49);
            this.panel1.TabIndex = 0;
            // 
            // button_Save
            // 
            this.button_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Save.Enabled = false;
            this.button_Save.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Save.Location = new System.Drawing.Point(768, 10);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(79, 34);
            this.button_Save.TabIndex = 8;
            this.button_Save.Text = "Save";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // button_Edit
            // 
            this.button_Edit.Enabled = false;
            this.button_Edit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Edit.Location = new System.Drawing.Point(181, 10);
            this.button_Edit.Name = "button_Edit";
            this.button_Edit.Size = new System.Drawing.Size(79, 34);
            this.button_Edit.TabIndex = 7;
            this.button_Edit.Text = "Edit";
            this.button_Edit.UseVisualStyleBackColor = true;
            this.button_Edit.Click += new System.EventHandler(this.button_Edit_Click);
            // 
            // button_delete
            // 
            this.button_delete.Enabled = false;
            this.button_delete.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_delete.Location = new System.Drawing.Point(96, 10);
            this.button_delete.Name = "button_delete";
            this.button_delete.Size = new System.Drawing.Size(79, 34);
            this.button_delete.TabIndex = 6;
            this.button_delete.Text = "Delete";
            this.button_delete.UseVisualStyleBackColor = true;
            this.button_delete.Click += new System.EventHandler(this.button_delete_Click);
            // 
            // button_Add
            // 
            this.button_Add.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.button_Add.Location = new System.Drawing.Point(11, 10);
            this.button_Add.Name = "button_Add";
            this.button_Add.Size = new System.Drawing.Size(79, 34);
            this.button_Add.TabIndex = 5;
            this.button_Add.Text = "Add";
            this.button_Add.UseVisualStyleBackColor = true;
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_No,
            this.columnHeader_AnnFile,
            this.columnHeader_AnnFormat,
            this.columnHeader_SampleRate,
            this.columnHeader_DBFile,
            this.columnHeader_DBFormat});
            this.listView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.LabelEdit = true;
            this.listView1.Location = new System.Drawing.Point(11, 55);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(836, 428);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader_No
            // 
            this.columnHeader_No.Text = "No.";
            // 
            // columnHeader_AnnFile
            // 
            this.columnHeader_AnnFile.Text = "Reference Annotation File";
            this.columnHeader_AnnFile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader_AnnFile.Width = 200;
            // 
            // columnHeader_AnnFormat
            // 
            this.columnHeader_AnnFormat.Text = "Format";
            this.columnHeader_AnnFormat.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader_AnnFormat.Width = 120;
            // 
            // columnHeader_SampleRate
            // 
            this.columnHeader_SampleRate.Text = "Sample Rate";
            this.columnHeader_SampleRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader_SampleRate.Width = 120;
            // 
            // columnHeader_DBFile
            // 
            this.columnHeader_DBFile.Text = "Reference DB File";
            this.columnHeader_DBFile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader_DBFile.Width = 200;
            // 
            // columnHeader_DBFormat
            // 
            this.columnHeader_DBFormat.Text = "Format";
            this.columnHeader_DBFormat.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader_DBFormat.Width = 120;
            // 
            // OwnDB_Panel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(859, 495);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OwnDB_Panel";
            this.Text = "Other DB Management";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OwnDB_Panel_FormClosed);
            this.Shown += new System.EventHandler(this.OwnDB_Panel_Shown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Button button_Edit;
        private System.Windows.Forms.Button button_delete;
        private System.Windows.Forms.Button button_Add;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader_No;
        private System.Windows.Forms.ColumnHeader columnHeader_AnnFile;
        private System.Windows.Forms.ColumnHeader columnHeader_AnnFormat;
        private System.Windows.Forms.ColumnHeader columnHeader_DBFile;
        private System.Windows.Forms.ColumnHeader columnHeader_DBFormat;
        private System.Windows.Forms.ColumnHeader columnHeader_SampleRate;
    }
}
