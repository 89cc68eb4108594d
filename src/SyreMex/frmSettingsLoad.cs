namespace SyreMex
{
    // Loads the checked groups of a device's settings from the files that frmSettingsSave writes
    public class frmSettingsLoad : frmSettingsSave
    {
        public frmSettingsLoad(string deviceType, bool offline)
            : this(new string[] { deviceType }, offline)
        {
        }

        public frmSettingsLoad(string[] deviceTypes, bool offline)
            : base(deviceTypes[0], offline)
        {
            this.deviceTypes = deviceTypes;
            load = true;
            Text = "Load Settings";
            okButton.Text = "Load";
            EnableAllAvailableSettings();
        }
    }
}
