/*
 * Lists the serial ports and the products, and opens the chosen product's form on the chosen port.
 * The products list and the product combo box hold the same entries in the same order, so the
 * selected index picks the matching factory. Static helpers shared by the device forms sit
 * alongside. They create per-user folders on demand, find the newest versioned firmware image in
 * the firmware folder, test device type codes and radio versions before remote configuration is
 * offered, and convert Modbus register addresses between their setting, default and protocol
 * forms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace SyreMex
{
    // The main window: choose a serial port and a product, and open the product's form on that port
    public partial class frmMain : Form
    {
        public enum DevType
        {
            // device type codes that the sources don't give a number for are numbered from 100 on
            Cortex = 100, ADT, CORTEX_DIV, CORTEX_HART, CORTEX_HART_DIV, TFT_ANALOG, TFT, RELAY_NODE, MICROPILOT, MINI,
            /// <summary>
            /// These members carry on implicitly from Cortex = 100, so ADT is 101 and so on up to
            /// LOOP_HART at 116.
            /// </summary>
            MBRTU_3244MV, MBRTU_644R, MBRTU_3144P, HYDROTOOL, ULTRAFLUX_UF210, LEVEL_SCOUT, LOOP_HART,
            /// <summary>
            /// The explicit codes here are all below 100, so they cannot collide with the implicit
            /// run that starts at 100.
            /// </summary>
            RSD = 18, SF_4_20mA = 42, HART = 43, MODBUS_RTU = 45, TURBINE_FLOW = 47, FLOAT_SCOUT = 52, PRESSURE_SCOUT = 56,
        }

        // Modbus function codes of a read step
        public enum Opcode : byte { READ_COILS = 1, READ_DISCRETE_INPUTS = 2, READ_HOLDING_REGISTERS = 3, READ_INPUT_REGISTERS = 4 }

        /// <summary>
        /// The same number indexes ProductNames for the Link Scout entry in the products list.
        /// </summary>
        public enum PRODUCT_ID { LINK_SCOUT = 48 }

        // the products whose forms are in the build, and how each form is opened on a port
        private readonly List<KeyValuePair<string, Func<string, Form>>> products = new List<KeyValuePair<string, Func<string, Form>>>
        {
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[(int)locale_cs_index_enum.COUNTERSWITCH], port => new frmCounter(port, frmCounter.CounterType.COUNTER, 0)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[(int)locale_cs_index_enum.REMOTESWITCH], port => new frmCounter(port, frmCounter.CounterType.REMOTE_SWITCH, 0)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[(int)ToolkitLocale.DEVID.WiSNP_IOC], port => new frmWirelessIO_Module(port)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[45], port => new frmTotalizerV2(port)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[23], port => new frmChemInjHydra(port)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[19], port => new frmChemInj(port)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[(int)ProductNames.ProductNamesSentinel.ANALOG_4_20MA], port => new frmSentinel(port, frmSentinel.SentinelType.ANALOG_4_20mA)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[(int)ProductNames.ProductNamesSentinel.ANALOG_1_5V], port => new frmSentinel(port, frmSentinel.SentinelType.ANALOG_1_5V)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[(int)ProductNames.ProductNamesSentinel.HART], port => new frmSentinel(port, frmSentinel.SentinelType.HART)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[(int)ProductNames.ProductNamesSentinel.DIGITAL], port => new frmSentinel(port, frmSentinel.SentinelType.DIGITAL)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[(int)ProductNames.ProductNamesSentinel.TURBINE], port => new frmSentinel(port, frmSentinel.SentinelType.TURBINE_METER)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[30], port => new frmA2(port, 0, frmA2.A2Type.ANALOG)),
            new KeyValuePair<string, Func<string, Form>>("A2 - Potentiometer", port => new frmA2(port, 0, frmA2.A2Type.POTENTIOMETER)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[33], port => new frmA2(port, 0, frmA2.A2Type.CATHODIC)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[20], port => new frmChemInjV2(port)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[(int)DEVICE_ID.ChemInjSP], port => new frmChemInjSP(port)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[(int)Product.MULTIIO_MODULE], port => new frmMultiIO_Module(port, false)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[0], port => new frmGW(port, false)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[21], port => new frmChemInjV3(port, false)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[53], port => new frmChemInjV3(port, true)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[42], port => new frmPressureScout(port)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[48], port => new frmLinkScout(port)),
            new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[49], port => new frmWIOModule_MiniA(port)),
            new KeyValuePair<string, Func<string, Form>>("Node Checker", port => new frmNodeChecker(port)),
        };

        public frmMain()
        {
            // The designer controls must exist before the port and product boxes are filled below.
            InitializeComponent();
            Icon = Properties.Resources.WeldaZo;
            // A field initializer cannot refer to this, so the two factories that pass the main
            // window are appended here, after "Node Checker", before the product box is filled.
            products.Add(new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[15], port => new frmMultiIO(this, port)));
            products.Add(new KeyValuePair<string, Func<string, Form>>(ToolkitLocale.ProductNames[(int)sfDeviceType.CHEM_INJ_V3_LITE_BCO], port => new frmChemInjV3LiteBCO(this, port)));
            // The sort uses ComboBoxComparer with true, and the sorted names fill the port box.
            ArrayList ports = new ArrayList(GetPortNames());
            ports.Sort(new ComboBoxComparer(true));
            portList.Items.AddRange(ports.ToArray());
            // A first item is selected only when there is one, because setting SelectedIndex to 0
            // on an empty box throws.
            if (portList.Items.Count > 0) portList.SelectedIndex = 0;
            // Items are added in list order with nothing sorting them, which keeps productList
            // indexes equal to products indexes for openButton_Click.
            foreach (KeyValuePair<string, Func<string, Form>> product in products)
                productList.Items.Add(product.Key);
            if (productList.Items.Count > 0) productList.SelectedIndex = 0;
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            // With no product selected the index is -1, and indexing products with it would throw.
            if (productList.SelectedIndex < 0)
                return;
            // The port is whatever text the port box shows, which is empty when no port was found;
            // the chosen factory builds a new form each time.
            Form form = products[productList.SelectedIndex].Value(portList.Text);
            form.Show();
        }

        // the device answered as the Modbus variant of the Multi-IO stick: open it as such
        public void newMODBUS(string port, int n)
        {
            // The true flag opens the Modbus variant; n plays no part in the result.
            new frmMultiIO_Module(port, true).Show();
        }

        #region Folders
        private static string folder(string name)
        {
            // For "Firmware" this gives the SyreMex\Firmware folder under the user's Documents
            // folder.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "SyreMex", name);
            // CreateDirectory does nothing when the folder already exists, so every property read
            // below makes sure its folder is there before returning the path.
            Directory.CreateDirectory(path);
            return path;
        }

        public static string FirmwareDir { get { return folder("Firmware"); } }
        public static string LogsDir { get { return folder("Logs"); } }
        public static string ConfigLogsDir { get { return folder("ConfigLogs"); } }
        public static string ModbusDir { get { return folder("Modbus"); } }
        public static string RemoteShutdownDir { get { return folder("RemoteShutdown"); } }

        public static string ProgramFilesx86()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
        }
        #endregion

        // the ports the forms can open: Mono names a serial port by a file name, so the COM* names in the working folder count too
        public static string[] GetPortNames()
        {
            // On Unix the COM* file names of the working folder are appended after the names
            // SerialPort reports, without checking for duplicates.
            List<string> names = new List<string>(SerialPort.GetPortNames());
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                foreach (string file in Directory.GetFiles(Directory.GetCurrentDirectory(), "COM*"))
                    names.Add(Path.GetFileName(file));
            return names.ToArray();
        }

        #region Firmware
        // the newest firmware file for fwName in dir, named "<fwName>_r<version>.<ext>" (.sim images only if asked); "" when there is none
        public static string findNewestFirmware(string dir, string fwName, out decimal version, bool sim = false)
        {
            // These start values are what the caller gets when no file qualifies: an empty path
            // and version 0.
            string newest = "";
            version = 0;
            foreach (string file in Directory.GetFiles(dir))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                decimal v;
                // For example, with fwName "Multi_IO_Control_Module" the file
                // "Multi_IO_Control_Module_r1.05.fwi" leaves "_r1.05", which trims to "1.05" and
                // parses as 1.05. "Multi_IO_Control_Module_Modbus_r1.10" leaves "Modbus_r1.10",
                // which fails to parse and is skipped. The sim test looks at the full file name,
                // extension included.
                if (name.Contains(fwName) && (sim || !file.EndsWith("sim")) &&
                    decimal.TryParse(name.Substring(name.IndexOf(fwName) + fwName.Length).TrimStart('_', '-', ' ', 'r', 'v'), NumberStyles.Number, CultureInfo.InvariantCulture, out v) &&
                    v > version)
                {
                    // Because the comparison is strict, a version of 0 is never chosen, and when
                    // two files tie the first one listed is kept.
                    version = v;
                    newest = file;
                }
            }
            return newest;
        }

        // gateway images (modbusGW, mbLoader) are named like the others; for a gateway its .sim images count too
        public static bool checkforMainboardUpdate(string fwName, decimal version, bool gateway)
        {
            decimal newest;
            // The gateway flag becomes the sim flag, so for a gateway the .sim images take part in
            // the search.
            findNewestFirmware(FirmwareDir, fwName, out newest, gateway);
            // When no image is found, newest stays 0, so any installed version of 0 or more
            // reports no update.
            return newest > version;
        }

        public static bool checkforRadioUpdate(string fwName, decimal version)
        {
            // Radio images use the same search and naming, with the .sim images left out.
            return checkforMainboardUpdate(fwName, version, false);
        }

        public static string readReleaseNotes(string txtPath)
        {
            // A missing file gives an empty string instead of an exception.
            return File.Exists(txtPath) ? File.ReadAllText(txtPath) : "";
        }
        #endregion

        //window settings: the value lists redraw without flicker
        public static void convertListViewtoSetting(ref ListView list)
        {
            list.DoubleBuffered(true);
        }

        public static void launchHelp()
        {
            Process.Start(Path.Combine(Application.StartupPath, "SyreMex Help.html"));
        }

        #region Device types
        public static bool isSentinel(DevType type)
        {
            // The test compares the raw numeric code, so any value of the cast type counts,
            // whether or not it is named. The codes from 100 up never match.
            switch ((int)type)
            {
                case 42: case 43: case 44: case 45: case 47: case 50: case 51: case 52: case 53:
                    return true;
            }
            return false;
        }

        public static bool isHART(DevType type)
        {
            switch (type)
            {
                // HART (43) is also one of the codes isSentinel accepts, so a HART device passes
                // both tests.
                case DevType.HART: case DevType.CORTEX_HART: case DevType.CORTEX_HART_DIV: case DevType.LOOP_HART:
                case (DevType)35: case (DevType)54: case (DevType)68:
                    return true;
            }
            return false;
        }

        // a sleeping radio can be woken over the air from radio firmware 2.50 on
        public static bool RadioSupportsRemoteWakeup(decimal radioVer)
        {
            // For example, 2.49 gives false, and 2.5 or 2.50 gives true.
            return radioVer >= 2.5M;
        }

        public static bool SupportsRemoteConfig(DevType type, decimal mainVer, decimal radioVer)
        {
            // The device type plays no part in the result. A main board version of 0 always gives
            // false.
            return mainVer > 0 && RadioSupportsRemoteWakeup(radioVer);
        }

        public static bool SupportsRemotePACTware(DevType type, decimal mainVer, decimal radioVer)
        {
            // A device must pass both the HART type test and the remote configuration test.
            return isHART(type) && SupportsRemoteConfig(type, mainVer, radioVer);
        }
        #endregion

        #region Modbus addresses
        // a register address is shown as a setting (40001.. holding, 30001.. input, 10001.. discrete input, 1.. coil),
        // as a default (1-based within its table) and sent in the protocol (0-based)
        private static ushort tableBase(Opcode op)
        {
            // Coils, and any other code, fall through to a base of 0.
            switch (op)
            {
                case Opcode.READ_DISCRETE_INPUTS: return 10000;
                case Opcode.READ_HOLDING_REGISTERS: return 40000;
                case Opcode.READ_INPUT_REGISTERS: return 30000;
            }
            return 0;
        }

        public static ushort ConvertMBAddrtoDefault(ushort addr, Opcode op)
        {
            // Only addresses above the base are shifted down: 40001 for holding registers gives 1,
            // while 5 stays 5. This means both setting and default forms are accepted as input.
            return addr > tableBase(op) ? (ushort)(addr - tableBase(op)) : addr;
        }

        public static ushort ConvertMBAddrtoProtocol(ushort addr, Opcode op)
        {
            // For example, 40001 or 1 for holding registers both give 0 on the wire.
            return (ushort)(ConvertMBAddrtoDefault(addr, op) - 1);
        }

        public static ushort ConvertMBAddrtoSetting(ushort addr, Opcode op)
        {
            // Both forms of input give the same result: 1 or 40001 for holding registers gives
            // 40001. A coil address stays unchanged.
            return (ushort)(ConvertMBAddrtoDefault(addr, op) + tableBase(op));
        }
        #endregion
    }
}
