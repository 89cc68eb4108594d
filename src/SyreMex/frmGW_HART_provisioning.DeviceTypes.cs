/*
 * Drives the HART provisioning form for several field-device families: it shows the group boxes
 * that fit the selected device type, enables or disables input controls around device traffic,
 * converts lengths between meters and the device's length unit, and reads device settings with
 * chains of HART commands. `switchType` chooses which controls are visible from `curType`, and
 * `setUnits`/`setDispValue` push decoded device values into the combo boxes. `lockInput` must
 * precede a device exchange and `unlockInput` follow it, as `refreshValues_Click` does, because
 * `unlockInput` re-applies the dependent enable rules that `lockInput` clears. The
 * `refreshAllValues*` methods each run a fixed sequence of reads, stopping at the first failure
 * and reporting the failed step in `hartStatus`.
 */
using System;
using System.Data;
using System.Linq;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmGW_HART_provisioning : Form, IToolkitForm
    {
        /// <summary>
        /// Shows a device unit in the controls of the current device type. It only acts for
        /// Yokogawa EJA and Rosemount GWR; for any other type the call changes nothing. The unit is
        /// turned into display text by `HARTFrame.getUnitString` and then matched against the combo
        /// box items.
        /// </summary>
        private void setUnits(HARTFrame.HARTUnit units)
        {
            if (curType == Type.Yokogawa_EJA)
            {
                // The handler is detached while the selection is set from code, so only a user's
                // change reaches `units_box_SelectedIndexChanged`. It is attached again after the
                // `if`/`else` on both paths.
                units_box.SelectedIndexChanged -= units_box_SelectedIndexChanged;
                string unitString = HARTFrame.getUnitString(units);
                // A null, empty or unlisted unit string clears the selection (index -1) rather
                // than leaving the previous device's unit shown.
                if (String.IsNullOrEmpty(unitString) || !units_box.Items.Contains(unitString))
                    units_box.SelectedIndex = -1;
                else
                    units_box.Text = unitString;
                // Re-attaching here pairs with the detach above. Moving a return or throw between
                // them would leave the box without its handler.
                units_box.SelectedIndexChanged += units_box_SelectedIndexChanged;
            }
            else if (curType == Type.Rosemount_GWR)
            {
                string unitString = HARTFrame.getUnitString(units);
                // For Rosemount one unit string labels every length field. An unknown unit blanks
                // all six labels together, so no field keeps a stale unit while `lengthunit` shows
                // none.
                if (String.IsNullOrEmpty(unitString) || !lengthunit.Items.Contains(unitString))
                {
                    lengthunit.SelectedIndex = -1;
                    tankheight_units.Text = "";
                    nozzleheight_units.Text = "";
                    caldistance_units.Text = "";
                    probeunits.Text = "";
                    holdoffunits.Text = "";
                }
                else
                {
                    // `lengthunit` and the five unit labels always receive the same string. For
                    // example, a unit whose text is listed in `lengthunit` is copied unchanged
                    // into the tank height, nozzle height, calibration distance, probe and
                    // hold-off labels.
                    lengthunit.Text = unitString;
                    tankheight_units.Text = unitString;
                    nozzleheight_units.Text = unitString;
                    caldistance_units.Text = unitString;
                    probeunits.Text = unitString;
                    holdoffunits.Text = unitString;
                }
            }
        }

        /// <summary>
        /// Selects the display-value entry that matches the decoded device value. As in `setUnits`,
        /// null, empty or unlisted text leaves nothing selected. Unlike `setUnits`, no event
        /// handler is detached here, so setting `Text` can still raise the box's change events.
        /// </summary>
        private void setDispValue(HARTFrame.DisplayValue value)
        {
            string valueString = HARTFrame.GetDispValueString(value);
            // The early return keeps an unmatched value from being typed into the box as free
            // text.
            if (String.IsNullOrEmpty(valueString) || !display_values_box.Items.Contains(valueString))
            {
                display_values_box.SelectedIndex = -1;
                return;
            }
            display_values_box.Text = valueString;
        }

        /// <summary>
        /// Converts a meter value into the unit held in the integer code `rm_HART_LengthUnit`. Code
        /// 45 passes the value through; 44, 47, 48 and 49 go to the feet, inch, centimeter and
        /// millimeter helpers. For example, with code 48 a value of 2 is returned as
        /// `meters_to_centimeters(2)`.
        /// </summary>
        private float convert_meters_to_units(float meters)
        {
            switch (rm_HART_LengthUnit)
            {
                case 45: return meters;
                case 44: return meters_to_feet(meters);
                case 47: return meters_to_inches(meters);
                case 48: return meters_to_centimeters(meters);
                case 49: return meters_to_millimeters(meters);
            }
            // Any code not listed falls through and the value is returned unchanged, exactly as
            // for code 45.
            return meters;
        }

        /// <summary>
        /// Same conversion as the overload above, but the target unit comes from a `HARTUnit`
        /// argument instead of the form field. Units other than the five length units listed return
        /// the input unchanged.
        /// </summary>
        private float convert_meters_to_units(float value, HARTFrame.HARTUnit units)
        {
            switch (units)
            {
                case HARTFrame.HARTUnit.METER: return value;
                case HARTFrame.HARTUnit.FT: return meters_to_feet(value);
                case HARTFrame.HARTUnit.INCH: return meters_to_inches(value);
                case HARTFrame.HARTUnit.CENTIMETER: return meters_to_centimeters(value);
                case HARTFrame.HARTUnit.MILLIMETER: return meters_to_millimeters(value);
            }
            return value;
        }

        /// <summary>
        /// Inverse of the field-based `convert_meters_to_units`: it reads the same
        /// `rm_HART_LengthUnit` codes and maps each one to the matching to-meters helper. An
        /// unknown code returns the input as if it were already in meters. A value converted out
        /// and back with the same code therefore passes through a matching helper pair.
        /// </summary>
        private float convert_units_to_meters(float units)
        {
            switch (rm_HART_LengthUnit)
            {
                case 45: return units;
                case 44: return feet_to_meters(units);
                case 47: return inches_to_meters(units);
                case 48: return centimeters_to_meters(units);
                case 49: return millimeters_to_meters(units);
            }
            return units;
        }

        /// <summary>
        /// Inverse of the `HARTUnit` overload of `convert_meters_to_units`. Units outside METER,
        /// FT, INCH, CENTIMETER and MILLIMETER come back unchanged.
        /// </summary>
        private float convert_units_to_meters(float value, HARTFrame.HARTUnit units)
        {
            switch (units)
            {
                case HARTFrame.HARTUnit.METER: return value;
                case HARTFrame.HARTUnit.FT: return feet_to_meters(value);
                case HARTFrame.HARTUnit.INCH: return inches_to_meters(value);
                case HARTFrame.HARTUnit.CENTIMETER: return centimeters_to_meters(value);
                case HARTFrame.HARTUnit.MILLIMETER: return millimeters_to_meters(value);
            }
            return value;
        }

        /// <summary>
        /// Rebuilds the visible layout for `curType`. Each case sets every device-specific group
        /// box, so the result does not depend on the layout that was shown before. There is no
        /// default case: for a type value not listed, visibility is left as it was, and only
        /// `Update()` runs.
        /// </summary>
        private void switchType()
        {
            Type tmpType = curType;

            switch (tmpType)
            {
                // Generic HART hides every device-specific group; only the controls common to all
                // types stay on screen.
                case Type.Generic_HART:
                    variable_info_yokogawa.Visible = false;
                    display_select.Visible = false;

                    tank_parameters_box.Visible = false;
                    hart_variables_box.Visible = false;
                    probe_box.Visible = false;
                    environment_box.Visible = false;
                    advanced_box.Visible = false;

                    hart_values_box.Visible = false;
                    vega_probe_box.Visible = false;
                    vega_application_box.Visible = false;
                    false_signal_box.Visible = false;
                    level_adjustment_box.Visible = false;
                    interface_adjustment_box.Visible = false;

                    gbMagnetrolIdentity.Visible = false;
                    gbMagnetrolBasicConfig.Visible = false;
                    gbMagnetrolAdvConfig.Visible = false;

                    break;

                case Type.Yokogawa_EJA:
                    // Selections are cleared first, so values read from a previous device are not
                    // shown in the newly visible Yokogawa controls.
                    units_box.SelectedIndex = -1;
                    display_values_box.SelectedIndex = -1;

                    variable_info_yokogawa.Visible = true;
                    display_select.Visible = true;

                    tank_parameters_box.Visible = false;
                    hart_variables_box.Visible = false;
                    probe_box.Visible = false;
                    environment_box.Visible = false;
                    advanced_box.Visible = false;

                    hart_values_box.Visible = false;
                    vega_probe_box.Visible = false;
                    vega_application_box.Visible = false;
                    false_signal_box.Visible = false;
                    level_adjustment_box.Visible = false;
                    interface_adjustment_box.Visible = false;

                    gbMagnetrolIdentity.Visible = false;
                    gbMagnetrolBasicConfig.Visible = false;
                    gbMagnetrolAdvConfig.Visible = false;

                    break;

                case Type.Rosemount_GWR:
                    // The chained assignment clears all three Rosemount selectors in one
                    // statement; each one is set to -1.
                    pvsource.SelectedIndex = svsource.SelectedIndex = lengthunit.SelectedIndex = -1;

                    tank_parameters_box.Visible = true;
                    hart_variables_box.Visible = true;
                    probe_box.Visible = true;
                    environment_box.Visible = true;
                    advanced_box.Visible = true;

                    variable_info_yokogawa.Visible = false;
                    display_select.Visible = false;

                    hart_values_box.Visible = false;
                    vega_probe_box.Visible = false;
                    vega_application_box.Visible = false;
                    false_signal_box.Visible = false;
                    level_adjustment_box.Visible = false;
                    interface_adjustment_box.Visible = false;

                    gbMagnetrolIdentity.Visible = false;
                    gbMagnetrolBasicConfig.Visible = false;
                    gbMagnetrolAdvConfig.Visible = false;

                    break;

                case Type.VEGAFLEX_81:
                    // VEGA and Magnetrol share the same four PV/SV/TV/QV combo boxes and only swap
                    // their `DataSource` lists. Clearing the selections before rebinding keeps an
                    // index chosen in the other device's list from carrying over.
                    pvvalue.SelectedIndex = svvalue.SelectedIndex = tvvalue.SelectedIndex = qvvalue.SelectedIndex = -1;

                    pvvalue.DataSource = ov_DeviceVariablesPV;
                    svvalue.DataSource = ov_DeviceVariablesSV;
                    tvvalue.DataSource = ov_DeviceVariablesTV;
                    qvvalue.DataSource = ov_DeviceVariablesQV;

                    hart_values_box.Visible = true;
                    vega_probe_box.Visible = true;
                    vega_application_box.Visible = true;
                    false_signal_box.Visible = true;
                    level_adjustment_box.Visible = true;
                    interface_adjustment_box.Visible = true;

                    variable_info_yokogawa.Visible = false;
                    display_select.Visible = false;
                    tank_parameters_box.Visible = false;
                    hart_variables_box.Visible = false;
                    probe_box.Visible = false;
                    environment_box.Visible = false;
                    advanced_box.Visible = false;

                    gbMagnetrolIdentity.Visible = false;
                    gbMagnetrolBasicConfig.Visible = false;
                    gbMagnetrolAdvConfig.Visible = false;
                    break;

                case Type.Magnetrol_706:
                    gbMagnetrolIdentity.Visible = true;
                    gbMagnetrolBasicConfig.Visible = true;
                    gbMagnetrolAdvConfig.Visible = true;

                    // Same reset and rebind as the VEGA case, but bound to the Magnetrol variable
                    // lists. `hart_values_box` is the only group these two types share.
                    pvvalue.SelectedIndex = svvalue.SelectedIndex = tvvalue.SelectedIndex = qvvalue.SelectedIndex = -1;

                    pvvalue.DataSource = mg_DeviceVariablesPV;
                    svvalue.DataSource = mg_DeviceVariablesSV;
                    tvvalue.DataSource = mg_DeviceVariablesTV;
                    qvvalue.DataSource = mg_DeviceVariablesQV;

                    hart_values_box.Visible = true;

                    variable_info_yokogawa.Visible = false;
                    display_select.Visible = false;
                    tank_parameters_box.Visible = false;
                    hart_variables_box.Visible = false;
                    probe_box.Visible = false;
                    environment_box.Visible = false;
                    advanced_box.Visible = false;

                    vega_probe_box.Visible = false;
                    vega_application_box.Visible = false;
                    false_signal_box.Visible = false;
                    level_adjustment_box.Visible = false;
                    interface_adjustment_box.Visible = false;
                    break;
            }
            // `Control.Update` redraws the invalidated areas of the form right away, so the new
            // layout appears before any longer work that follows.
            Update();
        }

        /// <summary>
        /// Locks or unlocks the Magnetrol inputs. Passing false does not enable everything: two
        /// controls also depend on other current selections, so the result depends on those
        /// selections at the time of the call.
        /// </summary>
        public void mg_lockInput(bool bLock)
        {
            tbLongTag.Enabled = cbMeasurementType.Enabled = cbLevelUnits.Enabled = btnSetLongTag.Enabled =
            chkbx705Adaptor.Enabled = cbProbeModel.Enabled = !bLock;

            // The conditional operator binds weaker than `&&`, so this reads as `(!bLock && model
            // contains "7YF")`. The coating box is enabled only when unlocked and the probe model
            // text contains "7YF".
            cbProbeCoating.Enabled = !bLock && cbProbeModel.Text.Contains("7YF") ? true : false;

            cbProbeMount.Enabled =
            tbProbeLength.Enabled =
            tbLevelOffset.Enabled =
            cbDielectricRange.Enabled = !bLock;

            // The upper dielectric field is enabled only when unlocked and the measurement type
            // text is exactly "Interface and Level". Any other text, including an empty one, keeps
            // it disabled.
            tbUpperDielectric.Enabled = !bLock && ("Interface and Level" == cbMeasurementType.Text ? true : false);

            btnSetBasicConfig.Enabled =
            tbSensitivity.Enabled =
            tbLevelTrim.Enabled =
            tbLevelThreshValue.Enabled =
            btnSetAdvancedConfig.Enabled = !bLock;
        }


        /// <summary>
        /// Disables every input and set button for all device types, whatever type is shown, so no
        /// second command can start while the device is busy. It finishes by locking the Magnetrol
        /// controls and setting `isLocked`.
        /// </summary>
        public void lockInput()
        {
            newPollingAddressBox.Enabled = setAddress.Enabled = pollingAddressBox.Enabled = timeoutBox.Enabled = refreshValues.Enabled = false;

            units_box.Enabled = lrv_box.Enabled = urv_box.Enabled = setUnitandRange.Enabled = display_values_box.Enabled = setDisplayValue.Enabled = false;

            tankheight.Enabled = mountingtype.Enabled = innerdiameter.Enabled = nozzleheight.Enabled = caldistance.Enabled = belowprobe0.Enabled = setTankGeometry.Enabled = false;

            pvsource.Enabled = svsource.Enabled = lengthunit.Enabled = setHARTvariables.Enabled = false;

            probeType.Enabled = probeLength.Enabled = holdoffDist.Enabled = setProbe.Enabled = false;

            upperproductDC.Enabled = setupperproductDC.Enabled = false;

            autosurfacethreshold.Enabled = autointerfacethreshold.Enabled = surfacethreshold.Enabled = interfacethreshold.Enabled = setadvanced.Enabled = false;

            maxadjustment.Enabled = minadjustment.Enabled = distanceA.Enabled = distanceB.Enabled = setleveladjustment.Enabled = false;
            maxadjustment_int.Enabled = minadjustment_int.Enabled = distanceC.Enabled = distanceD.Enabled = setinterfaceadjustment.Enabled = false;

            vegaprobeLength.Enabled = setVegaProbe.Enabled = false;
            typeofmedium.Enabled = typeofmedium_label.Enabled = application.Enabled = application_label.Enabled = setapplicationparameters.Enabled = false;
            gaslayerpresent.Enabled = gaslayerpresent_label.Enabled = false;
            propertiesmedium.Enabled = propertiesmedium_label.Enabled = false;
            dielectricconstant.Enabled = dielectricconstant_label.Enabled = false;
            soundeddistance.Enabled = execute_false_signal.Enabled = false;

            pvvalue.Enabled = svvalue.Enabled = tvvalue.Enabled = qvvalue.Enabled = setHARTvalues.Enabled = false;
            // The Magnetrol controls are handled by `mg_lockInput`, so this method and
            // `unlockInput` call it rather than listing those controls here.
            mg_lockInput(true);
            isLocked = true;
        }

        /// <summary>
        /// Re-enables inputs after device traffic. The blanket enabling comes first and the
        /// conditional rules after it, because the later statements override some of the earlier
        /// ones (`setTankGeometry`, `setadvanced`, the threshold fields, inner diameter and nozzle
        /// height). Reversing that order would leave controls enabled that the rules are meant to
        /// disable.
        /// </summary>
        public void unlockInput()
        {
            newPollingAddressBox.Enabled = setAddress.Enabled = pollingAddressBox.Enabled = timeoutBox.Enabled = refreshValues.Enabled = true;

            units_box.Enabled = lrv_box.Enabled = urv_box.Enabled = setUnitandRange.Enabled = display_values_box.Enabled = setDisplayValue.Enabled = true;

            tankheight.Enabled = mountingtype.Enabled = innerdiameter.Enabled = nozzleheight.Enabled = caldistance.Enabled = belowprobe0.Enabled = setTankGeometry.Enabled = true;

            pvsource.Enabled = svsource.Enabled = lengthunit.Enabled = setHARTvariables.Enabled = true;

            probeType.Enabled = probeLength.Enabled = holdoffDist.Enabled = setProbe.Enabled = true;

            upperproductDC.Enabled = setupperproductDC.Enabled = true;

            autosurfacethreshold.Enabled = autointerfacethreshold.Enabled = surfacethreshold.Enabled = interfacethreshold.Enabled = setadvanced.Enabled = true;

            maxadjustment.Enabled = minadjustment.Enabled = distanceA.Enabled = distanceB.Enabled = setleveladjustment.Enabled = true;
            // The four interface-adjustment fields and their button are enabled together, and only
            // when `typeofmedium` index is 0 and `application` index is 2 or 3. For example, index
            // 0 with application 1 leaves all five disabled.
            if (typeofmedium.SelectedIndex == 0 && (application.SelectedIndex == 2 || application.SelectedIndex == 3))
                maxadjustment_int.Enabled = minadjustment_int.Enabled = distanceC.Enabled = distanceD.Enabled = setinterfaceadjustment.Enabled = true;
            else
                maxadjustment_int.Enabled = minadjustment_int.Enabled = distanceC.Enabled = distanceD.Enabled = setinterfaceadjustment.Enabled = false;

            vegaprobeLength.Enabled = setVegaProbe.Enabled = true;
            typeofmedium.Enabled = typeofmedium_label.Enabled = application.Enabled = application_label.Enabled = setapplicationparameters.Enabled = true;
            // With `typeofmedium` at index 0 the gas-layer choice and the dielectric field apply,
            // and the label refers to the upper medium. Otherwise the medium-properties choice
            // applies instead, and the label is switched to the single-medium wording.
            if (typeofmedium.SelectedIndex == 0)
            {
                gaslayerpresent.Enabled = gaslayerpresent_label.Enabled = true;
                propertiesmedium.Enabled = propertiesmedium_label.Enabled = false;
                dielectricconstant.Enabled = dielectricconstant_label.Enabled = true;
                dielectricconstant_label.Text = "Dielectric constant of upper medium";
            }
            else
            {
                gaslayerpresent.Enabled = gaslayerpresent_label.Enabled = false;
                propertiesmedium.Enabled = propertiesmedium_label.Enabled = true;
                // In the other branch, dielectric entry depends on `propertiesmedium`: only index
                // 2 enables both the field and its label.
                dielectricconstant.Enabled = dielectricconstant_label.Enabled = propertiesmedium.SelectedIndex == 2 ? true : false;
                dielectricconstant_label.Text = "Dielectric constant, medium";
            }
            soundeddistance.Enabled = execute_false_signal.Enabled = true;

            pvvalue.Enabled = svvalue.Enabled = tvvalue.Enabled = qvvalue.Enabled = setHARTvalues.Enabled = true;

            // The set button for tank geometry is enabled only when `readTankPresentation` is
            // true, even though the line near the top of this method enabled it.
            if (readTankPresentation)
                setTankGeometry.Enabled = true;
            else
                setTankGeometry.Enabled = false;

            if (readAutoConfMeasFunc)
                setadvanced.Enabled = true;
            else
                setadvanced.Enabled = false;

            // A checked auto-threshold box keeps its manual threshold field disabled, for both
            // surface and interface. This undoes the blanket enabling above.
            if (autosurfacethreshold.Checked)
                surfacethreshold.Enabled = false;
            else
                surfacethreshold.Enabled = true;
            if (autointerfacethreshold.Checked)
                interfacethreshold.Enabled = false;
            else
                interfacethreshold.Enabled = true;

            // The mounting type decides the tank fields. Index 1 enables the inner diameter only,
            // index 2 enables both inner diameter and nozzle height, and index 0, index 3, no
            // selection (-1) and any other index disable both.
            switch (mountingtype.SelectedIndex)
            {
                case 0: innerdiameter.Enabled = false; nozzleheight.Enabled = false; break;
                case 1: innerdiameter.Enabled = true; nozzleheight.Enabled = false; break;
                case 2: innerdiameter.Enabled = true; nozzleheight.Enabled = true; break;
                case 3: innerdiameter.Enabled = false; nozzleheight.Enabled = false; break;
                default: innerdiameter.Enabled = false; nozzleheight.Enabled = false; break;
            }

            // Magnetrol controls are unlocked last, and `isLocked` is cleared only after every
            // enable rule has been applied.
            mg_lockInput(false);
            isLocked = false;
        }

        /// <summary>
        /// Changing the polling address targets a different device, so every value read from the
        /// previous one is reset to "Unknown" or cleared. Nothing is read from the device here; new
        /// values appear only after a refresh.
        /// </summary>
        private void pollingAddressBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            mfg_id_code_box.Text = mfg_dev_type_box.Text = dev_id_box.Text = field_status_box.Text = "Unknown";
            units_box.SelectedIndex = -1;
            lsl_box.Text = usl_box.Text = min_span_box.Text = "Unknown";
            loop_current_box.Text = pv_box.Text = sv_box.Text = tv_box.Text = qv_box.Text = "Unknown";
            urv_box.Text = lrv_box.Text = "Unknown";
            urv_units.Text = lrv_units.Text = "";
            display_values_box.SelectedIndex = -1;
        }

        /// <summary>
        /// Wraps the full refresh in lock/unlock so the user cannot trigger other commands
        /// mid-read. `unlockInput` then re-applies the enable rules using whatever values the
        /// refresh loaded.
        /// </summary>
        private void refreshValues_Click(object sender, EventArgs e)
        {
            lockInput();
            refreshAllValues(true, true);
            unlockInput();
        }

        /// <summary>
        /// Reads the Yokogawa data with three commands in a fixed order: device variable
        /// information, device information, display select. Each is sent only if the previous one
        /// returned true. It returns true only when all three succeed; otherwise `hartStatus` names
        /// the first step that failed and the result is false.
        /// </summary>
        public bool refreshAllValuesYokogawa()
        {
            // The device variable information request carries a one-byte payload whose single byte
            // is 0x00. The two later commands carry none (null).
            byte[] requestData100 = new byte[1];
            requestData100[0] = 0x00;
            hartStatus.Text = "Reading Device Variable Information";
            if (sendHARTCommand(HARTFrame.HARTCmd.READ_DEVICE_VARIABLE_INFORMATION, min_preamble, requestData100, device_id, getPollingAddress(), getTimeout()))
            {
                hartStatus.Text = "Reading Device Information";
                if (sendHARTCommand(HARTFrame.HARTCmd.READ_DEVICE_INFORMATION, min_preamble, null, device_id, getPollingAddress(), getTimeout()))
                {
                    hartStatus.Text = "Reading Display Information";
                    if (sendHARTCommand(HARTFrame.HARTCmd.READ_DISPLAY_SELECT, min_preamble, null, device_id, getPollingAddress(), getTimeout()))
                    {
                        hartStatus.Text = "Success";
                        return true;
                    }
                    else
                        hartStatus.Text = "Failed Reading Display Information";
                }
                else
                    hartStatus.Text = "Failed Reading Device Information";
            }
            else
                hartStatus.Text = "Failed Reading Device Variable Information";
            // Every failure branch falls through to here after writing its status, so false always
            // comes with a specific failure message.
            return false;
        }

        /// <summary>
        /// Reads six Rosemount holding-register blocks in a fixed order: 300, 1000, 1254, 282, 1220
        /// and 50110. Each block is read only after the previous one succeeded. The first failure
        /// ends the chain with a status naming that block; full success sets "Success" and returns
        /// true.
        /// </summary>
        public bool refreshAllValuesRosemount()
        {
            // Each request is four bytes: the two bytes of the start address followed by the two
            // bytes of the register count. Each value is passed through `ReverseBytes` before
            // `BitConverter.GetBytes`.
            byte[] startAddr = BitConverter.GetBytes(ReverseBytes((ushort)300));
            byte[] regLength = BitConverter.GetBytes(ReverseBytes((ushort)5));
            // The range shown in the status is start through start + count - 1. For example, 300
            // with count 5 covers registers 300–304, and 1000 with count 18 covers 1000–1017.
            byte[] request_data = startAddr.Concat(regLength).ToArray();
            hartStatus.Text = "Reading Holding Registers [300 - 304]";
            if (sendHARTCommand(HARTFrame.HARTCmd.READ_ROSEMOUNT_HOLDING_REG, min_preamble, request_data, device_id, getPollingAddress(), getTimeout()))
            {
                // The same two arrays are rebuilt for each block. If a block's address or count
                // changes here, its two status strings need the matching range.
                startAddr = BitConverter.GetBytes(ReverseBytes((ushort)1000));
                regLength = BitConverter.GetBytes(ReverseBytes((ushort)18));
                request_data = startAddr.Concat(regLength).ToArray();
                hartStatus.Text = "Reading Holding Registers [1000 - 1017]";
                if (sendHARTCommand(HARTFrame.HARTCmd.READ_ROSEMOUNT_HOLDING_REG, min_preamble, request_data, device_id, getPollingAddress(), getTimeout()))
                {
                    startAddr = BitConverter.GetBytes(ReverseBytes((ushort)1254));
                    regLength = BitConverter.GetBytes(ReverseBytes((ushort)6));
                    request_data = startAddr.Concat(regLength).ToArray();
                    hartStatus.Text = "Reading Holding Registers [1254 - 1259]";
                    if (sendHARTCommand(HARTFrame.HARTCmd.READ_ROSEMOUNT_HOLDING_REG, min_preamble, request_data, device_id, getPollingAddress(), getTimeout()))
                    {
                        startAddr = BitConverter.GetBytes(ReverseBytes((ushort)282));
                        regLength = BitConverter.GetBytes(ReverseBytes((ushort)4));
                        request_data = startAddr.Concat(regLength).ToArray();
                        hartStatus.Text = "Reading Holding Registers [282 - 285]";
                        if (sendHARTCommand(HARTFrame.HARTCmd.READ_ROSEMOUNT_HOLDING_REG, min_preamble, request_data, device_id, getPollingAddress(), getTimeout()))
                        {
                            startAddr = BitConverter.GetBytes(ReverseBytes((ushort)1220));
                            regLength = BitConverter.GetBytes(ReverseBytes((ushort)18));
                            request_data = startAddr.Concat(regLength).ToArray();
                            hartStatus.Text = "Reading Holding Registers [1220 - 1237]";
                            if (sendHARTCommand(HARTFrame.HARTCmd.READ_ROSEMOUNT_HOLDING_REG, min_preamble, request_data, device_id, getPollingAddress(), getTimeout()))
                            {
                                // 50110 still fits in a ushort (maximum 65535), so the cast keeps
                                // the address intact. With count 2 the block covers 50110–50111.
                                startAddr = BitConverter.GetBytes(ReverseBytes((ushort)50110));
                                regLength = BitConverter.GetBytes(ReverseBytes((ushort)2));
                                request_data = startAddr.Concat(regLength).ToArray();
                                hartStatus.Text = "Reading Holding Registers [50110 - 50111]";
                                if (sendHARTCommand(HARTFrame.HARTCmd.READ_ROSEMOUNT_HOLDING_REG, min_preamble, request_data, device_id, getPollingAddress(), getTimeout()))
                                {
                                    hartStatus.Text = "Success";
                                    return true;
                                }
                                else
                                    hartStatus.Text = "Failed Reading Holding Registers [50110 - 50111]";
                            }
                            else
                                hartStatus.Text = "Failed Reading Holding Registers [1220 - 1237]";
                        }
                        else
                            hartStatus.Text = "Failed Reading Holding Registers [282 - 285]";
                    }
                    else
                        hartStatus.Text = "Failed Reading Holding Registers [1254 - 1259]";
                }
                else
                    hartStatus.Text = "Failed Reading Holding Registers [1000 - 1017]";
            }
            else
                hartStatus.Text = "Failed Reading Holding Registers [300 - 304]";
            // Reached after any failed read. The status from the failing step is left for the user
            // to see.
            return false;
        }

        /// <summary>
        /// Reads eight VEGA parameter groups with `READ_OHMART_VEGA`, in the order given by the
        /// status texts: length unit, probe length, application parameters, dielectric constant,
        /// false signal suppression, HART variables, level adjustment and interface adjustment.
        /// Each is sent only after the previous one succeeded, and only the first failure is
        /// reported.
        /// </summary>
        public bool refreshAllValuesVega()
        {
            // Every request is a six-byte payload. All eight share their first four bytes and
            // differ only in the last two.
            byte[] startAddr = { (byte)0x01, (byte)0x05, (byte)0x03, (byte)0xfc, (byte)0x00, (byte)0x92 };
            hartStatus.Text = "Reading Length Unit";
            if (sendHARTCommand(HARTFrame.HARTCmd.READ_OHMART_VEGA, min_preamble, startAddr, device_id, getPollingAddress(), getTimeout()))
            {
                // A new array is created for each step rather than changing bytes in place. Each
                // step's request therefore stays a full six-byte literal that can be read on its
                // own.
                startAddr = new byte[] { (byte)0x01, (byte)0x05, (byte)0x03, (byte)0xfc, (byte)0x00, (byte)0xa1 };
                hartStatus.Text = "Reading Probe Length";
                if (sendHARTCommand(HARTFrame.HARTCmd.READ_OHMART_VEGA, min_preamble, startAddr, device_id, getPollingAddress(), getTimeout()))
                {
                    startAddr = new byte[] { (byte)0x01, (byte)0x05, (byte)0x03, (byte)0xfc, (byte)0x00, (byte)0x9e };
                    hartStatus.Text = "Reading Application Parameters";
                    if (sendHARTCommand(HARTFrame.HARTCmd.READ_OHMART_VEGA, min_preamble, startAddr, device_id, getPollingAddress(), getTimeout()))
                    {
                        startAddr = new byte[] { (byte)0x01, (byte)0x05, (byte)0x03, (byte)0xfc, (byte)0x01, (byte)0x31 };
                        hartStatus.Text = "Reading Dielectric Constant, medium";
                        if (sendHARTCommand(HARTFrame.HARTCmd.READ_OHMART_VEGA, min_preamble, startAddr, device_id, getPollingAddress(), getTimeout()))
                        {
                            startAddr = new byte[] { (byte)0x01, (byte)0x05, (byte)0x03, (byte)0xfc, (byte)0x00, (byte)0x84 };
                            hartStatus.Text = "Reading False Signal Suppression";
                            if (sendHARTCommand(HARTFrame.HARTCmd.READ_OHMART_VEGA, min_preamble, startAddr, device_id, getPollingAddress(), getTimeout()))
                            {
                                startAddr = new byte[] { (byte)0x01, (byte)0x05, (byte)0x03, (byte)0xfc, (byte)0x00, (byte)0xe8 };
                                hartStatus.Text = "Reading HART Variables";
                                if (sendHARTCommand(HARTFrame.HARTCmd.READ_OHMART_VEGA, min_preamble, startAddr, device_id, getPollingAddress(), getTimeout()))
                                {
                                    startAddr = new byte[] { (byte)0x01, (byte)0x05, (byte)0x03, (byte)0xfc, (byte)0x00, (byte)0xaa };
                                    hartStatus.Text = "Reading Level Adjustment";
                                    if (sendHARTCommand(HARTFrame.HARTCmd.READ_OHMART_VEGA, min_preamble, startAddr, device_id, getPollingAddress(), getTimeout()))
                                    {
                                        startAddr = new byte[] { (byte)0x01, (byte)0x05, (byte)0x03, (byte)0xfc, (byte)0x00, (byte)0xb0 };
                                        hartStatus.Text = "Reading Interface Adjustment";
                                        if (sendHARTCommand(HARTFrame.HARTCmd.READ_OHMART_VEGA, min_preamble, startAddr, device_id, getPollingAddress(), getTimeout()))
                                        {
                                            hartStatus.Text = "Success";
                                            return true;
                                        }
                                        else
                                            hartStatus.Text = "Failed Reading Interface Adjustment";
                                    }
                                    else
                                        hartStatus.Text = "Failed Reading Level Adjustment";
                                }
                                else
                                    hartStatus.Text = "Failed Reading HART Variables";
                            }
                            else
                                hartStatus.Text = "Failed Reading False Signal Suppression";
                        }
                        else
                            hartStatus.Text = "Failed Reading Dielectric Constant, medium";
                    }
                    else
                        hartStatus.Text = "Failed Reading Application Parameters";
                }
                else
                    hartStatus.Text = "Failed Reading Probe Length";
            }
            else
                hartStatus.Text = "Failed Reading Length Unit";
            // False means `hartStatus` holds the step that failed. Any data received from earlier
            // successful steps is not undone here.
            return false;
        }
    }
}
