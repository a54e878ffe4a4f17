/*
 * Acts as the SOAP client for the FLR web service, built on SoapHttpClientProtocol. Each operation
 * has a blocking method and a Begin/End pair for asynchronous use, and each passes its arguments
 * to Invoke or BeginInvoke as an object array in parameter order. ResetInstrument, LampOn and
 * AutoZero are marked OneWay, so the client does not wait for a reply. GetControlStatusXml and
 * GetPageControlDefaultsXml return the first element of the result array as a string. The
 * constructor sets a default Url that callers replace by assigning Url.
 */
namespace Talrelor.DALLENOR.FLRWebReference {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The debugger steps over these methods instead of into them.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FLRServiceSoap", Namespace="http://tempuri.org/")]
    public class FLRService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public FLRService() {
            // This is only the default endpoint; assigning Url later sends every call to another
            // server.
            this.Url = "http://10.4.109.179/ICSWebServices/ACQ-FLR.asmx";
        }
        
        /// <summary>
        /// With OneWay set, the client reads no response message, so a fault raised by the service
        /// is not returned to the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ResetInstrument", RequestNamespace="http://tempuri.org/", OneWay=true, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetInstrument(string systemname) {
            // Invoke finds the SOAP metadata by this method name, so the string must match the
            // method's own name.
            this.Invoke("ResetInstrument", new object[] {
                        systemname});
        }
        
        /// <summary>
        /// The callback runs when the call completes, and asyncState is handed back through the
        /// IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginResetInstrument(string systemname, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetInstrument", new object[] {
                        systemname}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits for the call started by BeginResetInstrument to finish and rethrows any
        /// error from it.
        /// </summary>
        public void EndResetInstrument(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetControlStatusXml", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetControlStatusXml(string systemname) {
            // The array holds the return value at index 0.
            object[] results = this.Invoke("GetControlStatusXml", new object[] {
                        systemname});
            // The cast yields null if the service returned no string.
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetControlStatusXml(string systemname, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetControlStatusXml", new object[] {
                        systemname}, callback, asyncState);
        }
        
        public string EndGetControlStatusXml(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/LampOn", RequestNamespace="http://tempuri.org/", OneWay=true, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void LampOn(string systemname, bool on) {
            // The array order (systemname, then on) must match the parameter order, since the
            // request is serialized in that order.
            this.Invoke("LampOn", new object[] {
                        systemname,
                        on});
        }
        
        public System.IAsyncResult BeginLampOn(string systemname, bool on, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LampOn", new object[] {
                        systemname,
                        on}, callback, asyncState);
        }
        
        /// <summary>
        /// Even for a one-way operation, EndLampOn should be called to finish the asynchronous
        /// call.
        /// </summary>
        public void EndLampOn(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// AutoZero is also one-way, so a failure in the auto-zero request is not reported to the
        /// caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AutoZero", RequestNamespace="http://tempuri.org/", OneWay=true, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AutoZero(string systemname) {
            this.Invoke("AutoZero", new object[] {
                        systemname});
        }
        
        public System.IAsyncResult BeginAutoZero(string systemname, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AutoZero", new object[] {
                        systemname}, callback, asyncState);
        }
        
        public void EndAutoZero(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// This operation expects a reply, unlike the one-way commands, so the blocking call waits
        /// for the server's answer.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPageControlDefaultsXml", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPageControlDefaultsXml(string systemname, string pagecontrolname) {
            // Both names travel in parameter order, systemname first and then pagecontrolname.
            object[] results = this.Invoke("GetPageControlDefaultsXml", new object[] {
                        systemname,
                        pagecontrolname});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetPageControlDefaultsXml(string systemname, string pagecontrolname, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPageControlDefaultsXml", new object[] {
                        systemname,
                        pagecontrolname}, callback, asyncState);
        }
        
        /// <summary>
        /// This must receive the IAsyncResult from BeginGetPageControlDefaultsXml; it returns the
        /// defaults string from results[0].
        /// </summary>
        public string EndGetPageControlDefaultsXml(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
