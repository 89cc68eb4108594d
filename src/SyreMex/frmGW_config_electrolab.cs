using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The Electrolab DLS2100 behind a remote Sentinel: reads the sensor's register mode through the gateway
    // ("radio ota pdu <hex>", a Modbus read of holding register 4010 (chosen); the reply "OTA RSP PDU <hex>" is
    // [id, 03, 02, value high, value low]) and asks whether to configure the Sentinel for it (Yes).
    // registerMode: 1 or 2 as the sensor reports it, 0 when unknown (the default 16-bit unsigned integer mode).
    public partial class frmGW_config_electrolab : Form
    {
        private const ushort REGISTER_MODE_ADDRESS = 4010;

        private frmGW_ota_config config;
        private frmGW theParent;
        private int devType;
        public string responseStr = "";
        public int registerMode = 0;

        public frmGW_config_electrolab(frmGW_ota_config config, frmGW parent, int devType)
        {
            InitializeComponent();
            this.config = config;
            theParent = parent;
            this.devType = devType;
            btnYes.DialogResult = DialogResult.Yes;
            btnNo.DialogResult = DialogResult.No;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            status.Text = ReadRegisterMode() ? "" : "Unable to read the register mode";
        }

        public bool ReadRegisterMode()
        {
            byte id = (byte)theParent.configModbusDevice;
            string pdu = id.ToString("X2") + "03" + REGISTER_MODE_ADDRESS.ToString("X4") + "0001";
            responseStr = "";
            if (!theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pdu " + pdu, 5) || responseStr.Length < 10 || !responseStr.StartsWith(id.ToString("X2") + "03"))
                return false;
            registerMode = Convert.ToInt32(responseStr.Substring(6, 4), 16);
            lblmode.Text = "Register mode: " + (registerMode == 1 ? "1 (32-bit float)" : registerMode == 2 ? "2 (16-bit pairs)" : registerMode + " (16-bit unsigned integer)");
            return true;
        }
    }
}
