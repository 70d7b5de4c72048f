// Starts a server stand-in on 127.0.0.1 and keeps it running until Enter or end of input:
//   dotnet run --project stubs/Servers -- game <port> [request:reply ...]
//   dotnet run --project stubs/Servers -- update <port> <folder>
using System;

namespace Servers
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length >= 2 && args[0] == "game")
            {
                using (GameServer server = GameServer.Start(int.Parse(args[1])))
                {
                    for (int i = 2; i < args.Length; i++)
                    {
                        string[] pair = args[i].Split(':');
                        server.RegisterPair(ushort.Parse(pair[0]), ushort.Parse(pair[1]));
                    }
                    Console.WriteLine("[game server] listening on 127.0.0.1:" + server.Port + ", Enter stops it");
                    Console.ReadLine();
                }
                return 0;
            }
            if (args.Length >= 3 && args[0] == "update")
            {
                UpdateServer.Run(int.Parse(args[1]), args[2]);
                return 0;
            }
            Console.WriteLine("usage: game <port> [request:reply ...] | update <port> <folder>");
            return 2;
        }
    }
}
