using System;
using System.Net;
using System.Text;
using System.Threading;

namespace DataTransport.Tests
{
    /// <summary>Answers every request on a localhost port with one fixed SOAP body, for the answers no real data gives.</summary>
    public sealed class FixedSoapAnswer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public string Url { get; private set; }

        public FixedSoapAnswer(string bodyXml)
        {
            Url = "http://localhost:" + StubFixture.FreePort() + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            var bytes = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + bodyXml + "</s:Body></s:Envelope>");
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        var context = listener.GetContext();
                        context.Response.ContentType = "text/xml; charset=utf-8";
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
