namespace SyreMex
{
    // The command byte of an over-the-air frame by its name in src/SyreMex/frmGW_ota_config.Handlers.cs;
    // the same commands the other files send as literal bytes (sfConfig.NCConfigCommand).
    public enum ota_control_code : byte
    {
        /// <summary>
        /// Cast from NCConfigCommand, so a change of a command number there carries over here.
        /// </summary>
        ParamGetRequest = (byte)sfConfig.NCConfigCommand.GET_PARAM,
        ParamSetRequest = (byte)sfConfig.NCConfigCommand.SET_PARAM,
        ForceCheckin = (byte)sfConfig.NCConfigCommand.CHECKIN,
        ClearCounter = (byte)sfConfig.NCConfigCommand.CLEAR_COUNTER,
    }
}
