namespace LanviRio
{
    partial class annForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(annForm));
            this.annCtl = new LanviRio.annControl();
            this.SuspendLayout();
            // 
            // annCtl
            // 
            this.annCtl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.annCtl.Location = new System.Drawing.Point(0, 0);
            this.annCtl.Name = "annCtl";
            this.annCtl.Size = new System.Drawing.Size(728, 381);
            this.annCtl.TabIndex = 1;
            // 
            // annForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(728, 381);
            this.Controls.Add(this.annCtl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "annForm";
            this.Text = "annForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.annForm_FormClosed);
            this.Shown += new System.EventHandler(this.annForm_Shown);
            this.ResumeLayout(false);
        }

        #endregion

        private annControl annCtl;
    }
}
