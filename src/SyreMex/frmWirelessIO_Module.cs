using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The Wireless I/O module form's menu handlers for settings files, and its module settings import/export
    public partial class frmWirelessIO_Module
    {
        #region Settings files
        private void saveSettingsToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && offlineButton.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            saveSettings = new frmSettingsSave("WIRELESS_IO_MODULE", !serialPort.IsOpen);
            saveSettings.EnablePrimarySettings(this);
            saveSettings.EnableMIOMSettings(this);
            saveSettings.SetAvailableSettings(new string[] { "Primary Settings", "Module Settings" });
            saveSettings.EnableAllAvailableSettings();
            saveSettings.SetAllItemsChecked(true);
            saveSettings.StartPosition = FormStartPosition.CenterParent;
            saveSettings.ShowDialog();
            this.Focus();
        }

        private void loadSettingsFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && offlineButton.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            loadSettings = new frmSettingsLoad("WIRELESS_IO_MODULE", !serialPort.IsOpen);
            loadSettings.EnablePrimarySettings(this);
            loadSettings.EnableMIOMSettings(this);
            loadSettings.SetAvailableSettings(new string[] { "Primary Settings", "Module Settings" });
            loadSettings.StartPosition = FormStartPosition.CenterParent;
            loadSettings.ShowDialog();
            this.Focus();
        }

        // the module settings: analog scaling, analog fail outputs, relay failsafes and input debounce, written with setAllSettings
        public bool importMultiIOModuleSettings(string path, int step, ProgressBar bar, bool offline)
        {
            XMLSettings xml = new XMLSettings();
            if (!xml.loadFromFile(path) || xml.findElementGetAttribute("settings", "type") != "WIRELESS_IO_MODULE")
                return false;
            for (int i = 0; i < 4; i++)
            {
                analog_scaleLowValues[i].Text = xml.findElementGetChildText("scalelow" + i);
                analog_scaleHighValues[i].Text = xml.findElementGetChildText("scalehigh" + i);
                analog_adjustValues[i].Text = xml.findElementGetChildText("scaleadjust" + i);
                analog_failValues[i].Text = xml.findElementGetChildText("failoutput" + i);
                analog_failSelects[i].Checked = analog_failValues[i].Text != "";
            }
            for (int i = 0; i < 2; i++)
            {
                relay_failsafeButtons[i].Checked = xml.findElementGetChildText("relayfailsafe" + i) == "True";
                debounce.debounce_Values[i].Text = xml.findElementGetChildText("debounce" + i);
            }
            bar.Value += step / 2;
            readScaleData();
            readAnalogFailData();
            readRelayFailsafeData();
            readDebounceData();
            if (offline || setAllSettings())
            {
                bar.Value += step / 2;
                return true;
            }
            return false;
        }

        public bool exportMultiIOModuleSettings(string path, int step, ProgressBar bar, bool offline)
        {
            int histep = step / 3;
            bar.Value += histep;
            if (offline || ConnectUpdate())
            {
                bar.Value += histep;
                XMLSettings xml = new XMLSettings();
                xml.addElement("settings", "type", "WIRELESS_IO_MODULE");
                for (int i = 0; i < 4; i++)
                {
                    xml.addElementwithChildText("scalelow" + i, analog_scaleLowValues[i].Text);
                    xml.addElementwithChildText("scalehigh" + i, analog_scaleHighValues[i].Text);
                    xml.addElementwithChildText("scaleadjust" + i, analog_adjustValues[i].Text);
                    xml.addElementwithChildText("failoutput" + i, analog_failValues[i].Text);
                }
                for (int i = 0; i < 2; i++)
                {
                    xml.addElementwithChildText("relayfailsafe" + i, relay_failsafeButtons[i].Checked.ToString());
                    xml.addElementwithChildText("debounce" + i, debounce.debounce_Values[i].Text);
                }
                bar.Value += histep;
                return xml.saveToFile(path);
            }
            return false;
        }
        #endregion

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmMain.launchHelp();
        }
    }
}
