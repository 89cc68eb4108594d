/*
 * Translates between device enumeration codes and the positions or texts of the form's combo
 * boxes, checks typed probe and level values against ranges that depend on the selected length
 * unit, and writes or reads device settings through sendHARTCommand. The Set handlers validate
 * every field first and return before any traffic if one fails. They then call lockInput, send a
 * chain of commands where each step runs only while the shared status flag is still true, read the
 * settings back, and call unlockInput. hartStatus always holds the latest step text, so after a
 * failure it shows the failing step. The mapping helpers come in set/get pairs that must stay
 * exact inverses of each other.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmGW_HART_provisioning : Form, IToolkitForm
    {
        // Enum functions

        /*setPVsource():
         *  Sets the primary variable source from the enum value,
         *  skipping the three device specific values above 5
         */
        private void setPVsource(int enumValue)
        {
            
            // Device codes above 5 sit three places higher than their list index. For example,
            // enum 9 becomes index 6, and getPVsource maps index 6 back to 9.
            if (enumValue > 5)  // Skip device specific
            {
                enumValue = enumValue - 3;
            }

            // A code past the end of the list clears the selection instead of throwing.
            if (enumValue < pvsource.Items.Count)
            {
                pvsource.SelectedIndex = enumValue;
            }
            else
            {
                pvsource.SelectedIndex = -1;
            }
        }

        private int getPVsource()
        {
            // An empty selection is replaced by the first item, so reading the value also changes
            // what the form shows. It then reports 0.
            if (-1 == pvsource.SelectedIndex)
            {
                pvsource.SelectedIndex = 0;
                return 0;
            }
            
            int index = pvsource.SelectedIndex;

            // This is the inverse of the shift in setPVsource: index 6 is sent as 9 and index 8 as
            // 11.
            if (index > 5)  // Skip device specific
            {
                index = index + 3;
            }
            return index;
        }

        /*setSVsource():
         *  Sets the secondary variable source from the enum value,
         *  skipping the three device specific values above 5
         */
        private void setSVsource(int enumValue)
        {
            // The shift matches setPVsource. Enum 10 becomes index 7.
            if (enumValue > 5)  // Skip device specific
            {
                enumValue = enumValue - 3;
            }
            
            // Out-of-range codes leave no item selected.
            if (enumValue < svsource.Items.Count)
            {
                svsource.SelectedIndex = enumValue;
            }
            else
            {
                svsource.SelectedIndex = -1;
            }
        }

        private int getSVsource()
        {
            // With no selection, the first item is selected and 0 is returned, as in getPVsource.
            if (-1 == svsource.SelectedIndex)
            {
                svsource.SelectedIndex = 0;
                return 0;
            }

            int index = svsource.SelectedIndex;

            // Index 7 goes back to enum 10. This keeps setSVsource and getSVsource symmetric.
            if (index > 5)  // Skip device specific
            {
                index = index + 3;
            }
            return index;
        }

        /*setProbeType():
         *  Sets the probe type selection from the enum value
         *      0 - 5   -> 0 - 5
         *      10 - 13 -> 6 - 9
         *      20 - 21 -> 10 - 11
         *      30 - 33 -> 12 - 15
         *      40 - 41 -> 16 - 17
         *      others  -> none
         */
        private void setProbeType(uint enumValue)
        {
            // Codes come in groups with gaps, and each group is shifted down onto consecutive list
            // positions. For example, 31 - 18 gives index 13. Any code in a gap, or above 41,
            // clears the selection. Both the explicit cases and the default do this.
            switch (enumValue)
            {
                default:
                    probeType.SelectedIndex = -1;
                    break;
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    probeType.SelectedIndex = (int)enumValue;
                    break;
                case 6:
                case 7:
                case 8:
                case 9:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                    // These codes fall in the gaps between groups, so they have no list entry.
                    // This case does the same as default.
                    probeType.SelectedIndex = -1;                        
                    break;
                case 10:
                case 11:
                case 12:
                case 13:
                    // 10 to 13 become positions 6 to 9.
                    probeType.SelectedIndex = (int)enumValue - 4;
                    break;
                case 20:
                case 21:
                    // 20 and 21 become positions 10 and 11.
                    probeType.SelectedIndex = (int)enumValue - 10;
                    break;
                case 30:
                case 31:
                case 32:
                case 33:
                    // 30 to 33 become positions 12 to 15.
                    probeType.SelectedIndex = (int)enumValue - 18;
                    break;
                case 40:
                case 41:
                    // 40 and 41 become positions 16 and 17.
                    probeType.SelectedIndex = (int)enumValue - 24;
                    break;
            }
        }

        private int getProbeType()
        {
            // This is the inverse of setProbeType. For example, index 13 + 18 returns code 31. No
            // selection (-1), or any index above 17, resets the combo to its first item and
            // returns 0.
            switch (probeType.SelectedIndex)
            {
                default:
                    probeType.SelectedIndex = 0;
                    return probeType.SelectedIndex;                        
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    return probeType.SelectedIndex;
                case 6:
                case 7:
                case 8:
                case 9:
                    // Positions 6 to 9 go back to codes 10 to 13.
                    return probeType.SelectedIndex + 4;
                case 10:
                case 11:
                    // Positions 10 and 11 go back to codes 20 and 21.
                    return probeType.SelectedIndex + 10;
                case 12:
                case 13:
                case 14:
                case 15:
                    // Positions 12 to 15 go back to codes 30 to 33.
                    return probeType.SelectedIndex + 18;
                case 16:
                case 17:
                    // Positions 16 and 17 go back to codes 40 and 41.
                    return probeType.SelectedIndex + 24;
            }
        }

        /*setHARTvalue():
         *  Sets the HART value based on enum in C and HART variable
         *      0: Distance to the level        -> Distance to level
         *      1: Level in percent             -> Percent, level
         *      2: Linearized percentage value  -> Lin. percent, level
         *      3: Scaled level                 -> Scaled level
         *      4: Filling height of the level  -> Filling height of the level
         *      5: Measurement reliability      -> Meas. reliablility, level
         *      6: Distance to interface        -> Distance to the interface
         *      7: Interface in percent         -> Percentage, interface
         *      8: Linearized percentage        -> Lin. percentage, interface
         *      9: Scaled interface             -> Scaled interface
         *      10: Filling height of interface -> Filling height to the interface
         *      11: Meas. reliability interface -> Meas. reliability, interface
         *      12: Uldist                      -> Upper layer thickness
         *      14: Electronics temperature     -> Electronics temperature
         */
        private void setHARTValue(int index, int enumValue)
        {
            // Slot 1, 2 and 3 pick the secondary, third and fourth variable combos. Every other
            // index, including 0 and negative values, targets the primary one.
            ComboBox selector;
            switch (index)
            {
                default:
                    selector = pvvalue;
                    break;
                case 1:
                    selector = svvalue;
                    break;
                case 2:
                    selector = tvvalue;
                    break;
                case 3:
                    selector = qvvalue;
                    break;
            }

            // The selection is made by display text, not by position, so each string here must
            // match its case in getHARTValue character for character. Code 13 has no case, and
            // neither does anything above 14, so both clear the selection.
            switch (enumValue)
            {
                default:
                    selector.SelectedIndex = -1;
                    break;
                case 0:
                    selector.Text = "Distance to level";
                    break;
                case 1:
                    selector.Text = "Percent, level";
                    break;
                case 2:
                    selector.Text = "Lin. percent, level";
                    break;
                case 3:
                    selector.Text = "Scaled level";
                    break;
                case 4:
                    selector.Text = "Filling height of the level";
                    break;
                case 5:
                    selector.Text = "Meas. reliablility, level";
                    break;
                case 6:
                    selector.Text = "Distance to the interface";
                    break;
                case 7:
                    selector.Text = "Percentage, interface";
                    break;
                case 8:
                    selector.Text = "Lin. percentage, interface";
                    break;
                case 9:
                    selector.Text = "Scaled interface";
                    break;
                case 10:
                    selector.Text = "Filling height to the interface";
                    break;
                case 11:
                    selector.Text = "Meas. reliability, interface";
                    break;
                case 12:
                    selector.Text = "Upper layer thickness";
                    break;
                case 14:
                    selector.Text = "Electronics temperature";
                    break;
            }
        }

        private int getHARTValue(int index)
        {
            // The slot selection is the same as in setHARTValue, so a given index always reads the
            // combo that the setter wrote.
            ComboBox selector;
            switch (index)
            {
                default:
                    selector = pvvalue;
                    break;
                case 1:
                    selector = svvalue;
                    break;
                case 2:
                    selector = tvvalue;
                    break;
                case 3:
                    selector = qvvalue;
                    break;
            }

            // The current text is mapped back to its code. If the text matches none of the cases,
            // for example when it is empty, the combo is reset to the first text and 0 is
            // returned. Code 13 is never produced.
            switch (selector.Text)
            {
                default:
                    selector.Text = "Distance to level";
                    return 0;
                case "Distance to level":
                    return 0;
                case "Percent, level":
                    return 1;
                case "Lin. percent, level":
                    return 2;
                case "Scaled level":
                    return 3;
                case "Filling height of the level":
                    return 4;
                case "Meas. reliablility, level":
                    return 5;
                case "Distance to the interface":
                    return 6;
                case "Percentage, interface":
                    return 7;
                case "Lin. percentage, interface":
                    return 8;
                case "Scaled interface":
                    return 9;
                case "Filling height to the interface":
                    return 10;
                case "Meas. reliability, interface":
                    return 11;
                case "Upper layer thickness":
                    return 12;
                case "Electronics temperature":
                    return 14;
            }
        }

        // Probe Model functions

        private byte mgntrl_Get705ProbeModel(int index)
        {
            // 255 marks a list position with no 705 model code. The caller in btnSetBasicConfig
            // skips sending when it gets 255.
            byte model;
            switch (index)
            {
                // Any index other than 0 or 1 ends up here. That includes -1 when nothing is
                // selected.
                default:
                    model = 255;
                    break;
                case 0:
                    model = 26;
                    break;
                case 1:
                    model = 27;
                    break;
            }            
            return model;
        }

        private byte mgntrl_Get706ProbeModel(int index)
        {
            byte model;
            // The list position maps to a 706 model code. The codes skip 3, 5, 12 to 14 and 18, so
            // after position 2 the two numbers differ. For example, position 10 gives code 15. 255
            // marks an unknown position.
            switch (index)
            {
                default:
                    model = 255;
                    break;
                case 0:
                    model = 0;
                    break;
                case 1:
                    model = 1;
                    break;
                case 2:
                    model = 2;
                    break;
                case 3:
                    model = 4;
                    break;
                case 4:
                    model = 6;
                    break;
                case 5:
                    model = 7;
                    break;
                case 6:
                    model = 8;
                    break;
                case 7:
                    model = 9;
                    break;
                case 8:
                    model = 10;
                    break;
                case 9:
                    model = 11;
                    break;
                case 10:
                    model = 15;
                    break;
                case 11:
                    model = 16;
                    break;
                case 12:
                    model = 17;
                    break;
                case 13:
                    model = 19;
                    break;
                case 14:
                    model = 20;
                    break;
                case 15:
                    model = 21;
                    break;
            }
            return model;
        }
        
        private void mgntrl_FillModelType706(byte modelCode)
        {
            // This is the inverse of mgntrl_Get706ProbeModel. For example, code 15 selects
            // position 10. A code without a case leaves the current selection unchanged rather
            // than clearing it.
            switch (modelCode)
            {
                default:
                    break;
                case 0:
                    cbProbeModel.SelectedIndex = 0;
                    break;
                case 1:
                    cbProbeModel.SelectedIndex = 1;
                    break;
                case 2:
                    cbProbeModel.SelectedIndex = 2;
                    break;
                case 4:
                    cbProbeModel.SelectedIndex = 3;
                    break;
                case 6:
                    cbProbeModel.SelectedIndex = 4;
                    break;
                case 7:
                    cbProbeModel.SelectedIndex = 5;
                    break;
                case 8:
                    cbProbeModel.SelectedIndex = 6;
                    break;
                case 9:
                    cbProbeModel.SelectedIndex = 7;
                    break;
                case 10:
                    cbProbeModel.SelectedIndex = 8;
                    break;
                case 11:
                    cbProbeModel.SelectedIndex = 9;
                    break;
                case 15:
                    cbProbeModel.SelectedIndex = 10;
                    break;
                case 16:
                    cbProbeModel.SelectedIndex = 11;
                    break;
                case 17:
                    cbProbeModel.SelectedIndex = 12;
                    break;
                case 19:
                    cbProbeModel.SelectedIndex = 13;
                    break;
                case 20:
                    cbProbeModel.SelectedIndex = 14;
                    break;
                case 21:
                    cbProbeModel.SelectedIndex = 15;
                    break;
            }
        }

        // Level Units functions
        
        private void mgntrl_UpdateLevelUnits()
        {
            // The unit shown comes from the stored length-unit value, mg_HART_LengthUnit, turned
            // into its display string.
            string unitString = HARTFrame.getUnitString(mg_HART_LengthUnit);

            // The text is applied only if it is a list entry. Otherwise the selection is cleared,
            // so no unlisted text is left in the box.
            if (!string.IsNullOrEmpty(unitString) &&
                cbLevelUnits.Items.Contains(unitString))
            {
                cbLevelUnits.Text = unitString;
            }
            else
            {
                cbLevelUnits.SelectedIndex = -1;
            }

            // Removing the handler before adding it keeps exactly one subscription, however many
            // times this method runs. Removing a handler that is not attached does nothing.
            cbLevelUnits.SelectedIndexChanged -= cbLevelUnits_SelectedIndexChanged;
            cbLevelUnits.SelectedIndexChanged += cbLevelUnits_SelectedIndexChanged;
        }

        private bool isUnitMetric(HARTFrame.HARTUnit unitCode)
        {
            // Only these three units count as metric. INCH, and any other or unrecognised code,
            // falls into the imperial branch of the range checks.
            return unitCode == HARTFrame.HARTUnit.METER || unitCode == HARTFrame.HARTUnit.CENTIMETER || unitCode == HARTFrame.HARTUnit.MILLIMETER;
        }

        private bool isProbeLengthValid(float value)
        {
            // The unit comes from the form's level-units combo. A value is therefore judged in the
            // unit the user currently has selected.
            HARTFrame.HARTUnit unitCode = HARTFrame.getUnitCode(cbLevelUnits.Text);

            if (isUnitMetric(unitCode))
            {      // Expecting range: 0.3 to 30 m
                // Metric input is converted to meters before the bounds are compared, so 50 cm
                // (0.5 m) passes and 20 cm (0.2 m) fails.
                float valueInMeters = convert_units_to_meters(value, unitCode);
                // Both bounds are inclusive: exactly 0.3 m or exactly 30 m is accepted.
                if ((0.3f > valueInMeters) || (30.0f < valueInMeters))
                {
                    return false;
                }
            }
            else
            {                        // Expecting range: 1 to 100 ft
                // A non-metric unit other than INCH is taken as feet, with no conversion.
                float valueInFeet = value;
                if (HARTFrame.HARTUnit.INCH == unitCode)
                {
                    // For example, 60 in becomes 5 ft and passes, while 6 in becomes 0.5 ft and
                    // fails the 1 ft minimum.
                    valueInFeet /= 12.0f;  // Convert inches to feet
                }
                if ((1.0f > valueInFeet) || (100.0f < valueInFeet))
                {
                    return false;
                }
            }
            return true;
        }

        private bool isLevelOffsetValid(float value)
        {
            // The unit handling here is the same as in isProbeLengthValid. Only the bounds differ.
            HARTFrame.HARTUnit unitCode = HARTFrame.getUnitCode(cbLevelUnits.Text);

            if (isUnitMetric(unitCode))
            {      // Expecting range: -7.6 to 22.9 m
                float valueInMeters = convert_units_to_meters(value, unitCode);
                // A negative offset down to -7.6 m is allowed. Both ends are inclusive.
                if ((-7.6f > valueInMeters) || (22.9f < valueInMeters))
                {
                    return false;
                }
            }
            else
            {                        // Expecting range: -25 to 75 ft
                float valueInFeet = value;
                if (HARTFrame.HARTUnit.INCH == unitCode)
                {
                    // For example, 300 in becomes 25 ft, which is accepted, and -312 in becomes
                    // -26 ft, which is rejected.
                    valueInFeet /= 12.0f;  // Convert inches to feet
                }
                if ((-25.0f > valueInFeet) || (75.0f < valueInFeet))
                {
                    return false;
                }
            }
            return true;
        }

        private bool isUpperDielectricValid(float value)
        {
            // The value has no unit, so the selected length unit plays no part. Both 1.2 and 10
            // are accepted.
            if ((1.2f > value) || (10.0f < value))
            {
                return false;
            }
            return true;
        }

        private bool isLowerRangeValid(float value)
        {
            // The lower and upper range checks use identical bounds and unit handling.
            HARTFrame.HARTUnit unitCode = HARTFrame.getUnitCode(cbLevelUnits.Text);

            if (isUnitMetric(unitCode))
            {      // Expecting range: -7.6 to 53 m
                float valueInMeters = convert_units_to_meters(value, unitCode);
                // For example, 5300 cm is 53 m and is still accepted, while 5400 cm is not.
                if ((-7.6f > valueInMeters) || (53.0f < valueInMeters))
                {
                    return false;
                }
            }
            else
            {                        // Expecting range: -25 to 175 ft
                float valueInFeet = value;
                if (HARTFrame.HARTUnit.INCH == unitCode)
                {
                    valueInFeet /= 12.0f;  // Convert inches to feet
                }
                // For example, 2100 in is 175 ft and is accepted.
                if ((-25.0f > valueInFeet) || (175.0f < valueInFeet))
                {
                    return false;
                }
            }
            return true;
        }

        private bool isUpperRangeValid(float value)
        {
            // The bounds match isLowerRangeValid exactly, so the same value is valid for either
            // end.
            HARTFrame.HARTUnit unitCode = HARTFrame.getUnitCode(cbLevelUnits.Text);

            // Expecting range: -7.6 to 53 m
            if (isUnitMetric(unitCode))             
            {
                float valueInMeters = convert_units_to_meters(value, unitCode);
                if ((-7.6f > valueInMeters) || (53.0f < valueInMeters))
                {
                    return false;
                }
            }
            else    // Expecting range: -25 to 175 ft
            {
                float valueInFeet = value;
                if (HARTFrame.HARTUnit.INCH == unitCode)
                {
                    valueInFeet /= 12.0f;  // Convert inches to feet
                }
                // Inches are divided by 12 first, so 2112 in (176 ft) is rejected.
                if ((-25.0f > valueInFeet) || (175.0f < valueInFeet))
                {
                    return false;
                }
            }

            return true;
        }

        private bool isSensitivityValid(byte value)
        {
            // A byte is never negative, so in practice only the upper limit rejects anything.
            // byte.TryParse in the caller already limits input to 0 to 255, and this check narrows
            // that to 0 to 100.
            if ((0 > value) || (100 < value))
            {       // Expecting range: 0 to 100 strength units
                return false;
            }
            return true;
        }

        private bool isLevelTrimValid(float value)
        {
            // As in the other length checks, the unit comes from the form's combo, not from the
            // device.
            HARTFrame.HARTUnit unitCode = HARTFrame.getUnitCode(cbLevelUnits.Text);

            // Expecting range: -0.6 to 0.6 m
            if (isUnitMetric(unitCode)) 
            {
                float valueInMeters = convert_units_to_meters(value, unitCode);
                // For example, 50 cm is 0.5 m and passes, and 70 mm is 0.07 m and passes. 61 cm
                // fails.
                if ((-0.6f > valueInMeters) || (0.6f < valueInMeters))
                {
                    return false;
                }
            }
            else        // Expecting range: -2 to 2 ft
            {      
                float valueInFeet = value;
                if (HARTFrame.HARTUnit.INCH == unitCode)
                {
                    // For example, -18 in becomes -1.5 ft and passes, while 30 in becomes 2.5 ft
                    // and fails.
                    valueInFeet /= 12.0f;  // Convert inches to feet
                }
                if ((-2.0f > valueInFeet) || (2.0f < valueInFeet))
                {
                    return false;
                }
            }

            return true;
        }

        private bool isLevelThreshValueValid(byte value)
        {
            // The range rule is the same as for sensitivity: the parse step allows 0 to 255 and
            // this check accepts only up to 100.
            if ((0 > value) || (100 < value))
            {       // Expecting range: 0 to 100 strength units
                return false;
            }
            return true;
        }

        /*cbProbeModel_SelectedIndexChanged():
         *  Enables Coating if probe model contains 7YF
         */
        private void cbProbeModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // During a refresh, the coating combo keeps its enabled state, but the label below is
            // updated either way. The test is a case-sensitive substring match on the displayed
            // model text.
            if (!bRefreshing)
            {
                if (cbProbeModel.Text.Contains("7YF"))
                {
                    cbProbeCoating.Enabled = true;
                }
                else
                {
                    cbProbeCoating.Enabled = false;
                }
            }
            // The label follows the model text even while refreshing, so it can differ from the
            // combo's enabled state until the refresh ends.
            if (cbProbeModel.Text.Contains("7YF"))
            {
                lblProbeCoating.Enabled = true;
            }
            else
            {
                lblProbeCoating.Enabled = false;
            }
        }

        /*cbMeasurementType_SelectedIndexChanged():
         *  Enables Upper Dielectric textbox if "Interface and Level" measurement type is selected
         */
        private void cbMeasurementType_SelectedIndexChanged(object sender, EventArgs e)
        {            
            // This is an exact, case-sensitive comparison with the displayed text. Any other
            // measurement type disables the field.
            bool enabled = ("Interface and Level" == cbMeasurementType.Text) ? true : false;

            if (!bRefreshing)
            {
                // While refreshing, the textbox's enabled state is left for the refresh code to
                // set.
                tbUpperDielectric.Enabled = enabled;
            }

            lblUpperDielectric.Enabled = enabled;

            if (!enabled)
            {
                // The text is cleared even during a refresh. btnSetBasicConfig parses it only
                // while the textbox is enabled, so an empty box is never read in other modes.
                tbUpperDielectric.Text = "";
            }
        }

        /*chkbx705Adaptor_CheckedChanged():
         *  Modifies the probe list choices based off of Adaptor selection
         */
        private void chkbx705Adaptor_CheckedChanged(object sender, EventArgs e)
        {
            // Swapping the bound list changes what each position means. mgntrl_Get705ProbeModel
            // and mgntrl_Get706ProbeModel interpret the same SelectedIndex against the list bound
            // at that moment, and the choice between them follows this checkbox.
            cbProbeModel.DataSource = chkbx705Adaptor.Checked ? mg_model705 : mg_model706;           
        }


        // HART Comms
        private void btnSetLongTag_Click(object sender, EventArgs e)
        {
            hartStatus.Text = "Setting Long Tag";
                        
            // The write payload is a leading byte 8, then the UTF-8 tag bytes, then zero padding
            // of 33 minus the tag's character count. For example, "TANK1" gives 1 + 5 + 28 = 34
            // bytes.
            byte[] prefix = { 8 };
            byte[] phyload = System.Text.Encoding.UTF8.GetBytes(tbLongTag.Text);
            byte[] suffix = new byte[33 - tbLongTag.Text.Length];

            var payload = prefix.Concat(phyload).Concat(suffix).ToArray();

            // If the write fails, the handler stops here and no read-back is attempted.
            if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_MGNTRL_SETUP_WIZARD_PARAMS, min_preamble, payload,
                                 device_id, getPollingAddress(), getTimeout()))
            {
                hartStatus.Text = "Failed Setting Long Tag";
                return;
            }

            hartStatus.Text = "Reading Long Tag";
            // After a successful write, the tag is requested back. The status text says Success
            // only if both commands succeed.
            if (!sendHARTCommand(HARTFrame.HARTCmd.READ_LONG_TAG, min_preamble, null,
                                 device_id, getPollingAddress(), getTimeout()))
            {
                hartStatus.Text = "Failed Reading Long Tag";
                return;
            }
            hartStatus.Text = "Success";
        }

        private void btnSetBasicConfig_Click(object sender, EventArgs e)
        {
            // This stays 0 unless the upper-dielectric textbox is enabled and parses. It is sent
            // only in interface mode.
            float upperDielectricValue = 0;

            // All checks run before any device traffic, in form order. The first missing or
            // invalid field sets the message and returns before input is locked.
            if (-1 == cbMeasurementType.SelectedIndex)
            {
                hartStatus.Text = "Measurement Type: Missing";
                return;
            }
            if (-1 == cbLevelUnits.SelectedIndex)
            {
                hartStatus.Text = "Level Units: Missing";
                return;
            }
            if (-1 == cbProbeModel.SelectedIndex)
            {
                hartStatus.Text = "Probe Model: Missing";
                return;
            }
            // A coating is required only while its combo is enabled, which happens for models
            // whose text contains 7YF.
            if (cbProbeCoating.Enabled && -1 == cbProbeCoating.SelectedIndex)
            {
                hartStatus.Text = "Probe Coating: Missing";
                return;
            }
            if (-1 == cbProbeMount.SelectedIndex)
            {
                hartStatus.Text = "Probe Mount: Missing";
                return;
            }

            float probeLength = 0f;
            // float.TryParse uses the current culture, so the decimal separator must match the
            // user's locale.
            if (!float.TryParse(tbProbeLength.Text, out probeLength))
            {
                hartStatus.Text = "Probe Length: Missing or wrong data type (float)";
                return;
            }
            else if (!isProbeLengthValid(probeLength))
            {
                // The message gives 12 in as the low limit. isProbeLengthValid checks 1 ft after
                // dividing inches by 12, so the two agree.
                hartStatus.Text = "Probe Length: Outside Range, 12in to 100ft (30cm to 30m)";
                return;
            }

            float levelOffset = 0f;
            if (!float.TryParse(tbLevelOffset.Text, out levelOffset))
            {
                hartStatus.Text = "Level Offset: Missing or wrong data type (float)";
                return;
            }
            else if (!isLevelOffsetValid(levelOffset))
            {
                hartStatus.Text = "Level Offset: Outside Range, -25ft to 75ft (-7.6m to 22.9m)";
                return;
            }

            if (-1 == cbDielectricRange.SelectedIndex)
            {
                hartStatus.Text = "Dielectric Range: Missing";
                return;
            }

            // Parsing and range checking happen only when the textbox is enabled. Otherwise
            // upperDielectricValue keeps its 0.
            if (tbUpperDielectric.Enabled && !float.TryParse(tbUpperDielectric.Text, out upperDielectricValue))
            {
                hartStatus.Text = "Upper Dielectric: Missing or wrong data type (float)";
                return;
            } 
            else if (tbUpperDielectric.Enabled && !isUpperDielectricValid(upperDielectricValue))
            {
                hartStatus.Text = "Upper Dielectric: Outside Range (1.2 to 10)";
                return;
            }

            // This one-byte buffer is shared by every single-byte write. Each step overwrites
            // element 0 just before it sends.
            byte[] command_data = new byte[1];  // Changed somewhere, each function sets variable
            byte[] command_viton;
            // This flag chains the steps. After the first failure, every later step is skipped and
            // hartStatus keeps that failure's text.
            bool status = true;

            // There is no return between here and unlockInput, so input is always unlocked again,
            // whatever the outcome.
            lockInput();

            hartStatus.Text = "Setting Measurement Type";            
            // The measurement type is sent as its list position, so the combo's item order must
            // follow the device's code order.
            command_data[0] = (byte) cbMeasurementType.SelectedIndex;
            if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_MGNTRL_MEASUREMENT_TYPE, min_preamble, command_data,
                                    device_id, getPollingAddress(), getTimeout()))
            {
                status = false;
                hartStatus.Text = "Failed Setting Measurement Type";
            }
            
            if (status)
            {
                hartStatus.Text = "Setting Level Units";
                // The HARTUnit value found for the displayed unit text is sent as a single byte.
                command_data[0] = (byte) HARTFrame.getUnitCode(cbLevelUnits.Text);
                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_PV_UNITS, min_preamble, command_data,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Setting Level Units";
                }
            }

            if (status)
            {
                hartStatus.Text = "Setting 705 Adaptor";
                // This is a three-byte family command: 0xFD, sub-byte 9, then 1 or 0 for the
                // adaptor checkbox. ReadBasicConfig sends 253 (0xFD) with 8 to read it back.
                command_viton = new byte[3];
                command_viton[0] = 0xFD;
                command_viton[1] = 9;
                command_viton[2] = (byte)(chkbx705Adaptor.Checked ? 1 : 0);
                if (!sendHARTCommand(HARTFrame.HARTCmd.MGNTRL_DEVICE_FAMILY_COMMAND, min_preamble, command_viton,
                                        device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Setting 705 Adaptor";
                }
            }

            if (status)
            {
                // The probe-model command depends on the adaptor. The 705 path uses the family
                // command with sub-byte 11, and the 706 path uses a one-byte probe-model write.
                if (chkbx705Adaptor.Checked)
                {
                    hartStatus.Text = "Setting 705 Probe Model";

                    command_viton = new byte[4];
                    command_viton[0] = 0xFD;
                    command_viton[1] = 11;
                    command_viton[2] = 0;
                    command_viton[3] = mgntrl_Get705ProbeModel(cbProbeModel.SelectedIndex);

                    // A position with no model code (255) is skipped without sending and leaves
                    // status true. For example, position 2 in the 705 mapping gives 255.
                    if (255 != command_viton[3])
                    {
                        if (!sendHARTCommand(HARTFrame.HARTCmd.MGNTRL_DEVICE_FAMILY_COMMAND, min_preamble, command_viton,
                                            device_id, getPollingAddress(), getTimeout()))
                        {
                            status = false;
                            hartStatus.Text = "Failed Setting 705 Probe Model";
                        }
                    }
                }
                else
                {
                    hartStatus.Text = "Setting 706 Probe Model";

                    command_data[0] = mgntrl_Get706ProbeModel(cbProbeModel.SelectedIndex);

                    // The same skip on 255 applies to the 706 mapping.
                    if (255 != command_data[0])
                    {
                        if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_MGNTRL_PROBE_MODEL, min_preamble, command_data,
                                            device_id, getPollingAddress(), getTimeout()))
                        {
                            status = false;
                            hartStatus.Text = "Failed Setting 706 Probe Model";
                        }
                    }
                }
            }

            // The coating is written only for models whose text contains 7YF. The combo position
            // is sent as the coating value.
            if (status && cbProbeModel.Text.Contains("7YF"))
            {
                hartStatus.Text = "Setting Probe Coating";
                command_data[0] = (byte) cbProbeCoating.SelectedIndex;
                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_MGNTRL_PROBE_COATING, min_preamble, command_data,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Setting Probe Coating";
                }
            }

            if (status)
            {
                hartStatus.Text = "Setting Probe Mount";
                // The mount is sent as its list position, like the other single-byte selections.
                command_data[0] = (byte)cbProbeMount.SelectedIndex;
                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_MGNTRL_PROBE_MOUNT, min_preamble, command_data,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Setting Probe Mount";
                }
            }

            if (status)
            {
                hartStatus.Text = "Setting Probe Length";
                // The value goes out as typed, in the unit selected on the form, with no
                // conversion. ReverseBytes is applied before BitConverter.GetBytes to build the
                // four bytes that are sent.
                command_viton = BitConverter.GetBytes(ReverseBytes(probeLength));
                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_MGNTRL_PROBE_LENGTH, min_preamble, command_viton,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Setting Probe Length";
                }
            }

            if (status)
            {
                hartStatus.Text = "Setting Level Offset";
                // The level offset uses the same four-byte float encoding as the probe length.
                command_viton = BitConverter.GetBytes(ReverseBytes(levelOffset));
                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_MGNTRL_LEVEL_OFFSET, min_preamble, command_viton,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Setting Level Offset";
                }
            }

            if (status)
            {
                hartStatus.Text = "Setting Dielectric Range";
                // The dielectric range is sent as the list position of the chosen range.
                command_data[0] = (byte)cbDielectricRange.SelectedIndex;
                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_MGNTRL_DIELECTRIC_RANGE, min_preamble, command_data,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Setting Dielectric Range";
                }
            }

            // Only interface-and-level mode writes an upper dielectric. This matches the mode in
            // which the textbox is enabled and validated.
            if (status && "Interface and Level" == cbMeasurementType.Text)
            {
                hartStatus.Text = "Setting Upper Dielectric";

                // The payload is a leading 0, then the float's bytes in the reverse of
                // BitConverter's order, which is big-endian on a little-endian host. For example,
                // 2.0f gives BitConverter bytes 00 00 00 40, which are sent as 00 40 00 00 00.
                command_viton = new byte[5];
                command_viton[0] = (byte)0x00;

                var upperDielectric = new byte[4];
                upperDielectric = BitConverter.GetBytes(upperDielectricValue);
                command_viton[1] = (byte)upperDielectric[3];
                command_viton[2] = (byte)upperDielectric[2];
                command_viton[3] = (byte)upperDielectric[1];
                command_viton[4] = (byte)upperDielectric[0];

                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_MGNTRL_UPPER_DIELECTRIC, min_preamble, command_viton,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Setting Upper Dielectric";
                }
            }

            if (status)
            {
                // The value ReadBasicConfig returns is not used here. The status text then moves
                // on to the dynamic-variable read, whose result decides whether Success is shown.
                ReadBasicConfig();
                hartStatus.Text = "Reading Device Current and Dynamic Variables";
                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_CURRENT_AND_DYNAMIC_VARIABLES, min_preamble, null,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Reading Device Current and Dynamic Variables";
                }
                else
                {
                    hartStatus.Text = "Success";
                }
            }

            // This runs on every path past lockInput, including failures.
            unlockInput();
        }

        private void btnSetAdvancedConfig_Click(object sender, EventArgs e)
        {
            // Parsed as a byte, so only whole numbers 0 to 255 get past this step. Values such as
            // "50.5" or "-1" are rejected here.
            if (!byte.TryParse(tbSensitivity.Text, out var sensitivityValue))
            {
                hartStatus.Text = "Sensitivity: Missing or wrong data type (float)";
                return;
            }
            else if (!isSensitivityValid(sensitivityValue))
            {
                hartStatus.Text = "Sensitivity: Outside Range, 0 to 100 strength units";
                return;
            }

            // Unlike sensitivity and threshold, level trim is a float, and its range depends on
            // the selected length unit.
            if (!float.TryParse(tbLevelTrim.Text, out var levelTrimValue))
            {
                hartStatus.Text = "Level Trim: Missing or wrong data type (float)";
                return;
            }
            else if (!isLevelTrimValid(levelTrimValue))
            {
                hartStatus.Text = "Level Trim: Outside Range, -2.00ft to 2.00ft (-0.6m to 0.6m)";
                return;
            }

            // As with sensitivity, only whole numbers get through, and isLevelThreshValueValid
            // then caps them at 100.
            if (!byte.TryParse(tbLevelThreshValue.Text, out var levelThreshValue))
            {
                hartStatus.Text = "Level Threshold Value: Missing or wrong data type (float)";
                return;
            }
            else if (!isLevelThreshValueValid(levelThreshValue))
            {
                hartStatus.Text = "Level Threshold Value: Outside Range, 0 to 100 strength units";
                return;
            }

            bool status = true;
            // This buffer holds only the sensitivity byte. The later steps build their own arrays.
            byte[] command_data = new byte[1];  // Changed somewhere, each function sets variable
            // Input is locked only after all three fields have passed validation.
            lockInput();

            hartStatus.Text = "Setting Sensitivity";
            command_data[0] = sensitivityValue;
            if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_MGNTRL_SENSITIVITY, min_preamble, command_data,
                                    device_id, getPollingAddress(), getTimeout()))
            {
                status = false;
                hartStatus.Text = "Failed Setting Sensitivity";
            }


            if (status)
            {
                hartStatus.Text = "Setting Level Trim";
                // The trim uses the same four-byte encoding as the probe length: ReverseBytes
                // first, then BitConverter, with the unit taken from the form.
                byte[] command_viton = BitConverter.GetBytes(ReverseBytes(levelTrimValue));
                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_MGNTRL_LEVEL_TRIM, min_preamble, command_viton,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Setting Level Trim";
                }
            }

            if (status)
            {
                hartStatus.Text = "Setting Level Threshold";

                // The threshold write is preceded by a password write: byte 2, then HART_PASSWORD
                // encoded like the float values. The threshold is sent only if the password write
                // succeeds. Both failures show the same message.
                byte[] prefix = { 2 };
                byte[] password = BitConverter.GetBytes(ReverseBytes(HART_PASSWORD));
                byte[] phyload = prefix.Concat(password).ToArray();
                if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_MGNTRL_HART_PASSWORD, min_preamble, phyload,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Setting Level Threshold";
                }
                else
                {
                    // Two bytes are sent: 0, then the threshold. ReadAdvancedConfig requests the
                    // threshold with a single 0 byte, the same leading value.
                    byte[] payload = new byte[2];
                    payload[0] = 0x00;
                    payload[1] = levelThreshValue;

                    if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_MGNTRL_THRESHOLD_AMPLITUDES, min_preamble, payload,
                                        device_id, getPollingAddress(), getTimeout()))
                    {
                        status = false;
                        hartStatus.Text = "Failed Setting Level Threshold";
                    }
                }
            }

            if (status)
            {
                // The read-back result is not used, and the status text ends on the outcome of the
                // dynamic-variable read.
                ReadAdvancedConfig();
                hartStatus.Text = "Reading Device Current and Dynamic Variables";
                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_CURRENT_AND_DYNAMIC_VARIABLES, min_preamble, null,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Reading Device Current and Dynamic Variables";
                }
                else
                {
                    hartStatus.Text = "Success";
                }
            }

            unlockInput();
        }
        /// <summary>
        /// This is the read-back counterpart of btnSetBasicConfig, sending requests in nearly the
        /// same order. It stops at the first failing request and returns false, leaving that step's
        /// message in hartStatus.
        /// </summary>
        private bool ReadBasicConfig()
        {
            bool status = true;
            hartStatus.Text = "Reading Measurement Type";
            if (!sendHARTCommand(HARTFrame.HARTCmd.READ_MGNTRL_MEASUREMENT_TYPE, min_preamble, null,
                                device_id, getPollingAddress(), getTimeout()))
            {
                status = false;
                hartStatus.Text = "Failed Reading Measurement Type";
            }

            if (status)
            {
                hartStatus.Text = "Reading Device Information";
                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_DEVICE_INFORMATION, min_preamble, null,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Reading Device Information";
                }
            }

            if (status)
            {
                hartStatus.Text = "Reading 705 Adaptor";

                // This reads the adaptor flag with the same 0xFD (253) leading byte as the write,
                // using sub-byte 8 instead of 9.
                byte[] payload = { 253, 8 };
                if (!sendHARTCommand(HARTFrame.HARTCmd.MGNTRL_DEVICE_FAMILY_COMMAND, min_preamble, payload,
                                        device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Reading 705 Adaptor";
                }
            }

            if (status)
            {
                // The branch follows the checkbox at the moment this step runs. The adaptor read
                // above comes first in the sequence.
                if (chkbx705Adaptor.Checked)
                {
                    hartStatus.Text = "Reading 705 Probe Model";

                    // For the 705 probe-model read, the sub-byte is 10 and the third byte is 0.
                    // The write uses sub-byte 11 with the same 0.
                    byte[] payload = { 253, 10, 0 };
                    if (!sendHARTCommand(HARTFrame.HARTCmd.MGNTRL_DEVICE_FAMILY_COMMAND, min_preamble, payload,
                                         device_id, getPollingAddress(), getTimeout()))
                    {
                        status = false;
                        hartStatus.Text = "Failed Reading Probe Model";
                    }
                }
                else      // Ohmart VEGA 
                {
                    hartStatus.Text = "Reading 706 Probe Model";
                    // The 706 path sends WRITE_OHMART_VEGA with no payload as its probe-model
                    // request.
                    if (!sendHARTCommand(HARTFrame.HARTCmd.WRITE_OHMART_VEGA, min_preamble, null,
                                        device_id, getPollingAddress(), getTimeout()))
                    {
                        status = false;
                        hartStatus.Text = "Failed Reading Probe Model";
                    }
                }
            }

            // The coating is requested only when the currently shown model text contains 7YF, the
            // same condition the write uses.
            if (status && cbProbeModel.Text.Contains("7YF"))
            {
                hartStatus.Text = "Reading Probe Coating";
                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_MGNTRL_PROBE_COATING, min_preamble, null,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Reading Probe Coating";
                }
            }

            if (status)
            {
                hartStatus.Text = "Reading Probe Mount";
                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_MGNTRL_PROBE_MOUNT, min_preamble, null,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Reading Probe Mount";
                }
            }

            if (status)
            {
                hartStatus.Text = "Reading Probe Length";
                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_MGNTRL_PROBE_LENGTH, min_preamble, null,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Reading Probe Length";
                }
            }

            if (status)
            {
                hartStatus.Text = "Reading Level Offset";
                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_MGNTRL_LEVEL_OFFSET, min_preamble, null,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Reading Level Offset";
                }
            }

            if (status)
            {
                hartStatus.Text = "Reading Dielectric Range";
                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_MGNTRL_DIELECTRIC_RANGE, min_preamble, null,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Reading Dielectric Range";
                }
            }

            // In interface mode only, a single 0 byte is sent, matching the leading 0 of the
            // upper-dielectric write.
            if (status && ("Interface and Level" == cbMeasurementType.Text))
            {
                hartStatus.Text = "Reading Upper Dielectric";

                byte[] phyload = { 0 };
                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_MGNTRL_UPPER_DIELECTRIC, min_preamble, phyload,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Reading Upper Dielectric";
                }
            }
            
            return status;
        }

        private bool ReadIOConfig()
        {
            bool status = true;

            hartStatus.Text = "Reading Device Information";
            // This consists of a single device-information request. The method returns whether
            // sendHARTCommand succeeded.
            if (!sendHARTCommand(HARTFrame.HARTCmd.READ_DEVICE_INFORMATION, min_preamble, null,
                                device_id, getPollingAddress(), getTimeout()))
            {
                status = false;
                hartStatus.Text = "Failed Reading Device Information";
            }
            return status;
        }

        /// <summary>
        /// Sensitivity, level trim and threshold are read in the same order they are written. The
        /// chain stops at the first failure.
        /// </summary>
        private bool ReadAdvancedConfig()
        {
            bool status = true;
           
            hartStatus.Text = "Reading Sensitivity";
            if (!sendHARTCommand(HARTFrame.HARTCmd.READ_MGNTRL_SENSITIVITY, min_preamble, null ,
                                device_id, getPollingAddress(), getTimeout()))
            {
                status = false;
                hartStatus.Text = "Failed Reading Sensitivity";
            }

            if (status)
            {
                hartStatus.Text = "Reading Level Trim";
                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_MGNTRL_LEVEL_TRIM, min_preamble, null,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Level Trim";
                }
            }

            if (status)
            {
                hartStatus.Text = "Reading Level Threshold";

                // A new byte array is zero-filled, so this sends the single 0 byte that also leads
                // the threshold write's payload.
                byte[] payload = new byte[1];
                if (!sendHARTCommand(HARTFrame.HARTCmd.READ_MGNTRL_THRESHOLD_AMPLITUDES, min_preamble, payload,
                                    device_id, getPollingAddress(), getTimeout()))
                {
                    status = false;
                    hartStatus.Text = "Failed Reading Level Threshold";
                }
            }

            return status;
        }

        /*valueFormattedInNewUnits():
         *  Sends back the value with the current units set
         */
        private string valueFormattedInNewUnits(float value, HARTFrame.HARTUnit unitsCode)
        {
            // The number of decimals depends on the unit. For example, 1.23456 m gives "1.235",
            // 12.34 in or cm gives "12.3", 1234.6 mm gives "1235", and any other unit, such as
            // feet, gives 3.14159 as "3.14". The current culture supplies the decimal separator,
            // matching float.TryParse in the Set handlers.
            switch (unitsCode)
            {
                case HARTFrame.HARTUnit.METER:
                    return value.ToString("0.0##");

                case HARTFrame.HARTUnit.INCH:
                case HARTFrame.HARTUnit.CENTIMETER:
                    return value.ToString("0.0");

                case HARTFrame.HARTUnit.MILLIMETER:
                    return value.ToString("0");

                default:
                    return value.ToString("0.0#");
            }
        }
    }
}
