/*
 * SOAP client for the update web service, built on SoapHttpClientProtocol, with its endpoint set
 * in the constructor. It offers two operations, each as a blocking call and as a Begin/End pair.
 * NewversionInfo returns the DataSet from which CheckingUpdates reads Appversion and FileDownLoad
 * reads file names. GetNewversionSize returns the size FileDownLoad uses as the progress total.
 * Invoke and EndInvoke return the reply values as an object array whose first element is cast to
 * the declared type.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace quameRen.Updater
{
    [WebServiceBinding(Name = "UpdateVersionInfoSoap", Namespace = "http://tempuri.org/")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class UpdateVersionInfo : SoapHttpClientProtocol
    {
        public UpdateVersionInfo()
        {
            this.Url = "http://updates.example/updateversioninfo.asmx";
        }

        [SoapDocumentMethod("http://tempuri.org/NewversionInfo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet NewversionInfo()
        {
            // No arguments are sent; a fault from the service comes back as an exception from
            // Invoke.
            object[] results = this.Invoke("NewversionInfo", new object[0]);
            return (DataSet)results[0];
        }

        public IAsyncResult BeginNewversionInfo(AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("NewversionInfo", new object[0], callback, asyncState);
        }

        public DataSet EndNewversionInfo(IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return (DataSet)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetNewversionSize", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public double GetNewversionSize()
        {
            object[] results = this.Invoke("GetNewversionSize", new object[0]);
            // The cast throws if the reply value is not a double.
            return (double)results[0];
        }

        public IAsyncResult BeginGetNewversionSize(AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetNewversionSize", new object[0], callback, asyncState);
        }

        public double EndGetNewversionSize(IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return (double)results[0];
        }
    }
}
