using System;
using System.Windows.Forms;

namespace SyreMex
{
    // Shown when a device prints its power-up banner unasked: it has rebooted
    public partial class frmRebootWarning : Form
    {
        // how the device is powered: battery, DC supply, or a gateway
        public enum RB_MSG { BATT, DC, GW }

        public frmRebootWarning(string deviceName, RB_MSG msg)
        {
            InitializeComponent();
            Text = deviceName + " Rebooted";
            string check = msg == RB_MSG.BATT ? "Check the battery and its connections."
                : msg == RB_MSG.DC ? "Check the DC power supply and its connections."
                : "Check the gateway's power supply and its connections.";
            message.Text = "The " + deviceName + " has rebooted unexpectedly.\n\n" + check;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
