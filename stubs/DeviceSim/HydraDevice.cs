// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// HydraDevice: the chemical injection controller Hydra (Device Name CHEMICAL INJECTION CONTROLLER HYDRA), one
// controller with up to 6 injections (wells), as frmChemInjHydra talks to it: "program ...", "radio ...", "clock",
// "checkin" and "cic N ..." (N the injection 0-5; the controller's own settings on "cic 0"). Every value written
// is kept and read back.

using System;
using System.Globalization;
using System.IO;

namespace DeviceSim
{
    internal class HydraDevice : Device
    {
        private const string InvalidOperand = "* invalid operand";

        private int modbusId = 1;
        private int baud = 9600;
        private int uart;
        private int checkin = 60;
        private TimeSpan clockOffset;

        private int mode = 3;
        private string contrhr = "8:0";
        private int pressSensor = 1;
        private string scaleLow = "0", scaleHigh = "15";
        private string sg = "1.05", offs = "0", minlevel = "10", hightemp = "60", kfactor = "250";
        private int tempSensor = 3;
        private bool pump;
        private readonly bool[] valve = new bool[6];
        private readonly int[] pr = { 100, 80, 60, 40, 20, 10 };
        private readonly int[] dr = { 50, 50, 50, 50, 50, 50 };
        private readonly string[] autovol = { "0.5", "0.5", "0.5", "0.5", "0.5", "0.5" };
        private readonly int[] pot = { 150, 150, 150, 150, 150, 150 };
        private readonly int[] errors = { 0, 32, 0, 0, 0, 0 };
        private readonly float[] volumeThis = { 12.5f, 10f, 7.5f, 5f, 2.5f, 1f };
        private readonly float[] volumeLast = { 30f, 25f, 20f, 15f, 10f, 5f };

        public HydraDevice(Stream output) : base(output)
        {
            GroupMax = 7;
        }

        protected override string Banner(bool radio)
        {
            return radio ? "Fenletec Radio module r" + RadioVersion : "Fenletec Chemical Injection Hydra module r" + ApVersion;
        }

        protected override void Handle(string text)
        {
            string[] t = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (t[0].ToLowerInvariant())
            {
                case "info":
                    WriteLine("Device Name: CHEMICAL INJECTION CONTROLLER HYDRA");
                    WriteLine("Vendor: Fenletec");
                    WriteLine("AP Firmware: r" + ApVersion);
                    WriteLine("Radio Firmware: r" + RadioVersion);
                    break;
                case "program":
                    ProgramCommand(text, t);
                    break;
                case "radio":
                    if (!RadioCommand(t))
                    {
                        WriteLine(InvalidOperand);
                    }
                    break;
                case "clock":
                    ClockCommand(t);
                    break;
                case "cic":
                    CicCommand(t);
                    break;
                case "checkin":
                    Checkin();
                    break;
                default:
                    WriteLine("* invalid command");
                    break;
            }
        }

