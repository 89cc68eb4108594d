/*
 * Parses text lines from a serial-connected module and acts as a state machine keyed by
 * curCommand, the command currently awaiting its reply. mbcommand sets curCommand, sends the
 * command text and pumps the message queue until the state becomes NONE or ABORT or a deadline
 * passes. StringParser picks the handler for the current state, stores parsed values in
 * curCheckinData, form fields and list-view cells, and resets the state once the expected reply
 * line arrives. updateModuleDataDisplayed copies curCheckinData into fixed rows of three report
 * lists, and clearModuleDataDisplayed resets those rows to "Unknown". The firmware-feature flags
 * set while handling INFO decide how later SCALE replies are stored, so INFO must be answered
 * first.
 */
using System;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Management;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Linq;

namespace SyreMex
{
    public partial class frmMultiIO_Module : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_MIOM
    {
        /// <summary>
        /// Handles one received line. The state in curCommand chooses which patterns are looked
        /// for, and a handler that recognises its final reply line sets the state back to NONE.
        /// Lines that match nothing leave the state unchanged, so the waiting mbcommand keeps
        /// waiting until its deadline.
        /// </summary>
        void StringParser(string s)
        {
            // The two terminator characters are stripped from the end of the raw line before any
            // matching.
            char cr = '\r'; //radio command prompt line terminator character
            char nl = '\n'; //radio command prompt line separator character
            char[] space = new char[] { ' ' };
            // Despite its name, equal holds ':'; the "key=value" fields below split with their own
            // '=' arrays.
            char[] equal = new char[] { ':' };
            char[] comma = new char[] { ',' };

            string[] words;
            string[] parms;
            // stemp is the cleaned copy used for matching, while s keeps the raw text for the
            // banner and RETURN checks. A prompt such as "MODULE>" becomes "MODULE" after the
            // replace and trim.
            string stemp = s.TrimEnd(cr,nl);//replace tmp with the current line without the carriage return
            stemp = stemp.Replace('>', ' ');// remove command prompt character if it's still there
            stemp = stemp.Trim();
            // The banner check runs before any state handling, so it fires in every state, RETURN
            // included. It needs one of two banner words anywhere in the raw line and "module" in
            // the cleaned line. The warning form is only created when none is open or the last one
            // was disposed, so repeated banner lines do not stack windows.
            if ((s.ToLower().Contains("fenletec")||s.ToLower().Contains("lanteria"))&&stemp.ToLower().Contains("module")) { if (rebootWarning == null || rebootWarning.IsDisposed) { rebootWarning = new frmRebootWarning(ToolkitLocale.ProductNames[16], frmRebootWarning.RB_MSG.DC); rebootWarning.Show(); rebootWarning.BringToFront(); } }
            // In RETURN state nothing is parsed. The state ends at the first chunk whose raw text
            // contains a newline.
            if (curCommand == MIOMCommand.RETURN)// waiting for a string coming in
            {
                if (s.Contains("\n"))
                    curCommand = MIOMCommand.NONE;
                return;
            }
            switch (curCommand)
            {
                // NONE shares the CHECKIN handling, so unsolicited report lines still update
                // curCheckinData while no command is waiting.
                case MIOMCommand.NONE://ignore anything that comes in
                case MIOMCommand.CHECKIN:
                    #region periodic commands
                    // The branches form one else-if chain, so only the first matching pattern is
                    // handled. The relay check further down is a separate if and is always tested
                    // as well.
                    if (stemp.Contains("Module Polling Address"))
                    {
                        // The value after the ':' keeps its leading space; byte.TryParse accepts
                        // surrounding whitespace but rejects anything above 255.
                        parms = stemp.Split(equal,StringSplitOptions.RemoveEmptyEntries);
                        if (parms.Length == 2)
                        {
                            byte mid;
                            if (byte.TryParse(parms[1], out mid))
                            {
                                // Row 2 of mbconfiglist holds the module address, the same cell
                                // that the "MODBUS Slave ID" replies update.
                                mbconfiglist.Items[2].SubItems[1].Text = mid.ToString();
                                modbusidbox.Text = mid.ToString();
                                curCommand = MIOMCommand.NONE;
                            }
                        }
                    }
                    else if (stemp.Contains("ai_mode_mask="))
                    {
                        words = stemp.Split(new char[] { '=' });
                        // The text after the last '=' is read as hex; for example
                        // "ai_mode_mask=0F" stores 15.
                        byte mask = Convert.ToByte(words[words.Length - 1], 16);
                        curCheckinData.Analog_Mode_Mask = mask;
                    }
                    else if (stemp.Contains("ai0=") || stemp.Contains("ai1=") || stemp.Contains("ai2=") || stemp.Contains("ai3=") ||
                        stemp.Contains("ai4=") || stemp.Contains("ai5=") || stemp.Contains("ai6=") || stemp.Contains("ai7="))
                    {
                        words = stemp.Split(new char[] { '=' });
                        // Example: "ai3=01F4" splits into "ai3" and "01F4". The reading becomes
                        // 0x01F4 = 500, and the channel is the last character of the key, 3.
                        ushort reading = Convert.ToUInt16(words[words.Length - 1], 16);
                        int chan = int.Parse(words[words.Length - 2].Substring(words[words.Length - 2].Length - 1, 1));
                        curCheckinData.setAnalog_Reading(chan, reading);
                    }
                    else if (stemp.Contains("di_mask="))
                    {
                        words = stemp.Split(new char[] { '=' });
                        byte mask = Convert.ToByte(words[words.Length - 1], 16);
                        curCheckinData.DI_Mask = mask;
                    }
                    else if (stemp.Contains("relay_mask="))
                    {
                        words = stemp.Split(new char[] { '=' });
                        byte mask = Convert.ToByte(words[words.Length - 1], 16);
                        curCheckinData.RLY_Mask = mask;
                    }
                    else if (stemp.Contains("scaled0=") || stemp.Contains("scaled1=") || stemp.Contains("scaled2=") || stemp.Contains("scaled3=") ||
                        stemp.Contains("scaled4=") || stemp.Contains("scaled5=") || stemp.Contains("scaled6=") || stemp.Contains("scaled7="))
                    {
                        words = stemp.Split(new char[] { '=' });
                        // The eight hex digits are read as raw 32-bit IEEE-754 bits and
                        // reinterpreted as a float, not converted numerically. For example,
                        // "scaled0=3F800000" gives 1.0 for channel 0.
                        float scaled = BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(words[words.Length - 1], 16)), 0);
                        int chan = int.Parse(words[words.Length - 2].Substring(words[words.Length - 2].Length - 1, 1));
                        curCheckinData.setAnalog_Scaled_Reading(chan, scaled);
                    }
                    else if (stemp.Contains("instfreq0") || stemp.Contains("instfreq1") || stemp.Contains("instfreq2") || stemp.Contains("instfreq3") || stemp.Contains("instfreq4")
                        || stemp.Contains("instfreq5"))
                    {
                        words = stemp.Split(new char[] { '=' });
                        ushort freq = Convert.ToUInt16(words[words.Length - 1], 16);
                        int chan = int.Parse(words[words.Length - 2].Substring(words[words.Length - 2].Length - 1, 1));
                        curCheckinData.setInstFreq(chan, freq);
                    }
                    else if (stemp.Contains("freq0") || stemp.Contains("freq1") || stemp.Contains("freq2") || stemp.Contains("freq3") || stemp.Contains("freq4")
                        || stemp.Contains("freq5"))
                    {
                        words = stemp.Split(new char[] { '=' });
                        ushort freq = Convert.ToUInt16(words[words.Length - 1], 16);
                        int chan = int.Parse(words[words.Length - 2].Substring(words[words.Length - 2].Length - 1, 1));
                        curCheckinData.setAvgFreq(chan, freq);
                    }
                    else if (stemp.Contains("Cnt/Minute0") || stemp.Contains("Cnt/Minute1") || stemp.Contains("Cnt/Minute2") || stemp.Contains("Cnt/Minute3") || stemp.Contains("Cnt/Minute4")
                        || stemp.Contains("Cnt/Minute5"))
                    {
                        words = stemp.Split(new char[] { '=' });
                        ushort cpm = Convert.ToUInt16(words[words.Length - 1], 16);
                        int chan = int.Parse(words[words.Length - 2].Substring(words[words.Length - 2].Length - 1, 1));
                        curCheckinData.setCPM(chan, cpm);
                    }
                    else if (stemp.Contains("battery"))
                    {
                        // The battery line is split on spaces, and only a last token in
                        // parentheses is used. For example, "(3600mV)" loses its parentheses and
                        // "mV" and shows as "3600" in row 14 of reportlist3.
                        words = stemp.Split(new char[] { ' ' });
                        if (words[words.Length - 1].EndsWith(")"))
                        {
                            words[words.Length - 1] = words[words.Length - 1].Trim(new char[] { '(', ')' });
                            reportlist3.Items[14].SubItems[2].Text = words[words.Length - 1].Replace("mV", "");
                        }
                    }
                    else if (stemp.Contains("counter0=") || stemp.Contains("counter1=") || stemp.Contains("counter2=") || stemp.Contains("counter3=") ||
                        stemp.Contains("counter4=") || stemp.Contains("counter5="))
                    {
                        words = stemp.Split(new char[] { '=' });
                        // Counters are 32-bit hex values; "counter2=0000012C" stores 300 for
                        // channel 2.
                        uint reading = Convert.ToUInt32(words[words.Length - 1], 16);
                        int chan = int.Parse(words[words.Length - 2].Substring(words[words.Length - 2].Length - 1, 1));
                        curCheckinData.setCounter(chan, reading);
                        // "counter5=" is treated as the last line of a check-in report. It ends
                        // the wait and refreshes every report row from curCheckinData at once,
                        // instead of once per line.
                        if (stemp.Contains("counter5="))
                        {
                            curCommand = MIOMCommand.NONE;
                            updateModuleDataDisplayed();
                        }
                    }
                    // Relay confirmations are also accepted outside PROGRAM_RELAY, so a relay
                    // change reported during idle or check-in still updates the relay mask and
                    // display.
                    if (stemp.Contains("Relay Output"))
                    {
                        if (stemp.Contains("set LOW") || stemp.Contains("set HIGH"))//MODULE> Relay Output 3 set LOW
                        {
                            // Exactly five words are required, as in "Relay Output 3 set LOW". A
                            // line that still has a prompt word in front of "Relay" splits into
                            // six words and is skipped.
                            parms = stemp.Split(space,StringSplitOptions.RemoveEmptyEntries);
                            if (parms.Length == 5)
                            {
                                int transition;
                                if (int.TryParse(parms[2], out transition)) //got the channel
                                {
                                    // Relay numbers are 1-based in the text. Relay 3 maps to bit 2
                                    // (0x04), so HIGH turns a mask of 0x01 into 0x05 and LOW
                                    // clears that bit again.
                                    if(parms[4]=="HIGH")
                                        curCheckinData.RLY_Mask |= (byte)(1 << (transition - 1));
                                    else
                                        curCheckinData.RLY_Mask &= (byte)(~(1 << (transition - 1)));
                                    updateModuleDataDisplayed();
                                }
                            }
                        }
                    }
                    #endregion periodic commands
                    break;

