// Stand-in for SQL Server (not served here): listens on 127.0.0.1 and speaks enough TDS 7.4 for
// Mono's System.Data.SqlClient; every catalog is one SQLite file in the data folder.
// Start: mono SqlServer.exe <port> <data folder>
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GardeLio.Stubs.SqlServer
{
    class Program
    {
        static void Main(string[] args)
        {
            int iPort = Convert.ToInt32(args[0]);
            string sDaten = args.Length > 1 ? args[1] : "data";
            Directory.CreateDirectory(sDaten);
            TcpListener myListener = new TcpListener(IPAddress.Loopback, iPort);
            myListener.Start();
            Console.WriteLine("SQL-Server-Stand-in auf 127.0.0.1:" + iPort + ", Kataloge in " + Path.GetFullPath(sDaten));
            while (true)
            {
                TdsVerbindung myVerbindung = new TdsVerbindung(myListener.AcceptTcpClient(), sDaten);
                Thread myThread = new Thread(myVerbindung.Bedienen);
                myThread.IsBackground = true;
                myThread.Start();
            }
        }
    }
}
