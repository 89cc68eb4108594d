using System;
using System.Text;
using System.Windows.Forms;

namespace SyreMex
{
    // The chemical injection forms' terminal window: shows the console traffic their reader appends to debugterminal,
    // and sends what the user types to the owner's device through the owner's SendData (serial port or TCP socket)
    public partial class frmDebug_ChemInj : Form
    {
        private Action<byte[]> sendData;

        public frmDebug_ChemInj(Form owner)
        {
            InitializeComponent();
            Text = owner.Text;
            // every chemical injection form has a public SendData(byte[]); frmChemInjHydra has it without IHaveSerialPort
            sendData = (Action<byte[]>)Delegate.CreateDelegate(typeof(Action<byte[]>), owner, "SendData");
        }

        private void commandbox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                sendData(new UTF8Encoding().GetBytes(commandbox.Text + "\r"));
                commandbox.Clear();
            }
        }

        // closing the window only hides it; the form that owns it disposes it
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
