// Stand-in for the remote-management SOAP web service: command line host of TTVDeviceServiceStandIn.
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace TTVDeviceService.StandIn
{
    /// <summary>
    /// mono TTVDeviceService.StandIn.exe [--prefix http://127.0.0.1:8731/] [--store FILE] [--pending-polls N]
    /// Defaults: $TTVSERVICE_PREFIX, $TTVSERVICE_STORE (else TTVDeviceService.store.xml beside the
    /// program), 1 pending poll. Runs until killed.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string prefix = Environment.GetEnvironmentVariable("TTVSERVICE_PREFIX");
            string store = Environment.GetEnvironmentVariable("TTVSERVICE_STORE");
            int pendingPolls = 1;

            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--prefix": prefix = args[i + 1]; break;
                    case "--store": store = args[i + 1]; break;
                    case "--pending-polls": pendingPolls = int.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
                    default:
                        Console.Error.WriteLine("Unknown option " + args[i]);
                        return 2;
                }
            }

            if (string.IsNullOrEmpty(prefix))
            {
                prefix = TTVDeviceServiceStandIn.DEFAULT_PREFIX;
            }
            if (string.IsNullOrEmpty(store))
            {
                store = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TTVDeviceService.store.xml");
            }

            using (var service = new TTVDeviceServiceStandIn(prefix, store, pendingPolls))
            {
                service.Start();
                Console.WriteLine("TTVDeviceService stand-in listening on " + prefix + " (store " + store + ")");
                new ManualResetEvent(false).WaitOne();
            }
            return 0;
        }
    }
}