                case MIOMCommand.INFO:
                    #region device info
                    if (stemp.Contains("Device Name"))
                    {
                        // Split without removing empty entries; a device name that itself contains
                        // ':' gives more than two parts and the line is ignored.
                        parms = stemp.Split(equal);
                        if (parms.Length == 2)
                        {
                            parms[1] = parms[1].Trim();
                            // Any name other than the two accepted module names aborts the command
                            // in progress. ABORT is set before the modal message box so the
                            // waiting mbcommand returns false.
                            if (parms[1] != "MULTI-IO CONTROL MODULE" && parms[1] != "MODBUS MULTI-IO CONTROL MODULE")
                            {
                                curCommand = MIOMCommand.ABORT;
                                string str = String.Concat(
                                    "A different device type has been detected.\n\nPlease confirm that the connected device is a Multi-IO Module\n\n",
                                    "Details:\n  Supported Device Type: MULTI-IO CONTROL MODULE\n  Detected Device Type  : ", parms[1]);
                                System.Windows.Forms.MessageBox.Show(str, "Device Type Conflict",
                                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            }
                            else
                            {
                                // The Device Name line sets isModbus, which the later AP Firmware
                                // line uses to choose the update key. Both lines are expected
                                // within the same INFO reply, Device Name first.
                                if (parms[1] == "MULTI-IO CONTROL MODULE")
                                {
                                    isModbus = false;
                                    this.curFirmware.Text = "Multi-IO Module for use with Multi-IO Stick";
                                    this.fwmultiio.Checked = true;
                                    this.mbconfiglist.Items[5].SubItems[1].Text = "Multi-IO Stick";
                                }
                                else if (parms[1] == "MODBUS MULTI-IO CONTROL MODULE")
                                {
                                    isModbus = true;
                                    this.curFirmware.Text = "Standalone Modbus Multi-IO Module";
                                    this.fwmodbus.Checked = true;
                                    this.mbconfiglist.Items[5].SubItems[1].Text = "Modbus";
                                }
                                // Row 0 of mbconfiglist shows the family, and row 5 the mode
                                // chosen above.
                                this.mbconfiglist.Items[0].SubItems[1].Text = "MULTI-IO";
                            }
                        }
                    }
                    else if (stemp.Contains("AP Firmware"))
                    {
                        parms = stemp.Split(equal);
                        if (parms.Length == 2)
                        {
                            parms[1] = parms[1].Trim();
                            // Leading 'r' characters are removed, so "r0.11" becomes "0.11". That
                            // text is shown and parsed with the invariant culture. If parsing
                            // fails, dll stays 0 and every feature flag below is false.
                            parms[1] = parms[1].TrimStart(new char[] { 'r' });
                            mbconfiglist.Items[1].SubItems[1].Text = parms[1];
                            decimal dll;
                            decimal.TryParse(parms[1], NumberStyles.Number, CultureInfo.InvariantCulture, out dll);
                            curAPversion = dll;
                            // The decimal constructor divides the integer part by 10 to the scale.
                            // The thresholds are therefore 0.04, 0.05, 0.06, 0.1 and 0.12. Version
                            // 0.11 enables counter/relay commands, debounce and failsafe, RSD
                            // settings and float scaling, but not scale adjust.
                            if (curAPversion >= new decimal(4, 0, 0, false, 2))
                                CounterRelayCommandsSupported = true;
                            else
                                CounterRelayCommandsSupported = false;
                            if (curAPversion >= new decimal(5, 0, 0, false, 2))
                                DebounceandFailsafeSupported = true;
                            else
                                DebounceandFailsafeSupported = false;
                            if (curAPversion >= new decimal(6, 0, 0, false, 2))
                                RSDSettingsSupported = true;
                            else
                                RSDSettingsSupported = false;
                            // This threshold uses scale 1, so it is 1/10 = 0.10.
                            // ScaleFloatandZeroSupported later chooses between the float and
                            // integer setters in the SCALE handler.
                            if (curAPversion >= new decimal(1, 00, 00, false, 1))
                                ScaleFloatandZeroSupported = true;
                            else
                                ScaleFloatandZeroSupported = false;
                            if (curAPversion >= new decimal(12, 0, 0, false, 2))
                                ScaleAdjustSupported = true;
                            else
                                ScaleAdjustSupported = false;

                            if (isModbus)
                            {
                                // The update check is keyed by firmware family, and its answer
                                // only toggles the visibility of the updateAvailable indicator.
                                if (frmMain.checkforMainboardUpdate("Multi_IO_Control_Module_Modbus", dll, false))
                                    updateAvailable.Visible = true;
                                else
                                    updateAvailable.Visible = false;
                            }
                            else
                            {
                                if (frmMain.checkforMainboardUpdate("Multi_IO_Control_Module", dll, false))
                                    updateAvailable.Visible = true;
                                else
                                    updateAvailable.Visible = false;
                            }
                            // INFO only finishes on the firmware line; a Device Name line alone
                            // keeps the wait going.
                            curCommand = MIOMCommand.NONE;
                        }
                    }
                    #endregion device info
                    break;

                case MIOMCommand.PROGRAM_MODE:
                    #region module program complete
                    if (stemp.Contains("PROGRAM MODE"))
                    {
                        curCommand = MIOMCommand.NONE;
                    }
                    #endregion module program complete
                    break;

                case MIOMCommand.PROGRAM_LIST:
                    #region address baud config
                    // PROGRAM_LIST expects three reply lines, ID, baud and UART mode, and only the
                    // UART line ends the wait. An unparsable line returns early and leaves the
                    // state unchanged.
                    if (stemp.Contains("MODBUS Slave ID"))
                    {
                        parms = stemp.Split(equal,StringSplitOptions.RemoveEmptyEntries);
                        if (parms.Length != 2)
                            return;
                        byte dev;
                        if (!byte.TryParse(parms[1], out dev))
                            return;
                        mbconfiglist.Items[2].SubItems[1].Text = dev.ToString();
                        modbusidbox.Text = dev.ToString();
                    }
                    else if (stemp.Contains("RS485 Baud Rate"))
                    {
                        parms = stemp.Split(equal,StringSplitOptions.RemoveEmptyEntries);
                        if (parms.Length != 2)
                            return;
                        int baud;
                        if (!int.TryParse(parms[1], out baud))
                            return;
                        set_baudbox(baud);
                    }
                    else if (stemp.Contains("RS485 UART Mode"))
                    {
                        parms = stemp.Split(equal,StringSplitOptions.RemoveEmptyEntries);
                        if (parms.Length != 2)
                            return;
                        int mode;

                        // The UART mode is hex. "RS485 UART Mode: 0A" gives 10, and the value is
                        // trimmed before parsing.
                        if (!int.TryParse(parms[1].Trim(), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out mode))
                            return;
                        set_uartbox(mode);
                        // Because the UART line ends the list, the ID and baud lines must arrive
                        // before it or they are no longer parsed in this state.
                        curCommand = MIOMCommand.NONE;
                    }
                    #endregion address baud config
                    break;

                case MIOMCommand.PROGRAM_ID:
                    #region set modbus id
                    if (stemp.Contains("MODBUS Slave ID"))
                    {
                        parms = stemp.Split(equal,StringSplitOptions.RemoveEmptyEntries);
                        if (parms.Length == 2)
                        {
                            byte id;
                            // Same parsing as the polling address; only a value in 0–255 ends the
                            // wait.
                            if (byte.TryParse(parms[1], out id))
                            {
                                this.mbconfiglist.Items[2].SubItems[1].Text = id.ToString();
                                modbusidbox.Text = id.ToString();
                                curCommand = MIOMCommand.NONE;
                            }
                        }
                    }
                    #endregion set modbus id
                    break;

                case MIOMCommand.PROGRAM_BAUD:
                    #region set module baud
                    if (stemp.Contains("RS485 Baud Rate"))
                    {
                        parms = stemp.Split(equal,StringSplitOptions.RemoveEmptyEntries);
                        if (parms.Length == 2)
                        {
                            int baud;
                            // The baud rate is parsed as a decimal integer and handed to
                            // set_baudbox; a failed parse leaves the wait running until timeout.
                            if (int.TryParse(parms[1], out baud))
                            {
                                set_baudbox(baud);
                                curCommand = MIOMCommand.NONE;
                            }
                        }
                    }
                    #endregion set module baud
                    break;

                case MIOMCommand.PROGRAM_UART:
                    #region set module uart
                    if (stemp.Contains("RS485 UART Mode"))
                    {
                        parms = stemp.Split(equal,StringSplitOptions.RemoveEmptyEntries);
                        if (parms.Length == 2)
                        {
                            int mode;
                            if (int.TryParse(parms[1].Trim(), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out mode))
                            {
                                set_uartbox(mode);
                                curCommand = MIOMCommand.NONE;
                            }
                        }
                    }
                    #endregion set module uart
                    break;

                case MIOMCommand.PROGRAM_DEBOUNCE:
                    #region set module debounce
                    // The match needs the space after the colon, as in "Debounce:
                    // 10,10,20,20,50,50".
                    if (stemp.Contains("Debounce: "))
                    {
                        parms = stemp.Split(equal, StringSplitOptions.RemoveEmptyEntries);
                        if (parms.Length == 2)
                        {
                            // After the ':' split the value list is trimmed and split on commas.
                            // There must be exactly six entries, one per digital input.
                            parms = parms[1].Trim().Split(comma, StringSplitOptions.RemoveEmptyEntries);
                            if (parms.Length == 6)
                            {
                                ushort[] db = new ushort[6];
                                // The parses run into a local array and stop at the first failure.
                                // curCheckinData only changes when all six values parse, so a bad
                                // line stores nothing.
                                if (ushort.TryParse(parms[0], out db[0])
                                    && ushort.TryParse(parms[1], out db[1])
                                    && ushort.TryParse(parms[2], out db[2])
                                    && ushort.TryParse(parms[3], out db[3])
                                    && ushort.TryParse(parms[4], out db[4])
                                    && ushort.TryParse(parms[5], out db[5]))
                                {
                                    curCheckinData.setDebounce(0, db[0]);
                                    curCheckinData.setDebounce(1, db[1]);
                                    curCheckinData.setDebounce(2, db[2]);
                                    curCheckinData.setDebounce(3, db[3]);
                                    curCheckinData.setDebounce(4, db[4]);
                                    curCheckinData.setDebounce(5, db[5]);
                                    curCommand = MIOMCommand.NONE;
                                }
                            }
                        }
                    }
                    #endregion set module debounce
                    break;

                case MIOMCommand.PROGRAM_RELAY:
                    #region set module relay
                    if (stemp.Contains("Relay Output"))
                    {
                        if (stemp.Contains("set LOW") || stemp.Contains("set HIGH"))//MODULE> Relay Output 3 set LOW
                        {
                            parms = stemp.Split(space,StringSplitOptions.RemoveEmptyEntries);
                            if (parms.Length == 5)
                            {
                                // Same 5-word format and 1-based bit mapping as the relay handling
                                // in the check-in branch; here the confirmation also ends the
                                // wait.
                                int transition;
                                if (int.TryParse(parms[2], out transition)) //got the channel
                                {
                                    if (parms[4] == "HIGH")
                                        curCheckinData.RLY_Mask |= (byte)(1 << (transition - 1));
                                    else
                                        curCheckinData.RLY_Mask &= (byte)(~(1 << (transition - 1)));
                                    curCommand = MIOMCommand.NONE;
                                    updateModuleDataDisplayed();
                                }
                            }
                        }
                    }
                    #endregion set module relay
                    break;

                case MIOMCommand.PROGRAM_COUNTCLR:
                    #region module counter clear
                    if (stemp.Contains("Counter"))
                    {
                        if (stemp.Contains("Cleared to 0x00000000"))
                        {
                            // Example: "Counter 2 Cleared to 0x00000000" has five words. The
                            // 1-based number 2 clears stored counter index 1.
                            parms = stemp.Split(space,StringSplitOptions.RemoveEmptyEntries);
                            if (parms.Length == 5)
                            {
                                int i;
                                if (int.TryParse(parms[1], out i))
                                {
                                    curCheckinData.setCounter(i-1, 0);
                                    curCommand = MIOMCommand.NONE;
                                    updateModuleDataDisplayed();
                                }
                            }
                        }
                    }
                    #endregion module counter clear
                    break;

                case MIOMCommand.PROGRAM_MESGFAIL:
                    #region module mesgfailsafe
                    if (stemp.Contains("Mesg Failsafe set to"))
                    {
                        // Split on single spaces without removing empties. "Mesg Failsafe set to
                        // 30 sec" gives six parts, with the seconds at index 4.
                        parms = stemp.Split(new char[] { ' ' });
                        if (parms.Length == 6)
                        {
                            byte _sec;
                            if (byte.TryParse(parms[4], out _sec))
                            {
                                // The combo box text only changes when the received value is one
                                // of its listed items. The wait ends either way once the "set to"
                                // line is seen.
                                if (mesgfailsafetimer.Items.Contains(parms[4]))
                                    mesgfailsafetimer.Text = _sec.ToString();
                            }
                        }
                        curCommand = MIOMCommand.NONE;
                    }
                    else if (stemp.Contains("Mesg Failsafe is OFF"))
                    {
                        // The OFF reply shows as "Disabled" in the timer box.
                        mesgfailsafetimer.Text = "Disabled";
                        curCommand = MIOMCommand.NONE;
                    }
                    #endregion module mesgfailsafe
                    break;

                case MIOMCommand.PROGRAM_FAILMASK:
                    #region module failmask
                    if (stemp.Contains("FailMask"))
                    {
                        parms = stemp.Split(equal);
                        byte mask;
                        // The last ':' segment is read as hex, and surrounding whitespace is
                        // allowed, so "FailMask: 0F" stores 15.
                        if (parms.Length >= 2 && byte.TryParse(parms[parms.Length - 1], System.Globalization.NumberStyles.HexNumber, null, out mask))
                        {
                            curCheckinData.set_RLY_failmask(mask);
                            curCommand = MIOMCommand.NONE;
                        }
                    }
                    #endregion module failmask
                    break;

                case MIOMCommand.SCALE_ADJ:
                case MIOMCommand.SCALE_ADJ_SHOW_ALL:
                    #region get scale_adj list
                    // Expected format is "SCALE_ADJ Ch=3 Adj=1.5". A channel or value that fails
                    // to parse stays 0, so that line writes to channel 0.
                    if (stemp.Contains("SCALE_ADJ") && stemp.Contains("Ch="))
                    {
                        byte ch = 0;
                        float adj = 0;
                        parms = stemp.Split(new char[] { ' ' });
                        if (parms.Length >= 3)
                        {
                            words = parms[1].Split(new char[] { '=' });
                            if(words.Length>=2)
                                byte.TryParse(words[1], out ch);
                            words = parms[2].Split(new char[] { '=' });
                            if (words.Length >= 2)
                                float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out adj);
                            curCheckinData.setAnalog_Adjust_Float(ch,adj);
                        }
                        // A single query ends on the first reply. SHOW_ALL waits for channel 7, so
                        // replies are expected for channels 0 through 7 in order.
                        if (curCommand == MIOMCommand.SCALE_ADJ)
                            curCommand = MIOMCommand.NONE;
                        else if (curCommand == MIOMCommand.SCALE_ADJ_SHOW_ALL && ch >= 7)
                            curCommand = MIOMCommand.NONE;
                    }
                    #endregion get scale_adj list
                    break;

