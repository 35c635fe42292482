using System.Threading;
using SetupUtil.ServiceReferenceDataTransportService;

namespace SetupUtil.Data
{
    /// <summary>Calls the central configuration service with the user's login.</summary>
    public class DataLeveringServiceAgent
    {
        private readonly string brugernavn;
        private readonly string password;
        private readonly string domain;

        public DataLeveringServiceAgent(string brugernavn, string password, string domain)
        {
            this.brugernavn = brugernavn;
            this.password = password;
            this.domain = domain;
        }

        public bool PingWebservice()
        {
            return Call(client => client.Ping());
        }

        public bool CheckProgramVersion(string programVersion, System.Guid databaseGuid, out string status)
        {
            string svar = null;
            var ok = Call(client => client.CheckProgramVersion(programVersion, databaseGuid.ToString(), out svar));
            status = svar;
            return ok;
        }

        public DataSaetGruppe[] HentKildeDataList(string userName)
        {
            return Call(client => client.HentKildeDataList(userName));
        }

        /// <summary>
        /// Closes the client after a call; after a failure it is aborted, so the call's own exception
        /// is the one thrown. The call runs without the window's synchronization context: the window
        /// waits for the answer, so nothing of the call may wait for the window.
        /// </summary>
        private T Call<T>(System.Func<DataTransportServiceClient, T> call)
        {
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            var client = NewClient();
            try
            {
                var result = call(client);
                client.Close();
                return result;
            }
            catch
            {
                client.Abort();
                throw;
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        private DataTransportServiceClient NewClient()
        {
            var client = new DataTransportServiceClient();
            client.ClientCredentials.UserName.UserName = string.IsNullOrEmpty(domain) ? brugernavn : domain + "\\" + brugernavn;
            client.ClientCredentials.UserName.Password = password;
            return client;
        }
    }
}
