/*
 * Wraps a SOAP data-delivery service for use from SQL Server CLR code. The constructor decrypts
 * the stored password with a key built from the database GUID and sets up one proxy. Each public
 * method builds a request tagged with that GUID, calls the service and maps the outcome to an
 * integer status: 1 or 0 on success, negative on failure. OpdaterKildeData drives a package round
 * trip: ask for the package state, download and save the file when it is ready, then report
 * reception back through the shared status call. Every method appends diagnostics to FejlTekst,
 * which only the constructor resets, so text accumulates across calls on one instance.
 */
using System;
using System.Net;
using System.Web.Services.Protocols;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;
using System.IO;
using DataLeveringsKlientMinimalCLR;
using DataLeveringWebserviceClientClr.serviceRefDataLeveringService2;

namespace DataLeveringWebserviceClientClr.CLR
{
    public class DataLeveringClient
    {
        /// <summary>
        /// Kept only so HentFejlTekstDetaljer can echo it into error text; the proxy receives its
        /// own copy of the URL in the constructor.
        /// </summary>
        private readonly string serviceURL;
        /// <summary>
        /// Sent as ServiceLoginNavn on registration and echoed in error details.
        /// </summary>
        private readonly string systemBrugerNavn;
        /// <summary>
        /// The client's current version, sent with source-data, registration and update requests so
        /// the service can compare it with its latest.
        /// </summary>
        private readonly string databaseVersion;
        /// <summary>
        /// Identifies this database in every request, keys the password decryption and names the
        /// subfolder that downloaded data files go into.
        /// </summary>
        private readonly Guid databaseGuid;
        private readonly string domain;

        /// <summary>
        /// Running diagnostic log for the instance. Methods append to it and never clear it, so
        /// after three calls it holds the text of all three; out parameters receive a copy of the
        /// whole accumulated string.
        /// </summary>
        public string FejlTekst { get; private set; }
        /// <summary>
        /// Filled only by OpdaterDataLeveringSystem from the service's latest system version; it
        /// also names the update package file.
        /// </summary>
        public string DatabaseVersionNy { get; private set; }
        

        /// <summary>
        /// The single proxy shared by all calls, configured once with URL, timeout and credentials.
        /// </summary>
        private readonly DataLeveringService dataLeveringService;

        public DataLeveringClient(string serviceURL
                                , string systemBrugerNavn
                                , string systemPassword
                                , string domain
                                , string databaseVersion
                                , Guid databaseGuid)
        {
            this.domain = domain;
            this.serviceURL = serviceURL;
            this.systemBrugerNavn = systemBrugerNavn;
            this.databaseVersion = databaseVersion;
            this.databaseGuid = databaseGuid;

            // The decryptor is constructed from the database GUID, so a password encrypted for one
            // database GUID is decrypted here with that same GUID.
            var encrypter = new EncryptionSimpleAes(databaseGuid);
            dataLeveringService = new DataLeveringService();
            dataLeveringService.Url = serviceURL;
            // The systemPassword argument arrives in encrypted form; only the decrypted value goes
            // into the network credential.
            var simplePassword = encrypter.Decrypt(systemPassword);

            var credentials = GetCredentialsNy(systemBrugerNavn, simplePassword, domain);
            // The value is in milliseconds, so each service call may run for up to one hour before
            // timing out.
            dataLeveringService.Timeout = 3600000;
            dataLeveringService.Credentials = credentials;
            FejlTekst = string.Empty;
        }

        public SqlInt32 CheckServiceWindow(out SqlBoolean erServiceKlar, out SqlString fejlTekst)
        {
            // Out parameters must be assigned on every path; false is the default until the
            // service reports a closed service window.
            erServiceKlar = false;

            try
            {
                ServiceStatusRequest request = new ServiceStatusRequest();
                request.DestinationDatabaseGuid = databaseGuid.ToString();

                var response = dataLeveringService.ServiceStatus(request);
                // The Specified flag tells whether the response carried the boolean at all.
                // Without it the service is treated as not ready, so a missing value never counts
                // as ready.
                if (response.IsServiceWindowOnSpecified)
                {
                    // Ready means the service window is not on: IsServiceWindowOn = true gives
                    // erServiceKlar = false.
                    erServiceKlar = !response.IsServiceWindowOn;
                    FejlTekst += "IsServiceWindowOn: " + response.IsServiceWindowOn.ToString();
                }
                else
                {
                    FejlTekst += "!IsServiceWindowOnSpecified! (=false).";
                }

                fejlTekst = FejlTekst;
                // A return of 1 only means the call succeeded; readiness is in erServiceKlar.
                return 1;
            }
            catch (Exception e)
            {
                FejlTekst += string.Format("Der opstod en fejl ifb. med kald til ServiceStatus.");
                FejlTekst += e;
                fejlTekst = FejlTekst;
                erServiceKlar = false;
                return -1;
            }
        }

