namespace LanviRio
{
    partial class Nmiss_Dlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Matrix;
        private System.Windows.Forms.Label label_Nx;
        private System.Windows.Forms.Label label_No;
        private System.Windows.Forms.Label label_Nq;
        private System.Windows.Forms.Label label_Nf;
        private System.Windows.Forms.Label label_Nv;
        private System.Windows.Forms.Label label_Nn;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label_VEB_Se;
        private System.Windows.Forms.Label label_VTP_Up;
        private System.Windows.Forms.Label label_VTP_Down;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label_Sn;
        private System.Windows.Forms.Label label_Sx;
        private System.Windows.Forms.Label label_So;
        private System.Windows.Forms.Label label_Sq;
        private System.Windows.Forms.Label label_Sf;
        private System.Windows.Forms.Label label_Sv;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_TimePair;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label_Ns;
        private System.Windows.Forms.Label label_Ss;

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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Nmiss_Dlg));
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanel_Matrix = new System.Windows.Forms.TableLayoutPanel();
            label_Sx = new System.Windows.Forms.Label();
            label_So = new System.Windows.Forms.Label();
            label_Sq = new System.Windows.Forms.Label();
            label_Sf = new System.Windows.Forms.Label();
            label_Sv = new System.Windows.Forms.Label();
            label_Sn = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label_Nx = new System.Windows.Forms.Label();
            label_No = new System.Windows.Forms.Label();
            label_Nq = new System.Windows.Forms.Label();
            label_Nf = new System.Windows.Forms.Label();
            label_Nv = new System.Windows.Forms.Label();
            label_Nn = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label_Title = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label_Ns = new System.Windows.Forms.Label();
            label_Ss = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            label27 = new System.Windows.Forms.Label();
            label_VEB_Se = new System.Windows.Forms.Label();
            label_VTP_Up = new System.Windows.Forms.Label();
            label_VTP_Down = new System.Windows.Forms.Label();
            label25 = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            label24 = new System.Windows.Forms.Label();
            contextMenuStrip_TimePair = new System.Windows.Forms.ContextMenuStrip(components);
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel_Matrix.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel_Matrix, 0, 0);
            tableLayoutPanel1.Controls.Add(panel1, 0, 1);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(615, 375);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // tableLayoutPanel_Matrix
            // 
            tableLayoutPanel_Matrix.ColumnCount = 10;
            tableLayoutPanel_Matrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutPanel_Matrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutPanel_Matrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutPanel_Matrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutPanel_Matrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutPanel_Matrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutPanel_Matrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutPanel_Matrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutPanel_Matrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutPanel_Matrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            tableLayoutPanel_Matrix.Controls.Add(label_Sx, 9, 4);
            tableLayoutPanel_Matrix.Controls.Add(label_So, 8, 4);
            tableLayoutPanel_Matrix.Controls.Add(label_Sq, 7, 4);
            tableLayoutPanel_Matrix.Controls.Add(label_Sf, 6, 4);
            tableLayoutPanel_Matrix.Controls.Add(label_Sv, 5, 4);
            tableLayoutPanel_Matrix.Controls.Add(label_Sn, 3, 4);
            tableLayoutPanel_Matrix.Controls.Add(label4, 0, 4);
            tableLayoutPanel_Matrix.Controls.Add(label_Nx, 9, 3);
            tableLayoutPanel_Matrix.Controls.Add(label_No, 8, 3);
            tableLayoutPanel_Matrix.Controls.Add(label_Nq, 7, 3);
            tableLayoutPanel_Matrix.Controls.Add(label_Nf, 6, 3);
            tableLayoutPanel_Matrix.Controls.Add(label_Nv, 5, 3);
            tableLayoutPanel_Matrix.Controls.Add(label_Nn, 3, 3);
            tableLayoutPanel_Matrix.Controls.Add(label3, 2, 3);
            tableLayoutPanel_Matrix.Controls.Add(label1, 0, 3);
            tableLayoutPanel_Matrix.Controls.Add(label15, 9, 2);
            tableLayoutPanel_Matrix.Controls.Add(label14, 8, 2);
            tableLayoutPanel_Matrix.Controls.Add(label13, 7, 2);
            tableLayoutPanel_Matrix.Controls.Add(label12, 6, 2);
            tableLayoutPanel_Matrix.Controls.Add(label11, 5, 2);
            tableLayoutPanel_Matrix.Controls.Add(label9, 3, 2);
            tableLayoutPanel_Matrix.Controls.Add(label_Title, 0, 0);
            tableLayoutPanel_Matrix.Controls.Add(label2, 3, 1);
            tableLayoutPanel_Matrix.Controls.Add(label16, 0, 1);
            tableLayoutPanel_Matrix.Controls.Add(label5, 4, 2);
            tableLayoutPanel_Matrix.Controls.Add(label_Ns, 4, 3);
            tableLayoutPanel_Matrix.Controls.Add(label_Ss, 4, 4);
            tableLayoutPanel_Matrix.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel_Matrix.Location = new System.Drawing.Point(3, 3);
            tableLayoutPanel_Matrix.Name = "tableLayoutPanel_Matrix";
            tableLayoutPanel_Matrix.RowCount = 5;
            tableLayoutPanel_Matrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel_Matrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel_Matrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel_Matrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel_Matrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanel_Matrix.Size = new System.Drawing.Size(609, 269);
            tableLayoutPanel_Matrix.TabIndex = 0;
            // 
            // label_Sx
            // 
            label_Sx.AutoSize = true;
            label_Sx.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            label_Sx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label_Sx.Dock = System.Windows.Forms.DockStyle.Fill;
            label_Sx.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            label_Sx.ForeColor = System.Drawing.Color.Blue;
            label_Sx.Location = new System.Drawing.Point(540, 212);
            label_Sx.Margin = new System.Windows.Forms.Padding(0);
            label_Sx.Name = "label_Sx";
            label_Sx.Size = new System.Drawing.Size(69, 57);
            label_Sx.TabIndex = 67;
            label_Sx.Text = "0";
            label_Sx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_So
            // 
            label_So.AutoSize = true;
            label_So.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            label_So.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label_So.Dock = System.Windows.Forms.DockStyle.Fill;
            label_So.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            label_So.Location = new System.Drawing.Point(480, 212);
            label_So.Margin = new System.Windows.Forms.Padding(0);
            label_So.Name = "label_So";
            label_So.Size = new System.Drawing.Size(60, 57);
            label_So.TabIndex = 66;
            label_So.Text = "0";
            label_So.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Sq
            // 
            label_Sq.AutoSize = true;
            label_Sq.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            label_Sq.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label_Sq.Dock = System.Windows.Forms.DockStyle.Fill;
            label_Sq.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            label_Sq.Location = new System.Drawing.Point(420, 212);
            label_Sq.Margin = new System.Windows.Forms.Padding(0);
            label_Sq.Name = "label_Sq";
            label_Sq.Size = new System.Drawing.Size(60, 57);
            label_Sq.TabIndex = 65;
            label_Sq.Text = "0";
            label_Sq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Sf
            // 
            label_Sf.AutoSize = true;
            label_Sf.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            label_Sf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label_Sf.Dock = System.Windows.Forms.DockStyle.Fill;
            label_Sf.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            label_Sf.Location = new System.Drawing.Point(360, 212);
            label_Sf.Margin = new System.Windows.Forms.Padding(0);
            label_Sf.Name = "label_Sf";
            label_Sf.Size = new System.Drawing.Size(60, 57);
            label_Sf.TabIndex = 64;
            label_Sf.Text = "0";
            label_Sf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Sv
            // 
            label_Sv.AutoSize = true;
            label_Sv.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            label_Sv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label_Sv.Dock = System.Windows.Forms.DockStyle.Fill;
            label_Sv.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            label_Sv.Location = new System.Drawing.Point(300, 212);
            label_Sv.Margin = new System.Windows.Forms.Padding(0);
            label_Sv.Name = "label_Sv";
            label_Sv.Size = new System.Drawing.Size(60, 57);
            label_Sv.TabIndex = 63;
            label_Sv.Text = "0";
            label_Sv.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Sn
            // 
            label_Sn.AutoSize = true;
            label_Sn.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            label_Sn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label_Sn.Dock = System.Windows.Forms.DockStyle.Fill;
            label_Sn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            label_Sn.Location = new System.Drawing.Point(180, 212);
            label_Sn.Margin = new System.Windows.Forms.Padding(0);
            label_Sn.Name = "label_Sn";
            label_Sn.Size = new System.Drawing.Size(60, 57);
            label_Sn.TabIndex = 62;
            label_Sn.Text = "0";
            label_Sn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label4.Dock = System.Windows.Forms.DockStyle.Fill;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            label4.Location = new System.Drawing.Point(120, 212);
            label4.Margin = new System.Windows.Forms.Padding(0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(60, 57);
            label4.TabIndex = 61;
            label4.Text = "S";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Nx
            // 
            label_Nx.AutoSize = true;
            label_Nx.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            label_Nx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label_Nx.Dock = System.Windows.Forms.DockStyle.Fill;
            label_Nx.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            label_Nx.ForeColor = System.Drawing.Color.Blue;
            label_Nx.Location = new System.Drawing.Point(540, 159);
            label_Nx.Margin = new System.Windows.Forms.Padding(0);
            label_Nx.Name = "label_Nx";
            label_Nx.Size = new System.Drawing.Size(69, 53);
            label_Nx.TabIndex = 60;
            label_Nx.Text = "0";
            label_Nx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_No
            // 
            label_No.AutoSize = true;
            label_No.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            label_No.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label_No.Dock = System.Windows.Forms.DockStyle.Fill;
            label_No.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            label_No.Location = new System.Drawing.Point(480, 159);
            label_No.Margin = new System.Windows.Forms.Padding(0);
            label_No.Name = "label_No";
            label_No.Size = new System.Drawing.Size(60, 53);
            label_No.TabIndex = 59;
            label_No.Text = "0";
            label_No.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Nq
            // 
            label_Nq.AutoSize = true;
            label_Nq.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            label_Nq.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label_Nq.Dock = System.Windows.Forms.DockStyle.Fill;
            label_Nq.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            label_Nq.Location = new System.Drawing.Point(420, 159);
            label_Nq.Margin = new System.Windows.Forms.Padding(0);
            label_Nq.Name = "label_Nq";
            label_Nq.Size = new System.Drawing.Size(60, 53);
            label_Nq.TabIndex = 58;
            label_Nq.Text = "0";
            label_Nq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Nf
            // 
            label_Nf.AutoSize = true;
            label_Nf.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            label_Nf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label_Nf.Dock = System.Windows.Forms.DockStyle.Fill;
            label_Nf.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            label_Nf.Location = new System.Drawing.Point(360, 159);
            label_Nf.Margin = new System.Windows.Forms.Padding(0);
            label_Nf.Name = "label_Nf";
            label_Nf.Size = new System.Drawing.Size(60, 53);
            label_Nf.TabIndex = 57;
            label_Nf.Text = "0";
            label_Nf.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Nv
            // 
            label_Nv.AutoSize = true;
            label_Nv.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            label_Nv.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label_Nv.Dock = System.Windows.Forms.DockStyle.Fill;
            label_Nv.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            label_Nv.Location = new System.Drawing.Point(300, 159);
            label_Nv.Margin = new System.Windows.Forms.Padding(0);
            label_Nv.Name = "label_Nv";
            label_Nv.Size = new System.Drawing.Size(60, 53);
            label_Nv.TabIndex = 56;
            label_Nv.Text = "0";
            label_Nv.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Nn
            // 
            label_Nn.AutoSize = true;
            label_Nn.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            label_Nn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label_Nn.Dock = System.Windows.Forms.DockStyle.Fill;
            label_Nn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            label_Nn.Location = new System.Drawing.Point(180, 159);
            label_Nn.Margin = new System.Windows.Forms.Padding(0);
            label_Nn.Name = "label_Nn";
            label_Nn.Size = new System.Drawing.Size(60, 53);
            label_Nn.TabIndex = 54;
            label_Nn.Text = "0";
            label_Nn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label3.Dock = System.Windows.Forms.DockStyle.Fill;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            label3.Location = new System.Drawing.Point(120, 159);
            label3.Margin = new System.Windows.Forms.Padding(0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(60, 53);
            label3.TabIndex = 53;
            label3.Text = "N";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tableLayoutPanel_Matrix.SetColumnSpan(label1, 2);
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            label1.Location = new System.Drawing.Point(0, 159);
            label1.Margin = new System.Windows.Forms.Padding(0);
            label1.Name = "label1";
            tableLayoutPanel_Matrix.SetRowSpan(label1, 2);
            label1.Size = new System.Drawing.Size(120, 110);
            label1.TabIndex = 52;
            label1.Text = "Reference\r\nLabel";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label15.Dock = System.Windows.Forms.DockStyle.Fill;
            label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            label15.Location = new System.Drawing.Point(540, 106);
            label15.Margin = new System.Windows.Forms.Padding(0);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(69, 53);
            label15.TabIndex = 15;
            label15.Text = "x";
            label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label14.Dock = System.Windows.Forms.DockStyle.Fill;
            label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            label14.Location = new System.Drawing.Point(480, 106);
            label14.Margin = new System.Windows.Forms.Padding(0);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(60, 53);
            label14.TabIndex = 14;
            label14.Text = "o";
            label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label13.Dock = System.Windows.Forms.DockStyle.Fill;
            label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            label13.Location = new System.Drawing.Point(420, 106);
            label13.Margin = new System.Windows.Forms.Padding(0);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(60, 53);
            label13.TabIndex = 13;
            label13.Text = "q";
            label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label12.Dock = System.Windows.Forms.DockStyle.Fill;
            label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            label12.Location = new System.Drawing.Point(360, 106);
            label12.Margin = new System.Windows.Forms.Padding(0);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(60, 53);
            label12.TabIndex = 12;
            label12.Text = "f";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label11.Dock = System.Windows.Forms.DockStyle.Fill;
            label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            label11.Location = new System.Drawing.Point(300, 106);
            label11.Margin = new System.Windows.Forms.Padding(0);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(60, 53);
            label11.TabIndex = 11;
            label11.Text = "v";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label9.Dock = System.Windows.Forms.DockStyle.Fill;
            label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            label9.Location = new System.Drawing.Point(180, 106);
            label9.Margin = new System.Windows.Forms.Padding(0);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(60, 53);
            label9.TabIndex = 9;
            label9.Text = "n";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Title
            // 
            label_Title.AutoEllipsis = true;
            label_Title.AutoSize = true;
            label_Title.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tableLayoutPanel_Matrix.SetColumnSpan(label_Title, 10);
            label_Title.Dock = System.Windows.Forms.DockStyle.Fill;
            label_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            label_Title.Location = new System.Drawing.Point(0, 0);
            label_Title.Margin = new System.Windows.Forms.Padding(0);
            label_Title.Name = "label_Title";
            label_Title.Size = new System.Drawing.Size(609, 53);
            label_Title.TabIndex = 0;
            label_Title.Text = "Beat Label Classifications";
            label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tableLayoutPanel_Matrix.SetColumnSpan(label2, 7);
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            label2.Location = new System.Drawing.Point(180, 53);
            label2.Margin = new System.Windows.Forms.Padding(0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(429, 53);
            label2.TabIndex = 3;
            label2.Text = "Algorithm Label";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tableLayoutPanel_Matrix.SetColumnSpan(label16, 3);
            label16.Dock = System.Windows.Forms.DockStyle.Fill;
            label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            label16.Location = new System.Drawing.Point(0, 53);
            label16.Margin = new System.Windows.Forms.Padding(0);
            label16.Name = "label16";
            tableLayoutPanel_Matrix.SetRowSpan(label16, 2);
            label16.Size = new System.Drawing.Size(180, 106);
            label16.TabIndex = 51;
            label16.Text = "Beat Label\r\nClassifications";
            label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label5.Dock = System.Windows.Forms.DockStyle.Fill;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            label5.Location = new System.Drawing.Point(240, 106);
            label5.Margin = new System.Windows.Forms.Padding(0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(60, 53);
            label5.TabIndex = 68;
            label5.Text = "s";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Ns
            // 
            label_Ns.AutoSize = true;
            label_Ns.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            label_Ns.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label_Ns.Dock = System.Windows.Forms.DockStyle.Fill;
            label_Ns.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            label_Ns.Location = new System.Drawing.Point(240, 159);
            label_Ns.Margin = new System.Windows.Forms.Padding(0);
            label_Ns.Name = "label_Ns";
            label_Ns.Size = new System.Drawing.Size(60, 53);
            label_Ns.TabIndex = 69;
            label_Ns.Text = "0";
            label_Ns.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Ss
            // 
            label_Ss.AutoSize = true;
            label_Ss.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            label_Ss.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label_Ss.Dock = System.Windows.Forms.DockStyle.Fill;
            label_Ss.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            label_Ss.Location = new System.Drawing.Point(240, 212);
            label_Ss.Margin = new System.Windows.Forms.Padding(0);
            label_Ss.Name = "label_Ss";
            label_Ss.Size = new System.Drawing.Size(60, 57);
            label_Ss.TabIndex = 70;
            label_Ss.Text = "0";
            label_Ss.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            panel1.Controls.Add(label27);
            panel1.Controls.Add(label_VEB_Se);
            panel1.Controls.Add(label_VTP_Up);
            panel1.Controls.Add(label_VTP_Down);
            panel1.Controls.Add(label25);
            panel1.Controls.Add(label23);
            panel1.Controls.Add(label19);
            panel1.Controls.Add(label18);
            panel1.Controls.Add(label17);
            panel1.Controls.Add(label22);
            panel1.Controls.Add(label24);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(3, 278);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(609, 94);
            panel1.TabIndex = 1;
            // 
            // label27
            // 
            label27.AutoSize = true;
            label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            label27.Location = new System.Drawing.Point(519, 31);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(32, 26);
            label27.TabIndex = 14;
            label27.Text = "%";
            // 
            // label_VEB_Se
            // 
            label_VEB_Se.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            label_VEB_Se.Location = new System.Drawing.Point(456, 30);
            label_VEB_Se.Name = "label_VEB_Se";
            label_VEB_Se.Size = new System.Drawing.Size(73, 29);
            label_VEB_Se.TabIndex = 13;
            label_VEB_Se.Text = "0000";
            label_VEB_Se.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_VTP_Up
            // 
            label_VTP_Up.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            label_VTP_Up.Location = new System.Drawing.Point(321, 12);
            label_VTP_Up.Name = "label_VTP_Up";
            label_VTP_Up.Size = new System.Drawing.Size(66, 29);
            label_VTP_Up.TabIndex = 12;
            label_VTP_Up.Text = "0000";
            label_VTP_Up.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_VTP_Down
            // 
            label_VTP_Down.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            label_VTP_Down.Location = new System.Drawing.Point(319, 52);
            label_VTP_Down.Name = "label_VTP_Down";
            label_VTP_Down.Size = new System.Drawing.Size(66, 29);
            label_VTP_Down.TabIndex = 9;
            label_VTP_Down.Text = "0000";
            label_VTP_Down.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            label25.Location = new System.Drawing.Point(427, 33);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(25, 26);
            label25.TabIndex = 8;
            label25.Text = "=";
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            label23.Location = new System.Drawing.Point(281, 33);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(25, 26);
            label23.TabIndex = 6;
            label23.Text = "=";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            label19.Location = new System.Drawing.Point(152, 53);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(113, 24);
            label19.TabIndex = 2;
            label19.Text = "N_all + S_all";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            label18.ForeColor = System.Drawing.Color.Blue;
            label18.Location = new System.Drawing.Point(174, 13);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(72, 24);
            label18.TabIndex = 1;
            label18.Text = "Nx+Sx";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            label17.Location = new System.Drawing.Point(3, 33);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(140, 24);
            label17.TabIndex = 0;
            label17.Text = "N && S missed =";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            label22.Location = new System.Drawing.Point(143, 21);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(132, 26);
            label22.TabIndex = 5;
            label22.Text = "__________";
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F);
            label24.Location = new System.Drawing.Point(299, 20);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(108, 26);
            label24.TabIndex = 7;
            label24.Text = "________";
            // 
            // contextMenuStrip_TimePair
            // 
            contextMenuStrip_TimePair.Font = new System.Drawing.Font("Microsoft JhengHei UI", 11F);
            contextMenuStrip_TimePair.Name = "contextMenuStrip_TimePair";
            contextMenuStrip_TimePair.Size = new System.Drawing.Size(61, 4);
            // 
            // Nmiss_Dlg
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(615, 375);
            Controls.Add(tableLayoutPanel1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "Nmiss_Dlg";
            Text = "% N and S missed during shutdown";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel_Matrix.ResumeLayout(false);
            tableLayoutPanel_Matrix.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
