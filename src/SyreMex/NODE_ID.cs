namespace SyreMex
{
    // The module byte of the Wireless RSD's relay 1 frame; relay 2's frame writes the configuration module 0x11
    public enum NODE_ID : byte
    {
        Node_ID_Relay_A = (byte)sfConfig.SVCModule.CONFIGURATION
    }
}