        /// <summary>
        /// Returns -1 when the service call or the handling fails, the download status (1 saved, -1
        /// or -2 failed) when a file was ready, and 0 for any other package state. filStatus
        /// carries the same download status, or 0 when nothing was downloaded.
        /// </summary>
        public int OpdaterKildeData(string dataDirectory, string systemID, string kildeSystemTypeID, bool isFullLoad, int dataPakkeNummer, out SqlInt32 dataPakkeNummerNyt, out SqlString filNavn, out SqlInt32 filStatus, out SqlBoolean isTvungetFuldLoad)
        {
            FejlTekst += string.Format("Opdater kildedata for: systemID:kildeSystemTypeID = {0}:{1}", systemID, kildeSystemTypeID);
            // This conversion sits outside every try block, so a non-numeric kildeSystemTypeID
            // throws straight to the caller instead of producing -1.
            int kildeSystemTypeIDasInt = Convert.ToInt32(kildeSystemTypeID); // parse to int since it is an enum on "WCF-side"

            int statusReturn = 0;

            // some default/base values
            filStatus = -1;
            filNavn = string.Empty;

            // the pakkeNummer is sent to the service
            OpdaterKildeDataDatasaetRequest request = new OpdaterKildeDataDatasaetRequest();
            request.FullLoadRequest = isFullLoad;
            // Each XxxSpecified flag is set to true so the serializer actually sends the matching
            // value-type field.
            request.FullLoadRequestSpecified = true;
            request.DatabaseGuid = databaseGuid.ToString();
            request.SystemId = systemID;
            request.DatabaseVersion = databaseVersion;
            request.KildeSystemTypeID = kildeSystemTypeIDasInt;
            request.KildeSystemTypeIDSpecified = true;
            request.DataPakkeNummer = dataPakkeNummer;
            request.DataPakkeNummerSpecified = true;

            OpdaterKildeDataDatasaetResponse response;

            // Call service
            try
            {
                // A failure here returns before any file or status work, with dataPakkeNummerNyt =
                // -1 as the marker.
                response = dataLeveringService.OpdaterKildeDataDatasaet(request);
                // The service may hand back a different package number than the one requested; the
                // caller gets the service's number.
                dataPakkeNummerNyt = response.DataPakkeNummer;
                isTvungetFuldLoad = response.FuldLoadTvunget;
            }
            catch (Exception e)
            {
                FejlTekst += string.Format("\nDer opstod en fejl ved kald af service. \n\tInfo om exception: '{0}'.", e);
                filNavn = string.Empty;
                dataPakkeNummerNyt = -1;
                isTvungetFuldLoad = false;
                return -1;
            }

            try
            {

                // Stays 0 unless a file is downloaded, so for states such as Afvent the method
                // returns 0 and filStatus becomes 0, not the default -1.
                int statusFilModtaget = 0;
                var filnavn = string.Empty;
                // The service's name, unless the Fejlet branch below marks the package as failed.
                filNavn = response.FilNavn;
                // Only FilKlar triggers a download and Fejlet an error. Every other
                // ProcesStatusCalvilin value leaves the file status at its default.
                if (response.ProcesStatusCalvilin == ProcesStatusCalvilin.FilKlar)
                {
                    filnavn = HentOgGemKildeDataPakke(dataDirectory, response, systemID, kildeSystemTypeIDasInt, ref statusFilModtaget);
                    statusReturn = statusFilModtaget;
                    // Reception is reported with the package number from the response, and the
                    // saved path goes into the message text.
                    SendFilModtagetStatus(systemID, kildeSystemTypeIDasInt, response.DataPakkeNummer, "modtagetFilnavn='" + filnavn + "'", false, isFullLoad);
                }
                else if (response.ProcesStatusCalvilin == ProcesStatusCalvilin.Fejlet)
                {
                    FejlTekst += string.Format("\nDer opstod en fejl på remote server; '{0}'.", response.Besked);
                    statusReturn = -1;
                    filNavn = "fejlet";
                }

                // Overwrites the -1 default on every path that reaches here.
                filStatus = statusFilModtaget;
            }
            catch (Exception e)
            {
                // SqlContext.Pipe.Send writes the message to the SQL session that called the
                // procedure, in addition to appending it to FejlTekst.
                SqlContext.Pipe.Send(string.Format("\nDer opstod en fejl: \n\tInfo om exception: '{0}'.", e));
                FejlTekst += string.Format("\nDer opstod en fejl: \n\tInfo om exception: '{0}'.", e);
                // The error path reports the failure to the service with statusFejlet = true and
                // the full accumulated FejlTekst as the message.
                SendFilModtagetStatus(systemID, kildeSystemTypeIDasInt, response.DataPakkeNummer, string.Format("Fejltekst på klient: ='{0}'", FejlTekst), true, isFullLoad);
                filNavn = "";
                statusReturn = -1;
            }

            return statusReturn;
        }

