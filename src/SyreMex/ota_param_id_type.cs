namespace SyreMex
{
    // The parameter tags of a ParamSet/ParamGet request by their names in src/SyreMex/frmGW_ota_config.Handlers.cs;
    // the same tags the parser reads back (sfConfig.NCConfigTag). paramChangeRegister, a register write
    // ([0][register][value] after the tag), has no tag of its own in the sources: its number is chosen.
    public enum ota_param_id_type : byte
    {
        /// <summary>
        /// Cast from NCConfigTag so the tags sent stay the ones the parser reads back.
        /// </summary>
        stateChangeCheckinEnable = (byte)sfConfig.NCConfigTag.STATE_CHANGE_CHECKIN,
        prfk = (byte)sfConfig.NCConfigTag.K_FACTOR,
        mkitALoReg = (byte)sfConfig.NCConfigTag.SENSOR_ALARM_LOW,
        mkitAHiReg = (byte)sfConfig.NCConfigTag.SENSOR_ALARM_HIGH,
        alarmALoReg = (byte)sfConfig.NCConfigTag.SENSOR_A_ALARM_LOW,
        alarmAHiReg = (byte)sfConfig.NCConfigTag.SENSOR_A_ALARM_HIGH,
        alarmBLoReg = (byte)sfConfig.NCConfigTag.SENSOR_B_ALARM_LOW,
        alarmBHiReg = (byte)sfConfig.NCConfigTag.SENSOR_B_ALARM_HIGH,
        zeroDeadband = (byte)sfConfig.NCConfigTag.NEGATIVE_DEADBAND,
        /// <summary>
        /// 0x55 is not an NCConfigTag, so getLengthfromTag returns 0 for it.
        /// </summary>
        paramChangeRegister = 0x55,
    }
}
