// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// Program: "DeviceSim.exe KIND [TYPE] [--ap X.YY] [--radio X.YY]" plays one device on stdin/stdout
// (TYPE for the sentinel: analog, analog15v, hart, digital or turbine).

using System;

namespace DeviceSim
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            Device device = null;
            int first = 1;
            if (args.Length > 0)
            {
                switch (args[0])
                {
                    case "counter":
                        device = new CounterDevice(Console.OpenStandardOutput(), false);
                        break;
                    case "remoteswitch":
                        device = new CounterDevice(Console.OpenStandardOutput(), true);
                        break;
                    case "wiom":
                        device = new WiomDevice(Console.OpenStandardOutput());
                        break;
                    case "wiomini":
                        device = new WioMiniDevice(Console.OpenStandardOutput());
                        break;
                    case "totalizer":
                        device = new TotalizerDevice(Console.OpenStandardOutput());
                        break;
                    case "hydra":
                        device = new HydraDevice(Console.OpenStandardOutput());
                        break;
                    case "cheminj":
                        device = new ChemInjDevice(Console.OpenStandardOutput());
                        break;
                    case "sentinel":
                        if (args.Length > 1 && SentinelDevice.IsType(args[1]))
                        {
                            device = new SentinelDevice(Console.OpenStandardOutput(), args[1]);
                            first = 2;
                        }
                        break;
                    case "a2":
                    case "a2pot":
                    case "a2cathodic":
                        device = new A2Device(Console.OpenStandardOutput(), args[0] == "a2" ? "SENSOR2" : args[0] == "a2pot" ? "SENSOR2 POT" : "SENSOR2 CATHODIC");
                        break;
                    case "multiio":
                        device = new MultiIODevice(Console.OpenStandardOutput());
                        break;
                    case "cheminjv2":
                        device = new ChemInjV2Device(Console.OpenStandardOutput());
                        break;
                    case "cheminjsp":
                        device = new ChemInjSPDevice(Console.OpenStandardOutput());
                        break;
                    case "gateway":
                        device = new GatewayDevice(Console.OpenStandardOutput());
                        break;
                    case "miom":
                        device = new MiomDevice(Console.OpenStandardOutput());
                        break;
                    case "pressurescout":
                        device = new PressureScoutDevice(Console.OpenStandardOutput());
                        break;
                    case "linkscout":
                        device = new LinkScoutDevice(Console.OpenStandardOutput());
                        break;
                    case "bco":
                        device = new BcoDevice(Console.OpenStandardOutput());
                        break;
                    case "cheminjv3":
                    case "cheminjv3lite":
                    case "cheminjv3vsp":
                        device = new ChemInjV3Device(Console.OpenStandardOutput(), args[0] == "cheminjv3lite", args[0] == "cheminjv3vsp");
                        break;
                    case "nodechecker":
                        device = new NodeCheckerDevice(Console.OpenStandardOutput());
                        break;
                }
            }
            if (device == null || (args.Length - first) % 2 != 0)
            {
                Console.Error.WriteLine("usage: DeviceSim.exe counter|remoteswitch|wiom|wiomini|totalizer|hydra|cheminj|a2|a2pot|a2cathodic|multiio|cheminjv2|cheminjsp|gateway|miom|pressurescout|linkscout|bco|cheminjv3|cheminjv3lite|cheminjv3vsp|nodechecker|sentinel TYPE (TYPE: analog|analog15v|hart|digital|turbine) [--ap X.YY] [--radio X.YY]");
                return 2;
            }

            for (int i = first; i + 1 < args.Length; i += 2)
            {
                string version = args[i + 1].TrimStart('r');
                if (args[i] == "--ap")
                {
                    device.ApVersion = version;
                }
                else if (args[i] == "--radio")
                {
                    device.RadioVersion = version;
                }
                else
                {
                    Console.Error.WriteLine("unknown option " + args[i]);
                    return 2;
                }
            }

            device.Run(Console.OpenStandardInput());
            return 0;
        }
    }
}
