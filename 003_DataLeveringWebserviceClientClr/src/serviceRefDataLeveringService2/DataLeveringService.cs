#pragma warning disable 1591

namespace DataLeveringWebserviceClientClr.serviceRefDataLeveringService2 {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BasicHttpBinding_IDataLeveringService", Namespace="http://tempuri.org/")]
    public partial class DataLeveringService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public DataLeveringService() {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IDataLeveringService/ServiceStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ServiceStatusResponse ServiceStatus([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] ServiceStatusRequest request) {
            object[] results = this.Invoke("ServiceStatus", new object[] {
                        request});
            return ((ServiceStatusResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IDataLeveringService/OpdaterKildeDataDatasaet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OpdaterKildeDataDatasaetResponse OpdaterKildeDataDatasaet([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] OpdaterKildeDataDatasaetRequest request) {
            object[] results = this.Invoke("OpdaterKildeDataDatasaet", new object[] {
                        request});
            return ((OpdaterKildeDataDatasaetResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IDataLeveringService/HentDataFil", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] HentDataFil([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] HentDataFilRequest request) {
            object[] results = this.Invoke("HentDataFil", new object[] {
                        request});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IDataLeveringService/DataOverfoerselStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DataOverfoerselStatusResponse DataOverfoerselStatus([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] DataOverfoerselStatusRequest request) {
            object[] results = this.Invoke("DataOverfoerselStatus", new object[] {
                        request});
            return ((DataOverfoerselStatusResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IDataLeveringService/SendStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendStatus([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] SendStatusRequest request, out bool SendStatusResult, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool SendStatusResultSpecified) {
            object[] results = this.Invoke("SendStatus", new object[] {
                        request});
            SendStatusResult = ((bool)(results[0]));
            SendStatusResultSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IDataLeveringService/OpdaterDataLeveringSystem", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public OpdaterDataLeveringSystemResponse OpdaterDataLeveringSystem([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] OpdaterDataLeveringSystemRequest request) {
            object[] results = this.Invoke("OpdaterDataLeveringSystem", new object[] {
                        request});
            return ((OpdaterDataLeveringSystemResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IDataLeveringService/HentAutoOpdateringDataLeveringSystemFil", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] HentAutoOpdateringDataLeveringSystemFil([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] HentAutoOpdateringDataLeveringSystemFilRequest request) {
            object[] results = this.Invoke("HentAutoOpdateringDataLeveringSystemFil", new object[] {
                        request});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IDataLeveringService/RegistrerValgteDataSaet", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public RegistrerValgteDataSaetResponse RegistrerValgteDataSaet([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] RegistrerValgteDataSaetRequest request) {
            object[] results = this.Invoke("RegistrerValgteDataSaet", new object[] {
                        request});
            return ((RegistrerValgteDataSaetResponse)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PingServiceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal PingServiceCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SendStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal SendStatusCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ServiceStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal ServiceStatusCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SendStatusDataPakkeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal SendStatusDataPakkeCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RegistrerValgteDataSaetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal RegistrerValgteDataSaetCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HentDataFilCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal HentDataFilCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DataOverfoerselStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal DataOverfoerselStatusCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SendStatusSystemPakkeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal SendStatusSystemPakkeCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class OpdaterDataLeveringSystemCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal OpdaterDataLeveringSystemCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HentAutoOpdateringDataLeveringSystemFilCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal HentAutoOpdateringDataLeveringSystemFilCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class OpdaterKildeDataDatasaetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        internal OpdaterKildeDataDatasaetCompletedEventArgs(System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
        }
    }
}

#pragma warning restore 1591
