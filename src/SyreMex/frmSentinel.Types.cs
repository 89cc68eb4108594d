/*
 * Gathers the frmSentinel form's shared declarations. The IToolkitForm members forward to the
 * form's own Icon and Name. Private enums name register and configuration positions, each numbered
 * by the C# rule of counting up from 0 unless a value is given. A public enum lists the sensor
 * kinds, and a delegate type carries a single string message.
 */
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Xml.XPath;

namespace SyreMex
{
    public partial class frmSentinel : Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort
    {
        #region IToolkitForm Members

        /// <summary>
        /// This explicit implementation is reachable only through an IToolkitForm reference; both
        /// accessors forward to the Form's own Icon, so a set through the interface changes this
        /// form's icon.
        /// </summary>
        Icon IToolkitForm.Icon
        {
            get
            {
                return this.Icon;
            }
            set
            {
                this.Icon = value;
            }
        }
        /// <summary>
        /// Forwards to this form's Control.Name, the same way as Icon above.
        /// </summary>
        string IToolkitForm.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }
        #endregion

        #region Sentinel Register Maps
        /// <summary>
        /// No values are given, so SENSOR_COUNTS is 0 and BATTERY is 9.
        /// </summary>
        private enum SENTINEL_ANALOG_REG
        {
            SENSOR_COUNTS,
            SENSOR_CURRENT,
            SENSOR_VOLTAGE,
            SENSOR_SCALED,
            ALARM_HIGH_ALERT,
            ALARM_LOW_ALERT,
            ALARM_HIGH_THRESHOLD,
            ALARM_LOW_THRESHOLD,
            LOW_BATTERY,
            BATTERY
        };

        private enum SENTINEL_CONFIG
        {
            PRODUCT,
            MODBUS_ID,
            NODE_NAME,
            CONNECTIVITY,
            MAINBOARD_VER,
            RADIO_VER,
            RADIO_ADDR,
            CORP_ID,
            RADIO_MODE,
            RADIO_NETWORK,
            RADIO_GROUP,
            RADIO_POWER,
            CHECKIN_INT,
            STATE_CHANGE,
            SENSOR_ON_TIME,
            SENSOR_POWER_MODE,
            SCALE_A_TYPE,
            SCALE_A_LOW,
            SCALE_A_HIGH,
            ALARM_HIGH_THRESHOLD,
            ALARM_LOW_THRESHOLD,
            ADAPTIVE_REPORTING,
            HART_ALARM_INTERVAL,
            HART_ALARM_SOURCE
        };

        private enum SENTINEL_DIGITAL_REG
        {
            COUNTER1_COUNTS,
            COUNTER1_STATE,
            COUNTER1_AVG_FREG,
            COUNTER1_INST_FREQ,
            COUNTER1_CPM,
            COUNTER2_COUNTS,
            COUNTER2_STATE,
            COUNTER2_AVG_FREQ,
            COUNTER2_INST_FREQ,
            COUNTER2_CPM,
            LOW_BATTERY,
            BATTERY
        };

        private enum SENTINEL_HART_REG
        {
            HART_MFG_ID,
            HART_DEV_TYPE,
            HART_DEV_ID,
            HART_PV_UNITS,
            HART_SV_UNITS,
            HART_TV_UNITS,
            HART_QV_UNITS,
            HART_PV_VALUE,
            HART_SV_VALUE,
            HART_TV_VALUE,
            HART_QV_VALUE,
            HART_STATUS_REG,
            ALARM_HIGH_ALERT,
            ALARM_LOW_ALERT,
            LOW_BATTERY,
            BATTERY,
            /// <summary>
            /// Numbering restarts here: HART_ERROR is 14 and HART_STATUS 15, the same numbers as
            /// LOW_BATTERY and BATTERY above, so casting 14 to this enum cannot tell those two
            /// names apart.
            /// </summary>
            HART_ERROR = 14,
            HART_STATUS,
            HART_NUM_SENSORS,
            HART_UNITS,
            HART_THERMOPOINT_DATA_START,
            /// <summary>
            /// HART_THERMOPOINT_DATA_START is 18, so setting 33 leaves the fifteen values 18
            /// through 32 without names; BATTERY_TP then follows as 34.
            /// </summary>
            LOW_BATTERY_TP = 33,
            BATTERY_TP,
        };

        private enum SENTINEL_TURBINE_REG
        {
            TOTAL_VOLUME_INT,
            TOTAL_VOLUME_FLOAT,
            FLOW_PER_HOUR,
            K_FACTOR,
            LOW_BATTERY,
            BATTERY,
        };
        #endregion

        /// <summary>
        /// Unlike the private register enums, this one is public; its six kinds run from 0 to 5.
        /// </summary>
        public enum SentinelType
        {
            ANALOG_4_20mA,
            ANALOG_1_5V,
            HART,
            DIGITAL,
            TURBINE_METER,
            MODBUS_2DI,
        }

        /// <summary>
        /// Takes one string and returns nothing.
        /// </summary>
        delegate void StringDelegate(string msg);
    }
}
