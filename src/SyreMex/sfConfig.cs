namespace SyreMex
{
    // Constants of the over-the-air configuration protocol (ota_frame): the module byte, the commands,
    // the reply status, the parameter tags and the length of each tag's value.
    // Numbers the sources give: the commands sent as literal bytes beside the names (GET_ALL_PARAMS 0x00,
    // GET_PARAM 0x01, SET_PARAM 0x02, ZERO 0x03, SENSOR_A/B_POWER 0x05/0x06, RELAY1/2_CTRL 0x0A/0x0B,
    // CLEAR_COUNTER 12), the tags written as literal bytes or named in comments (CHECKIN_STICK 0x00,
    // CHECKIN_SENT 1, MODBUS_ID 3, NAME 4, STATE_CHANGE_CHECKIN 9, MODBUS_STEP1 0x18 = 24 (the step index
    // is tag - 24), CHANNEL1/2_MODE 0x3A/0x3B, RELAY1/2_STATUS 0x3C/0x3D, NEGATIVE_DEADBAND 0xBC, the chemical
    // injection tags 0x74-0x7C and 0xC8-0xEF of src/SyreMex/frmChemInjV3LiteBCO.RemoteConfig.cs). The other
    // numbers are chosen.
    public static class sfConfig
    {
        /// <summary>
        /// CONFIGURATION and ROUTING_INTERNAL are both 0x11, and NTOA.DISP and ota_frame_type
        /// derive from this one.
        /// </summary>
        public enum SVCModule : byte { CONFIGURATION = 0x11 }

        public enum ROUTING_EP : byte { ROUTING_INTERNAL = 0x11 }

        public enum NCConfigCommand : byte
        {
            /// <summary>
            /// 0x00-0x10 are the commands put on the air; the values above them only track the
            /// sender.
            /// </summary>
            GET_ALL_PARAMS = 0x00,
            GET_PARAM = 0x01,
            SET_PARAM = 0x02,
            ZERO = 0x03,
            CHECKIN = 0x04,
            SENSOR_A_POWER = 0x05,
            SENSOR_B_POWER = 0x06,
            RESET_SENSOR_CAL = 0x07,
            NWK_PROVISION = 0x08,
            MIOM_RELAY_CTRL = 0x09,
            RELAY1_CTRL = 0x0A,
            RELAY2_CTRL = 0x0B,
            CLEAR_COUNTER = 0x0C,
            CHEM_INJ_FORCE_CAL = 0x0D,
            CHEM_INJ_CLEAR_VOL = 0x0E,
            CMD_CHEM_INJ_ABORT_CAL = 0x0F,
            CMD_MB_TCP_SERVER = 0x10,
            // states of the sender, never sent
            NONE = 0xF0,
            /// <summary>
            /// NAK has the value of NCConfigStatus.FAILURE, so the command byte of a rejected reply
            /// cast to this enum reads as NAK. 0xFF has no name here.
            /// </summary>
            IDLE = 0xF1,
            NAK = 0xFE,
        }

        // the command byte of a reply
        public enum NCConfigStatus : byte { SUCCESS = 0xFF, FAILURE = 0xFE }

        // the first byte of a ZERO request to a chemical injection controller
        public enum NCZeroModeAction : byte { CLR_ACTV_ZERO_ADC = 0, SET_ZERO_ACTV_ADC = 1, GET_ACTV_ZERO_ADC = 2 }

        // the tag of a SET_PARAM request that sets the Modbus baud rate / UART mode
        public enum ModbusSettings : byte { MBSET_BAUD = (byte)NCConfigTag.MODBUS_BAUD, MBSET_UART_MODE = (byte)NCConfigTag.MODBUS_UART }

        // the volume unit sent with TOTALIZER_TIMEBASE_UNITS
        public enum TotalizerTimebase : byte { TIMEBASE_GAL = 0 }

        // device type codes; the sources give MIOM (20) and the level Sentinel (47) in sfReg and the OTA window
        public enum DeviceType
        {
            SFGW_TYPE_MIOM = 20,
            SFGW_TYPE_GW_170_LEVEL = 47,
            SFGW_TYPE_MIO = 200,
            /// <summary>
            /// The members after SFGW_TYPE_MIO count on from it: FLOW_NIVUS 201, POINTSCOUT 202,
            /// MIIU2 203, MIIU4 204. A member inserted above them renumbers them.
            /// </summary>
            SFGW_TYPE_FLOW_NIVUS,
            SFGW_TYPE_GW_POINTSCOUT,
            SFGW_TYPE_MIIU2v15_3G,
            SFGW_TYPE_MIIU4v15_3G,
        }

        // the names src/SyreMex/frmChemInjV3LiteBCO.ApplySettings.cs gives the module byte and the commands
        public static class NTOA
        {
            /// <summary>
            /// Cast from SVCModule.CONFIGURATION, so it is the same 0x11 module byte.
            /// </summary>
            public enum DISP : byte { CHEMINJ3LITE_BCO = (byte)SVCModule.CONFIGURATION }
        }

        public enum NetCmds : byte
        {
            /// <summary>
            /// Each value is cast from NCConfigCommand so the two names of a command never differ.
            /// </summary>
            GET_PARAM = (byte)NCConfigCommand.GET_PARAM,
            SET_PARAM = (byte)NCConfigCommand.SET_PARAM,
            CHEM_INJ_CLEAR_VOL = (byte)NCConfigCommand.CHEM_INJ_CLEAR_VOL,
        }

        /// <summary>
        /// Keep values unique: two tags of one value that are both listed in getLengthfromTag
        /// become duplicate case labels and do not compile.
        /// </summary>
        public enum NCConfigTag : byte
        {
            CHECKIN_STICK = 0x00,
            CHECKIN_SENT = 0x01,
            RADIO_MODE_SENT = 0x02,
            MODBUS_ID = 0x03,
            NAME = 0x04,
            MODBUS_BAUD = 0x05,
            MODBUS_UART = 0x06,
            MODBUS_PAUSE = 0x07,
            MODBUS_TIMEOUT = 0x08,
            STATE_CHANGE_CHECKIN = 0x09,
            SENSOR_PWR_MODE = 0x0A,
            SENSOR_ON_A = 0x0B,
            SENSOR_ON_B = 0x0C,
            SENSOR_ON_C = 0x0D,
            SENSOR_POWER_STATUS = 0x0E,
            SCALE_TYPE_A = 0x0F,
            SCALE_LOW_A = 0x10,
            SCALE_HIGH_A = 0x11,
            SCALE_TYPE_B = 0x12,
            SCALE_LOW_B = 0x13,
            SCALE_HIGH_B = 0x14,
            SCALE_TYPE_C = 0x15,
            SCALE_LOW_C = 0x16,
            SCALE_HIGH_C = 0x17,
            /// <summary>
            /// The unnumbered steps count on one by one, so MODBUS_STEP34 is 0x39 and the step
            /// index, tag - 24, runs 0-33. A 35th step would take CHANNEL1_MODE's 0x3A.
            /// </summary>
            MODBUS_STEP1 = 0x18, MODBUS_STEP2, MODBUS_STEP3, MODBUS_STEP4, MODBUS_STEP5, MODBUS_STEP6, MODBUS_STEP7,
            MODBUS_STEP8, MODBUS_STEP9, MODBUS_STEP10, MODBUS_STEP11, MODBUS_STEP12, MODBUS_STEP13, MODBUS_STEP14,
            MODBUS_STEP15, MODBUS_STEP16, MODBUS_STEP17, MODBUS_STEP18, MODBUS_STEP19, MODBUS_STEP20, MODBUS_STEP21,
            MODBUS_STEP22, MODBUS_STEP23, MODBUS_STEP24, MODBUS_STEP25, MODBUS_STEP26, MODBUS_STEP27, MODBUS_STEP28,
            MODBUS_STEP29, MODBUS_STEP30, MODBUS_STEP31, MODBUS_STEP32, MODBUS_STEP33, MODBUS_STEP34,
            CHANNEL1_MODE = 0x3A,
            CHANNEL2_MODE = 0x3B,
            RELAY1_STATUS = 0x3C,
            RELAY2_STATUS = 0x3D,
            RSD_COMM_FAILSAFE = 0x3E,
            RSD_MESG_FAILSAFE = 0x3F,
            /// <summary>
            /// The latch state and duration tags take the one-byte default; only DEBOUNCE1/2 are
            /// two bytes.
            /// </summary>
            CHANNEL1_LATCH_STATE = 0x40,
            CHANNEL1_LATCH_DURATION = 0x41,
            CHANNEL2_LATCH_STATE = 0x42,
            CHANNEL2_LATCH_DURATION = 0x43,
            DEBOUNCE1 = 0x44,
            DEBOUNCE2 = 0x45,
            K_FACTOR = 0x46,
            SENSOR_ALARM_LOW = 0x47,
            SENSOR_ALARM_HIGH = 0x48,
            SENSOR_A_ALARM_LOW = 0x49,
            SENSOR_A_ALARM_HIGH = 0x4A,
            SENSOR_B_ALARM_LOW = 0x4B,
            SENSOR_B_ALARM_HIGH = 0x4C,
            SENSOR_CAL_LOW = 0x4D,
            SENSOR_CAL_HIGH = 0x4E,
            SENSOR_CAL_OFFSET = 0x4F,
            SENSOR_CAL_GAIN_FACTOR = 0x50,
            MONITOR_ADDRESS = 0x51,
            MONITOR_DURATION = 0x52,
            MONITOR_THRESHOLD = 0x53,
            RADIO_STATS = 0x54,
            // the MIOM scale tags alternate high, low per channel: (tag - SCALE1_FLOAT_HIGH) / 2 is the channel
            MIOM_COMM_TIMEOUT = 0x60,
            MIOM_MESG_TIMEOUT = 0x61,
            MIOM_FAILSAFE_ENABLE = 0x62,
            /// <summary>
            /// MIOM_SCALE2_FLOAT_LOW is 0x66, and (0x66 - 0x63) / 2 = 1 in integer division, the
            /// same channel as MIOM_SCALE2_FLOAT_HIGH (2 / 2 = 1). The first channel is 0.
            /// </summary>
            MIOM_SCALE1_FLOAT_HIGH = 0x63,
            MIOM_SCALE1_FLOAT_LOW = 0x64,
            MIOM_SCALE2_FLOAT_HIGH = 0x65,
            MIOM_SCALE2_FLOAT_LOW = 0x66,
            MIOM_ADJUST1_FLOAT = 0x67,
            CHEM_INJ_MODE = 0x70,
            CHEM_INJ_CONTR_HR = 0x71,
            CHEM_INJ_CONTR_MIN = 0x72,
            CHEM_INJ_POT = 0x73,
            CHEM_INJ_CUR_TIME = 0x74,
            CHEM_INJ_POI = 0x75,
            CHEM_INJ_PR = 0x76,
            CHEM_INJ_PUMP_CONST = 0x77,
            CHEM_INJ_SPEC_GRAV = 0x78,
            CHEM_INJ_SENSOR_OFFS = 0x79,
            CHEM_INJ_SIGHT_TUBE_DIAM = 0x7A,
            CHEM_INJ_SCALE_LOW = 0x7B,
            CHEM_INJ_SCALE_HIGH = 0x7C,
            CHEM_INJ_LAST_CAL_TIME = 0x7D,
            CHEM_INJ_DR = 0x7E,
            CHEM_INJ_ERROR_BITS = 0x7F,
            CHEM_INJ_OUTPUT_STATUS = 0x80,
            /// <summary>
            /// NEGATIVE_DEADBAND is not listed in getLengthfromTag, so it takes the one-byte
            /// default.
            /// </summary>
            NEGATIVE_DEADBAND = 0xBC,
            MIN_TANK_LEVEL = 0xC8,
            HIGH_TEMP_SHUTOFF = 0xC9,
            TEMP_SENSOR_BITS = 0xCA,
            SIGHT_TUBE_TOP = 0xCB,
            /// <summary>
            /// 0xCC is not a tag, nor are 0xD0-0xD4 and 0xDC-0xE0, so getLengthfromTag returns 0
            /// for them.
            /// </summary>
            MIN_CHANGE_FLC = 0xCD,
            INTERVAL_FLC = 0xCE,
            SIGHT_TUBE_BOTTOM = 0xCF,
            CIC_V3_PUMPTYPE = 0xD5,
            CIC_V3_PUMPRATE = 0xD6,
            CIC_V3_CALTIMELIMIT = 0xD7,
            CIC_V3_MIN_COLUMN_LEVEL = 0xD8,
            CIC_V3_PUMPRANGE_MV = 0xD9,
            CIC_V3_VOLTAGE_ADJUST = 0xDA,
            TOTALIZER_TIMEBASE_UNITS = 0xDB,
            CIC_BAV_BCT_UNITS = 0xE1,
            CIC_BAV_BCT = 0xE2,
            CIC_BAV_VOLUME = 0xE3,
            CIC_BATT_BCT_UNITS = 0xE4,
            CIC_BATT_BCT = 0xE5,
            CIC_BATT_RATIO = 0xE6,
            CIC_BATV_MASTER_VOLUME = 0xE7,
            CIC_BATV_VOLUME = 0xE8,
            CIC_BOD_VOLUME = 0xE9,
            CIC_PREFLUSH_UNITS = 0xEA,
            CIC_PREFLUSH_TIME = 0xEB,
            CIC_SYNCFLUSH_PERCENT = 0xEC,
            CIC_OVERFLUSH_UNITS = 0xED,
            CIC_OVERFLUSH_TIME = 0xEE,
            CIC_TIMEBASE = 0xEF,
        }

        // the number of value bytes after a tag, as the parsers read them; 0 for a tag no parser knows
        public static int getLengthfromTag(NCConfigTag tag)
        {
            switch (tag)
            {
                // NAME is a fixed 10 bytes whatever the length of the name's text.
                case NCConfigTag.NAME:
                    return 10;
                // 14 is two stamps of 7 bytes each, the CHEM_INJ_CUR_TIME layout.
                case NCConfigTag.CHEM_INJ_LAST_CAL_TIME:        // two time stamps
                    return 14;
                case NCConfigTag.CHEM_INJ_CUR_TIME:             // month, day, year, day of week, hour, minute, second
                    return 7;
                case NCConfigTag.CHECKIN_SENT:
                case NCConfigTag.SENSOR_ON_A:
                case NCConfigTag.SENSOR_ON_B:
                case NCConfigTag.SENSOR_ON_C:
                case NCConfigTag.SCALE_LOW_A:
                case NCConfigTag.SCALE_HIGH_A:
                case NCConfigTag.SCALE_LOW_B:
                case NCConfigTag.SCALE_HIGH_B:
                case NCConfigTag.DEBOUNCE1:
                case NCConfigTag.DEBOUNCE2:
                case NCConfigTag.MONITOR_ADDRESS:
                // With two bytes, each of the two fields is one byte.
                case NCConfigTag.RADIO_STATS:                   // enable, hours
                case NCConfigTag.CHEM_INJ_POT:
                case NCConfigTag.CHEM_INJ_POI:
                case NCConfigTag.CHEM_INJ_ERROR_BITS:
                case NCConfigTag.MIN_TANK_LEVEL:
                case NCConfigTag.CIC_V3_PUMPTYPE:
                case NCConfigTag.CIC_V3_PUMPRATE:
                case NCConfigTag.CIC_V3_CALTIMELIMIT:
                case NCConfigTag.CIC_V3_MIN_COLUMN_LEVEL:
                case NCConfigTag.CIC_V3_PUMPRANGE_MV:
                case NCConfigTag.CIC_V3_VOLTAGE_ADJUST:
                case NCConfigTag.TOTALIZER_TIMEBASE_UNITS:
                case NCConfigTag.CIC_BAV_BCT_UNITS:
                case NCConfigTag.CIC_BATT_BCT_UNITS:
                case NCConfigTag.CIC_PREFLUSH_UNITS:
                case NCConfigTag.CIC_SYNCFLUSH_PERCENT:
                case NCConfigTag.CIC_OVERFLUSH_UNITS:
                case NCConfigTag.CIC_TIMEBASE:
                    return 2;
                case NCConfigTag.SCALE_LOW_C:
                case NCConfigTag.SCALE_HIGH_C:
                case NCConfigTag.K_FACTOR:
                case NCConfigTag.SENSOR_ALARM_LOW:              // "the on-air tag has a length of 4 for these two tags"
                case NCConfigTag.SENSOR_ALARM_HIGH:
                case NCConfigTag.SENSOR_A_ALARM_LOW:
                case NCConfigTag.SENSOR_A_ALARM_HIGH:
                case NCConfigTag.SENSOR_B_ALARM_LOW:
                case NCConfigTag.SENSOR_B_ALARM_HIGH:
                case NCConfigTag.SENSOR_CAL_LOW:
                case NCConfigTag.SENSOR_CAL_HIGH:
                case NCConfigTag.SENSOR_CAL_OFFSET:
                case NCConfigTag.SENSOR_CAL_GAIN_FACTOR:
                case NCConfigTag.MONITOR_THRESHOLD:
                case NCConfigTag.MIOM_SCALE1_FLOAT_HIGH:
                case NCConfigTag.MIOM_SCALE1_FLOAT_LOW:
                case NCConfigTag.MIOM_SCALE2_FLOAT_HIGH:
                case NCConfigTag.MIOM_SCALE2_FLOAT_LOW:
                case NCConfigTag.MIOM_ADJUST1_FLOAT:
                case NCConfigTag.CHEM_INJ_PR:
                case NCConfigTag.CHEM_INJ_PUMP_CONST:
                case NCConfigTag.CHEM_INJ_SPEC_GRAV:
                case NCConfigTag.CHEM_INJ_SENSOR_OFFS:
                case NCConfigTag.CHEM_INJ_SIGHT_TUBE_DIAM:
                case NCConfigTag.CHEM_INJ_SCALE_LOW:
                case NCConfigTag.CHEM_INJ_SCALE_HIGH:
                case NCConfigTag.CHEM_INJ_DR:
                case NCConfigTag.HIGH_TEMP_SHUTOFF:
                case NCConfigTag.SIGHT_TUBE_TOP:
                case NCConfigTag.SIGHT_TUBE_BOTTOM:
                case NCConfigTag.MIN_CHANGE_FLC:
                case NCConfigTag.INTERVAL_FLC:
                case NCConfigTag.CIC_BAV_BCT:
                case NCConfigTag.CIC_BAV_VOLUME:
                case NCConfigTag.CIC_BATT_BCT:
                case NCConfigTag.CIC_BATT_RATIO:
                case NCConfigTag.CIC_BATV_MASTER_VOLUME:
                case NCConfigTag.CIC_BATV_VOLUME:
                case NCConfigTag.CIC_BOD_VOLUME:
                case NCConfigTag.CIC_PREFLUSH_TIME:
                case NCConfigTag.CIC_OVERFLUSH_TIME:
                    return 4;
                default:
                    // The step range is tested before IsDefined because every step is a defined
                    // tag and would otherwise get 1. The test relies on the steps being
                    // contiguous, e.g. MODBUS_STEP9 (0x20) gives 6.
                    if (tag >= NCConfigTag.MODBUS_STEP1 && tag <= NCConfigTag.MODBUS_STEP34)
                        return 6;                               // Modbus ID, function code, register address, count
                    // Any other defined tag, e.g. MODBUS_ID or CHANNEL1_MODE, is one byte. A value
                    // outside the enum gives 0, a length a tag-by-tag reader cannot step over.
                    if (System.Enum.IsDefined(typeof(NCConfigTag), tag))
                        return 1;
                    return 0;
            }
        }
    }
}
