/*
 * Declares the shared pieces of the frmA2 form: the explicit IToolkitForm members, decimal
 * constants, delegate types, and enums for device type, connection mode and two register layouts.
 * The only logic here is that the interface properties forward to the form's own Icon and Name.
 */
namespace SyreMex
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Management;

    public partial class frmA2 : Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort
    {
        #region IToolkitForm implementation
        /// <summary>
        /// This is an explicit implementation, so callers that use IToolkitForm read and write the
        /// same Icon as the Form itself.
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
        /// Setting Name through the interface renames the underlying Form control.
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

        private static readonly decimal DEFAULT_SENSOR_ONTIME = 2M;
        public enum A2Type
        {
            ANALOG,
            POTENTIOMETER,
            CATHODIC
        }
        #region ENVIRONMENT VARIABLES and CONSTANTS
        /// <summary>
        /// Decimal constants, written with the M suffix, keep the arithmetic that mixes them in
        /// base-ten decimal with no casts.
        /// </summary>
        private static readonly decimal BATTERY_ENERGY_AMP_HOUR = 32;
        private static readonly decimal SIXTY_FIVE_PERCENT = 0.65M;
        private static readonly decimal NINETY_PERCENT = 0.9M;
        private static readonly decimal MILLIAMPS_PER_AMP = 1000M;
        private static readonly decimal SLEEP_POWER_PER_YR = 1270M;
        private static readonly decimal PROCESSOR_AND_RADIO_CURRENT_PER_YR_TIMES_ONTIME = 422232.0M;
        /// <summary>
        /// This is 365 × 24, the hours in a non-leap year.
        /// </summary>
        private static readonly decimal HOURS_PER_YEAR = 8760; 
        private static readonly decimal CONSTANT1 = 3.8M; // constant used to calculate # months for A2 replacement
        public enum CONNECTION_MODE
        {
            CLOSED,
            OPEN,
            OFFLINE
        };
        #endregion

        /// <summary>
        /// Its signature matches EventHandler, so any click handler method fits it.
        /// </summary>
        private delegate void ClickDelegate(object sender, EventArgs e);
        /// <summary>
        /// Members take implicit values from 0 in declaration order, so SENSOR_A is 0 and BATTERY
        /// is 18. Inserting or reordering members shifts every later value.
        /// </summary>
        public enum MB_REG
        {
            SENSOR_A,
            SENSOR_B,
            STATE,
            COUNTS,
            AVG_FREQ,
            SENSOR_A_CURRENT,
            SENSOR_B_CURRENT,
            SENSOR_A_VOLTAGE,
            SENSOR_B_VOLTAGE,
            COUNTS_PER_MINUTE,
            INST_FREQ,
            SENSOR_A_SCALED,
            SENSOR_B_SCALED,
            ALARM_A_HIGH,
            ALARM_A_LOW,
            ALARM_B_HIGH,
            ALARM_B_LOW,
            LOW_BATTERY,
            BATTERY,
        };
        /// <summary>
        /// Here RECTIFIER_10X is 0 and BATTERY is 11. STATE is 2 in both enums, but COUNTS is 6
        /// here and 3 in MB_REG, so values can't be cast between the two enums.
        /// </summary>
        public enum MB_REG_CATH {
            RECTIFIER_10X,
            SHUNT_VOLTAGE,
            STATE,
            AVG_FREQ,
            COUNTS_PER_MINUTE,
            INST_FREQ,
            COUNTS,
            RECTIFIER,
            SHUNT_VOLTAGE2,
            RECTIFIER_CURRENT,
            LOW_BATTERY,
            BATTERY,
        };
        private delegate void StringDelegate(string msg);
        private delegate void NullDelegate();
    }
}
