namespace SyreMex.out_packets
{
    // The module and command bytes of the node checker configuration's frames: the configuration module
    // (sfConfig.SVCModule.CONFIGURATION), and the SET_PARAM and CHECKIN commands of sfConfig.NCConfigCommand
    public enum packets : byte
    {
        WRITE_RS485_PARAMETERS = sfConfig.SVCModule.CONFIGURATION,
        WRITE_FLASH = sfConfig.NCConfigCommand.SET_PARAM,
        TAKE_SAMPLE = sfConfig.NCConfigCommand.CHECKIN,
    }
}
