// Stand-in for the live-results server: starts LiveResultsServer.
// Usage: mono LiveResults.exe <port> [folder]   (folder defaults to ./liveresults)
using System;
using System.Threading;

namespace LiveResults
{
    static class Program
    {
        static void Main(string[] args)
        {
            int iPort = Convert.ToInt32(args[0]);
            string sOrdner = args.Length > 1 ? args[1] : "liveresults";
            new LiveResultsServer(iPort, sOrdner).Start();
            Console.WriteLine("Live-Ergebnisdienst auf http://127.0.0.1:" + iPort + "/, Ordner " + System.IO.Path.GetFullPath(sOrdner));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
