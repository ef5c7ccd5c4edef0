namespace DeviceManager.UI.AutoUpdater {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="UpdateVersionInfoSoap", Namespace="http://tempuri.org/")]
    public class UpdateVersionInfo : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public UpdateVersionInfo() {
                this.Url = "http://updates.example/updateversioninfo.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/NewversionInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet NewversionInfo() {
            object[] results = this.Invoke("NewversionInfo", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginNewversionInfo(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("NewversionInfo", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public System.Data.DataSet EndNewversionInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNewversionSize", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double GetNewversionSize() {
            object[] results = this.Invoke("GetNewversionSize", new object[0]);
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetNewversionSize(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetNewversionSize", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public double EndGetNewversionSize(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((double)(results[0]));
        }
    }
}
