namespace Elnerex.Denali.Client.ChannelBase.Messaging
{
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using Microsoft.Web.Services3;

    /// <summary>
    /// The client protocol of the data model service's Retrieve operation.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="DataModelServiceSoap", Namespace="http://schemas.elnerex.com/Denali/Model/2005")]
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RetrieverProtocol : Microsoft.Web.Services3.WebServicesClientProtocol, IProtocol, System.IDisposable {

        private string _label;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.elnerex.com/Denali/Model/2005/Retrieve", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute(ElementName="RetrieveResponse")]
        public ChannelResponseMessage Retrieve([System.Xml.Serialization.XmlElementAttribute(ElementName="Retrieve")] Message message) {
            object[] results = this.Invoke("Retrieve", new object[] {
                        message});
            return ((ChannelResponseMessage)(results[0]));
        }

        public string Suffix {
            get {
                return "DataModelService";
            }
        }

        /// <remarks/>
        public System.IAsyncResult Begin(Message message, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Retrieve", new object[] {
                        message}, callback, asyncState);
        }

        /// <remarks/>
        public Message End(System.IAsyncResult asyncResult) {
            // asyncResult must be a Message wrapping the result of Begin. Passing Begin's own
            // return value throws InvalidCastException.
            Message retMessage = (Message)asyncResult;
            try
            {
                return (ChannelResponseMessage)(this.EndInvoke(retMessage.InnerAsyncResult)[0]);
            }
            finally
            {
                // Runs whether EndInvoke returns or throws, so every End aborts this protocol.
                Abort();
            }
        }

        public void Init(int id, string label)
        {
            // The label and id are joined with no separator: "Retriever" and 3 give "Retriever3".
            _label = label + id;
            if (CustomParametersHost.GetBool(CustomParameterNames.SetConnectionGroupName, CustomParameterDefaults.SetConnectionGroupName))
            {
                // A distinct group name per label keeps this protocol's HTTP connections in their
                // own pool.
                ConnectionGroupName = _label;
            }
        }

        public void Dispose(StopUrgency urgency)
        {
            // The urgency is ignored; every urgency disposes the same way.
            Dispose();
        }

        public string Label
        {
            get { return _label; }
        }
    }
}
