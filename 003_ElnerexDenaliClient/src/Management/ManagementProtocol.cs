namespace Elnerex.Denali.Client.Management
{
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using Elnerex.Denali.Client.ChannelBase;
    using Elnerex.Denali.Client.ChannelBase.Messaging;

    /// <summary>
    /// Whether an online list holds every online user or the changes since the last list.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://schemas.elnerex.com/Denali/Management/2005")]
    public enum OnlineListType
    {
        All,
        Delta
    }

    /// <summary>
    /// The users online, as the Management service sends them.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://schemas.elnerex.com/Denali/Management/2005")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("E1A521BF-0004-469F-8B51-F5C2BC438E6F")]
    public class OnlineList : IOnlineList
    {
        public OnlineListType Type { get; set; }

        /// <summary>
        /// The server time of the list; the next list gives the changes since then.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public DateTime? Current { get; set; }

        [XmlArrayItem("Online")]
        public Online[] Onlines { get; set; }

        public int GetCount()
        {
            return Onlines == null ? 0 : Onlines.Length;
        }

        public int GetUserIdAt(int index)
        {
            return Onlines[index].UserId;
        }

        public bool GetIsOnlineAt(int index)
        {
            return Onlines[index].IsOnline;
        }
    }

    /// <summary>
    /// One session of a user: online since, or (in a delta) gone offline.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://schemas.elnerex.com/Denali/Management/2005")]
    public class Online
    {
        public int UserId { get; set; }

        [XmlElement(DataType = "base64Binary")]
        public byte[] OnlineId { get; set; }

        public bool IsOnline { get; set; }

        public DateTime Since { get; set; }
    }

    /// <summary>
    /// The client protocol of the Management service.
    /// </summary>
    [WebServiceBinding(Name = "ManagementServiceSoap", Namespace = "http://schemas.elnerex.com/Denali/Management/2005")]
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.ComponentModel.DesignerCategory("code")]
    public class ManagementProtocol : Microsoft.Web.Services3.WebServicesClientProtocol
    {
        private const string Namespace = "http://schemas.elnerex.com/Denali/Management/2005";

        public const string Suffix = "ManagementService";

        [SoapDocumentMethod(Namespace + "/WhoAmI", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public User WhoAmI()
        {
            return (User)Invoke("WhoAmI", new object[0])[0];
        }

        public IAsyncResult BeginWhoAmI(Message message)
        {
            return BeginInvoke("WhoAmI", new object[0], message.AsyncCallback, message);
        }

        public User EndWhoAmI(IAsyncResult asyncResult)
        {
            return (User)EndInvoke(asyncResult)[0];
        }

        [SoapDocumentMethod(Namespace + "/WhoIs", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public User[] WhoIs(int[] ids)
        {
            return (User[])Invoke("WhoIs", new object[] { ids })[0];
        }

        public IAsyncResult BeginWhoIs(WhoIsMessage message)
        {
            return BeginInvoke("WhoIs", new object[] { message.Ids }, message.AsyncCallback, message);
        }

        public User[] EndWhoIs(IAsyncResult asyncResult)
        {
            return (User[])EndInvoke(asyncResult)[0];
        }

        [SoapDocumentMethod(Namespace + "/ListUsers", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public User[] ListUsers()
        {
            return (User[])Invoke("ListUsers", new object[0])[0];
        }

        public IAsyncResult BeginListUsers(Message message)
        {
            return BeginInvoke("ListUsers", new object[0], message.AsyncCallback, message);
        }

        public User[] EndListUsers(IAsyncResult asyncResult)
        {
            return (User[])EndInvoke(asyncResult)[0];
        }

        [SoapDocumentMethod(Namespace + "/GetTime", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public DateTime GetTime()
        {
            return (DateTime)Invoke("GetTime", new object[0])[0];
        }

        public IAsyncResult BeginGetTime(Message message)
        {
            return BeginInvoke("GetTime", new object[0], message.AsyncCallback, message);
        }

        public DateTime EndGetTime(IAsyncResult asyncResult)
        {
            return (DateTime)EndInvoke(asyncResult)[0];
        }

        [SoapDocumentMethod(Namespace + "/ListOnlines", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public OnlineList ListOnlines([XmlElement(IsNullable = true)] DateTime? since)
        {
            return (OnlineList)Invoke("ListOnlines", new object[] { since })[0];
        }

        public IAsyncResult BeginListOnlines(ListOnlinesMessage message)
        {
            return BeginInvoke("ListOnlines", new object[] { message.Datetime }, message.AsyncCallback, message);
        }

        public OnlineList EndListOnlines(IAsyncResult asyncResult)
        {
            return (OnlineList)EndInvoke(asyncResult)[0];
        }

        [SoapDocumentMethod(Namespace + "/ConfirmAndListOnlines", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public OnlineList ConfirmAndListOnlines([XmlElement(IsNullable = true)] DateTime? since, [XmlElement(DataType = "base64Binary")] byte[] onlineId, bool continueOnline)
        {
            return (OnlineList)Invoke("ConfirmAndListOnlines", new object[] { since, onlineId, continueOnline })[0];
        }

        public IAsyncResult BeginConfirmAndListOnlines(ConfirmAndListOnlinesMessage message)
        {
            return BeginInvoke("ConfirmAndListOnlines", new object[] { message.Datetime, message.OnlineId, message.ContinueOnline }, message.AsyncCallback, message);
        }

        public OnlineList EndConfirmAndListOnlines(IAsyncResult asyncResult)
        {
            return (OnlineList)EndInvoke(asyncResult)[0];
        }
    }

    /// <summary>
    /// One Management call: its own protocol, set up by the space manager, and the caller's state.
    /// </summary>
    internal sealed class ManagementState
    {
        private readonly ManagementProtocol _protocol = new ManagementProtocol();
        private readonly object _asyncState;
        private readonly Guid _id = Guid.NewGuid();

        public ManagementState(SpaceManager spaceManager, object asyncState)
        {
            spaceManager.InitializeProtocol(_protocol, ManagementProtocol.Suffix);
            _asyncState = asyncState;
        }

        public ManagementProtocol Protocol
        {
            get { return _protocol; }
        }

        public object AsyncState
        {
            get { return _asyncState; }
        }

        public Guid Id
        {
            get { return _id; }
        }
    }
}
