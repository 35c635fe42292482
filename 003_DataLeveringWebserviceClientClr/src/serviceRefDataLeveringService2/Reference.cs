namespace DataLeveringWebserviceClientClr.serviceRefDataLeveringService2 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.57.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/DataLeveringService.Common.Entities.Service" +
        "")]
    public class OpdaterKildeDataDatasaetRequest {
        
        private int dataPakkeNummerField;
        
        private bool dataPakkeNummerFieldSpecified;
        
        private System.Nullable<System.DateTime> dataPakkeTidsstempelField;
        
        private bool dataPakkeTidsstempelFieldSpecified;
        
        private string databaseGuidField;
        
        private string databaseVersionField;
        
        private bool fullLoadRequestField;
        
        private bool fullLoadRequestFieldSpecified;
        
        private int kildeSystemTypeIDField;
        
        private bool kildeSystemTypeIDFieldSpecified;
        
        private string systemIdField;
        
        /// <remarks/>
        public int DataPakkeNummer {
            get {
                return this.dataPakkeNummerField;
            }
            set {
                this.dataPakkeNummerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataPakkeNummerSpecified {
            get {
                return this.dataPakkeNummerFieldSpecified;
            }
            set {
                this.dataPakkeNummerFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> DataPakkeTidsstempel {
            get {
                return this.dataPakkeTidsstempelField;
            }
            set {
                this.dataPakkeTidsstempelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataPakkeTidsstempelSpecified {
            get {
                return this.dataPakkeTidsstempelFieldSpecified;
            }
            set {
                this.dataPakkeTidsstempelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string DatabaseGuid {
            get {
                return this.databaseGuidField;
            }
            set {
                this.databaseGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DatabaseVersion {
            get {
                return this.databaseVersionField;
            }
            set {
                this.databaseVersionField = value;
            }
        }
        
        /// <remarks/>
        public bool FullLoadRequest {
            get {
                return this.fullLoadRequestField;
            }
            set {
                this.fullLoadRequestField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FullLoadRequestSpecified {
            get {
                return this.fullLoadRequestFieldSpecified;
            }
            set {
                this.fullLoadRequestFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int KildeSystemTypeID {
            get {
                return this.kildeSystemTypeIDField;
            }
            set {
                this.kildeSystemTypeIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KildeSystemTypeIDSpecified {
            get {
                return this.kildeSystemTypeIDFieldSpecified;
            }
            set {
                this.kildeSystemTypeIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SystemId {
            get {
                return this.systemIdField;
            }
            set {
                this.systemIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.57.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/DataLeveringService.Common.Entities.Service" +
        "")]
    public class ServiceStatusResponse {
        
        private bool isServiceWindowOnField;
        
        private bool isServiceWindowOnFieldSpecified;
        
        private System.DateTime serviceWindowEndField;
        
        private bool serviceWindowEndFieldSpecified;
        
        private int serviceWindowHoursField;
        
        private bool serviceWindowHoursFieldSpecified;
        
        /// <remarks/>
        public bool IsServiceWindowOn {
            get {
                return this.isServiceWindowOnField;
            }
            set {
                this.isServiceWindowOnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsServiceWindowOnSpecified {
            get {
                return this.isServiceWindowOnFieldSpecified;
            }
            set {
                this.isServiceWindowOnFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ServiceWindowEnd {
            get {
                return this.serviceWindowEndField;
            }
            set {
                this.serviceWindowEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServiceWindowEndSpecified {
            get {
                return this.serviceWindowEndFieldSpecified;
            }
            set {
                this.serviceWindowEndFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int ServiceWindowHours {
            get {
                return this.serviceWindowHoursField;
            }
            set {
                this.serviceWindowHoursField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServiceWindowHoursSpecified {
            get {
                return this.serviceWindowHoursFieldSpecified;
            }
            set {
                this.serviceWindowHoursFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.57.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/DataLeveringService.Common.Entities.Service" +
        "")]
    public class ServiceStatusRequest {
        
        private string destinationDatabaseGuidField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DestinationDatabaseGuid {
            get {
                return this.destinationDatabaseGuidField;
            }
            set {
                this.destinationDatabaseGuidField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.57.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/DataLeveringService.Common.Entities.Service" +
        "")]
    public class OpdaterKildeDataDatasaetResponse {
        
        private string beskedField;
        
        private int dataPakkeNummerField;
        
        private bool dataPakkeNummerFieldSpecified;
        
        private string filNavnField;
        
        private bool fuldLoadTvungetField;
        
        private bool fuldLoadTvungetFieldSpecified;
        
        private ProcesStatusCalvilin procesStatusCalvilinField;
        
        private bool procesStatusCalvilinFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Besked {
            get {
                return this.beskedField;
            }
            set {
                this.beskedField = value;
            }
        }
        
        /// <remarks/>
        public int DataPakkeNummer {
            get {
                return this.dataPakkeNummerField;
            }
            set {
                this.dataPakkeNummerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataPakkeNummerSpecified {
            get {
                return this.dataPakkeNummerFieldSpecified;
            }
            set {
                this.dataPakkeNummerFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FilNavn {
            get {
                return this.filNavnField;
            }
            set {
                this.filNavnField = value;
            }
        }
        
        /// <remarks/>
        public bool FuldLoadTvunget {
            get {
                return this.fuldLoadTvungetField;
            }
            set {
                this.fuldLoadTvungetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FuldLoadTvungetSpecified {
            get {
                return this.fuldLoadTvungetFieldSpecified;
            }
            set {
                this.fuldLoadTvungetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ProcesStatusCalvilin ProcesStatusCalvilin {
            get {
                return this.procesStatusCalvilinField;
            }
            set {
                this.procesStatusCalvilinField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProcesStatusCalvilinSpecified {
            get {
                return this.procesStatusCalvilinFieldSpecified;
            }
            set {
                this.procesStatusCalvilinFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.57.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/DataLeveringService.Common.Entities.Service" +
        "")]
    public class HentDataFilRequest {
        
        private int dataPakkeNummerField;
        
        private bool dataPakkeNummerFieldSpecified;
        
        private string destinationDatabaseGuidField;
        
        private string systemIDField;
        
        private int systemTypeIDField;
        
        private bool systemTypeIDFieldSpecified;
        
        /// <remarks/>
        public int DataPakkeNummer {
            get {
                return this.dataPakkeNummerField;
            }
            set {
                this.dataPakkeNummerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataPakkeNummerSpecified {
            get {
                return this.dataPakkeNummerFieldSpecified;
            }
            set {
                this.dataPakkeNummerFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DestinationDatabaseGuid {
            get {
                return this.destinationDatabaseGuidField;
            }
            set {
                this.destinationDatabaseGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SystemID {
            get {
                return this.systemIDField;
            }
            set {
                this.systemIDField = value;
            }
        }
        
        /// <remarks/>
        public int SystemTypeID {
            get {
                return this.systemTypeIDField;
            }
            set {
                this.systemTypeIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SystemTypeIDSpecified {
            get {
                return this.systemTypeIDFieldSpecified;
            }
            set {
                this.systemTypeIDFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.57.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/DataLeveringService.Common.Entities.Service" +
        "")]
    public class DataOverfoerselStatusRequest {
        
        private int dataPakkeNummerField;
        
        private bool dataPakkeNummerFieldSpecified;
        
        private string destinationDatabaseGuidField;
        
        private bool fullloadField;
        
        private bool fullloadFieldSpecified;
        
        private int kildeSystemTypeIDField;
        
        private bool kildeSystemTypeIDFieldSpecified;
        
        private string medelelseField;
        
        private bool statusDataIndlaesningField;
        
        private bool statusDataIndlaesningFieldSpecified;
        
        private bool statusFejletField;
        
        private bool statusFejletFieldSpecified;
        
        private bool statusFilOverfoerselField;
        
        private bool statusFilOverfoerselFieldSpecified;
        
        private string systemIDField;
        
        /// <remarks/>
        public int DataPakkeNummer {
            get {
                return this.dataPakkeNummerField;
            }
            set {
                this.dataPakkeNummerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataPakkeNummerSpecified {
            get {
                return this.dataPakkeNummerFieldSpecified;
            }
            set {
                this.dataPakkeNummerFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DestinationDatabaseGuid {
            get {
                return this.destinationDatabaseGuidField;
            }
            set {
                this.destinationDatabaseGuidField = value;
            }
        }
        
        /// <remarks/>
        public bool Fullload {
            get {
                return this.fullloadField;
            }
            set {
                this.fullloadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FullloadSpecified {
            get {
                return this.fullloadFieldSpecified;
            }
            set {
                this.fullloadFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int KildeSystemTypeID {
            get {
                return this.kildeSystemTypeIDField;
            }
            set {
                this.kildeSystemTypeIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KildeSystemTypeIDSpecified {
            get {
                return this.kildeSystemTypeIDFieldSpecified;
            }
            set {
                this.kildeSystemTypeIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Medelelse {
            get {
                return this.medelelseField;
            }
            set {
                this.medelelseField = value;
            }
        }
        
        /// <remarks/>
        public bool StatusDataIndlaesning {
            get {
                return this.statusDataIndlaesningField;
            }
            set {
                this.statusDataIndlaesningField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusDataIndlaesningSpecified {
            get {
                return this.statusDataIndlaesningFieldSpecified;
            }
            set {
                this.statusDataIndlaesningFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool StatusFejlet {
            get {
                return this.statusFejletField;
            }
            set {
                this.statusFejletField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusFejletSpecified {
            get {
                return this.statusFejletFieldSpecified;
            }
            set {
                this.statusFejletFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool StatusFilOverfoersel {
            get {
                return this.statusFilOverfoerselField;
            }
            set {
                this.statusFilOverfoerselField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusFilOverfoerselSpecified {
            get {
                return this.statusFilOverfoerselFieldSpecified;
            }
            set {
                this.statusFilOverfoerselFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SystemID {
            get {
                return this.systemIDField;
            }
            set {
                this.systemIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.57.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/DataLeveringService.Common.Entities.Service" +
        "")]
    public class DataOverfoerselStatusResponse {
        
        private bool erModtagetOkField;
        
        private bool erModtagetOkFieldSpecified;
        
        /// <remarks/>
        public bool ErModtagetOk {
            get {
                return this.erModtagetOkField;
            }
            set {
                this.erModtagetOkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErModtagetOkSpecified {
            get {
                return this.erModtagetOkFieldSpecified;
            }
            set {
                this.erModtagetOkFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.57.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/DataLeveringService.Common.Entities.Service" +
        "")]
    public class SendStatusRequest {
        
        private string databaseGuidField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DatabaseGuid {
            get {
                return this.databaseGuidField;
            }
            set {
                this.databaseGuidField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.57.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/DataLeveringService.Common.Entities.Service" +
        "")]
    public class OpdaterDataLeveringSystemRequest {
        
        private string databaseGuidField;
        
        private string databaseVersionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DatabaseGuid {
            get {
                return this.databaseGuidField;
            }
            set {
                this.databaseGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DatabaseVersion {
            get {
                return this.databaseVersionField;
            }
            set {
                this.databaseVersionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.57.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/DataLeveringService.Common.Entities.Service" +
        "")]
    public class OpdaterDataLeveringSystemResponse {
        
        private bool erOpdateringsPakkeTilgaengeligField;
        
        private bool erOpdateringsPakkeTilgaengeligFieldSpecified;
        
        private string senesteSystemVersionField;
        
        /// <remarks/>
        public bool ErOpdateringsPakkeTilgaengelig {
            get {
                return this.erOpdateringsPakkeTilgaengeligField;
            }
            set {
                this.erOpdateringsPakkeTilgaengeligField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErOpdateringsPakkeTilgaengeligSpecified {
            get {
                return this.erOpdateringsPakkeTilgaengeligFieldSpecified;
            }
            set {
                this.erOpdateringsPakkeTilgaengeligFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SenesteSystemVersion {
            get {
                return this.senesteSystemVersionField;
            }
            set {
                this.senesteSystemVersionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.57.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/DataLeveringService.Common.Entities.Service" +
        "")]
    public class HentAutoOpdateringDataLeveringSystemFilRequest {
        
        private string databaseGuidField;
        
        private string databaseVersionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DatabaseGuid {
            get {
                return this.databaseGuidField;
            }
            set {
                this.databaseGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DatabaseVersion {
            get {
                return this.databaseVersionField;
            }
            set {
                this.databaseVersionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.57.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/DataLeveringService.Common.Entities.Service" +
        "")]
    public class RegistrerValgteDataSaetRequest {
        
        private string databaseGuidField;
        
        private string databaseNavnField;
        
        private string deSelectedSystemIDlistField;
        
        private bool isNewDatabaseField;
        
        private bool isNewDatabaseFieldSpecified;
        
        private string remoteDatabaseVersionField;
        
        private string selectedSystemIDlistField;
        
        private string serverNavnField;
        
        private string serviceLoginNavnField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DatabaseGuid {
            get {
                return this.databaseGuidField;
            }
            set {
                this.databaseGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DatabaseNavn {
            get {
                return this.databaseNavnField;
            }
            set {
                this.databaseNavnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DeSelectedSystemIDlist {
            get {
                return this.deSelectedSystemIDlistField;
            }
            set {
                this.deSelectedSystemIDlistField = value;
            }
        }
        
        /// <remarks/>
        public bool IsNewDatabase {
            get {
                return this.isNewDatabaseField;
            }
            set {
                this.isNewDatabaseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsNewDatabaseSpecified {
            get {
                return this.isNewDatabaseFieldSpecified;
            }
            set {
                this.isNewDatabaseFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RemoteDatabaseVersion {
            get {
                return this.remoteDatabaseVersionField;
            }
            set {
                this.remoteDatabaseVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SelectedSystemIDlist {
            get {
                return this.selectedSystemIDlistField;
            }
            set {
                this.selectedSystemIDlistField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ServerNavn {
            get {
                return this.serverNavnField;
            }
            set {
                this.serverNavnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ServiceLoginNavn {
            get {
                return this.serviceLoginNavnField;
            }
            set {
                this.serviceLoginNavnField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.57.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/DataLeveringService.Common.Entities.Service" +
        "")]
    public class RegistrerValgteDataSaetResponse {
        
        private bool isRegisteredField;
        
        private bool isRegisteredFieldSpecified;
        
        /// <remarks/>
        public bool IsRegistered {
            get {
                return this.isRegisteredField;
            }
            set {
                this.isRegisteredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsRegisteredSpecified {
            get {
                return this.isRegisteredFieldSpecified;
            }
            set {
                this.isRegisteredFieldSpecified = value;
            }
        }
    }
}
