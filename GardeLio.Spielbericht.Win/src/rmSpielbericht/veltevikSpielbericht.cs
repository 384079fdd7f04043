/*
 * Client proxy for a SOAP web service. The constructor takes the endpoint URL from the program's
 * settings. getPassATbyPassNrAT sends one string as a document/literal wrapped request and returns
 * the service's answer as a DataTable.
 */
#pragma warning disable 1591

namespace GardeLio.Spielbericht.Win.rmSpielbericht {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="veltevikSpielberichtSoap", Namespace="GardeLio.VELTEVIK.WebserviceClient")]
    public class veltevikSpielbericht : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public veltevikSpielbericht() {
            this.Url = global::GardeLio.Spielbericht.Win.Properties.Settings.Default.Spielbericht_rmSpielbericht_veltevikSpielbericht;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/getPassATbyPassNrAT", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable getPassATbyPassNrAT(string sPassNrAT) {
            // Invoke blocks until the answer arrives, and a SOAP fault from the service comes back
            // as a SoapException. The first element of results is the method's return value.
            object[] results = this.Invoke("getPassATbyPassNrAT", new object[] {
                        sPassNrAT});
            return ((System.Data.DataTable)(results[0]));
        }
    }
}

#pragma warning restore 1591