        /// <summary>
        /// Downloads the package bytes for the package number in the response and saves them under
        /// the service-supplied file name. statusFilModtaget ends as 1 when saved, -1 on a save or
        /// general error and -2 on a SOAP fault.
        /// </summary>
        private string HentOgGemKildeDataPakke(string dataDirectory, OpdaterKildeDataDatasaetResponse response, string systemID, int kildeSystemTypeIDasInt, ref int statusFilModtaget)
        {
            string filnavn;

            try
            {
                HentDataFilRequest request = new HentDataFilRequest();
                request.DataPakkeNummer = response.DataPakkeNummer;
                request.DataPakkeNummerSpecified = true;
                request.DestinationDatabaseGuid = databaseGuid.ToString();
                request.SystemTypeID = kildeSystemTypeIDasInt;
                request.SystemTypeIDSpecified = true;
                request.SystemID = systemID;

                var fileByteStream = dataLeveringService.HentDataFil(request);
                // GemFilTilDisk handles its own errors and sets the status, so save failures do
                // not reach the catch blocks below.
                filnavn = GemFilTilDisk(dataDirectory, response.FilNavn, fileByteStream, out statusFilModtaget);
            }
            catch (SoapException e)
            {
                FejlTekst += string.Format("Modtaget response.DataPakkeNummer: {0}.", response.DataPakkeNummer);
                FejlTekst += string.Format("\nDer opstod en (SOAP) fejl ved overførsel af datafil: \n\tInfo om exception: '{0}'.", e);
                // Both failure paths return the literal name "fejlet.txt", which then appears in
                // the reception message sent to the service.
                filnavn = "fejlet.txt";
                statusFilModtaget = -2;
            }
            catch (Exception e)
            {
                FejlTekst += string.Format("\nDer opstod en fejl ved hentning af datafil: \n\tInfo om exception: '{0}'.", e);
                filnavn = "fejlet.txt";
                statusFilModtaget = -1;
            }

            return filnavn;
        }

        /// <summary>
        /// Public wrapper for reporting the outcome of loading a package: 1 when the service
        /// confirms receipt, otherwise -1. fejlTekst receives the accumulated log either way.
        /// </summary>
        public int SendFileLoadedStatus(string systemID
                                     , int kildeSystemTypeID
                                     , int dataPakkeNummer
                                     , bool statusDataIndlaesning
                                     , string message
                                     , bool isFullLoad
                                      , out SqlString fejlTekst)
        {
            int returnStatus = 0;

            var isAccepted = SendFileLoadedStatus(systemID, kildeSystemTypeID, dataPakkeNummer, statusDataIndlaesning, message, isFullLoad);
                        
            fejlTekst = this.FejlTekst;

            if (isAccepted)
                returnStatus = 1;
            else
                returnStatus = -1;

            return returnStatus;
        }

        private bool SendFileLoadedStatus(string systemID, int kildeSystemTypeID, int dataPakkeNummer, bool statusDataIndlaesning, string message, bool isFullLoad)
        {
            // A successful load (true) is sent as statusFejlet = false, and a failed load (false)
            // as true.
            bool statusFejlet = !statusDataIndlaesning;
            // The two flags passed here mark a data-load report (file transfer false, data load
            // true), the opposite of SendFilModtagetStatus.
            return SendDataPakkeStatus(systemID, kildeSystemTypeID, dataPakkeNummer, false, true, message, statusFejlet, isFullLoad);
        }

