namespace clm_win32.services.sap {
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <summary>
    /// Client of the licence web service. It declares no web methods, so it never sends a
    /// request: it only carries the address, timeout, credentials and proxy it is given. The
    /// binding attribute is what SoapHttpClientProtocol requires of a client class.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="ZFNOCLMServiceBinding", Namespace="urn:clm_win32:services:sap")]
    public class ZFNOCLMService : SoapHttpClientProtocol {
        
        /// <summary>
        /// Sets the service address and the request timeout in milliseconds.
        /// </summary>
        public ZFNOCLMService(string url, int timeout) {
            this.Url = url;
            this.Timeout = timeout;
        }
    }
}
