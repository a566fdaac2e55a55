namespace LanviRio
{
    partial class rxrMatrix_Dlg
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
            this.components = new System.ComponentModel.Container();
            this.label_Matrix = new System.Windows.Forms.Label();
            this.tableLayoutPanel_Matrix = new System.Windows.Forms.TableLayoutPanel();
            this.contextMenuStrip_Runs = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // label_Matrix
            // 
            this.label_Matrix.Location = new System.Drawing.Point(12, 9);
            this.label_Matrix.Name = "label_Matrix";
            this.label_Matrix.Size = new System.Drawing.Size(560, 32);
            this.label_Matrix.TabIndex = 0;
            // 
            // tableLayoutPanel_Matrix
            // 
            this.tableLayoutPanel_Matrix.ColumnCount = 8;
            this.tableLayoutPanel_Matrix.Location = new System.Drawing.Point(12, 44);
            this.tableLayoutPanel_Matrix.Name = "tableLayoutPanel_Matrix";
            this.tableLayoutPanel_Matrix.RowCount = 14;
            this.tableLayoutPanel_Matrix.Size = new System.Drawing.Size(560, 392);
            this.tableLayoutPanel_Matrix.TabIndex = 1;
            // 
            // contextMenuStrip_Runs
            // 
            this.contextMenuStrip_Runs.Name = "contextMenuStrip_Runs";
            this.contextMenuStrip_Runs.Size = new System.Drawing.Size(61, 4);
            // 
            // rxrMatrix_Dlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 448);
            this.Controls.Add(this.label_Matrix);
            this.Controls.Add(this.tableLayoutPanel_Matrix);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "rxrMatrix_Dlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_Matrix;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Matrix;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Runs;
    }
}
