using System.ServiceModel.Description;
using SetupUtil.Data;
using SetupUtil.ServiceReferenceDataTransportService;

namespace SetupUtil.Util
{
    /// <summary>Reaches the central configuration service named by the endpoint in the settings.</summary>
    public static class ExtDataUtil
    {
        public static ServiceEndpoint HentWebServiceEndpoint()
        {
            return new DataTransportServiceClient().Endpoint;
        }

        /// <summary>An agent that logs in with the user name and password typed in the wizard.</summary>
        public static DataLeveringServiceAgent HentDataLeveringServiceAgent()
        {
            var state = StateEntity.Current;
            return new DataLeveringServiceAgent(state.ServerBrugernavn, state.ServerPassword, state.ServerDomain);
        }
    }
}
