/*
 * Maps numeric register addresses to the labels, data-type names and node-type names shown in the
 * grids, and fills the DataGridView combo-box cells with the matching choice lists. Labels have
 * the form "address-description", and getRegAddr turns them back into numbers by parsing the text
 * before the dash. getRegAddrString, getRegTypeString and getNodeTypeString each switch on the
 * same address set, and they must be kept in step when an address is added. Address 2037 is used
 * by two devices, so these three methods take a gwIsDinV2 flag to choose between them. The
 * combo-box helpers look up a row's choice list either by node-type name
 * (updateRegisterAddressComboBox) or by register label (updateRegisterTypeComboBox).
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SyreMex
{
    /// <summary>
    /// Pairs a display name with a TYPE_CODE value; both can be changed after construction through
    /// the properties.
    /// </summary>
    public class mbtype
    {
        string name;
        TYPE_CODE type;

        public mbtype(string nm, TYPE_CODE type_code)
        {
            name = nm;
            type = type_code;
        }

        public TYPE_CODE Type { get { return type; } set { type = value; } }

        public string Name { get { return name; } set { name = value; } }

        /// <summary>
        /// Returns the instance itself, so binding to a member by property name can hand back the
        /// whole object instead of one field.
        /// </summary>
        public mbtype This { get { return this; } }

        /// <summary>
        /// Returns only the name, so any control that shows the object as text shows the name.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
    
    /// <summary>
    /// Static label tables and lookup helpers. Each register array is the choice list for one node
    /// type, and its entries are the exact strings that the switch statements below return and
    /// match.
    /// </summary>
    static public class obroFen
    {
        /// <summary>
        /// The single "0" entry is the text getRegAddrString returns for address 0, so a row with
        /// no node type still shows a matching value.
        /// </summary>
        public static readonly string[] NoneRegs        = { "0" };

        /// <summary>
        /// Each label starts with its decimal address and a dash; getRegAddr depends on this prefix
        /// to recover the number.
        /// </summary>
        public static readonly string[] SentinelDigitalRegs = { "3012-Digital In 1", "3018-Digital In 2" };
        public static readonly string[] SentinelAnalogRegs = { "3001-Current(uA)", "3002-Voltage(mV)", "3003-Scaled" };
        public static readonly string[] SentinelHARTRegs   = { "4005-HART PV", "4007-HART SV", "4009-HART TV", "4011-HART QV" };
        /// <summary>
        /// Index order matters: getRegAddrString returns entries by position, so 1003 maps to index
        /// 0 and 1027 to index 6.
        /// </summary>
        public static readonly string[] A2AnalogRegs    = { "1003-Digital In",
                                                            "1007-CurrentA(uA)", "1008-CurrentB(uA)", 
                                                            "1009-VoltageA(mV)", "1010-VoltageB(mV)",
                                                            "1025-ScaledA", "1027-ScaledB" };
        /// <summary>
        /// Four HART channels of PV/SV/TV/QV. Within a channel the addresses step by 2, and each
        /// channel starts 13 above the previous one (2005, 2018, 2031, 2044). "2037-HART3 QV"
        /// shares its number with "2037-Digital In 2" in GatewayDinV2Regs.
        /// </summary>
        public static readonly string[] A2HARTRegs      = { "2005-HART1 PV",
                                                            "2007-HART1 SV", "2009-HART1 TV", "2011-HART1 QV",
                                                            "2018-HART2 PV",
                                                            "2020-HART2 SV", "2022-HART2 TV", "2024-HART2 QV",
                                                            "2031-HART3 PV",
                                                            "2033-HART3 SV", "2035-HART3 TV", "2037-HART3 QV",
                                                            "2044-HART4 PV",
                                                            "2046-HART4 SV", "2048-HART4 TV", "2050-HART4 QV" };

        public static readonly string[] CounterStickRegs= { "1001-Digital In 1",
                                                            "1006-Digital In 2" };

        public static readonly string[] RSDRegs = { "1101-Digital In 1",
                                                    "1102-Digital In 2" };

        public static readonly string[] PressureScoutRegs = { "3008-PSI(float)",
                                                              "3010-Scaled(float)" };

        /// <summary>
        /// Addresses 2036 to 2040 fall inside the HART range above, and 2037 collides with HART3
        /// QV. Every lookup that takes gwIsDinV2 settles this collision.
        /// </summary>
        public static readonly string[] GatewayDinV2Regs = { "2036-Digital In 1", 
                                                             "2037-Digital In 2",
                                                             "2038-Analog In 1", 
                                                             "2039-Analog In 2",
                                                             "2040-Analog In 3" };

        /// <summary>
        /// Used as the choice list when the node type is "Node Present".
        /// </summary>
        public static readonly string[] NodePresent = { "65525-FW Ver" };

        /// <summary>
        /// Full type list for registers with no fixed type. Index 1 ("16bit UINT") is the default
        /// that updateRegisterTypeComboBox selects, and it matches the default type in
        /// getRegTypeString.
        /// </summary>
        public static readonly string[] typeALL    = { "BOOLEAN", 
                                                       "16bit UINT", "16bit INT", 
                                                       "32bit UINT", "32bit UINT (swapped)", "32bit UINT (Enron)", "32bit UINT (swapped Enron)", 
                                                       "32bit INT", "32bit INT (swapped)", "32bit INT (Enron)", "32bit INT (swapped Enron)", 
                                                       "32bit FLOAT", "32bit FLOAT (swapped)", "32bit FLOAT (Enron)", "32bit FLOAT (swapped Enron)" };

        /// <summary>
        /// Single-entry lists lock a type combo box to one choice for registers whose type is
        /// fixed.
        /// </summary>
        public static readonly string[] typeBOOLEAN= { "BOOLEAN" };
        public static readonly string[] typeUINT16 = { "16bit UINT" };
        public static readonly string[] typeINT16  = { "16bit INT" };
        public static readonly string[] typeUINT32 = { "32bit UINT" };
        public static readonly string[] typeINT32  = { "32bit INT" };
        public static readonly string[] typeFLOAT  = { "32bit FLOAT" };

        /// <summary>
        /// Only known addresses get a descriptive label. Any other value comes back as its bare
        /// decimal text, for example 40001 gives "40001", which getRegAddr still parses because it
        /// has no dash.
        /// </summary>
        static public string getRegAddrString(ushort addr, bool gwIsDinV2)
        {
            switch (addr)
            {
                // generic registers:
                case 0: return "0";  // No register/node type selection
                case 65525: return NodePresent[0];

                // 3rd Gen Registers:
                case 1001: return CounterStickRegs[0];
                case 1006: return CounterStickRegs[1];

                case 1101: return RSDRegs[0];
                case 1102: return RSDRegs[1];

                case 1003: return A2AnalogRegs[0];  // gateway digital/analog
                case 1007: return A2AnalogRegs[1];
                case 1008: return A2AnalogRegs[2];
                case 1009: return A2AnalogRegs[3];
                case 1010: return A2AnalogRegs[4];
                case 1025: return A2AnalogRegs[5];
                case 1027: return A2AnalogRegs[6];

                case 2005: return A2HARTRegs[0];
                case 2007: return A2HARTRegs[1];
                case 2009: return A2HARTRegs[2];
                case 2011: return A2HARTRegs[3];
                case 2018: return A2HARTRegs[4];
                case 2020: return A2HARTRegs[5];
                case 2022: return A2HARTRegs[6];
                case 2024: return A2HARTRegs[7];
                case 2031: return A2HARTRegs[8];
                case 2033: return A2HARTRegs[9];
                case 2035: return A2HARTRegs[10];
                case 2036: return GatewayDinV2Regs[0];
                // With gwIsDinV2 set, 2037 is the second digital input of the gateway DIN V2;
                // otherwise it is HART3 QV. The same branch is repeated in getRegTypeString and
                // getNodeTypeString.
                case 2037: if (gwIsDinV2) { return GatewayDinV2Regs[1]; } else return A2HARTRegs[11];
                case 2038: return GatewayDinV2Regs[2];
                case 2039: return GatewayDinV2Regs[3];
                case 2040: return GatewayDinV2Regs[4];
                case 2044: return A2HARTRegs[12];
                case 2046: return A2HARTRegs[13];
                case 2048: return A2HARTRegs[14];
                case 2050: return A2HARTRegs[15];

                case 4005: return SentinelHARTRegs[0];
                case 4007: return SentinelHARTRegs[1];
                case 4009: return SentinelHARTRegs[2];
                case 4011: return SentinelHARTRegs[3];

                // 2nd Gen Registers:
                case 3001: return SentinelAnalogRegs[0];
                case 3002: return SentinelAnalogRegs[1];
                case 3003: return SentinelAnalogRegs[2];
                case 3012: return SentinelDigitalRegs[0];
                case 3018: return SentinelDigitalRegs[1];

                // 2nd Gen (PressureScout) Registers:
                case 3008: return PressureScoutRegs[0];
                case 3010: return PressureScoutRegs[1];

                // The result has no dash, so it will not match any case in
                // updateRegisterTypeComboBox, and that method offers the full type list for it.
                default:
                    return addr.ToString();
            }
        }

        // getRegTypeString is used for showing a register type in the Graph screen:
        static public string getRegTypeString(ushort addr, bool gwIsDinV2)
        {
            // Returns a name taken from typeALL for each known address. It must agree with
            // updateRegisterTypeComboBox, which assigns types by label instead of by number, for
            // example 1025 gives "32bit FLOAT" in both.
            switch (addr)
            {
                case 0:     return "16bit UINT";   // no node type:
                case 65525: return "16bit UINT";   // node present always returns UINT16 value

                // RSD Registers:
                case 1001: 
                case 1003:
                case 1006:
                case 1101: 
                case 1102: 
                    return "BOOLEAN";

                case 1007:
                case 1008:
                case 1009:
                case 1010:
                    return "16bit UINT";

                case 1025:
                case 1027:
                    return "32bit FLOAT";

                case 2005:
                case 2007:
                case 2009:
                case 2011:
                    return "32bit FLOAT";
                case 2018:
                case 2020:
                case 2022:
                case 2024:
                    return "32bit FLOAT";
                case 2031:
                case 2033:
                case 2035:
                    return "32bit FLOAT";
                case 2036: return "BOOLEAN";
                // Follows the same gwIsDinV2 split as getRegAddrString: a digital input is
                // BOOLEAN, and HART3 QV is a float.
                case 2037: if (gwIsDinV2) { return "BOOLEAN"; } else return "32bit FLOAT";
                case 2038: return "16bit UINT";
                case 2039: return "16bit UINT";
                case 2040: return "16bit UINT";
                case 2044:
                case 2046:
                case 2048:
                case 2050:
                    return "32bit FLOAT";

                case 4005:
                case 4007:
                case 4009:
                case 4011:
                    return "32bit FLOAT";

                case 3001:
                case 3002:
                    return "16bit UINT"; 

                case 3003: return "32bit FLOAT";
                case 3012: 
                case 3018: 
                    return "BOOLEAN";

                // 2nd Gen (PressureScout) Registers:
                case 3008: 
                case 3010: 
                    return "32bit FLOAT";

                // Unknown addresses are treated as one 16-bit unsigned register, the same as the
                // typeALL[1] default chosen in updateRegisterTypeComboBox.
                default: return "16bit UINT";
            }
        }

        // getNodeTypeString is used for customize node selector for the Scan Node selection.
        static public string getNodeTypeString(ushort addr, bool gwIsDinV2)
        {
            // Returns the node-type name that updateRegisterAddressComboBox expects, mostly
            // entries of ToolkitLocale.ProductNames. Those indexes must match the ones compared
            // there, or a row will not get its register list.
            switch (addr)
            {
                case 0: return "None";   // no node type
                case 1101:
                // Both digital inputs of the RSDRegs list resolve to the same product name, and
                // that name selects RSDRegs again in updateRegisterAddressComboBox.
                case 1102: return ToolkitLocale.ProductNames[14];

                case 1001:
                case 1006: return ToolkitLocale.ProductNames[25];
 
                // RSD 3rd Gen (A2 gateway) Registers:
                case 1003: 
                case 1007:
                case 1008:
                case 1009:
                case 1010:
                case 1025:
                case 1027:
                    return ToolkitLocale.ProductNames[30];   // AnalogStation gateway:

                case 2005:
                case 2007:
                case 2009:
                case 2011:
                case 2018:
                case 2020:
                case 2022:
                case 2024:
                case 2031:
                case 2033:
                case 2035:
                    return ToolkitLocale.ProductNames[31];  // HART gateway
                
                case 2036: return ToolkitLocale.ProductNames[46];
                // 2037 follows gwIsDinV2 as in the other lookups; without the flag it counts as
                // the HART gateway.
                case 2037: if (gwIsDinV2) { return ToolkitLocale.ProductNames[46]; } else return ToolkitLocale.ProductNames[31];
                case 2038: return ToolkitLocale.ProductNames[46];
                case 2039: return ToolkitLocale.ProductNames[46];
                case 2040: return ToolkitLocale.ProductNames[46];
                case 2044:
                case 2046:
                case 2048:
                case 2050:
                    return ToolkitLocale.ProductNames[31];  // HART gateway

                case 4005:
                case 4007:
                case 4009:
                case 4011:
                    // Only the second-generation HART addresses 4005 to 4011 map to index 4; the
                    // gateway HART addresses above use index 31.
                    return ToolkitLocale.ProductNames[4];   // HART4:


                // RSD 2nd Gen Registers:
                case 3001: 
                case 3002: 
                case 3003: return ToolkitLocale.ProductNames[1];   // Analog:

                case 3012: 
                case 3018: 
                    return ToolkitLocale.ProductNames[5];  // Digital:

                // 2nd Gen (PressureScout) Registers:
                case 3008:
                case 3010:
                    return ToolkitLocale.ProductNames[42];  // PressureScout:

                // Any address not listed above gives "Custom", which makes
                // updateRegisterAddressComboBox empty the address cell.
                default: return "Custom";
            }
        }

        // This function customize the DataGridView ComboBox in the SpotCheck Page
        static public void updateRegisterAddressComboBox(DataGridView dg, int row, string nodeType, int cbColumnIndex)
        {
            // Rows at or past the row count are ignored. A negative row, or a column whose cell is
            // not a DataGridViewComboBoxCell, throws from the indexer or the cast. A nodeType that
            // matches no branch leaves the cell unchanged.
            if (row < dg.Rows.Count)
            {
                if (nodeType == "None")
                {
                    DataGridViewComboBoxCell combox = (DataGridViewComboBoxCell)dg.Rows[row].Cells[cbColumnIndex];
                    // DataSource is set before Value, so the chosen value is already among the
                    // cell's items when it is assigned. Each branch below follows the same order.
                    combox.DataSource = NoneRegs;
                    combox.Value = NoneRegs[0];
                    combox.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    return;
                }
                else if (nodeType == ToolkitLocale.ProductNames[5])   // sentinel digital
                {
                    DataGridViewComboBoxCell combox = (DataGridViewComboBoxCell)dg.Rows[row].Cells[cbColumnIndex];
                    combox.DataSource = SentinelDigitalRegs;
                    combox.Value = SentinelDigitalRegs[0];
                    combox.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    return;
                }
                else if (nodeType == ToolkitLocale.ProductNames[1])  // sentinel analog
                {
                    DataGridViewComboBoxCell combox = (DataGridViewComboBoxCell)dg.Rows[row].Cells[cbColumnIndex];
                    combox.DataSource = SentinelAnalogRegs;
                    combox.Value = SentinelAnalogRegs[0];
                    combox.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    return;
                }
                else if (nodeType == ToolkitLocale.ProductNames[4])    // sentinel HART
                {
                    DataGridViewComboBoxCell combox = (DataGridViewComboBoxCell)dg.Rows[row].Cells[cbColumnIndex];
                    combox.DataSource = SentinelHARTRegs;
                    combox.Value = SentinelHARTRegs[0];
                    combox.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    return;
                }
                else if (nodeType == ToolkitLocale.ProductNames[30])    // AnalogStation gateway
                {
                    DataGridViewComboBoxCell combox = (DataGridViewComboBoxCell)dg.Rows[row].Cells[cbColumnIndex];
                    combox.DataSource = A2AnalogRegs;
                    combox.Value = A2AnalogRegs[0];
                    combox.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    return;
                }
                else if (nodeType == ToolkitLocale.ProductNames[31])    // HART gateway
                {
                    DataGridViewComboBoxCell combox = (DataGridViewComboBoxCell)dg.Rows[row].Cells[cbColumnIndex];
                    combox.DataSource = A2HARTRegs;
                    combox.Value = A2HARTRegs[0];
                    combox.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    return;
                }
                else if (nodeType == ToolkitLocale.ProductNames[25])    // CounterStick
                {
                    DataGridViewComboBoxCell combox = (DataGridViewComboBoxCell)dg.Rows[row].Cells[cbColumnIndex];
                    combox.DataSource = CounterStickRegs;
                    combox.Value = CounterStickRegs[0];
                    combox.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    return;
                }
                else if (nodeType == ToolkitLocale.ProductNames[14])   // RSD
                {
                    DataGridViewComboBoxCell combox = (DataGridViewComboBoxCell)dg.Rows[row].Cells[cbColumnIndex];
                    combox.DataSource = RSDRegs;
                    combox.Value = RSDRegs[0];
                    combox.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    return;
                }
                else if (nodeType == ToolkitLocale.ProductNames[42])   // PressureScout gateway
                {
                    DataGridViewComboBoxCell combox = (DataGridViewComboBoxCell)dg.Rows[row].Cells[cbColumnIndex];
                    combox.DataSource = PressureScoutRegs;
                    combox.Value = PressureScoutRegs[0];
                    combox.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    return;
                }
                else if (nodeType == ToolkitLocale.ProductNames[46])   // Gateway DIN V2
                {
                    DataGridViewComboBoxCell combox = (DataGridViewComboBoxCell)dg.Rows[row].Cells[cbColumnIndex];
                    combox.DataSource = GatewayDinV2Regs;
                    combox.Value = GatewayDinV2Regs[0];
                    combox.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    return;
                }
                else if (nodeType == "Node Present")   // Node Present Check
                {
                    DataGridViewComboBoxCell combox = (DataGridViewComboBoxCell)dg.Rows[row].Cells[cbColumnIndex];
                    combox.DataSource = NodePresent;
                    combox.Value = NodePresent[0];
                    combox.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    return;
                }
                else if (nodeType == "Custom")
                {
                    DataGridViewComboBoxCell combox = (DataGridViewComboBoxCell)dg.Rows[row].Cells[cbColumnIndex];
                    combox.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                    // The value is cleared before the data source is removed, so the cell does not
                    // keep a value from the old list.
                    combox.Value = "";
                    combox.DataSource = null;
                    combox.Items.Clear();
                    return;
                }
            }
        }

        // This function customize the DataGridView ComboBox in the Scan Tag page:
        static public void updateRegisterTypeComboBox(DataGridView dg, int row, string registerAddress, int cbColumnIndex)
        {
            // Matches on the full label string, not on the address. The two 2037 labels are
            // distinct strings, so they land in different cases without the gwIsDinV2 flag. Rows
            // past the end are ignored, as in updateRegisterAddressComboBox.
            if (row < dg.Rows.Count)
            {
                switch (registerAddress)
                {
                    case "1001-Digital In 1":
                    case "1003-Digital In":
                    case "1006-Digital In 2":
                    case "3012-Digital In 1":
                    case "3018-Digital In 2":
                    case "1101-Digital In 1":
                    case "1102-Digital In 2":
                    case "2036-Digital In 1":
                    // The DIN V2 digital input here and "2037-HART3 QV" in the float group share
                    // address 2037 but get different types.
                    case "2037-Digital In 2":
                        {
                            DataGridViewComboBoxCell combox = (DataGridViewComboBoxCell)dg.Rows[row].Cells[cbColumnIndex];
                            combox.DataSource = typeBOOLEAN;
                            combox.Value = typeBOOLEAN[0];
                            break;
                        }
                    case "3001-Current(uA)":
                    case "3002-Voltage(mV)":
                    case "1007-CurrentA(uA)":
                    case "1008-CurrentB(uA)":
                    case "1009-VoltageA(mV)":
                    case "1010-VoltageB(mV)":
                        {
                            DataGridViewComboBoxCell combox = (DataGridViewComboBoxCell)dg.Rows[row].Cells[cbColumnIndex];
                            combox.DataSource = typeUINT16;
                            combox.Value = typeUINT16[0];
                            break;
                        }

                    case "1025-ScaledA":
                    case "1027-ScaledB":
                    case "3003-Scaled":
                    case "4005-HART PV":
                    case "4007-HART SV":
                    case "4009-HART TV":
                    case "4011-HART QV":
                    case "2005-HART1 PV":
                    case "2007-HART1 SV":
                    case "2009-HART1 TV":
                    case "2011-HART1 QV":
                    case "2018-HART2 PV":
                    case "2020-HART2 SV":
                    case "2022-HART2 TV":
                    case "2024-HART2 QV":
                    case "2031-HART3 PV":
                    case "2033-HART3 SV":
                    case "2035-HART3 TV":
                    case "2037-HART3 QV":
                    case "2044-HART4 PV":
                    case "2046-HART4 SV":
                    case "2048-HART4 TV":
                    case "2050-HART4 QV":
                    case "3008-PSI(float)":
                    case "3010-Scaled(float)":
                        {
                            DataGridViewComboBoxCell combox = (DataGridViewComboBoxCell)dg.Rows[row].Cells[cbColumnIndex];
                            combox.DataSource = typeFLOAT;
                            combox.Value = typeFLOAT[0];
                            break;
                        }

                    // The DIN V2 analog inputs are fixed to 16bit UINT, matching getRegTypeString
                    // for 2038 to 2040.
                    case "2038-Analog In 1":
                    case "2039-Analog In 2":
                    case "2040-Analog In 3":
                        {
                            DataGridViewComboBoxCell combox = (DataGridViewComboBoxCell)dg.Rows[row].Cells[cbColumnIndex];
                            combox.DataSource = typeUINT16;
                            combox.Value = typeUINT16[0];
                            break;
                        }

                    // Covers custom or bare-number entries, which offer every type with "16bit
                    // UINT" preselected.
                    default:
                        {
                            DataGridViewComboBoxCell combox = (DataGridViewComboBoxCell)dg.Rows[row].Cells[cbColumnIndex];
                            combox.DataSource = typeALL;
                            combox.Value = typeALL[1];
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Reverses the labels: "1007-CurrentA(uA)" splits at '-' into "1007", which parses to
        /// 1007. "40001" parses directly. Null input, text that does not parse, and values outside
        /// 0 to 65535 all give 0, the same as the "no register" address.
        /// </summary>
        static public ushort getRegAddr(string addrstring)
        {
            if (addrstring == null) return 0;
            if (addrstring.Contains('-'))
            {
                // Only the part before the first dash is parsed, so a leading dash such as "-5"
                // leaves an empty first part, which fails to parse and returns 0.
                string[] tag_add = addrstring.Split('-');
                if (tag_add.Length > 0)
                {
                    ushort rAddr;
                    if (ushort.TryParse(tag_add[0], out rAddr))
                    {
                        return rAddr;
                    }
                    return 0;
                }
            }
            else
            {
                ushort rAddr;
                if (ushort.TryParse(addrstring, out rAddr))
                {
                    return rAddr;
                }
                return 0;
            }
            return 0;
        }
    }    

    /// <summary>
    /// Radio-mode codes and device-type codes used together with the labels above.
    /// </summary>
    static public class renvoVik
    {
        /// <summary>
        /// Each RM_ value is the index of its name in strRadioMode, so strRadioMode[RM_SNIFFER] is
        /// "Sniffer". The two must change together.
        /// </summary>
        public const uint RM_REPEATER = 0;
        public const uint RM_GATEWAY = 1;
        public const uint RM_SNIFFER = 2;
        public const uint RM_SLEEPING = 3;
        public const uint RM_NODE = 4;
        public static string[] strRadioMode = { "Repeater", "Gateway", "Sniffer", "Sleeping", "Node" };

        // device type codes of the OTA window's settings: the A2 (32, "A2 series"), the Modbus (45) and turbine (47)
        // Sentinels as sfReg numbers them; the others are not numbered in the sources and are chosen from 200 on
        public enum DeviceType
        {
            /// <summary>
            /// The three explicit values are fixed codes. The members that follow are numbered
            /// implicitly from 200 upward.
            /// </summary>
            DEV_TYPE_AW3_SERIES = 32, DEV_TYPE_MODBUS = 45, DEV_TYPE_TURBINE = 47,
            /// <summary>
            /// Each unassigned member is one more than the previous one: DEV_TYPE_2C2R_XM is 201,
            /// DEV_TYPE_AW3AD_CIP is 205, and DEV_TYPE_MODBUS_XM is 215. Inserting or reordering
            /// members here changes every later value.
            /// </summary>
            DEV_TYPE_2C2R = 200, DEV_TYPE_2C2R_XM, DEV_TYPE_2CHDIN, DEV_TYPE_2R, DEV_TYPE_2RSDI, DEV_TYPE_AW3AD_CIP,
            DEV_TYPE_AW3A_CIP, DEV_TYPE_AW3A_LOW_ONLY, DEV_TYPE_AW3A_LOW_ONLY_High_Imp, DEV_TYPE_AW3D_STD, DEV_TYPE_AW3F_CIP,
            DEV_TYPE_AW3F_LOW_IMP, DEV_TYPE_BT100, DEV_TYPE_MODBUS_2, DEV_TYPE_MODBUS_3, DEV_TYPE_MODBUS_XM,
        }
    } 
}
