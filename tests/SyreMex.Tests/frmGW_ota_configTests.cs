using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    // frmGW opens this window only for device types its remote configuration refuses, so no job reaches it in this
    // version: these are the rules its reading and writing rest on, through the gateway's own opener and parser
    public class frmGW_ota_configTests
    {
        // the gateway's last branch of RemoteConfig_launch, as for a device type no other window takes
        static frmGW_ota_config launch(frmGW gw, int deviceType)
        {
            // the gateway picks the window from configDeviceType, so it must be set before
            // RemoteConfig_launch reads it
            gw.configDeviceType = deviceType;
            gw.RemoteConfig_launch();
            return gw.config;
        }

        [Fact]
        public void TheNodesReplyFillsItsRowsByNameAndTheModbusSettingsAreWrittenAsRead()
        {
            frmGW gw = new frmGW(null, false);
            frmGW_ota_config f = launch(gw, 45);
            byte[] name = new byte[10];
            System.Text.Encoding.ASCII.GetBytes("pump").CopyTo(name, 0);
            // each setting is a tag byte and its value; the check-in 0x3C, 0x00 read low byte
            // first is 60, shown in row 5 as "1 minute"
            byte checkin = (byte)sfConfig.NCConfigTag.CHECKIN_SENT, modbusId = (byte)sfConfig.NCConfigTag.MODBUS_ID;
            // the name takes 10 bytes, "pump" and six zero bytes after it
            byte[] payload = new byte[] { checkin, 0x3C, 0x00, modbusId, 1, (byte)sfConfig.NCConfigTag.MODBUS_UART, 24, (byte)sfConfig.NCConfigTag.NAME }
                .Concat(name).Concat(new byte[] { (byte)sfConfig.NCConfigTag.MODBUS_STEP1, 1, 3, 0x00, 0x10, 0x00, 0x02 }).ToArray();
            // the frame carries the form's own seqnum, as a reply to the request it sent last
            f.ParseConfigResponse("OTA RSP " + new ota_frame(f.seqnum, 0x11, 0xFF, payload));
            // read again: the Modbus ID's row is found by its name, not by its value "1" (the start of "1 minute")
            f.getAllParameters();
            // this reply has no NAME tag, so the name row still holds "pump" from the first reply
            f.ParseConfigResponse("OTA RSP " + new ota_frame(f.seqnum, 0x11, 0xFF, new byte[] { checkin, 0x3C, 0x00, modbusId, 7 }));

            ListView rows = Get<ListView>(f, "ncconfiglist");
            Assert.Equal("1 minute", rows.Items[5].SubItems[1].Text);
            Assert.Equal("7", rows.Items[6].SubItems[1].Text);
            Assert.Equal("pump", rows.Items[7].SubItems[1].Text);
            // a 7-bit two-stop UART is shown and written back as such
            Assert.Equal("7N2", Get<ComboBox>(f, "uartbox").Text);
            // 24 is the MODBUS_UART byte the reply carried, so the box writes back the same value
            // it read
            Assert.Equal(24, Reflect.Call(f, "fetch_uartbox"));

            // a step whose register address is left blank is refused, not written as address 0
            DataGridView steps = Get<DataGridView>(f, "dgvProgramSteps");
            // rows are counted from 0 and the status counts steps from 1, so row 1 is reported as
            // program step 2
            steps[(int)MBSTEP.COLUMN.REG_COUNT, 1].Value = "2";
            Reflect.Call(f, "btnWrite_Click", f, EventArgs.Empty);
            Assert.Equal("Invalid program step 2", Get<ToolStripStatusLabel>(f, "ncconfiglabel").Text);
            f.Dispose();
            gw.Dispose();
        }

        [Fact]
        public void BatteryWarningsAreNotOverwrittenByTheBatteryLife()
        {
            frmGW gw = new frmGW(null, false);
            frmGW_ota_config f = launch(gw, 50);
            // check-in index 0 gives a life in years; radio mode index 0 must then show its
            // warning instead of the life
            Get<ComboBox>(f, "checkinbox").SelectedIndex = 0;
            Assert.EndsWith("years", Get<Label>(f, "lblBattLifeBox").Text);
            Get<ComboBox>(f, "radiomodebox").SelectedIndex = 0;
            Assert.Equal("Use Solar or DC power with Repeater radio.", Get<Label>(f, "lblBattLifeBox").Text);
            f.Dispose();
            gw.Dispose();
        }
    }
}
