using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using DataLeveringServiceStub;
using DataLeveringsKlientMinimalCLR;

namespace DataTransport.Tests
{
    /// <summary>The service stand-in on a free localhost port, with a data folder of its own.</summary>
    public class StubFixture : IDisposable
    {
        public const string User = "kunde1";
        public const string Password = "hemmelig";

        private readonly StubServer server;

        public string DataFolder { get; private set; }
        public string Url { get { return server.Url; } }

        public StubFixture()
        {
            DataFolder = TestPaths.NewFolder();
            File.WriteAllLines(Path.Combine(DataFolder, "users.txt"), new[] { User + ":" + Password, "tom:tom" });
            server = new StubServer(DataFolder, FreePort());
            server.Start();
        }

        /// <summary>The password as the database stores it: encrypted with the database Guid.</summary>
        public static string StoredPassword(Guid databaseGuid, string password = Password)
        {
            return new EncryptionSimpleAes(databaseGuid).Encrypt(password);
        }

        public string Data(string relativePath, string contents)
        {
            var path = Path.Combine(DataFolder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, contents);
            return path;
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            server.Dispose();
        }
    }
}
