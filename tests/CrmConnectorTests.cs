using System;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Elsavel.Client.Agent;
using Elsavel.Client.Agent.VoiceCall;
using Xunit;

namespace Elsavel.Tests
{
    /// <summary>
    /// Each CRM connector, picked through Globals.InitializeCrmConnector from the settings the
    /// server returns, takes the agent's events to where it sends them: files in a drop folder, or
    /// requests to a local or remote HTTP listener.
    /// </summary>
    public class CrmConnectorTests
    {
        public CrmConnectorTests()
        {
            // The program creates its settings at start; the connectors' default folder is there.
            Globals.SettingsManager = Globals.SettingsManager ?? new Elsavel.Client.Agent.Settings.SettingsManager();
        }

        private static DataSet crmSettings(params string[] nameValues)
        {
            var table = new DataTable("CrmConnectorSettings");
            table.Columns.Add("SettingName");
            table.Columns.Add("SettingValue");
            for (int i = 0; i < nameValues.Length; i += 2)
                table.Rows.Add(nameValues[i], nameValues[i + 1]);
            var ds = new DataSet();
            ds.Tables.Add(table);
            return ds;
        }

        private static int freePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static IncomingVoiceCallInformation ringingCall()
        {
            return new IncomingVoiceCallInformation() { CallId = "c-1", OrgNumber = "5551234", OrgName = "Bob Caller", DstNumber = "800", QueueName = "Sales" };
        }

        /// <summary>
        /// Answers each request with 200 and returns its path, query and form body.
        /// </summary>
        private static (string Path, NameValueCollection Query, NameValueCollection Form) receive(HttpListener listener)
        {
            Task<HttpListenerContext> next = listener.GetContextAsync();
            Assert.True(next.Wait(15000), "no request reached the listener");
            HttpListenerContext ctx = next.Result;
            string body;
            using (var reader = new StreamReader(ctx.Request.InputStream))
                body = reader.ReadToEnd();
            ctx.Response.StatusCode = 200;
            ctx.Response.Close();
            return (ctx.Request.Url.AbsolutePath, HttpUtility.ParseQueryString(ctx.Request.Url.Query), HttpUtility.ParseQueryString(body));
        }

        [Fact]
        public void CrmConnectorFileBasedWritesEachEventToTheDropFolder()
        {
            string workDir = Path.Combine(Path.GetTempPath(), "crmconn-" + Guid.NewGuid().ToString("N"));
            try
            {
                using (DataSet ds = crmSettings("ConnectorType", "File", "WorkingDirectory", workDir, "CrmUrl", "https://crm.example.test"))
                    Globals.InitializeCrmConnector(ds);
                Assert.NotNull(Globals.CrmConnectorManager);
                Globals.CrmConnectorManager.RaiseSignedInEvent("s-1", "alice", "1001");
                Globals.CrmConnectorManager.RaiseCallRingingEvent("s-1", ringingCall(), "ivr=7");

                string drop = Path.Combine(workDir, "cccon", "exchange", "drop");
                string[] files = new string[0];
                for (int i = 0; i < 100 && files.Length < 3; i++, Thread.Sleep(100))
                    files = Directory.Exists(drop) ? Directory.GetFiles(drop).OrderBy(f => f).ToArray() : files;
                Assert.Equal(3, files.Length);
                Assert.StartsWith("000000001-", Path.GetFileName(files[0]));
                string[] texts = files.Select(File.ReadAllText).ToArray();
                Assert.Contains("\"eventTypeId\":1,", texts[0]);
                Assert.Contains("{\"Name\":\"CrmUrl\",\"Value\":\"https://crm.example.test\"}", texts[0]);
                Assert.Equal("{\"eventTypeId\":10,\"sessionid\":\"s-1\",\"username\":\"alice\",\"phoneNumber\":\"1001\"}", texts[1]);
                Assert.Contains("\"eventTypeId\":20,", texts[2]);
                Assert.Contains("\"CallId\":\"c-1\"", texts[2]);
                Assert.Contains("\"ivrData\":\"ivr=7\"", texts[2]);
            }
            finally
            {
                Globals.UninitializeCrmConnector();
                if (Directory.Exists(workDir))
                    Directory.Delete(workDir, true);
            }
        }

