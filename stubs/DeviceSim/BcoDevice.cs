// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// BcoDevice: the chemical injection controller V3 Lite BCO (Device Name CHEMICAL INJECTION CONTROLLER V3 LITE BCO)
// with its batch modes, as frmChemInjV3LiteBCO talks to it ("cic 0 ..."). A ChemInjV3Device (the V3 Lite) with only
// what differs: its settings, the batch and flush values, the radio groups 0-8189, the unsigned radio power,
// "Engr. Revision", the manual calibration run that ends 10 s after it starts, time for a user to stop it (or is
// cancelled), the batch buttons (a batch started, cancelled,
// or reset with its accumulated master volume), the batch log, the specific gravity worked out from a measured depth,
// no negative batch or flush quantity. The pump starts not calibrated (error 0x0200).

using System.Globalization;
using System.IO;
using System.Threading;

namespace DeviceSim
{
    internal class BcoDevice : ChemInjV3Device
    {
        private int batchActive;
        private float accumMasterVolume = 40;

        public BcoDevice(Stream output) : base(output, true)
        {
            ApVersion = "1.58";
            GroupMax = 8189;
            errors = 0x0200;
            foreach (string name in new[] { "QPV", "AUTOVOL", "POT", "POI", "PUMPRANGEMV", "CALTIMELIMIT" })
            {
                cic.Remove(name);
            }
            cic["MODE"] = "5";
            cic["MINLEVEL"] = "1000";
            cic["MINCOLLEVEL"] = "400";
            string[] batch = { "BAVBCTUNITS", "0", "BAVBCT", "24", "BAVVOL", "2", "BATTBCTUNITS", "0", "BATTBCT", "24", "BATTRATIO", "1",
                "BATVMASTERVOL", "100", "BATVVOL", "2", "BODVOL", "1", "PREFLUSHUNITS", "0", "PREFLUSHTIME", "5", "SYNCFLUSH", "50",
                "OVERFLUSHUNITS", "0", "OVERFLUSHTIME", "5" };
            for (int i = 0; i < batch.Length; i += 2)
            {
                cic[batch[i]] = batch[i + 1];
            }
        }

        protected override void Info()
        {
            WriteLine("Device Name: CHEMICAL INJECTION CONTROLLER V3 LITE BCO");
            WriteLine("AP Firmware: r" + ApVersion);
            WriteLine("Engr. Revision: 1");
            WriteLine("Radio Firmware: r" + RadioVersion);
        }

        protected override string PowerShown(short power)
        {
            return ((ushort)power).ToString();
        }

        protected override bool CicCommand(string[] t)
        {
            string what = t[2].ToUpperInvariant();
            switch (what)
            {
                case "CAL":
                    if (calActive)
                    {
                        WriteLine("MANUAL CAL in progress");
                        return true;
                    }
                    calActive = true;
                    calibration = new Timer(CalibrationDone, null, 10000, Timeout.Infinite);
                    WriteLine("MANUAL CAL Started");
                    return true;
                case "CALABORT":
                    if (!calActive)
                    {
                        WriteLine("MANUAL CAL not active");
                        return true;
                    }
                    calibration.Dispose();
                    calActive = false;
                    WriteLine("MANUAL CAL Cancelled");
                    return true;
                case "TRIGGERBOD":
                case "MANUALBATCH":
                case "BATCHCANCEL":
                case "BATCHRESET":
                    batchActive = what == "TRIGGERBOD" || what == "MANUALBATCH" ? 1 : 0;
                    if (what == "BATCHRESET")
                    {
                        accumMasterVolume = 0;
                    }
                    WriteLine("batchActive=" + batchActive);
                    return true;
                case "MD":
                    // the measured depth of the fluid gives the specific gravity: the pressure head over the depth
                    float depth;
                    if (t.Length < 4 || !float.TryParse(t[3], NumberStyles.Float, CultureInfo.InvariantCulture, out depth) || depth <= 0)
                    {
                        return false;
                    }
                    cic["SG"] = Number(Scaled() / depth);
                    WriteLine("SG0 = " + cic["SG"]);
                    return true;
            }
            // a batch or flush quantity is never below zero
            if ((what.StartsWith("B") || what.Contains("FLUSH")) && t.Length > 3 && t[3].StartsWith("-"))
            {
                return false;
            }
            return base.CicCommand(t);
        }

        protected override void CalibrationDone(object state)
        {
            lock (this)
            {
                if (calActive)
                {
                    calActive = false;
                    WriteLine("MANUAL CAL Success, " + Number(PumpRate) + ", 12000");
                }
            }
        }

        protected override string Echo(string what)
        {
            return what.StartsWith("B") || what.Contains("FLUSH") ? what + " = " + cic[what] : base.Echo(what);
        }

        protected override string LogLine(LogEntry entry)
        {
            return "LOG," + Number(entry.Volume) + "," + cic["BAVVOL"] + "," + (uint)(entry.Time - new System.DateTime(2000, 1, 1)).TotalSeconds;
        }

