namespace SyreMex
{
    // The remote configuration window of a totalizer V2, which frmGW opens through the gateway (RemoteConfig_launch); all it
    // does is frmGW_ota_remote's, with the checkin interval among the rows frmGW fills.
    public class frmGW_ota_config_TotalizerV2 : frmGW_ota_remote
    {
        public frmGW_ota_config_TotalizerV2(frmGW parent)
            : base(parent, "Edit Configuration - Totalizer V2", new string[] { "Mainboard Version", "Radio Version", "Radio Address", "Checkin Interval", "Radio Network", "Radio Network Group" })
        {
        }
    }
}
