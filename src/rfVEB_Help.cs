/*
 * Fills the read-only, fixed-width help window with a static legend of report codes and formulas,
 * one array entry per display line.
 */
using System.Windows.Forms;

namespace LanviRio
{
    /// <summary>
    /// Explains the column codes of the QRS/VEB report.
    /// </summary>
    public partial class rfVEB_Help : Form
    {
        public rfVEB_Help()
        {
            // This must run first, because textBox_Help is created inside InitializeComponent and
            // is null before it.
            InitializeComponent();
            Text = "QRS VEB Report Columns";
            // The entries are joined with CRLF, which a multiline TextBox needs for line breaks.
            // The column alignment relies on the monospaced Consolas font set in the designer.
            textBox_Help.Text = string.Join("\r\n", new[] {
                "Upper case letters stand for the reference annotations, lower case for the algorithm's.",
                "N n  normal beats, and beats of no other class",
                "V v  ventricular ectopic beats (VEB)",
                "F f  fusion beats",
                "O o  no matching beat: On' is an algorithm beat with no reference beat, No' a reference",
                "     beat the algorithm missed (beats during its shutdowns included).",
                "'    merged classes: N' takes in N, S and Q, n' takes in n, s, f and q; o' takes in o and x.",
                "",
                "Q Se   QRS sensitivity: QRS complexes detected / reference QRS complexes",
                "Q +P   QRS positive predictivity: detections that are QRS complexes / detections",
                "V Se   VEB sensitivity: Vv / (Vv + Vn' + Vo')",
                "V +P   VEB positive predictivity: Vv / (Vv + Nv' + Ov')",
                "V FPR  VEB false positive rate: (Nv' + Ov') / (Nn' + Nv' + Ov')",
                "A '-' marks a figure whose denominator is 0." });
        }
    }
}
