/*
 * Tests the full client's SQL CLR procedures, and its DataLeveringClient, against the stub service
 * started by StubFixture. Each call passes the fixture user, a password derived from the test's
 * database Guid, and a client version. The tests then read what the stub wrote into its data
 * folder (status.txt, registreringer) to see what the client sent. Two tests feed in file names
 * that point outside the target folder: one calls the private GemFilTilDisk by reflection, and the
 * other uses a FixedSoapAnswer server that returns a crafted reply.
 */
using System;
using System.Data.SqlTypes;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using DataLeveringKlient.CLR;
using DataLeveringsKlientMinimalCLR;
using DataLeveringWebserviceClientClr.CLR;
using Xunit;

namespace DataTransport.Tests
{
    public class DataLeveringKlientTests : IClassFixture<StubFixture>
    {
        private readonly StubFixture stub;
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so each test has its own Guid.
        /// That keeps its registration file and its download subfolder apart from those of other
        /// tests.
        /// </summary>
        private readonly Guid databaseGuid = Guid.NewGuid();

        public DataLeveringKlientTests(StubFixture stub)
        {
            this.stub = stub;
        }

        private SqlString Password
        {
            get { return StubFixture.StoredPassword(databaseGuid); }
        }

        /// <summary>
        /// Fixes the arguments common to the OpdaterKildeData tests, and discards the tvunget out
        /// value, which no test checks.
        /// </summary>
        private SqlInt32 OpdaterKildeData(string url, string dataDirectory, string kildeSystemTypeID, string systemID, bool ekstraDebugLog, out SqlInt32 nyt, out SqlString filNavn, out SqlInt32 filStatus, out SqlString fejlTekst)
        {
            SqlBoolean tvunget;
            return StoredProcedures.OpdaterKildeData(url, StubFixture.User, Password, "", "1.0.0", databaseGuid, dataDirectory, kildeSystemTypeID, systemID,
                7, "1.0", false, ekstraDebugLog, out nyt, out filNavn, out filStatus, out tvunget, out fejlTekst);
        }

        [Fact]
        public void TjekServiceVindue_reports_the_service_window_and_a_refused_login()
        {
            SqlBoolean erServiceKlar;
            SqlString fejlTekst;

            // "false" turns the stub's service window off, which the procedure reports as
            // erServiceKlar true, and "true" gives false.
            stub.Data("servicevindue.txt", "false");
            Assert.Equal(1, StoredProcedures.TjekServiceVindue(stub.Url, StubFixture.User, Password, "", "1.0.0", databaseGuid, out erServiceKlar, out fejlTekst).Value);
            Assert.True(erServiceKlar.Value);

            stub.Data("servicevindue.txt", "true");
            Assert.Equal(1, StoredProcedures.TjekServiceVindue(stub.Url, StubFixture.User, Password, "", "1.0.0", databaseGuid, out erServiceKlar, out fejlTekst).Value);
            Assert.False(erServiceKlar.Value);

            // A password derived from another plain text is refused by the stub with HTTP 401. The
            // procedure turns that refusal into -1 and an error text, instead of throwing.
            var wrong = StubFixture.StoredPassword(databaseGuid, "forkert");
            Assert.Equal(-1, StoredProcedures.TjekServiceVindue(stub.Url, StubFixture.User, wrong, "", "1.0.0", databaseGuid, out erServiceKlar, out fejlTekst).Value);
            Assert.Contains("Der opstod en fejl ifb. med kald til ServiceStatus.", fejlTekst.Value);
        }

        [Fact]
        public void RegistrerValgteDataSaet_is_stored_by_the_service()
        {
            SqlString fejlTekst;

            // The chosen data sets are "KildeSystemTypeID:SystemId" pairs separated by ";". The
            // stub records them, along with the database name, as key=value lines in
            // registreringer/<Guid>.txt.
            var result = StoredProcedures.RegistrerValgteDataSaet(stub.Url, StubFixture.User, Password, "", "1.0.0", databaseGuid, "3:BK01;3:BK02", "KlientDb", "server1", true, out fejlTekst);

            Assert.Equal(1, result.Value);
            var registered = File.ReadAllLines(Path.Combine(stub.DataFolder, "registreringer", databaseGuid + ".txt"));
            Assert.Contains("SelectedSystemIDlist=3:BK01;3:BK02", registered);
            Assert.Contains("DatabaseNavn=KlientDb", registered);
        }

