/*
 * Drives an over-the-air configuration session from frmGW to a node and checks frmChemInjV3 and
 * its Modbus window against what the node reports back. startConfig opens the gateway, waits for
 * the named device in deviceList, ticks its Configure cell and presses Start Config. configure
 * then waits for REMOTE_CONNECTED, presses Configure and waits for the form to be visible with
 * cic_data synced, so tests call the two in that order. Each test runs inside a using
 * StandIn("gateway") block. The last test checks that a device of another type is refused and
 * never leaves the disconnected state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    public class frmGW_remoteTests
    {
        // opens the gateway from the main window, connects, ticks the device's Configure box and presses Start Config
        static frmGW startConfig(string name)
        {
            frmGW gw = frmGW_dialogsTests.open();
            DataGridView list = Reflect.Get<DataGridView>(gw, "deviceList");
            // Polled because deviceList fills only after the gateway reports its nodes. Column 2
            // holds the device name.
            StandIn.WaitFor(() => list.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells[2].Value == name));
            // The Configure cell is given the string "True", not a bool.
            list.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[2].Value == name).Cells["Configure"].Value = true.ToString();
            Click(gw, "btnStartConfig_Click");
            return gw;
        }

        // once the node is connected, Configure opens its form, which reads all its settings
        static frmChemInjV3 configure(frmGW gw)
        {
            // Configure is pressed only once the session state is connected.
            StandIn.WaitFor(() => gw.curState == frmGW.RemoteState.REMOTE_CONNECTED);
            Click(gw, "btnConfigure_Click");
            // The form must be visible and cic_data.isSynced must be true, which means all
            // settings have been read.
            StandIn.WaitFor(() => Application.OpenForms.OfType<frmChemInjV3>().Any(f => f.Visible && f.cic_data.isSynced));
            // Single fails if more than one frmChemInjV3 is open.
            return Application.OpenForms.OfType<frmChemInjV3>().Single();
        }

        [Fact]
        public void ConfiguresTheMiradorOverTheAirAndPutsItToSleep()
        {
            using (new StandIn("gateway"))
            {
                frmGW gw = startConfig("Mirador");
                frmChemInjV3 f = configure(gw);
                Assert.Equal("Modbus Device is Ready", Reflect.Get<Label>(gw, "configStatus").Text);
                TextBox name = Reflect.Get<TextBox>(f, "nodenamebox");
                Assert.Equal("Mirador_1", name.Text);
                Assert.Equal("30", Reflect.Get<TextBox>(f, "POT_o").Text);
                Assert.Equal(Chem_Inj_Data_V3.CIC_OP_MODE.MANUAL, f.cic_data.mode);

                // a setting changed, applied over the air, and read back
                name.Text = "Pump_7";
                Click(f, "btnApplyAllSettings_Click");
                // The box is cleared before Refresh Info, so the "Pump_7" checked next can only
                // have come back from the node.
                name.Text = "";
                Click(f, "btnRefreshInfo_Click");
                Assert.Equal("Pump_7", name.Text);

                // a forced calibration runs on the node
                Click(f, "forceCal_Click");
                Assert.Equal("ACTIVE", Reflect.Get<TextBox>(f, "pumpCalStatus").Text);
                Click(f, "btnRefreshInfo_Click");
                // A calibration time within the last minute shows it was read back from the node
                // after the forced calibration.
                Assert.True(f.cic_data.lastCalTime > DateTime.Now.AddMinutes(-1));

                // Cancel asks to confirm the change log: No keeps the session, Yes puts the node to sleep
                Assert.Contains("Set Node Name to Pump_7", f.changeLog.Cast<string>());
                // This No answers the change-log confirmation that the next Cancel shows, so the
                // session stays connected.
                StandIn.Answer(null, DialogResult.No);
                Click(gw, "btnCancel_Click");
                Assert.True(f.Visible);
                Assert.Equal(frmGW.RemoteState.REMOTE_CONNECTED, gw.curState);
                StandIn.Answer(null, DialogResult.Yes);
                Click(gw, "btnCancel_Click");
                Assert.Equal("Session Ended", Reflect.Get<Label>(gw, "configStatus").Text);
                Assert.Equal(frmGW.RemoteState.REMOTE_DISCONNECTED, gw.curState);
                // Polled because the sleep notification for node 20001 reaches the debug terminal
                // only after the session has ended.
                StandIn.WaitFor(() => gw.debug.debugterminal.Text.Contains("SLEEP NOTIFICATION:20001"));
            }
        }

        [Fact]
        public void ClosingTheControllerHidesItAndConfigureShowsItAgain()
        {
            using (new StandIn("gateway"))
            {
                frmGW gw = startConfig("Mirador");
                frmChemInjV3 f = configure(gw);
                // Close leaves the form alive but hidden, so the next Configure shows the same
                // instance.
                f.Close();
                Assert.False(f.Visible);
                Assert.False(f.IsDisposed);

                // the same window again; a forced calibration in manual mode still starts its end-of-calibration timer
                Click(gw, "btnConfigure_Click");
                StandIn.WaitFor(() => f.Visible);
                Click(f, "forceCal_Click");
                // The success status and the running calFinished timer both hold after reopening.
                Assert.Equal("Success", Reflect.Get<ToolStripStatusLabel>(f, "statuslabel").Text);
                Assert.True(Reflect.Get<System.Timers.Timer>(f, "calFinished").Enabled);
            }
        }

        [Fact]
        public void PumpAndValveAreSwitchedOverTheAir()
        {
            using (new StandIn("gateway"))
            {
                frmChemInjV3 f = configure(startConfig("Mirador"));
                Click(f, "pumpOn_Click");
                Assert.Equal("ON", Reflect.Get<TextBox>(f, "pumpStatus").Text);
                Click(f, "valveClose_Click");
                Assert.Equal("CLOSED", Reflect.Get<TextBox>(f, "valveStatus").Text);
            }
        }

        [Fact]
        public void ClockIsSetReadAndSyncedOverTheAir()
        {
            using (new StandIn("gateway"))
            {
                // Clock runs a shared set, read and sync check against this form.
                StandIn.Clock(configure(startConfig("Mirador")));
            }
        }

        [Fact]
        public void AForcedCalibrationEndsAndFreesPumpAndValve()
        {
            using (new StandIn("gateway"))
            {
                frmChemInjV3 f = configure(startConfig("Mirador"));
                Click(f, "forceCal_Click");
                // While the node calibrates, the pump button is disabled.
                Assert.False(Reflect.Get<Button>(f, "btnPumpOn").Enabled);
                // the node calibrates for 5 seconds: Refresh Info reads its end from the output status
                StandIn.WaitFor(() => { Click(f, "btnRefreshInfo_Click"); return Reflect.Get<TextBox>(f, "pumpCalStatus").Text == "IDLE"; });
                Assert.True(Reflect.Get<Button>(f, "btnPumpOn").Enabled);
                Assert.True(Reflect.Get<Button>(f, "valveClose").Enabled);
                // Once idle, pump and valve are enabled again and Stop Calibration is disabled.
                Assert.False(Reflect.Get<Button>(f, "stopCalibration").Enabled);
            }
        }

        [Fact]
        public void ModbusTcpSettingsAreReadAndWrittenOverTheAir()
        {
            using (new StandIn("gateway"))
            {
                frmChemInjV3 f = configure(startConfig("Mirador"));
                frmChemInjV3_modbus mb = StandIn.Window<frmChemInjV3_modbus>(f, "modbusSettingsToolStripMenuItem_Click");
                Assert.Equal("60", mb.tbOctet4_IP.Text);
                mb.tbOctet4_IP.Text = "77";
                Click(mb, "btnApply_Click");
                Assert.Equal("Success", Reflect.Get<Label>(mb, "lblStatus").Text);
                mb.tbOctet4_IP.Text = "";
                // The second Window call's result is ignored and mb is read again. The test
                // therefore expects the menu item to refill the same window with the value written
                // before.
                StandIn.Window<frmChemInjV3_modbus>(f, "modbusSettingsToolStripMenuItem_Click");
                Assert.Equal("77", mb.tbOctet4_IP.Text);
            }
        }

        [Fact]
        public void AModbusIdOutOfRangeIsSkippedAndTheNextTagStillRead()
        {
            using (new StandIn("gateway"))
            {
                frmGW gw = startConfig("Mirador");
                frmChemInjV3 f = configure(gw);
                // Both IDs are outside the accepted range. For each, the NAME tag that follows
                // must still be parsed, and configModbusDevice must stay at 1.
                foreach (byte id in new byte[] { 0, 241 })
                {
                    // 13 bytes: the MODBUS_ID tag, the ID, the NAME tag, then ten bytes for the
                    // name, zero-filled after the text.
                    byte[] payload = new byte[13];
                    payload[0] = (byte)sfConfig.NCConfigTag.MODBUS_ID;
                    payload[1] = id;
                    payload[2] = (byte)sfConfig.NCConfigTag.NAME;
                    // Writes 4 plus the digit count characters from index 3: "tank0" is 5
                    // characters and "tank241" is 7.
                    System.Text.Encoding.ASCII.GetBytes("tank" + id, 0, 4 + id.ToString().Length, payload, 3);
                    // The parser is told a GET_ALL_PARAMS reply is expected, so it reads the
                    // payload as tags.
                    f.curOtaCommand = sfConfig.NCConfigCommand.GET_ALL_PARAMS;
                    // The frame carries the form's current seqnum so that it is taken as the
                    // reply.
                    f.ParseConfigResponse("OTA RSP " + new ota_frame(f.seqnum, 0x11, 0xFF, payload));
                    Assert.Equal("tank" + id, Reflect.Get<string>(f, "nodeName"));
                    Assert.Equal(1, (int)gw.configModbusDevice);
                }
            }
        }

        [Fact]
        public void ADeviceThatIsNotAMiradorOrVistaIsRefused()
        {
            using (new StandIn("gateway"))
            {
                string shown = null;
                // The callback records the message box caption, and OK dismisses it.
                StandIn.Answer(caption => shown = caption, DialogResult.OK);
                frmGW gw = startConfig("A2 Analog");
                Assert.Equal("Invalid Device", shown);
                // The refused device never gets a session, so the state stays disconnected.
                Assert.Equal(frmGW.RemoteState.REMOTE_DISCONNECTED, gw.curState);
            }
        }
    }
}
