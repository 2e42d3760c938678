// Stand-in for the contact-centre server the agent talks to: it routes calls and commands
// telephony in real life; here it answers the agent's SOAP calls on in-memory state seeded from
// seed.txt and pushes events on the TCP channel, as typed on its standard input.
using System;
using System.IO;
using System.Reflection;
using Elsavel.Client.Agent.AgentWebService;

namespace Elsavel.Stubs.VccServer
{
    public class VccServer
    {
        SoapEndpoint _soap;

        public VccServer(string seedPath = null, Action<string> log = null)
        {
            // CodeBase rather than Location: a test runner may run a shadow copy, without the seed.
            var folder = Path.GetDirectoryName(new Uri(typeof(VccServer).Assembly.CodeBase).LocalPath);
            Log = log ?? (line =>
            {
                try { Console.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {line}"); }
                catch (IOException) { }
            });
            Events = new EventChannel(id => { lock (Operations) return Operations.Find(id); }, Log);
            Operations = new Operations(Seed.Load(seedPath ?? Path.Combine(folder, "seed.txt")), Events, Log);
            Commands = new ConsoleCommands(Operations, Events, Log);
        }

        public Action<string> Log { get; }
        public Operations Operations { get; }
        public EventChannel Events { get; }
        public ConsoleCommands Commands { get; }
        public int OperationCount => _soap?.OperationCount ?? 0;

        public void Start(int soapPort = 57080, int tcpPort = 57000)
        {
            _soap = new SoapEndpoint(Invoke, Log) { Download = Operations.Download };
            Operations.SoapPort = soapPort;
            _soap.Start(soapPort);
            Events.Start(tcpPort);
        }

        public void Stop()
        {
            _soap?.Stop();
            Events.Stop();
        }

        /// <summary>
        /// Runs the Operations method named like the SOAP operation (or hands out its seeded
        /// table), one call at a time. Any other operation is answered with a fault.
        /// </summary>
        object Invoke(MethodInfo operation, object[] args)
        {
            var handler = typeof(Operations).GetMethod(operation.Name, new[] { typeof(object[]) });
            if (handler == null && !Operations.SeedReads.ContainsKey(operation.Name))
                throw new NotImplementedException($"{operation.Name} is not implemented by the stand-in");
            lock (Operations)
            {
                try
                {
                    return handler != null ? handler.Invoke(Operations, new object[] { args }) : Operations.Read(args, Operations.SeedReads[operation.Name], operation.ReturnType);
                }
                catch (Exception e) when ((e.InnerException ?? e) is Operations.SessionException && operation.ReturnType == typeof(ErrorCode))
                {
                    return ErrorCode.SessionIsInvalid;
                }
            }
        }
    }
}
