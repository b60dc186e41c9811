/*
 * Fetches a user's identity, account-domain connections and message ids from a directory URL over
 * HTTP with Basic credentials, going through the system default proxy when one applies, and
 * reports the outcome to a host callback. GetConnections wraps the host, records any proxy address
 * and starts an asynchronous request. OnGetConnections runs when the request completes, reads the
 * XML response forward into a GlobalIdentity, and calls the host once: with the identity, or with
 * a proxy-authentication, unauthorized or general web error. Dispose releases the control and, for
 * a COM host, its COM reference.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace Elnerex.Denali.Client
{
    /// <summary>
    /// Provides the entry point for your Denali application.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid( "E1A521BF-0027-469F-8B51-F5C2BC438E6F" )]
    public sealed class GlobalDirectory : IGlobalDirectory {
        /// <summary>
        /// Set by GetConnections and read by the completion callback, so GetConnections must run
        /// before any response arrives; Dispose clears it.
        /// </summary>
        private IGlobalDirectoryHost _host;
        /// <summary>
        /// Created with a handle in GetConnections and disposed in Dispose.
        /// </summary>
        private Control _invokeControl;
        /// <summary>
        /// Recorded only when a proxy is chosen, and passed to the host when the response is 407
        /// Proxy Authentication Required.
        /// </summary>
        private string proxyServerAddress;
        
        /// <summary>
        /// Matched against LocalName case-sensitively, so the moderator attribute must be spelled
        /// exactly "isModerator" in the response.
        /// </summary>
        const string IdentityElementName = "Identity";
        const string SessionIdAttributeName = "SessionId";
        const string IsActivatedAttributeName = "IsActivated";
        const string AccountDomainElementName = "AccountDomain";
        const string IdAttributeName = "Id";
        const string UrlAttributeName = "Url";
        const string UserNameAttributeName = "UserName";
        const string PasswordAttributeName = "Password";
        const string DescriptionAttributeName = "Description";
        const string IsOwnerAttributeName = "IsOwner";
        const string IsModeratorAttributeName = "isModerator";
        const string MessageElementName = "Message";
        const string MessageIdAttributeName = "MessageId";

        public void GetConnections( string directoryAddress, string userName, string password, string proxyUserName, string proxyPassword, IGlobalDirectoryHost host ) {
            // The Uri is built outside the callee's try block, so a malformed address throws to
            // the caller instead of reaching OnWebException.
            GetConnections( new Uri( directoryAddress ), userName, password, proxyUserName, proxyPassword, host );
        }
                
        public void GetConnections( Uri globalDirectoryUri, string userName, string password, string proxyUserName, string proxyPassword, IGlobalDirectoryHost host ) {
            _host = new DirectoryHostProxy( host );
            _invokeControl = new Control();
            _invokeControl.CreateControl();
            

            // Failures while building or starting the request go to OnWebException: a WebException
            // as its status name, anything else as its full ToString text.
            try {
                HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create( globalDirectoryUri );

                CredentialCache cache = new CredentialCache();
                // Credentials are registered only for the Basic scheme at this exact URI.
                cache.Add( globalDirectoryUri, "Basic", new NetworkCredential( userName, password ) );
                webRequest.Credentials = cache;

                WebProxy proxy = null;

                // Use the network default proxy if one exists.
                Uri proxyUri = WebRequest.DefaultWebProxy.GetProxy( globalDirectoryUri );

                // GetProxy returns the destination itself when no proxy applies, so an equal URI
                // means a direct connection and no proxy is set.
                if (!String.IsNullOrEmpty(proxyUri.AbsoluteUri) && proxyUri.AbsoluteUri != globalDirectoryUri.AbsoluteUri) {
                    proxy = new WebProxy(proxyUri);
                    proxy.UseDefaultCredentials = true;
                    proxyServerAddress = proxyUri.ToString();

                    // Default credentials stay in use unless both proxy user name and password are
                    // non-empty; a null value throws here and is reported through OnWebException.
                    if (proxyUserName.Length > 0 && proxyPassword.Length > 0) {
                        proxy.Credentials = new NetworkCredential(proxyUserName, proxyPassword);
                    }

                    webRequest.Proxy = proxy;
                }

                // Returns at once; OnGetConnections runs later with the request passed as the
                // async state.
                webRequest.BeginGetResponse( OnGetConnections, webRequest );
            }
            catch ( WebException webEx ) {
                _host.OnWebException( webEx.Status.ToString() );
            }
            catch (Exception ex) {
                _host.OnWebException( ex.ToString() );
            }
        }
        
        [ComVisible(false)]
        void OnGetConnections( IAsyncResult result ) {
            // Created before the try block so the XmlException handler can still report whatever
            // was parsed.
            IGlobalIdentity globalIdentity = new GlobalIdentity();
            string sessionId = string.Empty;
            bool isActivated = false;

            try {
                HttpWebRequest webRequest = (HttpWebRequest)result.AsyncState;
                HttpWebResponse webResponse = (HttpWebResponse)webRequest.EndGetResponse( result );

                StreamReader reader = new StreamReader( webResponse.GetResponseStream() );
                // The whole body is read into a string so it can be logged and then parsed from
                // memory.
                string responseString = reader.ReadToEnd();
                using ( XmlTextReader xmlReader = new XmlTextReader( new StringReader( responseString ) ) ) {
                    // A null resolver stops the reader from fetching external resources such as
                    // DTDs.
                    xmlReader.XmlResolver = null;
                    // Password attribute values are masked before logging; for example
                    // Password="abc" is written as Password="***".
                    DenaliApplication.LogWriter.Log( LogLevel.LogDebug, "GlobalDirectory", () => LogFormatter.LogWithType( LogLevel.LogDebug, Regex.Replace( responseString, "Password=\"[^\"]*\"", "Password=\"***\"" ), "GlobalDirectory" ) );

                    // <Identity IsActivated="false" SessionId="uq6pgtplfkx7cwb2vm5uffyt" />
                    while ( xmlReader.Read() && ( xmlReader.LocalName != IdentityElementName ) ) {
                    }

                    // The search loop ends either on Identity or at end of input; when Identity is
                    // absent the session id stays empty and activation false.
                    if ( xmlReader.LocalName == IdentityElementName ) {
                        while ( xmlReader.MoveToNextAttribute() ) {
                            switch ( xmlReader.LocalName ) {
                                case SessionIdAttributeName:
                                    sessionId = xmlReader.ReadContentAsString();
                                    break;

                                case IsActivatedAttributeName:
                                    isActivated = xmlReader.ReadContentAsBoolean();
                                    break;

                                default:
                                    break;
                            }
                        }
                    }

                    globalIdentity.SetSessionId( sessionId );
                    globalIdentity.SetIsActivated( isActivated );

                    // Reading only moves forward, so AccountDomain must follow Identity; if it is
                    // absent this search consumes the rest of the input and no Message is read
                    // either.
                    while ( xmlReader.Read() && ( xmlReader.LocalName != AccountDomainElementName ) ) {
                    }

                    if ( xmlReader.LocalName == AccountDomainElementName ) {
                        // One connection per AccountDomain sibling; attributes missing from an
                        // element keep their empty or false defaults.
                        do {
                            Guid id = Guid.Empty;
                            string url = string.Empty;
                            string userName = string.Empty;
                            string password = string.Empty;
                            string description = string.Empty;
                            bool isOwner = false;
                            bool isModerator = false;

                            while ( xmlReader.MoveToNextAttribute() ) {
                                switch ( xmlReader.LocalName ) {
                                    case IdAttributeName:
                                        // Id arrives as base64 of the Guid's 16 bytes, unlike
                                        // MessageId, which is in Guid text form.
                                        id = new Guid( Convert.FromBase64String( xmlReader.ReadContentAsString() ) );
                                        break;

                                    case UrlAttributeName:
                                        url = xmlReader.ReadContentAsString();
                                        break;

                                    case UserNameAttributeName:
                                        userName = xmlReader.ReadContentAsString();
                                        break;

                                    case PasswordAttributeName:
                                        password = xmlReader.ReadContentAsString();
                                        break;

                                    case DescriptionAttributeName:
                                        description = xmlReader.ReadContentAsString();
                                        break;

                                    case IsOwnerAttributeName:
                                        isOwner = xmlReader.ReadContentAsBoolean();
                                        break;
                                    case IsModeratorAttributeName:
                                        isModerator = xmlReader.ReadContentAsBoolean();
                                        break;
                                    default:
                                        break;
                                }
                            }

                            IConnection connection = new Connection( id, description, url, userName, password, isOwner, isModerator );

                            globalIdentity.AddConnection( connection );

                            // Moving back from the attributes to the element is needed before
                            // ReadToNextSibling, which ends the loop when no further sibling with
                            // this name exists.
                            xmlReader.MoveToElement();
                        }
                        while ( xmlReader.ReadToNextSibling( xmlReader.Name ) );
                    }

                    // <Message MessageId="d5011393-85b5-41b6-a539-739e29a9a0e7" />
                    while ( xmlReader.Read() && ( xmlReader.LocalName != MessageElementName ) ) {
                    }

                    // Message elements are found only after the AccountDomain elements and are
                    // read the same way, one per sibling.
                    if ( xmlReader.LocalName == MessageElementName ) {
                        do {
                            Guid messageId = Guid.Empty;

                            while ( xmlReader.MoveToNextAttribute() ) {
                                switch ( xmlReader.LocalName ) {
                                    case MessageIdAttributeName:
                                        messageId = new Guid( xmlReader.ReadContentAsString() );
                                        break;

                                    default:
                                        break;
                                }
                            }

                            // An element without a MessageId attribute still adds Guid.Empty.
                            globalIdentity.AddMessage( messageId );

                            xmlReader.MoveToElement();
                        }
                        while ( xmlReader.ReadToNextSibling( xmlReader.Name ) );
                    }
                }

                webResponse.Close();
                
                _host.OnGetConnections(globalIdentity);
            }
            catch (XmlException) {
                // Malformed XML is not reported as an error; the host gets the identity filled up
                // to the point of failure, through the same callback as success.
                _host.OnGetConnections( globalIdentity );
            }
            catch (WebException webEx) {
                // Tracks whether a specific callback was made, so exactly one host callback
                // follows any web failure.
                bool webExceptionMatched = false;
                // Only a protocol error carries an HTTP response: 407 reports the proxy address,
                // 401 reports the exception message.
                if (webEx.Status == WebExceptionStatus.ProtocolError) {
                    HttpWebResponse webResponse = webEx.Response as HttpWebResponse;
                    if (webResponse != null) {
                        if (webResponse.StatusCode == HttpStatusCode.ProxyAuthenticationRequired) {
                            webExceptionMatched = true;
                            _host.OnProxyAuthenticationRequired(this.proxyServerAddress);
                        }
                    }               
                    if (webResponse != null) {
                        if (webResponse.StatusCode == HttpStatusCode.Unauthorized) {
                            webExceptionMatched = true;
                            _host.OnUnauthorizedException(webEx.Message);
                        }
                    }
                }

                if (webExceptionMatched == false) {
                    // Other statuses and non-protocol failures, such as timeouts or name
                    // resolution errors, fall through to the general callback.
                    _host.OnWebException(webEx.Message);
                }
            }
        }

        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public void Dispose() {
            // Each field is nulled after release, so a second Dispose call does nothing.
            if (_invokeControl != null) {
                _invokeControl.Dispose();
                _invokeControl = null;
            }
            
            if (_host != null) {
                // Only a host wrapped in DirectoryHostProxy whose inner host is a COM object is
                // released.
                DirectoryHostProxy p = _host as DirectoryHostProxy;
                if (p != null && System.Runtime.InteropServices.Marshal.IsComObject(p.Host)) {
                    // The COM reference count on the caller's host is released here, so the host
                    // must not be used through this object afterwards. A .NET host has none.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(p.Host);
                }
                _host = null;
            }
        }
    }
}
