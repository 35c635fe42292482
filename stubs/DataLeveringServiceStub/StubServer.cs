/*
 * The HTTP and SOAP side of the stand-in (see Program.cs): a plain HTTP/1.1 server on localhost,
 * one thread and one connection a request. It checks HTTP Basic credentials against users.txt,
 * reads the operation from the SOAP body and answers with the envelope the client expects. The
 * operations themselves live in DataLeveringOperations and KonfigurationOperations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace DataLeveringServiceStub
{
    public class StubServer : IDisposable
    {
        public const string ServiceNamespace = "http://tempuri.org/";
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly TcpListener listener;
        private readonly Dictionary<string, Func<XmlElement, string>> operations;

        public string DataFolder { get; private set; }
        public string Url { get; private set; }

        public StubServer(string dataFolder, int port)
        {
            DataFolder = Path.GetFullPath(dataFolder);
            Url = "http://localhost:" + port + "/";
            listener = new TcpListener(IPAddress.Loopback, port);
            operations = new DataLeveringOperations(DataFolder).All();
            new KonfigurationOperations(DataFolder).AddTo(operations);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Stop();
        }

        private void Listen()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Answer(client)) { IsBackground = true }.Start();
            }
        }

        private void Answer(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    var headers = ReadHeaders(stream);
                    if (headers.ContainsKey("expect"))
                    {
                        Send(stream, "HTTP/1.1 100 Continue\r\n\r\n");
                    }
                    // Any request without a Content-Length header, such as one sent with chunked
                    // transfer coding, makes this line throw, and the connection closes with no
                    // answer. A full HTTP/1.1 server also reads chunked bodies.
                    var body = new byte[int.Parse(headers["content-length"])];
                    for (int read = 0; read < body.Length; )
                    {
                        read += stream.Read(body, read, body.Length - read);
                    }

                    string authorization;
                    headers.TryGetValue("authorization", out authorization);
                    if (!IsKnownUser(authorization))
                    {
                        Write(stream, "401 Unauthorized", "WWW-Authenticate: Basic realm=\"DataLeveringService\"\r\n", "");
                        return;
                    }

                    string answer;
                    try
                    {
                        var document = new XmlDocument();
                        document.Load(new MemoryStream(body));
                        var operation = document.GetElementsByTagName("Body", SoapNamespace).OfType<XmlElement>().First().ChildNodes.OfType<XmlElement>().First();

                        Func<XmlElement, string> handler;
                        if (!operations.TryGetValue(operation.LocalName, out handler))
                        {
                            throw new InvalidOperationException("Ukendt operation: " + operation.LocalName);
                        }
                        answer = "<" + operation.LocalName + "Response xmlns=\"" + ServiceNamespace + "\">" + handler(operation) + "</" + operation.LocalName + "Response>";
                    }
                    catch (Exception e)
                    {
                        Write(stream, "500 Internal Server Error", "", "<s:Fault><faultcode>s:Server</faultcode><faultstring>" + System.Security.SecurityElement.Escape(e.Message) + "</faultstring></s:Fault>");
                        return;
                    }
                    Write(stream, "200 OK", "", answer);
                }
                catch (Exception)
                {
                    // The client went away; there is nobody to answer.
                }
            }
        }

        /// <summary>Reads the request line and headers; the header names come back in lower case.</summary>
        private static Dictionary<string, string> ReadHeaders(Stream stream)
        {
            var headers = new Dictionary<string, string>();
            var line = new StringBuilder();
            for (int b = stream.ReadByte(); b >= 0; b = stream.ReadByte())
            {
                if (b != '\n')
                {
                    line.Append((char)b);
                    continue;
                }
                var text = line.ToString().TrimEnd('\r');
                line.Clear();
                if (text.Length == 0)
                {
                    return headers;
                }
                var colon = text.IndexOf(':');
                if (colon > 0)
                {
                    headers[text.Substring(0, colon).Trim().ToLowerInvariant()] = text.Substring(colon + 1).Trim();
                }
            }
            throw new IOException("Forespørgslen sluttede før dens headers.");
        }

        /// <summary>Checks an HTTP Basic "Authorization" header against users.txt.</summary>
        private bool IsKnownUser(string authorization)
        {
            if (authorization == null || !authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            var login = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring("Basic ".Length).Trim()));
            // A client that names a domain sends DOMAIN\name.
            var name = login.Substring(0, login.IndexOf(':'));
            name = name.Substring(name.LastIndexOf('\\') + 1);
            return File.ReadAllLines(Path.Combine(DataFolder, "users.txt")).Contains(name + login.Substring(login.IndexOf(':')));
        }

        private static void Write(Stream stream, string status, string extraHeaders, string bodyXml)
        {
            var body = bodyXml.Length == 0 ? new byte[0] : Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"" + SoapNamespace + "\"><s:Body>" + bodyXml + "</s:Body></s:Envelope>");
            // Every answer carries "Connection: close", and the client is disposed after it, so
            // each call needs a new connection. An HTTP/1.1 server may keep the connection open
            // for further requests.
            Send(stream, "HTTP/1.1 " + status + "\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n" + extraHeaders + "\r\n");
            stream.Write(body, 0, body.Length);
        }

        private static void Send(Stream stream, string text)
        {
            var bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
