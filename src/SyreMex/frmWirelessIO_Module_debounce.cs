/*
 * Holds the module's two debounce text boxes and writes their values to the device with a "program
 * debounce" serial command. The window is hidden rather than closed when the user closes it.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The Wireless I/O module's digital input debounce times (ms, 0-1000), read on connect and written here
    public partial class frmWirelessIO_Module_debounce : Form
    {
        private frmWirelessIO_Module theParent;
        /// <summary>
        /// The parent's settings import and export address these two boxes by channel, 0 and 1.
        /// </summary>
        public TextBox[] debounce_Values;

        public frmWirelessIO_Module_debounce(frmWirelessIO_Module parent)
        {
            InitializeComponent();
            theParent = parent;
            debounce_Values = new TextBox[2] { debounce0, debounce1 };
        }

        public bool writeDebounce()
        {
            // With the port closed, or on a module without debounce and failsafe support, nothing
            // is sent and true is returned, so the caller sees success.
            if (!theParent.serialPort.IsOpen || !theParent.DebounceandFailsafeSupported)
                return true;

            theParent.readDebounceData();
            status.Text = "Setting debounce values...";
            if (theParent.mbcommand(frmWirelessIO_Module.WIOMCommand.PROGRAM_DEBOUNCE, "program debounce " + theParent.curCheckinData.getDebounce(0) + " " + theParent.curCheckinData.getDebounce(1), 5))
            {
                status.Text = "Success";
                return true;
            }
            // After a failed command, the parent's current command is reset to NONE before
            // reporting the timeout.
            theParent.curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
            status.Text = "Timed out setting debounce values";
            return false;
        }

        private void setDebounce_Click(object sender, EventArgs e)
        {
            writeDebounce();
        }

        // closing the window only hides it; the module form disposes it
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a close started by the user is cancelled. Other close reasons pass through to
            // the base handler unchanged.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
