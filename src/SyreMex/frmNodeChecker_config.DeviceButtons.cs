/*
 * Sets up the configuration form's controls for one device type, given as an int that is matched
 * against frmMain.DevType values. Each call first records whether the type differs from the
 * previous call's, then calls LockButtons. It then re-enables the check-in and refresh buttons,
 * picks the turbine or digital panel, and shows or hides the PACTware controls. A switch then
 * sets, for each device type, the check-in combo's style and list, the menu items, which group
 * boxes are enabled and which channel is selected. The form width is rescaled from fullSize only
 * when the type has changed, and types with no case fall through to UnlockAllButtons.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace SyreMex
{
    public partial class frmNodeChecker_config
    {
        /// <summary>
        /// Can be called again with the same type. The alwaysOn and sensorOn fields, and the scale
        /// factors applied to fullSize, feed the per-type choices below, so they should hold their
        /// current values before the call.
        /// </summary>
        public void UnlockButtonsForDeviceType(int type)
        {            
            // Captured before lastDevType is overwritten, so it compares against the previous
            // call. Every Size assignment below is gated on it; for example, a call for TFT
            // followed by another TFT call leaves the size alone the second time.
            bool idchanged = false;

            if (lastDevType != type)
            {
                idchanged = true;
            }
            
            // Updated for every type, including ones that reach the default branch, so the next
            // call compares against this one.
            lastDevType = type;

            // Runs before any per-type enabling, so every assignment in the switch is applied
            // after whatever LockButtons does. Moving this call below the switch would reverse
            // that order.
            LockButtons();

            // Set after LockButtons and before the switch, so these two controls are enabled here
            // whatever the device type.
            forceCheckin.Enabled = true;
            refreshbtn.Enabled = true;

            //Turbine
            if (type == (int)frmMain.DevType.TURBINE_FLOW)
            {
                // Turbine flow shows turbinebox in place of digitalbox. This step leaves exactly
                // one of the two visible, and the cases below change only their Enabled state.
                digitalbox.Visible = false;
                turbinebox.Visible = true;
            }
            else
            {
                // Every other type, including unknown ones, gets the digital panel.
                turbinebox.Visible = false;
                digitalbox.Visible = true;
            }

            //PACTware
            bool supp_PACTware = frmMain.SupportsRemotePACTware((frmMain.DevType)type, theParent.cur_pactware_MainVerNum, theParent.cur_pactware_RadioVerNum);

            // C# assignment is right-associative, so all twelve Visible and Enabled properties of
            // these six controls take supp_PACTware. That value comes from
            // frmMain.SupportsRemotePACTware, using the device type and the parent form's current
            // main and radio version numbers.
            pactware.Visible = pactware.Enabled = radarmaster.Visible = radarmaster.Enabled = txlabel.Visible = txlabel.Enabled = txlight.Visible = txlight.Enabled = rxlabel.Visible = rxlabel.Enabled = rxlight.Visible = rxlight.Enabled = supp_PACTware;

            // Hidden on every call. The Cortex HART, TFT and HART cases turn it back on, so
            // changing away from those types hides it again.
            hARTSensorConfigurationToolStripMenuItem.Visible = false;

            #region Switch        
            // Cases compare type against DevType values cast to int. A value matching none of them
            // reaches the default branch at the end.
            switch (type)
            {
                #region Cortex
                //3200A
                case (int)frmMain.DevType.Cortex:
                // ADT, Cortex and CORTEX_DIV share this branch; the inner if below is where they
                // differ.
                case (int)frmMain.DevType.ADT:
                //3200A Div
                case (int)frmMain.DevType.CORTEX_DIV:
                    // DropDownList limits the check-in interval to entries of normalCheckins.
                    // Branches that use DropDown also accept typed text.
                    checkinbox.DropDownStyle = ComboBoxStyle.DropDownList;
                    checkinbox.DataSource = normalCheckins;

                    // Every named branch sets these same eight menu items, each with its own
                    // pattern. A new device type needs all eight decided, or they keep whatever
                    // state they had before this call.
                    stateChangeLatchSettingsToolStripMenuItem.Enabled = true;
                    networkProvisioningToolStripMenuItem.Enabled = false;
                    digitalInputDebounceToolStripMenuItem.Enabled = true;
                    zeroCountersToolStripMenuItem.Enabled = true;
                    zeroTotalVolumeToolStripMenuItem.Enabled = false;
                    specificGravityToolStripMenuItem.Enabled = false;
                    floatScoutCalibrationToolStripMenuItem.Enabled = false;
                    editAdaptiveReportingSettingsToolStripMenuItem.Enabled = false;

                    //REGION - This is the section that enables/disables controls based on the device type
                    generalbox.Enabled = sensorpowerbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = digitalbox.Enabled = true;
                    // Even though generalbox is enabled above, its check-in, radio mode, sensor
                    // mode and channel B on-time rows are switched off. Each chained line disables
                    // a label, its input and its set button together.
                    lblcheckin.Enabled = checkinbox.Enabled = setcheckininterval.Enabled = false;
                    lblradiomode.Enabled = radiomodebox.Enabled = setradiomode.Enabled = false;
                    lblpowermode.Enabled = sensormodebox.Enabled = setsensormode.Enabled = false;
                    lblsensorontimeB.Enabled = sensoronboxB.Enabled = setsensorontimeB.Enabled = false;

                    #region this code will set analog scale enabled and channel selection per device variant
                    // ADT has no channel B: its scaling row is disabled, and B is unchecked and
                    // disabled, which leaves channel A as the selected channel.
                    if ((frmMain.DevType)type == frmMain.DevType.ADT)
                    {
                        lblscalingtypeB.Enabled = scaletypeboxB.Enabled = lblscalehighB.Enabled = scalehighboxB.Enabled = lblscalelowB.Enabled = scalelowboxB.Enabled = false;
                        chAbutton.Checked = true;
                        chBbutton.Enabled = false;
                        chBbutton.Checked = false;
                    }
                    else if ((frmMain.DevType)type == frmMain.DevType.CORTEX_DIV)
                    {
                        // Overrides the true assigned to these three boxes at the top of the
                        // branch. It works only because it comes after that assignment.
                        sensorpowerbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = false;
                    }
                    #endregion

                    // Both relay channel rows (label, mode box and set button) are off for all
                    // three Cortex variants.
                    lblchan1.Enabled = relay1mode.Enabled = relay1setmode.Enabled = lblchan2.Enabled = relay2mode.Enabled = relay2setmode.Enabled = false;

                    // sensorpowerpanel is disabled regardless of sensorOn here, unlike the TFT
                    // branches, which enable it while the sensor is off.
                    hartbox.Enabled = relaybox.Enabled = sensorpowerpanel.Enabled = false;

                    if (idchanged)
                    {
                        // New width is fullSize.Width times SENSOR_scale, truncated by the int
                        // cast; the height stays at full. For example, a 1000-pixel full width
                        // with a scale of 0.55 gives 550.
                        Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                    }
                    
                    modbusstepsbox.Visible = modbusstepsbox2.Visible = false; // do not need modbus steps for cortex

                    // alwaysOn takes precedence over sensorOn. It passes "Always On" and locks
                    // sensoronbox. Otherwise the label passed names the opposite of the current
                    // state, so sensorOn true gives "Turn Off".
                    if (alwaysOn)
                    {
                        sensoronbox.Enabled = false;
                        set_sensorpower("Always On");
                    }
                    else
                    {
                        sensoronbox.Enabled = true;

                        if (sensorOn)
                        {
                            set_sensorpower("Turn Off");
                        }
                        else
                        {
                            set_sensorpower("Turn On");
                        }
                    }

                    break;
                #endregion

                #region Cortex with HART
                // Both HART Cortex variants follow the plain Cortex setup, but enable hartbox,
                // disable the analog boxes and show the HART sensor configuration menu.
                case (int)frmMain.DevType.CORTEX_HART:
                case (int)frmMain.DevType.CORTEX_HART_DIV:
                    // Same fixed normalCheckins list as plain Cortex.
                    checkinbox.DropDownStyle = ComboBoxStyle.DropDownList;
                    checkinbox.DataSource = normalCheckins;

                    stateChangeLatchSettingsToolStripMenuItem.Enabled = true;
                    networkProvisioningToolStripMenuItem.Enabled = false;
                    digitalInputDebounceToolStripMenuItem.Enabled = true;
                    zeroCountersToolStripMenuItem.Enabled = true;
                    zeroTotalVolumeToolStripMenuItem.Enabled = false;
                    specificGravityToolStripMenuItem.Enabled = false;
                    floatScoutCalibrationToolStripMenuItem.Enabled = false;
                    editAdaptiveReportingSettingsToolStripMenuItem.Enabled = false;

                    //REGION - This is the section that enables/disables controls based on the device type
                    generalbox.Enabled = sensorpowerbox.Enabled = digitalbox.Enabled = hartbox.Enabled = true;
                    lblcheckin.Enabled = checkinbox.Enabled = setcheckininterval.Enabled = false;
                    lblradiomode.Enabled = radiomodebox.Enabled = setradiomode.Enabled = false;
                    lblpowermode.Enabled = sensormodebox.Enabled = setsensormode.Enabled = false;
                    lblsensorontimeB.Enabled = sensoronboxB.Enabled = setsensorontimeB.Enabled = false;

                    lblchan1.Enabled = relay1mode.Enabled = relay1setmode.Enabled = lblchan2.Enabled = relay2mode.Enabled = relay2setmode.Enabled = false;

                    // Unlike plain Cortex and ADT, the analog boxes stay off for every HART Cortex
                    // variant.
                    analogbox.Enabled = analogzerobox.Enabled = relaybox.Enabled = sensorpowerpanel.Enabled = false;

                    if (idchanged)
                    {
                        // Resized only on a type change, with the same SENSOR_scale width as the
                        // other sensor types.
                        Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                    }

                    modbusstepsbox.Visible = modbusstepsbox2.Visible = false;

                    // Re-shows the menu item hidden before the switch.
                    hARTSensorConfigurationToolStripMenuItem.Visible = true;

                    // Same three-way choice of sensor power label as the Cortex branch.
                    if (alwaysOn)
                    {
                        sensoronbox.Enabled = false;
                        set_sensorpower("Always On");
                    }
                    else
                    {
                        sensoronbox.Enabled = true;

                        if (sensorOn)
                        {
                            set_sensorpower("Turn Off");
                        }
                        else
                        {
                            set_sensorpower("Turn On");
                        }
                    }
                    break;
                #endregion

                #region TFT analog
                // Unlike Cortex, the check-in row is not switched off in this branch, and there is
                // no always-on mode.
                case (int)frmMain.DevType.TFT_ANALOG:
                    checkinbox.DropDownStyle = ComboBoxStyle.DropDownList;
                    checkinbox.DataSource = normalCheckins;

                    stateChangeLatchSettingsToolStripMenuItem.Enabled = true;
                    networkProvisioningToolStripMenuItem.Enabled = false;
                    digitalInputDebounceToolStripMenuItem.Enabled = true;
                    zeroCountersToolStripMenuItem.Enabled = true;
                    zeroTotalVolumeToolStripMenuItem.Enabled = false;
                    specificGravityToolStripMenuItem.Enabled = false;
                    floatScoutCalibrationToolStripMenuItem.Enabled = false;
                    editAdaptiveReportingSettingsToolStripMenuItem.Enabled = false;

                    //REGION - This is the section that enables/disables controls based on the device type
                    generalbox.Enabled = sensorpowerbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = digitalbox.Enabled = true;
                    // Only radio mode and sensor mode rows are disabled; the channel B on-time row
                    // is not touched here.
                    lblradiomode.Enabled = radiomodebox.Enabled = setradiomode.Enabled = false;
                    lblpowermode.Enabled = sensormodebox.Enabled = setsensormode.Enabled = false;

                    lblchan1.Enabled = relay1mode.Enabled = relay1setmode.Enabled = lblchan2.Enabled = relay2mode.Enabled = relay2setmode.Enabled = false;

                    // sensorpowerpanel is decided below from sensorOn rather than forced off.
                    hartbox.Enabled = relaybox.Enabled = false;

                    if (idchanged)
                    {
                        Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                    }

                    modbusstepsbox.Visible = modbusstepsbox2.Visible = false;

                    // The chained assignment sets both Checked and Enabled to false. Always-on
                    // therefore cannot be chosen, and the alwaysOn field is not consulted in this
                    // branch.
                    alwaysonsensor.Checked = alwaysonsensor.Enabled = false;

                    // The power panel is editable only while the sensor is off. sensorOn true
                    // disables it and passes "Turn Off"; false enables it and passes "Turn On".
                    if (sensorOn)
                    {
                        sensorpowerpanel.Enabled = false;
                        set_sensorpower("Turn Off");
                    }
                    else
                    {
                        sensorpowerpanel.Enabled = true;
                        set_sensorpower("Turn On");
                    }
                    break;
                #endregion

                #region TFT Rosemount
                //TFT Rosemount
                case (int)frmMain.DevType.TFT:
                    // TFT Rosemount is the mirror of ADT: channel B is forced, and channel A's
                    // scaling row is disabled.
                    checkinbox.DropDownStyle = ComboBoxStyle.DropDownList;
                    checkinbox.DataSource = normalCheckins;

                    stateChangeLatchSettingsToolStripMenuItem.Enabled = true;
                    networkProvisioningToolStripMenuItem.Enabled = false;
                    digitalInputDebounceToolStripMenuItem.Enabled = true;
                    zeroCountersToolStripMenuItem.Enabled = true;
                    zeroTotalVolumeToolStripMenuItem.Enabled = false;
                    specificGravityToolStripMenuItem.Enabled = false;
                    floatScoutCalibrationToolStripMenuItem.Enabled = false;
                    editAdaptiveReportingSettingsToolStripMenuItem.Enabled = false;

                    //REGION - This is the section that enables/disables controls based on the device type
                    generalbox.Enabled = sensorpowerbox.Enabled = digitalbox.Enabled = hartbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = true;
                    lblradiomode.Enabled = radiomodebox.Enabled = setradiomode.Enabled = false;
                    lblpowermode.Enabled = sensormodebox.Enabled = setsensormode.Enabled = false;

                    lblchan1.Enabled = relay1mode.Enabled = relay1setmode.Enabled = lblchan2.Enabled = relay2mode.Enabled = relay2setmode.Enabled = false;

                    // The whole channel A scaling row is disabled, including its set button.
                    lblscalingtypeA.Enabled = scaletypeboxA.Enabled = lblscalehighA.Enabled = scalehighboxA.Enabled = lblscalelowA.Enabled = scalelowboxA.Enabled = setscalevaluesA.Enabled = false;

                    // Channel B is selected, and A is unchecked and disabled, so B is the only
                    // selectable channel.
                    chBbutton.Checked = true;
                    chAbutton.Enabled = false;
                    chAbutton.Checked = false;

                    relaybox.Enabled = false;

                    if (idchanged)
                    {
                        Size = new Size((int)(fullSize.Width*SENSOR_scale), fullSize.Height);
                    }

                    modbusstepsbox.Visible = modbusstepsbox2.Visible = false;

                    // As in TFT_ANALOG, always-on is forced off, and the sensorOn field alone
                    // drives the power controls below.
                    alwaysonsensor.Checked = alwaysonsensor.Enabled = false;

                    // Re-shows the HART configuration menu for this variant.
                    hARTSensorConfigurationToolStripMenuItem.Visible = true;

                    // Same sensor-off-only editing of the power panel as TFT_ANALOG.
                    if (sensorOn)
                    {
                        sensorpowerpanel.Enabled = false;
                        set_sensorpower("Turn Off");
                    }
                    else
                    {
                        sensorpowerpanel.Enabled = true;
                        set_sensorpower("Turn On");
                    }
                    break;
                #endregion

                #region Relay node
                // Relay node enables relaybox and does not disable the relay channel rows, unlike
                // RSD. No sensor power label is set.
                case (int)frmMain.DevType.RELAY_NODE:
                    checkinbox.DropDownStyle = ComboBoxStyle.DropDownList;
                    checkinbox.DataSource = normalCheckins;

                    stateChangeLatchSettingsToolStripMenuItem.Enabled = false;
                    networkProvisioningToolStripMenuItem.Enabled = false;
                    digitalInputDebounceToolStripMenuItem.Enabled = false;
                    // Zero counters is the only one of the eight menu items enabled for this type.
                    zeroCountersToolStripMenuItem.Enabled = true;
                    zeroTotalVolumeToolStripMenuItem.Enabled = false;
                    specificGravityToolStripMenuItem.Enabled = false;
                    floatScoutCalibrationToolStripMenuItem.Enabled = false;
                    editAdaptiveReportingSettingsToolStripMenuItem.Enabled = false;

                    //REGION - This is the section that enables/disables controls based on the device type
                    generalbox.Enabled = relaybox.Enabled = digitalbox.Enabled = true;
                    lblradiomode.Enabled = radiomodebox.Enabled = setradiomode.Enabled = false;

                    // No sensor hardware boxes for this type: HART, sensor power and both analog
                    // boxes are off.
                    hartbox.Enabled = sensorpowerbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = false;

                    if (idchanged)
                    {
                        Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                    }

                    modbusstepsbox.Visible = modbusstepsbox2.Visible = false;
                    break;
                #endregion

                #region RSD
                //RSD
                case (int)frmMain.DevType.RSD:
                    checkinbox.DropDownStyle = ComboBoxStyle.DropDownList;
                    // RSD is the only type bound to RSDCheckins instead of normalCheckins.
                    checkinbox.DataSource = RSDCheckins;

                    stateChangeLatchSettingsToolStripMenuItem.Enabled = false;
                    // Network provisioning is the only one of the eight menu items enabled for
                    // RSD.
                    networkProvisioningToolStripMenuItem.Enabled = true;
                    digitalInputDebounceToolStripMenuItem.Enabled = false;
                    zeroCountersToolStripMenuItem.Enabled = false;
                    zeroTotalVolumeToolStripMenuItem.Enabled = false;
                    specificGravityToolStripMenuItem.Enabled = false;
                    floatScoutCalibrationToolStripMenuItem.Enabled = false;
                    editAdaptiveReportingSettingsToolStripMenuItem.Enabled = false;

                    //REGION - This is the section that enables/disables controls based on the device type
                    generalbox.Enabled = relaybox.Enabled = digitalbox.Enabled = true;
                    lblradiomode.Enabled = radiomodebox.Enabled = setradiomode.Enabled = false;

                    // relaybox is enabled, but both relay channel rows inside it are disabled.
                    lblchan1.Enabled = relay1mode.Enabled = relay1setmode.Enabled = lblchan2.Enabled = relay2mode.Enabled = relay2setmode.Enabled = false;

                    hartbox.Enabled = sensorpowerbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = false;

                    if (idchanged)
                    {
                        Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                    }

                    modbusstepsbox.Visible = modbusstepsbox2.Visible = false;
                    break;
                #endregion

                #region smartFlash Rosemount
                //SmartFlash Rosemount
                case (int)frmMain.DevType.SF_4_20mA:
                    // DropDown lets an interval be typed that is not in normalCheckins.
                    checkinbox.DropDownStyle = ComboBoxStyle.DropDown;
                    checkinbox.DataSource = normalCheckins;

                    stateChangeLatchSettingsToolStripMenuItem.Enabled = false;
                    networkProvisioningToolStripMenuItem.Enabled = true;
                    digitalInputDebounceToolStripMenuItem.Enabled = false;
                    zeroCountersToolStripMenuItem.Enabled = false;
                    zeroTotalVolumeToolStripMenuItem.Enabled = false;
                    // Specific gravity and adaptive reporting are enabled for this type.
                    specificGravityToolStripMenuItem.Enabled = true;
                    floatScoutCalibrationToolStripMenuItem.Enabled = false;
                    editAdaptiveReportingSettingsToolStripMenuItem.Enabled = true;

                    // Passes the 4-20 mA sentinel type to fastpoll.switchMap. MICROPILOT and MINI
                    // pass the same value, HART passes its own, and the other branches do not call
                    // it.
                    fastpoll.switchMap(frmSentinel.SentinelType.ANALOG_4_20mA);

                    //REGION - This is the section that enables/disables controls based on the device type
                    generalbox.Enabled = sensorpowerbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = true;

                    // Channel A is selected, and B is unchecked and disabled, as for ADT.
                    chAbutton.Checked = true;
                    chBbutton.Enabled = false;
                    chBbutton.Checked = false;


                    lblsensorontimeB.Enabled = sensoronboxB.Enabled = setsensorontimeB.Enabled = false;
                    // Channel B's scaling row is off, since only channel A is in use.
                    lblscalingtypeB.Enabled = scaletypeboxB.Enabled = lblscalehighB.Enabled = scalehighboxB.Enabled = lblscalelowB.Enabled = scalelowboxB.Enabled = false;

                    // Digital, HART, relay and sensor power panel are all off for this type.
                    hartbox.Enabled = digitalbox.Enabled = relaybox.Enabled = sensorpowerpanel.Enabled = false;

                    if(idchanged){
                        // Resized only on a type change, to the same SENSOR_scale width used by
                        // the other sensor types.
                        Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                    }

                    modbusstepsbox.Visible = modbusstepsbox2.Visible = false;

                    // Same three-way sensor power label choice as the Cortex branch.
                    if (alwaysOn)
                    {
                        sensoronbox.Enabled = false;
                        set_sensorpower("Always On");
                    }
                    else
                    {
                        sensoronbox.Enabled = true;

                        if (sensorOn)
                        {
                            set_sensorpower("Turn Off");
                        }
                        else
                        {
                            set_sensorpower("Turn On");
                        }
                    }

                    break;
                #endregion
                
                #region Micropilot
                case (int)frmMain.DevType.MICROPILOT:
                    // The main check-in combo is hidden and disabled, and checkinbox2 takes its
                    // place further down.
                    checkinbox.Visible = checkinbox.Enabled = false;

                    stateChangeLatchSettingsToolStripMenuItem.Enabled = false;
                    networkProvisioningToolStripMenuItem.Enabled = true;
                    digitalInputDebounceToolStripMenuItem.Enabled = false;
                    zeroCountersToolStripMenuItem.Enabled = false;
                    zeroTotalVolumeToolStripMenuItem.Enabled = false;
                    specificGravityToolStripMenuItem.Enabled = true;
                    floatScoutCalibrationToolStripMenuItem.Enabled = false;
                    editAdaptiveReportingSettingsToolStripMenuItem.Enabled = true;

                    fastpoll.switchMap(frmSentinel.SentinelType.ANALOG_4_20mA);

                    //REGION - This is the section that enables/disables controls based on the device type
                    generalbox.Enabled = true;

                    // These boxes are made visible, but their Enabled state is not set in this
                    // branch. gbPressureScout is also shown and enabled below.
                    sensorpowerbox.Visible = analogbox.Visible = analogzerobox.Visible = gbPressureScout.Visible = true;

                    // Channel A is forced and B is unchecked and disabled, as for the other 4-20
                    // mA types.
                    chAbutton.Checked = true;
                    chBbutton.Enabled = false;
                    chBbutton.Checked = false;


                    lblsensorontimeB.Enabled = sensoronboxB.Enabled = setsensorontimeB.Enabled = false;
                    lblscalingtypeB.Enabled = scaletypeboxB.Enabled = lblscalehighB.Enabled = scalehighboxB.Enabled = lblscalelowB.Enabled = scalelowboxB.Enabled = false;

                    // No sensor power label is set for this type.
                    hartbox.Enabled =  digitalbox.Enabled = relaybox.Enabled = sensorpowerpanel.Enabled = false;

                    if (idchanged)
                    {
                        // Resized only when the type changes.
                        Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                    }

                    modbusstepsbox.Visible = modbusstepsbox2.Visible = false;

                    // checkinbox2 is bound to miniAnalogCheckins in DropDown style, so typed
                    // values are accepted. MICROPILOT and MINI are the branches that set it up.
                    checkinbox2.DropDownStyle = ComboBoxStyle.DropDown;
                    checkinbox2.DataSource = miniAnalogCheckins;
                    checkinbox2.Visible = checkinbox2.Enabled = true;
                    gbPressureScout.Enabled = true;
                    // The additional settings menu is disabled here and in the MINI branch; no
                    // other case in this switch changes it.
                    additionalSettingsToolStripMenuItem.Enabled = false;
                    break;
                #endregion
                
                #region MiniFlash Rosemount
                //MiniFlash Rosemount
                case (int)frmMain.DevType.MINI:
                    // MINI matches MICROPILOT, except that gbPressureScout is enabled without
                    // being made visible in this branch.
                    checkinbox.Visible = checkinbox.Enabled = false;

                    stateChangeLatchSettingsToolStripMenuItem.Enabled = false;
                    networkProvisioningToolStripMenuItem.Enabled = true;
                    digitalInputDebounceToolStripMenuItem.Enabled = false;
                    zeroCountersToolStripMenuItem.Enabled = false;
                    zeroTotalVolumeToolStripMenuItem.Enabled = false;
                    specificGravityToolStripMenuItem.Enabled = true;
                    floatScoutCalibrationToolStripMenuItem.Enabled = false;
                    // Specific gravity and adaptive reporting are enabled, as for MICROPILOT.
                    editAdaptiveReportingSettingsToolStripMenuItem.Enabled = true;

                    // Same 4-20 mA map as the smartFlash and Micropilot branches.
                    fastpoll.switchMap(frmSentinel.SentinelType.ANALOG_4_20mA);

                    //REGION - This is the section that enables/disables controls based on the device type
                    generalbox.Enabled = true;

                    // Only Visible is set on these boxes; their Enabled state is not set here.
                    sensorpowerbox.Visible = analogbox.Visible = analogzerobox.Visible = true;

                    // Channel A is forced and B is unchecked and disabled.
                    chAbutton.Checked = true;
                    chBbutton.Enabled = false;
                    chBbutton.Checked = false;


                    lblsensorontimeB.Enabled = sensoronboxB.Enabled = setsensorontimeB.Enabled = false;
                    lblscalingtypeB.Enabled = scaletypeboxB.Enabled = lblscalehighB.Enabled = scalehighboxB.Enabled = lblscalelowB.Enabled = scalelowboxB.Enabled = false;

                    // No sensor power label is set for this type either.
                    hartbox.Enabled = digitalbox.Enabled = relaybox.Enabled = sensorpowerpanel.Enabled = false;

                    if (idchanged)
                    {
                        // Resized only when the type changes.
                        Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                    }

                    modbusstepsbox.Visible = modbusstepsbox2.Visible = false;

                    // Same typed-interval combo and list as the Micropilot branch.
                    checkinbox2.DropDownStyle = ComboBoxStyle.DropDown;
                    checkinbox2.DataSource = miniAnalogCheckins;
                    checkinbox2.Visible = checkinbox2.Enabled = true;
                    // Enabled here, but its visibility is left as it already was.
                    gbPressureScout.Enabled = true;
                    additionalSettingsToolStripMenuItem.Enabled = false;
                    break;
                #endregion
                    
                #region HART device
                case (int)frmMain.DevType.HART:
                    // DropDown allows a typed check-in interval for HART devices.
                    checkinbox.DropDownStyle = ComboBoxStyle.DropDown;
                    checkinbox.DataSource = normalCheckins;

                    stateChangeLatchSettingsToolStripMenuItem.Enabled = false;
                    networkProvisioningToolStripMenuItem.Enabled = true;
                    digitalInputDebounceToolStripMenuItem.Enabled = false;
                    zeroCountersToolStripMenuItem.Enabled = false;
                    zeroTotalVolumeToolStripMenuItem.Enabled = false;
                    specificGravityToolStripMenuItem.Enabled = false;
                    floatScoutCalibrationToolStripMenuItem.Enabled = false;
                    editAdaptiveReportingSettingsToolStripMenuItem.Enabled = true;

                    // Switches fastpoll to the HART sentinel map instead of the analog one.
                    fastpoll.switchMap(frmSentinel.SentinelType.HART);

                    //REGION - This is the section that enables/disables controls based on the device type
                    generalbox.Enabled = sensorpowerbox.Enabled = hartbox.Enabled = true;

                    lblsensorontimeB.Enabled = sensoronboxB.Enabled = setsensorontimeB.Enabled = false;

                    // The HART device uses none of the analog or digital input boxes.
                    digitalbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = relaybox.Enabled = sensorpowerpanel.Enabled = false;

                    if (idchanged)
                    {
                        // Resized only when the type changes.
                        Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                    }

                    // Also hides gbPressureScout, which the Micropilot branch may have shown on an
                    // earlier call.
                    modbusstepsbox.Visible = modbusstepsbox2.Visible = gbPressureScout.Visible = false;

                    //set sensor on time items
                    hARTSensorConfigurationToolStripMenuItem.Visible = true;

                    // Same three-way sensor power label choice as the Cortex branch.
                    if (alwaysOn)
                    {
                        sensoronbox.Enabled = false;
                        set_sensorpower("Always On");
                    }
                    else
                    {
                        sensoronbox.Enabled = true;

                        if (sensorOn)
                        {
                            set_sensorpower("Turn Off");
                        }
                        else
                        {
                            set_sensorpower("Turn On");
                        }
                    }
                    break;
                #endregion
                    
                #region Modbus device
                // Four Modbus types share this branch. The inner switch separates generic
                // MODBUS_RTU from the three named MBRTU models.
                case (int)frmMain.DevType.MODBUS_RTU:
                case (int)frmMain.DevType.MBRTU_3244MV:
                case (int)frmMain.DevType.MBRTU_644R:
                case (int)frmMain.DevType.MBRTU_3144P:
                    // sensorpowerbox is enabled here, but the inner switch disables it again for
                    // the three MBRTU models.
                    generalbox.Enabled = sensorpowerbox.Enabled = true;

                    //Modbus ID
                    lblmodbusid.Enabled = modbusidbox.Enabled = setmodbusidBtn.Enabled = false;

                    // All four Modbus types get the same menu pattern, with only network
                    // provisioning enabled.
                    stateChangeLatchSettingsToolStripMenuItem.Enabled = false;
                    networkProvisioningToolStripMenuItem.Enabled = true;
                    digitalInputDebounceToolStripMenuItem.Enabled = false;
                    zeroCountersToolStripMenuItem.Enabled = false;
                    zeroTotalVolumeToolStripMenuItem.Enabled = false;
                    specificGravityToolStripMenuItem.Enabled = false;
                    floatScoutCalibrationToolStripMenuItem.Enabled = false;
                    editAdaptiveReportingSettingsToolStripMenuItem.Enabled = false;
                    // Because the outer case admits only these four values, the inner default is
                    // reached by MODBUS_RTU alone.
                    switch (type)
                    {
                        case (int)frmMain.DevType.MBRTU_3244MV:
                        case (int)frmMain.DevType.MBRTU_644R:
                        case (int)frmMain.DevType.MBRTU_3144P:
                            // Named models get a fixed interval list, with no typed entries.
                            checkinbox.DropDownStyle = ComboBoxStyle.DropDownList;
                            checkinbox.DataSource = normalCheckins;

                            // Overrides the enable at the top of the branch. This works only
                            // because it comes after that assignment.
                            sensorpowerbox.Enabled = false;
                            
                            lblradiomode.Enabled = radiomodebox.Enabled = setradiomode.Enabled = false;
                            break;
                        default:    //all other modbus devices
                            // Generic MODBUS_RTU accepts typed check-in intervals.
                            checkinbox.DropDownStyle = ComboBoxStyle.DropDown;
                            checkinbox.DataSource = normalCheckins;

                            lblsensorontimeB.Enabled = sensoronboxB.Enabled = setsensorontimeB.Enabled = false;

                            // Same three-way sensor power label choice as the sensor types; the
                            // named models get no label.
                            if (alwaysOn)
                            {
                                sensoronbox.Enabled = false;
                                set_sensorpower("Always On");
                            }
                            else
                            {
                                sensoronbox.Enabled = true;

                                if (sensorOn)
                                {
                                    set_sensorpower("Turn Off");
                                }
                                else
                                {
                                    set_sensorpower("Turn On");
                                }
                            }
                            break;
                    }

                    // Every non-Modbus box is off for all four types.
                    hartbox.Enabled = digitalbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = relaybox.Enabled = sensorpowerpanel.Enabled = false;

                    //Baud and UART boxes
                    baudbox.Enabled = uartbox.Enabled = cmdtimeout.Enabled = cmdpause.Enabled = true;
                    // Both serial settings sets are enabled for every Modbus type, even though
                    // only one steps box is shown below.
                    baudbox2.Enabled = uartbox2.Enabled = cmdtimeout2.Enabled = cmdpause2.Enabled = true;

                    //Buttons
                    changedevicebox.Enabled = mbcheckall.Enabled = mbuncheckall.Enabled = moveup.Enabled = movedown.Enabled = deletechecked.Enabled = deleteall.Enabled = true;
                    // These are the second set's counterparts of the list buttons above.
                    mbdeviceidbox.Enabled = mbcheckall2.Enabled = mbuncheckall2.Enabled = moveup2.Enabled = movedown2.Enabled = deletechecked2.Enabled = deleteall2.Enabled = true;
                    
                    // Read and write step buttons for the first set.
                    readcurrentsteps.Enabled = writenewsteps.Enabled = true;
                    // Read and write step buttons for the second set.
                    readcurrentsteps2.Enabled = writenewsteps2.Enabled = true;

                    // Step entry fields for both sets are enabled, whichever steps box ends up
                    // visible.
                    addnewstep.Enabled = funccodebox.Enabled = addrbox.Enabled = regcountbox.Enabled = regsizebox.Enabled = true;
                    addnewstep2.Enabled = funccodebox2.Enabled = addrbox2.Enabled = regcountbox2.Enabled = regsizebox2.Enabled = true;
                    
                    // MODBUS_RTU shows steps box 1 at MB_scale width. The named models show steps
                    // box 2 at MB2_scale width, and the other box is hidden in each case.
                    if (type == (int)frmMain.DevType.MODBUS_RTU)
                    {
                        if (idchanged)
                        {
                            // Width is MB_scale times the full width, truncated by the int cast;
                            // the height stays at full.
                            Size = new Size((int)(fullSize.Width * MB_scale), fullSize.Height);
                        }
                        modbusstepsbox.Visible = true;
                        modbusstepsbox.Enabled = true;
                        
                        modbusstepsbox2.Visible = false;
                    }
                    else
                    {
                        if (idchanged)
                        {
                            // Same formula, using MB2_scale instead.
                            Size = new Size((int)(fullSize.Width * MB2_scale), fullSize.Height);
                        }
                        modbusstepsbox2.Visible = true;
                        modbusstepsbox2.Enabled = true;

                        modbusstepsbox.Visible = false;
                    }

                    break;
                #endregion

                //HYDROTOOL
                case (int)frmMain.DevType.HYDROTOOL:
                    // HYDROTOOL enables latch, provisioning, debounce and zero counters, and uses
                    // only the digital inputs.
                    checkinbox.DropDownStyle = ComboBoxStyle.DropDown;
                    checkinbox.DataSource = normalCheckins;

                    stateChangeLatchSettingsToolStripMenuItem.Enabled = true;
                    networkProvisioningToolStripMenuItem.Enabled = true;
                    digitalInputDebounceToolStripMenuItem.Enabled = true;
                    zeroCountersToolStripMenuItem.Enabled = true;
                    zeroTotalVolumeToolStripMenuItem.Enabled = false;
                    specificGravityToolStripMenuItem.Enabled = false;
                    floatScoutCalibrationToolStripMenuItem.Enabled = false;
                    editAdaptiveReportingSettingsToolStripMenuItem.Enabled = false;

                    //REGION - This is the section that enables/disables controls based on the device type
                    generalbox.Enabled = digitalbox.Enabled = true;

                    // Relay channel rows are disabled, although relaybox itself is switched off on
                    // the next line.
                    lblchan1.Enabled = relay1mode.Enabled = relay1setmode.Enabled = lblchan2.Enabled = relay2mode.Enabled = relay2setmode.Enabled = false;

                    hartbox.Enabled = sensorpowerbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = relaybox.Enabled = sensorpowerpanel.Enabled = false;

                    // Resized only when the type changes.
                    if (idchanged)
                    {
                        Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                    }

                    modbusstepsbox.Visible = modbusstepsbox2.Visible = false;
                    break;

                //Turbine Flow
                case (int)frmMain.DevType.TURBINE_FLOW:
                    // TURBINE_FLOW enables turbinebox; digitalbox was already hidden before the
                    // switch and is disabled below.
                    checkinbox.DropDownStyle = ComboBoxStyle.DropDown;
                    checkinbox.DataSource = normalCheckins;

                    stateChangeLatchSettingsToolStripMenuItem.Enabled = false;
                    networkProvisioningToolStripMenuItem.Enabled = true;
                    digitalInputDebounceToolStripMenuItem.Enabled = false;
                    zeroCountersToolStripMenuItem.Enabled = false;
                    // This is the only branch that enables zero total volume.
                    zeroTotalVolumeToolStripMenuItem.Enabled = true;
                    specificGravityToolStripMenuItem.Enabled = false;
                    floatScoutCalibrationToolStripMenuItem.Enabled = false;
                    editAdaptiveReportingSettingsToolStripMenuItem.Enabled = false;

                    //REGION - This is the section that enables/disables controls based on the device type
                    generalbox.Enabled = turbinebox.Enabled = true;

                    // Every other input box is off, so turbinebox is the only input panel enabled.
                    digitalbox.Enabled = hartbox.Enabled = sensorpowerbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = relaybox.Enabled = sensorpowerpanel.Enabled = false;

                    if (idchanged)
                    {
                        // Resized only when the type changes.
                        Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                    }

                    modbusstepsbox.Visible = modbusstepsbox2.Visible = false;
                    break;

                //Quad Ultrasonic
                case (int)frmMain.DevType.ULTRAFLUX_UF210:
                    // The ultrasonic device uses the first Modbus step editor set only. The second
                    // set's controls are not enabled here.
                    checkinbox.DropDownStyle = ComboBoxStyle.DropDown;
                    checkinbox.DataSource = normalCheckins;

                    // Latch, debounce, provisioning and zero counters are all enabled for this
                    // type.
                    stateChangeLatchSettingsToolStripMenuItem.Enabled = true;
                    digitalInputDebounceToolStripMenuItem.Enabled = true;
                    networkProvisioningToolStripMenuItem.Enabled = true;
                    zeroCountersToolStripMenuItem.Enabled = true;
                    zeroTotalVolumeToolStripMenuItem.Enabled = false;
                    specificGravityToolStripMenuItem.Enabled = false;
                    floatScoutCalibrationToolStripMenuItem.Enabled = false;
                    editAdaptiveReportingSettingsToolStripMenuItem.Enabled = false;

                    //REGION - This is the section that enables/disables controls based on the device type
                    generalbox.Enabled = sensorpowerbox.Enabled = digitalbox.Enabled = true;

                    // Channel A is forced and B is unchecked and disabled.
                    chAbutton.Checked = true;
                    chBbutton.Enabled = false;
                    chBbutton.Checked = false;


                    lblsensorontimeB.Enabled = sensoronboxB.Enabled = setsensorontimeB.Enabled = false;

                    lblchan1.Enabled = relay1mode.Enabled = relay1setmode.Enabled = lblchan2.Enabled = relay2mode.Enabled = relay2setmode.Enabled = false;

                    // The sensor power box stays on, but its panel is disabled.
                    hartbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = relaybox.Enabled = sensorpowerpanel.Enabled = false;

                    //Baud and UART boxes
                    baudbox.Enabled = uartbox.Enabled = cmdtimeout.Enabled = cmdpause.Enabled = true;

                    //Buttons
                    changedevicebox.Enabled = mbcheckall.Enabled = mbuncheckall.Enabled = moveup.Enabled = movedown.Enabled = deletechecked.Enabled = deleteall.Enabled = true;

                    // Step read and write for the first set only.
                    readcurrentsteps.Enabled = writenewsteps.Enabled = true;

                    // Step entry fields for the first set only.
                    addnewstep.Enabled = funccodebox.Enabled = addrbox.Enabled = regcountbox.Enabled = regsizebox.Enabled = true;
                    
                    if (idchanged)
                    {
                        // Resized only when the type changes; it uses MB_scale, as generic
                        // MODBUS_RTU does.
                        Size = new Size((int)(fullSize.Width * MB_scale), fullSize.Height);
                    }

                    // Shows steps box 1 and hides box 2, which an earlier Modbus model call may
                    // have shown.
                    modbusstepsbox.Visible = true;
                    modbusstepsbox.Enabled = true;

                    modbusstepsbox2.Visible = false;

                    // Same three-way sensor power label choice as the Cortex branch.
                    if (alwaysOn)
                    {
                        sensoronbox.Enabled = false;
                        set_sensorpower("Always On");
                    }
                    else
                    {
                        sensoronbox.Enabled = true;

                        if (sensorOn)
                        {
                            set_sensorpower("Turn Off");
                        }
                        else
                        {
                            set_sensorpower("Turn On");
                        }
                    }
                    break;

                #region Scout level devices
                case (int)frmMain.DevType.PRESSURE_SCOUT:
                case (int)frmMain.DevType.LEVEL_SCOUT:
                case (int)frmMain.DevType.FLOAT_SCOUT:
                    // All three Scout types share this setup. The only difference between them is
                    // the calibration menu item.
                    checkinbox.DropDownStyle = ComboBoxStyle.DropDown;
                    checkinbox.DataSource = normalCheckins;

                    stateChangeLatchSettingsToolStripMenuItem.Enabled = false;
                    digitalInputDebounceToolStripMenuItem.Enabled = false;
                    networkProvisioningToolStripMenuItem.Enabled = true;
                    zeroCountersToolStripMenuItem.Enabled = false;
                    zeroTotalVolumeToolStripMenuItem.Enabled = false;
                    specificGravityToolStripMenuItem.Enabled = false;
                    // True only when type is FLOAT_SCOUT, so the pressure and level Scouts get the
                    // item disabled.
                    floatScoutCalibrationToolStripMenuItem.Enabled = type == (int)frmMain.DevType.FLOAT_SCOUT;
                    editAdaptiveReportingSettingsToolStripMenuItem.Enabled = false;

                    //REGION - This is the section that enables/disables controls based on the device type
                    generalbox.Enabled = true;

                    // turbinebox is also disabled, along with every other input box.
                    digitalbox.Enabled = hartbox.Enabled = turbinebox.Enabled = sensorpowerbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = relaybox.Enabled = sensorpowerpanel.Enabled = false;

                    if (idchanged)
                    {
                        // Resized only when the type changes.
                        Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                    }

                    modbusstepsbox.Visible = modbusstepsbox2.Visible = false;
                    break;
                #endregion

                #region HART loop device
                case (int)frmMain.DevType.LOOP_HART:
                    // LOOP_HART uses a fixed interval list and enables only the general and HART
                    // boxes.
                    checkinbox.DropDownStyle = ComboBoxStyle.DropDownList;
                    checkinbox.DataSource = normalCheckins;

                    stateChangeLatchSettingsToolStripMenuItem.Enabled = false;
                    digitalInputDebounceToolStripMenuItem.Enabled = false;
                    networkProvisioningToolStripMenuItem.Enabled = true;
                    zeroCountersToolStripMenuItem.Enabled = false;
                    zeroTotalVolumeToolStripMenuItem.Enabled = false;
                    specificGravityToolStripMenuItem.Enabled = false;
                    floatScoutCalibrationToolStripMenuItem.Enabled = false;
                    editAdaptiveReportingSettingsToolStripMenuItem.Enabled = false;

                    //REGION - This is the section that enables/disables controls based on the device type
                    generalbox.Enabled = hartbox.Enabled = true;
                    // Radio mode, sensor mode and channel B on-time rows are off, as in the Cortex
                    // branches.
                    lblradiomode.Enabled = radiomodebox.Enabled = setradiomode.Enabled = false;
                    lblpowermode.Enabled = sensormodebox.Enabled = setsensormode.Enabled = false;
                    lblsensorontimeB.Enabled = sensoronboxB.Enabled = setsensorontimeB.Enabled = false;

                    // No input box other than hartbox is enabled.
                    digitalbox.Enabled = turbinebox.Enabled = sensorpowerbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = relaybox.Enabled = sensorpowerpanel.Enabled = false;

                    if (idchanged)
                    {
                        // Resized only when the type changes.
                        Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                    }

                    modbusstepsbox.Visible = modbusstepsbox2.Visible = false;
                    break;
                #endregion

                // Any type without a case lands here. This branch makes no Size change and no
                // check-in combo binding, but lastDevType has already been updated.
                default:
                    UnlockAllButtons();
                    break;
            }            
            #endregion
        }
    }
}
