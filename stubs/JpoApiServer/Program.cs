// 特許庁の特許情報取得 API の代わりをするスタブ（stand-in）。本物のサーバーではない。
using System;
using System.IO;
using System.Threading;

namespace JpoApiServer
{
    /// <summary>
    /// mono JpoApiServer.exe [PORT] [DATA] — http://127.0.0.1:PORT/ で data.json から答える。Ctrl+C で終わる。
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            // Replies come from this local file, not the Patent Office's own registry.
            string dataPath = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            using (ApiServer server = new ApiServer(port, dataPath))
            {
                server.Start();
                Console.WriteLine("JpoApiServer listening on http://127.0.0.1:" + port + "/ (data: " + dataPath + ")");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
