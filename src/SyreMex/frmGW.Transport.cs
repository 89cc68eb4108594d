/*
 * Manages the gateway link over a serial port or a TCP connection: closing it, switching offline
 * mode, sending commands and bytes, and reading replies on background loops. SendString adds a
 * carriage return and passes the bytes to SendData, which writes to whichever transport is open,
 * checking serial first. SerialReader and TcpReader loop while their enabled flags are true, build
 * lines byte by byte, strip escape sequences, and marshal each finished line to the UI thread for
 * terminal_print and then StringParser. The button handlers and these loops share the flags
 * serialReaderEnabled, tcpReaderEnabled, tcpSocketOpened and tcpSocketPollStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;

namespace SyreMex
{
    public partial class frmGW : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_Gateway
	{
        private void gwcloseButton_Click(object sender, EventArgs e)
		{
            // Closing is refused while the remapping form is open. Otherwise the remote state
            // machine cancels a pending wakeup or puts a connected remote to sleep before the
            // reader flags are cleared and the transport is closed, so it runs while the link is
            // still up.
            if (bRemapFormOpen)
            {
                MessageBox.Show(this, "To proceed, close the Register Remapping form.", "Close Form to Process", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (curState == RemoteState.REMOTE_WAKEUP_WAIT || curState == RemoteState.REMOTE_WAKEUP)
            {
                RemoteStateMachine(RemoteState.REMOTE_WAKEUP_CANCEL);
            }
            else if (curState == RemoteState.REMOTE_CONNECTED)
            {
                RemoteStateMachine(RemoteState.REMOTE_GOTO_SLEEP);
            }

            // Clearing both flags lets each reader loop exit on its next pass. DoEvents pumps
            // pending UI messages, including Invoke calls from a reader that is partway through a
            // line.
            serialReaderEnabled = false;
            tcpReaderEnabled = false;

            Application.DoEvents();

            // An open serial port takes precedence, so the TCP branch runs only when serial is
            // closed.
            if (this.serialPort.IsOpen)
            {
                gwcomStatus.Text = this.serialPort.PortName + " Closed";
                this.serialPort.Close();
                readEthernetGatewayIPAddressToolStripMenuItem.Enabled = false;

                if (eth_ip != null)
                    eth_ip.Hide();
            }
            else if (tcpSocket != null)
            {
                // These flags stop SendData from writing and mark the link as not live. The client
                // is then replaced with a fresh TcpClient, so tcpSocket stays non-null but
                // unconnected.
                tcpSocketOpened = false;
                tcpSocketPollStatus = false;
                // GetStream throws on an unconnected client, so the stream is closed only when the
                // client is connected.
                if (tcpSocket.Connected && tcpSocket.Client != null)
                    tcpSocket.GetStream().Close();
                    
                tcpSocket.Close();
                tcpSocket = new TcpClient();
                gwcomStatus.Text = "Connection Closed";
            }
            // Restores the disconnected UI state and resets has_warned_PPM for the next session.
            TCPbox.Enabled = true;
            gwopenButton.Enabled = true;
			btnRefreshComList.Enabled = true;
			gwcloseButton.Enabled = false;
			this.offlineButton.Enabled = true;
			this.lockButtons();
            
            cleariplist.Enabled = true;
            has_warned_PPM = false;
		}

		private void offlineButton_Click(object sender, EventArgs e)
		{
            if (bRemapFormOpen)
            {
                MessageBox.Show(this, "To proceed, close the Register Remapping form.", "Close Form to Process", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
			// The button text holds the mode. "Offline" means the form is currently online, so a
			// click enters offline mode: all connection controls are disabled and the other
			// buttons are unlocked for use without a gateway.
			if (offlineButton.Text == "Offline")
			{
				offlineButton.Text = "Online";
				gwcomStatus.Text = "Offline Mode";
				gwcomList.Enabled = gwopenButton.Enabled = btnRefreshComList.Enabled = TCPbox.Enabled = gwcloseButton.Enabled = false;
				this.is_offline = true;

				unlockButtons();
			}
			else
			{
				offlineButton.Text = "Offline";
				// On the way back online, the TCP checkbox handler is re-run so it can reapply its
				// control state before the buttons are locked again.
				this.TCPbox_CheckStateChanged(this, new EventArgs());
				gwcomList.Enabled = gwopenButton.Enabled = btnRefreshComList.Enabled = TCPbox.Enabled = true;
				gwcloseButton.Enabled = false;
				this.is_offline = false;

				this.lockButtons();
			}
		}

        /*
         * gateway data sends
         */
		public void SendString(String s)
		{
			if (serialPort.IsOpen)
			{
				// Each command ends in a carriage return. For example, "radio ota frame 01" goes
				// out as those UTF-8 bytes plus 0x0D. On serial, the loop below keeps the UI
				// pumping until the output buffer is empty, so the call returns only after the
				// driver has taken every byte. On TCP it returns right after the write.
				byte[] data = new UTF8Encoding().GetBytes(s + "\r");
				SendData(data);
                while (serialPort.BytesToWrite > 0)
                {
                    Application.DoEvents();
                }
			}
			else if (tcpSocketOpened)
			{
				byte[] data = new UTF8Encoding().GetBytes(s + "\r");
				SendData(data);
			}
		}

        public void SendData(byte[] data)
        {
            if (serialPort.IsOpen)
            {
                serialPort.Write(data, 0, data.Length);
            }
            else if (tcpSocketOpened)
            {
                // A TCP link that TcpReader has marked paused is re-established through
                // tcpReconnect first. If that fails, the data is dropped without being written.
                if (!tcpSocketPollStatus)
                {
                    if (!tcpReconnect()) { return; }
                }
                
                // Write errors are caught here and not passed on to the caller.
                try {
                    tcpSocket.GetStream().Write(data, 0, data.Length);
                } catch {}
            }
        }

        /*
         * gateway data receiving threads
         */
        private void SerialReader()
        {
            // Each byte is cast straight to a char, so no multi-byte decoding happens. A line ends
            // at '\n', and that '\n' stays in the string passed on. Any exception discards the
            // partial line. Sleep(1) keeps the polling loop from spinning.
            StringBuilder sb = new StringBuilder();
            while (serialReaderEnabled)
            {
                try
                {
                    while (this.serialPort.BytesToRead > 0)
                    {
                        int b = serialPort.ReadByte();
                        if (b != -1)
                        {
                            sb.Append((char)b);
                            if (b == '\n')
                            {
                                String data = sb.ToString();
                                while (data.Contains("\x1B[")) data = data.RemoveFirstEscapeSequence();  //remove terminal escape sequences
                                // Invoke blocks until the UI thread has finished with the line, so
                                // lines are printed and parsed in the order they arrived.
                                this.Invoke(new StringDelegate(terminal_print), data);
                                this.Invoke(new StringDelegate(StringParser), data);
                                sb = new StringBuilder();
                            }
                        }
                    }
                }
                catch
                {
                    sb = new StringBuilder();
                }
                Thread.Sleep(1);
            }
        }

        private void TcpReader()
        {
            StringBuilder sb = new StringBuilder();
            while (tcpReaderEnabled)
            {
                try
                {
                    if (this.tcpSocket.Connected)
                    {
                        // Poll with SelectRead returns true both when data is waiting and when the
                        // peer has closed the connection. A true result with Available at zero
                        // therefore means closed. The link counts as live when Poll is false or
                        // bytes are waiting.
                        if (!this.tcpSocket.Client.Poll(0, SelectMode.SelectRead) || this.tcpSocket.Client.Available != 0)
                        {
                            // The status text changes only on a transition. The first live pass
                            // after a pause reports "Connected to", and the first dead pass after
                            // a live one reports "Connection Paused".
                            if (!tcpSocketPollStatus)
                            {
                                updateComStatus("Connected to " + ip + ":" + port);
                            }

                            tcpSocketPollStatus = true;
                            while (this.tcpSocket.Available > 0)
                            {
                                int b = tcpSocket.GetStream().ReadByte();
                                if (b != -1)
                                {
                                    sb.Append((char)b);
                                    if (b == '\n')
                                    {
                                        String data = sb.ToString();
                                        while (data.Contains("\x1B[")) data = data.RemoveFirstEscapeSequence();  //remove terminal escape sequences
                                        this.Invoke(new StringDelegate(terminal_print), data);
                                        this.Invoke(new StringDelegate(StringParser), data);
                                        sb = new StringBuilder();
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (tcpSocketPollStatus)
                            {
                                tcpSocketPollStatus = false;
                                updateComStatus("Connection Paused");
                            }
                        }
                    }
                    else
                    {
                        // A client that reports not connected is handled like a closed peer.
                        if (tcpSocketPollStatus)
                        {
                            tcpSocketPollStatus = false;
                            updateComStatus("Connection Paused");
                        }
                    }
                }
                catch
                {
                    sb = new StringBuilder();
                }

                Thread.Sleep(1);
            }
        }

        public void SendHARTFrame(String frame)
        {
            // The frame text is sent as an argument of the "radio ota frame" command.
            SendString("radio ota frame " + frame);
        }
        

        /*
         * UI helper routines
         */

        public void terminal_print(String s)
        {
            // Received text always goes to the debug terminal, and also goes to the gateway log
            // when a log exists and is open.
            debug.debugterminal.AppendText(s);

            if (Gatewaylog != null && Gatewaylog.isOpen)
                Gatewaylog.AppendToLog(s, true);
        }

        public void promptContactCustomerSupport()
        {
            string message = "Contact Northwind customer support at\n"
                                + ToolkitLocale.TechSupport + " or "
                                + ToolkitLocale.TechSupportPhone;
            const string caption = "Radio Not Detected";
            var buttons = MessageBoxButtons.OK;
            var icon = MessageBoxIcon.Hand;
            frmDialog result = new frmDialog(message, caption, buttons, icon);
            // The busy indicator is sent to the back so it does not cover the modal dialog.
            if (busyWait != null)
            {
                busyWait.SendToBack();
            }
            // Displays the dialog.
            result.ShowDialog(this);
        }

	}
}
