/*
 * Checks the shared rules without opening the main window, calling each static helper or small
 * class directly with fixed inputs and comparing to fixed results. The areas covered are device
 * names and default register maps by id, register address parsing, HART frames, numeric name
 * sorting, loop and voltage scaling, string encryption, flash file naming and the XML settings
 * store. Only the last fact uses a form: it drives frmSettingsLoad's OK handler through Reflect on
 * a temporary file that the same fact writes and deletes, so no fact depends on another.
 */
using System;
using Xunit;

namespace SyreMex.Tests
{
    // the first commit's shared rules that the forms rest on
    public class RulesTests
    {
        [Fact]
        public void DeviceIdsNameTheirProductsAndRegisterMaps()
        {
            Assert.Equal("Counter Stick", sfReg.get_device_name(34));
            Assert.Equal("Remote Switch", sfReg.get_device_name(65));
            Assert.Equal("Chemical Injection Controller Hydra V2 - Stand Pipe", sfReg.get_device_name(23));
            // An id with no entry yields the text "Unknown Device" rather than an exception.
            Assert.Equal("Unknown Device", sfReg.get_device_name(200));
            Assert.Equal("Remote SW", sfReg.get_device_abbrev_name(65));
            sfReg.reg_description first = sfReg.getDefaultMap(34)[0];
            Assert.Equal("Counter1 (state)", first.Description);
            Assert.Equal(1001, first.Address);
            // The span depends on the type's name: the plain 32bit FLOAT covers two registers,
            // while its Enron variant counts as a single one.
            Assert.Equal(2, sfReg.getRegisterSpan(sfReg.getTypeFromName("32bit FLOAT")));
            Assert.Equal(1, sfReg.getRegisterSpan(sfReg.getTypeFromName("32bit FLOAT (Enron)")));
        }

        [Fact]
        public void RegisterAddressesParseFromTheirDescriptions()
        {
            Assert.Equal(1001, obroFen.getRegAddr("1001-Digital In 1"));
            Assert.Equal(40001, obroFen.getRegAddr("40001"));
            // A description whose leading part isn't a number, and a null one, both give 0 instead
            // of throwing.
            Assert.Equal(0, obroFen.getRegAddr("x-Digital"));
            Assert.Equal(0, obroFen.getRegAddr(null));
            Assert.Equal("Counter Stick", obroFen.getNodeTypeString(1006, false));
            // The flag picks between two names for the same address, so 2037 reads as a digital
            // input in one table and as a HART value in the other.
            Assert.Equal("2037-Digital In 2", obroFen.getRegAddrString(2037, true));
            Assert.Equal("2037-HART3 QV", obroFen.getRegAddrString(2037, false));
        }

        [Fact]
        public void HartFrameRoundTripsAndDetectsABadChecksum()
        {
            // Encodes a frame and parses its bytes back; the copy must agree with the original on
            // command, payload, long-frame flag and text form, and its checksum must verify.
            HARTFrame sent = new HARTFrame(true, true, false, 5, 3, 1, new byte[] { 0x10, 0x20 });
            byte[] bytes = sent.getBytes();
            HARTFrame got = new HARTFrame(bytes);
            Assert.True(got.ChecksumIsValid);
            Assert.False(got.IsLongFrame);
            Assert.Equal(1, got.Command);
            Assert.Equal(new byte[] { 0x10, 0x20 }, got.Payload);
            Assert.Equal(sent.getString(), got.getString());

            // a burst frame keeps its address bits when built again
            byte[] burst = new HARTFrame(true, false, true, 5, 3, 1, new byte[] { 0x10 }).getBytes();
            Assert.Equal(burst, new HARTFrame(burst).getBytes());

            // XOR with 0xFF inverts every bit of the second-to-last byte, so the stored checksum
            // no longer matches the frame's bytes and the reparsed frame must report it as
            // invalid.
            bytes[bytes.Length - 2] ^= 0xFF;
            HARTFrame bad = new HARTFrame(bytes);
            bad.getBytes();
            Assert.False(bad.ChecksumIsValid);
        }

        // the gateway's device list sorts names by their numbers, also by numbers too long for an int
        [Fact]
        public void NamesSortByTheirNumbers()
        {
            // Compared character by character, "1" sorts before "9", so this only holds if digit
            // runs compare by value.
            Assert.True(StringLogicalComparer.Compare("tank 10", "tank 9") > 0);
            // 3000000000 is above int.MaxValue (2147483647), so digit runs must not be parsed into
            // an int.
            Assert.True(StringLogicalComparer.Compare("tank 3000000000", "tank 2") > 0);
        }

