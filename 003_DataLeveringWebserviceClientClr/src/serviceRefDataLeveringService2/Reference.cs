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
}