        [Fact]
        public void CrmConnectorLocalHttpPostsToTheCrmOnThisMachine()
        {
            int port = freePort();
            // A netsh that reports the connector's URL as registered, as the real one does once the
            // agent has registered it.
            string binDir = Path.Combine(Path.GetTempPath(), "crmconn-netsh-" + port);
            Directory.CreateDirectory(binDir);
            string netsh = Path.Combine(binDir, "netsh");
            File.WriteAllText(netsh, "#!/bin/sh\necho \"    Reserved URL            : http://*:" + port + "/cccon/\"\n");
            Process.Start("chmod", "+x " + netsh).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", binDir + Path.PathSeparator + path);

            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/cccon/");
            listener.Start();
            try
            {
                using (DataSet ds = crmSettings("ConnectorType", "LocalHttp", "Port", port.ToString(), "CrmUrl", "https://crm.example.test"))
                    Globals.InitializeCrmConnector(ds);
                Assert.NotNull(Globals.CrmConnectorManager);

                var setup = receive(listener);
                Assert.Equal("/cccon/setup", setup.Path);
                Assert.Equal("https://crm.example.test", setup.Query["CrmUrl"]);

                Globals.CrmConnectorManager.RaiseSignedInEvent("s-1", "alice smith", "1001");
                var signedIn = receive(listener);
                Assert.Equal("/cccon/session/opened", signedIn.Path);
                Assert.Equal("alice smith", signedIn.Query["username"]);
                Assert.Equal("1001", signedIn.Query["phoneNumber"]);
                Assert.Equal("s-1", signedIn.Query["sessionid"]);

                Globals.CrmConnectorManager.RaiseCallRingingEvent("s-1", ringingCall(), "ivr=7");
                var ringing = receive(listener);
                Assert.Equal("/cccon/call/ringing", ringing.Path);
                Assert.Equal("c-1", ringing.Query["callid"]);
                Assert.Equal("5551234", ringing.Query["ani"]);
                Assert.Equal("ivr=7", ringing.Query["ivrdata"]);
            }
            finally
            {
                Globals.UninitializeCrmConnector();
                listener.Close();
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(binDir, true);
            }
        }

        [Fact]
        public void CrmConnectorRemoteHttpPostsToTheConnectionString()
        {
            int port = freePort();
            string url = "http://127.0.0.1:" + port + "/crm/events/";
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            try
            {
                using (DataSet ds = crmSettings("ConnectorType", "RemoteHttp", "ConnectionString", url, "SendEventMaxAttempts", "2"))
                    Globals.InitializeCrmConnector(ds);
                Assert.NotNull(Globals.CrmConnectorManager);

                var setup = receive(listener);
                Assert.Equal("1", setup.Query["actionid"]);
                Assert.Equal("RemoteHttp", setup.Query["ConnectorType"]);

                Globals.CrmConnectorManager.RaiseSignedInEvent("s-1", "alice", "1001");
                var signedIn = receive(listener);
                Assert.Equal("/crm/events/", signedIn.Path);
                Assert.Equal("10", signedIn.Query["actionid"]);
                Assert.Equal("alice", signedIn.Query["username"]);
                Assert.True(Guid.TryParse(signedIn.Query["rqid"], out _));

                Globals.CrmConnectorManager.RaiseWorkItemClassifiedEvent("s-1", "alice", "c-1", Elsavel.Client.Agent.AgentWebService.WorkItemType.IncomingCall,
                    new Elsavel.Client.Agent.AgentWebService.ItemDispositionInformationEx() { MainSubject = "Billing", Notes = "paid & closed" });
                var classified = receive(listener);
                Assert.Equal("40", classified.Query["actionid"]);
                Assert.Equal("c-1", classified.Form["w"]);
                Assert.Equal("Billing", classified.Form["ms"]);
                Assert.Equal("paid & closed", classified.Form["notes"]);

                Globals.CrmConnectorManager.RaiseSignedOutEvent("s-1");
                Assert.Equal("11", receive(listener).Query["actionid"]);
            }
            finally
            {
                Globals.UninitializeCrmConnector();
                listener.Close();
            }
        }
    }
}
