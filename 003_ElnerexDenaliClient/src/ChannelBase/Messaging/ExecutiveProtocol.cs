/*
 * Sends a Message to a SOAP data-model service's Execute operation, either synchronously through
 * Execute or asynchronously through Begin and End, and returns the service's
 * ChannelResponseMessage. Init must be called first to build the label from the caller's label and
 * id. When a custom parameter allows it, Init also uses that label as the connection group name.
 * End expects its IAsyncResult to be a Message that carries the real asynchronous result.
 */
namespace Elnerex.Denali.Client.ChannelBase.Messaging
{
    using System.Xml.Serialization;
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using Microsoft.Web.Services3;
    
    /// <remarks/>
    [System.Web.Services.WebServiceBindingAttribute(Name="DataModelServiceSoap", Namespace="http://schemas.elnerex.com/Denali/Model/2005")]
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ExecutiveProtocol: Microsoft.Web.Services3.WebServicesClientProtocol ,
        IProtocol, System.IDisposable {
        
        private string _label;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://schemas.elnerex.com/Denali/Model/2005/Execute", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute(ElementName="ExecuteResponse")]
        public ChannelResponseMessage Execute([System.Xml.Serialization.XmlElementAttribute(ElementName="Execute")] Message message) {
            // Invoke serializes the message as the bare "Execute" element, and the only returned
            // element is the deserialized "ExecuteResponse".
            object[] results = this.Invoke("Execute", new object[] {
                        message});
            return ((ChannelResponseMessage)(results[0]));
        }
        
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }
        
        public string Suffix {
            get {
                return "DataModelService";
            }
        }
        
        /// <remarks/>
        public System.IAsyncResult Begin(Message message, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Execute", new object[] {
                        message}, callback, asyncState);
        }
        
        /// <remarks/>
        public Message End(System.IAsyncResult asyncResult) {
            // The cast throws InvalidCastException unless the caller passes a Message whose
            // InnerAsyncResult holds the value returned by Begin.
            Message retMessage = (Message)asyncResult;
            ChannelResponseMessage response = null;
            try
            {
                response = (ChannelResponseMessage)(this.EndInvoke(retMessage.InnerAsyncResult)[0]);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Abort runs whether EndInvoke succeeded or threw, so each End call ends this
                // protocol's outstanding request.
                Abort();
            }
            return response;
        }
        
        /// <summary>
        /// Init the protocol by caller
        /// </summary>
        public void Init(int id, string label)
        {
            // The id is appended as text, so label "dir" and id 3 give "dir3".
            _label = label + id;

            // When enabled, protocols with different labels get separate connection groups; the
            // fallback value comes from CustomParameterDefaults.
            if (CustomParametersHost.GetBool(CustomParameterNames.SetConnectionGroupName, CustomParameterDefaults.SetConnectionGroupName))
            {
                ConnectionGroupName = _label;
            }
        }

        /// <summary>
        /// Dispose by caller
        /// </summary>
        public void Dispose(StopUrgency urgency)
        {
            // The urgency is ignored; this behaves like the parameterless Dispose.
            Dispose();
        }
        
        /// <summary>
        /// Gets the label
        /// </summary>
        public string Label
        {
            get { return _label; }
        }
    }
}
