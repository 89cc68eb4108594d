/*
 * Shows and writes the six digital input debounce times of the Multi-IO module. writeDebounce
 * first calls the parent form's readDebounceData, then reads the six values from the parent's
 * check-in data and sends them as one "program debounce" command. The Set button and other callers
 * use writeDebounce the same way.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The Multi-IO module's digital input debounce times (ms, 0-1000), read on connect and written here
    public partial class frmMultiIO_Module_debounce : Form
    {
        private frmMultiIO_Module theParent;
        public TextBox[] debounce_Values;

        public frmMultiIO_Module_debounce(frmMultiIO_Module parent)
        {
            InitializeComponent();
            theParent = parent;
            debounce_Values = new TextBox[6] { debounce0, debounce1, debounce2, debounce3, debounce4, debounce5 };
        }

        /// <summary>
        /// When the port is closed or the module lacks debounce support, nothing is sent and the
        /// method returns true, so a caller treats the write as done rather than as a failure.
        /// </summary>
        public bool writeDebounce()
        {
            if (!theParent.serialPort.IsOpen || !theParent.DebounceandFailsafeSupported)
                return true;

            // The six values are read from the parent's check-in data after this call.
            theParent.readDebounceData();
            string command = "program debounce";
            for (int i = 0; i < 6; i++)
                command += " " + theParent.curCheckinData.getDebounce(i);
            status.Text = "Setting debounce values...";
            if (theParent.mbcommand(frmMultiIO_Module.MIOMCommand.PROGRAM_DEBOUNCE, command, 5))
            {
                status.Text = "Success";
                return true;
            }
            // Without this reset the parent would still hold PROGRAM_DEBOUNCE as its pending
            // command after the timeout.
            theParent.curCommand = frmMultiIO_Module.MIOMCommand.NONE;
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
            // Only a close by the user is turned into a hide, so the window keeps its values;
            // closes for other reasons go through normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
