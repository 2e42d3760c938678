using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using Elsavel.Client.Agent;
using Elsavel.Client.Agent.AgentWebService;
using Xunit;

namespace Elsavel.Tests
{
    /// <summary>
    /// The HTTP CRM connectors as the main window starts them at sign-in, from the CRM settings
    /// the stand-in returns, take the agent's events to a local or a remote listener. (The file
    /// connector is in UpkeepJobTests.)
    /// </summary>
    public class CrmConnectorTests : AgentTestBase
    {
        /// <summary>
        /// Path of every request that receive answered, including those its predicate skipped;
        /// checked at the end of a test.
        /// </summary>
        readonly List<string> _paths = new List<string>();

        /// <summary>Sets the stand-in's CRM settings, which the main window reads at sign-in.</summary>
        void crmSettings(params string[] nameValues)
        {
            // Changed under the lock on Operations, as every access to the server's data is.
            lock (_server.Operations)
            {
                DataTable table = _server.Operations.Data.Tables["CrmConnectorSettings"];
                // nameValues alternates name and value. A missing name gets a new row, and an
                // existing one has its value overwritten.
                for (int i = 0; i < nameValues.Length; i += 2)
                    (table.Select($"SettingName = '{nameValues[i]}'").FirstOrDefault() ?? table.Rows.Add(nameValues[i]))["SettingValue"] = nameValues[i + 1];
            }
        }

        static HttpListener listen(string prefix)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            return listener;
        }

        static int freePort()
        {
            // Port 0 lets the OS pick a free port, which is read and then released for the
            // listener.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Answers each request with 200 until one that which takes, and returns its query and form
        /// body; the paths of all are kept.
        /// </summary>
        (NameValueCollection Query, NameValueCollection Form) receive(HttpListener listener, Func<string, NameValueCollection, bool> which)
        {
            // Each request is answered before the predicate runs, so the connector is never left
            // waiting on a skipped event.
            while (true)
            {
                Task<HttpListenerContext> next = listener.GetContextAsync();
                until(() => next.IsCompleted, 15);
                HttpListenerContext ctx = next.Result;
                string body;
                using (var reader = new StreamReader(ctx.Request.InputStream))
                    body = reader.ReadToEnd();
                ctx.Response.StatusCode = 200;
                ctx.Response.Close();
                _paths.Add(ctx.Request.Url.AbsolutePath);
                NameValueCollection query = HttpUtility.ParseQueryString(ctx.Request.Url.Query);
                if (which(ctx.Request.Url.AbsolutePath, query))
                    return (query, HttpUtility.ParseQueryString(body));
            }
        }

        static ItemDispositionInformationEx flagged => new ItemDispositionInformationEx { MainSubject = "Billing", Notes = "paid & closed", FlagToSupervisor = true, FlagToSupervisorReason = "Escalation" };

        [Fact]
        public void LocalHttpConnectorPostsEveryEventUnderItsBaseUrl()
        {
            useNetsh();
            int port = freePort();
            crmSettings("ConnectorType", "LocalHttp", "Port", port.ToString(), "CrmUrl", "https://crm.example.test");
            using (HttpListener listener = listen($"http://localhost:{port}/cccon/"))
            {
                Form main = openMainWindow();
                Assert.Equal("https://crm.example.test", receive(listener, (p, q) => p.EndsWith("/setup")).Query["CrmUrl"]);
                var opened = receive(listener, (p, q) => p.EndsWith("/session/opened")).Query;
                Assert.Equal(new[] { "bob", "2002" }, new[] { opened["username"], opened["phoneNumber"] });

                click(main, "btnInCallStatusAvailable");
                // Activity events whose availabilitycode is 0 are skipped. The first other one
                // must carry Available's numeric value as activityCode.
                Assert.Equal(((int)CallTransferStatus.Available).ToString(), receive(listener, (p, q) => p.EndsWith("/session/activitychanged") && q["availabilitycode"] != "0").Query["activityCode"]);

                Globals.CrmConnectorManager.RaiseWorkItemClassifiedEvent(Globals.AgentWebServiceStub.GetCurrentSessionId(), "bob", "c-1", WorkItemType.IncomingCall, flagged);
                var classified = receive(listener, (p, q) => p.EndsWith("/session/itemclassified")).Form;
                // The flag goes out as 1, and the & in the notes survives form encoding.
                Assert.Equal(new[] { "c-1", "Billing", "1", "Escalation", "paid & closed" }, new[] { "w", "ms", "flag", "flagreason", "notes" }.Select(k => classified[k]));
            }
            // Every event under the one base.
            Assert.All(_paths, p => Assert.Matches("^/cccon/(setup|session|call|chat|email)", p));
        }

        [Fact]
        public void RemoteHttpConnectorPostsToTheConnectionString()
        {
            string url = $"http://127.0.0.1:{freePort()}/crm/events/";
            crmSettings("ConnectorType", "RemoteHttp", "ConnectionString", url, "SendEventMaxAttempts", "2");
            using (HttpListener listener = listen(url))
            {
                openMainWindow();
                // The remote connector tells events apart by the actionid value rather than by
                // path: 1 carries the settings, 10 the sign-in, 40 the classification and 11 the
                // sign-out.
                Assert.Equal("RemoteHttp", receive(listener, (p, q) => q["actionid"] == "1").Query["ConnectorType"]);
                var signedIn = receive(listener, (p, q) => q["actionid"] == "10").Query;
                Assert.Equal("bob", signedIn["username"]);
                Assert.True(Guid.TryParse(signedIn["rqid"], out _));

                string sid = Globals.AgentWebServiceStub.GetCurrentSessionId();
                Globals.CrmConnectorManager.RaiseWorkItemClassifiedEvent(sid, "bob", "c-1", WorkItemType.IncomingCall, flagged);
                var classified = receive(listener, (p, q) => q["actionid"] == "40").Form;
                Assert.Equal(new[] { "c-1", "Billing", "paid & closed" }, new[] { "w", "ms", "notes" }.Select(k => classified[k]));

                Globals.CrmConnectorManager.RaiseSignedOutEvent(sid);
                receive(listener, (p, q) => q["actionid"] == "11");
            }
            // Every request goes to the one connection-string path.
            Assert.All(_paths, p => Assert.Equal("/crm/events/", p));
        }
    }
}
