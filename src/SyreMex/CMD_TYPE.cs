namespace SyreMex
{
    // The kind of request frmLinkScout.LS_send hands to its gateway or node checker; the value indexes the
    // parent's command arrays { NONE, UNLOCK, SUPPRESS, OTA_REQUEST }
    public enum CMD_TYPE
    {
        NONE = 0,
        UNLOCK = 1,
        SUPPRESS = 2,
        OTAREQUEST = 3
    }
}
