#pragma warning disable 1591

namespace DataLeveringWebserviceClientClr.serviceRefDataLeveringService2 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.57.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/DataLeveringService.Common.Entities.Servi" +
        "ce")]
    public enum ProcesStatusCalvilin {
        
        /// <remarks/>
        None,
        
        /// <remarks/>
        FilKlar,
        
        /// <remarks/>
        FilIkkeKlar,
        
        /// <remarks/>
        Afvent,
        
        /// <remarks/>
        ServiceOffline,
        
        /// <remarks/>
        HeltOpdateret,
        
        /// <remarks/>
        DataPakkeExtractIgangsat,
        
        /// <remarks/>
        Fejlet,
    }
}

#pragma warning restore 1591
