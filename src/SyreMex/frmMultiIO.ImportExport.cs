using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SyreMex
{
    // The Multi-IO stick form's settings import/export: the stick's own settings and each module's settings
    public partial class frmMultiIO
    {
        #region Settings files
        /// <summary>
        /// Written as the type attribute of the settings element on export; both import methods
        /// refuse any file whose attribute differs.
        /// </summary>
        private const string SETTINGS_TYPE = "MULTI_IO_STICK";

        private void saveSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With the port closed and the button still reading "Offline", it is clicked first.
            // The dialog's offline flag below comes from the port state alone.
            if (!serialPort.IsOpen && offlineButton.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            saveSettings = new frmSettingsSave(SETTINGS_TYPE, !serialPort.IsOpen);
            saveSettings.EnablePrimarySettings(this);
            saveSettings.EnableMIOMSettings(this);
            saveSettings.SetAvailableSettings(new string[] { "Primary Settings", "Module Settings" });
            // Saving starts with every group enabled and checked; loading below leaves the choice
            // to the user.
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
            loadSettings = new frmSettingsLoad(SETTINGS_TYPE, !serialPort.IsOpen);
            loadSettings.EnablePrimarySettings(this);
            loadSettings.EnableMIOMSettings(this);
            loadSettings.SetAvailableSettings(new string[] { "Primary Settings", "Module Settings" });
            loadSettings.StartPosition = FormStartPosition.CenterParent;
            loadSettings.ShowDialog();
            this.Focus();
        }

        // each stick setting: its box, its name in the file and the setter that writes it to the device
        private List<Tuple<Control, string, Func<bool>>> primarySettings()
        {
            // Order matters: importSettings fills and sends in this order and stops at the first
            // failing setter. The names are the file's element keys, so renaming one breaks
            // matching against files already written.
            List<Tuple<Control, string, Func<bool>>> settings = new List<Tuple<Control, string, Func<bool>>>();
            settings.Add(Tuple.Create<Control, string, Func<bool>>(nodenamebox, "name", setNodeName));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(modbusidbox, "modbusid", setModbusID));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(radionetworkbox, "network", setRadioNetwork));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(radiogroupbox, "group", setRadioGroup));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(radiorangebox, "range", setRadioRange));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(checkinbox, "checkin", setCheckin));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(commfailsafetimer, "commfailsafe", setCommFailsafe));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(mesgfailsafetimer, "mesgfailsafe", setMesgFailsafe));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(modfailsafetimer, "modfailsafe", setModuleFailsafe));
            return settings;
        }

        /// <summary>
        /// Returns false for a file that won't load or has another type, or, when online, at the
        /// first setter that fails; boxes already filled and settings already sent stay as they
        /// are. Offline only fills the boxes.
        /// </summary>
        public bool importSettings(string path, int step, ProgressBar bar, bool offline)
        {
            XMLSettings xml = new XMLSettings();
            if (!xml.loadFromFile(path) || xml.findElementGetAttribute("settings", "type") != SETTINGS_TYPE)
                return false;

            List<Tuple<Control, string, Func<bool>>> settings = primarySettings();
            foreach (Tuple<Control, string, Func<bool>> setting in settings)
            {
                setting.Item1.Text = xml.findElementGetChildText(setting.Item2);
                if (!offline && !setting.Item3())
                    return false;
                // Integer division: step 100 over nine settings moves the bar 11 at a time, 99 in
                // all.
                bar.Value += step / settings.Count;
            }
            return true;
        }

        public bool exportSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // A third per stage in integer division: step 100 gives 33 each, 99 in all.
            int barStep = step / 3;
            bar.Value += barStep;
            // Online, ConnectUpdate(false) must succeed first, or no file is written and the bar
            // keeps its first third.
            if (offline || ConnectUpdate(false))
            {
                bar.Value += barStep;
                XMLSettings xml = new XMLSettings();
                xml.addElement("settings", "type", SETTINGS_TYPE);
                foreach (Tuple<Control, string, Func<bool>> setting in primarySettings())
                    xml.addElementwithChildText(setting.Item2, setting.Item1.Text);
                bar.Value += barStep;
                return xml.saveToFile(path);
            }
            return false;
        }

        // the settings of all eight modules, one group each (Module1..Module8), from and into curCheckinData
        public bool importMultiIOModuleSettings(string path, int step, ProgressBar bar, bool offline)
        {
            XMLSettings xml = new XMLSettings();
            if (!xml.loadFromFile(path) || xml.findElementGetAttribute("settings", "type") != SETTINGS_TYPE)
                return false;

            for (int m = 0; m < NUM_IO_MODULES; m++)
            {
                // A missing group stops the import with earlier modules already changed in
                // curCheckinData and, online, already sent.
                if (!xml.findElement("Module" + (m + 1)))
                    return false;
                Multi_IO_Data data = curCheckinData[m];
                for (int i = 0; i < Multi_IO_Data.NUM_AI; i++)
                {
                    // Parse throws on text that isn't a number in range for the type, rather than
                    // returning false.
                    data.setAnalog_Scale_Low(i, Int16.Parse(xml.findElementGetChildText("scalelow" + i)));
                    data.setAnalog_Scale_High(i, Int16.Parse(xml.findElementGetChildText("scalehigh" + i)));
                }
                for (int i = 0; i < Multi_IO_Data.NUM_AI_ALARM; i++)
                {
                    data.setAnalog_Alarm_Channel(i, byte.Parse(xml.findElementGetChildText("aichan" + i)));
                    data.setAnalog_Alarm_Threshold(i, UInt16.Parse(xml.findElementGetChildText("aithresh" + i)));
                }
                data.DI_Alarm_Chan = byte.Parse(xml.findElementGetChildText("dichan"));
                data.set_RLY_failmask(byte.Parse(xml.findElementGetChildText("failmask")));
                for (int i = 0; i < Multi_IO_Data.NUM_DI; i++)
                    data.setDebounce(i, UInt16.Parse(xml.findElementGetChildText("debounce" + i)));
                for (int i = 0; i < Multi_IO_Data.NUM_ALARM; i++)
                {
                    // Cleared before set, the same clear-then-set order readRelayAlarmData uses
                    // for these channels.
                    data.clear_RLY_Alarm_Channel(i);
                    data.set_RLY_Alarm_Channel(i, byte.Parse(xml.findElementGetChildText("relayalarm" + i)));
                }
                // Online, each module is sent as soon as it is parsed; a failure stops before
                // later modules are read.
                if (!offline && !setAllSettings(m))
                    return false;
                bar.Value += step / NUM_IO_MODULES;
            }

            // Only the selected module's boxes are refreshed; the others stay in curCheckinData
            // until shown.
            fillScaleData(curModuleSelected);
            fillAnalogAlarmData(curModuleSelected);
            fillDigitalAlarmData(curModuleSelected);
            fillRelayFailsafeData(curModuleSelected);
            fillRelayAlarmData(curModuleSelected);
            fillDebounceData(curModuleSelected);
            return true;
        }

        public bool exportMultiIOModuleSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // Offline, the data comes from curCheckinData as edited; online, ConnectUpdate(true)
            // must succeed first and the boxes are not read.
            if (offline)
            {
                // what the boxes show of the selected module counts too
                readScaleData(curModuleSelected);
                readAnalogAlarmData(curModuleSelected);
                readDigitalAlarmData(curModuleSelected);
                readRelayFailsafeData(curModuleSelected);
                readRelayAlarmData(curModuleSelected);
                readDebounceData(curModuleSelected);
            }
            else if (!ConnectUpdate(true))
            {
                return false;
            }
            // Half before and half after the XML is built, in integer division.
            bar.Value += step / 2;

            XMLSettings xml = new XMLSettings();
            xml.addElement("settings", "type", SETTINGS_TYPE);
            for (int m = 0; m < NUM_IO_MODULES; m++)
            {
                Multi_IO_Data data = curCheckinData[m];
                // Each module group is opened here and closed by endElement; the child names must
                // stay equal to those importMultiIOModuleSettings looks up.
                xml.addElement("Module" + (m + 1));
                for (int i = 0; i < Multi_IO_Data.NUM_AI; i++)
                {
                    xml.addElementwithChildText("scalelow" + i, data.getAnalog_Scale_Low(i).ToString());
                    xml.addElementwithChildText("scalehigh" + i, data.getAnalog_Scale_High(i).ToString());
                }
                for (int i = 0; i < Multi_IO_Data.NUM_AI_ALARM; i++)
                {
                    xml.addElementwithChildText("aichan" + i, data.getAnalog_Alarm_Channel(i).ToString());
                    xml.addElementwithChildText("aithresh" + i, data.getAnalog_Alarm_Threshold(i).ToString());
                }
                xml.addElementwithChildText("dichan", data.DI_Alarm_Chan.ToString());
                xml.addElementwithChildText("failmask", data.get_RLY_failmask().ToString());
                for (int i = 0; i < Multi_IO_Data.NUM_DI; i++)
                    xml.addElementwithChildText("debounce" + i, data.getDebounce(i).ToString());
                for (int i = 0; i < Multi_IO_Data.NUM_ALARM; i++)
                    xml.addElementwithChildText("relayalarm" + i, data.get_RLY_Alarm_Channel(i).ToString());
                xml.endElement();
            }
            bar.Value += step / 2;
            return xml.saveToFile(path);
        }
        #endregion
    }
}