        [Fact]
        public void ScalingMapsLoopAndVoltageRanges()
        {
            // Worked values: 12 mA lies 8 of the 16 mA above 4, so half of 0..100 gives 50; -10,
            // the range's low end, gives 4 mA; 50 is half of 0..100, so the voltage is 1 + 0.5 × 4
            // = 3 V; and 2 V is a quarter of the 1..5 V span, which gives 25.
            Assert.Equal(50M, Scaling.scale_4to20mA_to_units(12M, 0M, 100M));
            Assert.Equal(4M, Scaling.scale_units_to_4to20mA(-10M, -10M, 90M));
            Assert.Equal(3M, Scaling.scale_units_to_1to5V(50M, 0M, 100M));
            Assert.Equal(25M, Scaling.scale_1to5V_to_units(2M, 0M, 100M));
        }

        [Fact]
        public void EncryptionRoundTripsOnlyWithItsKey()
        {
            string key = "0123456789abcdefghijklmn";
            string secret = Encryption.Encrypt("passphrase", key);
            Assert.NotEqual("passphrase", secret);
            Assert.Equal("passphrase", Encryption.Decrypt(secret, key));
            // Decrypting with the reversed key must throw rather than return some other text.
            Assert.ThrowsAny<Exception>(() => Encryption.Decrypt(secret, "nmlkjihgfedcba9876543210"));
        }

        [Fact]
        public void FlashFilesNameTheirTypeAndDevice()
        {
            sffs_file fwi = new sffs_file(0, 1, 100, 200, 0, 0, sffs_file.SFFS_FILE_TYPE_FWI, sffs_file.DEVICE_FILE_TYPE_COUNTER_STICK, 0, 75, "counter");
            Assert.Equal("FWI", fwi.GetFileType());
            Assert.Equal("COUNTER_STICK", fwi.GetFileDevice());
            Assert.True(fwi.isOTAType());
            // The OTA version is the number with an "r" in front: 75 becomes "r75".
            Assert.Equal("r75", fwi.GetOTAFileVersion());
            sffs_file sim = new sffs_file(1, 2, 100, 200, 0, 0, sffs_file.SFFS_FILE_TYPE_SIM, sffs_file.DEVICE_FILE_TYPE_GATEWAY_SIM, 1, 2, "gw");
            Assert.Equal("GATEWAY", sim.GetFileDevice());
            Assert.False(sim.isOTAType());
            // A type and device pair with no name of its own (0x80, 99) falls back to "OTHER".
            Assert.Equal("OTHER", new sffs_file(2, 3, 0, 0, 0, 0, 0x80, 99, 0, 0, "").GetFileType());
        }

        [Fact]
        public void SettingsFilesKeepNestedGroupsAndLoadOnlyTheirOwnDeviceType()
        {
            string file = System.IO.Path.GetTempFileName();
            XMLSettings xml = new XMLSettings();
            xml.addElement("settings", "type", "GATEWAY");
            xml.addElementwithChildText("name", "top");
            // addElement opens a group that endElement closes, so each controller holds its own
            // Press.Sensor child.
            xml.addElement("Controller1");
            xml.addElementwithChildText("Press.Sensor", "2");
            xml.endElement();
            xml.addElement("Controller2");
            xml.addElementwithChildText("Press.Sensor", "3");
            xml.endElement();
            Assert.True(xml.saveToFile(file));

            XMLSettings read = new XMLSettings();
            Assert.True(read.loadFromFile(file));
            Assert.Equal("GATEWAY", read.findElementGetAttribute("settings", "type"));
            Assert.True(read.findElement("Controller2"));
            // After findElement, child lookups stay inside Controller2: they find 3 rather than
            // Controller1's 2, and the top-level "name" is not found, so the lookup returns null.
            Assert.Equal("3", read.findElementGetChildText("Press.Sensor"));
            Assert.Null(read.findElementGetChildText("name"));
            Assert.False(read.findElement("Controller3"));

            // The loader is built for the counter interface types only, so a file whose settings
            // type attribute is GATEWAY is refused with a status message instead of being loaded.
            using (frmSettingsLoad load = new frmSettingsLoad(new string[] { "COUNTER_INTERFACE", "COUNTER_INTERFACE_REMOTE_SWITCH" }, true))
            {
                load.SetAvailableSettings(new string[] { "Primary Settings" });
                load.SetAllItemsChecked(true);
                Reflect.Get<System.Windows.Forms.TextBox>(load, "fileBox").Text = file;
                Reflect.Call(load, "okButton_Click", load, EventArgs.Empty);
                Assert.Equal("Not a settings file of this device", Reflect.Get<System.Windows.Forms.Label>(load, "statusLabel").Text);
            }
            System.IO.File.Delete(file);
        }
    }
}
