namespace SyreMex
{
    // The remote configuration window of a WIOM V2 (wireless I/O module), which frmGW opens through the gateway (RemoteConfig_launch); all it does is frmGW_ota_remote's.
    public class frmGW_ota_config_WIOM : frmGW_ota_remote
    {
        public frmGW_ota_config_WIOM(frmGW parent) : base(parent, "Edit Configuration - WIOM V2", nodeRows)
        {
        }
    }
}
