// Stand-in for the contact-centre server's SOAP service (VCCAgent.asmx). The wire contract is read
// from the agent's own VCCAgent proxy, so names and namespaces match it by construction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using Elsavel.Client.Agent.AgentWebService;

namespace Elsavel.Stubs.VccServer
{
    /// <summary>
    /// An HttpListener that takes the operation from the SOAPAction header (or, without one, from
    /// the body's wrapper element), reads the request members and writes the response with
    /// serializers built by XmlReflectionImporter from the proxy's SoapDocumentMethod attributes.
    /// </summary>
    public class SoapEndpoint
    {
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        class Contract
        {
            public MethodInfo Method;
            public XmlSerializer Request, Response;
        }

        readonly Dictionary<string, Contract> _contracts = new Dictionary<string, Contract>();
        readonly Func<MethodInfo, object[], object> _invoke;
        readonly Action<string> _log;
        HttpListener _listener;

        public SoapEndpoint(Func<MethodInfo, object[], object> invoke, Action<string> log)
        {
            _invoke = invoke;
            _log = log;
            var binding = typeof(VCCAgent).GetCustomAttribute<WebServiceBindingAttribute>();
            var importer = new XmlReflectionImporter(binding?.Namespace);
            var methods = new List<MethodInfo>();
            var mappings = new List<XmlMapping>();
            foreach (var m in typeof(VCCAgent).GetMethods())
            {
                var a = m.GetCustomAttribute<SoapDocumentMethodAttribute>();
                if (a == null) continue;
                var members = m.GetParameters().Select(p => new XmlReflectionMember
                {
                    MemberName = p.Name, MemberType = p.ParameterType, XmlAttributes = new XmlAttributes(p)
                }).ToArray();
                var result = new XmlReflectionMember
                {
                    MemberName = m.Name + "Result", MemberType = m.ReturnType, XmlAttributes = new XmlAttributes(m.ReturnTypeCustomAttributes)
                };
                var request = importer.ImportMembersMapping(string.IsNullOrEmpty(a.RequestElementName) ? m.Name : a.RequestElementName, a.RequestNamespace, members, true);
                var response = importer.ImportMembersMapping(string.IsNullOrEmpty(a.ResponseElementName) ? m.Name + "Response" : a.ResponseElementName, a.ResponseNamespace, new[] { result }, true);
                // Keys tell the mappings apart in the one serializer assembly; by default two
                // operations with alike members would share one.
                request.SetKey(m.Name + ":Request");
                response.SetKey(m.Name + ":Response");
                mappings.Add(request);
                mappings.Add(response);
                methods.Add(m);
            }
            var serializers = XmlSerializer.FromMappings(mappings.ToArray());
            for (int i = 0; i < methods.Count; i++)
            {
                var a = methods[i].GetCustomAttribute<SoapDocumentMethodAttribute>();
                var c = new Contract { Method = methods[i], Request = serializers[2 * i], Response = serializers[2 * i + 1] };
                _contracts[a.Action] = c;
                _contracts[a.RequestNamespace + "#" + methods[i].Name] = c;
            }
        }

        public int OperationCount => _contracts.Count / 2;

        /// <summary>Files served on GET, by path; null for none.</summary>
        public Func<string, byte[]> Download { get; set; }

