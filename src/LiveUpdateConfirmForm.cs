/*
 * Shows a modal Yes/No dialog with a message, a system icon chosen from a MessageBoxIcon value,
 * and a "Don't ask me again" check box. The Yes and No buttons carry DialogResult values, so
 * ShowDialog returns Yes or No without any handler code. After the dialog closes, callers read
 * IgnoreUpdate to get the check box state. When a release-note path is supplied, a button opens it
 * in a ReleaseNote_Dlg.
 */
using System;
using System.Windows.Forms;

namespace LanviRio
{
    public class LiveUpdateConfirmForm : Form
    {
        private string _releaseNoteFile;

        public LiveUpdateConfirmForm(string text, string caption, string releaseNoteFile, MessageBoxIcon icon)
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            pictureIcon.Image = System.Drawing.SystemIcons.Question.ToBitmap();

            labelMessage.Text = text;
            Text = caption;

            // Which Image do we use for the Icon
            switch (icon)
            {
                // MessageBoxIcon names alias one another: Hand equals Error and Stop, Asterisk
                // equals Information, and Exclamation equals Warning. Those values therefore land
                // here as well.
                case MessageBoxIcon.Hand:
                    pictureIcon.Image = System.Drawing.SystemIcons.Error.ToBitmap();
                    break;
                case MessageBoxIcon.Asterisk:
                    pictureIcon.Image = System.Drawing.SystemIcons.Information.ToBitmap();
                    break;
                case MessageBoxIcon.Question:
                    pictureIcon.Image = System.Drawing.SystemIcons.Question.ToBitmap();
                    break;
                case MessageBoxIcon.Exclamation:
                    pictureIcon.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
                    break;
                // MessageBoxIcon.None and any other unlisted value throw, so the form is never
                // built without an icon.
                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException();
            }

            // The button is shown only when a non-empty path is supplied. Otherwise
            // _releaseNoteFile stays null and the button stays hidden, so its click handler cannot
            // run.
            if (releaseNoteFile != null && releaseNoteFile.Length > 0)
            {
                _releaseNoteFile = releaseNoteFile;
                button_releaseNote.Visible = true;
            }
        }
        /// <summary>
        /// Read this after ShowDialog returns and before the form is disposed.
        /// </summary>
        public bool IgnoreUpdate
        {
            get
            {
                return checkIgnore.Checked;
            }
        }
        private void onMessageClick(object sender, EventArgs e)
        {
            Focus();
        }

        private void button_releaseNote_Click(object sender, EventArgs e)
        {
            // The release-note dialog is shown modally and disposed once it closes.
            ReleaseNote_Dlg releaseDlg = new ReleaseNote_Dlg(_releaseNoteFile);
            releaseDlg.ShowDialog();
            releaseDlg.Dispose();
        }

        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox checkIgnore;
        private System.Windows.Forms.Button buttonYes;
        private System.Windows.Forms.Button buttonNo;
        private System.Windows.Forms.PictureBox pictureIcon;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Button button_releaseNote;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiveUpdateConfirmForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelMessage = new System.Windows.Forms.Label();
            this.pictureIcon = new System.Windows.Forms.PictureBox();
            this.checkIgnore = new System.Windows.Forms.CheckBox();
            this.buttonYes = new System.Windows.Forms.Button();
            this.buttonNo = new System.Windows.Forms.Button();
            this.button_releaseNote = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.labelMessage);
            this.panel1.Controls.Add(this.pictureIcon);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(446, 91);
            this.panel1.TabIndex = 0;
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMessage.Location = new System.Drawing.Point(62, 14);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(95, 16);
            this.labelMessage.TabIndex = 1;
            this.labelMessage.Text = "labelMessage";
            // 
            // pictureIcon
            // 
            this.pictureIcon.Location = new System.Drawing.Point(16, 12);
            this.pictureIcon.Name = "pictureIcon";
            this.pictureIcon.Size = new System.Drawing.Size(40, 40);
            this.pictureIcon.TabIndex = 0;
            this.pictureIcon.TabStop = false;
            // 
            // checkIgnore
            // 
            this.checkIgnore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkIgnore.AutoSize = true;
            this.checkIgnore.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkIgnore.Location = new System.Drawing.Point(8, 106);
            this.checkIgnore.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.checkIgnore.Name = "checkIgnore";
            this.checkIgnore.Size = new System.Drawing.Size(142, 20);
            this.checkIgnore.TabIndex = 2;
            this.checkIgnore.Text = "Don\'t ask me again";
            this.checkIgnore.UseVisualStyleBackColor = true;
            // 
            // buttonYes
            // 
            this.buttonYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonYes.Location = new System.Drawing.Point(287, 103);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size(75, 28);
            this.buttonYes.TabIndex = 0;
            this.buttonYes.Text = "Yes";
            this.buttonYes.UseVisualStyleBackColor = true;
            // 
            // buttonNo
            // 
            this.buttonNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNo.Location = new System.Drawing.Point(371, 103);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size(75, 28);
            this.buttonNo.TabIndex = 1;
            this.buttonNo.Text = "No";
            this.buttonNo.UseVisualStyleBackColor = true;
            // 
            // button_releaseNote
            // 
            this.button_releaseNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_releaseNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_releaseNote.Location = new System.Drawing.Point(184, 103);
            this.button_releaseNote.Name = "button_releaseNote";
            this.button_releaseNote.Size = new System.Drawing.Size(97, 28);
            this.button_releaseNote.TabIndex = 3;
            this.button_releaseNote.Text = "ReleaseNote";
            this.button_releaseNote.UseVisualStyleBackColor = true;
            this.button_releaseNote.Visible = false;
            this.button_releaseNote.Click += new System.EventHandler(this.button_releaseNote_Click);
            // 
            // LiveUpdateConfirmForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 138);
            this.Controls.Add(this.button_releaseNote);
            this.Controls.Add(this.buttonNo);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.checkIgnore);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LiveUpdateConfirmForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MivoZa CMRR";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
