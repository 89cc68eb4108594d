using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The digital output module on the gateway: 24 outputs in three boards of 8.
    // Console (chosen; the replies are the ones frmGW's parser reads): "dout get" -> "DOUT: 8 <v>", "DOUT: 16 <v>",
    // "DOUT: 24 <v>", each value holding the states of the 8 outputs up to that number (bit 0 the lowest);
    // "dout set <8|16|24> <v>" and "dout override <8|16|24> <v>" -> that board's "DOUT:" line;
    // "dout release" -> "Overrides released!".
    public partial class frmGW_output_digital : Form
    {
        private frmGW parent;
        private CheckBox[] outputs = new CheckBox[24];

        public frmGW_output_digital(frmGW parent)
        {
            InitializeComponent();
            this.parent = parent;
        }

        // the states of the 8 outputs numOutputs-7 .. numOutputs
        public void GUI_refresh(ushort numOutputs, ushort value)
        {
            for (int i = 0; i < 8; i++)
            {
                int output = numOutputs - 8 + i;
                if (output >= 0 && output < outputs.Length)
                    outputs[output].Checked = ((value >> i) & 1) != 0;
            }
        }

        private ushort boardValue(int numOutputs)
        {
            ushort value = 0;
            for (int i = 0; i < 8; i++)
            {
                if (outputs[numOutputs - 8 + i].Checked)
                    value |= (ushort)(1 << i);
            }
            return value;
        }

        public void getOutputs()
        {
            lblStatus.Text = parent.mbcommand(frmGW.GWCommand.DOUT_GET, "dout get", 5) ? "Outputs read" : "Reading the outputs failed";
        }

        private void writeOutputs(frmGW.GWCommand cmd, string cmdName)
        {
            bool ok = true;
            for (int numOutputs = 8; numOutputs <= 24 && ok; numOutputs += 8)
            {
                ok = parent.mbcommand(cmd, "dout " + cmdName + " " + numOutputs.ToString() + " " + boardValue(numOutputs).ToString(), 5);
            }
            lblStatus.Text = ok ? "Outputs written" : "Writing the outputs failed";
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            getOutputs();
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            writeOutputs(frmGW.GWCommand.DOUT_SET, "set");
        }

        private void btnOverride_Click(object sender, EventArgs e)
        {
            writeOutputs(frmGW.GWCommand.DOUT_OVERRIDE, "override");
        }

        private void btnRelease_Click(object sender, EventArgs e)
        {
            if (parent.mbcommand(frmGW.GWCommand.DOUT_OVERRIDE, "dout release", 5))
                getOutputs();
            else
                lblStatus.Text = "Release failed";
        }

        // frmGW keeps this window and shows it again
        private void frmGW_output_digital_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