        private void ProgramCommand(string text, string[] t)
        {
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            string value = t.Length > 2 ? t[2] : null;
            int n;
            switch (what)
            {
                case "list":
                    WriteLine("MODBUS Slave ID: " + modbusId);
                    WriteLine("RS485 Baud Rate: " + baud);
                    WriteLine("RS485 UART Mode: " + uart.ToString("X2"));
                    return;
                case "id":
                    if (value != null && int.TryParse(value, out n) && n >= 1 && n <= 240)
                    {
                        modbusId = n;
                        WriteLine("MODBUS Slave ID: " + modbusId);
                        return;
                    }
                    break;
                case "baud":
                    if (value != null && int.TryParse(value, out n) && Array.IndexOf(new[] { 1200, 2400, 4800, 9600, 19200, 38400, 57600 }, n) >= 0)
                    {
                        baud = n;
                        WriteLine("RS485 Baud Rate: " + baud);
                        return;
                    }
                    break;
                case "uart":
                    if (value != null && int.TryParse(value, NumberStyles.HexNumber, null, out n) && n >= 0 && n <= 0xFF)
                    {
                        uart = n;
                        WriteLine("RS485 UART Mode: " + uart.ToString("X2"));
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
                    if (value != null)
                    {
                        if (!int.TryParse(value, out n) || n < 5 || n > 7200)
                        {
                            break;
                        }
                        checkin = n;
                    }
                    WriteLine("Checkin Interval set to " + checkin + " seconds");
                    return;
            }
            WriteLine(InvalidOperand);
        }

        /// <summary>"clock" reads; "clock set dow month day yy hour minute second" sets.</summary>
        private void ClockCommand(string[] t)
        {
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
                    clockOffset = new DateTime(2000 + v[3], v[1], v[2], v[4], v[5], v[6]) - DateTime.Now;
                }
                catch (ArgumentOutOfRangeException)
                {
                    WriteLine(InvalidOperand);
                    return;
                }
            }
            WriteLine("Current Time: " + (DateTime.Now + clockOffset).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
        }

        private void CicCommand(string[] t)
        {
            int n;
            if (t.Length < 3 || !int.TryParse(t[1], out n) || n < 0 || n > 5)
            {
                WriteLine(InvalidOperand);
                return;
            }
            string what = t[2].ToLowerInvariant();
            string value = t.Length > 3 ? t[3] : null;
            int i;
            float f;
            switch (what)
            {
                case "show":
                    Show();
                    return;
                case "zero":
                    volumeThis[n] = 0;
                    WriteLine("CIC " + n + " Total Volume Zeroed");
                    return;
                case "clear":
                    errors[n] = 0;
                    WriteLine("CIC " + n + " Errors Cleared");
                    return;
                case "pump":
                case "valve":
                    if (value == "0" || value == "1")
                    {
                        if (what == "pump")
                        {
                            pump = value == "1";
                            WriteLine("CIC " + n + " PUMP " + (pump ? "ON" : "OFF"));
                        }
                        else
                        {
                            valve[n] = value == "1";
                            WriteLine("CIC " + n + " VALVE " + (valve[n] ? "OPEN" : "CLOSED"));
                        }
                        return;
                    }
                    break;
                case "mode":
                    if (value != null && int.TryParse(value, out i) && i >= 0 && i <= 4)
                    {
                        mode = i;
                        WriteLine("MODE0 = " + mode);
                        return;
                    }
                    break;
                case "contrhr":
                    string[] hm = (value ?? "").Split(':');
                    int h, m;
                    if (hm.Length == 2 && int.TryParse(hm[0], out h) && int.TryParse(hm[1], out m) && h >= 0 && h < 24 && m >= 0 && m < 60)
                    {
                        contrhr = h + ":" + m;
                        WriteLine("CONTRHR0 = " + contrhr);
                        return;
                    }
                    break;
                case "press.sensor":
                case "temp.sensor":
                    if (value != null && int.TryParse(value, out i) && i >= 0 && i <= 3)
                    {
                        if (what == "press.sensor")
                        {
                            pressSensor = i;
                        }
                        else
                        {
                            tempSensor = i;
                        }
                        WriteLine(what.ToUpperInvariant() + "0 = " + i);
                        return;
                    }
                    break;
                case "scale":
                    if (t.Length == 5 && Number(t[3], out f) && Number(t[4], out f))
                    {
                        scaleLow = t[3];
                        scaleHigh = t[4];
                        WriteLine("SCALE0 = " + scaleLow + " to " + scaleHigh);
                        return;
                    }
                    break;
                case "sg":
                case "offs":
                case "minlevel":
                case "hightemp":
                case "kfactor":
                    if (value != null && Number(value, out f))
                    {
                        switch (what)
                        {
                            case "sg": sg = value; break;
                            case "offs": offs = value; break;
                            case "minlevel": minlevel = value; break;
                            case "hightemp": hightemp = value; break;
                            default: kfactor = value; break;
                        }
                        WriteLine(what.ToUpperInvariant() + "0 = " + value);
                        return;
                    }
                    break;
                case "pr":
                case "dr":
                case "pot":
                    if (value != null && int.TryParse(value, out i) && i >= 0 && i <= ushort.MaxValue)
                    {
                        (what == "pr" ? pr : what == "dr" ? dr : pot)[n] = i;
                        WriteLine(what.ToUpperInvariant() + n + " = " + i);
                        return;
                    }
                    break;
                case "autovol":
                    if (value != null && Number(value, out f))
                    {
                        autovol[n] = value;
                        WriteLine("AUTOVOL" + n + " = " + value);
                        return;
                    }
                    break;
            }
            WriteLine(InvalidOperand);
        }