        [Fact]
        public void OpdaterKildeData_saves_a_waiting_file_and_reports_it_received()
        {
            // A fresh SystemId gives this test its own folder under systemer/3, so files waiting
            // from other tests or earlier runs cannot be delivered here.
            var systemId = "S" + Guid.NewGuid().ToString("N");
            stub.Data(Path.Combine("systemer", "3", systemId, "pakke_0001.csv"), "række 1");
            var dataDirectory = TestPaths.NewFolder();
            SqlInt32 nyt, filStatus;
            SqlString filNavn, fejlTekst;

            // ekstraDebugLog is true on this first call, which is why a .log file is written next
            // to the saved file.
            var result = OpdaterKildeData(stub.Url, dataDirectory, "3", systemId, true, out nyt, out filNavn, out filStatus, out fejlTekst);

            var saved = Path.Combine(dataDirectory, databaseGuid.ToString(), "pakke_0001.csv");
            Assert.Equal(1, result.Value);
            Assert.Equal(1, filStatus.Value);
            // nyt holds the same package number that the client reports back as DataPakkeNummer in
            // status.txt.
            Assert.Equal(8, nyt.Value);
            Assert.Equal("pakke_0001.csv", filNavn.Value);
            Assert.Equal("række 1", File.ReadAllText(saved));
            Assert.True(File.Exists(saved + ".log"));
            // After saving the file, the client reports it to the stub as transferred but not yet
            // loaded.
            Assert.Contains(databaseGuid + ";3;" + systemId + ";DataPakkeNummer=8;StatusFilOverfoersel=True;StatusDataIndlaesning=False;StatusFejlet=False", File.ReadAllText(Path.Combine(stub.DataFolder, "status.txt")));

            // The stub moved the delivered file to leveret/, so nothing is waiting now. The call
            // gives 0 and writes no file: the folder still holds only the first file and its .log.
            result = OpdaterKildeData(stub.Url, dataDirectory, "3", systemId, false, out nyt, out filNavn, out filStatus, out fejlTekst);

            Assert.Equal(0, result.Value);
            Assert.Equal(0, filStatus.Value);
            Assert.Equal(2, Directory.GetFiles(Path.Combine(dataDirectory, databaseGuid.ToString())).Length);
            // With the debug log off, the error text ends with the note that no extra info is
            // logged to file.
            Assert.EndsWith("Der logges ikke ekstra info til fil.", fejlTekst.Value);
        }

        [Fact]
        public void OpdaterKildeData_errors_give_minus_one_or_throw()
        {
            SqlInt32 nyt, filStatus;
            SqlString filNavn, fejlTekst;

            // A system the stub does not know gives -1, with its "type:id" pair in the text.
            Assert.Equal(-1, OpdaterKildeData(stub.Url, TestPaths.NewFolder(), "3", "UKENDT", false, out nyt, out filNavn, out filStatus, out fejlTekst).Value);
            Assert.Contains("Ukendt system: 3:UKENDT.", fejlTekst.Value);

            // A KildeSystemTypeID that is not a number throws a FormatException out of the
            // procedure, instead of giving -1.
            Assert.Throws<FormatException>(() => OpdaterKildeData(stub.Url, TestPaths.NewFolder(), "tre", "BK01", false, out nyt, out filNavn, out filStatus, out fejlTekst));
        }

        [Fact]
        public void A_service_file_name_outside_the_data_folder_is_not_written()
        {
            var dataDirectory = TestPaths.NewFolder();
            var client = new DataLeveringClient(stub.Url, StubFixture.User, Password.Value, "", "1.0.0", databaseGuid);
            var save = typeof(DataLeveringClient).GetMethod("GemFilTilDisk", BindingFlags.NonPublic | BindingFlags.Instance);
            // The last element stands for GemFilTilDisk's status parameter. Reflection writes its
            // value back into the array after Invoke, which is why arguments[3] is read
            // afterwards.
            var arguments = new object[] { dataDirectory, Path.Combine("..", "..", "udenfor.txt"), new byte[] { 1 }, 0 };

            save.Invoke(client, arguments);

            // -1 means the name was refused, and the assertion after it shows that nothing was
            // written two levels up.
            Assert.Equal(-1, arguments[3]);
            Assert.False(File.Exists(Path.Combine(dataDirectory, "..", "udenfor.txt")));
        }

        [Fact]
        public void SendFileLoadedStatus_records_the_load_result()
        {
            var systemId = "S" + Guid.NewGuid().ToString("N");
            SqlString fejlTekst;

            var result = StoredProcedures.SendFileLoadedStatus(stub.Url, StubFixture.User, Password, "", "1.0.0", databaseGuid, "3", systemId, 12, false, false, "indlæst", out fejlTekst);

            Assert.Equal(1, result.Value);
            // The status line shows the package number, the three status flags, Fullload and the
            // text, in the form the stub received them.
            Assert.Contains(systemId + ";DataPakkeNummer=12;StatusFilOverfoersel=False;StatusDataIndlaesning=True;StatusFejlet=True;Fullload=False;indlæst", File.ReadAllText(Path.Combine(stub.DataFolder, "status.txt")));
        }

