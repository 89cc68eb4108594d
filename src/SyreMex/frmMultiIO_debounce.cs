using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The digital input debounce times (ms) of the selected Multi-IO module: the stick form fills the boxes
    // when it reads the module, Set writes them
    public partial class frmMultiIO_debounce : Form
    {
        private frmMultiIO theParent;
        public TextBox[] debounce_Values;

        public frmMultiIO_debounce(frmMultiIO parent)
        {
            InitializeComponent();
            theParent = parent;
            debounce_Values = new TextBox[6] { debounce0, debounce1, debounce2, debounce3, debounce4, debounce5 };
        }

        // writes the module's six debounce times as the stick form holds them, in one command: the device
        // answers with all six, which the stick form's parser takes as the module's values
        public bool writeDebounce(int module)
        {
            if (!theParent.serialPort.IsOpen || !theParent.debounce_supported)
            {
                return true;
            }
            if (!theParent.changeProgramMode(true))
            {
                return false;
            }
            string command = "program debounce " + module;
            for (int i = 0; i < 6; i++)
            {
                command += " " + theParent.curCheckinData[module].getDebounce(i);
            }
            if (!theParent.mbcommand(frmMultiIO.MIOCommand.PROGRAM_DEBOUNCE, command, 5))
            {
                theParent.curCommand = frmMultiIO.MIOCommand.NONE;
                theParent.changeProgramMode(false);
                return false;
            }
            return theParent.changeProgramMode(false);
        }

        private void setDebounce_Click(object sender, EventArgs e)
        {
            status.Text = "Working...";
            theParent.readDebounceData(theParent.curModuleSelected);
            status.Text = writeDebounce(theParent.curModuleSelected) ? "Success" : "Timed out";
        }

        // closing the window only hides it; the stick form closes it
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
