// Stand-in for the game's server: `dotnet run --project stubs/GameServer [--port N]` (port 0 = a free one).
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var settings = ServerSettings.Load(Path.Combine(AppContext.BaseDirectory, "settings.json"));
            var i = Array.IndexOf(args, "--port");
            if (i >= 0 && i + 1 < args.Length)
            {
                settings.Port = int.Parse(args[i + 1]);
            }

            var server = new Server(settings) { Log = Console.WriteLine };
            server.Start();
            Console.WriteLine("Game server stand-in listening on 127.0.0.1:" + server.Port + " (packet ids: " + settings.PacketIdType + "). Ctrl+C stops it.");

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.WaitOne();
            server.Stop();
        }
    }
}
