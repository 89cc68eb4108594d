// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// GatewayDevice, its modules part: what frmGW's sub-dialogs read and write, kept as the gateway's state:
// remote shutdown (ESD) rules with latch/failsafe ("esd show|set|latch|failsafe|shutdown|save"), the analog/relay
// output module ("output show|set|save|override|release"), the digital output module ("dout get|set|override|release"),
// register remapping ("remap show|erase|set|fail|floats|save", "cell set extid"), the event log ("log show", newest
// first, behind the pager), node statistics ("node stats"), the uptimes ("time"), and the Ethernet module: its
// address ("ethgw get|set", shown by "status") and its answer to the discovery query (UDP port 30718).

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DeviceSim
{
    internal partial class GatewayDevice
    {
        private const int EsdRules = 64;
        private const int Outputs = 20;
        private const int AnalogOutputs = 10;       // OUT0-OUT9 analog, OUT10-OUT19 relays

        private readonly string[] esd = NewArray(EsdRules, "0 0 GT 0 0 0");     // <source id> <register> <GT|LT> <value> <relay id> <relay>
        private bool esdLatch;
        private bool esdFailsafe;
        private readonly string[] outputs = NewArray(Outputs, "0 0 0 0 0");    // <modbus id> <register> <low> <high> <fail>
        private readonly Dictionary<int, string> outputOverrides = new Dictionary<int, string>();
        private readonly int[] dout = new int[3];                              // outputs 1-8, 9-16, 17-24, a bit each
        private readonly int?[] doutOverride = new int?[3];
        private readonly List<string> remap = new List<string>();               // <gateway register> <modbus id> <register>
        private bool remapFailLast;
        private bool remapFloats;
        private readonly List<string> eventLog = new List<string>();            // oldest first
        private string ipAddress = "192.168.1.50";
        private string defaultGateway = "192.168.1.1";

        private static string[] NewArray(int n, string value)
        {
            string[] a = new string[n];
            for (int i = 0; i < n; i++)
            {
                a[i] = value;
            }
            return a;
        }

        private int Seconds()
        {
            return (int)(DateTime.Now - start).TotalSeconds;
        }

        private void LogEvent(string text)
        {
            eventLog.Add(Seconds() + "," + DateTime.Now.Millisecond + "," + text);
        }

        // called from the constructor: the power-on and the slaves' first check-ins, and the Ethernet module
        private void StartModules()
        {
            eventLog.Add("0,0,POWERON,12050," + ApVersion);
            foreach (Slave s in slaves)
            {
                eventLog.Add("0," + (10 * s.Id) + ",SLAVEADDED," + s.Id + "," + s.Node + "," + s.Type + "," + s.Rssi + "," + s.Batt + "," + s.Checkin + "," + (s.Checkin * 5 / 60 + 2));
            }
            try
            {
                UdpClient udp = new UdpClient();
                udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                udp.Client.Bind(new IPEndPoint(IPAddress.Loopback, 30718));     // this machine only
                Thread discovery = new Thread(() =>
                {
                    while (true)
                    {
                        IPEndPoint from = null;
                        byte[] query = udp.Receive(ref from);
                        if (query.Length == 4 && query[3] == 0xF6)
                        {
                            udp.Send(new byte[] { 0x00, 0x00, 0x00, 0xF7 }, 4, from);
                        }
                    }
                });
                discovery.IsBackground = true;
                discovery.Start();
            }
            catch (SocketException)
            {
                // no network: the gateway is not found by discovery
            }
        }

        // the "status" lines of the Ethernet module
        private void StatusEthernet()
        {
            WriteLine("IP Address: " + ipAddress);
            WriteLine("Default Gateway: " + defaultGateway);
        }

        // answers the modules' commands; false: not one of them
        private bool ModulesCommand(string[] a, string cmd)
        {
            int n;
            IPAddress ip;

            if (cmd == "esd show")
            {
                for (int i = 0; i < EsdRules; i++)
                {
                    WriteLine("ESD" + i + " " + esd[i]);
                }
            }
            else if (a.Length == 9 && cmd.StartsWith("esd set ") && int.TryParse(a[2], out n) && n >= 0 && n < EsdRules)
            {
                esd[n] = string.Join(" ", a, 3, 6).ToUpperInvariant();
                WriteLine("ESD" + n + " set!");
            }
            else if (cmd == "esd latch" || cmd == "esd latch on" || cmd == "esd latch off")
            {
                esdLatch = (a.Length == 3) ? cmd.EndsWith("on") : esdLatch;
                WriteLine("ESD Latch " + (esdLatch ? "ON" : "OFF"));
            }
            else if (cmd == "esd failsafe" || cmd == "esd failsafe on" || cmd == "esd failsafe off")
            {
                esdFailsafe = (a.Length == 3) ? cmd.EndsWith("on") : esdFailsafe;
                WriteLine("ESD Failsafe " + (esdFailsafe ? "ON" : "OFF"));
            }
            else if (cmd == "esd shutdown")
            {
                WriteLine("ESD Shutdown OFF");
            }
            else if (cmd == "esd save")
            {
                LogEvent("RSDSETTINGS");
                WriteLine("ESD save OK");
            }
            else if (cmd == "output show")
            {
                for (int i = 0; i < Outputs; i++)
                {
                    WriteLine("OUT" + i + " " + outputs[i]);
                }
            }
            else if (a.Length == 8 && cmd.StartsWith("output set ") && int.TryParse(a[2], out n) && n >= 0 && n < Outputs)
            {
                outputs[n] = string.Join(" ", a, 3, 5);
                WriteLine("OUT" + n + " set!");
            }
            else if (cmd == "output save")
            {
                WriteLine("Output save OK");
            }
            else if (a.Length == 4 && cmd.StartsWith("output override ") && int.TryParse(a[2], out n) && n >= 0 && n < Outputs)
            {
                outputOverrides[n] = a[3];
                WriteLine((n < AnalogOutputs ? "Analog" : "Relay") + " Output " + n + " set to " + a[3]);
            }
            else if (cmd == "output release")
            {
                outputOverrides.Clear();
                WriteLine("Releasing all overridden outputs");
            }
            else if (cmd == "dout get")
            {
                for (int i = 0; i < 3; i++)
                {
                    WriteLine("DOUT: " + (8 * i + 8) + " " + (doutOverride[i] ?? dout[i]));
                }
            }
            else if (a.Length == 4 && (cmd.StartsWith("dout set ") || cmd.StartsWith("dout override ")) && int.TryParse(a[2], out n) && (n == 8 || n == 16 || n == 24))
            {
                int value;
                if (!int.TryParse(a[3], out value) || value < 0 || value > 255)
                {
                    WriteLine("ERROR: invalid operand");
                    return true;
                }
                if (cmd.StartsWith("dout set "))
                {
                    dout[n / 8 - 1] = value;
                }
                else
                {
                    doutOverride[n / 8 - 1] = value;
                }
                WriteLine("DOUT: " + n + " " + (doutOverride[n / 8 - 1] ?? dout[n / 8 - 1]));
            }
            else if (cmd == "dout release")
            {
                doutOverride[0] = doutOverride[1] = doutOverride[2] = null;
                WriteLine("Overrides released!");
            }
            else if (cmd == "remap show")
            {
                for (int i = 0; i < remap.Count; i++)
                {
                    WriteLine("MAP" + i + " " + remap[i]);
                }
                WriteLine("Done!");
            }
            else if (cmd == "remap erase")
            {
                remap.Clear();
                WriteLine("Remap erased!");
            }
            else if (a.Length == 5 && cmd.StartsWith("remap set "))
            {
                remap.Add(string.Join(" ", a, 2, 3));
                WriteLine("Remap set!");
            }
            else if (cmd == "remap fail" || cmd == "remap fail zero" || cmd == "remap fail last")
            {
                remapFailLast = (a.Length == 3) ? cmd.EndsWith("last") : remapFailLast;
                WriteLine("Fail Mode: " + (remapFailLast ? "Last" : "Zero"));
            }
            else if (cmd == "remap floats" || cmd == "remap floats 0" || cmd == "remap floats 1")
            {
                remapFloats = (a.Length == 3) ? cmd.EndsWith("1") : remapFloats;
                WriteLine(remapFloats ? "1" : "0");
            }
            else if (cmd == "remap save")
            {
                WriteLine("Remap save OK");
            }
            else if (cmd == "time")
            {
                TimeSpan up = DateTime.Now - start;
                WriteLine("Seconds Since Power On: " + Seconds());
                WriteLine("Seconds Since Last Reboot: " + Seconds());
                WriteLine("Gateway Uptime: " + up.Days + " days, " + up.Hours + " hr, " + up.Minutes + " min, " + up.Seconds + " sec");
            }
            else if (cmd == "log show")
            {
                WriteLine("Gateway Event Log Start");
                for (int i = eventLog.Count - 1; i >= 0; i--)
                {
                    pending.Enqueue(eventLog[i]);
                }
                tail.Add("Gateway Event Log End");
                NextPage();
            }
            else if (cmd == "node stats")
            {
                // each slave's last check-in: time, ms, attempt start (s), slave, RSSI, SNR, alpha, noise floor, attempt (ms), battery (mV)
                WriteLine("Node Stats Log Start");
                foreach (Slave s in slaves)
                {
                    int t = Seconds() - Seconds() % s.Checkin;
                    WriteLine(t + ",250," + t + "," + s.Id + "," + (-s.Rssi) + ",40,8,2,180," + s.Batt);
                }
                WriteLine("Node Stats Log End");
            }
            else if (cmd == "ethgw get")
            {
                WriteLine("Getting ethernet settings...");
            }
            else if (a.Length == 4 && cmd.StartsWith("ethgw set "))
            {
                if (!IPAddress.TryParse(a[2], out ip) || !IPAddress.TryParse(a[3], out ip))
                {
                    WriteLine("Invalid IP address");
                    return true;
                }
                ipAddress = a[2];
                defaultGateway = a[3];
                WriteLine("Setting ethernet settings...");
                WriteLine("Saved ethernet settings");
            }
            else
            {
                return false;
            }
            return true;
        }
    }
}