                case MIOMCommand.SCALE:
                case MIOMCommand.SCALE_SHOW_ALL:
                    #region get scale list
                    // Expected formats are "SCALE Ch=2 Low=0 High=100" and "SCALE Ch=2 Disabled".
                    if (stemp.Contains("SCALE") && stemp.Contains("Ch="))
                    {
                        byte ch = 0;
                        float flow = 0;
                        float fhigh = 0;
                        short low = 0;
                        short high = 0;
                        parms = stemp.Split(new char[] { ' ' });
                        if (parms.Length >= 3)
                        {
                            words = parms[1].Split(new char[] { '=' });
                            if (words.Length >= 2)
                                byte.TryParse(words[1], out ch);
                            // A disabled channel is stored as low and high of 0, using the float
                            // or integer setters according to the firmware flag set during INFO.
                            if (parms[2] == "Disabled")
                            {
                                if (ScaleFloatandZeroSupported)
                                {
                                    curCheckinData.setAnalog_Scale_Low_Float(ch, 0);
                                    curCheckinData.setAnalog_Scale_High_Float(ch, 0);
                                }
                                else
                                {
                                    curCheckinData.setAnalog_Scale_Low(ch, 0);
                                    curCheckinData.setAnalog_Scale_High(ch, 0);
                                }
                            }
                            else if (parms.Length >= 4)
                            {
                                words = parms[2].Split(new char[] { '=' });
                                if (words.Length >= 2)
                                    if (ScaleFloatandZeroSupported)
                                    {
                                        // Float limits are parsed with the invariant culture, so a
                                        // '.' decimal point works whatever the PC's regional
                                        // settings.
                                        float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out flow);
                                        curCheckinData.setAnalog_Scale_Low_Float(ch, flow);
                                    }
                                    else
                                    {
                                        // Older firmware reports integer limits; text that does
                                        // not fit a short stores 0.
                                        short.TryParse(words[1], out low);
                                        curCheckinData.setAnalog_Scale_Low(ch, low);
                                    }
                                words = parms[3].Split(new char[] { '=' });
                                if (words.Length >= 2)
                                    if (ScaleFloatandZeroSupported)
                                    {
                                        float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out fhigh);
                                        curCheckinData.setAnalog_Scale_High_Float(ch, fhigh);
                                    }
                                    else
                                    {
                                        short.TryParse(words[1], out high);
                                        curCheckinData.setAnalog_Scale_High(ch, high);
                                    }
                            }
                        }
                        else
                            break;
                        if (curCommand == MIOMCommand.SCALE)
                            curCommand = MIOMCommand.NONE;
                        else if (curCommand == MIOMCommand.SCALE_SHOW_ALL && ch >= 7)
                            curCommand = MIOMCommand.NONE;
                    }
                    #endregion get scale list
                    break;

                case MIOMCommand.RSD_ERASE:
                case MIOMCommand.RSD_SET:
                case MIOMCommand.RSD_SAVE:
                    #region get OK
                    // These commands are acknowledged by any line containing '!'.
                    if (stemp.Contains("!"))
                    {
                        curCommand = MIOMCommand.NONE;
                    }
                    #endregion get OK
                    break;

                case MIOMCommand.RSD_LIST:
                    #region rsd list
                    // Each line starting with "RSD" is passed whole to rsd.add_link_setting; a
                    // line with '!' ends the listing.
                    if (stemp.StartsWith("RSD")) {
                        rsd.add_link_setting(stemp);
                    } else if (stemp.Contains("!")) {
                        curCommand = MIOMCommand.NONE;
                    }
                    #endregion
                    break;

                case MIOMCommand.SENSOR_ZERO:
                case MIOMCommand.SENSOR_ZERO_SHOW:
                case MIOMCommand.SENSOR_ZERO_RESET:
                    #region zero value
                    if (stemp.Contains("ZERO:"))
                    {
                        parms = stemp.Split(space);
                        // Only a three-word line containing "OFFS" is parsed, with the offset in
                        // the third word after '='. Zero replies containing "ERROR" abort the
                        // waiting command instead.
                        if (parms.Length == 3 && stemp.Contains("OFFS"))
                        {
                            words = parms[2].Split(new char[] { '=' });
                            decimal offval;
                            // The offset uses current-culture decimal parsing. If it fails, the
                            // switch is left without ending the wait, so mbcommand times out.
                            if (!decimal.TryParse(words[1], out offval))
                                break;
                            zero.lbloffset.Text = "Zero Offset: " + offval.ToString() + " " + zero.unitslow.Text;
                            decimal nonval;
                            if (decimal.TryParse(zero.zeroval.Text, out nonval))
                            {
                                // The non-zeroed value adds back the offset shown by the device.
                                // For example, a zeroed reading of 10.00 with offset 1.25 shows
                                // 8.75.
                                nonval = nonval - offval;
                                zero.lblnonzeroed.Text = "Non-Zeroed Reading: " + nonval.ToString() + " " + zero.unitslow.Text;
                            }
                            curCommand = MIOMCommand.NONE;
                        }
                        else if (stemp.Contains("ERROR"))
                        {
                            curCommand = MIOMCommand.ABORT;
                        }
                    }
                    #endregion zero value
                    break;

                default:
                    break;
            }
        }
        //fully populate the user interface to represent the module data
        //read from the module
        void updateModuleDataDisplayed()
        {
            //analog inputs
            reportlist2.Items[0].SubItems[2].Text = curCheckinData.getAnalog_Reading(0).ToString() + " " + curCheckinData.getAnalog_Units(0);
            // The row layout of reportlist2 is fixed: rows 0–7 are analog inputs with their units,
            // rows 8–13 digital inputs and rows 14–17 relays.
            reportlist2.Items[1].SubItems[2].Text = curCheckinData.getAnalog_Reading(1).ToString() + " " + curCheckinData.getAnalog_Units(1);
            reportlist2.Items[2].SubItems[2].Text = curCheckinData.getAnalog_Reading(2).ToString() + " " + curCheckinData.getAnalog_Units(2);
            reportlist2.Items[3].SubItems[2].Text = curCheckinData.getAnalog_Reading(3).ToString() + " " + curCheckinData.getAnalog_Units(3);
            reportlist2.Items[4].SubItems[2].Text = curCheckinData.getAnalog_Reading(4).ToString() + " " + curCheckinData.getAnalog_Units(4);
            reportlist2.Items[5].SubItems[2].Text = curCheckinData.getAnalog_Reading(5).ToString() + " " + curCheckinData.getAnalog_Units(5);
            reportlist2.Items[6].SubItems[2].Text = curCheckinData.getAnalog_Reading(6).ToString() + " " + curCheckinData.getAnalog_Units(6);
            reportlist2.Items[7].SubItems[2].Text = curCheckinData.getAnalog_Reading(7).ToString() + " " + curCheckinData.getAnalog_Units(7);
            //digital inputs
            reportlist2.Items[8].SubItems[2].Text = curCheckinData.DI_0.ToString();
            reportlist2.Items[9].SubItems[2].Text = curCheckinData.DI_1.ToString();
            reportlist2.Items[10].SubItems[2].Text = curCheckinData.DI_2.ToString();
            reportlist2.Items[11].SubItems[2].Text = curCheckinData.DI_3.ToString();
            reportlist2.Items[12].SubItems[2].Text = curCheckinData.DI_4.ToString();
            reportlist2.Items[13].SubItems[2].Text = curCheckinData.DI_5.ToString();
            //relays
            reportlist2.Items[14].SubItems[2].Text = curCheckinData.RLY_0.ToString();
            reportlist2.Items[15].SubItems[2].Text = curCheckinData.RLY_1.ToString();
            reportlist2.Items[16].SubItems[2].Text = curCheckinData.RLY_2.ToString();
            reportlist2.Items[17].SubItems[2].Text = curCheckinData.RLY_3.ToString();

            //analog scaled
            reportlist3.Items[0].SubItems[2].Text = curCheckinData.getAnalog_Scaled_Reading(0).ToString();
            reportlist3.Items[1].SubItems[2].Text = curCheckinData.getAnalog_Scaled_Reading(1).ToString();
            reportlist3.Items[2].SubItems[2].Text = curCheckinData.getAnalog_Scaled_Reading(2).ToString();
            reportlist3.Items[3].SubItems[2].Text = curCheckinData.getAnalog_Scaled_Reading(3).ToString();
            reportlist3.Items[4].SubItems[2].Text = curCheckinData.getAnalog_Scaled_Reading(4).ToString();
            reportlist3.Items[5].SubItems[2].Text = curCheckinData.getAnalog_Scaled_Reading(5).ToString();
            reportlist3.Items[6].SubItems[2].Text = curCheckinData.getAnalog_Scaled_Reading(6).ToString();
            reportlist3.Items[7].SubItems[2].Text = curCheckinData.getAnalog_Scaled_Reading(7).ToString();
            //counters
            reportlist3.Items[8].SubItems[2].Text = curCheckinData.getCounter(0).ToString();
            reportlist3.Items[9].SubItems[2].Text = curCheckinData.getCounter(1).ToString();
            reportlist3.Items[10].SubItems[2].Text = curCheckinData.getCounter(2).ToString();
            reportlist3.Items[11].SubItems[2].Text = curCheckinData.getCounter(3).ToString();
            reportlist3.Items[12].SubItems[2].Text = curCheckinData.getCounter(4).ToString();
            reportlist3.Items[13].SubItems[2].Text = curCheckinData.getCounter(5).ToString();
            //frequency
            reportlist4.Items[0].SubItems[2].Text = curCheckinData.getAvgFreq(0).ToString();
            reportlist4.Items[1].SubItems[2].Text = curCheckinData.getInstFreq(0).ToString();
            reportlist4.Items[2].SubItems[2].Text = curCheckinData.getCPM(0).ToString();
            reportlist4.Items[3].SubItems[2].Text = curCheckinData.getAvgFreq(1).ToString();
            reportlist4.Items[4].SubItems[2].Text = curCheckinData.getInstFreq(1).ToString();
            reportlist4.Items[5].SubItems[2].Text = curCheckinData.getCPM(1).ToString();
            reportlist4.Items[6].SubItems[2].Text = curCheckinData.getAvgFreq(2).ToString();
            reportlist4.Items[7].SubItems[2].Text = curCheckinData.getInstFreq(2).ToString();
            reportlist4.Items[8].SubItems[2].Text = curCheckinData.getCPM(2).ToString();
            reportlist4.Items[9].SubItems[2].Text = curCheckinData.getAvgFreq(3).ToString();
            reportlist4.Items[10].SubItems[2].Text = curCheckinData.getInstFreq(3).ToString();
            reportlist4.Items[11].SubItems[2].Text = curCheckinData.getCPM(3).ToString();
            reportlist4.Items[12].SubItems[2].Text = curCheckinData.getAvgFreq(4).ToString();
            reportlist4.Items[13].SubItems[2].Text = curCheckinData.getInstFreq(4).ToString();
            reportlist4.Items[14].SubItems[2].Text = curCheckinData.getCPM(4).ToString();
            reportlist4.Items[15].SubItems[2].Text = curCheckinData.getAvgFreq(5).ToString();
            reportlist4.Items[16].SubItems[2].Text = curCheckinData.getInstFreq(5).ToString();
            reportlist4.Items[17].SubItems[2].Text = curCheckinData.getCPM(5).ToString();
        }
        /// <summary>
        /// Resets column 2 of every row in the three report lists to "Unknown", including the
        /// battery row the parser fills.
        /// </summary>
        void clearModuleDataDisplayed()
        {
            for (int i = 0; i < reportlist2.Items.Count; i++)
                reportlist2.Items[i].SubItems[2].Text = "Unknown";
            for (int i = 0; i < reportlist3.Items.Count; i++)
                reportlist3.Items[i].SubItems[2].Text = "Unknown";
            for (int i = 0; i < reportlist4.Items.Count; i++)
                reportlist4.Items[i].SubItems[2].Text = "Unknown";
        }
        /// <summary>
        /// Returns true only when the reply handler sets the state to NONE before the deadline. It
        /// returns false on timeout, on ABORT or when the port is closed, and a timeout leaves
        /// curCommand set to cmd.
        /// </summary>
        public bool mbcommand(MIOMCommand cmd, string cmdstring, int timeout/* seconds before timing out the query*/)
        {
            if (serialPort.IsOpen)
            {
                // At 2400 baud replies take longer to arrive, so the allowance is doubled; 5
                // seconds becomes 10.
                if (serialPort.BaudRate == 2400)
                    timeout *= 2;
                DateTime toutdt = DateTime.Now.AddSeconds(timeout);
                // The state is set before sending so that an early reply is parsed under the new
                // command, not the previous one.
                curCommand = cmd;
                SendString(cmdstring);
                // A busy loop that keeps the UI message queue running through DoEvents. It relies
                // on curCommand being changed elsewhere, such as by StringParser, while it waits.
                while (curCommand != MIOMCommand.NONE && curCommand != MIOMCommand.ABORT)
                {
                    Application.DoEvents();
                    if (DateTime.Now >= toutdt)
                        break;
                }
                // Reaching the deadline counts as failure even if the state became NONE on that
                // last pass.
                if (DateTime.Now >= toutdt || curCommand == MIOMCommand.ABORT)
                    return false;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Disables every connection, configuration, firmware, counter, debounce and relay control
        /// so that no new command starts while one is running.
        /// </summary>
        public void lockButtons()
        {
            mbcloseButton.Enabled = false;
            mbconnect.Enabled = false;
            updateButton.Enabled = false;
            modbusidbox.Enabled = setmodbusidBtn.Enabled = false;
            baudbox.Enabled = setbaud.Enabled = false;
            uartbox.Enabled = setuart.Enabled = false;
            mesgfailsafetimer.Enabled = setmesgfailsafetimer.Enabled = false;
            analogbox.Enabled = false;
            relayBox.Enabled = false;
            btnopenfile.Enabled = false;
            btnstartLoad.Enabled = false;
            fwmultiio.Enabled = fwmodbus.Enabled = false;
            clearCountersToolStripMenuItem.Enabled = false;
            digitalInputDebounceToolStripMenuItem.Enabled = false;
            btnrelay1high.Enabled = btnrelay1low.Enabled = btnrelay2high.Enabled = btnrelay2low.Enabled = btnrelay3high.Enabled = 
                btnrelay3low.Enabled = btnrelay4high.Enabled = btnrelay4low.Enabled = false;

        }
    }
}
