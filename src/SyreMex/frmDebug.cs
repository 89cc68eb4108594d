using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace SyreMex
{
    // A terminal window: shows the device's console traffic and sends what the user types to the device
    public partial class frmDebug : Form
    {
        private SerialPort serialPort;

        public frmDebug(SerialPort port, string title)
        {
            InitializeComponent();
            serialPort = port;
            Text = title;
        }

        private void commandbox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && serialPort.IsOpen)
            {
                e.SuppressKeyPress = true;
                serialPort.Write(commandbox.Text + "\r");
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
