/*
 * Calls the SystemInformation SOAP operation, either synchronously or through the Begin/End pair,
 * and casts the first reply element to SystemInformation. SystemInformationState pairs a protocol
 * instance of its own, set up by the SpaceManager with this service's Suffix, with the caller's
 * state object, so every call gets a separate protocol object.
 */
namespace Elnerex.Denali.Client.SystemInformation
{
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using Elnerex.Denali.Client.ChannelBase;
    using Elnerex.Denali.Client.ChannelBase.Messaging;

    /// <summary>
    /// The client protocol of the SystemInformation service.
    /// </summary>
    [WebServiceBinding(Name = "SystemInformationServiceSoap", Namespace = "http://schemas.elnerex.com/Denali/SystemInformation/2005")]
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.ComponentModel.DesignerCategory("code")]
    public class SystemInformationProtocol : Microsoft.Web.Services3.WebServicesClientProtocol
    {
        private const string Namespace = "http://schemas.elnerex.com/Denali/SystemInformation/2005";

        public const string Suffix = "SystemInformationService";

        [SoapDocumentMethod(Namespace + "/GetSystemInformation", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public SystemInformation GetSystemInformation()
        {
            // The operation takes no parameters, so the argument array is empty, and the reply is
            // the first element of the returned array.
            return (SystemInformation)Invoke("GetSystemInformation", new object[0])[0];
        }

        public IAsyncResult BeginGetSystemInformation(Message message)
        {
            // The Message itself is passed as the async state, so its AsyncCallback receives an
            // IAsyncResult whose AsyncState is that same Message.
            return BeginInvoke("GetSystemInformation", new object[0], message.AsyncCallback, message);
        }

        public SystemInformation EndGetSystemInformation(IAsyncResult asyncResult)
        {
            // EndInvoke needs the IAsyncResult that BeginGetSystemInformation returned, and it
            // gives back the same single reply element as the synchronous call.
            return (SystemInformation)EndInvoke(asyncResult)[0];
        }
    }

    /// <summary>
    /// One SystemInformation call: its own protocol, set up by the space manager, and the
    /// caller's state.
    /// </summary>
    internal sealed class SystemInformationState
    {
        private readonly SystemInformationProtocol _protocol = new SystemInformationProtocol();
        private readonly object _asyncState;

        public SystemInformationState(SpaceManager spaceManager, object asyncState)
        {
            // The protocol is initialized inside the constructor, so it is already set up before
            // any caller can reach it through Protocol.
            spaceManager.InitializeProtocol(_protocol, SystemInformationProtocol.Suffix);
            _asyncState = asyncState;
        }

        public SystemInformationProtocol Protocol
        {
            get { return _protocol; }
        }

        public object AsyncState
        {
            get { return _asyncState; }
        }
    }
}
