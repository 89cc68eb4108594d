/*
 * writeDebounce checks both text boxes before sending anything, then writes both inputs in one
 * command through the parent. The button calls it, and it is public and returns whether the write
 * succeeded.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The Sentinel Digital's debounce time of each digital input
    public partial class frmSentinel_debounce : Form
    {
        private frmSentinel theParent;
        /// <summary>
        /// Index 0 is input 1 and index 1 is input 2, the order writeDebounce sends them in.
        /// </summary>
        public TextBox[] debounce_Values;

        public frmSentinel_debounce(frmSentinel parent)
        {
            InitializeComponent();
            theParent = parent;
            debounce_Values = new TextBox[] { debounce1, debounce2 };
        }

        // "program debounce <input 1>,<input 2>"
        public bool writeDebounce()
        {
            ushort d1, d2;
            if (!ushort.TryParse(debounce_Values[0].Text, out d1) || !ushort.TryParse(debounce_Values[1].Text, out d2))
            {
                status.Text = "Invalid debounce values";
                return false;
            }
            status.Text = "Setting debounce...";
            // For 50 and 100 this sends "program debounce 50,100". Any failure, an abort included,
            // is reported as a timeout after curCommand is cleared.
            if (!theParent.SendCommand(SerialCommand.PROGRAM_DEBOUNCE, "program debounce " + d1 + "," + d2, 5))
            {
                theParent.curCommand = SerialCommand.NONE;
                status.Text = "Timed out setting debounce";
                return false;
            }
            status.Text = "Success";
            return true;
        }

        private void setDebounce_Click(object sender, EventArgs e)
        {
            writeDebounce();
        }

        // closing the window only hides it; the Sentinel form disposes it
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
