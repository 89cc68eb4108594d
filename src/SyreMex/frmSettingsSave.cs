using System;
using System.IO;
using System.Windows.Forms;

namespace SyreMex
{
    // Saves the checked groups of a device's settings: the primary settings to the chosen file,
    // every other group to a file of its own beside it (<file>_<group>.<ext>)
    public partial class frmSettingsSave : Form
    {
        protected string[] deviceTypes;
        protected bool offline;
        protected bool load;
        private ImportExport_PrimarySettings primary;
        private ImportExport_ChemInj chemInj;
        private ImportExport_Gateway gateway;
        private ImportExport_RemoteSwitch remoteSwitch;
        private ImportExport_MIOM multiIOModule;

        public frmSettingsSave(string deviceType, bool offline)
        {
            InitializeComponent();
            deviceTypes = new string[] { deviceType };
            this.offline = offline;
        }

        public void SetAvailableSettings(string[] settings)
        {
            settingsList.Items.AddRange(settings);
        }

        public void EnablePrimarySettings(ImportExport_PrimarySettings form) { primary = form; }
        public void EnableChemInjSettings(ImportExport_ChemInj form) { chemInj = form; }
        public void EnableGatewaySettings(ImportExport_Gateway form) { gateway = form; }
        public void EnableRemoteSwitchSettings(ImportExport_RemoteSwitch form) { remoteSwitch = form; }
        public void EnableMultiIOModuleSettings(ImportExport_MIOM form) { multiIOModule = form; }

        public void EnableAllAvailableSettings()
        {
            settingsList.Enabled = true;
        }

        public void SetAllItemsChecked(bool check)
        {
            for (int i = 0; i < settingsList.Items.Count; i++)
                settingsList.SetItemChecked(i, check);
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            FileDialog dialog = load ? (FileDialog)new OpenFileDialog() : new SaveFileDialog();
            dialog.Filter = "Settings File (*.xml)|*.xml";
            if (dialog.ShowDialog() == DialogResult.OK)
                fileBox.Text = dialog.FileName;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string path = fileBox.Text;
            if (path == "" || settingsList.CheckedItems.Count == 0)
            {
                statusLabel.Text = "Choose a file and the settings";
                return;
            }
            XMLSettings xml = new XMLSettings();
            if (load && (!xml.loadFromFile(path) || Array.IndexOf(deviceTypes, xml.findElementGetAttribute("settings", "type")) < 0))
            {
                statusLabel.Text = "Not a settings file of this device";
                return;
            }

            int step = progress.Maximum / settingsList.CheckedItems.Count;
            progress.Value = 0;
            okButton.Enabled = false;
            foreach (string setting in settingsList.CheckedItems)
            {
                statusLabel.Text = (load ? "Loading " : "Saving ") + setting + "...";
                Application.DoEvents();
                int before = progress.Value;
                if (!transfer(setting, groupPath(path, setting), step))
                {
                    statusLabel.Text = (load ? "Failed loading " : "Failed saving ") + setting;
                    okButton.Enabled = true;
                    return;
                }
                progress.Value = before + step;
            }
            statusLabel.Text = "Success";
            okButton.Enabled = true;
        }

        private static string groupPath(string path, string setting)
        {
            if (setting.StartsWith("Primary Setting"))
                return path;
            string group = setting.Replace(" ", "").Replace("/", "");
            return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), Path.GetFileNameWithoutExtension(path) + "_" + group + Path.GetExtension(path));
        }

        // runs the registered form's import or export of one group
        private bool transfer(string setting, string path, int step)
        {
            switch (setting)
            {
                case "Primary Setting":
                case "Primary Settings":
                    return load ? primary.importSettings(path, step, progress, offline) : primary.exportSettings(path, step, progress, offline);
                case "Chemical Injection Controller Settings":
                    return load ? chemInj.importChemInjSettings(path, step, progress, offline) : chemInj.exportChemInjSettings(path, step, progress, offline);
                case "Remote Shutdown Settings":
                    return load ? gateway.importESDSettings(path, offline) : gateway.exportESDSettings(path, offline);
                case "Modbus Register Remapping Settings":
                    return load ? gateway.importRemapSettings(path, offline) : gateway.exportRemapSettings(path, offline);
                case "Analog/Relay Output Module Settings":
                    return load ? gateway.importOutputSettings(path, offline) : gateway.exportOutputSettings(path, offline);
                case "Remote Switch Settings":
                    return load ? remoteSwitch.importRemoteSwitchSettings(path, offline) : remoteSwitch.exportRemoteSwitchSettings(path, offline);
                case "Multi I/O Module Settings":
                    return load ? multiIOModule.importMultiIOModuleSettings(path, step, progress, offline) : multiIOModule.exportMultiIOModuleSettings(path, step, progress, offline);
            }
            return true;
        }
    }
}
