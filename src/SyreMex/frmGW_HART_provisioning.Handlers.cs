/*
 * Identifies the connected HART sensor, refreshes the form's displays from it and writes settings
 * back to it. refreshAllValues can blank every display, reads the unique identifier, maps the
 * manufacturer and device-type codes to a device type, and reads the loop current and dynamic
 * variables. It then hands off to a per-type refresh such as refreshAllValuesMagnetrol. Button
 * handlers build byte payloads, wrap their sends in lockInput and unlockInput, and then either
 * re-run the refresh or read back the holding registers they wrote. Progress and failures are
 * reported through hartStatus, and a failed send ends its sequence at that step.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmGW_HART_provisioning : Form, IToolkitForm
    {
       #region Magnetrol Commands

        /// <summary>
        /// Runs a fixed chain of reads for the Magnetrol device. Each step runs only if every
        /// earlier one succeeded, so the first failure leaves its own message in hartStatus and
        /// skips the rest. When bUpdateIdentity is false, the serial number, HW/FW version and long
        /// tag reads are skipped and the chain starts at the dynamic variable assignments.
        /// refreshAllValues calls this with true once it has identified a Magnetrol 706.
        /// </summary>
        public Boolean refreshAllValuesMagnetrol(Boolean bUpdateIdentity)
        {
            Boolean retval = true;

            // bRefreshing stays set for the whole chain and is cleared before returning, whether
            // the reads succeeded or not.
            bRefreshing = true;

            if (bUpdateIdentity == true)
            {
                if (retval)
                {
                    hartStatus.Text = "Reading Serial Number";
                    if (!sendHARTCommand(HARTFrame.HARTCmd.READ_MGNTRL_SN, min_preamble, null, device_id, getPollingAddress(), getTimeout()))
                    {
                        retval = false;
                        hartStatus.Text = "Failed Reading Serial Number";
                    }
                }
                if (retval)
                {
                    hartStatus.Text = "Reading HW/FW Versions";
                    if (!sendHARTCommand(HARTFrame.HARTCmd.READ_MGNTRL_HW_AND_FW_VERSION, min_preamble, null, device_id, getPollingAddress(), getTimeout()))
                    {
                        retval = false;
                        hartStatus.Text = "Failed Reading HW/FW Versions";
                    }
                }
                if (retval)
                {
                    hartStatus.Text = "Reading Long Tag";
                    if (!sendHARTCommand(HARTFrame.HARTCmd.READ_LONG_TAG, min_preamble, null, device_id, getPollingAddress(), getTimeout()))
                    {
                        retval = false;
                        hartStatus.Text = "Failed Reading Long Tag";
                    }
                }
            }
            if (retval)
            {
                hartStatus.Text = "Reading HART Values";
                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_DYNAMIC_VARIABLE_ASSIGNMENTS, min_preamble, null, device_id, getPollingAddress(), getTimeout()))
                {
                    retval = false;
                    hartStatus.Text = "Failed Reading HART Values";
                }
            }

            if (retval)
            {
                // ReadBasicConfig, ReadIOConfig and ReadAdvancedConfig run in this order and
                // follow the same stop-on-first-failure rule; "Success" is written only when all
                // of them return true.
                retval = ReadBasicConfig();
            }

            if (retval)
            {
                retval = ReadIOConfig();
            }

            if (retval)
            {
                retval = ReadAdvancedConfig();
            }

            if (retval)
            {
                hartStatus.Text = "Success";
            }

            bRefreshing = false;
        
            return retval;
        }
        #endregion


        /// <summary>
        /// Identifies the device and refreshes the form. Returns true only when the per-type
        /// refresh succeeds, or, for a generic device, when the current read does. When
        /// includeDevID is false the identifier read is skipped and the mfg_id_code and
        /// mfg_dev_type already held are reused, as most write handlers do after a change. When
        /// blankDisplays is true, every field is first reset to "Unknown", empty or no selection.
        /// </summary>
        public Boolean refreshAllValues(Boolean includeDevID, Boolean blankDisplays)
        {
            if (blankDisplays == true)
            {
                mfg_id_code_box.Text = mfg_dev_type_box.Text = dev_id_box.Text = field_status_box.Text = "Unknown";
                // Setting SelectedIndex to -1 raises units_box_SelectedIndexChanged, which ignores
                // -1 and so sends no unit write.
                units_box.SelectedIndex = -1;
                min_span_box.Text = lsl_box.Text = usl_box.Text = "Unknown";
                sv_box.Text = tv_box.Text = qv_box.Text = pv_box.Text = loop_current_box.Text = "Unknown";
                lrv_box.Text = urv_box.Text = "Unknown";
                lrv_units.Text = urv_units.Text = "";
                display_values_box.SelectedIndex = -1;

                caldistance.Text = nozzleheight.Text = tankheight.Text = "Unknown";
                caldistance_units.Text = nozzleheight_units.Text = tankheight_units.Text = "";
                mountingtype.SelectedIndex = -1;
                innerdiameter.SelectedIndex = -1;
                belowprobe0.Checked = false;

                pvsource.SelectedIndex = svsource.SelectedIndex = lengthunit.SelectedIndex = -1;

                probeType.SelectedIndex = -1;
                probeLength.Text = "";
                probeunits.Text = holdoffDist.Text = holdoffunits.Text = "";

                upperproductDC.Text = "";

                autosurfacethreshold.Checked = false;
                surfacethreshold.Text = "";
                autointerfacethreshold.Checked = false;
                interfacethreshold.Text = "";
                vegaprobeLength.Text = "";
                typeofmedium.SelectedIndex = -1;
                application.SelectedIndex = -1;
                gaslayerpresent.SelectedIndex = -1;
                dielectricconstant.Text = "";
                propertiesmedium.SelectedIndex = -1;
                minadjustment.Text = distanceA.Text = distanceB.Text = "";
                maxadjustment.Text = "";
                minadjustment_int.Text = distanceC.Text = distanceD.Text = "";
                maxadjustment_int.Text = "";
                pvvalue.SelectedIndex = svvalue.SelectedIndex = tvvalue.SelectedIndex = qvvalue.SelectedIndex = -1;

                tbProductName.Text = "";
                tbMagnetrolSN.Text = "";
                tbHWVersion.Text = "";
                tbFWVersion.Text = "";
                tbLongTag.Text = "";

                cbMeasurementType.SelectedIndex = -1;
                cbLevelUnits.SelectedIndex = -1;
                chkbx705Adaptor.Checked = false;

                cbProbeModel.SelectedIndex = -1;
                cbProbeCoating.SelectedIndex = -1;
                cbProbeMount.SelectedIndex = -1;
                tbProbeLength.Text = "";
                lblProbeLengthUnits.Text = "";
                tbLevelOffset.Text = "";
                lblLevelOffsetUnits.Text = "";

                cbDielectricRange.SelectedIndex = -1;
                tbUpperDielectric.Text = "";
                tbSensitivity.Text = "";
                tbLevelTrim.Text = "";
                lblLevelTrimUnits.Text = "";

                tbLevelThreshValue.Text = "";

            }

            // This text is shown even when includeDevID is false and no identifier read is sent.
            hartStatus.Text = "Reading Device Identifier";
            // Short-circuit evaluation: when includeDevID is false the send is skipped and this
            // branch is taken. The identifier read passes null in place of device_id, the only
            // command in this file to do so.
            if (!includeDevID || sendHARTCommand(HARTFrame.HARTCmd.READ_UNIQUE_IDENTIFIER, min_preamble, null, null, getPollingAddress(), getTimeout()))
            {
                // The pair of manufacturer code and device-type code selects curType; for example
                // 0x56 with 0xe0 selects Magnetrol_706, and any pair not listed falls through to
                // Generic_HART. switchType is called right after each assignment, before
                // deviceSelect's text is set.
                if (mfg_id_code == 0x37 && mfg_dev_type == 0x5c)
                {
                    curType = Type.Yokogawa_EJA;
                    switchType();
                    deviceSelect.Text = "Yokogawa EJA Pressure Sensor";
                }
                else if (mfg_id_code == 0x26 && mfg_dev_type == 0x51)
                {
                    curType = Type.Rosemount_GWR;
                    switchType();
                    deviceSelect.Text = "Rosemount Guided Wave Radar";

                }
                else if (mfg_id_code == 0x62 && mfg_dev_type == 0xd5)
                {
                    curType = Type.VEGAFLEX_81;
                    switchType();
                    deviceSelect.Text = "VEGAFLEX 81";
                }
                else if (mfg_id_code == 0x56 && mfg_dev_type == 0xe0)
                {
                    curType = Type.Magnetrol_706;
                    switchType();
                    deviceSelect.Text = "Magnetrol Eclipse 706";
                    // Only the Magnetrol branch fills in a product name; if blankDisplays was
                    // true, the blanking above cleared it first.
                    tbProductName.Text = "Eclipse Model 706";
                    
                }
                else
                {
                    curType = Type.Generic_HART;
                    switchType();
                    deviceSelect.Text = "Generic HART Device";
                }

                hartStatus.Text = "Reading Device Current and Dynamic Variable";
                // The current and dynamic variable read runs for every device type before any
                // type-specific refresh. If it fails, no per-type refresh is tried and the method
                // returns false.
                if (sendHARTCommand(HARTFrame.HARTCmd.READ_CURRENT_AND_DYNAMIC_VARIABLES, min_preamble, null, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Success";
                    // For a generic device, success of the current read is the whole result; each
                    // other type returns whatever its own refresh returns.
                    if (curType == Type.Generic_HART)
                    {
                        hartStatus.Text = "Success";
                        return true;
                    }
                    else if (curType == Type.Yokogawa_EJA)
                    {
                        return refreshAllValuesYokogawa();
                    }
                    else if (curType == Type.Rosemount_GWR)
                    {
                        return refreshAllValuesRosemount();
                    }
                    else if (curType == Type.VEGAFLEX_81)
                    {
                        return refreshAllValuesVega();
                    }
                    else if (curType == Type.Magnetrol_706)
                    {
                        return refreshAllValuesMagnetrol(true);
                    }
                    else
                    {
                        hartStatus.Text = "Unknown Device Type";
                    }
                }
                else
                {
                    hartStatus.Text = "Failed Reading Device Current and Dynamic Variable";
                }
            }
            else
            {
                hartStatus.Text = "Failed Reading Device Identifier";
                // The warning box appears only when the sensor is not self-powered; for a
                // self-powered sensor the failure is reported in hartStatus alone.
                if (!isSensorSelfPowered)
                {
                    MessageBox.Show("The HART sensor did not respond to any commands. Please verify that power is being provided to the sensor (through the device or externally).", "HART Sensor Configuration Failure", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return false;
        }

        /// <summary>
        /// Sends the range write: one unit code byte from units_box, then the upper and lower range
        /// values as 4-byte floats. If either text box does not parse as a float, the handler
        /// returns without sending anything or changing hartStatus.
        /// </summary>
        private void setUnitandRange_Click(object sender, EventArgs e)
        {
            // Single.TryParse with no format provider uses the current culture, so the accepted
            // decimal separator follows the user's regional settings.
            float urv, lrv;
            // try parsing out the urv and lrv values
            if (!Single.TryParse(urv_box.Text, out urv))
                return;

            if (!Single.TryParse(lrv_box.Text, out lrv))
                return;

            // we are going to write to the unit code and range
            byte[] b_value = new byte[4];
            byte[] data = new byte[9];

            data[0] = (byte)HARTFrame.getUnitCode(units_box.Text);

            // BitConverter returns bytes in host order, and copying indices 3, 2, 1, 0 puts the
            // most significant byte first on a little-endian host. For example 1.0f is 0x3F800000,
            // so data[1..4] becomes 3F 80 00 00. The upper value fills bytes 1-4 and the lower
            // value bytes 5-8, so the two must not be swapped.
            b_value = BitConverter.GetBytes(urv);

            data[1] = b_value[3];
            data[2] = b_value[2];
            data[3] = b_value[1];
            data[4] = b_value[0];

            b_value = BitConverter.GetBytes(lrv);

            data[5] = b_value[3];
            data[6] = b_value[2];
            data[7] = b_value[1];
            data[8] = b_value[0];

            // lockInput is called only after both values parse, so the early returns above never
            // leave input locked; every path past here reaches unlockInput.
            lockInput();

            hartStatus.Text = "Setting Unit and Range Values";
            if (sendHARTCommand(HARTFrame.HARTCmd.WRITE_RANGE_VALUES, min_preamble, data, device_id, getPollingAddress(), getTimeout()))
            {
                // This refresh neither re-reads the identifier nor blanks the displays; it only
                // re-reads the values.
                refreshAllValues(false, false);
            }
            else
            {
                hartStatus.Text = "Failed Setting Unit and Range Values";
            }
            unlockInput();

        } // end function

        /// <summary>
        /// Writes a new polling address equal to the selected index of newPollingAddressBox, so
        /// index 0 sends address 0 and index 5 sends 5. Nothing happens when nothing is selected.
        /// </summary>
        private void setAddress_Click(object sender, EventArgs e)
        {
            if (newPollingAddressBox.SelectedIndex != -1)
            {
                byte[] data = new byte[1];

                data[0] = (byte)newPollingAddressBox.SelectedIndex;

                lockInput();

                hartStatus.Text = "Setting Polling Address";
                if (sendHARTCommand(HARTFrame.HARTCmd.WRITE_POLLING_ADDRESS, min_preamble, data, device_id, getPollingAddress(), getTimeout()))
                {
                    // The command goes out to the old address from getPollingAddress. On success,
                    // pollingAddressBox is moved to the new index before the refresh, which
                    // re-reads the identifier and blanks all displays.
                    pollingAddressBox.SelectedIndex = newPollingAddressBox.SelectedIndex;
                    refreshAllValues(true, true);
                }
                else
                {
                    hartStatus.Text = "Failed Setting Polling Address";
                }

                unlockInput();
            }
        }

        /// <summary>
        /// Sends a 17-byte display-select payload. Byte 0 is the code HARTFrame.GetDispValue gives
        /// for the chosen text, bytes 1-8 are fixed values, and bytes 9-16 are all 32. Nothing is
        /// sent when no entry is selected.
        /// </summary>
        private void setDisplayValue_Click(object sender, EventArgs e)
        {
            if (display_values_box.SelectedIndex != -1)
            {
                byte[] data = new byte[17];

                data[0] = (byte)HARTFrame.GetDispValue(display_values_box.Text);

                data[1] = 0xFA;
                data[2] = 0xFA;
                data[3] = 0xFA;
                data[4] = 0;
                data[5] = 0;
                data[6] = 1;
                data[7] = 2;
                data[8] = 1;

                for (int i = 9; i < 17; i++)
                {
                    data[i] = 32;
                }

                lockInput();

                hartStatus.Text = "Setting Display Value";
                if (sendHARTCommand(HARTFrame.HARTCmd.WRITE_DISPLAY_SELECT, min_preamble, data, device_id, getPollingAddress(), getTimeout()))
                {

                    refreshAllValues(false, false);
                }
                else
                {
                    hartStatus.Text = "Failed Setting Display Value";
                }

                unlockInput();
            }
        }

        /// <summary>
        /// Runs on every SelectedIndex change, including changes made from code; the guard skips -1
        /// and generic devices. Unlike the button handlers, it does not call lockInput. After the
        /// PV unit write it reads device variable information with a request byte of 0, then device
        /// information, then the current and dynamic variables, each only if the one before
        /// succeeded.
        /// </summary>
        private void units_box_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (units_box.SelectedIndex != -1 && curType != Type.Generic_HART)
            {
                byte[] data = new byte[1];

                data[0] = (byte)HARTFrame.getUnitCode(units_box.Text);

                hartStatus.Text = "Setting Unit";
                if (sendHARTCommand(HARTFrame.HARTCmd.WRITE_PV_UNITS, min_preamble, data, device_id, getPollingAddress(), getTimeout()))
                {
                    byte[] data1 = new byte[1];

                    data1[0] = 0;

                    hartStatus.Text = "Reading Device Variable Information";
                    if (sendHARTCommand(HARTFrame.HARTCmd.READ_DEVICE_VARIABLE_INFORMATION, min_preamble, data1, device_id, getPollingAddress(), getTimeout()))
                    {
                        hartStatus.Text = "Reading Device Information";
                        if (sendHARTCommand(HARTFrame.HARTCmd.READ_DEVICE_INFORMATION, min_preamble, null, device_id, getPollingAddress(), getTimeout()))
                        {
                            hartStatus.Text = "Reading Device Current and Dynamic Variable";
                            if (sendHARTCommand(HARTFrame.HARTCmd.READ_CURRENT_AND_DYNAMIC_VARIABLES, min_preamble, null, device_id, getPollingAddress(), getTimeout()))
                            {
                                hartStatus.Text = "Success";
                            }
                            else
                            {
                                hartStatus.Text = "Failed Reading Device Current and Dynamic Variable";
                            }
                        }
                        else
                        {
                            hartStatus.Text = "Failed Reading Variable Information";
                        }
                    }
                    else
                    {
                        hartStatus.Text = "Failed Reading Device Variable Information";
                    }
                }
                else
                {
                    hartStatus.Text = "Failed Setting Unit";
                }
            }
        }

        /// <summary>
        /// While isLocked is set, a change to the checkbox leaves the threshold box as it is;
        /// otherwise the manual surface threshold box is enabled only when automatic threshold is
        /// off.
        /// </summary>
        private void autosurfacethreshold_CheckedChanged(object sender, EventArgs e)
        {
            if (!isLocked)
            {
                if (autosurfacethreshold.Checked)
                {
                    surfacethreshold.Enabled = false;
                }
                else
                {
                    surfacethreshold.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same rule as the surface threshold handler, applied to the interface threshold box.
        /// </summary>
        private void autointerfacethreshold_CheckedChanged(object sender, EventArgs e)
        {
            if (!isLocked)
            {
                if (autointerfacethreshold.Checked)
                {
                    interfacethreshold.Enabled = false;
                }
                else
                {
                    interfacethreshold.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Maps the mounting type index to the fields that apply. Index 1 enables inner diameter
        /// only, and 2 enables both inner diameter and nozzle height. Index 0, 3, no selection (-1)
        /// or any other index disables both. The change is ignored while isLocked is set.
        /// </summary>
        private void mountingtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isLocked)
            {
                switch (mountingtype.SelectedIndex)
                {
                    case 0:
                        innerdiameter.Enabled = false;
                        nozzleheight.Enabled = false;
                        break;
                    case 1:
                        innerdiameter.Enabled = true;
                        nozzleheight.Enabled = false;
                        break;
                    case 2:
                        innerdiameter.Enabled = true;
                        nozzleheight.Enabled = true;
                        break;
                    case 3:
                        innerdiameter.Enabled = false;
                        nozzleheight.Enabled = false;
                        break;
                    default:
                        innerdiameter.Enabled = false;
                        nozzleheight.Enabled = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes tank geometry to the device's holding registers as a chain of writes and reads.
        /// The chain stops at the first failed send, unlocking input and leaving a failure message.
        /// All three numbers must parse and both combo boxes need a selection, even when the
        /// mounting type has disabled nozzle height; otherwise nothing is sent.
        /// </summary>
        private void setTankGeometry_Click(object sender, EventArgs e)
        {
            byte[] data;
            byte[] data2;
            byte[] data3;

            float t_height;
            float n_height;
            float cal_dist;

            if (Single.TryParse(tankheight.Text, out t_height) && Single.TryParse(nozzleheight.Text, out n_height) &&
                Single.TryParse(caldistance.Text, out cal_dist) && mountingtype.SelectedIndex != -1 && innerdiameter.SelectedIndex != -1)
            {
                lockInput();

                // Each write payload is the start register, then the register count, then the
                // values. Here start 1254 with count 6 covers 1254-1259 and holds inner diameter,
                // nozzle height in meters and mounting type, in that order. The two combo indices
                // are sent as raw values, so their item order must match the device's codes.
                data = BitConverter.GetBytes(ReverseBytes((ushort)1254));
                data2 = BitConverter.GetBytes(ReverseBytes((ushort)6));
                data3 = BitConverter.GetBytes(ReverseBytesNotWords((uint)innerdiameter.SelectedIndex));
                data3 = data.Concat(data2.Concat(data3).ToArray()).ToArray();

                data2 = BitConverter.GetBytes(ReverseBytesNotWords(convert_units_to_meters(n_height)));
                data3 = data3.Concat(data2).ToArray();
                data2 = BitConverter.GetBytes(ReverseBytesNotWords((uint)mountingtype.SelectedIndex));
                data3 = data3.Concat(data2).ToArray();

                hartStatus.Text = "Writing Holding Registers [1254 - 1259]";
                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_ROSEMOUNT_HOLDING_REG, min_preamble, data3, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Setting Tank Geometry";
                    unlockInput();
                    return;
                }

                // Reads the same six registers back, with a payload of only the start register and
                // the count.
                data = BitConverter.GetBytes(ReverseBytes((ushort)1254));
                data2 = BitConverter.GetBytes(ReverseBytes((ushort)6));
                data3 = data.Concat(data2).ToArray();

                hartStatus.Text = "Reading Holding Registers [1254 - 1259]";
                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_ROSEMOUNT_HOLDING_REG, min_preamble, data3, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Reading Holding Registers [1254 - 1259]";
                    unlockInput();
                    return;
                }

                // Tank height goes to 1000-1001 and calibration distance to 1004-1005, each as one
                // value passed through convert_units_to_meters.
                data = BitConverter.GetBytes(ReverseBytes((ushort)1000));
                data2 = BitConverter.GetBytes(ReverseBytes((ushort)2));
                data3 = BitConverter.GetBytes(ReverseBytesNotWords(convert_units_to_meters(t_height)));
                data3 = data.Concat(data2.Concat(data3).ToArray()).ToArray();

                hartStatus.Text = "Writing Holding Registers [1000 - 1001]";
                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_ROSEMOUNT_HOLDING_REG, min_preamble, data3, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Setting Tank Geometry";
                    unlockInput();
                    return;
                }

                data = BitConverter.GetBytes(ReverseBytes((ushort)1004));
                data2 = BitConverter.GetBytes(ReverseBytes((ushort)2));
                data3 = BitConverter.GetBytes(ReverseBytesNotWords(convert_units_to_meters(cal_dist)));
                data3 = data.Concat(data2.Concat(data3).ToArray()).ToArray();

                hartStatus.Text = "Writing Holding Registers [1004 - 1005]";
                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_ROSEMOUNT_HOLDING_REG, min_preamble, data3, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Setting Tank Geometry";
                    unlockInput();
                    return;
                }

                // Only the below-probe bit of rm_Sip_TankPresentation is set or cleared. Its other
                // bits are written back unchanged to 1016-1017, so the field must hold the
                // device's current value before this runs.
                if (belowprobe0.Checked)
                {
                    rm_Sip_TankPresentation |= rm_BelowProbe0;
                }
                else
                {
                    rm_Sip_TankPresentation &= ~(rm_BelowProbe0);
                }

                data = BitConverter.GetBytes(ReverseBytes((ushort)1016));
                data2 = BitConverter.GetBytes(ReverseBytes((ushort)2));
                data3 = BitConverter.GetBytes(ReverseBytesNotWords((uint)rm_Sip_TankPresentation));
                data3 = data.Concat(data2.Concat(data3).ToArray()).ToArray();

                hartStatus.Text = "Writing Holding Registers [1016 - 1017]";
                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_ROSEMOUNT_HOLDING_REG, min_preamble, data3, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Setting Tank Geometry";
                    unlockInput();
                    return;
                }

                // 0x12 is 18 registers, 1000 through 1017, so one read covers all three ranges
                // written above.
                data = BitConverter.GetBytes(ReverseBytes((ushort)1000));
                data2 = BitConverter.GetBytes(ReverseBytes((ushort)(0x12)));
                data3 = data.Concat(data2).ToArray();

                hartStatus.Text = "Reading Holding Registers [1000 - 1017]";
                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_ROSEMOUNT_HOLDING_REG, min_preamble, data3, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Reading Holding Registers [1000 - 1017]";
                    unlockInput();
                    return;
                }

                unlockInput();
                hartStatus.Text = "Success";
            }
            else
            {
                hartStatus.Text = "Failed Setting Tank Geometry. Invalid Parameter";
            }
        }

        /// <summary>
        /// Writes the PV and SV sources, each cast to ushort, to registers 300-301, then the length
        /// unit code to register 304 with a count of 1. All three combo boxes need a selection. No
        /// register read-back follows; a refresh without identifier read or blanking re-reads the
        /// values instead.
        /// </summary>
        private void setHARTvariables_Click(object sender, EventArgs e)
        {
            byte[] data;
            byte[] data2;
            byte[] data3;

            if (pvsource.SelectedIndex != -1 && svsource.SelectedIndex != -1 && lengthunit.SelectedIndex != -1)
            {
                lockInput();

                data = BitConverter.GetBytes(ReverseBytes((ushort)300));
                data2 = BitConverter.GetBytes(ReverseBytes((ushort)2));
                data3 = BitConverter.GetBytes(ReverseBytes((ushort)getPVsource()));
                data3 = data.Concat(data2.Concat(data3).ToArray()).ToArray();
                data = BitConverter.GetBytes(ReverseBytes((ushort)getSVsource()));
                data3 = data3.Concat(data).ToArray();

                hartStatus.Text = "Writing Holding Registers [300 - 301]";
                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_ROSEMOUNT_HOLDING_REG, min_preamble, data3, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Setting HART Variables";
                    unlockInput();
                    return;
                }

                data = BitConverter.GetBytes(ReverseBytes((ushort)304));
                data2 = BitConverter.GetBytes(ReverseBytes((ushort)1));
                // HARTFrame.getUnitCode turns the selected length unit text into its code, which
                // fills the single register.
                data3 = BitConverter.GetBytes(ReverseBytes((ushort)HARTFrame.getUnitCode(lengthunit.Text)));
                data3 = data.Concat(data2.Concat(data3).ToArray()).ToArray();

                hartStatus.Text = "Writing Holding Register [304]";
                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_ROSEMOUNT_HOLDING_REG, min_preamble, data3, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Setting HART Variables";
                    unlockInput();
                    return;
                }

                refreshAllValues(false, false);

                unlockInput();

                // Success is written after the refresh, so it replaces whatever status the refresh
                // left.
                hartStatus.Text = "Success";
            }
            else
            {
                hartStatus.Text = "Failed Setting HART Variables. Invalid Parameter";
            }
        }

        /// <summary>
        /// Writes probe type and probe length (in meters) together to 282-285 and reads them back,
        /// then writes and reads back the hold-off distance at 1008-1009. Any failed send stops the
        /// chain and unlocks input. Probe type needs a selection and both lengths must parse.
        /// </summary>
        private void setProbe_Click(object sender, EventArgs e)
        {
            byte[] data;
            byte[] data2;
            byte[] data3;

            float probelen;
            float holdoffdist;

            if (probeType.SelectedIndex != -1 && Single.TryParse(probeLength.Text, out probelen) && Single.TryParse(holdoffDist.Text, out holdoffdist))
            {
                lockInput();

                data = BitConverter.GetBytes(ReverseBytes((ushort)282));
                data2 = BitConverter.GetBytes(ReverseBytes((ushort)4));
                data3 = BitConverter.GetBytes(ReverseBytesNotWords((uint)getProbeType()));
                data3 = data.Concat(data2.Concat(data3).ToArray()).ToArray();

                // Probe length follows the probe type in the same payload and fills the last two
                // of the four registers.
                data2 = BitConverter.GetBytes(ReverseBytesNotWords(convert_units_to_meters(probelen)));
                data3 = data3.Concat(data2).ToArray();

                hartStatus.Text = "Writing Holding Registers [282 - 285]";
                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_ROSEMOUNT_HOLDING_REG, min_preamble, data3, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Setting Probe Parameters";
                    unlockInput();
                    return;
                }

                data = BitConverter.GetBytes(ReverseBytes((ushort)282));
                data2 = BitConverter.GetBytes(ReverseBytes((ushort)4));
                data3 = data.Concat(data2).ToArray();

                hartStatus.Text = "Reading Holding Registers [282 - 285]";
                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_ROSEMOUNT_HOLDING_REG, min_preamble, data3, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Reading Holding Registers [282 - 285]";
                    unlockInput();
                    return;
                }

                data = BitConverter.GetBytes(ReverseBytes((ushort)1008));
                data2 = BitConverter.GetBytes(ReverseBytes((ushort)2));
                data3 = BitConverter.GetBytes(ReverseBytesNotWords(convert_units_to_meters(holdoffdist)));
                data3 = data.Concat(data2.Concat(data3).ToArray()).ToArray();

                hartStatus.Text = "Writing Holding Registers [1008 - 1009]";
                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_ROSEMOUNT_HOLDING_REG, min_preamble, data3, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Setting Probe Parameters";
                    unlockInput();
                    return;
                }

                data = BitConverter.GetBytes(ReverseBytes((ushort)1008));
                data2 = BitConverter.GetBytes(ReverseBytes((ushort)2));
                data3 = data.Concat(data2).ToArray();

                hartStatus.Text = "Reading Holding Registers [1008 - 1009]";
                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_ROSEMOUNT_HOLDING_REG, min_preamble, data3, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Reading Holding Registers [1008 - 1009]";
                    unlockInput();
                    return;
                }

                unlockInput();
                hartStatus.Text = "Success";
            }
            else
            {
                hartStatus.Text = "Failed Setting Probe Parameters. Invalid Parameter";
            }
        }

        /// <summary>
        /// Writes the upper product dielectric constant to 1228-1229 and reads it back. Unlike the
        /// length fields, the value is sent as parsed, without convert_units_to_meters.
        /// </summary>
        private void setupperproductDC_Click(object sender, EventArgs e)
        {
            byte[] data;
            byte[] data2;
            byte[] data3;

            float productDC;

            if (Single.TryParse(upperproductDC.Text, out productDC))
            {
                lockInput();

                data = BitConverter.GetBytes(ReverseBytes((ushort)1228));
                data2 = BitConverter.GetBytes(ReverseBytes((ushort)2));
                data3 = BitConverter.GetBytes(ReverseBytesNotWords(productDC));
                data3 = data.Concat(data2.Concat(data3).ToArray()).ToArray();

                hartStatus.Text = "Writing Holding Registers [1228 - 1229]";
                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_ROSEMOUNT_HOLDING_REG, min_preamble, data3, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Setting Upper Product DC";
                    unlockInput();
                    return;
                }

                data = BitConverter.GetBytes(ReverseBytes((ushort)1228));
                data2 = BitConverter.GetBytes(ReverseBytes((ushort)2));
                data3 = data.Concat(data2).ToArray();

                hartStatus.Text = "Reading Holding Registers [1228 - 1229]";
                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_ROSEMOUNT_HOLDING_REG, min_preamble, data3, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Failed Reading Holding Registers [1228 - 1229]";
                    unlockInput();
                    return;
                }

                unlockInput();
                hartStatus.Text = "Success";
            }
            else
            {
                hartStatus.Text = "Failed Setting Upper Product DC. Invalid Parameter";
            }
        }
    }
}
