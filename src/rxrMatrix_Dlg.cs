using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanviRio
{
    /// <summary>
    /// A record's VEB or SVEB run matrix: on the sensitivity side a cell per reference run length
    /// (rows) and algorithm run length (columns), on the positive predictivity side a cell per
    /// algorithm run length (rows) and reference run length (columns). A cell that holds runs of
    /// unequal lengths lists them, and a run picked from the list opens in a waveform window.
    /// </summary>
    public partial class rxrMatrix_Dlg : rxr_Dlg_base
    {
        static readonly string[] LENGTHS = { "0", "1", "2", "3", "4", "5", "6+" };

        public rxrMatrix_Dlg(rxr irxr, bool isS)
        {
            InitializeComponent();
            _rxr = irxr;
            _S = isS;
            _type = isS ? RXR_TYPE_E.RXR_TYPE_SVEB : RXR_TYPE_E.RXR_TYPE_VEB;
            string kind = isS ? "SVEB" : "VEB";
            Text = kind + " Run Matrix " + irxr.database + " " + irxr.record;
            label_Matrix.Text = "Upper: reference " + kind + " runs (rows) by algorithm run length (columns), for sensitivity.\n"
                + "Lower: algorithm " + kind + " runs (rows) by reference run length (columns), for positive predictivity.";
            _addPlane('S', 0);
            _addPlane('P', 7);
            _rxr_Dlg_Init(tableLayoutPanel_Matrix, contextMenuStrip_Runs);
        }

        /// <summary>
        /// Headers, and a label per cell named label_S{reference}{algorithm} on the sensitivity
        /// side or label_P{reference}{algorithm} on the other, where the row is the plane's own
        /// run length from 1 and the column the other's from 0. Cells off the diagonal are
        /// coloured, which makes them clickable once they hold runs.
        /// </summary>
        void _addPlane(char plane, int top)
        {
            TableLayoutControlCollection cells = tableLayoutPanel_Matrix.Controls;
            for (int col = 0; col < 7; col++)
                cells.Add(_label("", LENGTHS[col], SystemColors.Control), col + 1, top);
            for (int own = 1; own < 7; own++)
            {
                cells.Add(_label("", LENGTHS[own], SystemColors.Control), 0, top + own);
                for (int other = 0; other < 7; other++)
                {
                    string name = plane == 'S' ? "label_S" + own + other : "label_P" + other + own;
                    cells.Add(_label(name, "0", own == other ? SystemColors.Control : Color.LightYellow), other + 1, top + own);
                }
            }
        }

        static Label _label(string name, string text, Color back)
        {
            return new Label
            {
                Name = name,
                Text = text,
                BackColor = back,
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                BorderStyle = BorderStyle.FixedSingle,
                Margin = new Padding(0),
                Size = new Size(64, 26),
            };
        }
    }
}
