/*
 * Holds the gateway configuration form's enums, the numeric constants for its battery and power
 * figures, and its explicit IToolkitForm members, which pass the interface's Icon and Name
 * straight through to the form's own properties.
 */
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;


using System.Drawing.Drawing2D;

using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Windows.Forms.Layout;

namespace SyreMex
{
    public partial class frmGW_ota_config : Form, IToolkitForm, IRemoteConfig
    {
        // ------------------------------------------------------------------------------
        #region enums

        public enum CONFIG_LIST
        {
            /// <summary>
            /// Members take implicit values 0 to 7 in declaration order, so reordering them changes
            /// each item's numeric value.
            /// </summary>
            FW_VERSION,
            RADIO_VERSION,
            RADIO_ADDRESS,
            RADIO_NETWORK,
            RADIO_GROUP,
            CHECKIN_INTERVAL,
            MODBUS_ID,
            NODE_NAME
        }

        enum FontColor
        {
            BLACK,
            RED,
        }

        #endregion


        // ------------------------------------------------------------------------------
        #region Constants

        readonly static decimal DEFAULT_SENSOR_ONTIME = 2;
        readonly static decimal BATTERY_ENERGY_AMP_HOUR = 32; // Its 80 watt hours of energy,  / 2.5 volts (2.4V) = 32AH
        readonly static decimal SIXTY_FIVE_PERCENT = 0.65M;
        readonly static decimal NINETY_PERCENT = 0.9M;
        readonly static decimal MILLIAMPS_PER_AMP = 1000;

        readonly static decimal SLEEP_POWER_PER_YR = 1270;
        readonly static decimal PROCESSOR_AND_RADIO_CURRENT_PER_YR_TIMES_ONTIME = 422232;
        /// <summary>
        /// Equals 365 days times 24 hours, with no leap day.
        /// </summary>
        readonly static decimal HOURS_PER_YEAR = 8760;
        readonly static decimal CONSTANT1 = 3.8M;

        #endregion


        // ------------------------------------------------------------------------------
        #region IToolkitForm

        Icon IToolkitForm.Icon
        {
            // The unqualified Icon resolves to Form.Icon rather than this explicit member, so the
            // getter and setter do not recurse.
            get { return Icon; }
            set { Icon = value; }
        }

        string IToolkitForm.Name
        {
            // this.Name binds to Control.Name, so the interface's Name always reads and writes the
            // form's own name.
            get { return this.Name; }
            set { this.Name = value; }
        }

        #endregion


    }
}
