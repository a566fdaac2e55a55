/*
 * Shows the SVEB variant of the column legend by reusing the VEB help window and replacing its
 * title and text.
 */
namespace LanviRio
{
    /// <summary>
    /// Explains the column codes of the QRS/SVEB report.
    /// </summary>
    public class rfSVEB_Help : rfVEB_Help
    {
        /// <summary>
        /// The base constructor runs first: it builds textBox_Help and fills in the VEB legend.
        /// Both the title and the text are then overwritten here.
        /// </summary>
        public rfSVEB_Help()
        {
            Text = "QRS SVEB Report Columns";
            // Same layout as the VEB legend, with S and Q taking the place of V and F, and the
            // merged classes changed to match.
            textBox_Help.Text = string.Join("\r\n", new[] {
                "Upper case letters stand for the reference annotations, lower case for the algorithm's.",
                "N n  normal beats, and beats of no other class",
                "S s  supraventricular ectopic beats (SVEB)",
                "Q q  unclassifiable beats",
                "O o  no matching beat: On' is an algorithm beat with no reference beat, No' a reference",
                "     beat the algorithm missed (beats during its shutdowns included).",
                "'    merged classes: N' takes in N, V and F, n' takes in n, v, f and q; o' takes in o and x.",
                "",
                "Q Se   QRS sensitivity: QRS complexes detected / reference QRS complexes",
                "Q +P   QRS positive predictivity: detections that are QRS complexes / detections",
                "S Se   SVEB sensitivity: Ss / (Ss + Sn' + So')",
                "S +P   SVEB positive predictivity: Ss / (Ss + Ns' + Os')",
                "S FPR  SVEB false positive rate: (Ns' + Os') / (Nn' + Ns' + Os')",
                "A '-' marks a figure whose denominator is 0." });
        }
    }
}
