/*
 * tests the HART sensor provisioning window by driving its click handlers by name and then reading
 * each result back from the sensor. open walks from the node checker's configuration window
 * through its menu to the one visible provisioning window, and refreshes once so the first address
 * is read before any test edits. apply fills boxes in the order given, calls a handler as a click
 * would, and returns the hartStatus text, which every write must leave at "Success". shows selects
 * a polling address and refreshes, so each check sees what the device reports and not what was
 * typed. Each test runs inside a StandIn("nodechecker") scope that is disposed at its end.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    public class frmGW_HART_provisioningTests
    {
        // fills the boxes (name, text pairs) and clicks the button whose handler is named; the status it ends with
        static string apply(Form h, string handler, params string[] boxes)
        {
            // the list is read two at a time as name then text, so it must have an even length; an
            // odd one makes boxes[i + 1] go past the end and throw.
            for (int i = 0; i < boxes.Length; i += 2)
                Reflect.Get<Control>(h, boxes[i]).Text = boxes[i + 1];
            // the form is passed as the sender with EventArgs.Empty, as the designer's event
            // wiring would pass them, and the handler runs on the calling thread.
            Reflect.Call(h, handler, h, EventArgs.Empty);
            // the status is read once the handler returns; a handler that ends with anything other
            // than "Success" fails the caller's assertion.
            return Text(h, "hartStatus");
        }

        // reads the sensor at the polling address given again, as the Refresh button does, and checks the boxes (name, text pairs)
        static void shows(frmGW_HART_provisioning h, int address, params string[] boxes)
        {
            // the combo's index is taken as the polling address itself, so index 5 reads address
            // 5; the refresh below goes to whatever this selects.
            Reflect.Get<ComboBox>(h, "pollingAddressBox").SelectedIndex = address;
            Assert.Equal("Success", apply(h, "refreshValues_Click"));
            for (int i = 0; i < boxes.Length; i += 2)
                Assert.Equal(boxes[i] + "=" + boxes[i + 1], boxes[i] + "=" + Text(h, boxes[i]).Trim());
        }

        // node checker -> the HART node's configuration -> its HART sensor configuration menu; reads the sensor at the address given
        static frmGW_HART_provisioning open(int address)
        {
            frmNodeChecker_config f = frmNodeCheckerTests.reach<frmNodeChecker_config>(3);
            ToolStripMenuItem item = Reflect.Get<ToolStripMenuItem>(f, "hARTSensorConfigurationToolStripMenuItem");
            // checked before clicking, so a hidden or disabled menu item fails here rather than as
            // a missing window at the lookup below.
            Assert.True(item.Available && item.Enabled);
            item.PerformClick();
            // Single needs exactly one visible provisioning window: none, or two left open, throws
            // here.
            frmGW_HART_provisioning h = Application.OpenForms.OfType<frmGW_HART_provisioning>().Single(x => x.Visible);
            // no box pairs are passed, so this only requires the first refresh to report
            // "Success".
            shows(h, address);
            return h;
        }

        [Fact]
        public void ReadsAndIdentifiesEachSensor()
        {
            using (new StandIn("nodechecker"))
            {
                frmGW_HART_provisioning h = open(0);
                // address 0 is read back with its manufacturer code shown in hex and the process
                // value with its unit.
                shows(h, 0, "deviceSelect", "Yokogawa EJA Pressure Sensor", "mfg_id_code_box", "0x37", "pv_box", "42.5  psi");
                shows(h, 1, "deviceSelect", "Rosemount Guided Wave Radar");
                shows(h, 2, "deviceSelect", "VEGAFLEX 81");
                shows(h, 3, "deviceSelect", "Magnetrol Eclipse 706", "tbLongTag", "MAGNETROL 706", "tbFWVersion", "1.2A");
                // called directly once all four addresses have been read in turn; the test only
                // requires it to return true with these arguments.
                Assert.True(h.refreshAllValues(true, false));
            }
        }

        [Fact]
        public void SetsThePollingAddress()
        {
            using (new StandIn("nodechecker"))
            {
                frmGW_HART_provisioning h = open(1);
                // the new address is chosen by index in its own combo, kept apart from the one
                // that selects which device is read.
                Reflect.Get<ComboBox>(h, "newPollingAddressBox").SelectedIndex = 5;
                Assert.Equal("Success", apply(h, "setAddress_Click"));
                // after the write the reading combo follows to 5, so later refreshes go to the new
                // address.
                Assert.Equal(5, Reflect.Get<ComboBox>(h, "pollingAddressBox").SelectedIndex);
                // the radar that answered at 1 now answers at 5, which shows the device itself
                // moved.
                shows(h, 5, "deviceSelect", "Rosemount Guided Wave Radar");
            }
        }

        // a unit chosen is written at once; the range and the display value by their buttons
        [Fact]
        public void SetsTheYokogawaUnitRangeAndDisplay()
        {
            // the unit text is taken from HARTFrame rather than typed, so the box is matched with
            // the spelling the frame code produces.
            string bar = HARTFrame.getUnitString(HARTFrame.HARTUnit.BAR);
            using (new StandIn("nodechecker"))
            {
                frmGW_HART_provisioning h = open(0);
                // unit, upper and lower range go in one handler; the lower value is negative, so
                // signs must survive the round trip.
                Assert.Equal("Success", apply(h, "setUnitandRange_Click", "units_box", bar, "urv_box", "150", "lrv_box", "-10"));
                Assert.Equal("Success", apply(h, "setDisplayValue_Click", "display_values_box", "SP %"));
                // range values come back with one decimal: "150" is shown as "150.0".
                shows(h, 0, "units_box", bar, "urv_box", "150.0", "lrv_box", "-10.0", "display_values_box", "SP %");
            }
        }

        [Fact]
        public void SetsTheRosemountRadar()
        {
            using (new StandIn("nodechecker"))
            {
                frmGW_HART_provisioning h = open(1);
                // set before the geometry write; it is checked again after the final refresh
                // below.
                Reflect.Get<CheckBox>(h, "belowprobe0").Checked = true;
                // "Pipe" enables the inner diameter but not the nozzle height, yet a nozzle height
                // is still typed and read back as "0.400".
                Assert.Equal("Success", apply(h, "setTankGeometry_Click", "mountingtype", "Pipe", "innerdiameter", "4 in", "tankheight", "12", "nozzleheight", "0.4", "caldistance", "0.2"));
                Assert.Equal("Success", apply(h, "setHARTvariables_Click", "pvsource", "Interface Level", "svsource", "Distance"));
                Assert.Equal("Success", apply(h, "setProbe_Click", "probeType", "Flexible Single", "probeLength", "5.5", "holdoffDist", "0.3"));
                Assert.Equal("Success", apply(h, "setupperproductDC_Click", "upperproductDC", "3.5"));
                // the two automatic threshold boxes are set to opposite states so the read-back
                // can show each one is kept on its own.
                Reflect.Get<CheckBox>(h, "autosurfacethreshold").Checked = false;
                Reflect.Get<CheckBox>(h, "autointerfacethreshold").Checked = true;
                Assert.Equal("Success", apply(h, "setadvanced_Click", "surfacethreshold", "800", "interfacethreshold", "12"));

                // lengths and the dielectric come back with three decimals ("12" as "12.000"),
                // while the thresholds come back as whole numbers.
                shows(h, 1, "mountingtype", "Pipe", "innerdiameter", "4 in", "tankheight", "12.000", "nozzleheight", "0.400", "caldistance", "0.200",
                    "pvsource", "Interface Level", "svsource", "Distance", "probeType", "Flexible Single", "probeLength", "5.500", "holdoffDist", "0.300",
                    "upperproductDC", "3.500", "surfacethreshold", "800", "interfacethreshold", "12");
                Assert.True(Reflect.Get<CheckBox>(h, "belowprobe0").Checked && Reflect.Get<CheckBox>(h, "autointerfacethreshold").Checked);
                Assert.False(Reflect.Get<CheckBox>(h, "autosurfacethreshold").Checked);
            }
        }

        // the long tag box takes what the Magnetrol's frame holds (33 characters): a longer tag typed stops there
        [Fact]
        public void SetsALongTagTypedLongerThanItsFrame()
        {
            using (new StandIn("nodechecker"))
            {
                frmGW_HART_provisioning h = open(3);
                // cleared first so the typed characters are all that the box holds.
                SetText(h, "tbLongTag", "");
                // keys are typed one by one rather than set as text, so the box's own limit
                // applies: 40 are typed and 33 stay.
                TypeKeys(h, "tbLongTag", new string('T', 40));
                Assert.Equal(33, Text(h, "tbLongTag").Length);
                // the cut tag is still accepted by the write.
                Assert.Equal("Success", apply(h, "btnSetLongTag_Click"));
            }
        }

        // the mounting type enables what it needs: the inner diameter of a pipe, also the height of a nozzle
        [Fact]
        public void EnablesTheRosemountBoxesOfTheMountingType()
        {
            using (new StandIn("nodechecker"))
            {
                frmGW_HART_provisioning h = open(1);
                ComboBox mounting = Reflect.Get<ComboBox>(h, "mountingtype");
                Control inner = Reflect.Get<Control>(h, "innerdiameter"), nozzle = Reflect.Get<Control>(h, "nozzleheight");
                // setting SelectedItem raises the change that enables or disables the boxes, with
                // no click needed.
                mounting.SelectedItem = "Pipe";
                Assert.True(inner.Enabled && !nozzle.Enabled);
                mounting.SelectedItem = "Nozzle";
                Assert.True(inner.Enabled && nozzle.Enabled);
            }
        }

        // the application lists show and write the device's application codes (Silo 1, Liquid heavy even 9, uneven 0)
        [Fact]
        public void SetsTheVegaflex()
        {
            using (new StandIn("nodechecker"))
            {
                frmGW_HART_provisioning h = open(2);
                // read at open, before anything is written: address 2 already reports the Silo
                // application.
                Assert.Equal("Silo", Text(h, "application"));
                Assert.Equal("Success", apply(h, "setVegaProbe_Click", "vegaprobeLength", "3.2"));
                // the application chosen depends on the medium, so the medium is filled before it
                // in the pairs.
                Assert.Equal("Success", apply(h, "Setapplicationparameters_Click", "typeofmedium", "Liquids", "application", "Liquid heavy, even", "gaslayerpresent", "Yes", "dielectricconstant", "2.5"));
                Assert.Equal("Success", apply(h, "Execute_false_signal_Click", "soundeddistance", "0.8"));
                Assert.Equal("Success", apply(h, "setleveladjustment_Click", "distanceA", "0.5", "distanceB", "3", "minadjustment", "5", "maxadjustment", "95"));
                Assert.Equal("Success", apply(h, "Setinterfaceadjustment_Click", "distanceC", "0.6", "distanceD", "3.1", "minadjustment_int", "10", "maxadjustment_int", "90"));
                Assert.Equal("Success", apply(h, "setHARTvalues_Click", "pvvalue", "Percent, level", "svvalue", "Distance to level", "tvvalue", "Scaled interface", "qvvalue", "Electronics temperature"));

                // formats differ by field: lengths and the dielectric have three decimals, the
                // sounded distance and the percentages two ("5" as "5.00").
                shows(h, 2, "vegaprobeLength", "3.200", "typeofmedium", "Liquids", "application", "Liquid heavy, even", "gaslayerpresent", "Yes", "dielectricconstant", "2.500",
                    "soundeddistance", "0.80", "distanceA", "0.500", "distanceB", "3.000", "minadjustment", "5.00", "maxadjustment", "95.00",
                    "distanceC", "0.600", "distanceD", "3.100", "minadjustment_int", "10.00", "maxadjustment_int", "90.00",
                    "pvvalue", "Percent, level", "svvalue", "Distance to level", "tvvalue", "Scaled interface", "qvvalue", "Electronics temperature");
            }
        }

        // lengths in a metric unit are checked in metres (0.5 m is a valid probe length, 0.5 ft is not)
        [Fact]
        public void SetsTheMagnetrolEclipse()
        {
            using (new StandIn("nodechecker"))
            {
                frmGW_HART_provisioning h = open(3);
                Assert.Equal("Success", apply(h, "btnSetLongTag_Click", "tbLongTag", "TANK 7 LEVEL"));
                // the level unit is set to metres in the same write as the probe length, so 0.5 is
                // checked as a metric length.
                Assert.Equal("Success", apply(h, "btnSetBasicConfig_Click", "cbMeasurementType", "Interface and Level", "cbLevelUnits", "m", "cbProbeModel", "7YF",
                    "cbProbeCoating", "PFA", "cbProbeMount", "Flange", "tbProbeLength", "0.5", "tbLevelOffset", "0.1", "cbDielectricRange", "3.0 - 10", "tbUpperDielectric", "2.2"));
                Assert.Equal("Success", apply(h, "btnSetAdvancedConfig_Click", "tbSensitivity", "60", "tbLevelTrim", "0.2", "tbLevelThreshValue", "45"));
                Assert.Equal("Success", apply(h, "setHARTvalues_Click", "pvvalue", "Interface Level", "svvalue", "Level", "tvvalue", "Distance", "qvvalue", "Echo Strength"));

                // unlike the other devices, every value here comes back exactly as typed, with no
                // added decimals.
                shows(h, 3, "tbLongTag", "TANK 7 LEVEL", "cbMeasurementType", "Interface and Level", "cbLevelUnits", "m", "cbProbeModel", "7YF", "cbProbeCoating", "PFA",
                    "cbProbeMount", "Flange", "tbProbeLength", "0.5", "tbLevelOffset", "0.1", "cbDielectricRange", "3.0 - 10", "tbUpperDielectric", "2.2",
                    "tbSensitivity", "60", "tbLevelTrim", "0.2", "tbLevelThreshValue", "45", "pvvalue", "Interface Level", "svvalue", "Level", "tvvalue", "Distance", "qvvalue", "Echo Strength");
            }
        }
    }
}
