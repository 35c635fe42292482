/*
 * Calls the minimal client's SQL CLR stored procedures directly, as plain static methods. Each
 * test works in fresh folders from TestPaths. The update download test reaches the stub HTTP
 * service shared through StubFixture, and the other tests run real programs: 7z and the wizard's
 * InstallDacpac build. Results are checked through the procedures' return codes, their out texts
 * and the files they leave behind.
 */
using System;
using System.Data.SqlTypes;
using System.IO;
using DataLeveringKlientMinimal.CLR;
using Xunit;

namespace DataTransport.Tests
{
    public class DataLeveringKlientMinimalTests : IClassFixture<StubFixture>
    {
        private readonly StubFixture stub;

        public DataLeveringKlientMinimalTests(StubFixture stub)
        {
            this.stub = stub;
        }

        [Fact]
        public void OpdaterDataTransportKlientSystemDBtilFuld_downloads_the_full_system_package()
        {
            var databaseGuid = Guid.NewGuid();
            // The stub serves opdateringer/Pakke_<version>.zip as the newest package, so this
            // package holds version 3.0.1 and the content "fuld".
            stub.Data(Path.Combine("opdateringer", "Pakke_3.0.1.zip"), "fuld");
            // The System folder is not created beforehand, so the test also shows that the
            // procedure creates localPath itself.
            var localPath = Path.Combine(TestPaths.NewFolder(), "System");
            SqlString versionNy, fejlTekst;

            // The password comes from StubFixture.StoredPassword for the same Guid, so the Guid
            // passed here must be the one given to StoredPassword. The installed version "1.0.0"
            // is below 3.0.1, which is why a download takes place.
            var result = StoredProcedures.OpdaterDataTransportKlientSystemDBtilFuld(stub.Url, StubFixture.User, StubFixture.StoredPassword(databaseGuid), "", "1.0.0", databaseGuid, localPath, out versionNy, out fejlTekst);

            Assert.Equal(1, result.Value);
            Assert.Equal("3.0.1", versionNy.Value);
            Assert.Equal("fuld", File.ReadAllText(Path.Combine(localPath, "Pakke_3.0.1.zip")));
        }

        [Fact]
        public void SevenZip_extracts_with_System_7z_and_returns_its_output()
        {
            var systemDirectory = TestPaths.NewFolder();
            Directory.CreateDirectory(Path.Combine(systemDirectory, "System"));
            // SevenZip runs the 7z found in the System subfolder of the given directory, so the
            // test copies the machine's /usr/bin/7z there. The test therefore needs 7z installed
            // at that path.
            File.Copy("/usr/bin/7z", Path.Combine(systemDirectory, "System", "7z"));
            var package = Path.Combine(systemDirectory, "pakke.zip");
            var source = Path.Combine(TestPaths.NewFolder(), "indhold.txt");
            File.WriteAllText(source, "indhold");
            TestPaths.Run("7z", "a \"" + package + "\" \"" + source + "\"", systemDirectory);
            var target = TestPaths.NewFolder();
            SqlString output;

            // The argument string goes to 7z as it stands, and "x -y" extracts without asking. The
            // files land in target, so target serves as 7z's working directory.
            var result = StoredProcedures.SevenZip(systemDirectory, target, "x -y \"" + package + "\"", false, out output);

            // 0 is 7z's exit code, and its console output is returned in output.
            Assert.Equal(0, result.Value);
            Assert.Contains("Everything is Ok", output.Value);
            Assert.Equal("indhold", File.ReadAllText(Path.Combine(target, "indhold.txt")));
        }

        [Fact]
        public void InstallDacpac_runs_System_InstallDacpac_in_the_working_directory()
        {
            var workingDirectory = TestPaths.NewFolder();
            Directory.CreateDirectory(Path.Combine(workingDirectory, "System"));
            // The wizard's Install step copies the folder that its build lays out flat into System.
            foreach (var file in Directory.GetFiles(Path.Combine(TestPaths.WizardFolder, "InstallDacpac")))
            {
                File.Copy(file, Path.Combine(workingDirectory, "System", Path.GetFileName(file)));
            }
            File.Copy(Path.Combine(TestPaths.WizardFolder, "MinimalDatabase.dacpac"), Path.Combine(workingDirectory, "MinimalDatabase.dacpac"));
            SqlString fejltekst;

            // The relative dacpacpath is resolved against the working directory, as the full path
            // in the later message shows.
            var result = StoredProcedures.InstallDacpac(workingDirectory, "/database:T /server:np:localhost /dacpacpath:MinimalDatabase.dacpac", false, out fejltekst);

            // The deployment fails without SQL Server, and the program's exit code says so.
            Assert.Equal(1, result.Value);
            Assert.Contains("*** Start of processing for T", fejltekst.Value);
            Assert.Contains("Deploying package to database", fejltekst.Value);

            // When the dacpac file is missing, the exit code is again 1, and the message names the
            // path joined to the working directory.
            result = StoredProcedures.InstallDacpac(workingDirectory, "/dacpacpath:missing.dacpac", false, out fejltekst);

            Assert.Equal(1, result.Value);
            Assert.Contains("Ingen dacpac fil via stien: " + Path.Combine(workingDirectory, "missing.dacpac"), fejltekst.Value);
        }

        [Fact]
        public void RMDIR_deletes_a_folder_and_refuses_system_folders()
        {
            var folder = Path.Combine(TestPaths.NewFolder(), "slet");
            Directory.CreateDirectory(Path.Combine(folder, "under"));
            File.WriteAllText(Path.Combine(folder, "under", "fil.txt"), "x");

            Assert.Equal(0, StoredProcedures.RMDIR(folder).Value);
            Assert.False(Directory.Exists(folder));
            // Paths under Program Files or Windows give -1 and are left alone. The lower-case
            // "c:\windows" shows that this check ignores case.
            Assert.Equal(-1, StoredProcedures.RMDIR(@"C:\Program Files\x").Value);
            Assert.Equal(-1, StoredProcedures.RMDIR(@"c:\windows\x").Value);
        }
    }
}
