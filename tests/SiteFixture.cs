/*
 * Starts the local site on a free loopback port, serving site-data.json from the output folder,
 * and publishes its address in TRUCK2HAND_URL. Dispose stops it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Truck2handSite;

namespace Obsalin.Tests
{
    /// <summary>
    /// Starts the site stand-in on a free port of 127.0.0.1 and points TRUCK2HAND_URL at it.
    /// </summary>
    public sealed class SiteFixture : IDisposable
    {
        private readonly SiteServer Server;

        public SiteFixture()
        {
            // Port 0 lets the system choose a free port. The probe is stopped to release it before
            // the site binds.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new SiteServer($"http://127.0.0.1:{port}/", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site-data.json"));
            Server.Start();
            Environment.SetEnvironmentVariable("TRUCK2HAND_URL", $"http://127.0.0.1:{port}");
        }

        public void Dispose() => Server.Stop();
    }
}
