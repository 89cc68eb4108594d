using System;
using System.Windows.Forms;

namespace SyreMex
{
    // Packet-per-minute calculator: the radio packets per minute that a number of devices checking in
    // at an interval send to the gateway, beside the gateway's own reported figure and the recommended maximum (60)
    public partial class frmPktPerMinCalc : Form
    {
        public frmPktPerMinCalc(frmGW parent)
        {
            InitializeComponent();
            lblGatewayPPM.Text = (parent.gwPPM == 0xFFFF) ? "unknown" : parent.gwPPM.ToString();
            calculate(this, null);
        }

        private void calculate(object sender, EventArgs e)
        {
            decimal ppm = numDevices.Value * 60m / numCheckin.Value;
            lblResult.Text = Decimal.Round(ppm, 1).ToString();
            lblResult.ForeColor = (ppm > 60m) ? System.Drawing.Color.Red : System.Drawing.Color.Black;
        }
    }
}
