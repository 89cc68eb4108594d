/*
 * Configures a connected field device from form inputs. Click handlers check the entered text or
 * list selections, call lockInput, build byte payloads and send them through sendHARTCommand, then
 * send read commands for the same area so each write is followed by a read of the same area. Two
 * payload styles appear: register writes addressed by a start address and register count (the
 * advanced thresholds), and fixed byte prefixes followed by value bytes for the VEGA-labelled
 * commands. When a send fails, the handler writes a failure message to hartStatus, calls
 * unlockInput and stops, so each later step runs only after the earlier ones succeed. The
 * selection-changed handlers refill and enable the application controls from the ov_ fields and
 * isLocked, and rm_Sip_AutoConfMeasFunc holds the auto-threshold bits that are written to the
 * device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmGW_HART_provisioning : Form, IToolkitForm
    {
        #region Advanced
        /// <summary>
        /// Writes the flag word to registers 1220–1221 and the interface threshold float to
        /// 1236–1237, then reads back 1220–1237. After that it either commits a manual surface
        /// threshold with up to three write/verify attempts or, in auto mode, only reads
        /// 50110–50111. If the interface threshold text does not parse, lockInput has not run yet,
        /// so the else branch has nothing to unlock.
        /// </summary>
        private void setadvanced_Click(object sender, EventArgs e)
        {
            Byte[] send_data, NO_OF_BYTES, DATA;
            float current_TC, send_TC, send_InterfaceThresold;

            // The interface threshold is parsed before anything else; if parsing fails,
            // rm_Sip_AutoConfMeasFunc keeps its bits and no command is sent.
            if (float.TryParse(interfacethreshold.Text, out send_InterfaceThresold))
            {
                // The field is updated in place, so its other bits carry into the write below. The
                // else mask 0xFFFFFEFF clears only bit 8 (value 0x100) and leaves every other bit
                // as it was.
                if (autosurfacethreshold.Checked)
                    rm_Sip_AutoConfMeasFunc |= rm_AutoSurfaceThresh;
                else
                    rm_Sip_AutoConfMeasFunc &= 0xFFFFFEFFu;

                // Same pattern as the surface flag; the else mask 0xFFFFFDFF clears only bit 9
                // (value 0x200).
                if (autointerfacethreshold.Checked)
                    rm_Sip_AutoConfMeasFunc |= rm_AutoInterfaceThresh;
                else
                    rm_Sip_AutoConfMeasFunc &= 0xFFFFFDFFu;

                //Writing HART Command
                lockInput();

                // Each register write payload is start address, register count, then data. Every
                // address and count goes through ReverseBytes and becomes two bytes through
                // BitConverter.GetBytes. Two registers hold the four bytes of the 32-bit flag
                // word, so send_data is 2 + 2 + 4 = 8 bytes.
                Byte[] StartAddress = BitConverter.GetBytes(ReverseBytes((ushort)1220));
                NO_OF_BYTES = BitConverter.GetBytes(ReverseBytes((ushort)2));
                DATA = BitConverter.GetBytes(ReverseBytesNotWords(rm_Sip_AutoConfMeasFunc));

                // Concat yields a lazy sequence, and ToArray turns it into the array that
                // sendHARTCommand receives.
                send_data = StartAddress.Concat(NO_OF_BYTES).Concat(DATA).ToArray();

                hartStatus.Text = "Writing Holding Registers [1220 - 1221]";

                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_ROSEMOUNT_HOLDING_REG, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Setting Surface Threshold";
                    unlockInput();
                    return;
                }

                // The interface threshold float also spans two registers. It is sent only after
                // the flag-word write returned true, so a failure at 1220 leaves this write
                // unsent.
                StartAddress = BitConverter.GetBytes(ReverseBytes((ushort)1236));
                NO_OF_BYTES = BitConverter.GetBytes(ReverseBytes((ushort)2));
                DATA = BitConverter.GetBytes(ReverseBytesNotWords(send_InterfaceThresold));

                send_data = StartAddress.Concat(NO_OF_BYTES).Concat(DATA).ToArray();

                hartStatus.Text = "Writing Holding Registers [1236 - 1237]";

                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_ROSEMOUNT_HOLDING_REG, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Setting Interface Threshold";
                    unlockInput();
                    return;
                }

                // A read request carries only address and count. Eighteen registers from 1220
                // cover 1220 through 1237, which includes both blocks just written and the
                // registers between them.
                StartAddress = BitConverter.GetBytes(ReverseBytes((ushort)1220));
                NO_OF_BYTES = BitConverter.GetBytes(ReverseBytes((ushort)18));

                send_data = StartAddress.Concat(NO_OF_BYTES).ToArray();

                hartStatus.Text = "Reading Holding Registers [1220 - 1237]";

                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_ROSEMOUNT_HOLDING_REG, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Reading Holding Registers [1220 - 1237]";
                    unlockInput();
                    return;
                }

                //Checking if ATC Setting is OK
                if (!autosurfacethreshold.Checked)
                {
                    // In manual mode the surface threshold text is parsed once into send_TC, and
                    // every attempt reuses that value. Text that does not parse ends the handler
                    // with an invalid-parameter message after unlocking.
                    if (float.TryParse(surfacethreshold.Text, out send_TC))
                    {
                        // i is declared outside the loop so its final value shows whether a break
                        // happened. It equals 3 only when all three attempts ended without a
                        // match.
                        int i;

                        for (i = 0; i < 3; i++)
                        {
                            // The box is reset to the requested value at the start of each
                            // attempt. The match test at the end of the attempt parses the box
                            // again after the read of 50110–50111.
                            surfacethreshold.Text = send_TC.ToString();

                            // Six registers are written at 65000: the word 0x53, three zero words
                            // and the four-byte float. That is 2 + 6 + 4 = 12 data bytes, the same
                            // as 6 registers × 2 bytes, so the whole payload is 16 bytes.
                            StartAddress = BitConverter.GetBytes(ReverseBytes((ushort)65000));
                            NO_OF_BYTES = BitConverter.GetBytes(ReverseBytes((ushort)6));
                            DATA = BitConverter.GetBytes(ReverseBytes((ushort)0x53));
                            send_data = StartAddress.Concat(NO_OF_BYTES).Concat(DATA).ToArray();

                            DATA = BitConverter.GetBytes(ReverseBytes((ushort)0x00));
                            send_data = send_data.Concat(DATA).ToArray();
                            send_data = send_data.Concat(DATA).ToArray();
                            send_data = send_data.Concat(DATA).ToArray();

                            DATA = BitConverter.GetBytes(ReverseBytesNotWords(send_TC));
                            send_data = send_data.Concat(DATA).ToArray();

                            hartStatus.Text = "Setting ATC";

                            if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_ROSEMOUNT_HOLDING_REG, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                            {
                                hartStatus.Text = "Failed Setting ATC";
                                unlockInput();
                                return;
                            }

                            // The same six registers are read back straight after the write,
                            // before the second write to 65000 is sent.
                            StartAddress = BitConverter.GetBytes(ReverseBytes((ushort)65000));
                            NO_OF_BYTES = BitConverter.GetBytes(ReverseBytes((ushort)6));
                            send_data = StartAddress.Concat(NO_OF_BYTES).ToArray();

                            hartStatus.Text = "Getting ATC";

                            if (!sendHARTCommand(HARTFrame.HARTCmd.READ_ROSEMOUNT_HOLDING_REG, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                            {
                                hartStatus.Text = "Failed Getting ATC";
                                unlockInput();
                                return;
                            }

                            // Second write to the same six registers: the word 0x51 followed by
                            // five zero words, 2 + 5 × 2 = 12 data bytes.
                            StartAddress = BitConverter.GetBytes(ReverseBytes((ushort)65000));
                            NO_OF_BYTES = BitConverter.GetBytes(ReverseBytes((ushort)6));
                            DATA = BitConverter.GetBytes(ReverseBytes((ushort)0x51));
                            send_data = StartAddress.Concat(NO_OF_BYTES).Concat(DATA).ToArray();

                            DATA = BitConverter.GetBytes(ReverseBytes((ushort)0x00));
                            send_data = send_data.Concat(DATA).ToArray();
                            send_data = send_data.Concat(DATA).ToArray();
                            send_data = send_data.Concat(DATA).ToArray();
                            send_data = send_data.Concat(DATA).ToArray();
                            send_data = send_data.Concat(DATA).ToArray();

                            hartStatus.Text = "Saving ATC";

                            if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_ROSEMOUNT_HOLDING_REG, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                            {
                                hartStatus.Text = "Failed Saving ATC";
                                unlockInput();
                                return;
                            }

                            // Reads 65000 up to ten times. After each read, bit 5 (0x20) of
                            // comm_status is tested: the loop exits as soon as the bit is clear
                            // and otherwise pauses one second. If the bit stays set for all ten
                            // reads, the loop simply ends and the handler goes on to the read of
                            // 50110.
                            for (int j = 0; j < 10; j++)
                            {
                                StartAddress = BitConverter.GetBytes(ReverseBytes((ushort)65000));
                                NO_OF_BYTES = BitConverter.GetBytes(ReverseBytes((ushort)6));
                                send_data = StartAddress.Concat(NO_OF_BYTES).ToArray();

                                hartStatus.Text = "Saving ATC";

                                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_ROSEMOUNT_HOLDING_REG, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                                {
                                    hartStatus.Text = "Failed Saving ATC";
                                    unlockInput();
                                    return;
                                }

                                // comm_status is tested as it stands after the sendHARTCommand
                                // just above. Thread.Sleep blocks the calling thread, so if the
                                // bit stays set on every read the loop spends about ten seconds
                                // sleeping.
                                if ((comm_status & 0x20) == 0)
                                    break;
                                else
                                    System.Threading.Thread.Sleep(1000);
                            }

                            // The two registers at 50110 are read at the end of every attempt.
                            // Whether the attempt counts is decided only by the text comparison
                            // that follows.
                            StartAddress = BitConverter.GetBytes(ReverseBytes((ushort)50110));
                            NO_OF_BYTES = BitConverter.GetBytes(ReverseBytes((ushort)2));
                            send_data = StartAddress.Concat(NO_OF_BYTES).ToArray();

                            hartStatus.Text = "Reading Holding Registers [50110 - 50111]";

                            if (!sendHARTCommand(HARTFrame.HARTCmd.READ_ROSEMOUNT_HOLDING_REG, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                            {
                                hartStatus.Text = "Failed Reading Holding Registers [50110 - 50111]";
                                unlockInput();
                                return;
                            }

                            // The return value of TryParse is ignored. If the text no longer
                            // parses, current_TC becomes 0 and only a requested 0 would match. For
                            // example, with 1.5 requested, a box holding "1.5" ends the loop and
                            // "1.49" starts another attempt.
                            float.TryParse(surfacethreshold.Text, out current_TC);

                            if (current_TC == send_TC)
                                break;
                        }

                        // When three attempts end without a match, the handler reports failure and
                        // returns without reaching the Success status.
                        if (i == 3)
                        {
                            hartStatus.Text = "Failed Setting Surface Threshold";
                            unlockInput();
                            return;
                        }
                    }
                    else
                    {
                        unlockInput();
                        hartStatus.Text = "Failed Setting Surface Threshold. Invalid Parameter";
                        return;
                    }
                }
                else
                {
                    // In auto mode no threshold is written. Only the two registers at 50110 are
                    // read, the same read that ends each manual attempt.
                    StartAddress = BitConverter.GetBytes(ReverseBytes((ushort)50110));
                    NO_OF_BYTES = BitConverter.GetBytes(ReverseBytes((ushort)2));
                    send_data = StartAddress.Concat(NO_OF_BYTES).ToArray();

                    hartStatus.Text = "Reading Holding Registers [50110 - 50111]";

                    if (!sendHARTCommand(HARTFrame.HARTCmd.READ_ROSEMOUNT_HOLDING_REG, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                    {
                        hartStatus.Text = "Failed Reading Holding Registers [50110 - 50111]";
                        unlockInput();
                        return;
                    }
                }

                // Reached only when every send above returned true.
                unlockInput();
                hartStatus.Text = "Success";
            }
            else
                hartStatus.Text = "Failed Setting Interface Threshold. Invalid Parameter";
        }
        #endregion Advanced

        #region VEGA Devices
        #region Probe Length
        /// <summary>
        /// Sends the probe length as a float after a fixed seven-byte prefix, then reads it with a
        /// six-byte prefix. Text that does not parse returns before lockInput, so there is nothing
        /// to unlock.
        /// </summary>
        private void setVegaProbe_Click(object sender, EventArgs e)
        {
            Byte[] CMD_NO_Selector, send_data, DATA;
            float DeviceLength;

            if (float.TryParse(vegaprobeLength.Text, out DeviceLength))
            {
                lockInput();

                CMD_NO_Selector = new Byte[] { 0x01, 0x0B, 0x03, 0xFC, 0x00, 0xA1, 0x6A };

                // The payload is the 7-byte prefix, the 4-byte float and one trailing zero byte,
                // 12 bytes in all. Unlike the advanced register writes, this float goes through
                // ReverseBytes rather than ReverseBytesNotWords.
                DATA = BitConverter.GetBytes(ReverseBytes(DeviceLength));
                send_data = CMD_NO_Selector.Concat(DATA).ToArray();

                send_data = send_data.Concat(new Byte[] { 0x0 }).ToArray();

                hartStatus.Text = "Setting Probe Length";

                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_OHMART_VEGA, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Setting Probe Length";
                    unlockInput();
                    return;
                }

                // The read prefix equals the first six bytes of the write prefix except for its
                // second byte. It is passed as the whole payload of the read.
                CMD_NO_Selector = new Byte[] { 0x01, 0x05, 0x03, 0xFC, 0x00, 0xA1 };

                hartStatus.Text = "Reading Probe Length";

                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_OHMART_VEGA, min_preamble, CMD_NO_Selector, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Reading Probe Length";
                    unlockInput();
                    return;
                }

                unlockInput();
                hartStatus.Text = "Success";
            }
            else
            {
                hartStatus.Text = "Failed Setting Probe Length. Invalid Parameter";
                return;
            }
        }
        #endregion Probe Length

        #region Application Parameters
        #region ApplicationLists
        /// <summary>
        /// Application choices for liquids. Value is what Typeofmedium_SelectedIndexChanged
        /// compares with ov_Application_liquids, and, through SelectedValue, what
        /// Setapplicationparameters_Click sends. List position and Value differ: Silo is first but
        /// carries 1.
        /// </summary>
        List<comboboxListForDictionary> liquidsApplication = new List<comboboxListForDictionary>()
            {
                    new comboboxListForDictionary(){Text="Silo",Value=1},
                    new comboboxListForDictionary(){Text="Liquid heavy, even",Value=9},
                    new comboboxListForDictionary(){Text="Liquid heavy, uneven",Value=0}, };

        /// <summary>
        /// Application choices for solids, compared with ov_Application_solids. Value 0 appears in
        /// both lists, so a stored 0 selects a different entry depending on the medium.
        /// </summary>
        List<comboboxListForDictionary> solidsApplication = new List<comboboxListForDictionary>()
            {
                    new comboboxListForDictionary(){Text="Bulk solids",Value=0},
                    new comboboxListForDictionary(){Text="Fine-grained",Value=7},
                    new comboboxListForDictionary(){Text="Dusty / free fall",Value=9},
            };
        #endregion ApplicationLists

        #region SetApplicationParameter
        /// <summary>
        /// Writes each setting that has a selection or a parsable value, one command per setting,
        /// and skips those left empty. Which settings are written depends on typeofmedium. Whatever
        /// was written, the handler ends with two reads, so even a click with nothing selected
        /// locks the form and performs both reads.
        /// </summary>
        private void Setapplicationparameters_Click(object sender, EventArgs e)
        {
            byte[] CMD_NO_Selector, send_data, float_array;

            // The medium type byte is the list index itself, which the branches below treat as 0
            // for liquids and 1 for solids.
            if (typeofmedium.SelectedIndex != -1)
            {
                lockInput();
                CMD_NO_Selector = new Byte[] { 0x01, 0x07, 0x04, 0xFC, 0x00, 0x9E, 0x01 };
                send_data = CMD_NO_Selector.Concat(new byte[] { (byte)typeofmedium.SelectedIndex }).ToArray();

                hartStatus.Text = "Setting Type of Medium";

                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_OHMART_VEGA, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Setting Type of Medium";
                    unlockInput();
                    return;
                }

            }


            // The branch follows the current index. With nothing selected (−1), neither branch
            // runs and only the final reads are sent.
            if (typeofmedium.SelectedIndex == 0 /*Liquids*/ )
            {
                if (application.SelectedIndex != -1)
                {
                    lockInput();
                    CMD_NO_Selector = new Byte[] { 0x01, 0x07, 0x04, 0xFC, 0x00, 0x9E, 0x02 };
                    // SelectedValue is cast to int and then to a byte. The list values 0, 1, 7 and
                    // 9 all fit in a byte; for example, "Liquid heavy, even" sends 9.
                    send_data = CMD_NO_Selector.Concat(new byte[] { (byte)(int)application.SelectedValue }).ToArray();
                    hartStatus.Text = "Setting Application";

                    if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_OHMART_VEGA, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                    {
                        hartStatus.Text = "Failed Setting Application";
                        unlockInput();
                        return;
                    }

                }

                // The gas layer setting is sent as the list index, not as a looked-up value.
                if (gaslayerpresent.SelectedIndex != -1)
                {
                    lockInput();
                    CMD_NO_Selector = new Byte[] { 0x01, 0x07, 0x04, 0xFC, 0x00, 0x9E, 0x08 };
                    send_data = CMD_NO_Selector.Concat(new byte[] { (byte)gaslayerpresent.SelectedIndex }).ToArray();
                    hartStatus.Text = "Setting Superimposed Gas Layer Present";

                    if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_OHMART_VEGA, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                    {
                        hartStatus.Text = "Failed Setting Superimposed Gas Layer Present";
                        unlockInput();
                        return;
                    }

                }

                // For liquids the dielectric constant is sent whenever the text parses. Text that
                // does not parse is skipped without a message. The payload is 7 + 4 = 11 bytes.
                if (float.TryParse(dielectricconstant.Text, out float DC))
                {
                    lockInput();
                    CMD_NO_Selector = new Byte[] { 0x01, 0x0A, 0x04, 0xFC, 0x00, 0x9E, 0x07 };
                    float_array = BitConverter.GetBytes(ReverseBytes(DC));
                    send_data = CMD_NO_Selector.Concat(float_array).ToArray();

                    hartStatus.Text = "Setting Dielectric Constant of Upper Medium";

                    if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_OHMART_VEGA, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                    {
                        hartStatus.Text = "Failed Setting Dielectric Constant of Upper Medium";
                        unlockInput();
                        return;
                    }
                }


            }
            else if (typeofmedium.SelectedIndex == 1 /*Solids*/ )
            {
                if (application.SelectedIndex != -1)
                {
                    lockInput();
                    // Same as the liquids application write except for the last prefix byte; the
                    // value is taken from SelectedValue in the same way.
                    CMD_NO_Selector = new Byte[] { 0x01, 0x07, 0x04, 0xFC, 0x00, 0x9E, 0x03 };
                    send_data = CMD_NO_Selector.Concat(new byte[] { (byte)(int)application.SelectedValue }).ToArray();
                    hartStatus.Text = "Setting Application";

                    if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_OHMART_VEGA, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                    {
                        hartStatus.Text = "Failed Setting Application";
                        unlockInput();
                        return;
                    }
                }

                if (propertiesmedium.SelectedIndex != -1)
                {
                    lockInput();
                    CMD_NO_Selector = new Byte[] { 0x01, 0x07, 0x04, 0xFC, 0x00, 0x9E, 0x05 };
                    // Like the medium type and gas layer, this is sent as the raw list index.
                    send_data = CMD_NO_Selector.Concat(new byte[] { (byte)propertiesmedium.SelectedIndex }).ToArray();
                    hartStatus.Text = "Setting Properties of Medium/Dielectric Constant";

                    if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_OHMART_VEGA, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                    {
                        hartStatus.Text = "Failed Setting Properties of Medium/Dielectric Constant";
                        unlockInput();
                        return;
                    }

                }

                // The medium dielectric constant is written only for properties index 2, the same
                // condition Propertiesmedium_SelectedIndexChanged uses to enable the box. It uses
                // a different prefix from the liquids constant written above.
                if (propertiesmedium.SelectedIndex == 2 /*Medium: User entry*/ )
                {
                    if (float.TryParse(dielectricconstant.Text, out float DC))
                    {
                        lockInput();
                        CMD_NO_Selector = new Byte[] { 0x01, 0x0A, 0x04, 0xFC, 0x01, 0x31, 0x01 };
                        float_array = BitConverter.GetBytes(ReverseBytes(DC));
                        send_data = CMD_NO_Selector.Concat(float_array).ToArray();

                        hartStatus.Text = "Setting Dielectric Constant, medium";

                        if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_OHMART_VEGA, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                        {
                            hartStatus.Text = "Failed Setting Dielectric Constant, medium";
                            unlockInput();
                            return;
                        }
                    }
                }

            }

            // Both reads run regardless of what was written above. The second read uses the same
            // prefix as the solids user-entry constant write, so it runs even for liquids.
            lockInput();
            CMD_NO_Selector = new Byte[] { 0x01, 0x05, 0x03, 0xFC, 0x00, 0x9E };
            hartStatus.Text = "Reading Application Parameters";

            if (!sendHARTCommand(HARTFrame.HARTCmd.READ_OHMART_VEGA, min_preamble, CMD_NO_Selector, device_id, getPollingAddress(), getTimeout()))
            {
                hartStatus.Text = "Failed Reading Application Parameters";
                unlockInput();
                return;
            }

            CMD_NO_Selector = new Byte[] { 0x01, 0x05, 0x03, 0xFC, 0x01, 0x31 };
            hartStatus.Text = "Reading Dielectric Constant, medium";
            if (!sendHARTCommand(HARTFrame.HARTCmd.READ_OHMART_VEGA, min_preamble, CMD_NO_Selector, device_id, getPollingAddress(), getTimeout()))
            {
                hartStatus.Text = "Failed Reading Dielectric Constant, medium";
                unlockInput();
                return;
            }

            unlockInput();
            hartStatus.Text = "Success";
        }
        #endregion SetApplicationParameter

        #region False Signal Suppression
        /// <summary>
        /// Sends the sounded distance as a float to create a new false signal suppression, then
        /// reads the result back. The read sits outside the if, but the else branch returns first,
        /// so the read only happens after a successful write.
        /// </summary>
        private void Execute_false_signal_Click(object sender, EventArgs e)
        {
            Byte[] CMD_NO_Selector, send_data, DATA;
            float sendsoundedDistance;

            if (float.TryParse(soundeddistance.Text, out sendsoundedDistance))
            {
                lockInput();
                // The payload is the 7-byte prefix plus the 4-byte float, 11 bytes.
                CMD_NO_Selector = new Byte[] { 0x01, 0x0A, 0x03, 0xFC, 0x00, 0x84, 0x0A };
                DATA = BitConverter.GetBytes(ReverseBytes(sendsoundedDistance));
                send_data = CMD_NO_Selector.Concat(DATA).ToArray();

                hartStatus.Text = "Creating New False Signal Suppression";

                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_OHMART_VEGA, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Creating New False Signal Suppression";
                    unlockInput();
                    return;
                }
            }
            else
            {
                hartStatus.Text = "Failed Creating New False Signal Suppression. Invalid Parameter";
                return;
            }

            lockInput();
            CMD_NO_Selector = new Byte[] { 0x01, 0x05, 0x03, 0xFC, 0x00, 0x84 };
            hartStatus.Text = "Reading False Signal Suppression";

            if (!sendHARTCommand(HARTFrame.HARTCmd.READ_OHMART_VEGA, min_preamble, CMD_NO_Selector, device_id, getPollingAddress(), getTimeout()))
            {
                hartStatus.Text = "Failed Reading False Signal Suppression";
                unlockInput();
                return;
            }
            unlockInput();
            hartStatus.Text = "Success";
        }
        #endregion False Signal Suppression

        #region Side Lists 
        /// <summary>
        /// Switches the application list between liquids and solids and enables the controls for
        /// that medium unless isLocked is set. It then fills the controls from the stored ov_
        /// fields.
        /// </summary>
        private void Typeofmedium_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (typeofmedium.SelectedIndex == 0)
            {
                // Replacing DataSource changes the items, so the selection is set explicitly by
                // the match-or-clear step below.
                application.DataSource = liquidsApplication;
                propertiesmedium.Enabled = propertiesmedium_label.Enabled = false;

                gaslayerpresent.Enabled = gaslayerpresent_label.Enabled = !isLocked;
                dielectricconstant.Enabled = dielectricconstant_label.Enabled = !isLocked;

                dielectricconstant_label.Text = "Dielectric constant of upper medium";

                // Selects the stored application only if its value exists in the list; otherwise
                // the box is cleared, and Setapplicationparameters_Click then skips the
                // application write.
                if (liquidsApplication.Exists(a => a.Value == ov_Application_liquids))
                    application.SelectedValue = (int)ov_Application_liquids;
                else
                    application.SelectedIndex = -1;

                // Shown with three decimals; for example, 2.5 becomes "2.500".
                dielectricconstant.Text = ov_DielectricConstant_liquids.ToString("0.000");

                // The stored gas layer is used directly as an index. The item-count check means an
                // out-of-range value clears the selection instead of making the SelectedIndex
                // setter throw.
                if (ov_GasLayer < gaslayerpresent.Items.Count)
                    gaslayerpresent.SelectedIndex = (int)ov_GasLayer;
                else
                    gaslayerpresent.SelectedIndex = -1;

                // Properties of medium are not used in the liquids path, so that selection is
                // cleared.
                propertiesmedium.SelectedIndex = -1;
            }
            else if (typeofmedium.SelectedIndex == 1)
            {
                application.DataSource = solidsApplication;

                gaslayerpresent.Enabled = gaslayerpresent_label.Enabled = false;
                // This reads propertiesmedium's index before ov_PropertiesMedium is applied below.
                // Propertiesmedium_SelectedIndexChanged computes the same condition when that
                // index changes.
                dielectricconstant.Enabled = dielectricconstant_label.Enabled = propertiesmedium.SelectedIndex == 2 && !isLocked;
                dielectricconstant_label.Text = "Dielectric constant, medium";

                propertiesmedium.Enabled = propertiesmedium_label.Enabled = !isLocked;

                if (solidsApplication.Exists(a => a.Value == ov_Application_solids))
                    application.SelectedValue = (int)ov_Application_solids;
                else
                    application.SelectedIndex = -1;

                dielectricconstant.Text = ov_DielectricConstant_solids.ToString("0.000");

                // Same count guard as for the gas layer.
                if (ov_PropertiesMedium < propertiesmedium.Items.Count)
                    propertiesmedium.SelectedIndex = (int)ov_PropertiesMedium;
                else
                    propertiesmedium.SelectedIndex = -1;

            }
        }

        /// <summary>
        /// The dielectric constant is editable for liquids, or for solids when properties index 2
        /// is chosen, and never while isLocked is set. For example, solids with index 1 disables
        /// the box.
        /// </summary>
        private void Propertiesmedium_SelectedIndexChanged(object sender, EventArgs e)
        {
            dielectricconstant.Enabled = dielectricconstant_label.Enabled = ((typeofmedium.SelectedIndex == 0 || propertiesmedium.SelectedIndex == 2) && !isLocked);
        }
        #endregion Side Lists
        #endregion Application Parameters

        #region Diagnosis and HART 
        /// <summary>
        /// All four variable lists must have a selection. Magnetrol_706 devices use the dynamic
        /// variable assignment write/read pair; other devices use the VEGA write/read. Both paths
        /// end with a read of device current and dynamic variables.
        /// </summary>
        private void setHARTvalues_Click(object sender, EventArgs e)
        {
            if (pvvalue.SelectedIndex != -1 && svvalue.SelectedIndex != -1 && tvvalue.SelectedIndex != -1 && qvvalue.SelectedIndex != -1)
            {
                lockInput();

                if (curType == Type.Magnetrol_706)
                {
                    Byte[] send_data;

                    // The four list indices are sent as single bytes in pvvalue, svvalue, tvvalue,
                    // qvvalue order.
                    send_data = new Byte[] { (Byte)pvvalue.SelectedIndex, (Byte)svvalue.SelectedIndex, (Byte)tvvalue.SelectedIndex, (Byte)qvvalue.SelectedIndex };
                    hartStatus.Text = "Setting HART Variables";

                    if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_DYNAMIC_VARIABLE_ASSIGNMENTS, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                    {
                        hartStatus.Text = "Failed Setting HART Variables";
                        unlockInput();
                        return;
                    }

                    hartStatus.Text = "Reading HART Values";

                    // This read sends no data bytes; null is passed as the payload.
                    if (!sendHARTCommand(HARTFrame.HARTCmd.READ_DYNAMIC_VARIABLE_ASSIGNMENTS, min_preamble, null, device_id, getPollingAddress(), getTimeout()))
                    {
                        hartStatus.Text = "Failed Reading HART Values";
                        unlockInput();
                        return;
                    }
                }
                else
                {
                    Byte[] CMD_NO_Selector, send_data;

                    // A single write carries all four assignments: the byte 0x04 followed by four
                    // seven-byte blocks. Each block ends with the slot number i + 1 and the value
                    // from getHARTValue(i), so the payload is 1 + 4 × 7 = 29 bytes.
                    CMD_NO_Selector = new Byte[] { 0x04 };

                    for (int i = 0; i < 4; i++)
                    {
                        send_data = new byte[] { 0x07, 0x04, 0xFC, 0x00, 0xE8 };
                        send_data = send_data.Concat(new byte[] { (byte)(i + 1) }).ToArray();
                        // The result of getHARTValue is cast to a byte, so only its low eight bits
                        // are sent.
                        send_data = send_data.Concat(new byte[] { (byte)getHARTValue(i) }).ToArray();

                        CMD_NO_Selector = CMD_NO_Selector.Concat(send_data).ToArray();
                    }

                    hartStatus.Text = "Setting HART Variables";
                    if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_OHMART_VEGA, min_preamble, CMD_NO_Selector, device_id, getPollingAddress(), getTimeout()))
                    {
                        hartStatus.Text = "Failed Setting HART Variables";
                        unlockInput();
                        return;
                    }

                    CMD_NO_Selector = new Byte[] { 0x01, 0x05, 0x03, 0xFC, 0x00, 0xE8 };
                    hartStatus.Text = "Reading HART Variables";

                    if (!sendHARTCommand(HARTFrame.HARTCmd.READ_OHMART_VEGA, min_preamble, CMD_NO_Selector, device_id, getPollingAddress(), getTimeout()))
                    {
                        hartStatus.Text = "Failed Reading HART Variables";
                        unlockInput();
                        return;
                    }
                }


                hartStatus.Text = "Reading Device Current and Dynamic Variable";

                // Runs for both device types, after the assignment write and its read.
                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_CURRENT_AND_DYNAMIC_VARIABLES, min_preamble, null, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Reading Device Current and Dynamic Variable";
                    unlockInput();
                    return;
                }

                unlockInput();
                hartStatus.Text = "Success";

            }
            else
                hartStatus.Text = "Failed Setting HART Variables. Invalid Selection";

        }


        #region Level Adjustment
        /// <summary>
        /// All four fields must parse, and both percentages must lie within 0 to 100 inclusive: 100
        /// is accepted and 100.5 rejected. The distances are only parsed, not range-checked, and
        /// min is not compared with max.
        /// </summary>
        private void setleveladjustment_Click(object sender, EventArgs e)
        {
            Byte[] CMD_NO_Selector, send_data, float_array;
            float minAdj, maxAdj, distA, distB;

            if (float.TryParse(minadjustment.Text, out minAdj) && float.TryParse(maxadjustment.Text, out maxAdj) && float.TryParse(distanceA.Text, out distA) && float.TryParse(distanceB.Text, out distB) && minAdj >= 0 && minAdj <= 100 && maxAdj >= 0 && maxAdj <= 100)
            {
                lockInput();

                //adjust
                CMD_NO_Selector = new Byte[] { 0x01, 0x19, 0x03, 0xFC, 0x00, 0xAA };

                // Field order on the wire is distance B, distance A, min, max, then four zero
                // bytes: 6 + 4 × 4 + 4 = 26 bytes.
                float_array = BitConverter.GetBytes(ReverseBytes(distB));
                send_data = CMD_NO_Selector.Concat(float_array).ToArray();

                float_array = BitConverter.GetBytes(ReverseBytes(distA));
                send_data = send_data.Concat(float_array).ToArray();

                float_array = BitConverter.GetBytes(ReverseBytes(minAdj)); //minAdj
                send_data = send_data.Concat(float_array).ToArray();

                float_array = BitConverter.GetBytes(ReverseBytes(maxAdj)); //maxAdj
                send_data = send_data.Concat(float_array).ToArray();


                send_data = send_data.Concat(new byte[] { 0x00, 0x00, 0x00, 0x00 }).ToArray();

                hartStatus.Text = "Setting Level Adjustment";

                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_OHMART_VEGA, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Setting Level Adjustment";
                    unlockInput();
                    return;
                }

                // Reads the adjustment back with the write prefix unchanged except for its second
                // byte, then reads current and dynamic variables.
                CMD_NO_Selector = new Byte[] { 0x01, 0x05, 0x03, 0xFC, 0x00, 0xAA };
                hartStatus.Text = "Reading Level Adjustment";

                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_OHMART_VEGA, min_preamble, CMD_NO_Selector, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Reading Level Adjustment";
                    unlockInput();
                    return;
                }


                hartStatus.Text = "Reading Device Current and Dynamic Variable";

                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_CURRENT_AND_DYNAMIC_VARIABLES, min_preamble, null, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Reading Device Current and Dynamic Variable";
                    unlockInput();
                    return;
                }

                unlockInput();
                hartStatus.Text = "Success";

            }
            else
            {
                hartStatus.Text = "Failed Setting Level Adjustment. Invalid Parameter";
                return;
            }
        }
        #endregion Level Adjustment

        #region Interface Adjustment
        /// <summary>
        /// Same sequence as setleveladjustment_Click, with its own fields and a prefix ending in
        /// 0xB0 instead of 0xAA. D goes before C on the wire, just as B goes before A there.
        /// </summary>
        private void Setinterfaceadjustment_Click(object sender, EventArgs e)
        {
            Byte[] CMD_NO_Selector, send_data, float_array;
            float minAdj, maxAdj, distC, distD;

            if (float.TryParse(minadjustment_int.Text, out minAdj) && float.TryParse(maxadjustment_int.Text, out maxAdj) && float.TryParse(distanceC.Text, out distC) && float.TryParse(distanceD.Text, out distD) && minAdj >= 0 && minAdj <= 100 && maxAdj >= 0 && maxAdj <= 100)
            {
                lockInput();

                //adjust
                CMD_NO_Selector = new Byte[] { 0x01, 0x19, 0x03, 0xFC, 0x00, 0xB0 };

                float_array = BitConverter.GetBytes(ReverseBytes(distD));
                send_data = CMD_NO_Selector.Concat(float_array).ToArray();

                float_array = BitConverter.GetBytes(ReverseBytes(distC));
                send_data = send_data.Concat(float_array).ToArray();

                float_array = BitConverter.GetBytes(ReverseBytes(minAdj)); //minAdj
                send_data = send_data.Concat(float_array).ToArray();

                float_array = BitConverter.GetBytes(ReverseBytes(maxAdj)); //maxAdj
                send_data = send_data.Concat(float_array).ToArray();


                // The same four trailing zero bytes, so the payload is again 26 bytes.
                send_data = send_data.Concat(new byte[] { 0x00, 0x00, 0x00, 0x00 }).ToArray();

                hartStatus.Text = "Setting Interface Adjustment";

                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_OHMART_VEGA, min_preamble, send_data, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Setting Interface Adjustment";
                    unlockInput();
                    return;
                }

                CMD_NO_Selector = new Byte[] { 0x01, 0x05, 0x03, 0xFC, 0x00, 0xB0 };
                hartStatus.Text = "Reading Interface Adjustment";

                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_OHMART_VEGA, min_preamble, CMD_NO_Selector, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Reading Interface Adjustment";
                    unlockInput();
                    return;
                }


                hartStatus.Text = "Reading Device Current and Dynamic Variables";

                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_CURRENT_AND_DYNAMIC_VARIABLES, min_preamble, null, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Reading Device Current and Dynamic Variables";
                    unlockInput();
                    return;
                }

                unlockInput();
                hartStatus.Text = "Success";

            }
            else
            {
                // Returns before any lockInput call, so there is nothing to unlock.
                hartStatus.Text = "Failed Setting Interface Adjustment. Invalid Parameter";
                return;
            }

        }
        #endregion Interface Adjustment
        #endregion Diagnosis and HART 
        #endregion VEGA Devices
    }
}
