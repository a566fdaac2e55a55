namespace LanviRio
{
    partial class annControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Up = new System.Windows.Forms.Panel();
            this.panel_Down = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.panel_Up, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel_Down, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(604, 418);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel_Up
            // 
            this.panel_Up.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Up.Location = new System.Drawing.Point(3, 3);
            this.panel_Up.Name = "panel_Up";
            this.panel_Up.Size = new System.Drawing.Size(598, 203);
            this.panel_Up.TabIndex = 0;
            this.panel_Up.Resize += new System.EventHandler(this.panel_Up_Resize);
            // 
            // panel_Down
            // 
            this.panel_Down.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Down.Location = new System.Drawing.Point(3, 212);
            this.panel_Down.Name = "panel_Down";
            this.panel_Down.Size = new System.Drawing.Size(598, 203);
            this.panel_Down.TabIndex = 1;
            this.panel_Down.Resize += new System.EventHandler(this.panel_Down_Resize);
            // 
            // annControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "annControl";
            this.Size = new System.Drawing.Size(604, 418);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel_Up;
        private System.Windows.Forms.Panel panel_Down;
    }
}
