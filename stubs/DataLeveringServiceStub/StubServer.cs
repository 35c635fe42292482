/*
 * The HTTP and SOAP side of the stand-in (see Program.cs): accepts requests on localhost, checks
 * HTTP Basic credentials against users.txt, reads the operation from the SOAP body and answers
 * with the envelope the proxy expects. The operations themselves live in DataLeveringOperations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace DataLeveringServiceStub
{
    public class StubServer : IDisposable
    {
        public const string ServiceNamespace = "http://tempuri.org/";
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Func<XmlElement, string>> operations;
        private Thread thread;

        public string DataFolder { get; private set; }
        public string Url { get; private set; }

        public StubServer(string dataFolder, int port)
        {
            DataFolder = Path.GetFullPath(dataFolder);
            Url = "http://localhost:" + port + "/";
            listener.Prefixes.Add(Url);
            listener.AuthenticationSchemes = AuthenticationSchemes.Basic;
            operations = new DataLeveringOperations(DataFolder).All();
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Listen) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            if (listener.IsListening)
            {
                listener.Stop();
            }
            listener.Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            try
            {
                if (!IsKnownUser(context.User == null ? null : context.User.Identity as HttpListenerBasicIdentity))
                {
                    context.Response.StatusCode = 401;
                    context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"DataLeveringService\"");
                    context.Response.Close();
                    return;
                }

                var document = new XmlDocument();
                document.Load(context.Request.InputStream);
                var body = document.GetElementsByTagName("Body", SoapNamespace).OfType<XmlElement>().First();
                var operation = body.ChildNodes.OfType<XmlElement>().First();

                Func<XmlElement, string> handler;
                if (!operations.TryGetValue(operation.LocalName, out handler))
                {
                    throw new InvalidOperationException("Ukendt operation: " + operation.LocalName);
                }

                Write(context, 200, "<" + operation.LocalName + "Response xmlns=\"" + ServiceNamespace + "\">" + handler(operation) + "</" + operation.LocalName + "Response>");
            }
            catch (Exception e)
            {
                Write(context, 500, "<s:Fault><faultcode>s:Server</faultcode><faultstring>" + System.Security.SecurityElement.Escape(e.Message) + "</faultstring></s:Fault>");
            }
        }

        private bool IsKnownUser(HttpListenerBasicIdentity identity)
        {
            if (identity == null)
            {
                return false;
            }
            // A client that names a domain sends DOMAIN\name.
            var name = identity.Name.Substring(identity.Name.LastIndexOf('\\') + 1);
            return File.ReadAllLines(Path.Combine(DataFolder, "users.txt")).Contains(name + ":" + identity.Password);
        }

        private static void Write(HttpListenerContext context, int statusCode, string bodyXml)
        {
            var bytes = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"" + SoapNamespace + "\"><s:Body>" + bodyXml + "</s:Body></s:Envelope>");
            context.Response.StatusCode = statusCode;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
