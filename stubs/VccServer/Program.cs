// Stand-in for the contact-centre server the agent talks to; started with
// "mono stubs/VccServer/bin/Debug/VccServer.exe [--soap-port 57080] [--tcp-port 57000] [--seed file]".
using System;
using System.Threading;

namespace Elsavel.Stubs.VccServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int soapPort = 57080, tcpPort = 57000;
            string seed = null;
            for (int i = 0; i < args.Length; i += 2)
            {
                var value = i + 1 < args.Length ? args[i + 1] : null;
                if (args[i] == "--soap-port" && int.TryParse(value, out var p)) soapPort = p;
                else if (args[i] == "--tcp-port" && int.TryParse(value, out p)) tcpPort = p;
                else if (args[i] == "--seed" && value != null) seed = value;
                else
                {
                    Console.Error.WriteLine("usage: VccServer.exe [--soap-port 57080] [--tcp-port 57000] [--seed seed.txt]");
                    return 2;
                }
            }
            var server = new VccServer(seed);
            server.Start(soapPort, tcpPort);
            server.Log($"VccServer: SOAP http://127.0.0.1:{soapPort}/ ({server.OperationCount} operations), events on 127.0.0.1:{tcpPort}. Type help.");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!server.Commands.Execute(line))
                {
                    server.Stop();
                    return 0;
                }
            }
            // Without a console (standard input closed) the server runs until it is stopped.
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
