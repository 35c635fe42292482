using System;
using System.Diagnostics;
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
        private readonly Process process;

        public string DataFolder { get; private set; }
        public string Url { get; private set; }

        public StubFixture() : this(FreePort(), false)
        {
        }

        /// <summary>In its own process the stand-in runs as a user starts it.</summary>
        protected StubFixture(int port, bool ownProcess)
        {
            DataFolder = TestPaths.NewFolder();
            File.WriteAllLines(Path.Combine(DataFolder, "users.txt"), new[] { User + ":" + Password, "tom:tom" });
            if (ownProcess)
            {
                var program = Path.Combine(TestPaths.Root, "stubs", "DataLeveringServiceStub", "bin", TestPaths.Configuration, "net48", "DataLeveringServiceStub.exe");
                process = Process.Start(new ProcessStartInfo("mono", "\"" + program + "\" \"" + DataFolder + "\" " + port) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true });
                var error = process.StandardError.ReadToEndAsync();
                var started = process.StandardOutput.ReadLine();
                if (started == null)
                {
                    throw new InvalidOperationException("The stand-in did not start on port " + port + ": " + error.Result);
                }
                Url = "http://localhost:" + port + "/";
            }
            else
            {
                server = new StubServer(DataFolder, port);
                server.Start();
                Url = server.Url;
            }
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
            if (process != null)
            {
                process.Kill();
            }
            else
            {
                server.Dispose();
            }
        }
    }
}
