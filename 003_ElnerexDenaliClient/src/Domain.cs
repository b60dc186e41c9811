/*
 * Exposes the Denali data model to a COM host. Each public call either starts a server request or
 * acts on a channel addressed by an integer handle, and results come back through IDomainHost
 * callbacks. Setup runs in a fixed order: SetDenaliApplication and SetHost, then
 * SetDomainConnectionSettings, then Start. Start builds the security policy, proxy and
 * SpaceManager, and creates a hidden Control on whose thread host notifications run through
 * BeginInvoke. Most operations come in pairs whose Sync form blocks on the request's wait handle,
 * and a ClientState carries the caller's state into a private callback that ends the request and
 * posts the result. NoOp response timings reported through OnResponseReceived are summarised on
 * demand as service-quality statistics.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Security;
using Microsoft.Web.Services3.Security.Tokens;

using Elnerex.Denali;
using Elnerex.Denali.Client.Assertions;
using Elnerex.Denali.Client.Channels;
using Elnerex.Denali.Client.ChannelBase;
using Elnerex.Denali.Client.ChannelBase.Messaging;
using Elnerex.Denali.Client.ContextBase;
using Elnerex.Denali.Client.Management;
using Elnerex.Denali.Client.SystemInformation;
using Elnerex.Denali.Client.Xml;
using Elnerex.Denali.Client.Xml.Schema;
using Message = Elnerex.Denali.Client.ChannelBase.Messaging.Message;

namespace Elnerex.Denali.Client
{
	/// <summary>
	/// Provides the .NET interface to the Denali data model. Marshaling between .NET types and COM types is
	/// assumed to be done by the caller. A callback API is exposed via the IDomainHost interface.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("E1A521BF-0000-469F-8B51-F5C2BC438E6F")]
	public sealed class Domain : IDomain
	{
		#region Construction Instance Members

		/// <summary>
		/// Creates the cache host eagerly so that the cache queries, SetDomainAndStabilityIds and
		/// SetOfflineUserId work before Start has built a SpaceManager. The same instance is kept
		/// for the object's whole life; neither Start nor Stop replaces it.
		/// </summary>
		public Domain()
		{
			_cacheHost = new CacheHost();
		}

		#endregion

		#region Other Instance Members

		/// <summary>
		/// Takes the application's schema cache, which every channel factory and every temporary
		/// channel in this class passes on to the channels it builds. It must be called before any
		/// open, get or import; otherwise those channels are constructed with a null schema cache.
		/// </summary>
		public void SetDenaliApplication(DenaliApplication application)
		{
			_schemaCache = application.SchemaCache;
		}

		/// <summary>
		/// Returns the cache host created in the constructor, the same object that the get
		/// callbacks read cached content from and that WhoAmI and GetSystemInformation update.
		/// </summary>
		public CacheHost CacheHost
		{
			get { return (_cacheHost); }
		}

		#endregion

		#region Initialization Instance Members

		/// <summary>
		/// Creates a hidden Control and forces its window handle with CreateControl, because
		/// Control.BeginInvoke needs a handle. The handle belongs to the thread that runs Start, so
		/// every host notification posted through this control is queued to that thread and runs
		/// there in posting order.
		/// </summary>
		private void InitializeInvokeControl()
		{
			_invokeControl = new Control();
			_invokeControl.CreateControl();
		}

		/// <summary>
		/// Must run after InitializeInvokeControl, because the handler is built with the invoke
		/// control, the host and the log writer. It is then registered with the SpaceManager, so
		/// failures raised inside channel and management requests reach the host through this
		/// handler.
		/// </summary>
		private void InitializeExceptionHandler()
		{
			_clientExceptionHandler = new ClientExceptionHandler(_invokeControl, _host, DenaliApplication.LogWriter);
			_spaceManager.InitializeExceptionHandlerHost(_clientExceptionHandler);
		}

		#endregion

		#region Dispose Instance Members

		/// <summary>
		/// True when Stop has been requested, when no SpaceManager exists yet (before Start, or
		/// when Start failed before creating one), or when the SpaceManager reports that it is
		/// disposed. The result callbacks check this first and drop late completions, so nothing is
		/// posted to a host that is being released.
		/// </summary>
		public bool IsDisposed()
		{
			bool isDisposed = _disposeRequested || _spaceManager == null || _spaceManager.IsDisposed();

			return (isDisposed);
		}

		/// <summary>
		/// Sets the request flag before anything else, so callbacks running on other threads during
		/// teardown already see IsDisposed as true. It then stops the SpaceManager with the given
		/// urgency, disposes the invoke control and releases the host. Each field is nulled after
		/// use, so a second call only sets the flag again.
		/// </summary>
		[EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
		private void Dispose(StopUrgency urgency)
		{
			_disposeRequested = true;

			if (_spaceManager != null)
			{
				_spaceManager.Dispose(urgency);
				_spaceManager = null;
			}

			if (_invokeControl != null)
			{
				_invokeControl.Dispose();
				_invokeControl = null;
			}

			if (_host != null)
			{
				DomainHostProxy hostProxy = _host as DomainHostProxy;

				// Only a host that is a COM object behind the proxy holds a runtime-callable
				// wrapper that ReleaseComObject can release; a managed host is simply dropped.
				if (hostProxy != null && Marshal.IsComObject(hostProxy.Host))
				{
					Marshal.ReleaseComObject(hostProxy.Host);
				}

				_host = null;
			}
		}

		#endregion

		#region Channel Factories

		/// <summary>
		/// The factories share one pattern: the channel host is created first with the invoke
		/// control, host and exception handler, the channel is built around it, and then Initialize
		/// hands the channel back to the host, so each refers to the other before any request is
		/// sent. All of them use the SpaceManager, so they need a successful Start.
		/// </summary>
		private ProfileChannel CreateProfileChannel()
		{
			ClientChannelHost channelHost = new ProfileChannelHost(_invokeControl, _host, _clientExceptionHandler);
			// The null in the third position is the continue-retrieve host, which only map
			// channels receive; the trailing true is a constructor argument only the profile
			// channel gets.
			ProfileChannel channel = new ProfileChannel(_spaceManager, channelHost, null, _schemaCache, true);
			channelHost.Initialize(channel);

			return (channel);
		}

		private WorkspaceChannel CreateWorkspaceChannel()
		{
			ClientChannelHost channelHost = new WorkspaceChannelHost(_invokeControl, _host, _clientExceptionHandler);
			WorkspaceChannel channel = new WorkspaceChannel(_spaceManager, channelHost, null, _schemaCache);
			channelHost.Initialize(channel);

			return (channel);
		}

		private MapChannel CreateMapChannel()
		{
			ClientChannelHost channelHost = new MapChannelHost(_invokeControl, _host, _clientExceptionHandler);
			// Map channels alone get a continue-retrieve host, built from the same invoke control
			// and host; the other factories pass null in that position.
			ClientContinueRetrieveChannelHost continueRetrieveHost = new ClientContinueRetrieveChannelHost(_invokeControl, _host);
			MapChannel channel = new MapChannel(_spaceManager, channelHost, continueRetrieveHost, _schemaCache);
			channelHost.Initialize(channel);

			return (channel);
		}

		private SecondaryChannel CreateSecondaryChannel()
		{
			ClientChannelHost channelHost = new SecondaryChannelHost(_invokeControl, _host, _clientExceptionHandler);
			SecondaryChannel channel = new SecondaryChannel(_spaceManager, channelHost, null, _schemaCache);
			channelHost.Initialize(channel);

			return (channel);
		}

		#endregion

        #region IDomain Members

        #region Initialize

        /// <summary>
        /// Sets the host that will provide call back implementations for this domain.
        /// </summary>
        /// <param name="host">The host.</param>
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public void SetHost(IDomainHost host)
        {
            // Releases the previous host in the same way as Dispose, so replacing a COM host does
            // not keep the earlier object referenced. The new host is always wrapped in a
            // DomainHostProxy, which is the type both this method and Dispose test for before
            // releasing.
            if (_host != null)
            {
                DomainHostProxy hostProxy = _host as DomainHostProxy;

                if (hostProxy != null && Marshal.IsComObject(hostProxy.Host))
                {
                    Marshal.ReleaseComObject(hostProxy.Host);
                }

                _host = null;
            }

            _host = new DomainHostProxy(host);
        }

        public void SetDomainConnectionSettings(string domainAddress, string userName, string password, ClientAuthentication authentication,
                                                ClientProxy proxy, string proxyAddress, string proxyUserName, string proxyPassword)
        {
            // Only stores the settings; nothing connects until Start reads them. SetHost must have
            // run first, because a failure here is reported through the host.
            DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
                                                                          {
																			const string MessageText = "Before SetDomainConnectionSettings";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
                                                                          });

            try
            {
                // An empty or null address keeps the Url stored by an earlier call instead of
                // clearing it. A malformed address throws from the Uri constructor before any
                // other field is assigned, so the whole call then leaves the stored settings
                // unchanged and the failure goes to the catch below.
                if (!string.IsNullOrEmpty(domainAddress))
                {
                    _connectionSettings.Url = new Uri(domainAddress);
                }
                _connectionSettings.UserName = userName;
                _connectionSettings.Password = password;
                _connectionSettings.Authentication = authentication;
                _connectionSettings.Proxy = proxy;

                // Proxy address and proxy credentials are stored only for a specified proxy; for
                // any other proxy mode the earlier proxy values stay as they were, and Start does
                // not read them.
                if (proxy == ClientProxy.Specified)
                {
                    if (!string.IsNullOrEmpty(proxyAddress))
                    {
                        _connectionSettings.ProxyUrl = new Uri(proxyAddress);
                    }
                    _connectionSettings.ProxyUserName = proxyUserName;
                    _connectionSettings.ProxyPassword = proxyPassword;
                }
            }
            catch (Exception ex)
            {
                // Settings failures have no caller state, so the host receives null state and an
                // empty id along with the message, stack trace and exception type.
                _host.OnFatalException(
                    null, Guid.Empty, ClientExceptionHandler.GetExceptionMessage(ex),
                    ClientExceptionHandler.GetExceptionStackTrace(ex), ClientExceptionHandler.GetExceptionType(ex));
            }

            DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
                                                                          {
																			const string MessageText = "After SetDomainConnectionSettings";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
                                                                          });
        }

		/// <summary>
		/// Forwarded straight to the cache host; a successful GetSystemInformation later overwrites
		/// these ids with the values the server returns.
		/// </summary>
		public void SetDomainAndStabilityIds(Guid domainId, Guid stabilityId)
		{
			_cacheHost.SetDomainAndStabilityIds(domainId, stabilityId);
		}

		/// <summary>
		/// Read back through EchoesRequired; the field starts as true, so echoes are required until
		/// the host turns them off.
		/// </summary>
		public void SetEchoesRequired(bool required)
		{
			_echoesRequired = required;
		}

		#endregion

		#region Start

		/// <summary>
		/// Builds the transport from the stored connection settings: a binding suffix and
		/// WS-Security policy chosen by the authentication mode, an optional proxy and credentials.
		/// It then creates the SpaceManager, the invoke control and the exception handler. The
		/// state object is only passed back to the host when reporting a failure.
		/// </summary>
		public void Start(object state)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin Start";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			try
			{
				// Clears an earlier Stop, so IsDisposed can report false again once the new
				// SpaceManager exists.
				_disposeRequested = false;

				string bindingSuffix = null;
				Policy policy = new Policy();
				ICredentials credentials = null;
				IWebProxy webProxy = null;

				// The settings are read once into locals; changing them after Start has no effect
				// on this connection until Start runs again.
				ClientAuthentication authentication = _connectionSettings.Authentication;
				Uri url = _connectionSettings.Url;
				string userName = _connectionSettings.UserName;
				string password = _connectionSettings.Password;
				ClientProxy proxy = _connectionSettings.Proxy;
				Uri proxyUrl = _connectionSettings.ProxyUrl;
				string proxyUserName = _connectionSettings.ProxyUserName;
				string proxyPassword = _connectionSettings.ProxyPassword;

				// Integrated authentication uses plain HTTP with the process's default credentials
				// when the operating system reports version 5.0, and a Kerberos token assertion on
				// any other version. Any authentication value other than Integrated or UserName
				// leaves the binding suffix and credentials null and adds no security assertion.
				if (authentication == ClientAuthentication.Integrated)
				{
					if ((Environment.OSVersion.Version.Major == 5) && (Environment.OSVersion.Version.Minor == 0))
					{
						bindingSuffix = HttpBindingSuffix;
						credentials = CredentialCache.DefaultCredentials;
					}
					else
					{
						bindingSuffix = KerberosTokenBindingSuffix;

						KerberosAssertion kerberosAssertion = new KerberosAssertion();
						// The service principal is host/ followed by the server's host name; a
						// loopback URL substitutes the local machine's DNS name, so the principal
						// still names a real machine. Identification-level impersonation is
						// requested.
						kerberosAssertion.KerberosTokenProvider = new KerberosTokenProvider(
							string.Format("host/{0}", url.IsLoopback ? Dns.GetHostName() : url.Host),
							ImpersonationLevel.Identification);
						// Request, response and fault messages are all signed over the SOAP body
						// and none of them is encrypted.
						kerberosAssertion.Protection.Request.SignatureOptions = SignatureOptions.IncludeSoapBody;
						kerberosAssertion.Protection.Request.EncryptBody = false;
						kerberosAssertion.Protection.Response.SignatureOptions = SignatureOptions.IncludeSoapBody;
						kerberosAssertion.Protection.Response.EncryptBody = false;
						kerberosAssertion.Protection.Fault.SignatureOptions = SignatureOptions.IncludeSoapBody;
						kerberosAssertion.Protection.Fault.EncryptBody = false;

						policy.Assertions.Add(kerberosAssertion);
					}
				}
				else if (authentication == ClientAuthentication.UserName)
				{
					bindingSuffix = UserNameTokenBindingSuffix;

					UsernameOverTransportAssertion userNameAssertion = new UsernameOverTransportAssertion();
					userNameAssertion.UsernameTokenProvider = new UsernameTokenProvider(userName, password);

					// A fresh Policy replaces the one created above, which is still empty on this
					// path, so the user-name assertion ends up as the first assertion.
					policy = new Policy();
					policy.Assertions.Add(userNameAssertion);
				}

				// These three are appended for every authentication mode, after any security
				// assertion: message logging through the application's log writer, the
				// service-quality assertion bound to this Domain, and the agent assertion.
				policy.Assertions.Add(new MessageLogAssertion(DenaliApplication.LogWriter));
				policy.Assertions.Add(new ServiceQualityAssertion(this));
				policy.Assertions.Add(new AgentAssertion());

				// Stays true unless explicit proxy credentials are supplied; below, it decides
				// whether a WebProxy authenticates with the process's default credentials.
				bool useDefaultCredentials = true;

				// A specified proxy always gets a WebProxy for the stored proxy URL; network
				// credentials are attached only when a proxy user name was supplied, and then
				// default credentials are not used.
				if (proxy == ClientProxy.Specified)
				{
					webProxy = new WebProxy(proxyUrl);

					if (!string.IsNullOrEmpty(proxyUserName))
					{
						webProxy.Credentials = new NetworkCredential(proxyUserName, proxyPassword);
						useDefaultCredentials = false;
					}
				}
				else
				{
					// Without a specified proxy, the system proxy for the target URL is used.
					// GetProxy returns the target itself when the URL bypasses the proxy, so the
					// comparison below skips creating a WebProxy in that case and webProxy stays
					// null.
					Uri systemProxyUrl = WebRequest.DefaultWebProxy.GetProxy(url);

					if (!string.IsNullOrEmpty(systemProxyUrl.AbsoluteUri) && (systemProxyUrl.AbsoluteUri != url.AbsoluteUri))
					{
						webProxy = new WebProxy(systemProxyUrl);
					}
				}

				// Applies only when webProxy is a WebProxy; with no proxy nothing is set. Example:
				// a system proxy is found and no proxy user name exists, so that proxy
				// authenticates with default credentials.
				if (useDefaultCredentials)
				{
					WebProxy defaultProxy = webProxy as WebProxy;

					if (defaultProxy != null)
					{
						defaultProxy.UseDefaultCredentials = useDefaultCredentials;
					}
				}

				// The SpaceManager receives this Domain, the URL string, binding suffix, policy,
				// credentials, proxy and host. The invoke control and exception handler are
				// created only after it, because the handler registers itself with the
				// SpaceManager.
				_spaceManager = new SpaceManager(this, url.ToString(), bindingSuffix, policy, credentials, webProxy, _host);

				InitializeInvokeControl();
				InitializeExceptionHandler();
			}
			catch (WebException ex)
			{
				// A web failure is reported with a new event id, the web status, and the HTTP
				// status code when a response exists, or 0 when there is none.
				_host.OnWebException(state, Guid.NewGuid(), (MjWebExceptionStatus) ex.Status,
				                     (MjHttpStatusCode) (ex.Response != null
				                                         	? (int) ((HttpWebResponse) ex.Response).StatusCode
				                                         	: 0),
				                     ClientExceptionHandler.GetExceptionMessage(ex),
				                     ClientExceptionHandler.GetExceptionStackTrace(ex));
			}
			catch (Exception ex)
			{
				// Any other failure is reported as fatal with the caller's state and an empty id.
				// When it happens before the SpaceManager is created, IsDisposed remains true and
				// the callbacks stay inert.
				_host.OnFatalException(state, Guid.Empty, ClientExceptionHandler.GetExceptionMessage(ex),
				                       ClientExceptionHandler.GetExceptionStackTrace(ex), ClientExceptionHandler.GetExceptionType(ex));
			}

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End Start";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		#endregion

		#region Stop

		/// <summary>
		/// Logging is null-checked around Stop so it can run while logging is already gone; the
		/// teardown itself is done by Dispose.
		/// </summary>
		[EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
		public void Stop(StopUrgency urgency)
		{
			if (DenaliApplication.LogWriter != null)
			{
				DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
				{
																			const string MessageText = "Begin Stop";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
				});
			}

			// After this, every result callback that checks IsDisposed drops its result. A later
			// Start can make the object usable again.
			Dispose(urgency);

			if (DenaliApplication.LogWriter != null)
			{
				DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
				{
																			const string MessageText = "End Stop";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
				});
			}
		}

		#endregion

		#region Deactivate/Activate

		/// <summary>
		/// Deactivate, Activate and Reactivate each log and forward to the SpaceManager, so they
		/// need a successful Start; before it the field is null.
		/// </summary>
		public void Deactivate()
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin Deactivate";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			_spaceManager.Deactivate();

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End Deactivate";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		public void Activate()
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin Activate";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			_spaceManager.Activate();

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End Activate";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		public void Reactivate()
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin Reactivate";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			_spaceManager.Reactivate();

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End Reactivate";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		#endregion

		#region Channel State

		/// <summary>
		/// Answers from the SpaceManager's handle table without any server request; a handle that
		/// was never issued, or whose channel has been removed, yields false.
		/// </summary>
		public bool ChannelExists(int handle)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "VerboseCOM", delegate
																		{
																			const string MessageText = "Begin ChannelExists";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "VerboseCOM", MessageText));
																		});

			ChannelHandle channelHandle = new ChannelHandle(handle);
			Channel channel;
			bool exists = _spaceManager.TryGetChannelByHandle(channelHandle, out channel);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "VerboseCOM", delegate
																		{
																			const string MessageText = "End ChannelExists";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "VerboseCOM", MessageText));
																		});

			return (exists);
		}

		/// <summary>
		/// An unknown handle counts as inactive; for a known one the channel's own IsActive flag is
		/// returned.
		/// </summary>
		public bool ChannelIsActive(int handle)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "VerboseCOM", delegate
																		{
																			const string MessageText = "Begin ChannelIsActive";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "VerboseCOM", MessageText));
																		});

			ChannelHandle channelHandle = new ChannelHandle(handle);
			Channel channel;
			bool isActive = false;
			if (_spaceManager.TryGetChannelByHandle(channelHandle, out channel))
			{
				isActive = channel.IsActive;
			}

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "VerboseCOM", delegate
																		{
																			const string MessageText = "End ChannelIsActive";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "VerboseCOM", MessageText));
																		});

			return (isActive);
		}

		#endregion

		#region Unit Tests

		/// <summary>
		/// Runs an external NUnit console runner against this assembly and blocks until it exits.
		/// The result file is created empty first when it does not exist. For an assembly at
		/// C:\a\b.dll and a result file r.xml, the arguments become "C:\a\b.dll" --result="r.xml".
		/// A failure to start or wait on the process is swallowed, so the caller only sees the
		/// result file.
		/// </summary>
		public void RunCSharpUnitTests(string filePath, string nunitPath)
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			string assemblyPath = assembly.CodeBase.ToString();

			if (!File.Exists(filePath))
			{
				File.Create(filePath).Close();
			}

			// The code base is a file URI; its local path keeps the root on every platform.
			assemblyPath = new Uri(assemblyPath).LocalPath;

			string arguments = UnitTestQuoteDelimiter + assemblyPath + UnitTestQuoteDelimiter + UnitTestXmlDelimiter +
			                   UnitTestQuoteDelimiter + filePath + UnitTestQuoteDelimiter;

			Process process = new Process();
			process.StartInfo.FileName = nunitPath;
			process.StartInfo.Arguments = arguments;
			// The runner starts through the shell with a hidden window.
			process.StartInfo.UseShellExecute = true;
			process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

			try
			{
				process.Start();
				process.WaitForExit();
			}
			catch (Exception)
			{
			}
		}

		#endregion

		#region OpenWorkspace

		/// <summary>
		/// Opens a workspace channel and returns its handle straight away; the content arrives
		/// later through OnOpenWorkspace, followed by the channel's transaction number. The Sync
		/// form differs only in blocking until the open request completes.
		/// </summary>
		public int OpenWorkspace(object state, Guid id, int spaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin OpenWorkspace";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			int handle = OpenWorkspaceInternal(state, id, spaceId, versionId, disableContentCache, disableBinaryCache, false);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End OpenWorkspace";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			return (handle);
		}

		/// <summary>
		/// Same as OpenWorkspace, but the call returns only after the open request's wait handle is
		/// signalled.
		/// </summary>
		public int OpenWorkspaceSync(object state, Guid id, int spaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin OpenWorkspaceSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			int handle = OpenWorkspaceInternal(state, id, spaceId, versionId, disableContentCache, disableBinaryCache, true);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End OpenWorkspaceSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			return (handle);
		}

		/// <summary>
		/// The channel and its handle exist before the request is sent, so the returned handle is
		/// valid even while the callback has not yet run. The XmlTextWriter wraps the ClientState's
		/// writer, where the open writes the content that the callback later reads as
		/// ContentXmlString. Workspaces are opened with a depth of 0.
		/// </summary>
		private int OpenWorkspaceInternal(object state, Guid id, int spaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache, bool wait)
		{
			WorkspaceChannel channel = CreateWorkspaceChannel();
			channel.InitializeObjectId(id);

			ClientState clientState = new ClientState(state, channel);

			IAsyncResult result = channel.Open(id, spaceId, versionId, disableContentCache, disableBinaryCache, 0,
			                  			new XmlTextWriter(clientState.Writer),
			                  			OpenWorkspaceAsyncCallback, clientState);

			// Blocks the calling thread until the wait handle is signalled; the host notifications
			// are still delivered through the invoke control's thread.
			if (wait)
			{
				result.AsyncWaitHandle.WaitOne();
			}

			return (channel.Handle.GetHandle);
		}

		/// <summary>
		/// Ends the open, trims cache entries the open did not use, then posts two notifications:
		/// the content, then the channel's known transaction number. Both go through the same
		/// control, so the host sees the open before the number.
		/// </summary>
		private void OpenWorkspaceAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				clientState.Channel.EndOpen(asyncResult);
				clientState.Channel.ClearUnusedCacheItems();

				string xml = clientState.ContentXmlString;

				_invokeControl.BeginInvoke(new OnOpen(_host.OnOpenWorkspace),
				                           new object[] {clientState.State, clientState.Channel.Handle.GetHandle, xml});

				// Send transNumber
				_invokeControl.BeginInvoke(new OnTransactionNumber(_host.OnUpdateTransactionNumber),
				                           new object[]
				                           	{
				                           		clientState.Channel.Handle.GetHandle,
				                           		clientState.Channel.KnownTransactionNumber
				                           	});
			}
		}

		#endregion

		#region GetWorkspace

		/// <summary>
		/// Fetches a workspace's content without keeping a channel open; the host gets it through
		/// OnGetWorkspace keyed by the workspace id, not by a handle.
		/// </summary>
		public void GetWorkspace(object state, Guid id, int spaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin GetWorkspace";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			GetWorkspaceInternal(state, id, spaceId, versionId, disableContentCache, disableBinaryCache, false);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End GetWorkspace";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		public void GetWorkspaceSync(object state, Guid id, int spaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin GetWorkspaceSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			GetWorkspaceInternal(state, id, spaceId, versionId, disableContentCache, disableBinaryCache, true);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End GetWorkspaceSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// The ClientState carries the object id rather than a channel; the callback uses it to
		/// build a short-lived channel and as the key for cached content.
		/// </summary>
		private void GetWorkspaceInternal(object state, Guid id, int spaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache, bool wait)
		{
			IAsyncResult result = _spaceManager.Get(id, spaceId, versionId, disableContentCache, disableBinaryCache,
			                  			GetWorkspaceAsyncCallback, new ClientState(state, id));

			if (wait)
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}

		/// <summary>
		/// Turns the raw get response into host XML with the static inbound transform, run against
		/// a channel that has no host and exists only as transform context. When the response is
		/// null the host still gets OnGetWorkspace, with null XML.
		/// </summary>
		private void GetWorkspaceAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				string xml = null;

				XPathDocument result = _spaceManager.EndGet(asyncResult);

				if (result != null)
				{
					// Create a temporary workspace channel
					WorkspaceChannel channel = new WorkspaceChannel(_spaceManager, null, null, _schemaCache);
					channel.InitializeObjectId(clientState.ObjectId);

					// Create channel mode parameters
					XsltArgumentList parameters = new XsltArgumentList();
					// The context is built in static mode and is passed to the transform under
					// both the inbound-base namespace and the base namespace.
					InboundContext context = new InboundContext(channel, new ChannelMode[] {ChannelMode.Static});
					parameters.AddExtensionObject("http://schemas.elnerex.com/Denali/InboundBase/2006", context);
					parameters.AddExtensionObject(XmlNamespace.DenaliBase, context);
					// RootId is the base64 form of the Guid's byte array, the same encoding used
					// for ids throughout this class; the current user id is passed alongside it.
					parameters.AddParam("RootId", XmlNamespace.DenaliBase, Convert.ToBase64String(channel.ObjectId.ToByteArray()));
					parameters.AddParam(TransformationChannel.CurrentUserIdParameterName, XmlNamespace.DenaliBase, _spaceManager.CurrentUserId);

					// Do the transformation
					MemoryStream output = new MemoryStream();
					StreamWriter outputWriter = new StreamWriter(output);
					TransformationChannel.StaticInboundTransformation.Transform(result, parameters, new XmlTextWriter(outputWriter));
					channel.ClearUnusedCacheItems();
	
					// When the context reports that the cache has not expired, the transform
					// output is discarded and the copy stored under the object id is returned
					// instead.
					if (!context.CacheExpired)
					{
						DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "Cache", delegate
						{                           
                            const string MessageText = "Using cached workspace";

                            return (LogFormatter.LogWithType(LogLevel.LogDebug, MessageText, "Cache"));
						});

						xml = _cacheHost.GetItem(clientState.ObjectId);
					}
					else
					{
						// GetBuffer returns the stream's whole internal array, which can be longer
						// than the data written, so the decode is bounded by Length; an empty
						// stream gives an empty string rather than null.
						xml = output.Length > 0 ? Encoding.UTF8.GetString(output.GetBuffer(), 0, (int) output.Length) : string.Empty;
					}
				}
				_invokeControl.BeginInvoke(new OnGet(_host.OnGetWorkspace), new object[] {clientState.State, clientState.ObjectId, xml});
			}
		}

	    #endregion

		#region NewWorkspace

		/// <summary>
		/// Creates a new workspace linked from the profile; OnNewWorkspace reports completion with
		/// the workspace id, and no handle is returned to the caller.
		/// </summary>
		public void NewWorkspace(object state, Guid workspaceId, Guid workspaceLinkId, string linkName)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin NewWorkspace";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			NewWorkspaceInternal(state, workspaceId, workspaceLinkId, linkName, false);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End NewWorkspace";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		public void NewWorkspaceSync(object state, Guid workspaceId, Guid workspaceLinkId, string linkName)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin NewWorkspaceSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			NewWorkspaceInternal(state, workspaceId, workspaceLinkId, linkName, true);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End NewWorkspaceSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// The link from the profile is remembered before the request is sent, binding the link id
		/// to the workspace id. NewWithLink also receives the SpaceManager's URL and its profile
		/// channel, so a profile channel must exist on the SpaceManager.
		/// </summary>
		private void NewWorkspaceInternal(object state, Guid workspaceId, Guid workspaceLinkId, string linkName, bool wait)
		{
			WorkspaceChannel channel = CreateWorkspaceChannel();
			channel.InitializeObjectId(workspaceId);

			ClientState clientState = new ClientState(state, channel);

			_spaceManager.ProfileChannel.RememberLink(workspaceLinkId, workspaceId, LinkType.Workspace);

			IAsyncResult result = channel.NewWithLink(workspaceId, workspaceLinkId, linkName, _spaceManager.Url,
												 _spaceManager.ProfileChannel, new XmlTextWriter(clientState.Writer),
			                  					 NewWorkspaceWithLinkAsyncCallback, clientState);

			if (wait)
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}

		/// <summary>
		/// The channel exists only to create the workspace: after OnNewWorkspace is posted it is
		/// removed from the SpaceManager, so its handle is no longer valid.
		/// </summary>
		private void NewWorkspaceWithLinkAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				clientState.Channel.EndNewWithLink(asyncResult);
				_invokeControl.BeginInvoke(new OnDone(_host.OnNewWorkspace), new object[] {clientState.State, clientState.Channel.ObjectId});

				_spaceManager.RemoveChannel(clientState.Channel);
			}
		}

	    #endregion

		#region Execute

        /// <summary>
        /// Sends an XML message to an open channel at the given priority. An unknown handle is
        /// ignored and no callback follows, so the host never receives OnApplyTransactionDelta for
        /// it. Malformed XML throws from the XPathDocument constructor back to the caller.
        /// </summary>
        public void Execute(object state, int channelHandle, string xml, ExecutionPriority priority)
        {
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin Execute";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ChannelHandle handle = new ChannelHandle(channelHandle);
			Channel channel;
			if (_spaceManager.TryGetChannelByHandle(handle, out channel))
			{
				ClientState clientState = new ClientState(state, channel);
				XPathDocument message = new XPathDocument(new StringReader(xml));
				channel.ExecuteAsync(message, priority, ExecuteAsyncCallback, clientState);
			}

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End Execute";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
        }

		/// <summary>
		/// Reports only the caller's state and the channel handle through OnApplyTransactionDelta;
		/// the execution result itself is not passed to the host here.
		/// </summary>
		private void ExecuteAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				_invokeControl.BeginInvoke(new OnChannelDone(_host.OnApplyTransactionDelta),
				                           new object[] {clientState.State, clientState.Handle.GetHandle});
			}
		}
		#endregion

		#region PollChannels
        /// <summary>
        /// Polls many channels with one request. Handles that no longer resolve are skipped. The
        /// rest are grouped by channel manager, each manager contributes one poll string for its
        /// own channels, and the strings are concatenated in dictionary key order into a single
        /// message sent through the normal-priority executive. Example: handles 4, 9 and 12, where
        /// 4 and 12 share a manager, give two poll strings.
        /// </summary>
        public void PollChannels(object state, IIntList handles)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin PollChannels";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			// Partition the channels by manager (which corresponds to SPID)
			Dictionary<IChannelManager, List<Channel>> channelsWithManagers = new Dictionary<IChannelManager, List<Channel>>();
			List<Channel> channels = new List<Channel>();

			int[] handlesArray = handles.GetArray();

			foreach (int internalHandle in handlesArray)
			{
				ChannelHandle handle = new ChannelHandle(internalHandle);
				Channel channel;

				if (_spaceManager.TryGetChannelByHandle(handle, out channel))
				{
					channels.Add(channel);

					if (!channelsWithManagers.ContainsKey(channel.Manager))
					{
						channelsWithManagers.Add(channel.Manager, new List<Channel>());
					}

					channelsWithManagers[channel.Manager].Add(channel);
				}
			}

			// With no resolvable handles the message stays empty and is still sent.
			string message = string.Empty;
			foreach (IChannelManager manager in channelsWithManagers.Keys)
			{
				message += manager.GetPollString(channelsWithManagers[manager]);
			}

			// The async result carries the flat channel list, used both to end the execution and
			// to post per-channel notices; PollAsyncCallback is stored as its completion and is
			// called by PollExecuteAsyncCallback.
			EchoChannelAsyncResult asyncResult = new EchoChannelAsyncResult(PollAsyncCallback, new ClientState(state, channels), channels);
			asyncResult.Executive = _spaceManager.GetExecutive(ExecutionPriority.Normal);
			asyncResult.Executive.BeginExecuteStringPoll(message, PollExecuteAsyncCallback, asyncResult);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End PollChannels";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}
		
		/// <summary>
		/// Completes the poll request itself. On success it ends the execution for every polled
		/// channel, tells the SpaceManager the request succeeded, and then calls the stored
		/// completion. Each exception kind goes to the matching SpaceManager handler with the
		/// poll's state, and it is rethrown only when that handler returns true.
		/// </summary>
		private void PollExecuteAsyncCallback(IAsyncResult asyncResult)
		{
			ChannelAsyncResult channelAsyncResult = (ChannelAsyncResult)asyncResult.AsyncState;
			List<Channel> channels = new List<Channel>(channelAsyncResult.Channels);

			try
			{
				// ConvertAll only changes the list's element type to IChannel; the channels are
				// the same objects.
				Executive.EndExecuteChannels(asyncResult, channels.ConvertAll<IChannel>(delegate(Channel channel) { return channel; }));
				_spaceManager.HandleSuccess();

				if (channelAsyncResult.AsyncCallback != null)
				{
					channelAsyncResult.AsyncCallback(channelAsyncResult);
				}
			}
			catch (WebException ex)
			{
				if (_spaceManager.HandleWebException(_spaceManager.ExceptionHandlerHost, ex, channelAsyncResult.AsyncState,
				                                     new ExecutionContext(ExecutionApi.Poll, "Poll")))
					throw;
			}
			catch (SoapException ex)
			{
				if (_spaceManager.HandleApplicationException(_spaceManager.ExceptionHandlerHost, ex,
				                                             channelAsyncResult.AsyncState))
					throw;
			}
			catch (Exception ex)
			{
				if (_spaceManager.HandleFatalException(_spaceManager.ExceptionHandlerHost, ex, channelAsyncResult.AsyncState))
					throw;
			}
		}

		/// <summary>
		/// Posts one OnPolled per polled channel, in the order the handles resolved, each with the
		/// caller's state.
		/// </summary>
		private void PollAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				foreach (Channel channel in clientState.Channels)
				{
					_invokeControl.BeginInvoke(new OnChannelDone(_host.OnPolled), new object[] {clientState.State, channel.Handle.GetHandle});
				}
			}
		}

		#endregion

		#region Cache

		/// <summary>
		/// The cache host is always cleared; the SpaceManager's cache is cleared only once Start
		/// has created it.
		/// </summary>
		public void CleanCache()
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin CleanCache";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			_cacheHost.CleanCache();

			if (_spaceManager != null)
			{
				_spaceManager.CleanCache();
			}

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End CleanCache";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// Stores host-supplied content and its last transaction number for the channel behind the
		/// handle; before Start, or after Stop, the call does nothing.
		/// </summary>
		public void CacheChannel(int handle, string xml, ulong lastTNum)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin CacheChannel";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ChannelHandle channelHandle = new ChannelHandle(handle);
			if (_spaceManager != null)
			{
				_spaceManager.CacheChannel(channelHandle, xml, lastTNum);
			}

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End CacheChannel";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// Checks the cache host's binary store for the key; the time, size, item and removal calls
		/// below all go to the same cache host.
		/// </summary>
		public bool IsItemCached(string key)
		{
			return _cacheHost.HasBinary(key);
		}

		public DateTime GetItemLastAccessedTime(string key)
		{
			return (_cacheHost.GetItemLastAccessedTime(key));
		}

		public long GetItemSize(string key)
		{
			return (_cacheHost.GetItemSize(key));
		}

		public string GetCachedItem(string key)
		{
			return (_cacheHost.GetItem(key));
		}

		/// <summary>
		/// The user id is narrowed to int, the type the cache host takes.
		/// </summary>
		public void SetOfflineUserId(ulong userId)
		{
			_cacheHost.SetUserId((int)userId);
		}

		public void RemoveKey(string key)
		{
			_cacheHost.DropBinary(key);
		}

		#endregion

		#region Delete

		/// <summary>
		/// Deletes an object by id and space; OnDeleted reports the object id. The Sync form blocks
		/// until the request completes.
		/// </summary>
		public void Delete(object state, Guid id, int spaceId)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin Delete";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			DeleteInternal(state, id, spaceId, false);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End Delete";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		public void DeleteSync(object state, Guid id, int spaceId)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin DeleteSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			DeleteInternal(state, id, spaceId, true);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End DeleteSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// The root declaration names only the object; the inheritance form instead declares the
		/// inherited root id and its space.
		/// </summary>
		private void DeleteInternal(object state, Guid id, int spaceId, bool wait)
		{
			IAsyncResult result = _spaceManager.Delete(id, spaceId, new RootDeclaration(id),
		                                      DeleteAsyncCallback, new ClientState(state, id));

			if (wait)
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}

		/// <summary>
		/// Deletes an object whose root inherits from another root; completion goes through the
		/// same callback as a plain delete.
		/// </summary>
		public void DeleteWithInheritance(object state, Guid id, int spaceId, Guid inheritId, int inheritSpaceId)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin DeleteWithInheritance";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			DeleteWithInheritanceInternal(state, id, spaceId, inheritId, inheritSpaceId, false);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End DeleteWithInheritance";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		public void DeleteWithInheritanceSync(object state, Guid id, int spaceId, Guid inheritId, int inheritSpaceId)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin DeleteWithInheritanceSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			DeleteWithInheritanceInternal(state, id, spaceId, inheritId, inheritSpaceId, true);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End DeleteWithInheritanceSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		private void DeleteWithInheritanceInternal(object state, Guid id, int spaceId, Guid inheritId, int inheritSpaceId, bool wait)
		{
			IAsyncResult result = _spaceManager.Delete(id, spaceId, new RootDeclaration(id, inheritId, inheritSpaceId),
		                                      DeleteAsyncCallback, new ClientState(state, id));

			if (wait)
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}
	
		/// <summary>
		/// Shared by both delete forms; the object id posted to OnDeleted comes from the
		/// ClientState, not from the server's answer.
		/// </summary>
		private void DeleteAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				_spaceManager.EndDelete(asyncResult);
				_invokeControl.BeginInvoke(new OnDone(_host.OnDeleted), new object[] {clientState.State, clientState.ObjectId});
			}
		}

		#endregion

		#region Close

		/// <summary>
		/// Closes the channel behind the handle with the default urgency; an unknown handle is
		/// ignored. No host notification is posted from here.
		/// </summary>
		public void Close(int handle)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin Close";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ChannelHandle channelHandle = new ChannelHandle(handle);
			Channel channel;
			if (_spaceManager.TryGetChannelByHandle(channelHandle, out channel))
			{
				// The client is not relying on a response to the shutdown command being streamed
				// back from the server. Instead, they rely on transaction numbers being received
				// to close the channel.
				channel.Close(StopUrgency.Default);
			}

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End Close";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		#endregion

		#region Reload

		/// <summary>
		/// Rebuilds an open channel from the server. It clears the mute and revert flags, empties
		/// the managed tree, detaches the channel from its manager and attaches it to the same
		/// space again, then starts a progressive open. The content arrives through OnReload; an
		/// unknown handle is ignored.
		/// </summary>
		public void Reload(object state, int channelHandle)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin Reload";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ChannelHandle handle = new ChannelHandle(channelHandle);
			Channel channel;
			if (_spaceManager.TryGetChannelByHandle(handle, out channel))
			{
				// Clear the error flags
				channel.Muted = false;
				channel.RevertHappened = false;

				// Remove all nodes from the managed tree
				channel.ForceEmpty();

				// Force the channel reattachment
				channel.Manager.Deactivated(channel);
				// The manager is told the channel was deactivated and closed before Attach
				// registers it again under the same space id.
				channel.Manager.Closed(channel);
				channel.Attach(channel.Manager.SpaceId);

				// Load contents
				ClientState clientState = new ClientState(state, channel);

				// The depth comes from the custom parameter for the initial map recursion depth,
				// falling back to its default when none is set.
				int maxDepth = CustomParametersHost.GetInt(CustomParameterNames.RecurseDepthMapInitial, CustomParameterDefaults.RecurseDepthMapInitial);

				// Compared with OpenMapProgressive, the true and false here sit in the
				// content-cache and binary-cache positions, so a reload always bypasses the
				// content cache while the binary cache stays enabled. The channel keeps its object
				// id and snapshot version.
				channel.StartProgressiveOpen(channel.ObjectId, channel.Manager.SpaceId,
				                             channel.SnapshotVersionId, true, false, maxDepth,
				                             new XmlTextWriter(clientState.Writer),
				                             ReloadAsyncCallback, clientState);
			}

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End Reload";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// A channel with a snapshot version is muted before the content is posted. EndOpen runs
		/// under the channel's lock, the same lock held when the progressive state is cleared
		/// below. When continue-retrieves are still pending after the flush, this callback posts no
		/// finished notice.
		/// </summary>
		private void ReloadAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				Channel channel = clientState.Channel;

				if (channel.SnapshotVersionId != Guid.Empty)
				{
					channel.Muted = true;
				}

				lock (channel)
				{
					channel.EndOpen(asyncResult);
				}

				string xml = clientState.ContentXmlString;
				_invokeControl.BeginInvoke(new OnOpen(_host.OnReload), new object[] {clientState.State, channel.Handle.GetHandle, xml});

				channel.FlushContinueRetrieves();

				// Signal that loading has finished if load had already returned
				if (channel.PendingContinueRetrieves == 0)
				{
					lock (channel)
					{
						channel.ProgressiveLoadingState = null;
						channel.ProgressiveLoadingEnabled = false;

						channel.ClearUnusedCacheItems();
					}

					_invokeControl.BeginInvoke(new OnOpenProgressive(_host.OnProgressiveLoadingFinished),
											   new object[] { clientState.State, channel.Handle.GetHandle });
				}
			}
		}
		#endregion

		#region Clean Isolated

		/// <summary>
		/// Cleans isolated content of a workspace for the given roots and users; the ClientState
		/// holds only the caller's state, so OnCleanIsolated receives nothing else.
		/// </summary>
		public void CleanIsolated(object state, Guid workspaceId, int workspaceSpaceId, IRootIdentificationList rootIds, IUserList users)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin CleanIsolated";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			CleanIsolatedInternal(state, workspaceId, workspaceSpaceId, rootIds, users, false);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End CleanIsolated";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		public void CleanIsolatedSync(object state, Guid workspaceId, int workspaceSpaceId, IRootIdentificationList rootIds, IUserList users)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin CleanIsolatedSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			CleanIsolatedInternal(state, workspaceId, workspaceSpaceId, rootIds, users, true);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End CleanIsolatedSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// The Sync form blocks on the request's wait handle; the async form returns as soon as the
		/// request is started.
		/// </summary>
		private void CleanIsolatedInternal(object state, Guid workspaceId, int workspaceSpaceId, IRootIdentificationList rootIds, IUserList users, bool wait)
		{
			ClientState clientState = new ClientState(state);

			IAsyncResult result = _spaceManager.CleanIsolated(workspaceId, workspaceSpaceId, rootIds, users,
		                                       CleanIsolatedAsyncCallback, clientState);

			if (wait)
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}

		/// <summary>
		/// Ends the request and posts OnCleanIsolated with the caller's state only.
		/// </summary>
		private void CleanIsolatedAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				_spaceManager.EndCleanIsolated(asyncResult);
				_invokeControl.BeginInvoke(new OnDoneNoId(_host.OnCleanIsolated), new object[] {clientState.State});
			}
		}

		#endregion

		#region Clean Private and Isolated

		/// <summary>
		/// Same flow as CleanIsolated, but the SpaceManager request also covers private content and
		/// completion goes to OnCleanPrivateAndIsolated.
		/// </summary>
		public void CleanPrivateAndIsolated(object state, Guid workspaceId, int workspaceSpaceId, IRootIdentificationList rootIds, IUserList users)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin CleanPrivateAndIsolated";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			CleanPrivateAndIsolatedInternal(state, workspaceId, workspaceSpaceId, rootIds, users, false);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End CleanPrivateAndIsolated";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		public void CleanPrivateAndIsolatedSync(object state, Guid workspaceId, int workspaceSpaceId, IRootIdentificationList rootIds, IUserList users)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin CleanPrivateAndIsolated";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			CleanPrivateAndIsolatedInternal(state, workspaceId, workspaceSpaceId, rootIds, users, true);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End CleanPrivateAndIsolated";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		private void CleanPrivateAndIsolatedInternal(object state, Guid workspaceId, int workspaceSpaceId, IRootIdentificationList rootIds, IUserList users, bool wait)
		{
			ClientState clientState = new ClientState(state);

			IAsyncResult result = _spaceManager.CleanPrivateAndIsolated(workspaceId, workspaceSpaceId, rootIds, users,
		                                                       CleanPrivateAndIsolatedAsyncCallback, clientState);

			if (wait)
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}

		/// <summary>
		/// Ends the request and posts OnCleanPrivateAndIsolated with the caller's state only.
		/// </summary>
		private void CleanPrivateAndIsolatedAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				_spaceManager.EndCleanPrivateAndIsolated(asyncResult);
				_invokeControl.BeginInvoke(new OnDoneNoId(_host.OnCleanPrivateAndIsolated), new object[] { clientState.State });
			}
		}

		#endregion

		#region Revert

		/// <summary>
		/// Reverts a document in a workspace to the given version; the ClientState carries the
		/// document id, which OnRevert reports.
		/// </summary>
		public void Revert(object state, Guid workspaceId, int workspaceSpaceId, Guid documentId, int documentSpaceId, Guid versionId)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin Revert";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			RevertInternal(state, workspaceId, workspaceSpaceId, documentId, documentSpaceId, versionId, false);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End Revert";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		public void RevertSync(object state, Guid workspaceId, int workspaceSpaceId, Guid documentId, int documentSpaceId, Guid versionId)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin RevertSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			RevertInternal(state, workspaceId, workspaceSpaceId, documentId, documentSpaceId, versionId, true);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End RevertSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		private void RevertInternal(object state, Guid workspaceId, int workspaceSpaceId, Guid documentId, int documentSpaceId, Guid versionId, bool wait)
		{
			ClientState clientState = new ClientState(state, documentId);
			IAsyncResult result = _spaceManager.Revert(workspaceId, workspaceSpaceId, documentId, documentSpaceId, versionId, RevertAsyncCallback, clientState);

			if (wait)
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}

		/// <summary>
		/// The document id posted to OnRevert comes from the ClientState set up when the revert
		/// started.
		/// </summary>
		private void RevertAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				_spaceManager.EndRevert(asyncResult);
				_invokeControl.BeginInvoke(new OnDone(_host.OnRevert), new object[] {clientState.State, clientState.ObjectId});
			}
		}

		#endregion

		#region OpenProfile

		/// <summary>
		/// Opens the profile channel like a workspace, but with an empty version id and a depth of
		/// 0; the handle is returned before the content arrives through OnOpenProfile.
		/// </summary>
		public int OpenProfile(object state, Guid id, int spaceId, bool disableContentCache, bool disableBinaryCache)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin OpenProfile";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			int handle = OpenProfileInternal(state, id, spaceId, disableContentCache, disableBinaryCache, false);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End OpenProfile";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			return (handle);
		}

		public int OpenProfileSync(object state, Guid id, int spaceId, bool disableContentCache, bool disableBinaryCache)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin OpenProfileSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			int handle = OpenProfileInternal(state, id, spaceId, disableContentCache, disableBinaryCache, true);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End OpenProfileSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			return (handle);
		}

		private int OpenProfileInternal(object state, Guid id, int spaceId, bool disableContentCache, bool disableBinaryCache, bool wait)
		{
			ProfileChannel channel = CreateProfileChannel();
			channel.InitializeObjectId(id);

			ClientState clientState = new ClientState(state, channel);

			IAsyncResult result = channel.Open(id, spaceId, Guid.Empty, disableContentCache, disableBinaryCache, 0,
			                  			new XmlTextWriter(clientState.Writer),
			                  			OpenProfileAsyncCallback, clientState);

			if (wait)
			{
				result.AsyncWaitHandle.WaitOne();
			}

			return (channel.Handle.GetHandle);
		}

		/// <summary>
		/// The same steps as the workspace open callback, with the host checked first: if the host
		/// has been cleared, the open still completes but nothing is posted.
		/// </summary>
		private void OpenProfileAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				clientState.Channel.EndOpen(asyncResult);
				clientState.Channel.ClearUnusedCacheItems();

				string xml = clientState.ContentXmlString;

				if (_host != null)
				{
					_invokeControl.BeginInvoke(new OnOpen(_host.OnOpenProfile),
											new object[] { clientState.State, clientState.Channel.Handle.GetHandle, xml });

					// Send transNumber
					_invokeControl.BeginInvoke(new OnTransactionNumber(_host.OnUpdateTransactionNumber),
											new object[] { clientState.Channel.Handle.GetHandle, clientState.Channel.KnownTransactionNumber });
				}
			}
		}

		#endregion

		#region OpenMap

		/// <summary>
		/// Opens a map channel inheriting from the given workspace root and returns its handle
		/// before the content arrives.
		/// </summary>
		public int OpenMap(object state, Guid id, int spaceId, Guid workspaceId, int workspaceSpaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin OpenMap";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			int handle = OpenMapInternal(state, id, spaceId, workspaceId, workspaceSpaceId, versionId,
				disableContentCache, disableBinaryCache, false);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End OpenMap";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			return (handle);
		}

		public int OpenMapSync(object state, Guid id, int spaceId, Guid workspaceId, int workspaceSpaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin OpenMapSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			int handle = OpenMapInternal(state, id, spaceId, workspaceId, workspaceSpaceId, versionId, 
				disableContentCache, disableBinaryCache, true);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End OpenMapSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			return (handle);
		}

		/// <summary>
		/// The channel is fully set up before the request: object id, snapshot version, attached to
		/// its space, and an inherited root taken from the workspace id and space passed in.
		/// </summary>
		private int OpenMapInternal(object state, Guid id, int spaceId, Guid inheritId, int inheritSpaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache, bool wait)
		{
			MapChannel channel = CreateMapChannel();
			channel.InitializeObjectId(id);
			channel.SnapshotVersionId = versionId;
			channel.Attach(spaceId);
			channel.HasInheritedRoot = true;
			channel.InheritRootId = inheritId;
			channel.InheritSpaceId = inheritSpaceId;

			ClientState clientState = new ClientState(state, channel);

			// Passed in the content-cache position: true when a version is requested or the caller
			// disabled the content cache. Example: a non-empty versionId with disableContentCache
			// false still bypasses the content cache.
			bool cache = ((versionId != Guid.Empty) || disableContentCache);
			int maxDepth = CustomParametersHost.GetInt(CustomParameterNames.RecurseDepthMapInitial, CustomParameterDefaults.RecurseDepthMapInitial);

			IAsyncResult result = channel.Open(id, spaceId, versionId, cache, disableBinaryCache, maxDepth,
			                  			new XmlTextWriter(clientState.Writer),
			                  			OpenMapAsyncCallback, clientState);

			if (wait)
			{
				result.AsyncWaitHandle.WaitOne();
			}

			return (channel.Handle.GetHandle);
		}

		/// <summary>
		/// A versioned snapshot is muted and reported through OnOpenMapVersion with its version id
		/// and no transaction number; a live map goes to OnOpenMap followed by its transaction
		/// number.
		/// </summary>
		private void OpenMapAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				clientState.Channel.EndOpen(asyncResult);

				clientState.Channel.ClearUnusedCacheItems();

				string xml = clientState.ContentXmlString;

				if (clientState.Channel.SnapshotVersionId != Guid.Empty)
				{
					clientState.Channel.Muted = true;
					_invokeControl.BeginInvoke(new OnOpenVersion(_host.OnOpenMapVersion),
											   new object[] {clientState.State, clientState.Channel.Handle.GetHandle, xml, clientState.Channel.SnapshotVersionId});
				}
				else
				{
					_invokeControl.BeginInvoke(new OnOpen(_host.OnOpenMap),
											new object[] { clientState.State, clientState.Channel.Handle.GetHandle, xml });

					// Send transNumber
					_invokeControl.BeginInvoke(new OnTransactionNumber(_host.OnUpdateTransactionNumber),
					                           new object[] { clientState.Channel.Handle.GetHandle, clientState.Channel.KnownTransactionNumber });
				}
			}
		}

		#endregion

		#region OpenMapProgressive

		/// <summary>
		/// Starts a staged map load and returns the handle at once. The host first receives
		/// OnProgressiveLoadingStarted, or the version variant, and OnProgressiveLoadingFinished
		/// once no continue-retrieves are pending. The ClientState is stored on the channel as its
		/// progressive loading state for the whole load.
		/// </summary>
		public int OpenMapProgressive(object state, Guid id, int spaceId, Guid workspaceId, int workspaceSpaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin OpenMapProgressive";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			MapChannel channel = CreateMapChannel();
			channel.InitializeObjectId(id);
			channel.SnapshotVersionId = versionId;
			channel.Attach(spaceId);
			channel.HasInheritedRoot = true;
			channel.InheritRootId = workspaceId;
			channel.InheritSpaceId = workspaceSpaceId;

			ClientState clientState = new ClientState(state, channel);

			channel.ProgressiveLoadingState = clientState;
			channel.ProgressiveLoadingEnabled = true;

			int maxDepth = CustomParametersHost.GetInt(CustomParameterNames.RecurseDepthMapInitial, CustomParameterDefaults.RecurseDepthMapInitial);
			// As in OpenMapInternal, a requested version also bypasses the content cache.
			channel.StartProgressiveOpen(id, spaceId, versionId, disableContentCache || !versionId.Equals(Guid.Empty), disableBinaryCache, maxDepth,
			                             new XmlTextWriter(clientState.Writer),
			                             OpenMapProgressiveAsyncCallback, clientState);

			int handle = channel.Handle.GetHandle;

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End OpenMapProgressive";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			return handle;
		}

		/// <summary>
		/// EndOpen runs under the channel's lock. The initial content is posted before the queued
		/// continue-retrieves are flushed, so the host always sees the start before any finish.
		/// </summary>
		private void OpenMapProgressiveAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				Channel channel = clientState.Channel;

				lock (channel)
				{
					channel.EndOpen(asyncResult);
				}

				string xml = clientState.ContentXmlString;

				// Send initial open data
				if (channel.SnapshotVersionId != Guid.Empty)
				{
					channel.Muted = true;
					_invokeControl.BeginInvoke(new OnOpenVersion(_host.OnVersionProgressiveLoadingStarted),
					                           new object[] { clientState.State, channel.Handle.GetHandle, xml, channel.SnapshotVersionId });
				}
				else
				{
					_invokeControl.BeginInvoke(new OnOpen(_host.OnProgressiveLoadingStarted),
					                           new object[] { clientState.State, channel.Handle.GetHandle, xml });
				}

				channel.FlushContinueRetrieves();

				// Signal that loading has finished if load had already returned
				if (channel.PendingContinueRetrieves == 0)
				{
					// Progressive state and mode are cleared and the cache trimmed under the
					// channel's lock; the finished notice and the transaction number then follow,
					// for versioned and live maps alike.
					lock (channel)
					{
						channel.ProgressiveLoadingState = null;
						channel.ProgressiveLoadingEnabled = false;

						channel.ClearUnusedCacheItems();
					}

					_invokeControl.BeginInvoke(new OnOpenProgressive(_host.OnProgressiveLoadingFinished),
					                           new object[] { clientState.State, channel.Handle.GetHandle });

					// Send transNumber
					_invokeControl.BeginInvoke(new OnTransactionNumber(_host.OnUpdateTransactionNumber),
					                           new object[] { channel.Handle.GetHandle, channel.KnownTransactionNumber });
				}
			}
		}

		#endregion

		#region GetMap

		/// <summary>
		/// GetMap and GetMapSync skip the logging the other entry points do and go straight to
		/// GetMapInternal.
		/// </summary>
		public void GetMap(object state, Guid id, int spaceId, Guid inheritId, int inheritSpaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache)
		{
			GetMapInternal(state, id, spaceId, inheritId, inheritSpaceId, versionId, disableContentCache, disableBinaryCache, false);
		}

		public void GetMapSync(object state, Guid id, int spaceId, Guid inheritId, int inheritSpaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache)
		{
			GetMapInternal(state, id, spaceId, inheritId, inheritSpaceId, versionId, disableContentCache, disableBinaryCache, true);
		}

		/// <summary>
		/// A temporary map channel without a host is created before the request and kept in the
		/// ClientState, with the binary-cache flag and snapshot version already set; the callback
		/// finishes its setup.
		/// </summary>
		private void GetMapInternal(object state, Guid id, int spaceId, Guid inheritId, int inheritSpaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache, bool wait)
		{
			ClientState clientState = new ClientState(state, id, versionId);

			// Create a temporary channel
			MapChannel channel = new MapChannel(_spaceManager, null, null, _schemaCache);

			clientState.Channel = channel;

			channel.DisableBinaryCache = disableBinaryCache;
			channel.SnapshotVersionId = versionId;

			IAsyncResult result = _spaceManager.Get(id, spaceId, inheritId, inheritSpaceId, versionId, disableContentCache, disableBinaryCache,
		                  			GetMapAsyncCallback, clientState);

			if (wait)
			{
				result.AsyncWaitHandle.WaitOne();
			}

		}

		/// <summary>
		/// Reads the snapshot's space id from the response, attaches the temporary channel to that
		/// space, and transforms the response with the channel's own inbound transformation. Cached
		/// content replaces the output when the cache has not expired, and the version id in the
		/// state chooses OnGetMapVersion or OnGetMap.
		/// </summary>
		private void GetMapAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				string xml = null;
				// Stays -1 when the response has no Snapshot SId attribute, and that value is what
				// AttachToSpace then receives.
				int spaceId = -1;

				XPathDocument result = _spaceManager.EndGet(asyncResult);
				if (result != null)
				{
					// Get the snapshot spaceId
					XPathNavigator responseNavigator = result.CreateNavigator().SelectSingleNode("//m:Snapshot/@SId",
					                                                                             NamespaceManager.Manager);
					if (responseNavigator != null)
					{
						spaceId = int.Parse(responseNavigator.Value);
					}

					MapChannel channel = clientState.Channel as MapChannel;
					channel.InitializeObjectId(clientState.ObjectId);
					// The space won't be attached to the channel unless we attach it here.
					// The root channel seems to know about its attached spaces (rightly or wrongly).
					channel.Initialize(_spaceManager.AttachToSpace(channel, spaceId));

					Channel rootChannel;
					// When the SpaceManager knows an inherited root for this object, the channel
					// takes that root's id and its manager's space id.
					if (_spaceManager.TryGetInheritedRoot(clientState.ObjectId, out rootChannel))
					{
						channel.HasInheritedRoot = true;
						channel.InheritRootId = rootChannel.ObjectId;
						channel.InheritSpaceId = rootChannel.Manager.SpaceId;
					}

					// Create channel mode parameters
					XsltArgumentList parameters = new XsltArgumentList();
					InboundContext context = new InboundContext(channel, new ChannelMode[] {ChannelMode.Static}, null);
					parameters.AddExtensionObject("http://schemas.elnerex.com/Denali/InboundBase/2006", context);
					parameters.AddExtensionObject(XmlNamespace.DenaliBase, context);
					parameters.AddParam("RootId", XmlNamespace.DenaliBase, Convert.ToBase64String(channel.ObjectId.ToByteArray()));
					parameters.AddParam(TransformationChannel.CurrentUserIdParameterName, XmlNamespace.DenaliBase, _spaceManager.CurrentUserId);

					// Do the transformation
					MemoryStream output = new MemoryStream();
					StreamWriter outputWriter = new StreamWriter(output);
					// The transform runs under the channel's lock, using the channel's own
					// InboundTransformation rather than the static one the workspace and secondary
					// gets use.
					lock (channel)
					{
						channel.InboundTransformation.Transform(result, parameters, new XmlTextWriter(outputWriter));
					}

					if (!context.CacheExpired)
					{
						xml = _cacheHost.GetItem(clientState.ObjectId);
					}
					else
					{
						xml = output.Length > 0 ? Encoding.UTF8.GetString(output.GetBuffer(), 0, (int)output.Length) : string.Empty;
					}

					channel.ClearUnusedCacheItems();
				}

				// A null response still posts to the host, with null XML.
				if (clientState.VersionId != Guid.Empty)
				{
					_invokeControl.BeginInvoke(new OnGetVersion(_host.OnGetMapVersion),
					                           new object[] {clientState.State, clientState.ObjectId, clientState.VersionId, xml});
				}
				else
				{
					_invokeControl.BeginInvoke(new OnGet(_host.OnGetMap),
					                           new object[] {clientState.State, clientState.ObjectId, xml});
				}
			}
		}

	    #endregion

		#region ImportMap

		/// <summary>
		/// Imports map content into a workspace opened earlier; OnImportMap reports the map id, or
		/// OnVirusScanInfoFound reports a virus scan result instead.
		/// </summary>
		[EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
		public void ImportMap(object state, Guid mapId, Guid documentLinkId, int workspaceHandle, string contentXml, bool makeDocumentNew)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin ImportMap";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
			
			ImportMapInternal(state, mapId, documentLinkId, workspaceHandle, contentXml, false, makeDocumentNew);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End ImportMap";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		[EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
		public void ImportMapSync(object state, Guid mapId, Guid documentLinkId, int workspaceHandle, string contentXml, bool makeDocumentNew)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin ImportMapSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
			
			ImportMapInternal(state, mapId, documentLinkId, workspaceHandle, contentXml, true, makeDocumentNew);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End ImportMapSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// Needs the workspace handle to resolve; otherwise nothing starts, no callback follows,
		/// and the Sync form returns at once. The new map channel is linked from the workspace, and
		/// the outbound transform gets the workspace id in base64, its space id as text, and the
		/// MakeDocumentNew flag.
		/// </summary>
		[EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
		private void ImportMapInternal(object state, Guid mapId, Guid documentLinkId, int workspaceHandle, string contentXml, bool wait, bool makeDocumentNew)
		{
			ChannelHandle handle = new ChannelHandle(workspaceHandle);
			Channel workspace;
			if (_spaceManager.TryGetChannelByHandle(handle, out workspace))
			{
				MapChannel channel = CreateMapChannel();
				channel.InitializeObjectId(mapId);

				workspace.RememberLink(documentLinkId, mapId, LinkType.Map);

				// Create the input parameters for outbound transformations
				XsltArgumentList parameters = new XsltArgumentList();
				parameters.AddParam("InheritId", "http://schemas.elnerex.com/Denali/OutboundBase/2006", Convert.ToBase64String(workspace.ObjectId.ToByteArray()));
				parameters.AddParam("InheritSId", "http://schemas.elnerex.com/Denali/OutboundBase/2006", workspace.Manager.SpaceId.ToString());
				parameters.AddParam("MakeDocumentNew", "http://schemas.elnerex.com/Denali/OutboundBase/2006", makeDocumentNew);

				ClientState clientState = new ClientState(state, channel);
				// The memory-pressure estimate is six times the content length; 10,000 characters
				// register 60,000 bytes. The figure is kept in the ClientState so the callback
				// removes the same amount it added.
				clientState.BytesMemoryPressure = contentXml.Length * 6;
				GC.AddMemoryPressure(clientState.BytesMemoryPressure);

				XPathDocument document = new XPathDocument(new StringReader(contentXml));

				IAsyncResult result = channel.ImportWithLink(mapId, documentLinkId, workspace, document, parameters,
				                                              new XmlTextWriter(clientState.Writer),
															  ImportMapAsyncCallback, clientState);

				if (wait)
				{
					result.AsyncWaitHandle.WaitOne();
				}
			}

		}

		/// <summary>
		/// Reports either the virus scan info, together with the channel's type, or plain
		/// completion. The channel is then removed from the SpaceManager and dropped from the
		/// state, a full collection is forced, and the pressure added at import time is removed.
		/// </summary>
		[EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]		
		private void ImportMapAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				clientState.Channel.EndImportWithLink(asyncResult);

				if (clientState.Channel.VirusInfo != null)
				{
					_invokeControl.BeginInvoke(new OnVirusScanInfoFound(_host.OnVirusScanInfoFound),
												new object[] { clientState.State, clientState.Channel.ObjectId, clientState.Channel.Type,
																	clientState.Channel.VirusInfo });
				}
				else
				{
					_invokeControl.BeginInvoke(new OnDone(_host.OnImportMap), new object[] { clientState.State, clientState.Channel.ObjectId });
				}

				_spaceManager.RemoveChannel(clientState.Channel);

				clientState.Channel = null;

				GC.Collect();
				GC.RemoveMemoryPressure(clientState.BytesMemoryPressure);
			}
		}

		#endregion

		#region SaveMap

		/// <summary>
		/// Starts a live map import and returns the new channel's handle. The channel is created
		/// before the workspace lookup, so a handle is returned even when the workspace handle does
		/// not resolve; then no import starts and no callback follows. Unlike ImportMap, no
		/// MakeDocumentNew parameter is passed.
		/// </summary>
		public int SaveMap(object state, Guid mapId, Guid documentLinkId, int workspaceHandle, string contentXml)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin Start";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
			
			ChannelHandle handle = new ChannelHandle(workspaceHandle);
			Channel workspace;

			MapChannel channel = CreateMapChannel();
			channel.InitializeObjectId(mapId);

			if (_spaceManager.TryGetChannelByHandle(handle, out workspace))
			{
				workspace.RememberLink(documentLinkId, mapId, LinkType.Map);
				
				// Create the input parameters for outbound transformations
				XsltArgumentList parameters = new XsltArgumentList();
				parameters.AddParam("InheritId", "http://schemas.elnerex.com/Denali/OutboundBase/2006", Convert.ToBase64String(workspace.ObjectId.ToByteArray()));
				parameters.AddParam("InheritSId", "http://schemas.elnerex.com/Denali/OutboundBase/2006", workspace.Manager.SpaceId.ToString());

				ClientState clientState = new ClientState(state, channel);

				XPathDocument document = new XPathDocument(new StringReader(contentXml));
				channel.ImportLiveMap(mapId, documentLinkId, workspace, document, parameters, 
				                      new XmlTextWriter(clientState.Writer),
									  ImportLiveMapAsyncCallback, clientState);
			}
			
			int internalHandle = channel.Handle.GetHandle;

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End Start";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			return (internalHandle);
		}

		/// <summary>
		/// The channel is not removed here and stays open under its handle. A virus result goes to
		/// OnLiveMapVirusScanInfoFound with the handle; otherwise OnSaveMap gets an empty content
		/// string, followed by the transaction number.
		/// </summary>
		private void ImportLiveMapAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				clientState.Channel.EndLiveImport(asyncResult);

				// A virus alert is a special, recoverable scenario for a live map import
				if (clientState.Channel.VirusInfo != null)
				{
					_invokeControl.BeginInvoke(new OnLiveMapVirusScanInfoFound(_host.OnLiveMapVirusScanInfoFound),
					                           new object[] {clientState.State, clientState.Channel.Handle.GetHandle, clientState.Channel.VirusInfo});
				}
				else
				{
					_invokeControl.BeginInvoke(new OnOpen(_host.OnSaveMap), new object[] {clientState.State, clientState.Channel.Handle.GetHandle, string.Empty});

					// Send transNumber
					_invokeControl.BeginInvoke(new OnTransactionNumber(_host.OnUpdateTransactionNumber),
					                           new object[] { clientState.Channel.Handle.GetHandle, clientState.Channel.KnownTransactionNumber });
				}
			}
		}
		#endregion

		#region SearchWorkspace
        /// <summary>
        /// A null criteria object starts nothing and posts nothing. The workspace id and space id
        /// are written into the criteria first, because the search callback reads them back from
        /// the criteria.
        /// </summary>
        public void SearchWorkspace(object state, Guid workspaceId, int workspaceSpaceId, ISearchCriteria criteria)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin SearchWorkspace";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			if (criteria != null)
			{
				criteria.SetWorkspaceId(workspaceId);
				criteria.SetWorkspaceSpaceId(workspaceSpaceId);
				SearchWorkspaceInternal(state, workspaceId, workspaceSpaceId, criteria, false);
			}

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End SearchWorkspace";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

        public void SearchWorkspaceSync(object state, Guid workspaceId, int workspaceSpaceId, ISearchCriteria criteria)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin SearchWorkspaceSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			if (criteria != null)
			{
				criteria.SetWorkspaceId(workspaceId);
				criteria.SetWorkspaceSpaceId(workspaceSpaceId);
				SearchWorkspaceInternal(state, workspaceId, workspaceSpaceId, criteria, true);
			}

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End SearchWorkspaceSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// The workspace is fetched with both caches disabled and no version. The Wait flag is
		/// stored in the ClientState so that in the Sync form the per-space searches started from
		/// the callback also block.
		/// </summary>
		private void SearchWorkspaceInternal(object state, Guid workspaceId, int workspaceSpaceId, ISearchCriteria criteria, bool wait)
		{
			ClientState clientState = new ClientState(state, workspaceId);
			clientState.SearchCriteria = criteria;
			clientState.Flags["Wait"] = wait;

			IAsyncResult result = _spaceManager.Get(workspaceId, workspaceSpaceId, Guid.Empty, true, true, GetWorkspaceForSearchAsyncCallback, clientState);

			if (wait)
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}

		/// <summary>
		/// Finds every document link that matches the criteria's XPath, groups the linked roots by
		/// target space id, and starts one search per space. The searched document ids and names
		/// are also recorded in the criteria, per space. A null get response ends here with no
		/// notification.
		/// </summary>
		private void GetWorkspaceForSearchAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = asyncResult.AsyncState as ClientState;

			if (!IsDisposed() && (clientState != null))
			{
				ISearchCriteria criteria = clientState.SearchCriteria;

				XPathDocument result = _spaceManager.EndGet(asyncResult);

				if (result != null)
				{
					// Get a list of all documents to be searched based on documentLinks matching document default xpath
					XPathNodeIterator iterator = result.CreateNavigator().Select(criteria.GetDocumentLinkXPath(), NamespaceManager.Manager);
					Dictionary<int, List<RootDeclaration>> rootBySpaceIdList = new Dictionary<int, List<RootDeclaration>>();

					// Use the targetId and targetSid to obtain the root Ids and spaceIds to be searched on
					if (iterator != null)
					{
						while (iterator.MoveNext())
						{
							XPathNavigator targetIdNavigator = iterator.Current.SelectSingleNode(TargetIdXPath, NamespaceManager.Manager);
							XPathNavigator targetSIdNavigator = iterator.Current.SelectSingleNode(TargetSIdXPath, NamespaceManager.Manager);
							XPathNavigator documentNameNavigator = iterator.Current.SelectSingleNode(DocumentNameXPath, NamespaceManager.Manager);

							// Links without a target id or target space id are skipped.
							if((targetIdNavigator != null) && (targetSIdNavigator != null))
							{
								// The target id is stored as base64 of the Guid's bytes, so it is
								// decoded back into the Guid it came from.
								Guid targetId = new Guid(Convert.FromBase64String(targetIdNavigator.Value));
								int targetSId = targetSIdNavigator.ValueAsInt;
								string documentName = documentNameNavigator.Value;

								if(!rootBySpaceIdList.ContainsKey(targetSId))
								{
									rootBySpaceIdList[targetSId] = new List<RootDeclaration>();
								}
								if (!criteria.SearchedDocuments.ContainsKey(targetSId))
								{
									criteria.SearchedDocuments[targetSId] = new List<KeyValuePair<Guid, string>>();
								}
								// Each root is declared with the workspace as its inherited root.
								rootBySpaceIdList[targetSId].Add(new RootDeclaration(targetId, criteria.GetWorkspaceId(), criteria.GetWorkspaceSpaceId()));
								criteria.SearchedDocuments[targetSId].Add(new KeyValuePair<Guid, string>(targetId,documentName));
							}
						}
					}
					
					// The pending count is the number of distinct spaces, and each search
					// completion decrements it. Example: links into spaces 5, 5 and 7 give two
					// searches and a count of 2.
					criteria.PendingSearchCount = rootBySpaceIdList.Count;
					if (rootBySpaceIdList.Count > 0)
					{
						foreach(int spaceId in rootBySpaceIdList.Keys)
						{
							IAsyncResult result2 = _spaceManager.Search(spaceId, rootBySpaceIdList[spaceId], criteria.ToString(), 
																		SearchWorkspaceAsyncCallback, clientState);
							if (clientState.Flags["Wait"])
							{
								result2.AsyncWaitHandle.WaitOne();
							}
						}
					}
					else
					{
						// With no matching links, completion is posted at once and no search is
						// sent.
						_invokeControl.BeginInvoke(new OnDone(_host.OnSearchWorkspaceCompleted),
												new object[] { clientState.State, clientState.ObjectId });
					}
				}
			}
		}

		/// <summary>
		/// Transforms one space's search result and posts it through OnEndSearch. On failure the
		/// SpaceManager handles the exception and the host still receives an empty result for that
		/// space, so the pending count always reaches zero.
		/// </summary>
		private void SearchWorkspaceAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				string xml = string.Empty;

				try
				{
					xml = TransformSearchResults(_spaceManager.EndSearch(asyncResult), clientState.SearchCriteria);
				}
				catch (Exception ex)
				{
					_spaceManager.HandleEndException(ex, clientState);
				}
				_invokeControl.BeginInvoke(new OnGet(_host.OnEndSearch), new object[] { clientState.State, clientState.ObjectId, xml });

				// Send Done when its done
				int pendingSearchCount = --clientState.SearchCriteria.PendingSearchCount;
				if (pendingSearchCount == 0)
				{
					_invokeControl.BeginInvoke(new OnDone(_host.OnSearchWorkspaceCompleted),
					                           new object[] {clientState.State, clientState.ObjectId});
				}
			}
		}

		/// <summary>
		/// Returns an empty string for a null result document. AutoFlush makes every write reach
		/// the memory stream, so Length covers the whole output when it is decoded; the search
		/// context receives the criteria's map of searched documents.
		/// </summary>
		private string TransformSearchResults(IXPathNavigable contentDocument, ISearchCriteria criteria)
		{
			string xml = string.Empty;

			if (contentDocument != null)
			{
				MemoryStream output = new MemoryStream();
				StreamWriter outputWriter = new StreamWriter(output);
				outputWriter.AutoFlush = true;

				XsltArgumentList extensionObjects = new XsltArgumentList();
				InboundSearchContext searchContext = new InboundSearchContext(criteria.SearchedDocuments);
				extensionObjects.AddExtensionObject("http://schemas.elnerex.com/Denali/InboundSearchResults/2006", searchContext);
				SearchResultInboundTransformation.Transform(contentDocument, extensionObjects, new XmlTextWriter(outputWriter));
				xml = Encoding.UTF8.GetString(output.GetBuffer(), 0, (int)output.Length);
			}

			return xml;
		}
        /// <summary>
        /// Compiled on first use from the embedded InboundSearchResults stylesheet into a static
        /// field, so every Domain instance shares the one compiled transform.
        /// </summary>
        private XslCompiledTransform SearchResultInboundTransformation
		{
			get
			{
				lock(this)
				{
					if (__searchResultInboundTransformation == null)
					{
						TransformationChannel.InitializeTransformation(ref __searchResultInboundTransformation, "Elnerex.Denali.Client.Transformations.InboundSearchResults.xslt");
					}
				}

				return __searchResultInboundTransformation;
			}
 		}

		private static XslCompiledTransform __searchResultInboundTransformation;

		#endregion

		#region OpenMailboxChannel

		/// <summary>
		/// Creates a mailbox channel for the given root without any server request: it is attached
		/// to the space, its manager is told it was activated empty, and its handle is returned. It
		/// uses a plain ClientChannelHost rather than one of the specialised hosts.
		/// </summary>
		public int OpenMailboxChannel(Guid rootId, int spaceId)
        {
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin OpenMailboxChannel";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ClientChannelHost channelHost = new ClientChannelHost(_invokeControl, _host, _clientExceptionHandler);
			MailboxChannel channel = new MailboxChannel(rootId, _spaceManager, channelHost, null, _schemaCache);
			channelHost.Initialize(channel);

			channel.Attach(spaceId);
			channel.Manager.ActivatedEmpty(channel);

			int handleInt = channel.Handle.GetHandle;

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End OpenMailboxChannel";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			return (handleInt);
		}

		#endregion

		#region ImportSecondary

		/// <summary>
		/// Imports secondary content into a workspace opened earlier; OnImportSecondary reports the
		/// object id, or OnVirusScanInfoFound reports a virus scan result.
		/// </summary>
		public void ImportSecondary(object state, Guid id, Guid linkId, int workspaceHandle, string contentXml, bool makeDocumentNew)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin ImportSecondary";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ImportSecondaryInternal(state, id, linkId, workspaceHandle, contentXml, false, makeDocumentNew);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End ImportSecondary";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		public void ImportSecondarySync(object state, Guid id, Guid linkId, int workspaceHandle, string contentXml, bool makeDocumentNew)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin ImportSecondarySync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ImportSecondaryInternal(state, id, linkId, workspaceHandle, contentXml, true, makeDocumentNew);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End ImportSecondarySync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// The result stays null when the workspace handle does not resolve, so the Sync form waits
		/// only when an import was actually started. The parameters match ImportMap's, with the
		/// link recorded as a secondary link.
		/// </summary>
		private void ImportSecondaryInternal(object state, Guid id, Guid linkId, int workspaceHandle, string contentXml, bool wait, bool makeDocumentNew)
		{
			ChannelHandle handle = new ChannelHandle(workspaceHandle);
			IAsyncResult result = null;
			Channel workspace;
			if (_spaceManager.TryGetChannelByHandle(handle, out workspace))
			{
				SecondaryChannel channel = CreateSecondaryChannel();
				channel.InitializeObjectId(id);

				workspace.RememberLink(linkId, id, LinkType.Secondary);

				// Create the input parameters for outbound transformations
				XsltArgumentList parameters = new XsltArgumentList();
				parameters.AddParam("InheritId", "http://schemas.elnerex.com/Denali/OutboundBase/2006", Convert.ToBase64String(workspace.ObjectId.ToByteArray()));
				parameters.AddParam("InheritSId", "http://schemas.elnerex.com/Denali/OutboundBase/2006", workspace.Manager.SpaceId.ToString());
				parameters.AddParam("MakeDocumentNew", "http://schemas.elnerex.com/Denali/OutboundBase/2006", makeDocumentNew);

				ClientState clientState = new ClientState(state, channel);

				XPathDocument document = new XPathDocument(new StringReader(contentXml));

				result = channel.ImportWithLink(id, linkId, workspace, document, parameters,
				                                new XmlTextWriter(clientState.Writer),
				                                ImportSecondaryWithLinkAsyncCallback, clientState);
			}

			if (wait && result != null)
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}

		/// <summary>
		/// Reports virus info or completion, then removes the channel from the SpaceManager; no
		/// memory pressure is tracked on this path.
		/// </summary>
		private void ImportSecondaryWithLinkAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				clientState.Channel.EndImportWithLink(asyncResult);

				if (clientState.Channel.VirusInfo != null)
				{
					_invokeControl.BeginInvoke(new OnVirusScanInfoFound(_host.OnVirusScanInfoFound),
												new object[] { clientState.State, clientState.Channel.ObjectId, clientState.Channel.Type,
																	clientState.Channel.VirusInfo });
				}
				else
				{
					_invokeControl.BeginInvoke(new OnDone(_host.OnImportSecondary), new object[] { clientState.State, clientState.Channel.ObjectId });
				}

				_spaceManager.RemoveChannel(clientState.Channel);
			}
		}

		#endregion

		#region OpenSecondary

		/// <summary>
		/// Opens a secondary channel; unlike the map and workspace opens, no handle is returned, so
		/// the host learns the handle from OnOpenSecondary or OnOpenSecondaryVersion.
		/// </summary>
		public void OpenSecondary(object state, Guid id, int spaceId, Guid workspaceId, int workspaceSpaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin OpenSecondary";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			OpenSecondaryInternal(state, id, spaceId, workspaceId, workspaceSpaceId, versionId, disableContentCache, disableBinaryCache, false);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End OpenSecondary";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		public void OpenSecondarySync(object state, Guid id, int spaceId, Guid workspaceId, int workspaceSpaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin OpenSecondarySync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			OpenSecondaryInternal(state, id, spaceId, workspaceId, workspaceSpaceId, versionId, disableContentCache, disableBinaryCache, true);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End OpenSecondarySync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// The channel is not attached to a space before the request, and null is passed where the
		/// map open passes its depth.
		/// </summary>
		private void OpenSecondaryInternal(object state, Guid id, int spaceId, Guid inheritId, int inheritSpaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache, bool wait)
		{
			SecondaryChannel channel = CreateSecondaryChannel();
			channel.InitializeObjectId(id);
			channel.SnapshotVersionId = versionId;
			channel.HasInheritedRoot = true;
			channel.InheritRootId = inheritId;
			channel.InheritSpaceId = inheritSpaceId;

			ClientState clientState = new ClientState(state, channel);

			IAsyncResult result = channel.Open(id, spaceId, versionId, disableContentCache, disableBinaryCache, null,
			                  			new XmlTextWriter(clientState.Writer),
			                  			OpenSecondarySecondaryAsyncCallback, clientState);

			if (wait)
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}

		/// <summary>
		/// A versioned snapshot is muted and reported with its version id; a live channel gets
		/// OnOpenSecondary. No transaction number is sent from this callback.
		/// </summary>
		private void OpenSecondarySecondaryAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				Channel channel = clientState.Channel;

				channel.EndOpen(asyncResult);
				channel.ClearUnusedCacheItems();

				string xml = clientState.ContentXmlString;

				if (channel.SnapshotVersionId != Guid.Empty)
				{
					channel.Muted = true;
					_invokeControl.BeginInvoke(new OnOpenVersion(_host.OnOpenSecondaryVersion),
											   new object[] {clientState.State, channel.Handle.GetHandle, xml, channel.SnapshotVersionId});
				}
				else
				{
					_invokeControl.BeginInvoke(new OnOpen(_host.OnOpenSecondary),
											new object[] { clientState.State, channel.Handle.GetHandle, xml });
				}
			}
		}

		#endregion

		#region GetSecondary

		/// <summary>
		/// Fetches a secondary document without keeping a channel open; the ClientState carries the
		/// object id and version id to the callback.
		/// </summary>
		public void GetSecondary(object state, Guid id, int spaceId, Guid workspaceId, int workspaceSpaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin GetSecondary";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			GetSecondaryInternal(state, id, spaceId, workspaceId, workspaceSpaceId, versionId, disableContentCache, disableBinaryCache, false);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End GetSecondary";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		public void GetSecondarySync(object state, Guid id, int spaceId, Guid workspaceId, int workspaceSpaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin GetSecondarySync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			GetSecondaryInternal(state, id, spaceId, workspaceId, workspaceSpaceId, versionId, disableContentCache, disableBinaryCache, true);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End GetSecondarySync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		private void GetSecondaryInternal(object state, Guid id, int spaceId, Guid workspaceId, int workspaceSpaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache, bool wait)
		{
			IAsyncResult result = _spaceManager.Get(id, spaceId, workspaceId, workspaceSpaceId, versionId, disableContentCache, disableBinaryCache,
		                  			GetSecondaryAsyncCallback, new ClientState(state, id, versionId));

			if (wait)
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}

		/// <summary>
		/// Works like the workspace get callback, but the temporary channel takes the snapshot
		/// version and is attached to the snapshot's space only when the response carries its SId.
		/// The version id then chooses OnGetSecondaryVersion or OnGetSecondary, and a null response
		/// posts null XML.
		/// </summary>
		private void GetSecondaryAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				string xml = null;

				XPathDocument result = _spaceManager.EndGet(asyncResult);

				if (result != null)
				{
					// Create a temporary secondary channel, on the object and in the space of the
					// snapshot as for a map, so that the rest of its objects can be read
					SecondaryChannel channel = new SecondaryChannel(_spaceManager, null, null, _schemaCache);
					channel.InitializeObjectId(clientState.ObjectId);
					channel.SnapshotVersionId = clientState.VersionId;
					XPathNavigator spaceIdNavigator = result.CreateNavigator().SelectSingleNode("//m:Snapshot/@SId", NamespaceManager.Manager);
					if (spaceIdNavigator != null)
					{
						channel.Initialize(_spaceManager.AttachToSpace(channel, int.Parse(spaceIdNavigator.Value)));
					}

					// Create channel mode parameters
					XsltArgumentList parameters = new XsltArgumentList();
					InboundContext context = new InboundContext(channel, new ChannelMode[] {ChannelMode.Static});
					parameters.AddExtensionObject("http://schemas.elnerex.com/Denali/InboundBase/2006", context);
					parameters.AddExtensionObject(XmlNamespace.DenaliBase, context);
					parameters.AddParam("RootId", XmlNamespace.DenaliBase, Convert.ToBase64String(channel.ObjectId.ToByteArray()));
					parameters.AddParam(TransformationChannel.CurrentUserIdParameterName, XmlNamespace.DenaliBase, _spaceManager.CurrentUserId);

					// Do the transformation
					MemoryStream output = new MemoryStream();
					StreamWriter outputWriter = new StreamWriter(output);
					TransformationChannel.StaticInboundTransformation.Transform(result, parameters, new XmlTextWriter(outputWriter));
					channel.ClearUnusedCacheItems();

					if (!context.CacheExpired)
					{
						DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "Cache", delegate
						{                           
                            const string MessageText = "Using cached secondary doc";

                            return (LogFormatter.LogWithType(LogLevel.LogDebug, MessageText, "Cache"));
						});

						xml = _cacheHost.GetItem(clientState.ObjectId);
					}
					else
					{
						xml = output.Length > 0 ? Encoding.UTF8.GetString(output.GetBuffer(), 0, (int)output.Length) : string.Empty;
					}
				}
			
				if (clientState.VersionId != Guid.Empty)
				{
					_invokeControl.BeginInvoke(new OnGetVersion(_host.OnGetSecondaryVersion),
					                           new object[] {clientState.State, clientState.ObjectId, clientState.VersionId, xml});
				}
				else
				{
					_invokeControl.BeginInvoke(new OnGet(_host.OnGetSecondary),
					                           new object[] {clientState.State, clientState.ObjectId, xml});
				}
			}
		}

		#endregion

		#region MessageService

		#region IMessageService Implementation

        /// <summary>
        /// Records timings only for NoOp commands; every other command is ignored. Entries
        /// accumulate under the shared guard until GetServiceQualityStats replaces the list.
        /// </summary>
        public void OnResponseReceived(Service service, Operation operation, Command command, long roundtripTime, long serverTime, int size)
		{
			if (command == Command.NoOp)
			{
				ResponseItem item;

				lock (ServiceQualityCalculatorGuard)
				{
					item = new ResponseItem();

					item.Service = service;
					item.Operation = operation;
					item.Command = command;
					item.RoundTripTime = roundtripTime;
					item.ServerTime = serverTime;
					item.Size = size;

					_responseList.Add(item);
				}
			}
		}

		/// <summary>
		/// Sorts the list in place and takes the element at index Count / 2, so an even count gives
		/// the upper of the two middle values: 40, 10, 30, 20 sorts to 10, 20, 30, 40 and yields
		/// 30. An empty list gives 0.
		/// </summary>
		private static float FindMedian(List<float> list)
		{
			float averageResult = 0;

			if (list.Count > 0)
			{
				list.Sort();
				averageResult = list[list.Count / 2];
			}

			return averageResult;
		}

        /// <summary>
        /// Summarises the responses recorded since the previous call and then starts a new list, so
        /// each call covers a fresh interval. With no recorded responses it returns a fresh stats
        /// object with nothing set.
        /// </summary>
        public IServiceQualityStats GetServiceQualityStats()
		{
            IServiceQualityStats serviceQualityStats = new ServiceQualityStats();

			if (_responseList.Count > 0)
			{
				lock (ServiceQualityCalculatorGuard)
				{
					List<float> networkDelays = new List<float>();
					List<float> serverDelays = new List<float>();
					List<float> roundTripDelays = new List<float>();
					long networkDelay;
					long avgNetwork = 0;
					int validNetworkDelaysCount = 0;
					long avgServer = 0;
					int validServerDelaysCount = 0;
				
					foreach (ResponseItem item in _responseList)
					{
						serverDelays.Add(item.ServerTime);

						avgServer += item.ServerTime;
						validServerDelaysCount++;

						// Network delay is round trip minus server time and counts only when
						// positive. Example: a round trip of 120 with server time 20 gives 100; a
						// round trip of 15 with server time 20 adds only to the server figures.
						if (item.RoundTripTime > item.ServerTime)
						{
							networkDelay = item.RoundTripTime - item.ServerTime;
							networkDelays.Add(networkDelay);
							avgNetwork += networkDelay;
							validNetworkDelaysCount++;

							roundTripDelays.Add(item.RoundTripTime);

							// The last network delay is the one from the final item with a
							// positive delay; the last server delay comes from the final item of
							// all.
							serviceQualityStats.SetLastNetworkDelay((int)networkDelay);
						}

						serviceQualityStats.SetLastServerDelay((int)item.ServerTime);
					}
				
					float avgNetworkDelay = 0;
					if (validNetworkDelaysCount > 0)
					{
						avgNetworkDelay = (float)avgNetwork/validNetworkDelaysCount;
					}

					serviceQualityStats.SetAverageNetworkDelay(avgNetworkDelay);
					serviceQualityStats.SetMeanNetworkDelay(FindMedian(networkDelays));

					// Every item counts toward server time, so the divisor equals the list's count
					// and is at least 1 here. The median figures go to the Mean setters.
					serviceQualityStats.SetAverageServerDelay((float)avgServer/validServerDelaysCount);
					serviceQualityStats.SetMeanServerDelay(FindMedian(serverDelays));

					// The round-trip median uses only the items that had a positive network delay.
					serviceQualityStats.SetOveralRoundTripDelay(FindMedian(roundTripDelays));
					_responseList = new List<ResponseItem>();
				}
			}

			return (serviceQualityStats);
		}

		/// <summary>
		/// Holds one recorded response; only the round-trip and server times are readable, and the
		/// other values are stored without being read in this class.
		/// </summary>
		private class ResponseItem
		{
            public Service Service
            {
                set { _service = value; }
            }

            public Operation Operation
            {
                set { _operation = value; }
            }

            public Command Command
			{
				set { _command = value; }
			}

			public long RoundTripTime
			{
				get { return _roundtripTime; }
				set { _roundtripTime = value; }
			}

			public long ServerTime
			{
				get { return _serverTime; }
				set { _serverTime = value; }
			}

			public int Size
			{
				set { _size = value; }
			}

            private Service _service;
            private Operation _operation;
            private Command _command;
			private int _size;
			private long _roundtripTime;
			private long _serverTime;
		}

		#endregion
        #endregion

        #region Scripting

		/// <summary>
		/// Returns the flag set through SetEchoesRequired; it starts as true.
		/// </summary>
		public bool EchoesRequired
		{
			get { return (_echoesRequired); }
		}

		/// <summary>
		/// Sends a query to the server to return the user ID of the client.
		/// </summary>
		/// <param name="state">The state.</param>
		public void WhoAmI(object state)
		{
			// Runs WhoAmIInternal on a thread-pool thread through the delegate's BeginInvoke, so
			// the call returns at once; the Wait flag false keeps that worker from blocking on the
			// request.
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "WhoAmI Start";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ClientState clientState = new ClientState(state);
			clientState.Flags["Wait"] = false;
			new ClientStateDelegate(WhoAmIInternal).BeginInvoke(clientState, null, null);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "WhoAmI Start";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// Sends a query to the server to return the user ID of the client.
		/// </summary>
		/// <param name="state">The state.</param>
		public void WhoAmISync(object state)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "WhoAmISync Start";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			// The Sync form runs on the caller's thread with Wait set, so it returns only after
			// the request completes.
			ClientState clientState = new ClientState(state);
			clientState.Flags["Wait"] = true;
			WhoAmIInternal(clientState);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "WhoAmISync Start";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// The Wait flag in the ClientState decides whether the thread that started the request
		/// blocks on it.
		/// </summary>
		private void WhoAmIInternal(ClientState clientState)
		{
			IAsyncResult result = _spaceManager.WhoAmI(WhoAmIAsyncCallback, clientState);

			if (clientState.Flags["Wait"])
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}

		/// <summary>
		/// The async state arrives wrapped twice: a Message whose state is a ManagementState, whose
		/// state is the ClientState passed in. The lock on this object serialises these management
		/// callbacks with one another. A returned user updates the cache host's user id before the
		/// host is told. Web failures are only logged; any other failure reaches the host as fatal.
		/// </summary>
		private void WhoAmIAsyncCallback(IAsyncResult asyncResult)
		{
			Message responseMessage = asyncResult.AsyncState as Message;
			ManagementState state = responseMessage.AsyncState as ManagementState;
			ClientState clientState = state.AsyncState as ClientState;
			lock(this)
			{
				if (!_disposeRequested && !IsDisposed() && (clientState != null))
				{
					try
					{
						User user = _spaceManager.EndWhoAmI(asyncResult);
						if (user != null)
						{
							_cacheHost.SetUserId(user.Id);
						}
						_invokeControl.BeginInvoke(new OnWho(_host.OnWhoAmI), new object[] {clientState.State, user});
					}
					catch (WebException ex)
					{
						DenaliApplication.LogWriter.LogException(ex, LogLevel.LogDebug);
					}
					catch (Exception ex)
					{
						_host.OnFatalException(clientState.State, Guid.Empty, ClientExceptionHandler.GetExceptionMessage(ex),
							ClientExceptionHandler.GetExceptionStackTrace(ex), ClientExceptionHandler.GetExceptionType(ex));
					}
				}
			}
		}

		/// <summary>
		/// Gets the server's UTC time.
		/// </summary>
		/// <param name="state">The state.</param>
		public void ServerTime(object state)
		{
			// Same two-form pattern as WhoAmI, ending in OnServerTime with the server's time.
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin ServerTime";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ClientState clientState = new ClientState(state);
			clientState.Flags["Wait"] = false;
			new ClientStateDelegate(ServerTimeInternal).BeginInvoke(clientState, null, null);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End ServerTime";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}		

		/// <summary>
		/// Gets the server's UTC time.
		/// </summary>
		/// <param name="state">The state.</param>
		public void ServerTimeSync(object state)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin ServerTimeSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ClientState clientState = new ClientState(state);
			clientState.Flags["Wait"] = true;
			ServerTimeInternal(clientState);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End ServerTimeSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		private void ServerTimeInternal(ClientState clientState)
		{
			IAsyncResult result = _spaceManager.ServerTime(ServerTimeAsyncCallback, clientState);

			if (clientState.Flags["Wait"])
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}

		/// <summary>
		/// EndServerTime is evaluated while building the arguments, so when it throws nothing is
		/// posted. Web failures are logged at debug level and other failures at error level; the
		/// host hears of neither.
		/// </summary>
		private void ServerTimeAsyncCallback(IAsyncResult asyncResult)
		{
			Message responseMessage = asyncResult.AsyncState as Message;
			ManagementState state = responseMessage.AsyncState as ManagementState;
			ClientState clientState = state.AsyncState as ClientState;

			lock (this)
			{
				if (!_disposeRequested && !IsDisposed() && (clientState != null))
				{
					try
					{
						_invokeControl.BeginInvoke(new OnTime(_host.OnServerTime), new object[] { clientState.State,
						                                                                          _spaceManager.EndServerTime(
						                                                                          	asyncResult) });
					}
					catch (WebException ex)
					{
						DenaliApplication.LogWriter.LogException(ex, LogLevel.LogDebug);
					}
					catch (Exception ex)
					{
						DenaliApplication.LogWriter.LogException(ex, LogLevel.LogError);
					}
				}
			}
		}

		/// <summary>
		/// Requests a particular user Id over the network.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="userId">The user Id.</param>
		public void WhoIs(object state, int userId)
		{
			// Same pattern as WhoAmI; the requested user id travels in the ClientState and is read
			// back by WhoIsInternal.
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin WhoIs";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ClientState clientState = new ClientState(state, userId);
			clientState.Flags["Wait"] = false;
			new ClientStateDelegate(WhoIsInternal).BeginInvoke(clientState, null, null);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End WhoIs";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// Requests a particular user Id over the network.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="userId">The user Id.</param>
		public void WhoIsSync(object state, int userId)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "WhoIsSync Start";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ClientState clientState = new ClientState(state, userId);
			clientState.Flags["Wait"] = true;
			WhoIsInternal(clientState);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "WhoIsSync Start";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		private void WhoIsInternal(ClientState clientState)
		{
			IAsyncResult result = _spaceManager.WhoIs(clientState.UserId, WhoIsAsyncCallback, clientState);

			if (clientState.Flags["Wait"])
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}

		/// <summary>
		/// A failing EndWhoIs means no OnWhoIs is posted; failures are only logged.
		/// </summary>
		private void WhoIsAsyncCallback(IAsyncResult asyncResult)
		{
			Message responseMessage = asyncResult.AsyncState as Message;
			ManagementState state = responseMessage.AsyncState as ManagementState;
			ClientState clientState = state.AsyncState as ClientState;

			lock (this)
			{
				if (!_disposeRequested && !IsDisposed() && (clientState != null))
				{
					try
					{
						_invokeControl.BeginInvoke(new OnWho(_host.OnWhoIs), new object[] { clientState.State,
						                                                                    _spaceManager.EndWhoIs(asyncResult) });
					}
					catch (WebException ex)
					{
						DenaliApplication.LogWriter.LogException(ex, LogLevel.LogDebug);
					}
					catch (Exception ex)
					{
						DenaliApplication.LogWriter.LogException(ex, LogLevel.LogError);
					}
				}
			}
		}

		/// <summary>
		/// Requests all user IDs registered with the server.
		/// </summary>
		/// <param name="state">The state.</param>
		public void ListUsers(object state)
		{
			// Same pattern as WhoAmI, ending in OnListUsers.
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin ListUsers";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ClientState clientState = new ClientState(state);
			clientState.Flags["Wait"] = false;
			new ClientStateDelegate(ListUsersInternal).BeginInvoke(clientState, null, null);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End ListUsers";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// Requests all user IDs registered with the server.
		/// </summary>
		/// <param name="state">The state.</param>
		public void ListUsersSync(object state)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin ListUsersSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ClientState clientState = new ClientState(state);
			clientState.Flags["Wait"] = true;
			ListUsersInternal(clientState);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End ListUsersSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		private void ListUsersInternal(ClientState clientState)
		{
			IAsyncResult result = _spaceManager.ListUsers(ListUsersAsyncCallback, clientState);

			if (clientState.Flags["Wait"])
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}

		/// <summary>
		/// A null user array posts nothing at all; otherwise the array is wrapped in a UserList for
		/// the host. Failures are only logged.
		/// </summary>
		private void ListUsersAsyncCallback(IAsyncResult asyncResult)
		{
			Message responseMessage = asyncResult.AsyncState as Message;
			ManagementState state = responseMessage.AsyncState as ManagementState;
			ClientState clientState = state.AsyncState as ClientState;

			lock (this)
			{
				if (!_disposeRequested && !IsDisposed() && (clientState != null))
				{
					try
					{
						User[] users = _spaceManager.EndListUsers(asyncResult);
						OnListUsers onListUsers = _host.OnListUsers;
						if (users != null)
						{
							_invokeControl.BeginInvoke(onListUsers,
													   new object[] { clientState.State, new UserList(users) });
						}
					}
					catch (WebException ex)
					{
						DenaliApplication.LogWriter.LogException(ex, LogLevel.LogDebug);
					}
					catch (Exception ex)
					{
						DenaliApplication.LogWriter.LogException(ex, LogLevel.LogError);
					}
				}
			}
		}

		/// <summary>
		/// Sets the user online/offline.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="isOnline">Boolean determining whether the user should be set offline or online or offline.</param>
		/// <param name="sessionId">The GUID of the last session that the clien thas seen.</param>
		/// <param name="continueOnline">Optional parameter to check whether online has to be continued or not. SessionId will have the onlinelist session when this is false</param>
		public void ConfirmAndListOnlines(object state, bool isOnline, Guid sessionId, bool continueOnline)
		{
			// The online flag, the continue flag and the Wait flag travel in the ClientState
			// flags, and the session id travels as its object id, where
			// ConfirmAndListOnlinesInternal reads them back.
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin ConfirmAndListOnlines";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ClientState clientState = new ClientState(state, sessionId);
			clientState.Flags["Wait"] = false;
			clientState.Flags["IsOnline"] = isOnline;
			clientState.Flags["ContinueOnline"] = continueOnline;
			new ClientStateDelegate(ConfirmAndListOnlinesInternal).BeginInvoke(clientState, null, null);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End ConfirmAndListOnlines";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// Sets the user online/offline.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="isOnline">Boolean determining whether the user should be set offline or online or offline.</param>
		/// <param name="sessionId">The GUID of the last session that the clien thas seen.</param>
		/// <param name="continueOnline">Optional parameter to check whether online has to be continued or not. SessionId will have the onlinelist session when this is false</param>
		public void ConfirmAndListOnlinesSync(object state, bool isOnline, Guid sessionId, bool continueOnline)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin ConfirmAndListOnlinesSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ClientState clientState = new ClientState(state, sessionId);
			clientState.Flags["Wait"] = true;
			clientState.Flags["IsOnline"] = isOnline;
			clientState.Flags["ContinueOnline"] = continueOnline;
			ConfirmAndListOnlinesInternal(clientState);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End ConfirmAndListOnlinesSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		private void ConfirmAndListOnlinesInternal(ClientState clientState)
		{
			IAsyncResult result =
				_spaceManager.ConfirmAndListOnlines(ConfirmAndListOnlinesAsyncCallback, clientState, clientState.Flags["IsOnline"], clientState.ObjectId, clientState.Flags["ContinueOnline"]);

			if (clientState.Flags["Wait"])
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}

		/// <summary>
		/// The finally block always posts, so the host gets an answer even on failure: then the
		/// list is null and the type is Error. A server Delta or All list maps to the matching host
		/// type, and any other list type maps to Error.
		/// </summary>
		private void ConfirmAndListOnlinesAsyncCallback(IAsyncResult asyncResult)
		{
			Message responseMessage = asyncResult.AsyncState as Message;
			ManagementState state = responseMessage.AsyncState as ManagementState;
			ClientState clientState = state.AsyncState as ClientState;

			lock (this)
			{
				if (!_disposeRequested && !IsDisposed() && (clientState != null))
				{
					OnlineUserListType listType = OnlineUserListType.Error;
					OnConfirmAndListOnlines onConfirmAndListOnlines = _host.OnConfirmAndListOnlines;
					OnlineList onlineList = null;

					try
					{
						onlineList = _spaceManager.EndConfirmAndListOnlines(asyncResult);
						if (onlineList != null)
						{
							switch (onlineList.Type)
							{
								case OnlineListType.Delta:
									listType = OnlineUserListType.Delta;
									break;
								case OnlineListType.All:
									listType = OnlineUserListType.All;
									break;
								default:
									listType = OnlineUserListType.Error;
									break;
							}
						}
					}
					catch (WebException ex)
					{
						DenaliApplication.LogWriter.LogException(ex, LogLevel.LogDebug);

					}
					catch (Exception ex)
					{
						DenaliApplication.LogWriter.LogException(ex, LogLevel.LogError);
					}
					finally
					{
						_invokeControl.BeginInvoke(onConfirmAndListOnlines,
										new object[] { clientState.State, onlineList, listType });
					}
				}
			}
		}
		/// <summary>
		/// Requests all users online with the server.
		/// </summary>
		/// <param name="state">The state.</param>
		public void ListOnlines(object state)
		{
			// Same pattern as ConfirmAndListOnlines, with no flags beyond Wait.
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin ListOnlines";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ClientState clientState = new ClientState(state);
			clientState.Flags["Wait"] = false;
			new ClientStateDelegate(ListOnlinesInternal).BeginInvoke(clientState, null, null);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End ListOnlines";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// Requests all users online with the server.
		/// </summary>
		/// <param name="state">The state.</param>
		public void ListOnlinesSync(object state)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin ListOnlinesSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ClientState clientState = new ClientState(state);
			clientState.Flags["Wait"] = true;
			ListOnlinesInternal(clientState);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End ListOnlinesSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		private void ListOnlinesInternal(ClientState clientState)
		{
			IAsyncResult result =
				_spaceManager.ListOnlines(ListOnlinesAsyncCallback, clientState);

			if (clientState.Flags["Wait"])
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}

		/// <summary>
		/// As for ConfirmAndListOnlines, the notification is posted in every case, with a null list
		/// and Error type when the request failed.
		/// </summary>
		private void ListOnlinesAsyncCallback(IAsyncResult asyncResult)
		{
			Message responseMessage = asyncResult.AsyncState as Message;
			ManagementState state = responseMessage.AsyncState as ManagementState;
			ClientState clientState = state.AsyncState as ClientState;

			lock (this)
			{
				if (!_disposeRequested && !IsDisposed() && (clientState != null))
				{
					OnlineUserListType listType = OnlineUserListType.Error;
					OnListOnlines onListOnlines = _host.OnListOnlines;
					OnlineList onlineList = null;

					try
					{
						onlineList = _spaceManager.EndListOnlines(asyncResult);

						if (onlineList != null)
						{
							switch (onlineList.Type)
							{
								case OnlineListType.Delta:
									listType = OnlineUserListType.Delta;
									break;
								case OnlineListType.All:
									listType = OnlineUserListType.All;
									break;
								default:
									listType = OnlineUserListType.Error;
									break;
							}
						}
					}
					catch (WebException ex)
					{
						DenaliApplication.LogWriter.LogException(ex, LogLevel.LogDebug);

					}
					catch (Exception ex)
					{
						DenaliApplication.LogWriter.LogException(ex, LogLevel.LogError);
					}
					finally
					{
						_invokeControl.BeginInvoke(onListOnlines,
										new object[] { clientState.State, onlineList, listType });
					}
				}
			}
		}
		/// <summary>
		/// Requests the system information.
		/// </summary>
		/// <param name="state">The state.</param>
		public void GetSystemInformation(object state)
		{
			// Same pattern as WhoAmI, ending in OnGetSystemInformation.
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin GetSystemInformation";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ClientState clientState = new ClientState(state);
			clientState.Flags["Wait"] = false;
			new ClientStateDelegate(GetSystemInformationInternal).BeginInvoke(clientState, null, null);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End GetSystemInformation";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// Requests the system information.
		/// </summary>
		/// <param name="state">The state.</param>
		public void GetSystemInformationSync(object state)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin GetSystemInformationSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			ClientState clientState = new ClientState(state);
			clientState.Flags["Wait"] = true;
			GetSystemInformationInternal(clientState);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End GetSystemInformationSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		private void GetSystemInformationInternal(ClientState clientState)
		{
			IAsyncResult result = _spaceManager.GetSystemInformation(GetSystemInformationAsyncCallback, clientState);

			if (clientState.Flags["Wait"])
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}

		/// <summary>
		/// Here the Message's state is a SystemInformationState rather than a ManagementState. On
		/// success the domain and stability ids go to the cache host before the host is notified,
		/// and a null result posts nothing. A web failure is logged and reported with the HTTP
		/// status or 0. Any other failure is fatal.
		/// </summary>
		private void GetSystemInformationAsyncCallback(IAsyncResult asyncResult)
		{
			Message responseMessage = asyncResult.AsyncState as Message;
			SystemInformationState state = responseMessage.AsyncState as SystemInformationState;
			ClientState clientState = state.AsyncState as ClientState;

			lock (this)
			{
				if (!_disposeRequested && !IsDisposed() && (clientState != null))
				{
					try
					{
						OnGetSystemInformation onGetSystemInformation = _host.OnGetSystemInformation;
						SystemInformation.SystemInformation systemInformation = _spaceManager.EndGetSystemInformation(asyncResult);
						if (systemInformation != null)
						{
							_cacheHost.SetDomainAndStabilityIds(systemInformation.GetDomainId(), systemInformation.GetStabilityId());
							_invokeControl.BeginInvoke(onGetSystemInformation, new object[] { clientState.State, systemInformation });
						}
					}
					catch (WebException ex)
					{
						DenaliApplication.LogWriter.LogException(ex, LogLevel.LogDebug);

						_host.OnWebException(clientState.State, Guid.NewGuid(), (MjWebExceptionStatus) ex.Status,
						                    (MjHttpStatusCode) (ex.Response != null
						                                        	? (int) ((HttpWebResponse) ex.Response).StatusCode
						                                        	: 0),
						                    ClientExceptionHandler.GetExceptionMessage(ex),
						                    ClientExceptionHandler.GetExceptionStackTrace(ex));
					}
					catch (IOException ex)
					{
						// An IOException is logged and the same request is sent again with the
						// same ClientState, from inside the lock.
						DenaliApplication.LogWriter.LogException(ex, LogLevel.LogDebug);
						GetSystemInformationInternal(clientState);			
					}
					catch (Exception ex)
					{
						_host.OnFatalException(clientState.State, Guid.Empty,
												ClientExceptionHandler.GetExceptionMessage(ex),
												ClientExceptionHandler.GetExceptionStackTrace(ex),
												ClientExceptionHandler.GetExceptionType(ex)
												);
					}
				}
			}
		}

		/// <summary>
		/// Creates the workspace links.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="workspaceId"> The workspace ID.</param>
		/// <param name="spaceId">The spaceId.</param>
		/// <param name="usersToAdd"> List of users to add as link.</param>
		public void CreateWorkspaceLinks(object state, Guid workspaceId, int spaceId, IUserList usersToAdd)
		{
			// Creates workspace links in the home roots of the given users; OnCreateWorkspaceLinks
			// reports completion with the workspace id.
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin CreateWorkspaceLinks";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			CreateWorkspaceLinksInternal(state, workspaceId, spaceId, usersToAdd, false);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End CreateWorkspaceLinks";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// Creates the workspace link synchronously.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="workspaceId"> The workspace ID.</param>
		/// <param name="spaceId">The spaceId.</param>
		/// <param name="usersToAdd"> List of users to add as link.</param>
		public void CreateWorkspaceLinksSync(object state, Guid workspaceId, int spaceId, IUserList usersToAdd)
		{
			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "Begin CreateWorkspaceLinksSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});

			CreateWorkspaceLinksInternal(state, workspaceId, spaceId, usersToAdd, true);

			DenaliApplication.LogWriter.Log(LogLevel.LogDebug, "COM", delegate
																		{
																			const string MessageText = "End CreateWorkspaceLinksSync";
																			return (LogFormatter.LogWithDescription(LogLevel.LogDebug,
																					MessageText, "COM", MessageText));
																		});
		}

		/// <summary>
		/// Creates the workspace link internal.
		/// </summary>
		/// <param name="state">The state.</param>
		/// <param name="workspaceId"> The workspace ID.</param>
		/// <param name="spaceId">The spaceId.</param>
		/// <param name="usersToAdd"> List of users to add as link.</param>
		/// <param name="wait">Whether to wait or not.</param>
		private void CreateWorkspaceLinksInternal(object state, Guid workspaceId, int spaceId, IUserList usersToAdd, bool wait)
		{
			// Builds one add-content fragment per user and sends them all in one request. The
			// builder starts with 650 characters per user, so three users give an initial capacity
			// of 1950. Each fragment targets the user's home root and home space and holds a
			// workspace link to the given workspace.
			StringBuilder xmlString = new StringBuilder(usersToAdd.GetCount() * 650);
			IUser user;
			for (int icount = 0; icount < usersToAdd.GetCount(); icount++)
			{
				user = usersToAdd.GetAt(icount);
				Guid homeId = user.GetHomeGuid();
				RootDeclaration rootDecl =  new RootDeclaration(workspaceId, spaceId);
				xmlString.Append(SpaceManager.CreateAddContentXmlString(user.GetHomeGuid(), user.GetHomeSId(), homeId, CreateWorkspaceLinkXmlString(workspaceId, spaceId, homeId), rootDecl));
			}

			ClientState clientState = new ClientState(state, workspaceId);
		
			IAsyncResult result = _spaceManager.CreateWorkspaceLinks(xmlString.ToString(),
                                                                            CreateWorkspaceLinksAsyncCallback, clientState);
			if (wait)
			{
				result.AsyncWaitHandle.WaitOne();
			}
		}

		/// <summary>
		/// Creates the workspace link XML string.
		/// </summary>
		/// <param name="workspaceId">The workspace ID.</param>
		/// <param name="spaceId">The space ID.</param>
		/// <param name="rootId">The root ID.</param>
		/// <returns></returns>
		public string CreateWorkspaceLinkXmlString(Guid workspaceId, int spaceId, Guid rootId)
		{
			// Returns a WorkspaceLink element with a new random link id on every call, so two
			// calls never produce the same link. Ids are base64 of the Guid bytes and the space id
			// is decimal text. The nested DomainUrl holds the SpaceManager's URL, so Start must
			// have run.
			XmlStringElement workspaceLinkElement = new XmlStringElement("c:WorkspaceLink");
			workspaceLinkElement.Attributes.Add(new XmlStringAttribute("m:Id", Convert.ToBase64String(Guid.NewGuid().ToByteArray())));
			workspaceLinkElement.Attributes.Add(new XmlStringAttribute("m:RootId", Convert.ToBase64String(rootId.ToByteArray())));
			workspaceLinkElement.Attributes.Add(new XmlStringAttribute("m:TargetId", Convert.ToBase64String(workspaceId.ToByteArray())));
			workspaceLinkElement.Attributes.Add(new XmlStringAttribute("m:TargetSId", spaceId.ToString()));
			workspaceLinkElement.Attributes.Add(XmlStringAttribute.CoreNamespace);
			XmlStringElement domainUrlElement = new XmlStringElement("c:DomainUrl");
			domainUrlElement.Elements.Add(new XmlStringElement("c:Url", _spaceManager.Url));
			workspaceLinkElement.Elements.Add(domainUrlElement);

			return (workspaceLinkElement.ToString());
		}

		/// <summary>
		/// A failed request is passed to the SpaceManager's end-exception handling with the
		/// caller's state, and OnCreateWorkspaceLinks is posted whether or not the request
		/// succeeded.
		/// </summary>
		private void CreateWorkspaceLinksAsyncCallback(IAsyncResult asyncResult)
		{
			ClientState clientState = (ClientState)asyncResult.AsyncState;

			if (!IsDisposed() && (clientState != null))
			{
				try
				{
					_spaceManager.EndCreateWorkspaceLinks(asyncResult);
				}
				catch (Exception ex)
				{
					_spaceManager.HandleEndException(ex, clientState.State);
				}

				_invokeControl.BeginInvoke(new OnDone(_host.OnCreateWorkspaceLinks), new object[] {clientState.State, clientState.ObjectId });
			}
		}
		#endregion

		#endregion

		#region Private Members

		/// <summary>
		/// Signatures used when posting to the host through Control.BeginInvoke; each object array
		/// passed alongside must match its delegate's parameters in order and type.
		/// </summary>
		private delegate void OnChannelDone(object state, int handleInt);
		private delegate void OnConfirmAndListOnlines(object state, IOnlineList onlineList, OnlineUserListType onlineUserListType);
		private delegate void OnDone(object state, Guid objectId);
		private delegate void OnDoneNoId(object state);
		private delegate void OnGet(object state, Guid objectId, string xml);
		private delegate void OnGetSystemInformation(object state, ISystemInformation systemInformation);
		private delegate void OnGetVersion(object state, Guid objectId, Guid versionId, string xml);
		private delegate void OnListOnlines(object state, IOnlineList onlineList, OnlineUserListType onlineUserListType);
		private delegate void OnListUsers(object state, IUserList users);
		private delegate void OnLiveMapVirusScanInfoFound(object state, int channelHandle, string virusScanInfo);
		private delegate void OnOpen(object state, int handle, string xml);
		private delegate void OnOpenProgressive(object state, int handle);
		private delegate void OnOpenVersion(object state, int handle, string xml, Guid versionId);
		private delegate void OnTime(object state, DateTime time);
		private delegate void OnTransactionNumber(int handle, long tNum);
		private delegate void OnVirusScanInfoFound(object state, Guid objectId, ChannelType channelType, string virusScanInfo);		
		private delegate void OnWho(object state, User user);

		/// <summary>
		/// Relative to each matched document link; the m and c prefixes are resolved through
		/// NamespaceManager.Manager.
		/// </summary>
		private const string TargetIdXPath = "@m:TargetId";
		private const string TargetSIdXPath = "@m:TargetSId";
		private const string DocumentNameXPath = "c:Name/c:Name";

		/// <summary>
		/// Binding suffixes Start hands to the SpaceManager, one per authentication path.
		/// </summary>
		private const string KerberosTokenBindingSuffix = "krbt";
		private const string UserNameTokenBindingSuffix = "unt";
		private const string HttpBindingSuffix = "http";

		/// <summary>
		/// Pieces of the NUnit command line built in RunCSharpUnitTests.
		/// </summary>
		private const string UnitTestXmlDelimiter = " --result=";
		private const string UnitTestQuoteDelimiter = "\"";

		internal static object CallbackGuard = new object();

		/// <summary>
		/// Static, so service-quality updates from every Domain instance take the same lock.
		/// </summary>
		internal static object ServiceQualityCalculatorGuard = new object();

		/// <summary>
		/// Always a DomainHostProxy once set; null before SetHost and after Stop.
		/// </summary>
		private IDomainHost _host;
		/// <summary>
		/// Null before Start and after Stop; most public calls use it without a check, so they need
		/// a started Domain.
		/// </summary>
		private SpaceManager _spaceManager;
		private Control _invokeControl;
		private ClientExceptionHandler _clientExceptionHandler;
		private CacheHost _cacheHost;
		private SchemaCache _schemaCache;
		/// <summary>
		/// Set by Stop and cleared by Start; the management callbacks check it together with
		/// IsDisposed.
		/// </summary>
		private bool _disposeRequested;

		/// <summary>
		/// Filled by SetDomainConnectionSettings and read once by each Start.
		/// </summary>
		private ClientConnectionSettings _connectionSettings = new ClientConnectionSettings();
		private bool _echoesRequired = true;

		/// <summary>
		/// Replaced, not cleared, by GetServiceQualityStats under the shared guard.
		/// </summary>
		private List<ResponseItem> _responseList = new List<ResponseItem>();

		#endregion
	}
}
