// Stand-in for the CRM that the agent's HTTP CRM connectors post events to: the CRM web service of
// the remote connector (its URL is the ConnectionString setting) or the CRM listener on the agent's
// machine for the local connector (http://localhost:<Port>/cccon/). It prints each request (time,
// method, URL and form body) on standard output and answers 200.
// Usage: mono CrmReceiver.exe [prefix ...]   (default http://127.0.0.1:8090/crm/)
using System;
using System.IO;
using System.Net;

namespace CrmReceiver
{
    static class Program
    {
        static void Main(string[] args)
        {
            var listener = new HttpListener();
            foreach (string prefix in (args.Length > 0) ? args : new[] { "http://127.0.0.1:8090/crm/" })
                listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("CRM receiver listening on " + string.Join(" ", listener.Prefixes));
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body;
                using (var reader = new StreamReader(context.Request.InputStream))
                    body = reader.ReadToEnd();
                Console.WriteLine("{0:HH:mm:ss} {1} {2}{3}", DateTime.Now, context.Request.HttpMethod, context.Request.Url,
                    (body.Length > 0) ? Environment.NewLine + "    " + body : string.Empty);
                context.Response.StatusCode = 200;
                context.Response.Close();
            }
        }
    }
}
