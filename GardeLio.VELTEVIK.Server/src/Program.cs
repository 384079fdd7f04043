/*
 * Starts a .NET Remoting host that opens a TCP channel on the configured port and publishes four
 * types as singletons. One instance of each serves every client, so any state it holds is shared
 * between them.
 */
using System;
using System.Configuration;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using GardeLio.VELTEVIK.Klassen;

namespace GardeLio.VELTEVIK.Server
{
    /// <summary>
    /// Remoting-Server: stellt CRem_Spielbericht, CRem_Rechte, CRem_Paesse und veltevikAbgleich
    /// als Singletons auf einem TCP-Kanal bereit (Port aus der app.config).
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // A missing Port setting converts to 0.
            int iPort = Convert.ToInt32(ConfigurationManager.AppSettings["Port"]);

            TcpChannel channel = new TcpChannel(iPort);
            ChannelServices.RegisterChannel(channel, false);

            RemotingConfiguration.RegisterWellKnownServiceType(typeof(CRem_Spielbericht), "CRem_Spielbericht", WellKnownObjectMode.Singleton);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(CRem_Rechte), "CRem_Rechte", WellKnownObjectMode.Singleton);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(CRem_Paesse), "CRem_Paesse", WellKnownObjectMode.Singleton);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(veltevikAbgleich), "veltevikAbgleich", WellKnownObjectMode.Singleton);

            Console.WriteLine("VELTEVIK-Server läuft auf Port " + iPort);
            // Main must not return, or the process and its listening channel end; the server runs
            // until it is stopped.
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
