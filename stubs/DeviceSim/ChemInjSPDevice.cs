// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// ChemInjSPDevice: the stand-pipe chemical injection controller (Device Name CHEMICAL INJECTION
// CONTROLLER SP, one controller "cic 0"), as frmChemInjSP talks to it. Every value written is kept and
// read back; the gear meter counts and the volume pumped grow with time while the valve is open.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace DeviceSim
{
    internal class ChemInjSPDevice : Device
    {
        private const string InvalidOperand = "* invalid operand";

        private int modbusId = 1;
        private string devname = "";
        private int checkin = 60;
        private int baud = 9600;
        private int uart;
        private TimeSpan clockOffset;

        // "cic 0 show" lines in their order, each "NAME0 = value"; ERRORS0 comes last
        private readonly List<string> names = new List<string>
        {
            "MODE", "MINLEVEL", "SCALE", "CALCPOT", "CALCPOI", "POT", "POI", "PR", "DR", "AUTOVOL", "AUTOCALINT",
            "CALTIME", "LASTCAL", "CONTRHR", "SG", "OFFS", "TDIAM", "KFACTOR", "PRESS.SENSOR", "TEMP.SENSOR",
            "HIGHTEMP", "PUMPCONST", "PUMP", "VALVE", "ERRORS",
        };
        private readonly Dictionary<string, string> cic = new Dictionary<string, string>
        {
            { "MODE", "0" }, { "MINLEVEL", "10" }, { "SCALE", "0 to 30" }, { "CALCPOT", "0" }, { "CALCPOI", "0" },
            { "POT", "0" }, { "POI", "0" }, { "PR", "0" }, { "DR", "0" }, { "AUTOVOL", "2.5" }, { "AUTOCALINT", "24" },
            { "CALTIME", "4" }, { "LASTCAL", "03/14/2026 09:30:00" }, { "CONTRHR", "8:0" }, { "SG", "1" }, { "OFFS", "0" },
            { "TDIAM", "0.43" }, { "KFACTOR", "1200" }, { "PRESS.SENSOR", "1" }, { "TEMP.SENSOR", "0" }, { "HIGHTEMP", "60" },
            { "PUMPCONST", "1.25" }, { "PUMP", "OFF" }, { "VALVE", "OPEN" }, { "ERRORS", "0" },
        };

        private double counts = 5000;
        private double volumeThis = 3.5;
        private DateTime counted = DateTime.UtcNow;

        public ChemInjSPDevice(Stream output) : base(output)
        {
            RadioPower = 5;
            GroupMax = 7;
        }

        protected override string Banner(bool radio)
        {
            return radio ? "Fenletec Radio module r" + RadioVersion : "Fenletec Chemical Injection SP module r" + ApVersion;
        }

        protected override void Handle(string text)
        {
            string[] t = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (t[0].ToLowerInvariant())
            {
                case "info":
                    WriteLine("Device Name: CHEMICAL INJECTION CONTROLLER SP");
                    WriteLine("AP Firmware: r" + ApVersion);
                    WriteLine("Radio Firmware: r" + RadioVersion);
                    return;
                case "program":
                    ProgramCommand(text, t);
                    return;
                case "radio":
                    if (!RadioCommand(t))
                    {
                        WriteLine(InvalidOperand);
                    }
                    return;
                case "clock":
                    ClockCommand(t);
                    return;
                case "cic":
                    if (t.Length > 2 && t[1] == "0")
                    {
                        CicCommand(t);
                        return;
                    }
                    break;
                case "checkin":
                    Checkin();
                    return;
            }
            WriteLine(InvalidOperand);
        }

        private void ProgramCommand(string text, string[] t)
        {
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            int n;
            switch (what)
            {
                case "list":
                    WriteLine("Controller Type: 0");
                    WriteLine("Pump Type: 0");
                    WriteLine("MODBUS Slave ID: " + modbusId);
                    WriteLine("RS485 Baud Rate: " + baud);
                    WriteLine("RS485 UART Mode: " + uart.ToString("X2"));
                    return;
                case "devname":
                    // "program devname" reads, "program devname  " (a blank name) clears
                    string rest = text.TrimStart().Substring(t[0].Length).TrimStart().Substring(t[1].Length);
                    if (rest.Length > 0)
                    {
                        devname = rest.Trim();
                    }
                    WriteLine(("DEVICE NAME set to " + devname).Trim());
                    return;
                case "checkin":
                    if (t.Length > 2)
                    {
                        if (!int.TryParse(t[2], out n) || n < 5 || n > 7200)
                        {
                            break;
                        }
                        checkin = n;
                    }
                    WriteLine("Checkin Interval set to " + checkin + " seconds");
                    return;
                case "id":
                    if (t.Length > 2 && int.TryParse(t[2], out n) && n >= 1 && n <= 240)
                    {
                        modbusId = n;
                        WriteLine("MODBUS Slave ID: " + modbusId);
                        return;
                    }
                    break;
                case "baud":
                    if (t.Length > 2 && int.TryParse(t[2], out n))
                    {
                        baud = n;
                        WriteLine("RS485 Baud Rate: " + baud);
                        return;
                    }
                    break;
                case "uart":
                    if (t.Length > 2 && int.TryParse(t[2], NumberStyles.HexNumber, null, out n))
                    {
                        uart = n;
                        WriteLine("RS485 UART Mode: " + uart.ToString("X2"));
                        return;
                    }
                    break;
            }
            WriteLine(InvalidOperand);
        }

        // "clock" reads; "clock set <weekday> <month> <day> <yy> <hour> <minute> <second>" sets
        private void ClockCommand(string[] t)
        {
            if (t.Length == 9 && t[1] == "set")
            {
                int[] v = new int[7];
                for (int i = 0; i < 7; i++)
                {
                    if (!int.TryParse(t[i + 2], out v[i]))
                    {
                        WriteLine(InvalidOperand);
                        return;
                    }
                }
                clockOffset = new DateTime(2000 + v[3], v[1], v[2], v[4], v[5], v[6]) - DateTime.Now;
            }
            else if (t.Length != 1)
            {
                WriteLine(InvalidOperand);
                return;
            }
            WriteLine("Current Time: " + (DateTime.Now + clockOffset).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture));
        }

        private void CicCommand(string[] t)
        {
            string name = t[2].ToUpperInvariant();
            if (name == "SHOW")
            {
                Count();
                foreach (string n in names)
                {
                    WriteLine(n + "0 = " + cic[n]);
                }
                return;
            }
            if (t.Length < 4)
            {
                WriteLine(InvalidOperand);
                return;
            }
            string value = string.Join(" ", t, 3, t.Length - 3);
            if (name == "VALVE" || name == "PUMP")
            {
                // valve 0 opens, 1 closes; pump 1 runs, 0 stops
                Count();
                cic[name] = name == "VALVE" ? (value == "0" ? "OPEN" : "CLOSED") : (value == "1" ? "ON" : "OFF");
                WriteLine("CIC 0 " + name + " " + cic[name]);
                return;
            }
            if (name == "SCALE" && t.Length == 5)
            {
                value = t[3] + " to " + t[4];
            }
            if (!cic.ContainsKey(name) || name == "ERRORS" || name == "LASTCAL" || name == "PUMPCONST")
            {
                WriteLine(InvalidOperand);
                return;
            }
            cic[name] = value;
            WriteLine(name + "0 = " + value);
        }

        // the gear meter counts and the volume pumped this period grow while the valve is open
        private void Count()
        {
            DateTime now = DateTime.UtcNow;
            if (cic["VALVE"] == "OPEN")
            {
                double seconds = (now - counted).TotalSeconds;
                counts += seconds * 20;
                volumeThis += seconds * 0.01;
            }
            counted = now;
        }

        // the reported registers, as the device's check-in prints them
        private void Checkin()
        {
            Count();
            WriteLine("mode0=" + cic["MODE"]);
            WriteLine("Pr0=" + cic["PR"]);
            WriteLine("Dr0=" + cic["DR"]);
            WriteLine("Errors0=" + cic["ERRORS"]);
            WriteLine("state0=" + (cic["VALVE"] == "OPEN" ? "2" : "0"));
            WriteLine("counter0=" + ((uint)counts).ToString("X8"));
            WriteLine("Da0=" + Bits(float.Parse(cic["AUTOVOL"], CultureInfo.InvariantCulture)));
            WriteLine("volumeThis0=" + Bits((float)volumeThis));
            WriteLine("volumeLast0=" + Bits(12.75f));
            WriteLine("Supply battery voltage (12250mV)");
        }
    }
}
