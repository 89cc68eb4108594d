/*
 * Sends the parent form's two debounce times to the device and shows the outcome in the status
 * label. When the parent is in remote configuration they go over the air; otherwise they go as a
 * serial command if its port is open.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The Wireless RSD's digital input debounce times (ms, 0-1000): "program debounce <a> <b>" on the port,
    // DEBOUNCE1/DEBOUNCE2 (UInt16) over the air
    public partial class frmWIOModule_MiniA_debounce : Form
    {
        private frmWIOModule_MiniA theParent;
        public TextBox[] debounce_Values;

        public frmWIOModule_MiniA_debounce(frmWIOModule_MiniA parent)
        {
            InitializeComponent();
            theParent = parent;
            debounce_Values = new TextBox[2] { debounce0, debounce1 };
        }

        public bool writeDebounce()
        {
            // readDebounceData runs before the two getDebounce calls, so both values come from the
            // parent's data as it stands after that call.
            theParent.readDebounceData();
            ushort d1 = theParent.curCheckinData.getDebounce(0), d2 = theParent.curCheckinData.getDebounce(1);
            status.Text = "Setting debounce values...";
            bool success = false;
            if (theParent.bRemoteConfig)
            {
                byte[] b1 = BitConverter.GetBytes(d1), b2 = BitConverter.GetBytes(d2);
                // Each channel is a tag byte followed by its two value bytes in host order. On a
                // little-endian host, 300 ms gives DEBOUNCE1 2C 01.
                success = theParent.SET_RC_Param(new byte[] { (byte)sfConfig.NCConfigTag.DEBOUNCE1, b1[0], b1[1], (byte)sfConfig.NCConfigTag.DEBOUNCE2, b2[0], b2[1] },
                                                 "Set Debounce to " + d1 + ", " + d2);
            }
            else if (theParent.serialPort?.IsOpen == true)
            {
                success = theParent.mbcommand(frmWIOModule_MiniA.WIOMCommand.PROGRAM_DEBOUNCE, "program debounce " + d1 + " " + d2, 5);
                // A failed serial command puts the parent's current command back to NONE.
                if (!success)
                    theParent.curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
            }
            // If remote configuration is off and the port is closed or null, nothing is sent,
            // success stays false, and the label reads "Failed setting debounce values".
            status.Text = success ? "Success" : "Failed setting debounce values";
            return success;
        }

        private void setDebounce_Click(object sender, EventArgs e)
        {
            writeDebounce();
        }
    }
}
