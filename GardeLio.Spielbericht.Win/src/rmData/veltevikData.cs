#pragma warning disable 1591

namespace GardeLio.Spielbericht.Win.rmData {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="veltevikDataSoap", Namespace="GardeLio.VELTEVIK.WebserviceClient")]
    public class veltevikData : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback getAdressenOperationCompleted;
        
        private System.Threading.SendOrPostCallback getGespannOperationCompleted;
        
        private System.Threading.SendOrPostCallback getLigaOperationCompleted;
        
        private System.Threading.SendOrPostCallback getLigaByNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback getLigaByVereinOperationCompleted;
        
        private System.Threading.SendOrPostCallback getVereinOperationCompleted;
        
        private System.Threading.SendOrPostCallback getVereinByNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSpielOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSpieleOperationCompleted;
        
        private System.Threading.SendOrPostCallback getvSpieleOperationCompleted;
        
        private System.Threading.SendOrPostCallback isAktDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTabelleOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNextSpieleOperationCompleted;
        
        private System.Threading.SendOrPostCallback getUpdateNewsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAnzUpdateNewsOperationCompleted;
        
        private System.Threading.SendOrPostCallback setUpdateNewsOperationCompleted;
        
        private System.Threading.SendOrPostCallback editUpdateNewsOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteUpdateNewsByIdOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public veltevikData() {
            this.Url = global::GardeLio.Spielbericht.Win.Properties.Settings.Default.Spielbericht_rmData_veltevikData;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event getAdressenCompletedEventHandler getAdressenCompleted;
        
        public event getGespannCompletedEventHandler getGespannCompleted;
        
        public event getLigaCompletedEventHandler getLigaCompleted;
        
        public event getLigaByNameCompletedEventHandler getLigaByNameCompleted;
        
        public event getLigaByVereinCompletedEventHandler getLigaByVereinCompleted;
        
        public event getVereinCompletedEventHandler getVereinCompleted;
        
        public event getVereinByNameCompletedEventHandler getVereinByNameCompleted;
        
        public event getSpielCompletedEventHandler getSpielCompleted;
        
        public event getSpieleCompletedEventHandler getSpieleCompleted;
        
        public event getvSpieleCompletedEventHandler getvSpieleCompleted;
        
        public event isAktDataCompletedEventHandler isAktDataCompleted;
        
        public event getTabelleCompletedEventHandler getTabelleCompleted;
        
        public event getNextSpieleCompletedEventHandler getNextSpieleCompleted;
        
        public event getUpdateNewsCompletedEventHandler getUpdateNewsCompleted;
        
        public event getAnzUpdateNewsCompletedEventHandler getAnzUpdateNewsCompleted;
        
        public event setUpdateNewsCompletedEventHandler setUpdateNewsCompleted;
        
        public event editUpdateNewsCompletedEventHandler editUpdateNewsCompleted;
        
        public event deleteUpdateNewsByIdCompletedEventHandler deleteUpdateNewsByIdCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/getAdressen", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable getAdressen(string sFunktionsNr, string sSportart) {
            object[] results = this.Invoke("getAdressen", new object[] {
                        sFunktionsNr,
                        sSportart});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void getAdressenAsync(string sFunktionsNr, string sSportart) {
            this.getAdressenAsync(sFunktionsNr, sSportart, null);
        }
        
        public void getAdressenAsync(string sFunktionsNr, string sSportart, object userState) {
            if ((this.getAdressenOperationCompleted == null)) {
                this.getAdressenOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAdressenOperationCompleted);
            }
            this.InvokeAsync("getAdressen", new object[] {
                        sFunktionsNr,
                        sSportart}, this.getAdressenOperationCompleted, userState);
        }
        
        private void OngetAdressenOperationCompleted(object arg) {
            if ((this.getAdressenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAdressenCompleted(this, new getAdressenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/getGespann", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable getGespann(string sGespannNr, string sSportart) {
            object[] results = this.Invoke("getGespann", new object[] {
                        sGespannNr,
                        sSportart});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void getGespannAsync(string sGespannNr, string sSportart) {
            this.getGespannAsync(sGespannNr, sSportart, null);
        }
        
        public void getGespannAsync(string sGespannNr, string sSportart, object userState) {
            if ((this.getGespannOperationCompleted == null)) {
                this.getGespannOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetGespannOperationCompleted);
            }
            this.InvokeAsync("getGespann", new object[] {
                        sGespannNr,
                        sSportart}, this.getGespannOperationCompleted, userState);
        }
        
        private void OngetGespannOperationCompleted(object arg) {
            if ((this.getGespannCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getGespannCompleted(this, new getGespannCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/getLiga", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable getLiga(string sLiga, string sSportart) {
            object[] results = this.Invoke("getLiga", new object[] {
                        sLiga,
                        sSportart});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void getLigaAsync(string sLiga, string sSportart) {
            this.getLigaAsync(sLiga, sSportart, null);
        }
        
        public void getLigaAsync(string sLiga, string sSportart, object userState) {
            if ((this.getLigaOperationCompleted == null)) {
                this.getLigaOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLigaOperationCompleted);
            }
            this.InvokeAsync("getLiga", new object[] {
                        sLiga,
                        sSportart}, this.getLigaOperationCompleted, userState);
        }
        
        private void OngetLigaOperationCompleted(object arg) {
            if ((this.getLigaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getLigaCompleted(this, new getLigaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/getLigaByName", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable getLigaByName(string sName, string sSportart, bool bHistory) {
            object[] results = this.Invoke("getLigaByName", new object[] {
                        sName,
                        sSportart,
                        bHistory});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void getLigaByNameAsync(string sName, string sSportart, bool bHistory) {
            this.getLigaByNameAsync(sName, sSportart, bHistory, null);
        }
        
        public void getLigaByNameAsync(string sName, string sSportart, bool bHistory, object userState) {
            if ((this.getLigaByNameOperationCompleted == null)) {
                this.getLigaByNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLigaByNameOperationCompleted);
            }
            this.InvokeAsync("getLigaByName", new object[] {
                        sName,
                        sSportart,
                        bHistory}, this.getLigaByNameOperationCompleted, userState);
        }
        
        private void OngetLigaByNameOperationCompleted(object arg) {
            if ((this.getLigaByNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getLigaByNameCompleted(this, new getLigaByNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/getLigaByVerein", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable getLigaByVerein(string sVereinsNr, string sSportart) {
            object[] results = this.Invoke("getLigaByVerein", new object[] {
                        sVereinsNr,
                        sSportart});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void getLigaByVereinAsync(string sVereinsNr, string sSportart) {
            this.getLigaByVereinAsync(sVereinsNr, sSportart, null);
        }
        
        public void getLigaByVereinAsync(string sVereinsNr, string sSportart, object userState) {
            if ((this.getLigaByVereinOperationCompleted == null)) {
                this.getLigaByVereinOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetLigaByVereinOperationCompleted);
            }
            this.InvokeAsync("getLigaByVerein", new object[] {
                        sVereinsNr,
                        sSportart}, this.getLigaByVereinOperationCompleted, userState);
        }
        
        private void OngetLigaByVereinOperationCompleted(object arg) {
            if ((this.getLigaByVereinCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getLigaByVereinCompleted(this, new getLigaByVereinCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/getVerein", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable getVerein(string sVerein, string sSportart) {
            object[] results = this.Invoke("getVerein", new object[] {
                        sVerein,
                        sSportart});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void getVereinAsync(string sVerein, string sSportart) {
            this.getVereinAsync(sVerein, sSportart, null);
        }
        
        public void getVereinAsync(string sVerein, string sSportart, object userState) {
            if ((this.getVereinOperationCompleted == null)) {
                this.getVereinOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetVereinOperationCompleted);
            }
            this.InvokeAsync("getVerein", new object[] {
                        sVerein,
                        sSportart}, this.getVereinOperationCompleted, userState);
        }
        
        private void OngetVereinOperationCompleted(object arg) {
            if ((this.getVereinCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getVereinCompleted(this, new getVereinCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/getVereinByName", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable getVereinByName(string sName, string sSportart) {
            object[] results = this.Invoke("getVereinByName", new object[] {
                        sName,
                        sSportart});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void getVereinByNameAsync(string sName, string sSportart) {
            this.getVereinByNameAsync(sName, sSportart, null);
        }
        
        public void getVereinByNameAsync(string sName, string sSportart, object userState) {
            if ((this.getVereinByNameOperationCompleted == null)) {
                this.getVereinByNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetVereinByNameOperationCompleted);
            }
            this.InvokeAsync("getVereinByName", new object[] {
                        sName,
                        sSportart}, this.getVereinByNameOperationCompleted, userState);
        }
        
        private void OngetVereinByNameOperationCompleted(object arg) {
            if ((this.getVereinByNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getVereinByNameCompleted(this, new getVereinByNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/getSpiel", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable getSpiel(string sLiga, string sSportart) {
            object[] results = this.Invoke("getSpiel", new object[] {
                        sLiga,
                        sSportart});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void getSpielAsync(string sLiga, string sSportart) {
            this.getSpielAsync(sLiga, sSportart, null);
        }
        
        public void getSpielAsync(string sLiga, string sSportart, object userState) {
            if ((this.getSpielOperationCompleted == null)) {
                this.getSpielOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSpielOperationCompleted);
            }
            this.InvokeAsync("getSpiel", new object[] {
                        sLiga,
                        sSportart}, this.getSpielOperationCompleted, userState);
        }
        
        private void OngetSpielOperationCompleted(object arg) {
            if ((this.getSpielCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSpielCompleted(this, new getSpielCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/getSpiele", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable getSpiele(string sLiga, string sSportart) {
            object[] results = this.Invoke("getSpiele", new object[] {
                        sLiga,
                        sSportart});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void getSpieleAsync(string sLiga, string sSportart) {
            this.getSpieleAsync(sLiga, sSportart, null);
        }
        
        public void getSpieleAsync(string sLiga, string sSportart, object userState) {
            if ((this.getSpieleOperationCompleted == null)) {
                this.getSpieleOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSpieleOperationCompleted);
            }
            this.InvokeAsync("getSpiele", new object[] {
                        sLiga,
                        sSportart}, this.getSpieleOperationCompleted, userState);
        }
        
        private void OngetSpieleOperationCompleted(object arg) {
            if ((this.getSpieleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSpieleCompleted(this, new getSpieleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/getvSpiele", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable getvSpiele(string sLiga, string sSportart) {
            object[] results = this.Invoke("getvSpiele", new object[] {
                        sLiga,
                        sSportart});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void getvSpieleAsync(string sLiga, string sSportart) {
            this.getvSpieleAsync(sLiga, sSportart, null);
        }
        
        public void getvSpieleAsync(string sLiga, string sSportart, object userState) {
            if ((this.getvSpieleOperationCompleted == null)) {
                this.getvSpieleOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetvSpieleOperationCompleted);
            }
            this.InvokeAsync("getvSpiele", new object[] {
                        sLiga,
                        sSportart}, this.getvSpieleOperationCompleted, userState);
        }
        
        private void OngetvSpieleOperationCompleted(object arg) {
            if ((this.getvSpieleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getvSpieleCompleted(this, new getvSpieleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/isAktData", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool isAktData(string sAktDatum, string sLiga, string sTabelle, string sSportart) {
            object[] results = this.Invoke("isAktData", new object[] {
                        sAktDatum,
                        sLiga,
                        sTabelle,
                        sSportart});
            return ((bool)(results[0]));
        }
        
        public void isAktDataAsync(string sAktDatum, string sLiga, string sTabelle, string sSportart) {
            this.isAktDataAsync(sAktDatum, sLiga, sTabelle, sSportart, null);
        }
        
        public void isAktDataAsync(string sAktDatum, string sLiga, string sTabelle, string sSportart, object userState) {
            if ((this.isAktDataOperationCompleted == null)) {
                this.isAktDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnisAktDataOperationCompleted);
            }
            this.InvokeAsync("isAktData", new object[] {
                        sAktDatum,
                        sLiga,
                        sTabelle,
                        sSportart}, this.isAktDataOperationCompleted, userState);
        }
        
        private void OnisAktDataOperationCompleted(object arg) {
            if ((this.isAktDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.isAktDataCompleted(this, new isAktDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/getTabelle", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable getTabelle(string sLiga, string sSportart) {
            object[] results = this.Invoke("getTabelle", new object[] {
                        sLiga,
                        sSportart});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void getTabelleAsync(string sLiga, string sSportart) {
            this.getTabelleAsync(sLiga, sSportart, null);
        }
        
        public void getTabelleAsync(string sLiga, string sSportart, object userState) {
            if ((this.getTabelleOperationCompleted == null)) {
                this.getTabelleOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTabelleOperationCompleted);
            }
            this.InvokeAsync("getTabelle", new object[] {
                        sLiga,
                        sSportart}, this.getTabelleOperationCompleted, userState);
        }
        
        private void OngetTabelleOperationCompleted(object arg) {
            if ((this.getTabelleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTabelleCompleted(this, new getTabelleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/getNextSpiele", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable getNextSpiele(System.DateTime dVon, System.DateTime dBis, string sSportart) {
            object[] results = this.Invoke("getNextSpiele", new object[] {
                        dVon,
                        dBis,
                        sSportart});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void getNextSpieleAsync(System.DateTime dVon, System.DateTime dBis, string sSportart) {
            this.getNextSpieleAsync(dVon, dBis, sSportart, null);
        }
        
        public void getNextSpieleAsync(System.DateTime dVon, System.DateTime dBis, string sSportart, object userState) {
            if ((this.getNextSpieleOperationCompleted == null)) {
                this.getNextSpieleOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetNextSpieleOperationCompleted);
            }
            this.InvokeAsync("getNextSpiele", new object[] {
                        dVon,
                        dBis,
                        sSportart}, this.getNextSpieleOperationCompleted, userState);
        }
        
        private void OngetNextSpieleOperationCompleted(object arg) {
            if ((this.getNextSpieleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getNextSpieleCompleted(this, new getNextSpieleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/getUpdateNews", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable getUpdateNews(string sSportArt, string sProgramm) {
            object[] results = this.Invoke("getUpdateNews", new object[] {
                        sSportArt,
                        sProgramm});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void getUpdateNewsAsync(string sSportArt, string sProgramm) {
            this.getUpdateNewsAsync(sSportArt, sProgramm, null);
        }
        
        public void getUpdateNewsAsync(string sSportArt, string sProgramm, object userState) {
            if ((this.getUpdateNewsOperationCompleted == null)) {
                this.getUpdateNewsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetUpdateNewsOperationCompleted);
            }
            this.InvokeAsync("getUpdateNews", new object[] {
                        sSportArt,
                        sProgramm}, this.getUpdateNewsOperationCompleted, userState);
        }
        
        private void OngetUpdateNewsOperationCompleted(object arg) {
            if ((this.getUpdateNewsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getUpdateNewsCompleted(this, new getUpdateNewsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/getAnzUpdateNews", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool getAnzUpdateNews(string sSportArt, string sProgramm, System.DateTime dDatum) {
            object[] results = this.Invoke("getAnzUpdateNews", new object[] {
                        sSportArt,
                        sProgramm,
                        dDatum});
            return ((bool)(results[0]));
        }
        
        public void getAnzUpdateNewsAsync(string sSportArt, string sProgramm, System.DateTime dDatum) {
            this.getAnzUpdateNewsAsync(sSportArt, sProgramm, dDatum, null);
        }
        
        public void getAnzUpdateNewsAsync(string sSportArt, string sProgramm, System.DateTime dDatum, object userState) {
            if ((this.getAnzUpdateNewsOperationCompleted == null)) {
                this.getAnzUpdateNewsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAnzUpdateNewsOperationCompleted);
            }
            this.InvokeAsync("getAnzUpdateNews", new object[] {
                        sSportArt,
                        sProgramm,
                        dDatum}, this.getAnzUpdateNewsOperationCompleted, userState);
        }
        
        private void OngetAnzUpdateNewsOperationCompleted(object arg) {
            if ((this.getAnzUpdateNewsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAnzUpdateNewsCompleted(this, new getAnzUpdateNewsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/setUpdateNews", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string setUpdateNews(string sTitel, string sText, string sSportArt, string sProgramm, System.DateTime dDatum, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Image1, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Image2, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Image3) {
            object[] results = this.Invoke("setUpdateNews", new object[] {
                        sTitel,
                        sText,
                        sSportArt,
                        sProgramm,
                        dDatum,
                        Image1,
                        Image2,
                        Image3});
            return ((string)(results[0]));
        }
        
        public void setUpdateNewsAsync(string sTitel, string sText, string sSportArt, string sProgramm, System.DateTime dDatum, byte[] Image1, byte[] Image2, byte[] Image3) {
            this.setUpdateNewsAsync(sTitel, sText, sSportArt, sProgramm, dDatum, Image1, Image2, Image3, null);
        }
        
        public void setUpdateNewsAsync(string sTitel, string sText, string sSportArt, string sProgramm, System.DateTime dDatum, byte[] Image1, byte[] Image2, byte[] Image3, object userState) {
            if ((this.setUpdateNewsOperationCompleted == null)) {
                this.setUpdateNewsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetUpdateNewsOperationCompleted);
            }
            this.InvokeAsync("setUpdateNews", new object[] {
                        sTitel,
                        sText,
                        sSportArt,
                        sProgramm,
                        dDatum,
                        Image1,
                        Image2,
                        Image3}, this.setUpdateNewsOperationCompleted, userState);
        }
        
        private void OnsetUpdateNewsOperationCompleted(object arg) {
            if ((this.setUpdateNewsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setUpdateNewsCompleted(this, new setUpdateNewsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/editUpdateNews", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string editUpdateNews(string sID, System.DateTime dDatum, string sTitel, string sText, string sSportArt, string sProgramm, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Image1, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Image2, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] Image3) {
            object[] results = this.Invoke("editUpdateNews", new object[] {
                        sID,
                        dDatum,
                        sTitel,
                        sText,
                        sSportArt,
                        sProgramm,
                        Image1,
                        Image2,
                        Image3});
            return ((string)(results[0]));
        }
        
        public void editUpdateNewsAsync(string sID, System.DateTime dDatum, string sTitel, string sText, string sSportArt, string sProgramm, byte[] Image1, byte[] Image2, byte[] Image3) {
            this.editUpdateNewsAsync(sID, dDatum, sTitel, sText, sSportArt, sProgramm, Image1, Image2, Image3, null);
        }
        
        public void editUpdateNewsAsync(string sID, System.DateTime dDatum, string sTitel, string sText, string sSportArt, string sProgramm, byte[] Image1, byte[] Image2, byte[] Image3, object userState) {
            if ((this.editUpdateNewsOperationCompleted == null)) {
                this.editUpdateNewsOperationCompleted = new System.Threading.SendOrPostCallback(this.OneditUpdateNewsOperationCompleted);
            }
            this.InvokeAsync("editUpdateNews", new object[] {
                        sID,
                        dDatum,
                        sTitel,
                        sText,
                        sSportArt,
                        sProgramm,
                        Image1,
                        Image2,
                        Image3}, this.editUpdateNewsOperationCompleted, userState);
        }
        
        private void OneditUpdateNewsOperationCompleted(object arg) {
            if ((this.editUpdateNewsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.editUpdateNewsCompleted(this, new editUpdateNewsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("GardeLio.VELTEVIK.WebserviceClient/deleteUpdateNewsById", RequestNamespace="GardeLio.VELTEVIK.WebserviceClient", ResponseNamespace="GardeLio.VELTEVIK.WebserviceClient", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string deleteUpdateNewsById(string sID) {
            object[] results = this.Invoke("deleteUpdateNewsById", new object[] {
                        sID});
            return ((string)(results[0]));
        }
        
        public void deleteUpdateNewsByIdAsync(string sID) {
            this.deleteUpdateNewsByIdAsync(sID, null);
        }
        
        public void deleteUpdateNewsByIdAsync(string sID, object userState) {
            if ((this.deleteUpdateNewsByIdOperationCompleted == null)) {
                this.deleteUpdateNewsByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteUpdateNewsByIdOperationCompleted);
            }
            this.InvokeAsync("deleteUpdateNewsById", new object[] {
                        sID}, this.deleteUpdateNewsByIdOperationCompleted, userState);
        }
        
        private void OndeleteUpdateNewsByIdOperationCompleted(object arg) {
            if ((this.deleteUpdateNewsByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteUpdateNewsByIdCompleted(this, new deleteUpdateNewsByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void getAdressenCompletedEventHandler(object sender, getAdressenCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAdressenCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getAdressenCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void getGespannCompletedEventHandler(object sender, getGespannCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getGespannCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getGespannCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void getLigaCompletedEventHandler(object sender, getLigaCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getLigaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getLigaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void getLigaByNameCompletedEventHandler(object sender, getLigaByNameCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getLigaByNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getLigaByNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void getLigaByVereinCompletedEventHandler(object sender, getLigaByVereinCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getLigaByVereinCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getLigaByVereinCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void getVereinCompletedEventHandler(object sender, getVereinCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getVereinCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getVereinCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void getVereinByNameCompletedEventHandler(object sender, getVereinByNameCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getVereinByNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getVereinByNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void getSpielCompletedEventHandler(object sender, getSpielCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getSpielCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getSpielCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void getSpieleCompletedEventHandler(object sender, getSpieleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getSpieleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getSpieleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void getvSpieleCompletedEventHandler(object sender, getvSpieleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getvSpieleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getvSpieleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void isAktDataCompletedEventHandler(object sender, isAktDataCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class isAktDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal isAktDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void getTabelleCompletedEventHandler(object sender, getTabelleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTabelleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getTabelleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void getNextSpieleCompletedEventHandler(object sender, getNextSpieleCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getNextSpieleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getNextSpieleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void getUpdateNewsCompletedEventHandler(object sender, getUpdateNewsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getUpdateNewsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getUpdateNewsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataTable Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void getAnzUpdateNewsCompletedEventHandler(object sender, getAnzUpdateNewsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getAnzUpdateNewsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getAnzUpdateNewsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void setUpdateNewsCompletedEventHandler(object sender, setUpdateNewsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class setUpdateNewsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal setUpdateNewsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void editUpdateNewsCompletedEventHandler(object sender, editUpdateNewsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class editUpdateNewsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal editUpdateNewsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    public delegate void deleteUpdateNewsByIdCompletedEventHandler(object sender, deleteUpdateNewsByIdCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1038.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class deleteUpdateNewsByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal deleteUpdateNewsByIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