        private bool SendFilModtagetStatus(string systemID, int kildeSystemTypeIDasInt, int dataPakkeNummer, string message, bool statusFejlet, bool isFullLoad)
        {
            // Marks a file-transfer report: the transfer flag is true and the load flag false.
            return SendDataPakkeStatus(systemID, kildeSystemTypeIDasInt, dataPakkeNummer, true, false, message, statusFejlet, isFullLoad);
        }

        /// <summary>
        /// Common sender for both package status reports. It returns the service's ErModtagetOk
        /// only when the response carries that value, and false when it is absent or the call
        /// throws.
        /// </summary>
        private bool SendDataPakkeStatus(string systemID, int kildeSystemTypeIDasInt, int dataPakkeNummer, bool statusFilOverfoersel, bool statusDataIndlaesning, string message, bool statusFejlet, bool isFullLoad)
        {
            try
            {
                DataOverfoerselStatusRequest request = new DataOverfoerselStatusRequest();
                request.KildeSystemTypeID = kildeSystemTypeIDasInt;
                request.KildeSystemTypeIDSpecified = true;
                request.SystemID = systemID;
                request.DestinationDatabaseGuid = databaseGuid.ToString();
                request.DataPakkeNummer = dataPakkeNummer;
                request.DataPakkeNummerSpecified = true;
                request.StatusFilOverfoersel = statusFilOverfoersel;
                request.StatusFilOverfoerselSpecified = true;
                request.StatusDataIndlaesning = statusDataIndlaesning;
                request.StatusDataIndlaesningSpecified = true;
                request.StatusFejlet = statusFejlet;
                request.StatusFejletSpecified = true;
                request.Fullload = isFullLoad;
                request.FullloadSpecified = true;
                request.Medelelse = message;

                var response = dataLeveringService.DataOverfoerselStatus(request);
                if (response.ErModtagetOkSpecified)
                    return response.ErModtagetOk;

                return false;
            }
            catch (Exception e)
            {
                FejlTekst += string.Format("Der opstod en fejl ved servicekald DataOverfoerselStatus. Exception detaljer: '{0}'.", e);
                FejlTekst += string.Format("KildeSystemTypeID: {0}, SystemID: {1}, DataPakkeNummer: {2}.", kildeSystemTypeIDasInt, systemID, dataPakkeNummer);
                // Configuration and identity context is added after the exception text so the log
                // shows which URL, login and version the call used.
                FejlTekst += this.HentFejlTekstDetaljer();
                return false;
            }
        }

        private bool SendStatus()
        {
            SendStatusRequest request = new SendStatusRequest();
            request.DatabaseGuid = databaseGuid.ToString();
            bool resultSpecified;
            bool result;
            // The service call fills both result and resultSpecified through out parameters; only
            // result is returned.
            dataLeveringService.SendStatus(request, out result, out resultSpecified);
            return result;
        }

        /// <summary>
        ///   Asks the central service whether an update package exists for the database.
        ///   If one is available, it is downloaded and saved in localPath (unless it already exists there).
        /// </summary>
        /// <param name="localPath">folder where the update package is saved</param>
        /// <returns>1 when the package was downloaded, 0 when nothing was downloaded, negative on error.</returns>
        public SqlInt32 OpdaterDataLeveringSystem(string localPath)
        {
            SqlInt32 returnValue = 0;

            OpdaterDataLeveringSystemRequest request = new OpdaterDataLeveringSystemRequest();
            request.DatabaseVersion = databaseVersion;
            request.DatabaseGuid = databaseGuid.ToString();
            OpdaterDataLeveringSystemResponse response;
            try
            {
                response = dataLeveringService.OpdaterDataLeveringSystem(request);
                // Recorded before the package check, so the latest version is available even when
                // no package is offered.
                DatabaseVersionNy = response.SenesteSystemVersion;
            }
            catch (Exception e)
            {
                returnValue = -1;
                FejlTekst += string.Format("Der opstod en fejl ved servicekald OpdaterDataLeveringSystem. Exception detaljer: '{0}'.", e);
                FejlTekst += this.HentFejlTekstDetaljer();
                return returnValue;
            }

            if (response.ErOpdateringsPakkeTilgaengelig)
            {
                string fullFilenameOpdateringsPakke = Path.Combine(localPath, "Pakke_" + DatabaseVersionNy + ".zip");
                FejlTekst += " Der er en opdateringspakke klar (ErOpdateringsPakkeTilgaengelig=true). ";
                FejlTekst += " fullFilenameOpdateringsPakke= " + fullFilenameOpdateringsPakke;
                // The version string comes from the service, so a value containing path parts such
                // as "..\" could point outside localPath; such a path returns -1 without
                // downloading.
                if (!LiggerIMappe(localPath, fullFilenameOpdateringsPakke))
                {
                    FejlTekst += " Filnavnet for opdateringspakken ligger uden for mappen '" + localPath + "'. ";
                    return -1;
                }
                returnValue = HentOgGemFileStream(fullFilenameOpdateringsPakke);
            }

            return returnValue;
        }

