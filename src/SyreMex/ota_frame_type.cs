namespace SyreMex
{
    // The module byte of an over-the-air frame by its name in src/SyreMex/frmGW_ota_config.Handlers.cs;
    // the same byte the other files write as 0x11 (sfConfig.SVCModule.CONFIGURATION).
    public enum ota_frame_type : byte
    {
        /// <summary>
        /// Cast from SVCModule, so both names always give one byte.
        /// </summary>
        Control = (byte)sfConfig.SVCModule.CONFIGURATION
    }
}
