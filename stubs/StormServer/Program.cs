// Stands in for the game server: the console host of GameServer.
using System;
using System.Threading;

namespace StormServer
{
    public static class Program
    {
        /// <summary>
        /// Usage: StormServer.exe [host] [port] [maintenance]; defaults 127.0.0.1 and 31809; with
        /// "maintenance" every sign-in is told the server is on maintenance.
        /// </summary>
        public static int Main(string[] args)
        {
            var host = args.Length > 0 ? args[0] : GameServer.DefaultHost;
            var port = args.Length > 1 ? int.Parse(args[1]) : GameServer.DefaultPort;
            var server = new GameServer(host, port) { OnMaintenance = args.Length > 2 && args[2] == "maintenance" }.Start();
            Console.WriteLine("StormServer listening on {0}:{1}", host, server.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
