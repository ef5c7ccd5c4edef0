/*
 * Wraps a SOAP web service that returns country dialling codes as a DataSet. It offers one
 * blocking call and a Begin/End asynchronous pair, and all three go through the request handling
 * of the SoapHttpClientProtocol base class.
 */
namespace DeviceManager.UI.CountryCodes {
    using System.Runtime.CompilerServices;
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GetISDCodesSoap", Namespace="http://tempuri.org/")]
    public class GetISDCodes : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public GetISDCodes() {
                // Every new instance targets this fixed service address; callers can assign Url
                // afterwards to point it elsewhere.
                this.Url = "http://sms.example/websms/getCountryCodes.asmx";
        }
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCountryISDCodes", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetCountryISDCodes() {
            // The operation takes no arguments, so an empty array is sent, and the service's
            // single return value arrives as the first element of the results.
            object[] results = this.Invoke("GetCountryISDCodes", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetCountryISDCodes(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCountryISDCodes", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndGetCountryISDCodes(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the call started by BeginGetCountryISDCodes to finish and
            // rethrows any fault that call raised.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
    }
}