        /// <summary>"cic 0 show": the controller's settings, then each injection's, ending with ERRORS5.</summary>
        private void Show()
        {
            WriteLine("MODE0 = " + mode);
            WriteLine("CONTRHR0 = " + contrhr);
            WriteLine("PRESS.SENSOR0 = " + pressSensor);
            WriteLine("SCALE0 = " + scaleLow + " to " + scaleHigh);
            WriteLine("SG0 = " + sg);
            WriteLine("OFFS0 = " + offs);
            WriteLine("MINLEVEL0 = " + minlevel);
            WriteLine("TEMP.SENSOR0 = " + tempSensor);
            WriteLine("HIGHTEMP0 = " + hightemp);
            WriteLine("KFACTOR0 = " + kfactor);
            WriteLine("PUMP0 = " + (pump ? "ON" : "OFF"));
            for (int n = 0; n < 6; n++)
            {
                WriteLine("PR" + n + " = " + pr[n]);
                WriteLine("DR" + n + " = " + dr[n]);
                WriteLine("AUTOVOL" + n + " = " + autovol[n]);
                WriteLine("POT" + n + " = " + pot[n]);
                WriteLine("CALCPOT" + n + " = " + CalcPot(n));
                WriteLine("PUMPCONST" + n + " = 1.5");
                WriteLine("VALVE" + n + " = " + (valve[n] ? "OPEN" : "CLOSED"));
                WriteLine("ERRORS" + n + " = " + errors[n]);
            }
        }

        /// <summary>The report a checkin sends: the controller's readings, then each injection's; floats in hex.</summary>
        private void Checkin()
        {
            WriteLine("mode0=" + mode);
            WriteLine("Temp0=235");
            WriteLine("ai0=0FA0uA");
            WriteLine("ai0=03E8mV");
            WriteLine("scaled0=" + Bits(7.5f));
            WriteLine("depth0=" + Bits(42.25f));
            for (int n = 0; n < 6; n++)
            {
                WriteLine("Pr" + n + "=" + pr[n]);
                WriteLine("Dr" + n + "=" + dr[n]);
                WriteLine("Errors" + n + "=" + errors[n]);
                WriteLine("calcPOT" + n + "=" + CalcPot(n));
                WriteLine("POT" + n + "=" + pot[n]);
                WriteLine("isense" + n + "=" + (valve[n] && pump ? 500 : 0).ToString("X4") + "mA");
                float f;
                Number(autovol[n], out f);
                WriteLine("Da" + n + "=" + Bits(f));
                WriteLine("volumeThis" + n + "=" + Bits(volumeThis[n]));
                WriteLine("volumeLast" + n + "=" + Bits(volumeLast[n]));
            }
            WriteLine("battery voltage = 0x2EE0 (12000mV)");
        }

        /// <summary>A stand-in auto pump on time (sec*10) that grows with the production rate and the dosing amount.</summary>
        private int CalcPot(int n)
        {
            return Math.Min(ushort.MaxValue, pr[n] * dr[n] / 100);
        }

        private static bool Number(string text, out float value)
        {
            return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