        [Fact]
        public void OpdaterDataTransportKlientSystemDB_downloads_a_newer_package_once()
        {
            stub.Data(Path.Combine("opdateringer", "Pakke_2.1.0.zip"), "pakke");
            var localPath = TestPaths.NewFolder();
            SqlString versionNy, fejlTekst;

            // The argument order differs from the minimal client's procedure: here the database
            // Guid comes before the installed version.
            var result = StoredProcedures.OpdaterDataTransportKlientSystemDB(stub.Url, StubFixture.User, Password, "", databaseGuid, "1.0.0", localPath, out versionNy, out fejlTekst);

            Assert.Equal(1, result.Value);
            Assert.Equal("2.1.0", versionNy.Value);
            Assert.Equal("pakke", File.ReadAllText(Path.Combine(localPath, "Pakke_2.1.0.zip")));

            // Package 2.1.0 is already in localPath, so the second call downloads nothing and
            // gives 0 with "Filen findes allerede".
            result = StoredProcedures.OpdaterDataTransportKlientSystemDB(stub.Url, StubFixture.User, Password, "", databaseGuid, "1.0.0", localPath, out versionNy, out fejlTekst);

            Assert.Equal(0, result.Value);
            Assert.Contains("Filen findes allerede", fejlTekst.Value);
        }

        [Fact]
        public void An_update_package_name_outside_localPath_stops_before_the_download()
        {
            // The reply offers an update whose version "/../../udenfor" would put the package file
            // outside localPath. FixedSoapAnswer gives this reply to any request.
            var answer = "<OpdaterDataLeveringSystemResponse xmlns=\"http://tempuri.org/\"><OpdaterDataLeveringSystemResult>"
                + "<ErOpdateringsPakkeTilgaengelig xmlns=\"http://schemas.datacontract.org/2004/07/DataLeveringService.Common.Entities.Service\">true</ErOpdateringsPakkeTilgaengelig>"
                + "<SenesteSystemVersion xmlns=\"http://schemas.datacontract.org/2004/07/DataLeveringService.Common.Entities.Service\">/../../udenfor</SenesteSystemVersion>"
                + "</OpdaterDataLeveringSystemResult></OpdaterDataLeveringSystemResponse>";
            using (var service = new FixedSoapAnswer(answer))
            {
                var localPath = TestPaths.NewFolder();
                var client = new DataLeveringClient(service.Url, StubFixture.User, Password.Value, "", "1.0.0", databaseGuid);

                // The full file name never appears in FejlTekst, so the client stops at the path
                // check, before the download step.
                Assert.Equal(-1, client.OpdaterDataLeveringSystem(localPath).Value);
                Assert.Contains("ligger uden for mappen", client.FejlTekst);
                Assert.DoesNotContain("fullFilenameOpdateringsPakke:", client.FejlTekst);
            }
        }

        [Fact]
        public void Files_are_written_found_and_deleted()
        {
            var folder = TestPaths.NewFolder();

            StoredProcedures.SkrivVarcharTilFil("æøå", folder, "u.txt");
            StoredProcedures.SkrivVarcharTilAsciiFil("abc", folder, "a.txt");
            StoredProcedures.SkrivTomUnicodeFil(folder, "t.txt");

            // Unicode text is written as UTF-16 little-endian with the FF FE mark. For example, æ,
            // ø and å become E6 00, F8 00 and E5 00.
            Assert.Equal(new byte[] { 0xFF, 0xFE, 0xE6, 0, 0xF8, 0, 0xE5, 0 }, File.ReadAllBytes(Path.Combine(folder, "u.txt")));
            // The ASCII file has no byte-order mark.
            Assert.Equal(Encoding.ASCII.GetBytes("abc"), File.ReadAllBytes(Path.Combine(folder, "a.txt")));
            // An empty Unicode file holds only the two mark bytes.
            Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(Path.Combine(folder, "t.txt")));
            Assert.Equal(1, StoredProcedures.FindesFil(Path.Combine(folder, "a.txt")).Value);
            StoredProcedures.SletFil(Path.Combine(folder, "a.txt"));
            Assert.Equal(0, StoredProcedures.FindesFil(Path.Combine(folder, "a.txt")).Value);
        }

        [Fact]
        public void CheckSSLThumbprint_without_a_thumbprint_accepts()
        {
            // An empty thumbprint gives 1 without any certificate being checked, which fits the
            // stub, since it serves plain HTTP.
            Assert.Equal(1, StoredProcedures.CheckSSLThumbprint(stub.Url, "").Value);
        }

        [Fact]
        public void The_password_decrypts_only_with_its_own_Guid()
        {
            var guid = new Guid("11111111-2222-3333-4444-555555555555");
            // EncryptionSimpleAes takes its key from the Guid, so only the same Guid decrypts the
            // text.
            var encrypted = new EncryptionSimpleAes(guid).Encrypt("hemmelig");

            Assert.NotEqual("hemmelig", encrypted);
            Assert.Equal("hemmelig", new EncryptionSimpleAes(guid).Decrypt(encrypted));
            // The Guid differs only in its first group, and decrypting with it throws a
            // CryptographicException instead of returning other text.
            Assert.Throws<CryptographicException>(() => new EncryptionSimpleAes(new Guid("99999999-2222-3333-4444-555555555555")).Decrypt(encrypted));
        }
    }
}
