#pragma warning disable 1591

namespace DataLeveringWebserviceClientClr.serviceRefDataLeveringService2 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    public delegate void PingServiceCompletedEventHandler(object sender, PingServiceCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    public delegate void SendStatusCompletedEventHandler(object sender, SendStatusCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    public delegate void ServiceStatusCompletedEventHandler(object sender, ServiceStatusCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    public delegate void SendStatusDataPakkeCompletedEventHandler(object sender, SendStatusDataPakkeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    public delegate void RegistrerValgteDataSaetCompletedEventHandler(object sender, RegistrerValgteDataSaetCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    public delegate void HentDataFilCompletedEventHandler(object sender, HentDataFilCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    public delegate void DataOverfoerselStatusCompletedEventHandler(object sender, DataOverfoerselStatusCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    public delegate void SendStatusSystemPakkeCompletedEventHandler(object sender, SendStatusSystemPakkeCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    public delegate void OpdaterDataLeveringSystemCompletedEventHandler(object sender, OpdaterDataLeveringSystemCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    public delegate void HentAutoOpdateringDataLeveringSystemFilCompletedEventHandler(object sender, HentAutoOpdateringDataLeveringSystemFilCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.57.0")]
    public delegate void OpdaterKildeDataDatasaetCompletedEventHandler(object sender, OpdaterKildeDataDatasaetCompletedEventArgs e);

}
#pragma warning restore 1591
