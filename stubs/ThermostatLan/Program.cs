// Stand-in thermostat on the LAN: serves PT32USB.Stubs.Thermostat on 127.0.0.1:PORT until Ctrl+C or
// until standard input closes. Usage: dotnet run --project stubs/ThermostatLan -- PORT [PASSWORD] [MEMORYFILE]
using System;
using System.Threading;

namespace PT32USB.Stubs
{
    static class Program
    {
        static void Main(string[] args)
        {
            Thermostat device = new Thermostat(args.Length > 1 ? args[1] : "000000");
            if (args.Length > 2) device.LoadMemory(args[2]);
            ThermostatServer server = new ThermostatServer(device, args.Length > 0 ? int.Parse(args[0]) : 0);
            server.Start();
            Console.WriteLine("Thermostat listening on 127.0.0.1:" + server.Port);
            ManualResetEvent done = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            new Thread(() => { while (Console.In.Read() >= 0) { } done.Set(); }) { IsBackground = true }.Start();
            done.WaitOne();
            server.Stop();
        }
    }
}
