/*
 * The configuration service's operations of the stand-in (see Program.cs for the data folder):
 *   programversion.txt        the newest program version of the setup wizard
 *   kildedata/<user>.txt      the user's data sets, one "KildeSystemTypeId;KildeSystemTypeNavn;SystemId;Navn" a line
 * The answers are written in the data contract form that the wizard's WCF client reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace DataLeveringServiceStub
{
    public class KonfigurationOperations
    {
        private static readonly XNamespace Entities = "http://schemas.datacontract.org/2004/07/DataTransportService.Common.Entities";
        private readonly string dataFolder;

        public KonfigurationOperations(string dataFolder)
        {
            this.dataFolder = dataFolder;
        }

        public void AddTo(Dictionary<string, Func<XmlElement, string>> operations)
        {
            operations.Add("Ping", op => "<PingResult>true</PingResult>");
            operations.Add("CheckProgramVersion", CheckProgramVersion);
            operations.Add("HentKildeDataList", HentKildeDataList);
        }

        private string CheckProgramVersion(XmlElement operation)
        {
            var sent = Version.Parse(Value(operation, "programVersion"));
            var newest = Version.Parse(File.ReadAllText(Path.Combine(dataFolder, "programversion.txt")).Trim());
            var ok = sent >= newest;
            var status = ok
                ? string.Format("Programversion {0} er den seneste.", sent)
                : string.Format("Programversion {0} er ældre end den seneste version {1}.", sent, newest);
            return new XElement(XName.Get("CheckProgramVersionResult", StubServer.ServiceNamespace), ok).ToString()
                 + new XElement(XName.Get("status", StubServer.ServiceNamespace), status).ToString();
        }

        private string HentKildeDataList(XmlElement operation)
        {
            var file = Path.Combine(dataFolder, "kildedata", Value(operation, "userName") + ".txt");
            var rows = File.Exists(file)
                ? File.ReadAllLines(file).Where(l => l.Trim().Length > 0).Select(l => l.Split(';')).ToList()
                : new List<string[]>();

            var groups = rows.GroupBy(r => new { Id = r[0], Navn = r[1] }).Select(g =>
                new XElement(Entities + "DataSaetGruppe",
                    new XElement(Entities + "Datasaet", g.Select(r =>
                        new XElement(Entities + "DataSaet",
                            new XElement(Entities + "KildeSystemTypeID", r[0]),
                            new XElement(Entities + "Navn", r[3]),
                            new XElement(Entities + "SystemId", r[2])))),
                    new XElement(Entities + "KildeSystemType",
                        new XElement(Entities + "KildeSystemTypeId", g.Key.Id),
                        new XElement(Entities + "KildeSystemTypeNavn", g.Key.Navn))));

            return new XElement(XName.Get("HentKildeDataListResult", StubServer.ServiceNamespace), groups).ToString(SaveOptions.DisableFormatting);
        }

        private static string Value(XmlElement operation, string name)
        {
            return operation.ChildNodes.OfType<XmlElement>().First(e => e.LocalName == name).InnerText;
        }
    }
}
