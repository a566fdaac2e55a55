/*
 * Shows the missed N and S beat counts from the passed bxb as a fraction and a percentage, after
 * base setup of the designer-built matrix.
 */
namespace LanviRio
{
    public partial class Nmiss_Dlg : bxb_Dlg_base
    {
        public Nmiss_Dlg(bxb ibxb) : base("Nmiss")
        {
            _bxb = ibxb;
            InitializeComponent();
            _bxb_Dlg_Init(tableLayoutPanel_Matrix, contextMenuStrip_TimePair, true);
            label_Title.Text = _bxb.database + ":" + _bxb.record + ".atr  vs  " + System.IO.Path.GetFileName(_bxb._testAnnFile);
            label_VTP_Up.Text = (_bxb.Nx + _bxb.Sx).ToString();
            label_VTP_Down.Text = _bxb.AllNS().ToString();
            double missRate = _bxb.NS_Miss();
            // A negative rate from NS_Miss is shown as "NA"; otherwise it is shown with two
            // decimals.
            label_VEB_Se.Text = missRate >= 0d ? missRate.ToString("f2") : "NA";
        }
    }
}
