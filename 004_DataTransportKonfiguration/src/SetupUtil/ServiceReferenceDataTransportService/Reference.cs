//------------------------------------------------------------------------------
// The WCF client of the central configuration service (DataTransportService) and its data types.
//------------------------------------------------------------------------------

namespace SetupUtil.ServiceReferenceDataTransportService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataSaetGruppe", Namespace="http://schemas.datacontract.org/2004/07/DataTransportService.Common.Entities")]
    public partial class DataSaetGruppe : object {
        
        /// <summary>
        /// The data sets of one source-system type, which KildeSystemType names; a member missing
        /// from the message is left null when it is deserialized.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SetupUtil.ServiceReferenceDataTransportService.DataSaet[] Datasaet { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SetupUtil.ServiceReferenceDataTransportService.KildeSystemType KildeSystemType { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataSaet", Namespace="http://schemas.datacontract.org/2004/07/DataTransportService.Common.Entities")]
    public partial class DataSaet : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int KildeSystemTypeID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Navn { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SystemId { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="KildeSystemType", Namespace="http://schemas.datacontract.org/2004/07/DataTransportService.Common.Entities")]
    public partial class KildeSystemType : object {
        
        /// <summary>
        /// DataMember has no Name here, so each member is matched on the wire by its property name,
        /// case-sensitively: KildeSystemTypeId here and KildeSystemTypeID on DataSaet are different
        /// elements.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int KildeSystemTypeId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string KildeSystemTypeNavn { get; set; }
    }
    
    /// <summary>
    /// ConfigurationName is the contract name that a client endpoint entry in the application
    /// configuration must give, so that the parameterless client constructor can find its address
    /// and binding there.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReferenceDataTransportService.IDataTransportService")]
    public interface IDataTransportService {
        
        /// <summary>
        /// Action and ReplyAction must equal the service's own for the message to be dispatched;
        /// each operation uses the pattern of tempuri.org, then the contract name, then the
        /// operation name.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataTransportService/Ping", ReplyAction="http://tempuri.org/IDataTransportService/PingResponse")]
        bool Ping();
        
        /// <summary>
        /// The out parameter travels in the reply message, so one round trip gives the caller both
        /// the bool and the status text.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataTransportService/CheckProgramVersion", ReplyAction="http://tempuri.org/IDataTransportService/CheckProgramVersionResponse")]
        bool CheckProgramVersion(string programVersion, string databaseGuid, out string status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataTransportService/HentKildeDataList", ReplyAction="http://tempuri.org/IDataTransportService/HentKildeDataListResponse")]
        SetupUtil.ServiceReferenceDataTransportService.DataSaetGruppe[] HentKildeDataList(string userName);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DataTransportServiceClient : System.ServiceModel.ClientBase<SetupUtil.ServiceReferenceDataTransportService.IDataTransportService>, SetupUtil.ServiceReferenceDataTransportService.IDataTransportService {
        
        /// <summary>
        /// Reads endpoint, binding and address from configuration under the contract's
        /// ConfigurationName; ExtDataUtil.HentWebServiceEndpoint builds one only to read that
        /// endpoint's address.
        /// </summary>
        public DataTransportServiceClient() {
        }
        
        public bool Ping() {
            // Each call blocks until the reply arrives, and service faults and transport failures
            // are thrown from here to the caller.
            return base.Channel.Ping();
        }
        
        public bool CheckProgramVersion(string programVersion, string databaseGuid, out string status) {
            return base.Channel.CheckProgramVersion(programVersion, databaseGuid, out status);
        }
        
        public SetupUtil.ServiceReferenceDataTransportService.DataSaetGruppe[] HentKildeDataList(string userName) {
            return base.Channel.HentKildeDataList(userName);
        }
    }
}
