/*
 * The data-delivery operations of the stand-in (see Program.cs for the data folder). Requests and
 * answers are the proxy's own classes from part 003, read and written with XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using DataLeveringWebserviceClientClr.serviceRefDataLeveringService2;

namespace DataLeveringServiceStub
{
    public class DataLeveringOperations
    {
        private static readonly object Lock = new object();
        private readonly string dataFolder;

        public DataLeveringOperations(string dataFolder)
        {
            this.dataFolder = dataFolder;
        }

        public Dictionary<string, Func<XmlElement, string>> All()
        {
            return new Dictionary<string, Func<XmlElement, string>>
            {
                { "ServiceStatus", op => Answer("ServiceStatus", ServiceStatus(Read<ServiceStatusRequest>(op))) },
                { "OpdaterKildeDataDatasaet", op => Answer("OpdaterKildeDataDatasaet", OpdaterKildeDataDatasaet(Read<OpdaterKildeDataDatasaetRequest>(op))) },
                { "HentDataFil", op => AnswerBytes("HentDataFil", HentDataFil(Read<HentDataFilRequest>(op))) },
                { "DataOverfoerselStatus", op => Answer("DataOverfoerselStatus", DataOverfoerselStatus(Read<DataOverfoerselStatusRequest>(op))) },
                { "RegistrerValgteDataSaet", op => Answer("RegistrerValgteDataSaet", RegistrerValgteDataSaet(Read<RegistrerValgteDataSaetRequest>(op))) },
                { "OpdaterDataLeveringSystem", op => Answer("OpdaterDataLeveringSystem", OpdaterDataLeveringSystem(Read<OpdaterDataLeveringSystemRequest>(op))) },
                { "HentAutoOpdateringDataLeveringSystemFil", op => AnswerBytes("HentAutoOpdateringDataLeveringSystemFil", HentAutoOpdateringDataLeveringSystemFil()) },
            };
        }

        private ServiceStatusResponse ServiceStatus(ServiceStatusRequest request)
        {
            var file = Path.Combine(dataFolder, "servicevindue.txt");
            var isOn = File.Exists(file) && File.ReadAllText(file).Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
            return new ServiceStatusResponse { IsServiceWindowOn = isOn, IsServiceWindowOnSpecified = true };
        }

        private OpdaterKildeDataDatasaetResponse OpdaterKildeDataDatasaet(OpdaterKildeDataDatasaetRequest request)
        {
            var response = new OpdaterKildeDataDatasaetResponse { ProcesStatusCalvilin = ProcesStatusCalvilin.FilIkkeKlar, ProcesStatusCalvilinSpecified = true, DataPakkeNummer = request.DataPakkeNummer, DataPakkeNummerSpecified = true, FuldLoadTvunget = false, FuldLoadTvungetSpecified = true };
            var systemFolder = SystemFolder(request.KildeSystemTypeID, request.SystemId);
            if (!Directory.Exists(systemFolder))
            {
                response.ProcesStatusCalvilin = ProcesStatusCalvilin.Fejlet;
                response.Besked = string.Format("Ukendt system: {0}:{1}.", request.KildeSystemTypeID, request.SystemId);
                return response;
            }

            var waiting = WaitingFile(systemFolder);
            if (waiting != null)
            {
                response.ProcesStatusCalvilin = ProcesStatusCalvilin.FilKlar;
                response.DataPakkeNummer = request.DataPakkeNummer + 1;
                response.FilNavn = Path.GetFileName(waiting);
            }
            return response;
        }

        private byte[] HentDataFil(HentDataFilRequest request)
        {
            var waiting = WaitingFile(SystemFolder(request.SystemTypeID, request.SystemID));
            if (waiting == null)
            {
                throw new FileNotFoundException("Ingen datafil venter for " + request.SystemTypeID + ":" + request.SystemID);
            }
            return File.ReadAllBytes(waiting);
        }

        private DataOverfoerselStatusResponse DataOverfoerselStatus(DataOverfoerselStatusRequest request)
        {
            lock (Lock)
            {
                File.AppendAllText(Path.Combine(dataFolder, "status.txt"), string.Format(
                    "{0};{1};{2};DataPakkeNummer={3};StatusFilOverfoersel={4};StatusDataIndlaesning={5};StatusFejlet={6};Fullload={7};{8}{9}",
                    request.DestinationDatabaseGuid, request.KildeSystemTypeID, request.SystemID, request.DataPakkeNummer, request.StatusFilOverfoersel,
                    request.StatusDataIndlaesning, request.StatusFejlet, request.Fullload, request.Medelelse, Environment.NewLine));

                var systemFolder = SystemFolder(request.KildeSystemTypeID, request.SystemID);
                var waiting = WaitingFile(systemFolder);
                if (request.StatusFilOverfoersel && !request.StatusFejlet && waiting != null)
                {
                    Directory.CreateDirectory(Path.Combine(systemFolder, "leveret"));
                    File.Move(waiting, Path.Combine(systemFolder, "leveret", Path.GetFileName(waiting)));
                }
            }
            return new DataOverfoerselStatusResponse { ErModtagetOk = true, ErModtagetOkSpecified = true };
        }

        private RegistrerValgteDataSaetResponse RegistrerValgteDataSaet(RegistrerValgteDataSaetRequest request)
        {
            var folder = Path.Combine(dataFolder, "registreringer");
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, Guid.Parse(request.DatabaseGuid) + ".txt"), new[]
            {
                "SelectedSystemIDlist=" + request.SelectedSystemIDlist,
                "DeSelectedSystemIDlist=" + request.DeSelectedSystemIDlist,
                "DatabaseNavn=" + request.DatabaseNavn,
                "ServerNavn=" + request.ServerNavn,
                "IsNewDatabase=" + request.IsNewDatabase,
                "ServiceLoginNavn=" + request.ServiceLoginNavn,
                "RemoteDatabaseVersion=" + request.RemoteDatabaseVersion,
            });
            return new RegistrerValgteDataSaetResponse { IsRegistered = true, IsRegisteredSpecified = true };
        }

        private OpdaterDataLeveringSystemResponse OpdaterDataLeveringSystem(OpdaterDataLeveringSystemRequest request)
        {
            var newest = NewestPackage();
            var isNewer = newest != null && newest.Item1 > Version.Parse(request.DatabaseVersion);
            return new OpdaterDataLeveringSystemResponse
            {
                ErOpdateringsPakkeTilgaengelig = isNewer,
                ErOpdateringsPakkeTilgaengeligSpecified = true,
                SenesteSystemVersion = newest == null ? request.DatabaseVersion : newest.Item1.ToString(),
            };
        }

        private byte[] HentAutoOpdateringDataLeveringSystemFil()
        {
            var newest = NewestPackage();
            if (newest == null)
            {
                throw new FileNotFoundException("Der er ingen opdateringspakke.");
            }
            return File.ReadAllBytes(newest.Item2);
        }

        private Tuple<Version, string> NewestPackage()
        {
            var folder = Path.Combine(dataFolder, "opdateringer");
            if (!Directory.Exists(folder))
            {
                return null;
            }
            return Directory.GetFiles(folder, "Pakke_*.zip")
                .Select(f => { Version version; return Version.TryParse(Path.GetFileNameWithoutExtension(f).Substring("Pakke_".Length), out version) ? Tuple.Create(version, f) : null; })
                .Where(p => p != null)
                .OrderByDescending(p => p.Item1)
                .FirstOrDefault();
        }

        private string SystemFolder(int kildeSystemTypeID, string systemId)
        {
            return Path.Combine(dataFolder, "systemer", kildeSystemTypeID.ToString(), systemId ?? string.Empty);
        }

        private static string WaitingFile(string systemFolder)
        {
            return Directory.Exists(systemFolder) ? Directory.GetFiles(systemFolder).OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault() : null;
        }

        private static T Read<T>(XmlElement operation)
        {
            var request = operation.ChildNodes.OfType<XmlElement>().First(e => e.LocalName == "request");
            var serializer = new XmlSerializer(typeof(T), new XmlRootAttribute("request") { Namespace = request.NamespaceURI });
            return (T)serializer.Deserialize(new XmlNodeReader(request));
        }

        private static string Answer<T>(string operation, T result)
        {
            var serializer = new XmlSerializer(typeof(T), new XmlRootAttribute(operation + "Result") { Namespace = StubServer.ServiceNamespace });
            var writer = new StringWriter();
            using (var xml = XmlWriter.Create(writer, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                serializer.Serialize(xml, result);
            }
            return writer.ToString();
        }

        private static string AnswerBytes(string operation, byte[] result)
        {
            return "<" + operation + "Result>" + Convert.ToBase64String(result) + "</" + operation + "Result>";
        }
    }
}
