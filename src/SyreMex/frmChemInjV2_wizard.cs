using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The gear meter calibration wizard of the chemical injection controller V2: starts the calibration run ("cic 0 cal"),
    // waits for its result and shows the new pump constant; Stop aborts the run
    public partial class frmChemInjV2_wizard : Form
    {
        private frmChemInjV2 parent;
        private bool stopped;       // Stop was pressed during the run (the wait for its end then ends as well)

        public frmChemInjV2_wizard(frmChemInjV2 parent)
        {
            InitializeComponent();
            this.parent = parent;
        }

        private void startButton_Click(object sender, EventArgs e)
        {
            startButton.Enabled = false;
            stopButton.Enabled = true;
            stopped = false;
            step.Text = "Starting calibration...";
            if (!parent.SendCommand(SerialCommand.CIC_0_CALSTART, "cic 0 cal", 20))
            {
                step.Text = "Timed out starting calibration";
            }
            else
            {
                step.Text = "Calibrating: the pump runs through the gear meter. Please wait...";
                if (parent.SendCommand(SerialCommand.CIC_0_CALFINISH, "", 1805) && !stopped && parent.SendCommand(SerialCommand.CIC_SHOW, "cic 0 show", 5))
                {
                    step.Text = "Calibration finished. Pump Constant (qt/hr) = " + parent.cic_data[0].pumpConstant.ToString("0.000000");
                }
                else
                {
                    step.Text = "Calibration stopped";
                }
            }
            startButton.Enabled = true;
            stopButton.Enabled = false;
        }

        private void stopButton_Click(object sender, EventArgs e)
        {
            stopped = true;
            parent.SetCurrentSerialCommand(SerialCommand.ABORT);
            Application.DoEvents();
            parent.SendCommand(SerialCommand.CIC_0_CALABORT, "cic 0 calabort", 5);
        }
    }
}
