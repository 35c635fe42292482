using System;
using DataLeveringWebserviceClientClr.CLR;

namespace DataLeveringsKlientMinimalCLR
{
    /// <summary>
    /// The minimal database's client: it fetches the package that updates the minimal database to
    /// the full system, through the same service call as DataLeveringClient.OpdaterDataLeveringSystem.
    /// </summary>
    public class DataLeveringMinimalClient : DataLeveringClient
    {
        private readonly string localPath;

        public DataLeveringMinimalClient(string serviceURL, string loginNavn, string password, string domain, string databaseVersion, Guid databaseGuid, string localPath)
            : base(serviceURL, loginNavn, password, domain, databaseVersion, databaseGuid)
        {
            this.localPath = localPath;
        }

        public int OpdaterDataTransportKlientSystemDBtilFuld()
        {
            return OpdaterDataLeveringSystem(localPath).Value;
        }
    }
}
