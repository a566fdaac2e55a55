// Starts the stand-ins: StandIns.exe [web-port] [web-root] [player-port] [player-speed].
using System;
using System.IO;

namespace StandIns
{
    static class Program
    {
        static void Main(string[] args)
        {
            int webPort = args.Length > 0 ? int.Parse(args[0]) : 18080;
            string root = args.Length > 1 ? args[1] : "www";
            int playerPort = args.Length > 2 ? int.Parse(args[2]) : 60991;
            double speed = args.Length > 3 ? double.Parse(args[3]) : 60;

            string mitdb = Path.Combine(root, "www.physionet.org", "physiobank", "database", "mitdb");
            if (!File.Exists(Path.Combine(mitdb, "100.atr")))
                SyntheticRecord.Write(mitdb, "100", 660);

            new WebStandIn(webPort, root).Start();
            new PlayerStandIn(playerPort, speed).Start();
            Console.WriteLine("web stand-in on 127.0.0.1:{0}, serving {1}; ECG player stand-in on localhost:{2}", webPort, Path.GetFullPath(root), playerPort);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
