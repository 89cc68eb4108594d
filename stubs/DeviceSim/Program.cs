// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// Program: "DeviceSim.exe KIND [--ap X.YY] [--radio X.YY]" plays one device on stdin/stdout.

using System;

namespace DeviceSim
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            Device device = null;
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
                    case "multiio":
                        device = new MultiIODevice(Console.OpenStandardOutput());
                        break;
                    case "miom":
                        device = new MiomDevice(Console.OpenStandardOutput());
                        break;
                }
            }
            if (device == null || args.Length % 2 == 0)
            {
                Console.Error.WriteLine("usage: DeviceSim.exe counter|remoteswitch|wiom|multiio|miom [--ap X.YY] [--radio X.YY]");
                return 2;
            }

            for (int i = 1; i + 1 < args.Length; i += 2)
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
