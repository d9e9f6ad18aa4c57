// Starts the camera and gateway stand-in from the command line, until Ctrl+C.
using System;
using System.Threading;

namespace StandIns.Camera
{
    internal static class Program
    {
        private static void Main()
        {
            using (CameraStandIn camera = new CameraStandIn())
            {
                camera.Start();
                Console.WriteLine("Camera stand-in on 127.0.0.1: WS-Discovery UDP " + camera.WsDiscoveryPort + ", SSDP UDP " + camera.SsdpPort
                    + ", HTTP " + camera.HttpPort + " (" + camera.DeviceServiceUrl + "). Ctrl+C stops it.");

                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
        }
    }
}