        protected override void Show()
        {
            foreach (string name in new[] { "MODE", "MINLEVEL", "MINCOLLEVEL", "VOLTAGEADJUST" })
            {
                WriteLine(name + "0 = " + cic[name]);
            }
            WriteLine("PUMPCONSTANTMV0 = " + (pumpConstant == 0 ? 0 : 12000));
            WriteLine("SCALE0 = " + cic["SCALE"]);
            foreach (string name in new[] { "BAVBCTUNITS", "BAVBCT", "BAVVOL", "BATTBCTUNITS", "BATTBCT", "BATTRATIO", "BATVMASTERVOL", "BATVVOL", "BODVOL" })
            {
                WriteLine(name + " = " + cic[name]);
            }
            WriteLine("BATCHACTIVE = " + batchActive);
            foreach (string name in new[] { "PREFLUSHUNITS", "PREFLUSHTIME", "SYNCFLUSH", "OVERFLUSHUNITS", "OVERFLUSHTIME" })
            {
                WriteLine(name + " = " + cic[name]);
            }
            WriteLine("TB0 = " + cic["TB"]);
            WriteLine("PUMPDQ0 = " + Number(pumpConstant * 24));
            WriteLine("CALCDQ0 = " + Number(pumpConstant * 24));
            WriteLine("LASTCAL0 = " + lastCal.ToString("yyyy-MM-dd HH:mm:ss"));
            WriteLine("LASTPUMPCONSTANT = " + Number(pumpConstant));
            foreach (string name in new[] { "CONTRHR", "SG", "OFFS", "TDIAM", "THEIGHT", "TOFFSET", "TEMP.SENSOR", "HIGHTEMP" })
            {
                WriteLine(name + "0 = " + cic[name]);
            }
            WriteLine("PUMPCONST0 = " + Number(pumpConstant));
            WriteLine("PUMPCONSTANTCAL = " + Number(pumpConstant));
            WriteLine("PUMP0 = " + (pumpOn ? "ON" : "OFF"));
            WriteLine("VALVE0 = " + (valveClosed ? "CLOSED" : "OPEN"));
            WriteLine("TEMP0 = 72");
            WriteLine("AI0 = " + Reading() + " mV");
            WriteLine("ISENSE0 = " + (pumpOn ? 288 : 0) + " mA");
            WriteLine("AVGCURR0 = " + (pumpOn ? 272 : 0) + " mA");
            WriteLine("DEPTH0 = " + Number(Scaled() / Value("SG")));
            WriteLine("VOLUMETHIS0 = " + Number(volumeThis));
            WriteLine("VOLUMELAST0 = " + Number(volumeLast));
            WriteLine("FLC.MINCHANGE0 = " + cic["FLC.MINCHANGE"]);
            WriteLine("FLC.INTERVAL0 = " + cic["FLC.INTERVAL"]);
            WriteLine("CALACTIVE = " + (calActive ? "TRUE" : "FALSE"));
            WriteLine("ERRORS0 = " + errors);
        }

        protected override void Checkin()
        {
            WriteLine("mode0=" + cic["MODE"]);
            WriteLine("Mv0=" + cic["BATVMASTERVOL"]);
            WriteLine("Tb0=" + cic["TB"]);
            WriteLine("ERRORS0=" + errors);
            WriteLine("Temp0=72");
            WriteLine("ai0=" + Reading().ToString("X4"));
            WriteLine("isense0=" + (pumpOn ? 0x0120 : 0).ToString("X4"));
            WriteLine("avgcurr0=" + (pumpOn ? 0x0110 : 0).ToString("X4"));
            WriteLine("PumpConst0=" + Bits(pumpConstant));
            WriteLine("PumpDQ0=" + Bits(pumpConstant * 24));
            WriteLine("CalcDQ0=" + Bits(pumpConstant * 24));
            WriteLine("scaled0=" + Bits(Scaled()));
            WriteLine("depth0=" + Bits(Scaled() / Value("SG")));
            WriteLine("volumeThis0=" + Bits(volumeThis));
            WriteLine("volumeLast0=" + Bits(volumeLast));
            WriteLine("hightemp0=" + cic["HIGHTEMP"]);
            string[] names = { "bavBctUnits", "BAVBCTUNITS", "bavBct", "BAVBCT", "bavVolume", "BAVVOL", "battBctUnits", "BATTBCTUNITS",
                "battBct", "BATTBCT", "battRatio", "BATTRATIO", "batvMasterVolume", "BATVMASTERVOL", "batvVolume", "BATVVOL", "bodVolume", "BODVOL",
                "preflushTimeUnits", "PREFLUSHUNITS", "preflushTime", "PREFLUSHTIME", "syncflush", "SYNCFLUSH", "overflushTimeUnits", "OVERFLUSHUNITS",
                "overflushTime", "OVERFLUSHTIME" };
            for (int i = 0; i < names.Length; i += 2)
            {
                WriteLine(names[i] + "=" + cic[names[i + 1]]);
            }
            WriteLine("batchAccumMstrVol=" + Number(accumMasterVolume));
            WriteLine("batchActive=" + batchActive);
            WriteLine("battery voltage = 0x0E42 (3650mV)");
        }
    }
}
