using System;

namespace Elnerex.Denali.Client
{
   /// <summary>
   /// Class ClientConnectionSettings.
   /// </summary>
   public class ClientConnectionSettings
   {
      #region Instance Fields

      /// <summary>
      /// The authentication
      /// </summary>
      private ClientAuthentication _authentication;

      /// <summary>
      /// The password
      /// </summary>
      private string _password;

      /// <summary>
      /// The proxy
      /// </summary>
      private ClientProxy _proxy;

      /// <summary>
      /// The proxy password
      /// </summary>
      private string _proxyPassword;

      /// <summary>
      /// The proxy URL
      /// </summary>
      private Uri _proxyUrl;

      /// <summary>
      /// The proxy user name
      /// </summary>
      private string _proxyUserName;

      /// <summary>
      /// The URL
      /// </summary>
      private Uri _url;

      /// <summary>
      /// The user name
      /// </summary>
      private string _userName;

      #endregion

      #region Instance Properties

      /// <summary>
      /// Gets or sets the authentication.
      /// </summary>
      /// <value>The authentication.</value>
      public ClientAuthentication Authentication
      {
         // Plain holder with no validation: null, relative or mismatched values pass through
         // unchanged and are only checked by whatever reads them.
         get
         {
            return _authentication;
         }
         set
         {
            _authentication = value;
         }
      }

      /// <summary>
      /// Gets or sets the URL.
      /// </summary>
      /// <value>The URL.</value>
      public Uri Url
      {
         // The server endpoint; nothing here checks that it is absolute or reachable.
         get
         {
            return _url;
         }
         set
         {
            _url = value;
         }
      }
      
      /// <summary>
      /// Gets or sets the name of the user.
      /// </summary>
      /// <value>The name of the user.</value>
      public string UserName
      {
         // Stored as given; an empty or null user name is not rejected here.
         get
         {
            return _userName;
         }
         set
         {
            _userName = value;
         }
      }

      /// <summary>
      /// Gets or sets the password.
      /// </summary>
      /// <value>The password.</value>
      public string Password
      {
         // Held in memory as a plain string for as long as this settings object lives.
         get
         {
            return _password;
         }
         set
         {
            _password = value;
         }
      }

      /// <summary>
      /// Gets or sets the proxy.
      /// </summary>
      /// <value>The proxy.</value>
      public ClientProxy Proxy
      {
         // How the proxy settings below are used depends on this value; this class does not check
         // that they agree.
         get
         {
            return _proxy;
         }
         set
         {
            _proxy = value;
         }
      }
      
      /// <summary>
      /// Gets or sets the proxy URL.
      /// </summary>
      /// <value>The proxy URL.</value>
      public Uri ProxyUrl
      {
         // Only meaningful when Proxy calls for an explicit proxy; it is not cleared when Proxy
         // changes.
         get
         {
            return _proxyUrl;
         }
         set
         {
            _proxyUrl = value;
         }
      }

      /// <summary>
      /// Gets or sets the name of the proxy user.
      /// </summary>
      /// <value>The name of the proxy user.</value>
      public string ProxyUserName
      {
         // Kept separate from UserName so proxy and server credentials can differ.
         get
         {
            return _proxyUserName;
         }
         set
         {
            _proxyUserName = value;
         }
      }

      /// <summary>
      /// Gets or sets the proxy password.
      /// </summary>
      /// <value>The proxy password.</value>
      public string ProxyPassword
      {
         // Held as a plain string, like Password.
         get
         {
            return _proxyPassword;
         }
         set
         {
            _proxyPassword = value;
         }
      }

      #endregion
   }
}