        public void Start(int port)
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
            new Thread(() =>
            {
                while (_listener != null && _listener.IsListening)
                {
                    try
                    {
                        var context = _listener.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => Serve(context));
                    }
                    catch (Exception) { }
                }
            }) { IsBackground = true, Name = "SOAP" }.Start();
        }

        public void Stop()
        {
            var l = _listener;
            _listener = null;
            l?.Close();
        }

        void Serve(HttpListenerContext context)
        {
            if (context.Request.HttpMethod != "POST")
            {
                // A probe or a browser: a real .asmx would show its help page. A download is served.
                _log($"HTTP {context.Request.HttpMethod} {context.Request.Url.AbsolutePath}");
                var file = Download?.Invoke(context.Request.Url.AbsolutePath);
                var text = file ?? Encoding.UTF8.GetBytes($"VCCAgent web service stand-in: {OperationCount} SOAP 1.1 operations; POST requests with a SOAPAction header.");
                try
                {
                    context.Response.ContentType = file != null ? "application/octet-stream" : "text/plain; charset=utf-8";
                    context.Response.OutputStream.Write(text, 0, text.Length);
                    context.Response.Close();
                }
                catch (Exception) { }
                return;
            }
            var action = (context.Request.Headers["SOAPAction"] ?? string.Empty).Trim('"');
            string name = action;
            try
            {
                var reader = XmlReader.Create(context.Request.InputStream, new XmlReaderSettings { IgnoreWhitespace = true });
                reader.MoveToContent();
                while (reader.Read() && !(reader.NodeType == XmlNodeType.Element && reader.LocalName == "Body" && reader.NamespaceURI == SoapNs)) { }
                reader.Read();
                reader.MoveToContent();
                name = reader.LocalName;
                if (!_contracts.TryGetValue(action, out var c) && !_contracts.TryGetValue(reader.NamespaceURI + "#" + reader.LocalName, out c))
                    throw new NotSupportedException($"Unknown operation '{action}'");
                name = c.Method.Name;
                var args = (object[])c.Request.Deserialize(reader);
                name = $"{c.Method.Name}({string.Join(", ", c.Method.GetParameters().Select((p, i) => Describe(p.Name, args[i])))})";
                var result = _invoke(c.Method, args);
                Reply(context, 200, w => c.Response.Serialize(w, new[] { result }));
                _log($"SOAP {name} -> {Describe(null, result)}");
            }
            catch (Exception e)
            {
                var error = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                _log($"SOAP {name} -> fault: {error.Message}");
                Reply(context, 500, w =>
                {
                    w.WriteStartElement("soap", "Fault", SoapNs);
                    w.WriteElementString("faultcode", "soap:Server");
                    w.WriteElementString("faultstring", error.Message);
                    w.WriteElementString("detail", string.Empty);
                    w.WriteEndElement();
                });
            }
        }

        /// <summary>A body that fails to serialize throws before anything is sent.</summary>
        static void Reply(HttpListenerContext context, int status, Action<XmlWriter> writeBody)
        {
            var buffer = new MemoryStream();
            using (var w = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartDocument();
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                w.WriteStartElement("soap", "Body", SoapNs);
                writeBody(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = buffer.Length;
                context.Response.OutputStream.Write(buffer.GetBuffer(), 0, (int)buffer.Length);
                context.Response.Close();
            }
            catch (Exception) { }
        }

        /// <summary>A value as the one-line log shows it; passwords are masked.</summary>
        static string Describe(string name, object value)
        {
            var type = value?.GetType();
            var key = type?.GetProperty("ErrorCode") ?? type?.GetProperty("Id");
            return name == "password" || name == "passwords" ? "***"
                : value is string s ? "\"" + (s.Length > 40 ? s.Substring(0, 40) + "..." : s).Replace("\n", " ") + "\""
                : value is DataTable t ? $"table {t.TableName}[{t.Rows.Count}]"
                : value is DataSet d ? $"dataset[{string.Join(",", d.Tables.Cast<DataTable>().Select(x => x.TableName + ":" + x.Rows.Count))}]"
                : value is ICollection c ? $"{type.GetElementType()?.Name}[{c.Count}]"
                : value is OpenSessionResponse o ? $"{o.ErrorCode} {o.SessionInfo?.SessionId}"
                : value == null || type.IsPrimitive || type.IsEnum || value is Guid || value is DateTime ? value?.ToString() ?? "null"
                : type.Name + (key != null ? $"({key.Name}={key.GetValue(value)})" : string.Empty);
        }
    }
}