        /// <summary>
        /// Returns 1 when the file was downloaded and written, 0 when it already exists locally, -1
        /// when the service call or the write fails, and -2 when an error occurs outside those
        /// steps, for example an invalid path in FileInfo.
        /// </summary>
        private SqlInt32 HentOgGemFileStream(string fullFilenameOpdateringsPakke)
        {
            SqlInt32 returnValue = 0;
            try
            {
                var localFile = new FileInfo(fullFilenameOpdateringsPakke);
                FejlTekst += "fullFilenameOpdateringsPakke: " + fullFilenameOpdateringsPakke;

                HentAutoOpdateringDataLeveringSystemFilRequest request = new HentAutoOpdateringDataLeveringSystemFilRequest();
                request.DatabaseVersion = databaseVersion;
                // The request carries only version and GUID, not the file name; the service
                // chooses which package bytes to return.
                request.DatabaseGuid = databaseGuid.ToString();

                // An existing file is never re-fetched or overwritten, so a file already at that
                // path stays as it is.
                if (!localFile.Exists)
                {
                    try
                    {
                        var fileContent = dataLeveringService.HentAutoOpdateringDataLeveringSystemFil(request);
                        // The folder is created only when missing, so the write below has a target
                        // directory.
                        if (!localFile.Directory.Exists)
                        {
                            Directory.CreateDirectory(localFile.Directory.FullName);
                        }

                        File.WriteAllBytes(localFile.FullName, fileContent);
                        returnValue = 1;
                    }
                    catch (System.Web.Services.Protocols.SoapException e)
                    {
                        returnValue = -1;
                        FejlTekst += "\n";
                        FejlTekst += string.Format("Der opstod en fejl ved servicekald HentAutoOpdateringDataLeveringSystemFil '{0}'.", fullFilenameOpdateringsPakke);
                        FejlTekst += string.Format("\nException detaljer: '{0}'.", e);
                        FejlTekst += this.HentFejlTekstDetaljer();
                    }
                    catch (Exception e)
                    {
                        returnValue = -1;
                        FejlTekst += "\n";
                        FejlTekst += string.Format("Der opstod en fejl ved servicekald HentAutoOpdateringDataLeveringSystemFil. Exception detaljer: '{0}'.", e);
                        FejlTekst += this.HentFejlTekstDetaljer();
                    }
                }
                else
                {
                    FejlTekst += "Filen findes allerede, så den hentes ikke igen!";
                }
            }
            catch (Exception e)
            {
                returnValue = -2;
                FejlTekst += string.Format("Der opstod en ukendt fejl forsøg på hentning af opdateringspakke. Exception detaljer: '{0}'.", e);
                FejlTekst += this.HentFejlTekstDetaljer();
            }
            return returnValue;
        }

