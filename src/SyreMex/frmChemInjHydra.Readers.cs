/*
 * Two background polling loops read bytes from a serial port or a TCP socket and build lines that
 * end at a line feed. Each line has its terminal escape sequences stripped and is handed to the UI
 * thread, first to the debug terminal and then to StringParser. Each loop runs while its enabled
 * flag stays true, swallows any exception and sleeps 1 ms per pass. The TCP loop uses
 * tcpSocketPollStatus to report connection status changes only when they occur.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Management;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using System.Net.Sockets;
using System.Threading;

namespace SyreMex
{
    public partial class frmChemInjHydra : Form,IToolkitForm,ImportExport_PrimarySettings,ImportExport_ChemInj
    {
        private void SerialReader()
        {
            StringBuilder sb = new StringBuilder();
            // sb lives outside the loop, so a partial line is kept across passes until its line
            // feed arrives.
            while (serialReaderEnabled)
            {
                try
                {
                    while (serialPort.BytesToRead > 0)
                    {
                        // Each byte becomes one char with the same code, 0 to 255, and -1 is
                        // skipped.
                        Int32 b = serialPort.ReadByte();
                        if (b == -1) { continue; } //nothing to read, skip.
                        sb.Append((Char)b);
                        // The line passed on keeps its CR LF, so bytes O, K, 13, 10 give "OK\r\n".
                        if (b == 10) //this suggests the end of the string
                        {
                            string sbr = sb.ToString();

                            //In this case, we need to filter out the color code:
                            while (sbr.Contains("\x1B["))
                            {
                                sbr = sbr.RemoveFirstEscapeSequence();
                            }

                            // Invoke runs on the UI thread and waits, so the terminal shows the
                            // line before StringParser gets it.
                            this.Invoke(new StringDelegate(terminal_print), sbr);
                            this.Invoke(new StringDelegate(StringParser), sbr);
                            sb = new StringBuilder();
                        }
                    }
                }
                catch
                {
                }
                // Read errors are ignored, and the 1 ms sleep stops the loop from spinning when no
                // bytes are waiting.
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
                    if (tcpSocket.Connected)
                    {
                        // Poll returning true while Available is zero means the peer closed the
                        // connection, so this branch runs for an idle open socket or one with
                        // data.
                        if ((!tcpSocket.Client.Poll(0, SelectMode.SelectRead)) || 
                            (tcpSocket.Client.Available != 0)) 
                        {
                            // The status line is written only on the change from paused to
                            // connected, not on every pass.
                            if (!tcpSocketPollStatus)
                            {
                                updateComStatus("Connected to " + ip + ":" + port);
                            }
                            tcpSocketPollStatus = true;
                            while (tcpSocket.Available > 0)
                            {
                                Int32 b = tcpSocket.GetStream().ReadByte();
                                if (b == -1) { continue; } //nothing to read, skip.
                                sb.Append((Char)b);
                                if (b == 10) //this suggests the end of the string
                                {
                                    string sbr = sb.ToString();

                                    //In this case, we need to filter out the color code:
                                    while (sbr.Contains("\x1B["))
                                    {
                                        sbr = sbr.RemoveFirstEscapeSequence();
                                    }

                                    this.Invoke(new StringDelegate(terminal_print), sbr);
                                    this.Invoke(new StringDelegate(StringParser), sbr);
                                    sb = new StringBuilder();
                                }
                            }
                        }
                        else
                        {
                            // Paused is reported once per transition, whether the peer closed or
                            // the client shows not connected.
                            if (tcpSocketPollStatus)
                            {
                                tcpSocketPollStatus = false;
                                updateComStatus("Connection Paused");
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
                catch
                {
                }
                Thread.Sleep(1);
            }
        }

        private void terminal_print(String s)
        {
            
            debug.debugterminal.AppendText(s);

            // Lines go to the log only while it exists and is open.
            if (ChemInjlog != null && ChemInjlog.isOpen)
            {
                ChemInjlog.AppendToLog(s, true);
            }
        }
    }
}
