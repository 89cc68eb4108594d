namespace SyreMex
{
    // The remote configuration window of a HART sensor node, which frmGW opens through the gateway (RemoteConfig_launch):
    // frmGW_ota_remote, and what frmGW also calls on this one: init_display(), UnlockButtonsForDeviceType(int),
    // ParseHARTResponse(string), vsportReaderEnabled.
    public class frmGW_ota_config_HART : frmGW_ota_remote
    {
        public bool vsportReaderEnabled = false;

        // pactwareSupported: whether the node takes PACTware over the air (no PACTware session is started from this window)
        public frmGW_ota_config_HART(frmGW parent, bool pactwareSupported) : base(parent, "Edit Configuration - HART", nodeRows)
        {
        }

        // a new session: the parameters of the last node go
        public void init_display()
        {
            removeParameters();
            ncconfiglabel.Text = "";
        }

        public void UnlockButtonsForDeviceType(int devType)
        {
            UnlockButtons();
        }

        // frmGW hands on every line; the node's HART replies come back as "OTA RSP FRAME <frame>"
        public void ParseHARTResponse(string response)
        {
            if (response.StartsWith("OTA RSP FRAME "))
            {
                ncconfiglabel.Text = "HART response: " + response.Substring(14);
            }
        }
    }
}
