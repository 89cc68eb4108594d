// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// ChemInjV3Device: the chemical injection controller V3 (Device Name CHEMICAL INJECTION CONTROLLER V3), or with
// "lite" the V3 LITE that calibrates by hand, or with "vsp" a variable-speed pump (PUMPTYPE 1, no TIMED mode:
// it starts in MANUAL), as frmChemInjV3 talks to it ("cic 0 ..."). A ChemInjV2Device with only
// what differs: its settings, show and check-in, reading a setting alone, the zero offset, the Modbus TCP module's
// addresses ("cic mb ..."), and the manual calibration's setup, run, save, redo and done steps. The hourly log holds
// the last hours' volumes.

using System;
using System.IO;

namespace DeviceSim
{
    internal class ChemInjV3Device : ChemInjV2Device
    {
        private float zeroOffset;
        private string[] mbAddresses = { "192.168.0.50", "192.168.0.1", "255.255.255.0" };
        private bool dhcp;
        private readonly bool lite, variableSpeed;

        public ChemInjV3Device(Stream output, bool lite, bool variableSpeed = false) : base(output)
        {
            this.lite = lite;
            this.variableSpeed = variableSpeed;
            TypeListed = false;
            cic.Clear();
            string[] settings = { "MODE", variableSpeed ? "1" : "2", "CONTRHR", "8:0", "SCALE", "0 - 30", "SG", "1", "MD", "10", "OFFS", "0", "MINLEVEL", "10",
                "MINCOLLEVEL", "4", "VOLTAGEADJUST", "0", "TEMP.SENSOR", "1", "HIGHTEMP", "150", "QPV", "1.5", "TB", "1", "AUTOVOL", "0.5",
                "POT", "50", "POI", "600", "TDIAM", "0.453", "THEIGHT", "20", "TOFFSET", "1", "FLC.INTERVAL", "60", "FLC.MINCHANGE", "0.5",
                "PUMPRANGEMV", "5000", "CALTIMELIMIT", "5", "PUMPRATE", "50" };
            for (int i = 0; i < settings.Length; i += 2)
            {
                cic[settings[i]] = settings[i + 1];
            }
        }

        protected override void Handle(string text)
        {
            string[] t = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (t.Length >= 3 && t[0].ToLowerInvariant() == "cic" && t[1] == "mb" && MbCommand(t))
            {
                return;
            }
            base.Handle(text);
        }

        protected override void Info()
        {
            WriteLine("Device Name: CHEMICAL INJECTION CONTROLLER V3" + (lite ? " LITE" : ""));
            WriteLine("AP Firmware: r" + ApVersion);
            WriteLine("Radio Firmware: r" + RadioVersion);
        }

        protected override bool CicCommand(string[] t)
        {
            string what = t[2].ToUpperInvariant();
            switch (what)
            {
                case "ZEROGET":
                case "ZEROSET":
                case "ZERORESET":
                    zeroOffset = what == "ZEROSET" ? Reading() / 1000f : what == "ZERORESET" ? 0 : zeroOffset;
                    WriteLine(what + "0 = " + Number(zeroOffset));
                    return true;
                case "CALSETUP":
                case "CALREDO":
                    WriteLine("MANUAL CAL Waiting for Valve Close");
                    return true;
                case "CALSAVE":
                    pumpConstant = PumpRate;
                    lastCal = DateTime.Now + clockOffset;
                    WriteLine("MANUAL CAL Saved = " + Number(pumpConstant) + ", 12000");
                    return true;
                case "CALDONE":
                    WriteLine("MANUAL CAL Done");
                    return true;
                case "CAL":
                case "CALABORT":
                    if (lite)
                    {
                        WriteLine(what == "CAL" ? "MANUAL CAL Success, " + Number(PumpRate) + ", 12000" : "MANUAL CAL not active");
                        return true;
                    }
                    break;
            }
            // "cic 0 KEY" alone reads the value back
            if (t.Length == 3 && cic.ContainsKey(what))
            {
                WriteLine(Echo(what));
                return true;
            }
            return base.CicCommand(t);
        }

        /// <summary>The line that answers a setting written or read alone.</summary>
        protected override string Echo(string what)
        {
            return what == "PUMPRANGEMV" || what == "CALTIMELIMIT" || what == "PUMPRATE" ? "CIC 0 " + what + " = " + cic[what] : what + "0 = " + cic[what];
        }

        // "cic mb get" / "cic mb set <ip> <gw> <netmask> <dhcp>": the Modbus TCP module's addresses
        private bool MbCommand(string[] t)
        {
            if (t[2] == "set")
            {
                if (t.Length != 7)
                {
                    return false;
                }
                mbAddresses = new[] { t[3], t[4], t[5] };
                dhcp = t[6] == "1";
            }
            else if (t[2] != "get")
            {
                return false;
            }
            WriteLine("IP: " + mbAddresses[0]);
            WriteLine("GW: " + mbAddresses[1]);
            WriteLine("NET: " + mbAddresses[2]);
            WriteLine("DHCP: " + (dhcp ? 1 : 0));
            return true;
        }