        /// <summary>
        /// Returns 1 only when the service reports the registration as done, otherwise -1. On an
        /// exception, fejlTekst holds the exception text; otherwise it stays "N/A", and the
        /// FejlTekst property is left unchanged.
        /// </summary>
        public SqlInt32 RegistrerValgteDataSaet(bool isNewDatabase, string selectedSystemIDs, string databaseNavn, string serverNavn, out SqlString fejlTekst)
        {
            // out var
            fejlTekst = "N/A";
            var isRegistered = false;

            try
            {
                RegistrerValgteDataSaetRequest request = new RegistrerValgteDataSaetRequest();
                request.IsNewDatabase = isNewDatabase;
                request.IsNewDatabaseSpecified = true;

                request.DatabaseGuid = databaseGuid.ToString();
                request.DatabaseNavn = databaseNavn;
                request.ServerNavn = serverNavn;
                request.SelectedSystemIDlist = selectedSystemIDs;
                // No deselected systems are sent from this entry point; the list is always empty.
                request.DeSelectedSystemIDlist = "";
                request.ServiceLoginNavn = systemBrugerNavn;
                request.RemoteDatabaseVersion = databaseVersion;

                RegistrerValgteDataSaetResponse response = dataLeveringService.RegistrerValgteDataSaet(request);
                isRegistered = response.IsRegistered;
            }
            catch (Exception e)
            {
                fejlTekst = e.ToString();
                return -1;
            }

            if (isRegistered)
                return 1;
            else
                return -1;
        }

        /// <summary>
        /// Writes the bytes to dataDirectory\&lt;database GUID&gt;\filnavn and returns that path.
        /// statusFilGem is 1 on success and -1 on any failure, including a name that escapes the
        /// GUID folder.
        /// </summary>
        private string GemFilTilDisk(string dataDirectory, string filnavn, byte[] fileByteStream, out int statusFilGem)
        {
            this.FejlTekst += " GemFilTilDisk... ";
            string fullFileName = string.Empty;
            try
            {
                string filePath = Path.Combine(dataDirectory, databaseGuid.ToString());
                fullFileName = Path.Combine(filePath, filnavn);
                // A service-supplied name such as "..\x.txt" resolves outside the GUID folder and
                // is rejected before any directory or file is created.
                if (!LiggerIMappe(filePath, fullFileName))
                {
                    throw new IOException(string.Format("Filnavnet '{0}' ligger uden for mappen '{1}'.", filnavn, filePath));
                }
                // CreateDirectory does nothing when the folder exists, so a repeated download for
                // the same GUID reuses it.
                Directory.CreateDirectory(filePath);

                File.WriteAllBytes(fullFileName, fileByteStream);
                statusFilGem = 1;
            }
            catch (Exception e)
            {
                FejlTekst += string.Format("\nDer opstod en fejl ved gem af datafil {1} {2}: \n\tInfo om exception: '{0}'.", e, dataDirectory, filnavn);
                statusFilGem = -1;
            }

            // On failure this is still the combined path when that was built, or an empty string
            // when Path.Combine itself threw.
            return fullFileName;
        }

        /// <summary>
        /// Tells whether fuldSti resolves to a location inside mappe. Both paths are made absolute
        /// first, so ".." segments are resolved before the comparison.
        /// </summary>
        private static bool LiggerIMappe(string mappe, string fuldSti)
        {
            try
            {
                // The trailing separator keeps sibling names from matching: with mappe "C:\data",
                // the base is "C:\data\", so "C:\database\f" fails while "C:\data\f" passes. An
                // empty or null mappe means the current directory.
                string basis = Path.GetFullPath(string.IsNullOrEmpty(mappe) ? "." : mappe)
                                   .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                               + Path.DirectorySeparatorChar;
                // The comparison ignores case, as Windows paths do.
                return Path.GetFullPath(fuldSti).StartsWith(basis, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Any path that cannot be resolved, such as a null path or one with invalid
                // characters, counts as outside the folder.
                return false;
            }
        }

        private ICredentials GetCredentialsNy(string systemBrugerNavn, string systemPassword, string domain)
        {
            return new NetworkCredential(systemBrugerNavn, systemPassword, domain);
        }


        /// <summary>
        /// Builds a block of context for error logs: service URL, login, domain, version, working
        /// directory and the Windows identity the code runs under.
        /// </summary>
        private string HentFejlTekstDetaljer()
        {
            return System.Environment.NewLine
                 + "\nServiceURL:" + this.serviceURL
                 + "\nLogin:" + this.systemBrugerNavn
                 + "\nDomain:" + this.domain
                 + "\ndatabaseVersion:" + this.databaseVersion
                 + "\n CurrentDirectory:" + Environment.CurrentDirectory
                 + "\nUser:" + System.Security.Principal.WindowsIdentity.GetCurrent().Name
                 + "\n";
        }

    }
}
