namespace SyreMex
{
    // The remote configuration window of a chemical injection controller V2, which frmGW opens through the gateway (RemoteConfig_launch); all it does is frmGW_ota_remote's.
    public class frmGW_ota_config_Chem_Inj : frmGW_ota_remote
    {
        public frmGW_ota_config_Chem_Inj(frmGW parent) : base(parent, "Edit Configuration - Chemical Injection", nodeRows)
        {
        }
    }
}