        // what the controller computes from its settings
        private float DailyQuarts()
        {
            return Value("POI") == 0 ? 0 : Value("POT") / Value("POI") * 24 * pumpConstant;
        }

        protected override void Show()
        {
            foreach (string name in new[] { "MODE", "MINLEVEL", "MINCOLLEVEL", "VOLTAGEADJUST", "SCALE" })
            {
                WriteLine(name + "0 = " + cic[name]);
            }
            WriteLine("CALCPOT0 = " + cic["POT"]);
            WriteLine("CALCPOI0 = " + cic["POI"]);
            foreach (string name in new[] { "POT", "POI", "QPV", "TB" })
            {
                WriteLine(name + "0 = " + cic[name]);
            }
            WriteLine("AUTOVOL0 = " + cic["AUTOVOL"]);
            WriteLine("PUMPDQ0 = " + Number(DailyQuarts()));
            WriteLine("CALCDQ0 = " + Number(DailyQuarts()));
            WriteLine("LASTCAL0 = " + lastCal.ToString("yyyy-MM-dd HH:mm:ss"));
            foreach (string name in new[] { "CONTRHR", "SG", "MD", "OFFS", "TDIAM", "THEIGHT", "TOFFSET", "TEMP.SENSOR", "HIGHTEMP" })
            {
                WriteLine(name + "0 = " + cic[name]);
            }
            WriteLine("PUMPCONST0 = " + Number(pumpConstant));
            WriteLine("PUMP0 = " + (pumpOn ? "ON" : "OFF"));
            WriteLine("VALVE0 = " + (valveClosed ? "CLOSED" : "OPEN"));
            WriteLine("FLC.MINCHANGE0 = " + cic["FLC.MINCHANGE"]);
            WriteLine("FLC.INTERVAL0 = " + cic["FLC.INTERVAL"]);
            WriteLine("PUMPTYPE = " + (variableSpeed ? 1 : 0));
            WriteLine("PRSETPOINT = " + cic["PUMPRATE"]);
            WriteLine("CALTIMELIMIT = " + cic["CALTIMELIMIT"]);
            WriteLine("PUMPRANGEMV = " + cic["PUMPRANGEMV"]);
            // The temperature here is always a fixed 72, and the pump current and average current
            // are fixed values that only depend on whether the pump is on, rather than readings
            // from the controller's sensors.
            WriteLine("TEMP0=72");
            WriteLine("AI0=" + Reading().ToString("X4") + " mV");
            WriteLine("ISENSE0=" + (pumpOn ? 0x0120 : 0).ToString("X4") + " mA");
            WriteLine("AVGCURR0=" + (pumpOn ? 0x0110 : 0).ToString("X4") + " mA");
            WriteLine("SCALED0=" + Bits(Scaled()));
            WriteLine("DEPTH0=" + Bits(Scaled() / Value("SG")));
            WriteLine("VOLUMETHIS0=" + Bits(volumeThis));
            WriteLine("VOLUMELAST0=" + Bits(volumeLast));
            WriteLine("ERRORS0 = " + errors);
        }

        protected override void Checkin()
        {
            WriteLine("mode0=" + cic["MODE"]);
            WriteLine("Mv0=" + cic["QPV"]);
            WriteLine("Tb0=" + cic["TB"]);
            WriteLine("ERRORS0=" + errors);
            WriteLine("calcPOT0=" + cic["POT"]);
            WriteLine("POT0=" + cic["POT"]);
            WriteLine("POI0=" + cic["POI"]);
            WriteLine("LastCalHrs0=" + (int)Math.Min(65535, ((DateTime.Now + clockOffset) - lastCal).TotalHours));
            // As in Show, the temperature, the pump currents and the battery voltage are fixed
            // values here rather than measured ones.
            WriteLine("Temp0=72");
            WriteLine("hightemp0=" + cic["HIGHTEMP"]);
            WriteLine("ai0=" + Reading().ToString("X4"));
            WriteLine("isense0=" + (pumpOn ? 0x0120 : 0).ToString("X4"));
            WriteLine("avgcurr0=" + (pumpOn ? 0x0110 : 0).ToString("X4"));
            WriteLine("PumpConst0=" + Bits(pumpConstant));
            WriteLine("Da0=" + Bits(Value("AUTOVOL")));
            WriteLine("PumpDQ0=" + Bits(DailyQuarts()));
            WriteLine("CalcDQ0=" + Bits(DailyQuarts()));
            WriteLine("scaled0=" + Bits(Scaled()));
            WriteLine("depth0=" + Bits(Scaled() / Value("SG")));
            WriteLine("volumeThis0=" + Bits(volumeThis));
            WriteLine("volumeLast0=" + Bits(volumeLast));
            WriteLine("battery voltage = 0x0E42 (3650mV)");
        }
    }
}
