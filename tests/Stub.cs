using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NicheTarget_Discovery;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NicheTargetDiscovery.Tests
{
    /// <summary>
    /// Starts the suggest stand-in in this process once and points the program's settings at it.
    /// The stand-in's request log is kept in Log.
    /// </summary>
    static class Stub
    {
        public static readonly StringWriter Log = new StringWriter();

        static Stub()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string port = ((IPEndPoint)free.LocalEndpoint).Port.ToString();
            free.Stop();
            Console.SetOut(Log);
            new Thread(() => SuggestServer.Program.Main(new[] { port, "phrases.txt" })) { IsBackground = true }.Start();
            Globals.SuggestUrl = "http://127.0.0.1:" + port + "/suggest?q=";
            Globals.SearchUrl = "http://127.0.0.1:" + port + "/search?q=";
            for (int i = 0; i < 100 && !Log.ToString().Contains("/search"); i++)
            {
                new Globals.Keyword { KWord = "" }.GetCompetition();
                Thread.Sleep(100);
            }
        }

        /// <summary>The keywords the stand-in was asked for suggestions since the last call.</summary>
        public static string[] Lookups()
        {
            string[] lookups = Log.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                .Where(l => l.StartsWith("/suggest ")).Select(l => l.Substring(9)).ToArray();
            Log.GetStringBuilder().Clear();
            return lookups;
        }
    }
}
