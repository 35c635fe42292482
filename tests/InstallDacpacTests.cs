using System.IO;
using Xunit;

namespace DataTransport.Tests
{
    public class InstallDacpacTests
    {
        private static string RunInstallDacpac(string arguments, string workingDirectory)
        {
            var program = Path.Combine(TestPaths.InstallDacpacFolder, "InstallDacpac.dll");
            return TestPaths.Run("dotnet", "\"" + program + "\" " + arguments, workingDirectory);
        }

        [Fact]
        public void Deploys_the_minimal_database_and_reports_the_connection_error()
        {
            // With no SQL Server, DacFx retries a TCP connection for many minutes; a named pipe
            // fails at once and ends the same way.
            var output = RunInstallDacpac("/database:TestDb /server:np:localhost /dacpacpath:\"" + TestPaths.MinimalDacpac + "\"", TestPaths.NewFolder());

            Assert.StartsWith("*** Start of processing for TestDb", output);
            Assert.Contains("Initializing deployment (Failed)", output);
            Assert.DoesNotContain("Ingen dacpac fil", output);
        }

        [Fact]
        public void A_bare_file_name_is_resolved_against_the_current_folder()
        {
            var folder = TestPaths.NewFolder();

            var output = RunInstallDacpac("/dacpacpath:missing.dacpac", folder);

            var expanded = Path.Combine(folder, "missing.dacpac");
            Assert.Contains("DacpacPath: missing.dacpac", output);
            Assert.Contains("Udvides til: " + expanded, output);
            Assert.Contains("Ingen dacpac fil via stien: " + expanded, output);
        }

        [Fact]
        public void Without_server_the_usage_line_is_printed()
        {
            var output = RunInstallDacpac("/database:TestDb /dacpacpath:\"" + TestPaths.MinimalDacpac + "\"", TestPaths.NewFolder());

            Assert.Equal("Anvendes: InstallDacpac /database:[database] /server:[server] /dacpacpath:[path to dacpac]", output.Trim());
        }
    }
}
