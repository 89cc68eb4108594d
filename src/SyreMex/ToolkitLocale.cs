/*
 * Holds the fixed text that forms show about the product line and its maker, and applies the
 * common look to a form. ProductNames is looked up by product number. GetSentinelFirmwareName
 * gives the base file names of a Sentinel's mainboard firmware. setup gives a form its icon and a
 * default vendor label, which HandleVendorName can overwrite later with a name the device reports.
 */
namespace SyreMex
{
    // The toolkit's branding: product names, vendor, web site and support contacts
    internal static class ToolkitLocale
    {
        public enum DEVID { WiSNP_IOC = 17 }

        public const string Website = "http://www.fenletec.com";
        public const string WebsiteCustomerLogin = "http://www.fenletec.com/customer-login";
        public const string TechSupport = "support@fenletec.com";
        public const string TechSupportPhone = "+1 800 555 0100";
        public const string SentinelName = "Sentinel";
        public const string FirmwareLocation_LinkScout = "LinkScout";
        public const string FirmwareLocation_PressureScout = "PressureScout";
        public const string FirmwareLocation_WirelessRSD = "WIOModule_Mini_A";

        // indexed by product number (sfReg.get_device_name maps device ids onto them); "" where no product uses the number
        public static readonly string[] ProductNames =
        {
            "Gateway", "Sentinel Analog", "Sentinel Analog 1-5V", "", "Sentinel HART",                                      // 0-4
            "Sentinel Digital", "Sentinel Turbine", "Sentinel Modbus", "Sentinel Modbus 2DI", "Sentinel Thermocouple",       // 5-9
            "Sentinel RTD", "Float Scout", "Modbus Stick", "HART Stick", "Remote Shutdown Stick",                            // 10-14
            "Multi I/O Stick", "Multi I/O Module", "Wireless I/O Module", "", "Chemical Injection Controller",               // 15-19
            "Chemical Injection Controller V2", "Chemical Injection Controller V3", "Chemical Injection Controller SP",
            "Chemical Injection Controller Hydra", "Chemical Injection Controller Hydra V2",                                 // 20-24
            "Counter Stick", "Remote Switch", "", "", "A1",                                                                 // 25-29
            "A2 Analog", "A2 HART", "A2 Thermocouple", "A2 Cathodic", "A2 SDI-12",                                          // 30-34
            "", "C1D1", "Repeater", "Field Monitor", "",                                                                    // 35-39
            "", "", "Pressure Scout", "Tilt Scout TH", "Tilt Scout PJM",                                                    // 40-44
            "Flow Totalizer V2", "Gateway DIN V2", "", "Link Scout", "Wireless I/O Module Mini-A",                          // 45-49
            "Tilt Scout AM", "A2 SDI-12 V2", "A2 HART 5", "Chemical Injection Controller V3 Lite", "",                      // 50-54
            "Chemical Injection Controller V3 Lite BCO",                                                                    // 55
        };

        // the base name of a Sentinel's mainboard firmware files in the firmware folder
        public static string GetSentinelFirmwareName(frmSentinel.SentinelType type)
        {
            // Only five Sentinel types have their own file name here.
            switch (type)
            {
                case frmSentinel.SentinelType.ANALOG_1_5V: return "sentinel_analog_15v";
                case frmSentinel.SentinelType.HART: return "sentinel_hart";
                case frmSentinel.SentinelType.DIGITAL: return "sentinel_digital";
                case frmSentinel.SentinelType.TURBINE_METER: return "sentinel_turbine";
                case frmSentinel.SentinelType.MODBUS_2DI: return "sentinel_mb2di";
            }
            // Any type the switch does not match falls through to the analog 4-20 mA name.
            // Example: MODBUS_2DI gives "sentinel_mb2di", and any unmatched type gives
            // "sentinel_analog_420".
            return "sentinel_analog_420";
        }

        public static void setup(IToolkitForm form)
        {
            // The Resources getter builds a new Icon from the embedded stream on every call, so
            // each form gets its own instance.
            form.Icon = Properties.Resources.WeldaZo;
            HandleVendorName(form, "Fenletec");
        }

        // the device reported its vendor ("Vendor: <name>"): name the vendor's web site after it
        public static void HandleVendorName(IToolkitForm form, string vendor)
        {
            // A form without a website menu item returns null here and is left untouched. Example:
            // vendor "Acme" makes the item read "Acme Website".
            if (form.websiteMenuStrip != null)
                form.websiteMenuStrip.Text = vendor + " Website";
        }
    }
}
