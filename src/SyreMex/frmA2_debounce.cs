using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The A2's digital input debounce time: the device reports "Debounce: <a>,<b>", the A2's input is the first
    public partial class frmA2_debounce : Form
    {
        private frmA2 theParent;
        public TextBox[] debounce_Values;

        public frmA2_debounce(frmA2 parent)
        {
            InitializeComponent();
            theParent = parent;
            debounce_Values = new TextBox[] { debounce1 };
        }

        private void setDebounce_Click(object sender, EventArgs e)
        {
            ushort value;
            if (!ushort.TryParse(debounce1.Text, out value))
            {
                status.Text = "Invalid debounce time";
                return;
            }
            status.Text = "Setting debounce time...";
            if (theParent.SendCommand(SerialCommand.DEBOUNCE, "program debounce " + value, 5))
            {
                status.Text = "Success";
            }
            else
            {
                theParent.curCommand = SerialCommand.NONE;
                status.Text = "Timed out setting debounce time";
            }
        }

        // closing the window only hides it; the A2 form disposes it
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
