/*
 * A client proxy for a SOAP web service with two operations: one fetches a file list as a DataSet,
 * and the other sends an error message and gets back a string. Each operation has a blocking form
 * and a Begin/End pair. Begin starts the call, and End, given the same IAsyncResult, casts the
 * first result element to the expected type. Each instance has a fixed endpoint URL, and the
 * caller sets credentials on the inherited properties.
 */
namespace GardeLio.Update.Service {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Data;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UpdateServiceSoap", Namespace="http://www.updateserver.example/InHouse/UpdateService")]
    public sealed class UpdateService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Only the host URL varies between instances, because the SOAP action and namespaces come
        /// from the method attributes.
        /// </summary>
        public UpdateService(string sUrl) : 
                base() {
            this.Url = sUrl;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.updateserver.example/InHouse/UpdateService/getFileList", RequestNamespace="http://www.updateserver.example/InHouse/UpdateService", ResponseNamespace="http://www.updateserver.example/InHouse/UpdateService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet getFileList(string Name) {
            // Invoke maps the array to parameters by position, so its order must follow the method
            // signature. The service's single return value arrives as element 0.
            object[] results = this.Invoke("getFileList", new object[] {
                        Name});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult BegingetFileList(string Name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getFileList", new object[] {
                        Name}, callback, asyncState);
        }
        
        public System.Data.DataSet EndgetFileList(System.IAsyncResult asyncResult) {
            // The handle passed in must come from BegingetFileList on this instance. Errors raised
            // during the call surface here rather than in the callback.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.updateserver.example/InHouse/UpdateService/ErrMsg", RequestNamespace="http://www.updateserver.example/InHouse/UpdateService", ResponseNamespace="http://www.updateserver.example/InHouse/UpdateService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ErrMsg(string sSubject, string sMessage) {
            // Subject comes before message, in the order the attribute-bound operation declares.
            object[] results = this.Invoke("ErrMsg", new object[] {
                        sSubject,
                        sMessage});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginErrMsg(string sSubject, string sMessage, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ErrMsg", new object[] {
                        sSubject,
                        sMessage}, callback, asyncState);
        }
        
        public string EndErrMsg(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
