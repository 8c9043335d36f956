/*
 * Start of the site stand-in: serves site-data.json on the prefix given as argument until killed.
 */
using System;
using System.IO;
using System.Threading;

namespace Truck2handSite
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site-data.json");
            new SiteServer(args[0], data).Start();
            Console.WriteLine($"Site stand-in on {args[0]}");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
