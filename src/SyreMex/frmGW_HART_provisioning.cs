/*
 * Holds the state and helpers of the HART provisioning window: values read from the sensor,
 * manufacturer-specific register copies and choice lists, and the request-reply wait.
 * sendHARTCommand builds a frame, passes it to the node checker and pumps the message loop until
 * curCommand is back to NONE or the timeout runs out, so the reply handler must clear curCommand
 * for a wait to end early. The byte-order helpers rearrange raw bytes, and the unit helpers
 * convert lengths to and from meters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace SyreMex
{
    // The fields, constructor and helpers of frmGW_HART_provisioning that no file holds. HART commands go out
    // through the node checker's SendHARTFrame; the node checker hands the replies to ParseHARTResponse.
    public partial class frmGW_HART_provisioning
    {
        private frmNodeChecker theParent;

        // the device reached and its values
        private byte comm_status, dev_status, mfg_id_code, mfg_dev_type;
        private byte pv_units, sv_units, tv_units, qv_units, limits_units, display_units;
        private byte[] device_id = new byte[5];
        private byte min_preamble = 5;
        private float pv, sv, tv, qv, loop_current, urv, lrv, usl, lsl, min_span;
        /// <summary>
        /// NONE means no request is pending.
        /// </summary>
        private HARTFrame.HARTCmd curCommand = HARTFrame.HARTCmd.NONE;
        private Type curType = Type.Generic_HART;
        private bool bRefreshing, isLocked, isSensorSelfPowered, readTankPresentation, readAutoConfMeasFunc;

        // Rosemount registers
        private uint rm_DefaultProtected_ProbeType;
        private float rm_DefaultProtected_ProbeLength;
        private Int16 rm_HART_PV, rm_HART_SV, rm_HART_LengthUnit;
        private float rm_Sip_TankHeight_R, rm_Sip_CalibrationDist, rm_Sip_HoldOffDist, rm_Sip_UpperProductDC, rm_Sip_InterfaceThresh, rm_Sip_NozzleHeight;
        private uint rm_Sip_TankPresentation, rm_Sip_AutoConfMeasFunc, rm_Sip_PipeDiameter, rm_Sip_MountingType;
        private ushort rm_SurfaceThresh;
        private const uint rm_BelowProbe0 = 0x00000001;
        private const uint rm_AutoSurfaceThresh = 0x00000100;    // setadvanced_Click clears it with 0xFFFFFEFF
        private const uint rm_AutoInterfaceThresh = 0x00000200;  // and this one with 0xFFFFFDFF

        // VEGA parameters
        private float ov_ProbeLength, ov_DistanceA, ov_DistanceB, ov_DistanceC, ov_DistanceD;
        private float ov_MinAdjustment_level, ov_MaxAdjustment_level, ov_MinAdjustment_interface, ov_MaxAdjustment_interface;
        private float ov_FalseSignalSuppression, ov_DielectricConstant_liquids, ov_DielectricConstant_solids;
        private byte ov_LengthUnits, ov_TypeOfMedium, ov_Application_liquids, ov_Application_solids, ov_PropertiesMedium, ov_GasLayer;
        private byte ov_PVSelect, ov_SVSelect, ov_TVSelect, ov_QVSelect;
        private static readonly string[] ovVariables = { "Distance to level", "Percent, level", "Lin. percent, level", "Scaled level", "Filling height of the level",
            "Meas. reliablility, level", "Distance to the interface", "Percentage, interface", "Lin. percentage, interface", "Scaled interface",
            "Filling height to the interface", "Meas. reliability, interface", "Upper layer thickness", "Electronics temperature" };
        /// <summary>
        /// Each variable gets its own List copy of the shared names, so a change to one variable's
        /// choices leaves the other three intact.
        /// </summary>
        private List<string> ov_DeviceVariablesPV = new List<string>(ovVariables), ov_DeviceVariablesSV = new List<string>(ovVariables),
            ov_DeviceVariablesTV = new List<string>(ovVariables), ov_DeviceVariablesQV = new List<string>(ovVariables);

        // Magnetrol parameters; the variables in the order of their device codes
        private static readonly string[] mgVariables = { "Level", "Volume", "Interface Level", "Interface Volume", "Upper Thickness", "Echo Strength", "Distance", "Electronics Temperature" };
        private List<string> mg_DeviceVariablesPV = new List<string>(mgVariables), mg_DeviceVariablesSV = new List<string>(mgVariables),
            mg_DeviceVariablesTV = new List<string>(mgVariables), mg_DeviceVariablesQV = new List<string>(mgVariables);
        // the probe models in the order of mgntrl_Get705ProbeModel / mgntrl_Get706ProbeModel
        private List<string> mg_model705 = new List<string> { "7xA", "7xB" };
        private List<string> mg_model706 = new List<string> { "7YD", "7YF", "7YG", "7YJ", "7YL", "7YM", "7YN", "7YP", "7YS", "7YT", "7ZD", "7ZF", "7ZG", "7ZJ", "7ZL", "7ZM" };
        private HARTFrame.HARTUnit mg_HART_LengthUnit;
        private const uint HART_PASSWORD = 0;

        public frmGW_HART_provisioning(frmNodeChecker parent, bool sensorOn)
        {
            InitializeComponent();
            ToolkitLocale.setup(this);
            theParent = parent;
            // From construction on, the node checker's HARTprovisioning field points at this
            // window.
            theParent.HARTprovisioning = this;
            isSensorSelfPowered = sensorOn;
            // Index 0 is polling address 0; index 1 picks the default timeout entry, whose text
            // getTimeout parses.
            pollingAddressBox.SelectedIndex = 0;
            timeoutBox.SelectedIndex = 1;
            cbProbeModel.DataSource = mg_model706;     // the 706's own probes until a 705 adaptor is read (chkbx705Adaptor_CheckedChanged)
        }

        // sends a HART command to the sensor (a short frame to the polling address while device_id is null) and waits for its reply
        private bool sendHARTCommand(HARTFrame.HARTCmd cmd, int preambles, byte[] payload, byte[] uid, int pollingAddress, int timeout)
        {
            // With uid null the frame is addressed by polling address; otherwise the unique ID is
            // used and pollingAddress is ignored.
            HARTFrame hf = (uid == null) ? new HARTFrame(true, true, false, preambles, (byte)pollingAddress, (byte)cmd, payload)
                                         : new HARTFrame(true, true, false, preambles, uid, (byte)cmd, payload);
            // curCommand is set before the frame goes out, so a reply handled while sending still
            // finds it pending.
            curCommand = cmd;
            Stopwatch sw = Stopwatch.StartNew();
            theParent.SendHARTFrame(hf.getString());
            // This waits on the UI thread and lets the reply be handled through
            // Application.DoEvents; the timeout is in milliseconds. Other UI events, including
            // clicks on this window, can also run during the wait.
            while (curCommand != HARTFrame.HARTCmd.NONE && sw.ElapsedMilliseconds < timeout)
                Application.DoEvents();
            // The command counts as answered only if the reply cleared curCommand; it is reset
            // either way, so the next call starts from NONE.
            bool answered = curCommand == HARTFrame.HARTCmd.NONE;
            curCommand = HARTFrame.HARTCmd.NONE;
            return answered;
        }

        private int getPollingAddress()
        {
            // The selected index is the address, and no selection (-1) gives address 0.
            return pollingAddressBox.SelectedIndex < 0 ? 0 : pollingAddressBox.SelectedIndex;
        }

        private int getTimeout()
        {
            int ms;
            // The timeout box text is in milliseconds; unparsable text, including empty, gives
            // 2000.
            return int.TryParse(timeoutBox.Text, out ms) ? ms : 2000;
        }

        private static ushort ReverseBytes(ushort value)
        {
            // Swaps the two bytes, so 0x1234 becomes 0x3412; the bits shifted past 16 are dropped
            // by the ushort cast.
            return (ushort)((value >> 8) | (value << 8));
        }

        private static uint ReverseBytes(uint value)
        {
            // Reverses all four bytes, so 0x12345678 becomes 0x78563412 on any machine, since
            // GetBytes and ToUInt32 use the same order.
            byte[] b = BitConverter.GetBytes(value);
            Array.Reverse(b);
            return BitConverter.ToUInt32(b, 0);
        }

        private static float ReverseBytes(float value)
        {
            // This reverses the float's four bytes; it does not convert the value.
            byte[] b = BitConverter.GetBytes(value);
            Array.Reverse(b);
            return BitConverter.ToSingle(b, 0);
        }

        // a 32-bit value as two registers: the low word first, each word big-endian
        private static uint ReverseBytesNotWords(uint value)
        {
            // Swaps the bytes inside each 16-bit half and keeps the halves in place, so 0x12345678
            // becomes 0x34127856.
            return ((value & 0x00FF00FFu) << 8) | ((value & 0xFF00FF00u) >> 8);
        }

        private static float ReverseBytesNotWords(float value)
        {
            // The same swap is applied to the float's raw bits by way of a uint.
            return BitConverter.ToSingle(BitConverter.GetBytes(ReverseBytesNotWords(BitConverter.ToUInt32(BitConverter.GetBytes(value), 0))), 0);
        }

        /// <summary>
        /// The factors are exact, 1 ft = 0.3048 m and 1 in = 0.0254 m, so 2 m gives about 6.562 ft
        /// or 78.74 in.
        /// </summary>
        private static float meters_to_feet(float m) { return m / 0.3048f; }
        private static float meters_to_inches(float m) { return m / 0.0254f; }
        private static float meters_to_centimeters(float m) { return m * 100f; }
        private static float meters_to_millimeters(float m) { return m * 1000f; }
        private static float feet_to_meters(float v) { return v * 0.3048f; }
        private static float inches_to_meters(float v) { return v * 0.0254f; }
        private static float centimeters_to_meters(float v) { return v / 100f; }
        private static float millimeters_to_meters(float v) { return v / 1000f; }

        // a new level unit shows the Magnetrol lengths in it
        private void cbLevelUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the three unit labels change; the numbers in the length boxes are not converted
            // here.
            string units = cbLevelUnits.Text;
            lblProbeLengthUnits.Text = lblLevelOffsetUnits.Text = lblLevelTrimUnits.Text = units;
        }

        /// <summary>
        /// Both always return null, because this window has no website menu or encryption box.
        /// </summary>
        public ToolStripMenuItem websiteMenuStrip { get { return null; } }
        public CheckBox encryptionCheckBox { get { return null; } }

        // closing the window only hides it; the node configuration window keeps it
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a close by the user is cancelled; closes for other reasons, such as application
            // exit, go through.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
