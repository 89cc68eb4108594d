namespace SyreMex
{
    // The remote configuration window of a MIOM V2 (multiple I/O module), which frmGW opens through the gateway (RemoteConfig_launch); all it does is frmGW_ota_remote's.
    public class frmGW_ota_config_MIOM : frmGW_ota_remote
    {
        public frmGW_ota_config_MIOM(frmGW parent) : base(parent, "Edit Configuration - MIOM V2", nodeRows)
        {
        }
    }
}
