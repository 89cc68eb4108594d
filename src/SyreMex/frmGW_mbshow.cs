using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace SyreMex
{
    // A Modbus device's register view: the node's details and its registers as the gateway's "mb show" lists them,
    // named and typed from the device type's default register map (sfReg); auto refresh re-reads it every 5 seconds
    public partial class frmGW_mbshow : Form
    {
        // a register value as the type of its register reads it (32-bit types: UINT16_1 is the high word)
        public struct mbreg_struct
        {
            public TYPE_CODE TYPE_CODE;
            public ushort UINT16_0;
            public ushort UINT16_1;
            public short INT16_0;
            public uint ULONG32_0;
            public int LONG32_0;
            public float FLOAT32_0;

            public override string ToString()
            {
                uint u32 = ((uint)UINT16_1 << 16) | UINT16_0;
                switch (TYPE_CODE)
                {
                    case TYPE_CODE.INT16: return INT16_0.ToString();
                    case TYPE_CODE.UINT32: return u32.ToString();
                    case TYPE_CODE.INT32: return ((int)u32).ToString();
                    case TYPE_CODE.FLOAT32: return BitConverter.ToSingle(BitConverter.GetBytes(u32), 0).ToString(CultureInfo.InvariantCulture);
                    case TYPE_CODE.UINT32_ENRON: return ULONG32_0.ToString();
                    case TYPE_CODE.INT32_ENRON: return LONG32_0.ToString();
                    case TYPE_CODE.FLOAT32_ENRON: return FLOAT32_0.ToString(CultureInfo.InvariantCulture);
                    default: return UINT16_0.ToString();
                }
            }
        }

        // one row of registerTable
        public class mbreg
        {
            public int AddressValue { get; set; }
            public string Description { get; set; }
            public string Type { get; set; }
            public TYPE_CODE RegValueType { get { return RegValue.TYPE_CODE; } }
            private mbreg_struct regValue;
            // frmGW's refresh gives a 16-bit value without its type: it keeps the register's type
            public mbreg_struct RegValue
            {
                get { return regValue; }
                set
                {
                    if (value.TYPE_CODE == TYPE_CODE.NULL)
                        value.TYPE_CODE = regValue.TYPE_CODE;
                    regValue = value;
                }
            }
            public string Value { get { return RegValue.ToString(); } }
            public string rawValue;   // the value as the gateway listed it
        }

        private frmGW theParent;
        private BindingList<mbreg> registers = new BindingList<mbreg>();
        public byte ModbusID;
        public byte deviceType = 255;

        public frmGW_mbshow(frmGW parent, byte modbusid)
        {
            InitializeComponent();
            theParent = parent;
            ModbusID = modbusid;
            registerTable.AutoGenerateColumns = false;
            registerTable.DataSource = registers;
            // the gateway refreshes only the register views of its devices 1-240 (RegisterViewList)
            chkbxAutoRefresh.Visible = (modbusid >= 1 && modbusid <= 240);
        }

        // adds { address, value } in address order, as a 16-bit register until the map gives its type
        public void addRegister(string[] reg)
        {
            int address;
            if (!int.TryParse(reg[0], out address))
                return;
            mbreg entry = new mbreg { AddressValue = address, Description = "", Type = sfReg.t16bit_uint.Name, rawValue = reg[1] };
            entry.RegValue = parseValue(TYPE_CODE.UINT16, reg[1], null);
            int i = 0;
            while (i < registers.Count && string.Compare(registers[i].AddressValue.ToString(), reg[0]) < 0)
                i++;
            if (i < registers.Count && registers[i].AddressValue == address)
                registers[i] = entry;
            else
                registers.Insert(i, entry);
        }

        public void removeRegister(mbreg reg)
        {
            registers.Remove(reg);
        }

        // names each register and gives it its type from the default register map of the device type
        public void applyDefaultRegisterMap(bool refresh)
        {
            sfReg.reg_description[] map = sfReg.getDefaultMap(deviceType);
            sfReg.reg_description[] common = sfReg.getDefaultMap(0);
            for (int i = 0; i < registers.Count; i++)
            {
                mbreg entry = registers[i];
                sfReg.reg_description descr = find(map, entry.AddressValue) ?? find(common, entry.AddressValue);
                if (descr == null)
                    continue;
                entry.Description = descr.Description;
                entry.Type = descr.Type.Name;
                if (entry.RegValueType != descr.Type.Type)
                {
                    string next = (i + 1 < registers.Count && registers[i + 1].AddressValue == entry.AddressValue + 1) ? registers[i + 1].rawValue : null;
                    entry.RegValue = parseValue(descr.Type.Type, entry.rawValue, next);
                }
            }
            if (refresh)
                registers.ResetBindings();
        }

        private static sfReg.reg_description find(sfReg.reg_description[] map, int address)
        {
            if (map != null)
                foreach (sfReg.reg_description d in map)
                    if (d.Address == address)
                        return d;
            return null;
        }

        private static mbreg_struct parseValue(TYPE_CODE type, string value, string nextValue)
        {
            mbreg_struct val = new mbreg_struct();
            val.TYPE_CODE = type;
            switch (type)
            {
                case TYPE_CODE.INT16:
                    short s;
                    ushort us;
                    if (short.TryParse(value, out s)) val.INT16_0 = s;
                    else if (ushort.TryParse(value, out us)) val.INT16_0 = (short)us;
                    break;
                case TYPE_CODE.UINT32:
                case TYPE_CODE.INT32:
                case TYPE_CODE.FLOAT32:
                    ushort.TryParse(value, out val.UINT16_1);
                    ushort.TryParse(nextValue, out val.UINT16_0);
                    break;
                case TYPE_CODE.UINT32_ENRON:
                    uint.TryParse(value, out val.ULONG32_0);
                    break;
                case TYPE_CODE.INT32_ENRON:
                    int.TryParse(value, out val.LONG32_0);
                    break;
                case TYPE_CODE.FLOAT32_ENRON:
                    float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out val.FLOAT32_0);
                    break;
                default:
                    val.TYPE_CODE = TYPE_CODE.UINT16;
                    ushort.TryParse(value, out val.UINT16_0);
                    break;
            }
            return val;
        }

        // the gateway re-reads the view every 5 seconds while this is checked
        private void chkbxAutoRefresh_CheckedChanged(object sender, EventArgs e)
        {
            if (chkbxAutoRefresh.Checked)
            {
                theParent.autoRefreshModbusId = ModbusID;
                theParent.mbshowAutoRefreshTimer.Stop();
                theParent.mbshowAutoRefreshTimer.Interval = 5000;
                theParent.mbshowAutoRefreshTimer.Start();
            }
            else if (theParent.autoRefreshModbusId == ModbusID)
            {
                theParent.autoRefreshModbusId = 0;
            }
        }

        // closing the view only hides it (the gateway shows it again for the same device); it stops its auto refresh
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                chkbxAutoRefresh.Checked = false;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
