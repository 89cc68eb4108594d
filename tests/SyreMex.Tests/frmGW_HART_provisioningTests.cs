using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SyreMex.Tests
{
    public class frmGW_HART_provisioningTests
    {
        static void click(object form, string handler)
        {
            Reflect.Call(form, handler, form, EventArgs.Empty);
        }

        static string text(Form h, string name)
        {
            return Reflect.Get<Control>(h, name).Text;
        }

        static void set(Form h, params string[] boxes)
        {
            for (int i = 0; i < boxes.Length; i += 2)
                Reflect.Get<Control>(h, boxes[i]).Text = boxes[i + 1];
        }

        // reads the sensor at the polling address given again, as the Refresh button does
        static void refresh(frmGW_HART_provisioning h, int address)
        {
            Reflect.Get<ComboBox>(h, "pollingAddressBox").SelectedIndex = address;
            click(h, "refreshValues_Click");
            Assert.Equal("Success", text(h, "hartStatus"));
        }

        // node checker -> the HART node's configuration -> its HART sensor configuration menu; reads the sensor at the address given
        static frmGW_HART_provisioning open(int address)
        {
            frmNodeChecker_config f = frmNodeCheckerTests.reach<frmNodeChecker_config>(3);
            ToolStripMenuItem item = Reflect.Get<ToolStripMenuItem>(f, "hARTSensorConfigurationToolStripMenuItem");
            Assert.True(item.Available && item.Enabled);
            item.PerformClick();
            frmGW_HART_provisioning h = Application.OpenForms.OfType<frmGW_HART_provisioning>().Single(x => x.Visible);
            refresh(h, address);
            return h;
        }

        [Fact]
        public void ReadsAndIdentifiesEachSensor()
        {
            using (new StandIn("nodechecker"))
            {
                frmGW_HART_provisioning h = open(0);
                Assert.Equal("Yokogawa EJA Pressure Sensor", text(h, "deviceSelect"));
                Assert.Equal("0x37", text(h, "mfg_id_code_box"));
                Assert.Equal("42.5  psi", text(h, "pv_box"));
                refresh(h, 1);
                Assert.Equal("Rosemount Guided Wave Radar", text(h, "deviceSelect"));
                refresh(h, 2);
                Assert.Equal("VEGAFLEX 81", text(h, "deviceSelect"));
                refresh(h, 3);
                Assert.Equal("Magnetrol Eclipse 706", text(h, "deviceSelect"));
                Assert.Equal("MAGNETROL 706", text(h, "tbLongTag"));
                Assert.Equal("1.2A", text(h, "tbFWVersion").Trim());
                Assert.True(h.refreshAllValues(true, false));
            }
        }
    
        [Fact]
        public void SetsThePollingAddress()
        {
            using (new StandIn("nodechecker"))
            {
                frmGW_HART_provisioning h = open(1);
                Reflect.Get<ComboBox>(h, "newPollingAddressBox").SelectedIndex = 5;
                click(h, "setAddress_Click");
                Assert.Equal(5, Reflect.Get<ComboBox>(h, "pollingAddressBox").SelectedIndex);
                refresh(h, 5);
                Assert.Equal("Rosemount Guided Wave Radar", text(h, "deviceSelect"));
            }
        }

        // a unit chosen is written at once; the range and the display value by their buttons
        [Fact]
        public void SetsTheYokogawaUnitRangeAndDisplay()
        {
            string bar = HARTFrame.getUnitString(HARTFrame.HARTUnit.BAR);
            using (new StandIn("nodechecker"))
            {
                frmGW_HART_provisioning h = open(0);
                set(h, "units_box", bar, "urv_box", "150", "lrv_box", "-10");
                click(h, "setUnitandRange_Click");
                set(h, "display_values_box", "SP %");
                click(h, "setDisplayValue_Click");
                refresh(h, 0);
                Assert.Equal(bar, text(h, "units_box"));
                Assert.Equal("150.0", text(h, "urv_box"));
                Assert.Equal("-10.0", text(h, "lrv_box"));
                Assert.Equal("SP %", text(h, "display_values_box"));
            }
        }
    
        [Fact]
        public void SetsTheRosemountRadar()
        {
            using (new StandIn("nodechecker"))
            {
                frmGW_HART_provisioning h = open(1);
                set(h, "mountingtype", "Pipe", "innerdiameter", "4 in", "tankheight", "12", "nozzleheight", "0.4", "caldistance", "0.2");
                Reflect.Get<CheckBox>(h, "belowprobe0").Checked = true;
                click(h, "setTankGeometry_Click");
                Assert.Equal("Success", text(h, "hartStatus"));
                set(h, "pvsource", "Interface Level", "svsource", "Distance");
                click(h, "setHARTvariables_Click");
                set(h, "probeType", "Flexible Single", "probeLength", "5.5", "holdoffDist", "0.3");
                click(h, "setProbe_Click");
                set(h, "upperproductDC", "3.5");
                click(h, "setupperproductDC_Click");
                Reflect.Get<CheckBox>(h, "autosurfacethreshold").Checked = false;
                Reflect.Get<CheckBox>(h, "autointerfacethreshold").Checked = true;
                set(h, "surfacethreshold", "800", "interfacethreshold", "12");
                click(h, "setadvanced_Click");
                Assert.Equal("Success", text(h, "hartStatus"));

                refresh(h, 1);
                string[] boxes = { "mountingtype", "innerdiameter", "tankheight", "nozzleheight", "caldistance", "pvsource", "svsource", "probeType", "probeLength", "holdoffDist",
                                   "upperproductDC", "surfacethreshold", "interfacethreshold" };
                Assert.Equal(new[] { "Pipe", "4 in", "12.000", "0.400", "0.200", "Interface Level", "Distance", "Flexible Single", "5.500", "0.300", "3.500", "800", "12" }, boxes.Select(b => text(h, b)));
                Assert.True(Reflect.Get<CheckBox>(h, "belowprobe0").Checked && Reflect.Get<CheckBox>(h, "autointerfacethreshold").Checked);
                Assert.False(Reflect.Get<CheckBox>(h, "autosurfacethreshold").Checked);
            }
        }
    
        // the application lists show and write the device's application codes (Silo 1, Liquid heavy even 9, uneven 0)
        [Fact]
        public void SetsTheVegaflex()
        {
            using (new StandIn("nodechecker"))
            {
                frmGW_HART_provisioning h = open(2);
                Assert.Equal("Silo", text(h, "application"));
                set(h, "vegaprobeLength", "3.2");
                click(h, "setVegaProbe_Click");
                set(h, "typeofmedium", "Liquids", "application", "Liquid heavy, even", "gaslayerpresent", "Yes", "dielectricconstant", "2.5");
                click(h, "Setapplicationparameters_Click");
                set(h, "soundeddistance", "0.8");
                click(h, "Execute_false_signal_Click");
                set(h, "distanceA", "0.5", "distanceB", "3", "minadjustment", "5", "maxadjustment", "95");
                click(h, "setleveladjustment_Click");
                set(h, "distanceC", "0.6", "distanceD", "3.1", "minadjustment_int", "10", "maxadjustment_int", "90");
                click(h, "Setinterfaceadjustment_Click");
                set(h, "pvvalue", "Percent, level", "svvalue", "Distance to level", "tvvalue", "Scaled interface", "qvvalue", "Electronics temperature");
                click(h, "setHARTvalues_Click");
                Assert.Equal("Success", text(h, "hartStatus"));

                refresh(h, 2);
                string[] boxes = { "vegaprobeLength", "typeofmedium", "application", "gaslayerpresent", "dielectricconstant", "soundeddistance", "distanceA", "distanceB",
                                   "minadjustment", "maxadjustment", "distanceC", "distanceD", "minadjustment_int", "maxadjustment_int", "pvvalue", "svvalue", "tvvalue", "qvvalue" };
                Assert.Equal(new[] { "3.200", "Liquids", "Liquid heavy, even", "Yes", "2.500", "0.80", "0.500", "3.000", "5.00", "95.00", "0.600", "3.100", "10.00", "90.00",
                                     "Percent, level", "Distance to level", "Scaled interface", "Electronics temperature" }, boxes.Select(b => text(h, b)));
            }
        }
    
        // lengths in a metric unit are checked in metres (0.5 m is a valid probe length, 0.5 ft is not)
        [Fact]
        public void SetsTheMagnetrolEclipse()
        {
            using (new StandIn("nodechecker"))
            {
                frmGW_HART_provisioning h = open(3);
                set(h, "tbLongTag", "TANK 7 LEVEL");
                click(h, "btnSetLongTag_Click");
                set(h, "cbMeasurementType", "Interface and Level", "cbLevelUnits", "m", "cbProbeModel", "7YF", "cbProbeCoating", "PFA", "cbProbeMount", "Flange",
                    "tbProbeLength", "0.5", "tbLevelOffset", "0.1", "cbDielectricRange", "3.0 - 10", "tbUpperDielectric", "2.2");
                click(h, "btnSetBasicConfig_Click");
                Assert.Equal("Success", text(h, "hartStatus"));
                set(h, "tbSensitivity", "60", "tbLevelTrim", "0.2", "tbLevelThreshValue", "45");
                click(h, "btnSetAdvancedConfig_Click");
                set(h, "pvvalue", "Interface Level", "svvalue", "Level", "tvvalue", "Distance", "qvvalue", "Echo Strength");
                click(h, "setHARTvalues_Click");
                Assert.Equal("Success", text(h, "hartStatus"));

                refresh(h, 3);
                string[] boxes = { "tbLongTag", "cbMeasurementType", "cbLevelUnits", "cbProbeModel", "cbProbeCoating", "cbProbeMount", "tbProbeLength", "tbLevelOffset",
                                   "cbDielectricRange", "tbUpperDielectric", "tbSensitivity", "tbLevelTrim", "tbLevelThreshValue", "pvvalue", "svvalue", "tvvalue", "qvvalue" };
                Assert.Equal(new[] { "TANK 7 LEVEL", "Interface and Level", "m", "7YF", "PFA", "Flange", "0.5", "0.1", "3.0 - 10", "2.2", "60", "0.2", "45",
                                     "Interface Level", "Level", "Distance", "Echo Strength" }, boxes.Select(b => text(h, b)));
            }
        }
    }
}
