// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// TotalizerDevice: the Flow Totalizer V2 node (Device Name FLOW TOTALIZER V2), as frmTotalizerV2 talks to it.
// Every value written is kept and read back; the flow totals grow with time at a steady flow.

using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace DeviceSim
{
    internal class TotalizerDevice : Device
    {
        private const string InvalidOperand = "* invalid operand";

        private int modbusId = 1;
        private int checkin = 60;
        private int waitTicks = 40;
        private float kfactor = 1;
        private bool programMode;
        private DateTime clock = new DateTime(2026, 1, 1);
        private DateTime clockSet = DateTime.UtcNow;

        private int volumeUnits = 2;
        private int kfactorUnits = 2;
        private int timebaseUnits = 3;
        private string contractPeriod = "8:0";
        private int contractDay = 1;
        private bool batchMode;
        private bool grandTotalZero;
        private bool batchZero;
        private bool lcdAlwaysOn;
        private bool logRegisters;
        private int resettableMode;
        private int resettablePeriod = 1;
        private int displayConfig = 0xFF;
        private float lowFlowCutoff = 0.5f;

        // flow totals: to date, yesterday, today, this month, last month, resettable
        private readonly double[] totals = { 5000, 120, 40, 800, 900, 75 };
        private const double Rate = 2;          // volume per second
        private DateTime counted = DateTime.UtcNow;

        public TotalizerDevice(Stream output) : base(output)
        {
            ApVersion = "1.14.05";
            NodeAddress = "0x00A1B2C4";
            RadioMode = 1;
            StatsSettings = "Radio Stats Settings ";
            StatsInterval = 12;
        }

        protected override string Banner(bool radio)
        {
            return radio ? "Fenletec Radio module r" + RadioVersion : "Fenletec Flow Totalizer module r" + ApVersion;
        }

        protected override void Handle(string text)
        {
            string[] t = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            switch (t[0].ToLowerInvariant())
            {
                case "info":
                    WriteLine("Device Name: FLOW TOTALIZER V2");
                    WriteLine("Vendor: Fenletec");
                    WriteLine("AP Firmware: r" + ApVersion);
                    // the battery node's radio sleeps between check-ins: it reports its version plus 128
                    WriteLine("Radio Firmware: r" + (128 + decimal.Parse(RadioVersion, CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture));
                    break;
                case "program":
                    ProgramCommand(text, t, what);
                    break;
                case "radio":
                    if (!RadioCommand(t))
                    {
                        WriteLine(InvalidOperand);
                    }
                    break;
                case "ftv2":
                    Ftv2Command(t, what);
                    break;
                case "clock":
                    ClockCommand(t);
                    break;
                case "checkin":
                    Count();
                    WriteLine("battery voltage = 0x0E42 (3650mV)");
                    WriteLine("low batt 0");
                    WriteLine("volumeUnits " + volumeUnits);
                    WriteLine("kFactorUnits " + kfactorUnits);
                    WriteLine("timebaseUnits " + timebaseUnits);
                    WriteLine("volumeToDate " + Number(totals[0]));
                    WriteLine("volumeLastPeriod " + Number(totals[1]));
                    WriteLine("volumeThisPeriod " + Number(totals[2]));
                    WriteLine("flowAvg " + Number(Rate));
                    WriteLine("flowInstant " + Number(Rate));
                    WriteLine("K factor " + Number(kfactor));
                    WriteLine("volumeResettable " + Number(totals[5]));
                    WriteLine("volumeThisMonth " + Number(totals[3]));
                    WriteLine("volumeLastMonth " + Number(totals[4]));
                    break;
                default:
                    WriteLine("* invalid command");
                    break;
            }
        }

        private void ProgramCommand(string text, string[] t, string what)
        {
            string value = t.Length > 2 ? t[2] : null;
            int n = 0;
            float f = 0;
            switch (what)
            {
                case "list":
                    WriteLine("current wait time is " + waitTicks + " (" + Number(waitTicks / 20.0) + " s)");
                    WriteLine("current node ID " + modbusId);
                    return;
                case "id":
                    if (value != null && int.TryParse(value, out n) && n >= 1 && n <= 240)
                    {
                        modbusId = n;
                        WriteLine("Modbus ID set to " + n);
                        return;
                    }
                    break;
                case "devname":
                    if (DevnameCommand(text))
                    {
                        return;
                    }
                    break;
                case "checkin":
                    if (value != null && (!int.TryParse(value, out n) || n < 1 || (n > 7200 && n != 65535)))
                    {
                        break;
                    }
                    if (value != null)
                    {
                        checkin = n;
                    }
                    // firmware 0.03 and older counts the interval in minutes
                    string[] v = ApVersion.Split('.');
                    bool minutes = decimal.Parse(v[0] + "." + v[1], CultureInfo.InvariantCulture) <= 0.03m;
                    WriteLine("Checkin Interval set to " + checkin + (minutes ? " minutes" : " seconds"));
                    return;
                case "kfactor":
                    if (value != null && (!float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f) || f <= 0))
                    {
                        break;
                    }
                    if (value != null)
                    {
                        kfactor = f;
                    }
                    WriteLine("K Factor = " + Number(kfactor));
                    return;
                case "mode":
                    if (value == "on" || value == "off")
                    {
                        programMode = value == "on";
                        WriteLine("PROGRAM MODE " + (programMode ? "ON" : "OFF"));
                        return;
                    }
                    break;
            }
            WriteLine(InvalidOperand);
        }

        private void Ftv2Command(string[] t, string what)
        {
            string value = t.Length > 2 ? t[2] : null;
            string value2 = t.Length > 3 ? t[3] : null;
            int n = 0;
            float f = 0;
            switch (what)
            {
                case "units":
                    // "FTV2 units volume|kfactor|timebase [code]"
                    string kind = value != null ? value.ToLowerInvariant() : "";
                    bool set = value2 != null && int.TryParse(value2, out n);
                    if (kind == "timebase" && (!set || (n >= 0 && n <= 3)))
                    {
                        if (set) timebaseUnits = n;
                        WriteLine("Timebase Units = " + timebaseUnits);
                        return;
                    }
                    if ((kind == "volume" || kind == "kfactor") && (value2 == null || (set && n >= 2 && n <= 9 && n != 5)))
                    {
                        if (kind == "volume")
                        {
                            if (set) volumeUnits = n;
                            WriteLine("Volume Units = " + volumeUnits);
                        }
                        else
                        {
                            if (set) kfactorUnits = n;
                            WriteLine("K-Factor Units = " + kfactorUnits);
                        }
                        return;
                    }
                    break;
                case "contractperiod":
                    string[] hm = value != null ? value.Split(':') : null;
                    int h = 0, m = 0;
                    if (hm != null && (hm.Length != 2 || !int.TryParse(hm[0], out h) || !int.TryParse(hm[1], out m) || h > 23 || m > 59 || h < 0 || m < 0))
                    {
                        break;
                    }
                    if (hm != null)
                    {
                        contractPeriod = h + ":" + m;
                    }
                    WriteLine("contractPeriod = " + contractPeriod);
                    return;
                case "contractdayofmonth":
                    if (value != null && (!int.TryParse(value, out n) || n < 1 || n > 28))
                    {
                        break;
                    }
                    if (value != null)
                    {
                        contractDay = n;
                    }
                    WriteLine("contractDayofMonth = " + contractDay);
                    return;
                case "batchmode":
                    if (Flag("BATCHMODE", value, ref batchMode)) return;
                    break;
                case "grandtotal_zero_enable":
                    if (Flag("GRANDTOTAL_ZERO_ENABLE", value, ref grandTotalZero)) return;
                    break;
                case "batch_zero_enable":
                    if (Flag("BATCH_ZERO_ENABLE", value, ref batchZero)) return;
                    break;
                case "lcd_always_on":
                    if (value != null && !bool.TryParse(value, out lcdAlwaysOn))
                    {
                        break;
                    }
                    WriteLine("LCD_ALWAYS_ON " + (lcdAlwaysOn ? "TRUE" : "FALSE"));
                    return;
                case "log":
                    // "ftv2 log registers [enable|disable]", "ftv2 log show"
                    if (value != null && value.ToLowerInvariant() == "registers")
                    {
                        if (value2 == "enable" || value2 == "disable")
                        {
                            logRegisters = value2 == "enable";
                        }
                        else if (value2 != null)
                        {
                            break;
                        }
                        WriteLine("Log Modbus Registers " + (logRegisters ? "Enabled" : "Disabled"));
                        return;
                    }
                    if (value != null && value.ToLowerInvariant() == "show")
                    {
                        Count();
                        // one line a day: seconds since 2000-01-01, the day's volume, its units, the K factor x1000
                        DateTime day = clock.Date.AddDays(-3);
                        for (int d = 0; d < 3; d++, day = day.AddDays(1))
                        {
                            WriteLine("LOG," + (long)(day - new DateTime(2000, 1, 1)).TotalSeconds + "," + Number(totals[1] + d) + ","
                                + volumeUnits + "," + (int)(kfactor * 1000));
                        }
                        WriteLine("volumeLastMonth " + Number(totals[4]));
                        WriteLine("volumeThisMonth " + Number(totals[3]));
                        WriteLine("!");
                        return;
                    }
                    break;
                case "resettable_mode":
                    if (value != null && (!int.TryParse(value, out n) || n < 0 || n > 255))
                    {
                        break;
                    }
                    if (value != null) resettableMode = n;
                    WriteLine("Resettable Mode = " + resettableMode);
                    return;
                case "resettable_period":
                    if (value != null && (!int.TryParse(value, out n) || n < 0 || n > 255))
                    {
                        break;
                    }
                    if (value != null) resettablePeriod = n;
                    WriteLine("Resettable Period = " + resettablePeriod);
                    return;
                case "displayconfig":
                    if (value != null && (!int.TryParse(value, out n) || n < 0 || n > 0xFFFF))
                    {
                        break;
                    }
                    if (value != null) displayConfig = n;
                    WriteLine("Display Config = " + displayConfig);
                    return;
                case "low_flow_cutoff":
                    if (value != null && (!float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f) || f < 0))
                    {
                        break;
                    }
                    if (value != null) lowFlowCutoff = f;
                    WriteLine("Low Flow Cutoff = " + Number(lowFlowCutoff));
                    return;
                case "clear":
                    // "FTV2 CLEAR ALL|TODAY|YESTERDAY|THISMONTH|LASTMONTH"
                    Count();
                    string[] names = { "All", "Yesterday", "Today", "ThisMonth", "LastMonth" };
                    int which = value != null ? Array.FindIndex(names, s => s.ToUpperInvariant() == value.ToUpperInvariant()) : -1;
                    if (which < 0)
                    {
                        break;
                    }
                    if (which == 0)
                    {
                        for (int i = 0; i < totals.Length; i++) totals[i] = 0;
                    }
                    else
                    {
                        totals[which] = 0;
                    }
                    WriteLine("Volume Clear " + names[which]);
                    return;
                case "zero_volumeresettable":
                    Count();
                    totals[5] = 0;
                    WriteLine("RESETTABLE_TOTAL_ZEROED");
                    return;
            }
            WriteLine(InvalidOperand);
        }

        /// <summary>Reads (value null) or sets a TRUE/FALSE setting, answering "NAME True|False"; false on a bad operand.</summary>
        private bool Flag(string name, string value, ref bool setting)
        {
            if (value != null && !bool.TryParse(value, out setting))
            {
                return false;
            }
            WriteLine(name + " " + setting);
            return true;
        }

        private void ClockCommand(string[] t)
        {
            // "clock set <day of week> <month> <day> <yy> <hour> <minute> <second>"
            if (t.Length > 1)
            {
                int[] v = new int[7];
                if (t.Length != 9 || t[1].ToLowerInvariant() != "set")
                {
                    WriteLine(InvalidOperand);
                    return;
                }
                for (int i = 0; i < 7; i++)
                {
                    if (!int.TryParse(t[i + 2], out v[i]))
                    {
                        WriteLine(InvalidOperand);
                        return;
                    }
                }
                try
                {
                    clock = new DateTime(2000 + v[3], v[1], v[2], v[4], v[5], v[6]);
                }
                catch (ArgumentOutOfRangeException)
                {
                    WriteLine(InvalidOperand);
                    return;
                }
                clockSet = DateTime.UtcNow;
            }
            WriteLine("Current Time: " + (clock + (DateTime.UtcNow - clockSet)).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
        }

        /// <summary>Adds the volume since the last call to each total.</summary>
        private void Count()
        {
            DateTime now = DateTime.UtcNow;
            double volume = (now - counted).TotalSeconds * Rate;
            totals[0] += volume;
            totals[2] += volume;
            totals[3] += volume;
            totals[5] += volume;
            counted = now;
        }

        private static string Number(double value)
        {
            return Math.Round(value, 3).ToString(CultureInfo.InvariantCulture);
        }
    }
}
