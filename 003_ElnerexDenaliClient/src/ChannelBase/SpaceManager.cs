/*
 * Sends data-model and management operations to the server as SOAP requests and decides how
 * failures are retried. Data-model requests are built as XML strings by the static Create* methods
 * and queued on per-priority Executives or per-type Retrievers, completing through
 * FallThroughAsyncCallback. Management calls run on the Protocol of a per-call state object, and
 * their End methods re-send the same message after a retryable network error. A state machine
 * guarded by lock(this), with a retry budget reset by HandleSuccess, drives that retry decision.
 * Spaces are created per space id, and global cache hashes load lazily from the CacheHost.
 */
using System;
using System.Xml.XPath;
using System.Net;
using System.Web.Services.Protocols;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Messaging;
using System.Diagnostics.CodeAnalysis;
using System.Security.Authentication;
using System.ComponentModel;
using Elnerex.Denali.Client.Channels;
using Elnerex.Denali.Client.Management;
using Elnerex.Denali.Client.Xml;
using Elnerex.Denali.Client.ChannelBase.Messaging;
using Elnerex.Denali.Client.SystemInformation;

namespace Elnerex.Denali.Client.ChannelBase
{
	/// <summary>
	/// Serves the domain-level channel-manager, exception-handler and protocol-manager roles; the
	/// per-space objects that AttachToSpace hands out carry the space-specific role.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	internal sealed class SpaceManager : IDisposable, IChannelManager, IExceptionHandler, IProtocolManager
	{
		#region Constants

		/// <summary>
		/// SOAP fault code names that GetApplicationExceptionType compares exactly against
		/// SoapException.Code.Name; Rerun leads to a delayed retry and Ignore suppresses the host
		/// notification.
		/// </summary>
		private const string ApplicationExceptionReRun = "Rerun";
		private const string ApplicationExceptionIgnore = "Ignore";
		private const string ApplicationExceptionImmutable = "ImmutableCannotBeReplaced";
		private const string ApplicationExceptionLockedByAnotherUser = "LockedByAnotherUser";
		private const string ApplicationExceptionAccessDenied = "AccessDenied";
        /// <summary>
        /// Sub-code names consulted only when the fault code is AccessDenied; a missing or
        /// unmatched sub-code yields plain AccessDenied.
        /// </summary>
        private const string ApplicationExceptionAccessDeniedCredentialsNotValid = "CredentialsNotValid";
		private const string ApplicationExceptionAccessDeniedUserDisabled = "UserDisabled";
        private const string ApplicationExceptionAccessDeniedDomainDisabled = "DomainDisabled";
        private const string ApplicationExceptionAccessDeniedRetrieveOnlyDomain = "RetrieveOnlyDomain";
        private const string ApplicationExceptionAccessDeniedNewRootOccurrence = "NewRootOccurrenceTypePermissionDenied";
        private const string ApplicationExceptionFatal = "Fatal";
		private const string ApplicationExceptionConfiguration = "Configuration";
		private const string ApplicationExceptionFailedAuthentication = "FailedAuthentication";
        private const string ApplicationExceptionContinueOnlineIdMismatch = "ContinueOnlineIdMismatch";
        /// <summary>
        /// Upper bounds for the Filter* methods: with 0 the poll list is always empty, and with 120
        /// stored hashes execute receives the first 50 while retrieve receives all 120.
        /// </summary>
        private const int MaxGlobalHashesForPoll = 0;
		private const int MaxGlobalHashesForExecute = 50;
		private const int MaxGlobalHashesForRetrieve = 200;
		private const string UserAgentValue = "Elnerex.Denali.Client";

		/// <summary>
		/// Number of retryable web exceptions tolerated in Ready or ReadyTrying before
		/// HandleWebException stops spending retries; also the value HandleSuccess restores.
		/// </summary>
		private const int TryingWebExceptionsCount = 2;
		/// <summary>
		/// Seconds GetRetryPolicy sleeps before a transient network failure is retried: 1 in Ready,
		/// 5 in ReadyTrying and in any other state.
		/// </summary>
		private const int ReadyExceptionTimeoutSeconds = 1;
		private const int ReadyTryingExceptionTimeoutSeconds = 5;

		#endregion

		#region Enums

		/// <summary>
		/// Connection state shared by all calls under lock(this): Ready is normal, ReadyTrying
		/// follows an exhausted retry budget until HandleSuccess, Paused is set by Deactivate and
		/// cleared by Activate, and Disposed is final.
		/// </summary>
		private enum State
		{
			Ready,
			ReadyTrying,
			Paused,
			Disposed
		}

		/// <summary>
		/// Result of GetRetryPolicy: Never gives up at once, Finite retries while the budget lasts,
		/// and Forever keeps retrying even after the budget is spent.
		/// </summary>
		private enum RetryPolicy
		{
			Never,
			Finite,
			Forever
		}

		#endregion

		#region Instance Variables

		/// <summary>
		/// Loaded on first use by GetGlobalHashes; null means not loaded yet, while an empty list,
		/// such as the one CleanCache leaves, is kept and not reloaded.
		/// </summary>
		private List<string> _globalHashes;
		/// <summary>
		/// Set to now plus the NetworkRetryDuration parameter whenever a web exception arrives with
		/// the budget still full; in this class it is read to report the remaining time in the
		/// debug log.
		/// </summary>
		private DateTime _webExceptionTimeout;
		
		/// <summary>
		/// Remaining retry budget; decremented for each retried web exception and refilled only by
		/// HandleSuccess when it leaves ReadyTrying.
		/// </summary>
		private int _webExceptionsCount = TryingWebExceptionsCount;
        /// <summary>
        /// Keyed by space id; filled by AttachToSpace and emptied by Dispose, and iterated under
        /// lock(this) by the lookup and state-change methods.
        /// </summary>
        private Dictionary<int, Space> _spaces = new Dictionary<int, Space>();
		
		private State _state;
        /// <summary>
        /// Indexed by the integer value of ExecutionPriority and RetrieverType respectively; both
        /// arrays are filled once by InitializeMessaging from the constructor.
        /// </summary>
        private Executive[] _executives;
        private Retriever[] _retrievers;
		private IExceptionHandlerHost _exceptionHandlerHost;
		private User _currentUser;
		private SystemInformation.SystemInformation _systemInformation;

		private string _url;
		private string _bindingSuffix;
		private Policy _policy;
		private ICredentials _credentials;
		private IWebProxy _webProxy;

		private IDomainHost _domainHost;
		private Domain _domain;

		private Channels.ProfileChannel _profileChannel;
		/// <summary>
		/// Current value from the last online list reply, sent with the next ListOnlines or
		/// ConfirmAndListOnlines; null before the first reply and again after Dispose.
		/// </summary>
		private DateTime? _listOnlinesBaseTimestamp = null;

		/// <summary>
		/// Second constructor argument for each Executive and Retriever, read at the enum's integer
		/// value, so the entries must stay in the order of ExecutionPriority and RetrieverType.
		/// </summary>
		private static int[] ExecutiveProtocolCount = new int[] { 2, 2, 4, 1 };
		private static int[] RetrieverProtocolCount = new int[] { 4, 4 };

		#endregion

		#region Public interface
		#region Management Methods

		/// <summary>
		/// Builds a single delete request and queues it on the Normal executive; the outer result
		/// travels as state, so FallThroughAsyncCallback can forward completion to asyncCallback,
		/// after which EndDelete takes that same outer result.
		/// </summary>
		public IAsyncResult Delete(Guid id, int spaceId, RootDeclaration rootDeclaration, AsyncCallback asyncCallback, object asyncState)
		{
			OpenDomainAsyncResult result = new OpenDomainAsyncResult(asyncCallback, asyncState);
			result.Executive = GetExecutive(ExecutionPriority.Normal);
            result.Executive.BeginExecuteString(CreateDeleteXmlString(id, spaceId, rootDeclaration), -1, FallThroughAsyncCallback, result);
			return result;
		}

		public void EndDelete(IAsyncResult asyncResult)
		{
			// The executive outcome is read through the inner result stored by
			// FallThroughAsyncCallback. In each catch, a true handler answer rethrows to the
			// caller and false swallows the error after the handler has done its reporting.
			OpenDomainAsyncResult realResult = (OpenDomainAsyncResult)asyncResult;
			try
			{
				Executive.EndExecute(realResult.InnerAsyncResult);
			}
			catch (WebException webException)
			{
				if (HandleWebException(_exceptionHandlerHost, webException, realResult.AsyncState, new ExecutionContext(ExecutionApi.DataModel, "Delete")))
				{
					throw;
				}
			}
			catch (SoapException soapException)
			{
				if (HandleApplicationException(_exceptionHandlerHost, soapException, realResult.AsyncState))
				{
					throw;
				}
			}
			catch (Exception exception)
			{
				if (HandleFatalException(_exceptionHandlerHost, exception, realResult.AsyncState))
				{
					throw;
				}
			}
		}

		public IAsyncResult WhoIs(int userId, AsyncCallback asyncCallback, object asyncState)
		{
			CheckNotDisposed();

			// Each call builds its own ManagementState around the caller's state; the message
			// carries the callback and the single user id and is kept so EndWhoIs can re-send it
			// unchanged.
			ManagementState state = new ManagementState(this, asyncState);
			WhoIsMessage message = new WhoIsMessage(asyncCallback, state, new int[] { userId });
			DenaliApplication.LogWriter.Log(LogLevel.LogInfo, "Management", delegate
			{
				return LogFormatter.LogWithDescriptionById(LogLevel.LogInfo, "Begin WhoIs", "Management", "WhoIs", state.Id);
			});
			return state.Protocol.BeginWhoIs(message);

		}

		public User EndWhoIs(IAsyncResult asyncResult)
		{
			// The message is the AsyncState of the protocol's result and its own AsyncState is the
			// ManagementState, so both casts depend on WhoIs having built them this way.
			WhoIsMessage message = asyncResult.AsyncState as WhoIsMessage;
			ManagementState state = message.AsyncState as ManagementState;
			try
			{
				User[] users = state.Protocol.EndWhoIs(asyncResult);
				DenaliApplication.LogWriter.Log(LogLevel.LogInfo, "Management", delegate()
				{
					string msg = "End WhoIs\n";
					if (users != null)
					{
						// Capacity guesses about 20 characters per user line; StringBuilder grows
						// past it when needed.
						StringBuilder userNamesList = new StringBuilder(users.Length*20);
						foreach (User user in users)
						{
							userNamesList.AppendFormat("{0} = {1}\n", user.Id, user.DisplayName);
						}
						msg += userNamesList.ToString();
					}
					return LogFormatter.LogWithDescriptionById(LogLevel.LogInfo, msg, "Management", "WhoIs", state.Id);
				});
				// Only an answer holding exactly one user is returned; null or several users fall
				// through to the final null.
				if (users != null && users.Length == 1)
				{
					return users[0];
				}
			}
			catch (WebException e)
			{
				// A retryable network error re-sends the same message, which still carries the
				// original callback, and returns null while the new attempt is in flight.
				if (HandleWebException(_exceptionHandlerHost, e, state.AsyncState, new ExecutionContext(ExecutionApi.Management, "WhoIs")))
				{
					state.Protocol.BeginWhoIs(message);
					return null;
				}
				// Not retryable: the WebException propagates to the caller.
				throw;
			}
			catch (SoapException e)
			{
				// For SOAP faults and other errors a true answer rethrows, which happens for a
				// Rerun fault after its 5 second wait or for the System.Web.Services
				// InvalidOperationException case; otherwise null is returned.
				if (HandleApplicationException(_exceptionHandlerHost, e, state.AsyncState))
				{
					throw;
				}
			}
			catch (Exception e)
			{
				if (HandleFatalException(_exceptionHandlerHost, e, state.AsyncState))
				{
					throw;
				}
			}
			return null;
		}

		public IAsyncResult GetSystemInformation(AsyncCallback asyncCallback, object asyncState)
		{
			CheckNotDisposed();

			// Uses a SystemInformationState rather than a ManagementState, and no log entries are
			// written for this call.
			SystemInformationState state = new SystemInformationState(this, asyncState);
			Message message = new Message(asyncCallback, state);
			return state.Protocol.BeginGetSystemInformation(message);
		}

		public SystemInformation.SystemInformation EndGetSystemInformation(IAsyncResult asyncResult)
		{
			Message message = asyncResult.AsyncState as Message;
			SystemInformationState state = message.AsyncState as SystemInformationState;
			try
			{
				// The answer is also kept in _systemInformation, and the protocol is aborted on
				// every path once the call has ended.
				_systemInformation = state.Protocol.EndGetSystemInformation(asyncResult);
				state.Protocol.Abort();
				return _systemInformation;
			}
			catch (WebException e)
			{
				state.Protocol.Abort();
				// A trust failure goes to the fatal handler instead of the retry logic;
				// GetRetryPolicy would classify it as Never in any case.
				if (e.Status == WebExceptionStatus.TrustFailure)
				{
					if (HandleFatalException(_exceptionHandlerHost ,e, state.AsyncState))
					{
						throw;
					}
				}
				else
				{
					if (HandleWebException(_exceptionHandlerHost, e, state.AsyncState, new ExecutionContext(ExecutionApi.SystemInformation)))
					{
						// The retry re-begins on the same protocol object after its Abort, and
						// execution then falls through to return null.
						state.Protocol.BeginGetSystemInformation(message);
					}
					else
					{
						throw;
					}
				}
			}
			catch (SoapException e)
			{
				state.Protocol.Abort();
				if (HandleApplicationException(_exceptionHandlerHost, e, state.AsyncState))
				{
					throw;
				}
			}
			catch (Exception e)
			{
				state.Protocol.Abort();
				if (HandleFatalException(_exceptionHandlerHost, e, state.AsyncState))
				{
					throw;
				}
			}
			return null;
		}

        /// <summary>
        /// Groups the root ids by space id, then for every space and every user appends one
        /// CleanIsolated and one CleanPrivate element, sending the whole string as one request on
        /// the Normal executive. Example: roots in spaces 1, 1 and 2 with users A and B give 2
        /// spaces × 2 users × 2 = 8 elements.
        /// </summary>
        public IAsyncResult CleanPrivateAndIsolated(Guid workspaceId, int workspaceSpaceId, IRootIdentificationList rootIds, IUserList users, AsyncCallback asyncCallback, object asyncState)
		{
			DomainAsyncResult result = new DomainAsyncResult(asyncCallback, asyncState);
			result.Executive = GetExecutive(ExecutionPriority.Normal);
			// Starts empty, so with no roots or no users an empty string is still passed to
			// BeginExecuteString.
			string messageXmlString = String.Empty;
			Dictionary<int, List<Guid>> rootLists = new Dictionary<int, List<Guid>>();
			foreach (RootIdentification rootId in rootIds.GetArray())
			{
				if (!rootLists.ContainsKey(rootId.GetSpaceId()))
				{
					rootLists[rootId.GetSpaceId()] = new List<Guid>();
				}
				rootLists[rootId.GetSpaceId()].Add(rootId.GetRootId());
			}
			foreach (int spaceId in rootLists.Keys)
			{
				foreach (User user in users.GetArray())
				{
					messageXmlString += CreateCleanIsolatedQueryXmlString(workspaceId, workspaceSpaceId, rootLists[spaceId].ToArray(), spaceId, user);
					messageXmlString += CreateCleanPrivateQueryXmlString(workspaceId, workspaceSpaceId, rootLists[spaceId].ToArray(), spaceId, user);
				}
			}
			result.Executive.BeginExecuteString(messageXmlString, -1, FallThroughAsyncCallback, result);
			return result;
		}

		/// <summary>
		/// Returns false whenever no exception propagates, whether the execute succeeded or an
		/// error was swallowed; a true handler answer rethrows instead.
		/// </summary>
		public bool EndCleanPrivateAndIsolated(IAsyncResult asyncResult)
		{
			DomainAsyncResult realResult = (DomainAsyncResult)asyncResult;
			try
			{
				Executive.EndExecute(realResult.InnerAsyncResult);
			}
			catch (WebException webException)
			{
				if (HandleWebException(_exceptionHandlerHost, webException, realResult.AsyncState, new ExecutionContext(ExecutionApi.DataModel, "CleanPrivateAndIsolated")))
				{
					throw;
				}
			}
			catch (SoapException soapException)
			{
				if (HandleApplicationException(_exceptionHandlerHost, soapException, realResult.AsyncState))
				{
					throw;
				}
			}
			catch (Exception exception)
			{
				if (HandleFatalException(_exceptionHandlerHost, exception, realResult.AsyncState))
				{
					throw;
				}
			}
			return false;
		}

		#endregion
		#region Retrieve Methods

		/// <summary>
		/// Retrieves one root from the given space for an inheriting workspace, on the Open
		/// retriever, with the recursion depth taken from the RecurseDepthMapInitial custom
		/// parameter. The IfExpired condition carries the cached transaction number of the root.
		/// </summary>
		public IAsyncResult Get(Guid id, int spaceId, Guid inheritId, int inheritSpaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache, AsyncCallback asyncCallback, object asyncState)
		{
			OpenDomainAsyncResult result = new OpenDomainAsyncResult(asyncCallback, asyncState);
			result.Retriever = GetRetriever(RetrieverType.Open);
			// EndGet reads the retriever result only when IsOpenFound is set; both Get overloads
			// and Search set it before sending.
			result.IsOpenFound = true;
			Guid rootId = id;
			// Last transaction number cached for this root, which IfExpired sends as TNum.
			long lastTNum = Channel.GetLastTransactionNumberFromCache(CacheHost, rootId);
			string retrieveXmlString;
			RootDeclaration declaration = new RootDeclaration(rootId, versionId, inheritId, inheritSpaceId);
			// True here means no IfExpired element is built (null is passed below); that happens
			// when the content cache is disabled or a specific version is requested.
			bool useIfExpired = disableContentCache || !versionId.Equals(Guid.Empty);
			List<string> hashes = GetGlobalHashesForRetrieve();
			int depth = CustomParametersHost.GetInt(CustomParameterNames.RecurseDepthMapInitial, CustomParameterDefaults.RecurseDepthMapInitial);
			// The threshold passed to IfExpired is MaxGlobalHashesForExecute (50), whereas the
			// other overload passes 0. Concatenating the element with a string calls its ToString;
			// the known hashes are left out when disableBinaryCache is set.
			retrieveXmlString = CreateRetrieveQuery(id, spaceId, declaration, useIfExpired ? null : IfExpired(id, lastTNum, MaxGlobalHashesForExecute), depth, null) + (disableBinaryCache ? string.Empty : CreateWithHashesString(hashes));

			result.Retriever.BeginRetrieve(retrieveXmlString, FallThroughAsyncCallback, result);
			return result;
		}

		/// <summary>
		/// Same as the overload above without inheritance data, using the RecurseDepthOther
		/// parameter and an IfExpired threshold of 0.
		/// </summary>
		public IAsyncResult Get(Guid id, int spaceId, Guid versionId, bool disableContentCache, bool disableBinaryCache, AsyncCallback asyncCallback, object asyncState)
		{
			OpenDomainAsyncResult result = new OpenDomainAsyncResult(asyncCallback, asyncState);
			result.Retriever = GetRetriever(RetrieverType.Open);
			result.IsOpenFound = true;
			Guid rootId = id;
			long lastTNum = Channel.GetLastTransactionNumberFromCache(CacheHost, rootId);
			string retrieveXmlString;
			RootDeclaration declaration = new RootDeclaration(rootId, versionId);
			bool useIfExpired = disableContentCache || !versionId.Equals(Guid.Empty);
			List<string> hashes = GetGlobalHashesForRetrieve();
			int depth = CustomParametersHost.GetInt(CustomParameterNames.RecurseDepthOther, CustomParameterDefaults.RecurseDepthOther);

			retrieveXmlString = CreateRetrieveQuery(id, spaceId, declaration, useIfExpired ? null : IfExpired(id, lastTNum, 0), depth, null) + (disableBinaryCache ? string.Empty : CreateWithHashesString(hashes));
			result.Retriever.BeginRetrieve(retrieveXmlString, FallThroughAsyncCallback, result);
			return result;
		}

		/// <summary>
		/// Returns the retrieved document, or null when IsOpenFound is false or a handler swallowed
		/// the error; a true handler answer rethrows.
		/// </summary>
		public XPathDocument EndGet(IAsyncResult asyncResult)
		{
			OpenDomainAsyncResult realResult = (OpenDomainAsyncResult)asyncResult;
			if (realResult.IsOpenFound)
			{
				try
				{
					return realResult.Retriever.EndRetrieve(realResult.InnerAsyncResult);
				}
				catch (WebException e)
				{
					if (HandleWebException(_exceptionHandlerHost, e, realResult.AsyncState, new ExecutionContext(ExecutionApi.DataModel, "Get")))
					{
						throw;
					}
				}
				catch (SoapException e)
				{
					if (HandleApplicationException(_exceptionHandlerHost, e, realResult.AsyncState))
					{
						throw;
					}
				}
				catch (Exception e)
				{
					if (HandleFatalException(_exceptionHandlerHost, e, realResult.AsyncState))
					{
						throw;
					}
				}
			}
			return null;
		}

		#endregion
		#region Users/Online Methods
		
		public IAsyncResult ListUsers(AsyncCallback asyncCallback, object asyncState)
		{
			CheckNotDisposed();

			// Same per-call state and message pattern as WhoIs, without any parameters in the
			// message.
			ManagementState state = new ManagementState(this, asyncState);
			Message message = new Message(asyncCallback, state);
			DenaliApplication.LogWriter.Log(LogLevel.LogInfo, "Management", delegate
			{
				return LogFormatter.LogWithDescriptionById(LogLevel.LogInfo, "Begin ListUsers", "Management", "ListUsers", state.Id);
			});
			return state.Protocol.BeginListUsers(message);

		}

		/// <summary>
		/// Returns the protocol's list as is, possibly null; a retryable network error re-sends the
		/// same message and returns null while the new attempt runs.
		/// </summary>
		public User[] EndListUsers(IAsyncResult asyncResult)
		{
			Message message = asyncResult.AsyncState as Message;
			ManagementState state = message.AsyncState as ManagementState;
			try
			{
				User[] users = state.Protocol.EndListUsers(asyncResult);
				DenaliApplication.LogWriter.Log(LogLevel.LogInfo, "Management", delegate
				{
					return LogFormatter.LogWithDescriptionById(LogLevel.LogInfo, "End ListUsers", "Management", "ListUsers", state.Id);
				});
				return users;
			}
			catch (WebException e)
			{
				if (HandleWebException(_exceptionHandlerHost, e, state.AsyncState, new ExecutionContext(ExecutionApi.Management, "ListUsers")))
				{
					state.Protocol.BeginListUsers(message);
					return null;
				}
				throw;
			}
			catch (SoapException e)
			{
				if (HandleApplicationException(_exceptionHandlerHost, e, state.AsyncState))
				{
					throw;
				}
			}
			catch (Exception e)
			{
				if (HandleFatalException(_exceptionHandlerHost, e, state.AsyncState))
				{
					throw;
				}
			}
			return null;
		}

		#endregion
		#region Public Internal Methods

		/// <summary>
		/// Joins the hashes with single spaces inside an m:WithKnownHashes element in the model
		/// namespace. Example: a and b give the text "a b"; an empty list gives empty text. The
		/// capacity assumes each hash is HashLength characters plus one separator.
		/// </summary>
		internal static string CreateWithHashesString(List<string> hashes)
		{
			StringBuilder hashesSeperatedString = new StringBuilder((CacheInfoKey.HashLength + 1) * hashes.Count);
			for (int n = 0; n < hashes.Count; ++n)
			{
				hashesSeperatedString.Append(hashes[n]);
				if (n != hashes.Count - 1)
				{
					hashesSeperatedString.Append(" ");
				}
			}
			return new XmlStringElement("m:WithKnownHashes", hashesSeperatedString.ToString()) { Attributes = { XmlStringAttribute.ModelNamespace } }.ToString();
		}

        /// <summary>
        /// Used by Search instead of a known-hash list.
        /// </summary>
        internal static string CreateWithAllHashesString()
        {
            return XmlStringElement.WithAllHashes.ToString();
        }

        /// <summary>
        /// Builds an m:Set in the given space that names the parent root by its Base64 id, then the
        /// target declaration, then an m:Any holding contentXml. Ids are encoded as Base64 of
        /// Guid.ToByteArray, the same form the select expressions use.
        /// </summary>
        internal static string CreateAddContentXmlString(Guid id, int spaceId, Guid rootId, string contentXml, RootDeclaration targetDeclaration)
		{
			XmlStringElement addContentElement = new XmlStringElement("m:Set");
            addContentElement.Attributes.Add(new XmlStringAttribute("SId", spaceId.ToString()));
			addContentElement.Attributes.Add(XmlStringAttribute.ModelNamespace);
			addContentElement.Attributes.Add(XmlStringAttribute.DefaultModelNamespace);

			XmlStringElement parentRootElement = new XmlStringElement("m:Root");
			parentRootElement.Attributes.Add(new XmlStringAttribute("Id", Convert.ToBase64String(rootId.ToByteArray())));
            addContentElement.Elements.Add(parentRootElement);
            addContentElement.Elements.Add(targetDeclaration.Element);

            XmlStringElement anyElement = new XmlStringElement("m:Any", contentXml) { IsMarkup = true };

			anyElement.Attributes.Add(new XmlStringAttribute("m:Id", Convert.ToBase64String(id.ToByteArray())));
			anyElement.Attributes.Add(XmlStringAttribute.RefOnly);
            anyElement.Attributes.Add(XmlStringAttribute.IgnoreIn);
            anyElement.Attributes.Add(XmlStringAttribute.IgnoreOut);			
            addContentElement.Elements.Add(anyElement);

			return addContentElement.ToString();
		}

		/// <summary>
		/// One m:CleanIsolated element for one space and one user, with a root declaration per root
		/// id, each tied to the workspace id and workspace space id.
		/// </summary>
		internal static string CreateCleanIsolatedQueryXmlString(Guid workspaceId, int workspaceSpaceId, Guid[] rootIds, int spaceId, User user)
		{
            XmlStringElement cleanIsolatedElement = new XmlStringElement("m:CleanIsolated");
            cleanIsolatedElement.Attributes.Add(new XmlStringAttribute("SId", spaceId.ToString()));
			cleanIsolatedElement.Attributes.Add(XmlStringAttribute.DescriptionCleanIsolated);
            cleanIsolatedElement.Attributes.Add(new XmlStringAttribute("UId", user.Id.ToString()));
			cleanIsolatedElement.Attributes.Add(XmlStringAttribute.ModelNamespace);
			foreach (Guid rootId in rootIds)
			{
				XmlStringElement rootElement = new RootDeclaration(rootId, workspaceId, workspaceSpaceId).Element;
                cleanIsolatedElement.Elements.Add(rootElement);
			}
			return cleanIsolatedElement.ToString();
		}

		/// <summary>
		/// Same shape as CreateCleanIsolatedQueryXmlString, with the m:CleanPrivate name and its
		/// own description attribute.
		/// </summary>
		internal static string CreateCleanPrivateQueryXmlString(Guid workspaceId, int workspaceSpaceId, Guid[] rootIds, int spaceId, User user)
		{
			XmlStringElement cleanPrivateElement = new XmlStringElement("m:CleanPrivate");
			cleanPrivateElement.Attributes.Add(new XmlStringAttribute("SId", spaceId.ToString()));
			cleanPrivateElement.Attributes.Add(XmlStringAttribute.DescriptionCleanPrivate);
			cleanPrivateElement.Attributes.Add(new XmlStringAttribute("UId", user.Id.ToString()));
			cleanPrivateElement.Attributes.Add(XmlStringAttribute.ModelNamespace);
			foreach (Guid rootId in rootIds)
			{
				XmlStringElement rootElement = new RootDeclaration(rootId, workspaceId, workspaceSpaceId).Element;
				cleanPrivateElement.Elements.Add(rootElement);
			}
			return cleanPrivateElement.ToString();
		}

		/// <summary>
		/// The TypeUri "urn:elnerex:Revert#" plus the Base64 id is what IfExpired excludes.
		/// Changing either format breaks cache expiry for reverted documents.
		/// </summary>
		internal static string CreateRevertXmlString(Guid workspaceId, int workspaceSpaceId, Guid documentId, int documentSpaceId, Guid versionId)
		{
			// Wraps an m:Revert, holding the document's declaration at the requested version and
			// workspace, in an m:Group placed in the document's space.
			XmlStringElement revertElement = new XmlStringElement("m:Group");
			revertElement.Attributes.Add(new XmlStringAttribute("SId", documentSpaceId.ToString()));
			revertElement.Attributes.Add(new XmlStringAttribute("TypeUri", string.Format("urn:elnerex:Revert#{0}", Convert.ToBase64String(documentId.ToByteArray()))));
			revertElement.Attributes.Add(XmlStringAttribute.DescriptionRevert);
			revertElement.Attributes.Add(XmlStringAttribute.ModelNamespace);
			revertElement.Attributes.Add(XmlStringAttribute.DefaultModelNamespace);

			XmlStringElement operationElement = new XmlStringElement("m:Revert");
			XmlStringElement documentElement = new RootDeclaration(documentId, versionId, workspaceId, workspaceSpaceId).Element;
			operationElement.Elements.Add(documentElement);

			revertElement.Elements.Add(operationElement);
			return revertElement.ToString();
		}

		/// <summary>
		/// Builds the m:From element for one root, asking for lock, access and version data and
		/// adding SessionKey only when one is given. Recursion: a null depth adds nothing, 0 adds
		/// only the inner select-star, and a positive depth such as 3 also adds m:Recurse with text
		/// 3.
		/// </summary>
		public static XmlStringElement CreateRetrieveQuery(Guid id, int spaceId, RootDeclaration root, XmlStringElement ifExpired, int? recurseDepth, string sessionKey)
		{
			XmlStringElement fromElement = new XmlStringElement("m:From");
			fromElement.Attributes.Add(new XmlStringAttribute("SId", spaceId.ToString()));
			fromElement.Attributes.Add(XmlStringAttribute.WithLock);
			fromElement.Attributes.Add(XmlStringAttribute.WithAccess);
			fromElement.Attributes.Add(XmlStringAttribute.WithVersion);
			if (sessionKey != null)
			{
				fromElement.Attributes.Add(new XmlStringAttribute("SessionKey", sessionKey));
			}
			fromElement.Attributes.Add(XmlStringAttribute.ModelNamespace);
			fromElement.Elements.Add(root.Element);
			fromElement.Elements.Add(ifExpired);

			// Selects the item whose m:Id equals the Base64 form of id, so ids must be encoded the
			// same way wherever they are written.
			XmlStringElement selectElement = new XmlStringElement("m:Select", string.Format("*[@m:Id = '{0}']", Convert.ToBase64String(id.ToByteArray())));
			fromElement.Elements.Add(selectElement);

			if (recurseDepth != null)
			{
				fromElement.Elements.Add(XmlStringElement.InnerSelectStar);
				if (recurseDepth > 0)
				{
					XmlStringElement recurseElement = new XmlStringElement("m:Recurse", recurseDepth.Value.ToString());
					fromElement.Elements.Add(recurseElement);
				}
			}

			return fromElement;
		}

		/// <summary>
		/// RootId is the Base64 id, TNum the cached last transaction number and TCount the
		/// threshold count; ExceptTypeUris is a space-separated pair built from that same encoded
		/// id.
		/// </summary>
		public static XmlStringElement IfExpired(Guid id, long lastTNum, int thresholdCount)
		{
			string encodedId = Convert.ToBase64String(id.ToByteArray());

			return new XmlStringElement("m:IfExpired")
			{
				Attributes =
				{
					new XmlStringAttribute("RootId", encodedId),
					new XmlStringAttribute("TNum", lastTNum.ToString()),
					new XmlStringAttribute("TCount", thresholdCount.ToString()),
					new XmlStringAttribute("ExceptTypeUris", string.Format("urn:elnerex:Revert#{0} urn:elnerex:InvalidateCache#{0}", encodedId))
				}
			};
		}

		/// <summary>
		/// Counts the items under one root declaration in a space using the shared select-count
		/// element.
		/// </summary>
		internal static string CreateSelectCountQueryXmlString(int spaceId, RootDeclaration root)
		{
			XmlStringElement fromElement = new XmlStringElement("m:From");
			fromElement.Attributes.Add(new XmlStringAttribute("SId", spaceId.ToString()));
			fromElement.Attributes.Add(XmlStringAttribute.ModelNamespace);
			fromElement.Attributes.Add(XmlStringAttribute.DefaultModelNamespace);
			fromElement.Elements.Add(root.Element);		
			
			fromElement.Elements.Add(XmlStringElement.SelectCount);
			return fromElement.ToString();
		}

		/// <summary>
		/// Builds one m:From over all given declarations, with the search options as the text of an
		/// m:Select in the core namespace; Search calls it once per declaration.
		/// </summary>
		internal static string CreateSearchQueryXmlString(int spaceId, List<RootDeclaration> rootDeclarations, string searchOptionsString)
		{
			// Perform a query on all document UUIDs
			XmlStringElement fromElement = new XmlStringElement("m:From");
			fromElement.Attributes.Add(new XmlStringAttribute("SId", spaceId.ToString()));
			fromElement.Attributes.Add(XmlStringAttribute.ModelNamespace);
			fromElement.Attributes.Add(XmlStringAttribute.DefaultModelNamespace);

			foreach (RootDeclaration rootDeclaration in rootDeclarations)
			{
				fromElement.Elements.Add(rootDeclaration.Element);				
			}

			XmlStringElement searchElement = new XmlStringElement("m:Select", searchOptionsString);
			searchElement.Attributes.Add(XmlStringAttribute.CoreNamespace);
			fromElement.Elements.Add(searchElement);

			return fromElement.ToString();
		}

		/// <summary>
		/// Convenience overload that wraps a single declaration in a list.
		/// </summary>
		internal static string CreateDeleteXmlString(Guid id, int spaceId, RootDeclaration rootDeclaration)
		{
			List<RootDeclaration> declarations = new List<RootDeclaration>();
			declarations.Add(rootDeclaration);
			return CreateDeleteXmlString(id, spaceId, declarations);
		}

		/// <summary>
		/// Puts every declaration under one m:Delete in the given space, followed by a nameless
		/// element whose text selects the item with the Base64 id.
		/// </summary>
		internal static string CreateDeleteXmlString(Guid id, int spaceId, List<RootDeclaration> rootDeclarations)
		{
			XmlStringElement deleteElement = new XmlStringElement("m:Delete");
			deleteElement.Attributes.Add(XmlStringAttribute.DescriptionDestroy);
			deleteElement.Attributes.Add(new XmlStringAttribute("SId", spaceId.ToString()));
			deleteElement.Attributes.Add(XmlStringAttribute.ModelNamespace);

			foreach (RootDeclaration declaration in rootDeclarations)
			{
				deleteElement.Elements.Add(declaration.Element);
			}
			
			XmlStringElement selectElement = new XmlStringElement(null, string.Format("*[@m:Id='{0}']", Convert.ToBase64String(id.ToByteArray())));
			deleteElement.Elements.Add(selectElement);
			return deleteElement.ToString();
		}

		/// <summary>
		/// Poll request: an m:NoOp carrying the space and the last transaction number the caller
		/// has seen, followed by the root declarations.
		/// </summary>
		internal string CreateNoOpXmlString(int spaceId, long transactionNumber, List<RootDeclaration> rootDeclarations)
		{
			return CreateNoOpXmlStringInternal(spaceId, transactionNumber, rootDeclarations).ToString();
		}

		private XmlStringElement CreateNoOpXmlStringInternal(int spaceId, long transactionNumber, List<RootDeclaration> rootDeclarations)
		{
			XmlStringElement noOpElement = new XmlStringElement("m:NoOp");
			noOpElement.Attributes.Add(XmlStringAttribute.DescriptionPoll);
			noOpElement.Attributes.Add(new XmlStringAttribute("SId", spaceId.ToString()));
			noOpElement.Attributes.Add(new XmlStringAttribute("LastTNum", transactionNumber.ToString()));
			noOpElement.Attributes.Add(XmlStringAttribute.ModelNamespace);

			foreach (RootDeclaration declaration in rootDeclarations)
			{
				noOpElement.Elements.Add(declaration.Element);
			}
			return noOpElement;
		}

		/// <summary>
		/// Adds SessionKey after the shared attributes so the NoOp also names the session context.
		/// </summary>
		internal string CreateNoOpXmlString(int spaceId, long transactionNumber, string sessionContextKey, List<RootDeclaration> rootDeclarations)
		{
			XmlStringElement noOpElement = CreateNoOpXmlStringInternal(spaceId, transactionNumber, rootDeclarations);
			noOpElement.Attributes.Add(new XmlStringAttribute("SessionKey", sessionContextKey));
			return noOpElement.ToString();
		}

		#endregion
		#endregion

		#region Response Methods

		public IAsyncResult ConfirmAndListOnlines(AsyncCallback asyncCallback, object asyncState, bool isOnline, Guid sessionId, bool continueOnline)
        {
			CheckNotDisposed();

			ManagementState state = new ManagementState(this, asyncState);
			DenaliApplication.LogWriter.Log(LogLevel.LogInfo, "Management", delegate
			{
				string msg = String.Format("Begin ConfirmAndListOnlines ({0})", isOnline);
				return LogFormatter.LogWithDescriptionById(LogLevel.LogInfo, msg, "Management", "ConfirmAndListOnlines", state.Id);
			});
			// The session id is sent only while isOnline is true; otherwise the message carries
			// null, along with the stored base timestamp and the continueOnline flag.
			byte[] uuid = isOnline ? sessionId.ToByteArray() : null;
            ConfirmAndListOnlinesMessage message = new ConfirmAndListOnlinesMessage(asyncCallback, state, _listOnlinesBaseTimestamp, uuid, continueOnline);
            return state.Protocol.BeginConfirmAndListOnlines(message);
		}

		public OnlineList EndConfirmAndListOnlines(IAsyncResult asyncResult)
		{
            ConfirmAndListOnlinesMessage message = asyncResult.AsyncState as ConfirmAndListOnlinesMessage;
			ManagementState state = message.AsyncState as ManagementState;
            try
			{
                OnlineList onlineList = state.Protocol.EndConfirmAndListOnlines(asyncResult);
				DenaliApplication.LogWriter.Log(LogLevel.LogInfo, "Management", delegate
				{
					return LogFormatter.LogWithDescriptionById(LogLevel.LogInfo, "End ConfirmAndListOnlines", "Management", "ConfirmAndListOnlines", state.Id);
				});
                if (onlineList != null)
                {
                    // A non-null reply moves the base timestamp to its Current value, which the
                    // next ListOnlines or ConfirmAndListOnlines sends.
                    _listOnlinesBaseTimestamp = onlineList.Current;
                }
                return onlineList;
			}
			catch (WebException e)
			{
				if (HandleWebException(_exceptionHandlerHost, e, state.AsyncState, new ExecutionContext(ExecutionApi.Management, "ConfirmAndListOnlines")))
				{
					state.Protocol.BeginConfirmAndListOnlines(message);
					return null;
				}
				throw;
			}
			catch (SoapException e)
			{
				if (HandleApplicationException(_exceptionHandlerHost, e, state.AsyncState))
				{
					throw;
				}
			}
			catch (Exception e)
			{
				if (HandleFatalException(_exceptionHandlerHost, e, state.AsyncState))
				{
					throw;
				}
			}
			return null;
		}

		#endregion

		#region Interface Methods
		#region RetryPolicy

		/// <summary>
		/// Classifies a web exception. An HTTP 413 answer is Finite whatever the status; protocol,
		/// trust, proxy, length and cache-policy failures are Never; transient network failures
		/// sleep first, then give Forever for Poll calls and Finite for others; any other status is
		/// Finite without a wait.
		/// </summary>
		private RetryPolicy GetRetryPolicy(WebException exception, ExecutionContext context)
		{
			// The cast assumes an HTTP response whenever Response is set.
			if (exception.Response != null && ((HttpWebResponse)exception.Response).StatusCode == HttpStatusCode.RequestEntityTooLarge)
			{
				return RetryPolicy.Finite;
			}

			switch (exception.Status)
			{
				case WebExceptionStatus.ProtocolError:
				case WebExceptionStatus.TrustFailure:
				case WebExceptionStatus.ProxyNameResolutionFailure:
				case WebExceptionStatus.MessageLengthLimitExceeded:
				case WebExceptionStatus.RequestProhibitedByCachePolicy:
				case WebExceptionStatus.RequestProhibitedByProxy:
					return RetryPolicy.Never;

				case WebExceptionStatus.NameResolutionFailure:
				case WebExceptionStatus.ConnectFailure:
				case WebExceptionStatus.ReceiveFailure:
				case WebExceptionStatus.SendFailure:
				case WebExceptionStatus.PipelineFailure:
				case WebExceptionStatus.RequestCanceled:
				case WebExceptionStatus.ConnectionClosed:
				case WebExceptionStatus.SecureChannelFailure:
				case WebExceptionStatus.KeepAliveFailure:
				case WebExceptionStatus.Timeout:
					TimeSpan sleepTime = TimeSpan.FromSeconds(ReadyTryingExceptionTimeoutSeconds);

					// The state is read under the lock, but the sleep happens after the lock is
					// released, so other calls are not blocked during the wait.
					lock (this)
					{
						switch (_state)
						{
							case State.Ready:
								sleepTime = TimeSpan.FromSeconds(ReadyExceptionTimeoutSeconds);
								break;

							case State.ReadyTrying:
								sleepTime = TimeSpan.FromSeconds(ReadyTryingExceptionTimeoutSeconds);
								break;
						}
					}

					RetryPolicy retryPolicy = context.Api == ExecutionApi.Poll ? RetryPolicy.Forever : RetryPolicy.Finite;
					Thread.Sleep(sleepTime);
					return retryPolicy;
			}

			return RetryPolicy.Finite;
		}

		#endregion

		/// <summary>
		/// Decides whether the caller should re-send after a web exception. Example from Ready with
		/// a budget of 2: the first two retryable errors count it down to 0 and return true; the
		/// third switches to ReadyTrying, notifies, and returns true only for Poll calls.
		/// Never-policy errors skip the countdown; Paused always returns true and Disposed always
		/// false.
		/// </summary>
		public bool HandleWebException(IExceptionHandlerHost host, WebException e, object state, ExecutionContext context)
		{
			RetryPolicy retryPolicy = GetRetryPolicy(e, context);
            bool shouldCallHostHandleWebException = false;
			bool retry = false;
			List<Channel> activeChannels = null;

			LogWriter.Log(LogLevel.LogDebug, "Exception", delegate
			{
				return LogFormatter.LogWithDescription(LogLevel.LogDebug, e.Message, "Exception", "WebException:" + context.ToString());
			});

			lock (this)
			{
				// A full budget marks the start of a new failure run, so the retry deadline
				// restarts.
				if (_webExceptionsCount == TryingWebExceptionsCount)
				{
					_webExceptionTimeout = DateTime.Now.AddSeconds(CustomParametersHost.GetInt(CustomParameterNames.NetworkRetryDuration, CustomParameterDefaults.NetworkRetryDuration));
				}
				if (_state == State.Ready || _state == State.ReadyTrying)
				{
					if (retryPolicy != RetryPolicy.Never && _webExceptionsCount > 0)
					{
						LogWriter.Log(LogLevel.LogDebug, "Exception", delegate
						{
							string description = String.Format("WebException:{1} {0}", TryingWebExceptionsCount - _webExceptionsCount, context.ToString());
							string message = String.Format("Trying for {0} more", (_webExceptionTimeout - DateTime.Now).ToString());
							return LogFormatter.LogWithDescription(LogLevel.LogDebug, message, "Exception", description);
						});
                        --_webExceptionsCount;
                        retry = true;
					}
					else
					{
						// Notification happens only on the Ready to ReadyTrying transition; later
						// failures while in ReadyTrying notify nobody.
						if (_state == State.Ready)
						{
							activeChannels = new List<Channel>();
							// Only Poll failures are routed to the active channels; for other APIs
							// the list stays empty and the host is told instead.
							if (context.Api == ExecutionApi.Poll)
							{
								foreach (Space space in _spaces.Values)
								{
									activeChannels.AddRange(space.GetActiveChannels());
								}
							}
							// The host is told only when no channel will receive the error.
							shouldCallHostHandleWebException = activeChannels.Count == 0;
							_state = State.ReadyTrying;
							LogWriter.Log(LogLevel.LogDebug, "Exception", delegate
							{
								string desc = String.Format("ReadyTrying after {0} exceptions", TryingWebExceptionsCount - _webExceptionsCount);
								return LogFormatter.LogWithDescription(LogLevel.LogDebug, desc, "Exception", "ReadyTrying");
							});
						}
						retry = retryPolicy == RetryPolicy.Forever;
					}
				}
				else if (_state == State.Paused)
				{
					retry = true;
				}
			}

			// One id is shared by every notification for this exception, so channels and host can
			// correlate them.
			Guid guid = Guid.NewGuid();
			if (activeChannels != null)
			{
				foreach (Channel channel in activeChannels)
				{
					channel.HandleWebException(state, guid, e.Status, e.Response != null ? ((HttpWebResponse)e.Response).StatusCode : 0, e);
				}
			}
			if (shouldCallHostHandleWebException && host != null)
			{
				host.HandleWebException(state, guid, e.Status, e.Response != null ? ((HttpWebResponse)e.Response).StatusCode : 0, e);
			}

			LogWriter.Log(LogLevel.LogDebug, "Exception", delegate
			{
				string desc = String.Format("Retrying = {0}", retry.ToString());
				return LogFormatter.LogWithDescription(LogLevel.LogDebug, desc, "Exception", desc);
			});
			return retry;
		}

		/// <summary>
		/// Maps the SOAP fault to a type. Rerun waits 5 seconds on the calling thread and returns
		/// true; Ignore returns false without reporting; every other type is reported to the host
		/// with a fresh id and returns false.
		/// </summary>
		public bool HandleApplicationException(IExceptionHandlerHost host, SoapException e, object state)
		{
			ApplicationExceptionType type = GetApplicationExceptionType(e);
			bool retry = type == ApplicationExceptionType.Rerun;
			bool ignore = type == ApplicationExceptionType.Ignore;

			if (!(retry || ignore) && host != null)
			{
				host.HandleApplicationException(state, Guid.NewGuid(), type, e);
			}
			if (retry)
			{
				Thread.Sleep(5000);
			}
			return retry;
		}

		/// <summary>
		/// Returns true only for an InvalidOperationException whose Source is System.Web.Services
		/// and whose InnerException is not an AuthenticationException, and that case is not
		/// reported. Every other exception, including one wrapping an AuthenticationException, is
		/// reported to the host and returns false.
		/// </summary>
		public bool HandleFatalException(IExceptionHandlerHost host, Exception e, object state)
		{
			bool authenticationProblem = false;
			AuthenticationException innerAuthenticationException = e.InnerException as AuthenticationException;
			if (innerAuthenticationException == null)
			{
				InvalidOperationException invalidOperationException = e as InvalidOperationException;
				if (invalidOperationException != null)
				{
					if (e.Source != null && e.Source.Equals("System.Web.Services"))
					{
						authenticationProblem = true;
					}
				}
			}

			if (!authenticationProblem && host != null)
			{
				host.HandleFatalException(state, Guid.NewGuid(), e);
			}
			return authenticationProblem;
		}

		/// <summary>
		/// Maps SoapException.Code.Name by exact comparison; Configuration becomes Critical, while
		/// the Fatal code and any unknown code become Fatal. For AccessDenied the SubCode refines
		/// the type, falling back to AccessDenied when it is missing or unknown.
		/// </summary>
		private static ApplicationExceptionType GetApplicationExceptionType(SoapException e)
		{
			ApplicationExceptionType type = ApplicationExceptionType.Fatal;
			if (e.Code.Name == ApplicationExceptionContinueOnlineIdMismatch)
			{
				type = ApplicationExceptionType.ContinueOnlineIdMismatch;
			}
			else if (e.Code.Name == ApplicationExceptionReRun)
			{
				type = ApplicationExceptionType.Rerun;
			}
			else if (e.Code.Name == ApplicationExceptionIgnore)
			{
				type = ApplicationExceptionType.Ignore;
			}
			else if (e.Code.Name == ApplicationExceptionImmutable)
			{
				type = ApplicationExceptionType.Immutable;
			}
			else if (e.Code.Name == ApplicationExceptionLockedByAnotherUser)
			{
				type = ApplicationExceptionType.LockedByAnotherUser;
			}
			else if (e.Code.Name == ApplicationExceptionAccessDenied)
			{
                bool found = false;
                if (e.SubCode != null)
                {
                    if (e.SubCode.Code.Name == ApplicationExceptionAccessDeniedCredentialsNotValid)
                    {
                        type = ApplicationExceptionType.AccessDeniedCredentialsNotValid;
                        found = true;
                    }
                    else if (e.SubCode.Code.Name == ApplicationExceptionAccessDeniedUserDisabled)
                    {
                        type = ApplicationExceptionType.AccessDeniedUserDisabled;
                        found = true;
                    }
                    else if (e.SubCode.Code.Name == ApplicationExceptionAccessDeniedDomainDisabled)
                    {
                        type = ApplicationExceptionType.AccessDeniedDomainDisabled;
                        found = true;
                    }   
                    else if (e.SubCode.Code.Name == ApplicationExceptionAccessDeniedRetrieveOnlyDomain)
                    {
                        type = ApplicationExceptionType.AccessDeniedRetrieveOnlyDomain;
                        found = true;
                    }
                    else if (e.SubCode.Code.Name == ApplicationExceptionAccessDeniedNewRootOccurrence)
                    {
                        type = ApplicationExceptionType.AccessDeniedNewRootOccurrence;
                        found = true;
                    }
    
                }
                if (found == false)
                {
                    type = ApplicationExceptionType.AccessDenied;
                }
			}
			else if (e.Code.Name == ApplicationExceptionFatal)
			{
				type = ApplicationExceptionType.Fatal;
			}
            else if (e.Code.Name == ApplicationExceptionFailedAuthentication)
			{
				type = ApplicationExceptionType.FailedAuthentication;
            }
			else if (e.Code.Name == ApplicationExceptionConfiguration)
			{
				type = ApplicationExceptionType.Critical;
			}
			else
			{
				type = ApplicationExceptionType.Fatal;
			}
			return type;
        }
		#endregion
		#region IChannelManager Members

		public IAsyncResult ListOnlines(AsyncCallback asyncCallback, object asyncState)
		{
			CheckNotDisposed();
            
			ManagementState state = new ManagementState(this, asyncState);
            // Sends the base timestamp from the previous reply, null on the first call and after
            // Dispose.
            ListOnlinesMessage message = new ListOnlinesMessage(asyncCallback, state, _listOnlinesBaseTimestamp);
			DenaliApplication.LogWriter.Log(LogLevel.LogInfo, "Management", delegate
			{
				return LogFormatter.LogWithDescriptionById(LogLevel.LogInfo, "Begin ListOnlines", "Management", "ListOnlines", state.Id);
			});
			return state.Protocol.BeginListOnlines(message);

		}

		/// <summary>
		/// Like EndConfirmAndListOnlines: a non-null list advances the base timestamp, and a
		/// retryable network error re-sends the same message and returns null.
		/// </summary>
		public OnlineList EndListOnlines(IAsyncResult asyncResult)
		{
            ListOnlinesMessage message = asyncResult.AsyncState as ListOnlinesMessage;
			ManagementState state = message.AsyncState as ManagementState;
			try
			{
				OnlineList onlineList = state.Protocol.EndListOnlines(asyncResult);
				DenaliApplication.LogWriter.Log(LogLevel.LogInfo, "Management", delegate
				{
					return LogFormatter.LogWithDescriptionById(LogLevel.LogInfo, "End ListOnlines", "Management", "ListOnlines", state.Id);
				});

                if (onlineList != null)
                {
                    _listOnlinesBaseTimestamp = onlineList.Current;
                }
                return onlineList;
			}
			catch (WebException e)
			{
				if (HandleWebException(_exceptionHandlerHost, e, state.AsyncState, new ExecutionContext(ExecutionApi.Management, "ListOnlines")))
				{
					state.Protocol.BeginListOnlines(message);
					return null;
				}
				throw;
			}
			catch (SoapException e)
			{
				if (HandleApplicationException(_exceptionHandlerHost, e, state.AsyncState))
				{
					throw;
				}
			}
			catch (Exception e)
			{
				if (HandleFatalException(_exceptionHandlerHost, e, state.AsyncState))
				{
					throw;
				}
			}
			return null;
		}
		#endregion

		#region Retrieve Methods

		/// <summary>
		/// Each declaration gets its own m:From with the same search options, so N declarations
		/// yield N queries in one request, followed by the all-hashes element, all on the Search
		/// retriever. With an empty list only the hashes element is sent.
		/// </summary>
		public IAsyncResult Search(int spaceId, List<RootDeclaration> rootDeclarations, string searchOptionsString, AsyncCallback asyncCallback, object asyncState)
		{
			OpenDomainAsyncResult result = new OpenDomainAsyncResult(asyncCallback, asyncState);
			result.Retriever = GetRetriever(RetrieverType.Search);
			result.IsOpenFound = true;
			StringBuilder searchXmlString = new StringBuilder();
            foreach (RootDeclaration rootDeclaration in rootDeclarations)
            {
                List<RootDeclaration> newDeclaration = new List<RootDeclaration>();
                newDeclaration.Add(rootDeclaration);
                searchXmlString.Append(CreateSearchQueryXmlString(spaceId, newDeclaration, searchOptionsString));
            }
            
			searchXmlString.Append(CreateWithAllHashesString());
			result.Retriever.BeginRetrieve(searchXmlString.ToString(), FallThroughAsyncCallback, result);
			return result;
		}

		/// <summary>
		/// Same result and error handling as EndGet.
		/// </summary>
		public XPathDocument EndSearch(IAsyncResult asyncResult)
		{
			OpenDomainAsyncResult realResult = (OpenDomainAsyncResult)asyncResult;
			if (realResult.IsOpenFound)
			{
				try
				{
					return realResult.Retriever.EndRetrieve(realResult.InnerAsyncResult);
				}
				catch (WebException e)
				{
					if (HandleWebException(_exceptionHandlerHost, e, realResult.AsyncState, new ExecutionContext(ExecutionApi.DataModel, "Search")))
					{
						throw;
					}
				}
				catch (SoapException e)
				{
					if (HandleApplicationException(_exceptionHandlerHost, e, realResult.AsyncState))
					{
						throw;
					}
				}
				catch (Exception e)
				{
					if (HandleFatalException(_exceptionHandlerHost, e, realResult.AsyncState))
					{
						throw;
					}
				}
			}
			return null;
		}

		#endregion

		#region Management Methods
		
		public IAsyncResult Revert(Guid workspaceId, int workspaceSpaceId, Guid documentId, int documentSpaceId, Guid versionId, AsyncCallback asyncCallback, object asyncState)
		{
			DomainAsyncResult result = new DomainAsyncResult(asyncCallback, asyncState);
		    // The revert group goes on the Slow executive; its TypeUri is the one IfExpired
		    // excludes for this document.
		    result.Executive = GetExecutive(ExecutionPriority.Slow);
			result.Executive.BeginExecuteString(CreateRevertXmlString(workspaceId, workspaceSpaceId, documentId, documentSpaceId, versionId), -1, FallThroughAsyncCallback, result);
			return result;
		}

		/// <summary>
		/// Returns false whenever no exception propagates; a true handler answer rethrows.
		/// </summary>
		public bool EndRevert(IAsyncResult asyncResult)
		{
			DomainAsyncResult realResult = (DomainAsyncResult)asyncResult;
			try
			{
                Executive.EndExecute(realResult.InnerAsyncResult);
			}
			catch (WebException webException)
			{
				if (HandleWebException(_exceptionHandlerHost, webException, realResult.AsyncState, new ExecutionContext(ExecutionApi.DataModel, "Revert")))
				{
					throw;
				}
			}
			catch (SoapException soapException)
			{
				if (HandleApplicationException(_exceptionHandlerHost, soapException, realResult.AsyncState))
				{
					throw;
				}
			}
			catch (Exception exception)
			{
				if (HandleFatalException(_exceptionHandlerHost, exception, realResult.AsyncState))
				{
					throw;
				}
			}
			return false;
		}

		#endregion
		#region Server Time Methods

		public IAsyncResult ServerTime(AsyncCallback asyncCallback, object asyncState)
		{
			CheckNotDisposed();
            
			// Same per-call state and message pattern as the other management calls.
			ManagementState state = new ManagementState(this, asyncState);
			Message message = new Message(asyncCallback, state);
			DenaliApplication.LogWriter.Log(LogLevel.LogInfo, "Management", delegate
			{
				return LogFormatter.LogWithDescriptionById(LogLevel.LogInfo, "Begin GetTime", "Management", "ServerTime", state.Id);
			});
			return state.Protocol.BeginGetTime(message);
		}

		/// <summary>
		/// Returns the server's time on success. After a retry has been started, or when an error
		/// is swallowed, it returns the local UTC time instead, so the value alone does not show
		/// which happened.
		/// </summary>
		public DateTime EndServerTime(IAsyncResult asyncResult)
		{
			Message message = asyncResult.AsyncState as Message;
			ManagementState state = message.AsyncState as ManagementState;
			try
			{
				DateTime serverTime = state.Protocol.EndGetTime(asyncResult);
				DenaliApplication.LogWriter.Log(LogLevel.LogInfo, "Management", delegate
				{
					return LogFormatter.LogWithDescriptionById(LogLevel.LogInfo, "End GetTime " + serverTime, "Management", "ServerTime", state.Id);
				});
				return serverTime;
			}
			catch (WebException e)
			{
				if (HandleWebException(_exceptionHandlerHost, e, state.AsyncState, new ExecutionContext(ExecutionApi.Management, "ServerTime")))
				{
					state.Protocol.BeginGetTime(message);
				}
				else
				{
					throw;
				}
			}
			catch (SoapException e)
			{
				if (HandleApplicationException(_exceptionHandlerHost, e, state.AsyncState))
				{
					throw;
				}
			}
			catch (Exception e)
			{
				if (HandleFatalException(_exceptionHandlerHost, e, state.AsyncState))
				{
					throw;
				}
			}
			return DateTime.UtcNow;
		}

		#endregion
		#region IChannelManager Members

		/// <summary>
		/// The manager itself is not bound to a space: this returns false and SpaceId returns -1,
		/// unlike the Space objects AttachToSpace returns as IChannelManager.
		/// </summary>
		public bool IsAttachedToSpace
		{
			get { return false; }
		}

		/// <summary>
		/// Finds or creates the Space for spaceId under the lock, then attaches the channel outside
		/// it. Concurrent callers with the same new id get one Space because lookup and insert
		/// share the lock. After Dispose no space is created and null is returned.
		/// </summary>
		public IChannelManager AttachToSpace(Channel channel, int spaceId)
		{
			Space space = null;
			lock (this)
			{
				if (_state != State.Disposed && !_spaces.TryGetValue(spaceId, out space))
				{
					space = new Space(this, spaceId);
					_spaces.Add(spaceId, space);
				}
			}
			if (space != null)
			{
				space.AttachChannel(channel);
			}
			return space;
		}

		/// <summary>
		/// Stops at the first space that reports removal, so one call removes the channel from at
		/// most one space.
		/// </summary>
		public bool RemoveChannel(Channel channel)
		{
			bool removed = false;
			lock (this)
			{
				foreach (Space space in _spaces.Values)
				{
					if (space.RemoveChannel(channel))
					{
						removed = true;
						break;
					}
				}
			}
			return removed;
		}

		public int SpaceId
		{
			get { return -1; }
		}

		/// <summary>
		/// Taken from the Domain as is.
		/// </summary>
		public bool EchoesRequired
		{
			get { return _domain.EchoesRequired; }
		}

		public void ExecuteInSpace(Channel channel, XPathDocument messageDocument, ExecutionPriority priority)
		{
			
		}

		public void ExecuteInSpaceAsync(Channel channel, XPathDocument messageDocument, ExecutionPriority priority, AsyncCallback callback, object asyncState)
		{

		}

		public void ExecuteInSpace(Channel channel, String messageXmlString, ExecutionPriority priority)
		{
			
		}

		/// <summary>
		/// Direct array lookup by the enum's integer value; a value outside the arrays built by
		/// InitializeMessaging throws IndexOutOfRangeException.
		/// </summary>
		public Retriever GetRetriever(RetrieverType type)
		{
			return _retrievers[(int) type];
		}

		public Executive GetExecutive(ExecutionPriority priority)
		{
			return _executives[(int) priority];
		}

		/// <summary>
		/// Searches the active channels of every space and returns the ObjectId of the first
		/// channel that treats id as its root; with no match rootId is Guid.Empty.
		/// </summary>
		public bool TryGetRootId(Guid id, out Guid rootId)
		{
			lock (this)
			{
				foreach (Space space in _spaces.Values)
				{
					List<Channel> activeChannels = space.GetActiveChannels();
					foreach (Channel channel in activeChannels)
					{
						if (channel.IsRoot(id))
						{
							rootId = channel.ObjectId;
							return true;
						}
					}
				}
			}
			rootId = Guid.Empty;
			return false;
		}

		/// <summary>
		/// Only workspace channels are asked; the first whose IsInheritedRoot accepts id is
		/// returned.
		/// </summary>
		public bool TryGetInheritedRoot(Guid id, out Channel rootChannel)
		{
			lock (this)
			{
				foreach (Space space in _spaces.Values)
				{
					List<Channel> activeChannels = space.GetActiveChannels();
					foreach (Channel channel in activeChannels)
					{
						Channels.WorkspaceChannel workspaceChannel = channel as Channels.WorkspaceChannel;
						if (workspaceChannel != null)
						{
							if (workspaceChannel.IsInheritedRoot(id))
							{
								rootChannel = channel;
								return true;
							}
						}
					}
				}
			}
			rootChannel = null;
			return false;
		}
		
		/// <summary>
		/// Called after a successful request. Only in ReadyTrying does it restore Ready, refill the
		/// budget and, outside the lock, tell the host of each active channel it is active again.
		/// In Ready it does nothing, so a partly spent budget stays spent until a ReadyTrying run
		/// ends.
		/// </summary>
		public void HandleSuccess()
		{
			List<Channel> activeChannels = null;

			lock (this)
			{
				if (_state == State.ReadyTrying)
				{
					activeChannels = new List<Channel>();
					foreach (Space space in _spaces.Values)
					{
						activeChannels.AddRange(space.GetActiveChannels());
					}
					_state = State.Ready;
					_webExceptionsCount = TryingWebExceptionsCount;
				}
			}

			if (activeChannels != null)
			{
				foreach (Channel channel in activeChannels)
				{
					channel.Host.Activated();
				}
			}
		}

		/// <summary>
		/// Loads the list on first use from the globals cache entry. Example: "a  b" splits into a,
		/// an empty string and b, and removing the empty string leaves a and b; an empty stored
		/// string gives an empty list.
		/// </summary>
		private List<string> GetGlobalHashes()
		{
			if (_globalHashes == null)
			{
				string globalHashesString = CacheHost.GetInfoByString("globals", CacheInfoKey.GlobalHashes);
				if (globalHashesString.Length > 0)
				{
					_globalHashes = new List<string>(globalHashesString.Split(' '));
					_globalHashes.Remove(String.Empty);
				}
				else
				{
					_globalHashes = new List<string>();
				}
			}
			return _globalHashes;
		}

		public List<string> GetHashesForExecute(Channel channel)
		{
			// The filter's GetRange returns a new list, so adding the channel's local hashes
			// leaves _globalHashes unchanged.
			List<string> hashesForExecute = GetGlobalHashesForExecute();
			hashesForExecute.AddRange(channel.LocalHashesForExecute);
			return hashesForExecute;
		}

		public List<string> GetGlobalHashesForPoll()
		{
			return FilterGlobalHashesForPoll(GetGlobalHashes());
		}

		public List<string> GetGlobalHashesForExecute()
		{
			return FilterGlobalHashesForExecute(GetGlobalHashes());
		}

		public List<string> GetGlobalHashesForRetrieve()
		{
			return FilterGlobalHashesForRetrieve(GetGlobalHashes());
		}

		/// <summary>
		/// Each filter takes at most the first N entries in stored order; 120 stored hashes with N
		/// = 50 give entries 0 to 49.
		/// </summary>
		private static List<string> FilterGlobalHashesForPoll(List<string> unfiltered)
		{
			return unfiltered.GetRange(0, Math.Min(unfiltered.Count, MaxGlobalHashesForPoll));
		}

		private static List<string> FilterGlobalHashesForExecute(List<string> unfiltered)
		{
			return unfiltered.GetRange(0, Math.Min(unfiltered.Count, MaxGlobalHashesForExecute));
		}

		private static List<string> FilterGlobalHashesForRetrieve(List<string> unfiltered)
		{
			return unfiltered.GetRange(0, Math.Min(unfiltered.Count, MaxGlobalHashesForRetrieve));
		}

		/// <summary>
		/// Ensures the list is loaded, then adds and persists only when the hash is new, so no
		/// duplicate enters the stored string.
		/// </summary>
		public void AddGlobalHash(string hash)
		{
			GetGlobalHashes();
			if (!_globalHashes.Contains(hash))
			{
				_globalHashes.Add(hash);
				StoreGlobalHashes();
			}
		}

		/// <summary>
		/// Persists only when a hash was actually removed.
		/// </summary>
		public void RemoveGlobalHash(string hash)
		{
			GetGlobalHashes();
			if (_globalHashes.Contains(hash))
			{
				_globalHashes.Remove(hash);
				StoreGlobalHashes();
			}
		}

		/// <summary>
		/// Writes the list back as one space-separated string under the same globals key
		/// GetGlobalHashes reads.
		/// </summary>
		private void StoreGlobalHashes()
		{
			StringBuilder hashesSeperatedString = new StringBuilder((CacheInfoKey.HashLength + 1) * _globalHashes.Count);
			for (int n = 0; n < _globalHashes.Count; ++n)
			{
				hashesSeperatedString.Append(_globalHashes[n]);
				if (n != _globalHashes.Count - 1)
				{
					hashesSeperatedString.Append(" ");
				}
			}
			CacheHost.SetInfo("globals", CacheInfoKey.GlobalHashes, hashesSeperatedString.ToString());
		}

		#endregion
		#region IChannelHost Members

		public void ActivatedEmpty(Channel channel)
		{

		}

		public void Activated(Channel channel)
		{

		}

		public void Deactivated(Channel channel)
		{

		}

		public void Closed(Channel channel)
		{

		}

		public void Failed(Channel channel)
		{

		}

		#endregion
		#region IDomainUtility Members

		/// <summary>
		/// Requires EndWhoAmI to have stored a user; before that CurrentUser is null and reading Id
		/// throws.
		/// </summary>
		public int CurrentUserId
		{
			get { return CurrentUser.Id; }
		}

		public ILoggingHost LogWriter
		{
			get { return DenaliApplication.LogWriter; }
		}

		/// <summary>
		/// The Domain's cache, used here for cached transaction numbers and the global hash list.
		/// </summary>
		public  CacheHost CacheHost
		{
			get { return _domain.CacheHost; }
		}

		#endregion
        #region Workspace Methods

        /// <summary>
        /// Sends the ready-made workspace-links string unchanged on the Fast executive.
        /// </summary>
        public IAsyncResult CreateWorkspaceLinks(string workspaceLinksString, AsyncCallback asyncCallback, object asyncState)
        {
            DomainAsyncResult result = new DomainAsyncResult(asyncCallback, asyncState);
            result.Executive = GetExecutive(ExecutionPriority.Fast);
            result.Executive.BeginExecuteString(workspaceLinksString, -1, FallThroughAsyncCallback, result);
            return result;
        }

        /// <summary>
        /// Returns nothing; as in the other End methods, a true handler answer rethrows and false
        /// swallows the error.
        /// </summary>
        public void EndCreateWorkspaceLinks(IAsyncResult asyncResult)
        {
            DomainAsyncResult realResult = (DomainAsyncResult)asyncResult;
            try
            {
                Executive.EndExecute(realResult.InnerAsyncResult);
            }
            catch (WebException webException)
            {
                if (HandleWebException(_exceptionHandlerHost, webException, realResult.AsyncState, new ExecutionContext(ExecutionApi.DataModel, "CreateWorkspaceLinks")))
                {
                    throw;
                }
            }
            catch (SoapException soapException)
            {
                if (HandleApplicationException(_exceptionHandlerHost, soapException, realResult.AsyncState))
                {
                    throw;
                }
            }
            catch (Exception exception)
            {
                if (HandleFatalException(_exceptionHandlerHost, exception, realResult.AsyncState))
                {
                    throw;
                }
            }
        }

        #endregion

		#region Methods
		/// <summary>
		/// Trims whitespace and trailing slashes from the url, so " host/app// " becomes "host/app"
		/// and InitializeProtocol can append path parts with single slashes. The state starts at
		/// its default, Ready, and the executives and retrievers exist once this returns; the
		/// exception handler host is set separately through InitializeExceptionHandlerHost.
		/// </summary>
		public SpaceManager(Domain domain, string url, string bindingSuffix, Policy policy, ICredentials credentials, IWebProxy webProxy, IDomainHost domainHost)
		{
			_domain = domain;
            _url = url.Trim().TrimEnd(new char[] { '/' });
            _bindingSuffix = bindingSuffix;
			_policy = policy;
			_credentials = credentials;
            _webProxy = webProxy;
            _domainHost = domainHost;
			InitializeMessaging();
		}

		public string GetPollString(List<Channel> channels)
		{
		    return null;
		}


		/// <summary>
		/// Reads the state without taking the lock.
		/// </summary>
		public bool IsDisposed()
		{
			return _state == State.Disposed;
		}

		public void Dispose()
		{
			Dispose(StopUrgency.Default);
		}

		/// <summary>
		/// Empties the space table and marks Disposed under the lock, then disposes spaces,
		/// retrievers and executives outside it. A second call throws ObjectDisposedException from
		/// CheckNotDisposed. The online base timestamp is reset last.
		/// </summary>
		public void Dispose(StopUrgency urgency)
		{
			List<Space> removedSpaces = new List<Space>();
			lock (this)
			{
				CheckNotDisposed();
				removedSpaces.AddRange(_spaces.Values);
				_spaces.Clear();
				_state = State.Disposed;
			}

			foreach (Space space in removedSpaces)
			{
				space.Dispose(urgency);
			}
			foreach (Retriever connector in _retrievers)
			{
				connector.Dispose(urgency);
			}
			foreach (Executive connector in _executives)
			{
				connector.Dispose(urgency);
			}
            _listOnlinesBaseTimestamp = null;
		}

		/// <summary>
		/// From Ready or ReadyTrying, deactivates spaces first and then pauses every connector,
		/// ending in Paused; in Paused it does nothing, and once disposed it throws.
		/// </summary>
		public void Deactivate()
		{
			lock (this)
			{
				CheckNotDisposed();
				if (_state == State.Ready || _state == State.ReadyTrying)
				{
					foreach (Space space in _spaces.Values)
					{
						space.Deactivate();
					}
					foreach (Retriever connector in _retrievers)
					{
						connector.Pause();
					}
					foreach (Executive connector in _executives)
					{
						connector.Pause();
					}
					_state = State.Paused;
				}
			}
		}

		/// <summary>
		/// Reverses Deactivate: connectors resume before spaces activate, so spaces restart with
		/// their connectors running. The state returns to Ready and the retry budget is left as it
		/// was.
		/// </summary>
		public void Activate()
		{
			lock (this)
			{
				CheckNotDisposed();
				if (_state == State.Paused)
				{
					foreach (Retriever connector in _retrievers)
					{
						connector.Resume();
					}
					foreach (Executive connector in _executives)
					{
						connector.Resume();
					}
					foreach (Space space in _spaces.Values)
					{
						space.Activate();
					}
					_state = State.Ready;
				}
			}
		}

		/// <summary>
		/// Runs a full deactivate and activate cycle in Ready or ReadyTrying without changing the
		/// state; Paused is left alone.
		/// </summary>
		public void Reactivate()
		{
			lock (this)
			{
				CheckNotDisposed();
				if (_state == State.Ready || _state == State.ReadyTrying)
				{
					foreach (Space space in _spaces.Values)
					{
						space.Deactivate();
					}
					foreach (Retriever connector in _retrievers)
					{
						connector.Pause();
					}
					foreach (Executive connector in _executives)
					{
						connector.Pause();
					}
					foreach (Retriever connector in _retrievers)
					{
						connector.Resume();
					}
					foreach (Executive connector in _executives)
					{
						connector.Resume();
					}
					foreach (Space space in _spaces.Values)
					{
						space.Activate();
					}
				}
			}
		}

		/// <summary>
		/// Waits on each executive in array order; retrievers are not waited on.
		/// </summary>
		public void WaitForProcessing()
		{
			CheckNotDisposed();
			foreach (Executive connector in _executives)
			{
				connector.WaitForProcessing();
			}
		}

		/// <summary>
		/// Returns the match from the first space that has one; throws ObjectDisposedException once
		/// disposed.
		/// </summary>
		public bool TryGetChannelByHandle(ChannelHandle handle, out Channel channel)
		{
			lock (this)
			{
				CheckNotDisposed();
				foreach (Space space in _spaces.Values)
				{
					if (space.TryGetChannelByHandle(handle, out channel))
					{
						return true;
					}
				}
			}
			channel = null;
			return false;
		}

        public Channels.ProfileChannel ProfileChannel
		{
			get
			{
				return _profileChannel;
			}
			set
			{
				_profileChannel = value;
			}
		}
		public User CurrentUser
        {
			get
            {
				return _currentUser;
			}
		}
		public string Url
		{
			get { return _url; }
		}

		public IExceptionHandlerHost ExceptionHandlerHost
		{
			get { return _exceptionHandlerHost; }
		}

		/// <summary>
		/// Routes an exception to the matching handler by type, with a default ExecutionContext for
		/// web errors, and discards the retry answer, so nothing is re-sent from here.
		/// </summary>
		public void HandleEndException(Exception e, object state)
		{
			WebException webException = e as WebException;
			if (webException != null)
			{
				HandleWebException(_exceptionHandlerHost, webException, state, new ExecutionContext());
				return;
			}
			SoapException soapException = e as SoapException;
			if (soapException != null)
			{
				HandleApplicationException(_exceptionHandlerHost, soapException, state);
				return;
			}
			HandleFatalException(_exceptionHandlerHost, e, state);
		}

		/// <summary>
		/// Only WebServicesClientProtocol instances are configured; other IProtocol implementations
		/// are left as they are.
		/// </summary>
		public void InitializeProtocol(IProtocol protocol)
		{
			WebServicesClientProtocol clientProtocol = protocol as WebServicesClientProtocol;
			if (clientProtocol != null)
            {
			    InitializeProtocol(clientProtocol, protocol.Suffix);
			}
		}

		/// <summary>
		/// Sets SOAP 1.2, decompression and required MTOM, and builds the address as
		/// url/suffix/binding.asmx, so url host/app, suffix X and binding Y give host/app/X/Y.asmx.
		/// Policy and credentials are applied only when given, and credentials also turn on
		/// PreAuthenticate.
		/// </summary>
		public void InitializeProtocol(WebServicesClientProtocol clientProtocol, string protocolSuffix)
		{
			clientProtocol.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
			clientProtocol.EnableDecompression = true;
			clientProtocol.RequireMtom = true;
			clientProtocol.Url = string.Format("{0}/{1}/{2}.asmx", _url, protocolSuffix, _bindingSuffix);
            clientProtocol.UserAgent = UserAgentValue;
            clientProtocol.Proxy = _webProxy;
			if (_policy != null)
			{
				clientProtocol.SetPolicy(_policy);
			}
			if (_credentials != null)
			{
				clientProtocol.PreAuthenticate = true;
				clientProtocol.Credentials = _credentials;
			}
		}
		/// <summary>
		/// Completion hook for every executive and retriever call here; its state is the outer
		/// result the Begin method passed, and this cast requires it to be a DomainAsyncResult. The
		/// inner result is stored before the user callback runs, so an End call made inside that
		/// callback can read it, and SetCompleted follows the callback.
		/// </summary>
		private static void FallThroughAsyncCallback(IAsyncResult asyncResult)
		{
			DomainAsyncResult realResult = (DomainAsyncResult)asyncResult.AsyncState;
			realResult.InnerAsyncResult = asyncResult;
			if (realResult.AsyncCallback != null)
			{
				realResult.AsyncCallback((IAsyncResult)realResult);
			}
			realResult.SetCompleted();
		}

		/// <summary>
		/// Throws ObjectDisposedException once Dispose has run; the lock is re-entrant, so calling
		/// this from Dispose or other locked methods does not block.
		/// </summary>
		private void CheckNotDisposed()
		{
			lock (this)
			{
				if (_state == State.Disposed)
				{
					throw new ObjectDisposedException("Domain is disposed");
				}
			}
		}

        /// <summary>
        /// Stops the profile channel from caching, clears the in-memory global hashes without
        /// writing them back or reloading them later, and asks each space to clean its cache.
        /// </summary>
        public void CleanCache()
        {
            if (_profileChannel != null)
            {
                _profileChannel.CacheAllowed = false;
            }
            if (_globalHashes != null)
            {
                _globalHashes.Clear();
            }
            foreach (Space space in _spaces.Values)
            {
                space.CleanCache();
            }
        }

		/// <summary>
		/// Stores xml on the channel with that handle if one is found; the state check first skips
		/// the ObjectDisposedException TryGetChannelByHandle throws after Dispose.
		/// </summary>
		public void CacheChannel(ChannelHandle handle, string xml, ulong lastTNum)
		{
			Channel channel;
			if (_state != State.Disposed && TryGetChannelByHandle(handle, out channel))
			{
				channel.CacheChannel(xml, lastTNum);
			}
		}

		/// <summary>
		/// Builds four executives, one per ExecutionPriority, and two retrievers, one per
		/// RetrieverType, each named after its enum value and given its entry from the
		/// protocol-count tables. The arrays have fixed sizes 4 and 2, so both enums' values must
		/// fall within them.
		/// </summary>
		private void InitializeMessaging()
		{
            _executives = new Executive[4];
			_executives[(int)ExecutionPriority.Critical] = new Executive(this, ExecutiveProtocolCount[(int)ExecutionPriority.Critical], ExecutionPriority.Critical.ToString(), _domainHost);
			_executives[(int)ExecutionPriority.Fast] = new Executive(this, ExecutiveProtocolCount[(int)ExecutionPriority.Fast], ExecutionPriority.Fast.ToString(), _domainHost);
			_executives[(int)ExecutionPriority.Normal] = new Executive(this, ExecutiveProtocolCount[(int)ExecutionPriority.Normal], ExecutionPriority.Normal.ToString(), _domainHost);
			_executives[(int)ExecutionPriority.Slow] = new Executive(this, ExecutiveProtocolCount[(int)ExecutionPriority.Slow], ExecutionPriority.Slow.ToString(), _domainHost);
           
			_retrievers = new Retriever[2];
			_retrievers[(int)RetrieverType.Open] = new Retriever(this, RetrieverProtocolCount[(int)RetrieverType.Open], RetrieverType.Open.ToString(), _domainHost);
			_retrievers[(int)RetrieverType.Search] = new Retriever(this, RetrieverProtocolCount[(int)RetrieverType.Search], RetrieverType.Search.ToString(), _domainHost);
		}
		#endregion
		#region IProtocolManager Members

		/// <summary>
		/// Sets the host that every End method passes to the handlers; until it is set it is null
		/// and the handlers skip the host call.
		/// </summary>
		public void InitializeExceptionHandlerHost(IExceptionHandlerHost host)
		{
			_exceptionHandlerHost = host;
		}

		#endregion


		#region Clean Isolated
		/// <summary>
		/// Like CleanPrivateAndIsolated but appends only the CleanIsolated element per space and
		/// user; two spaces and three users give six elements in one request.
		/// </summary>
		public IAsyncResult CleanIsolated(Guid workspaceId, int workspaceSpaceId, IRootIdentificationList rootIds, IUserList users, AsyncCallback asyncCallback, object asyncState)
		{
			DomainAsyncResult result = new DomainAsyncResult(asyncCallback, asyncState);
			result.Executive = GetExecutive(ExecutionPriority.Normal);
			string messageXmlString = String.Empty;
			Dictionary<int, List<Guid>> rootLists = new Dictionary<int, List<Guid>>();
			foreach (RootIdentification rootId in rootIds.GetArray())
			{
				if (!rootLists.ContainsKey(rootId.GetSpaceId()))
				{
					rootLists[rootId.GetSpaceId()] = new List<Guid>();
				}
				rootLists[rootId.GetSpaceId()].Add(rootId.GetRootId());
			}
			foreach (int spaceId in rootLists.Keys)
			{
				foreach (User user in users.GetArray())
				{
					messageXmlString += CreateCleanIsolatedQueryXmlString(workspaceId, workspaceSpaceId, rootLists[spaceId].ToArray(), spaceId, user);
				}
			}
			result.Executive.BeginExecuteString(messageXmlString, -1, FallThroughAsyncCallback, result);
			return result;
		}

		/// <summary>
		/// Returns false whenever no exception propagates; a true handler answer rethrows.
		/// </summary>
		public bool EndCleanIsolated(IAsyncResult asyncResult)
		{
			DomainAsyncResult realResult = (DomainAsyncResult)asyncResult;
			try
			{
				Executive.EndExecute(realResult.InnerAsyncResult);
			}
			catch (WebException webException)
			{
				if (HandleWebException(_exceptionHandlerHost, webException, realResult.AsyncState, new ExecutionContext(ExecutionApi.DataModel, "CleanIsolated")))
				{
					throw;
				}
			}
			catch (SoapException soapException)
			{
				if (HandleApplicationException(_exceptionHandlerHost, soapException, realResult.AsyncState))
				{
					throw;
				}
			}
			catch (Exception exception)
			{
				if (HandleFatalException(_exceptionHandlerHost, exception, realResult.AsyncState))
				{
					throw;
				}
			}
			return false;
		}
		#endregion
		#region WhoAmI

		public IAsyncResult WhoAmI(AsyncCallback asyncCallback, object asyncState)
		{
			CheckNotDisposed();

			// Same per-call state and message pattern as the other management calls.
			ManagementState state = new ManagementState(this, asyncState);
			DenaliApplication.LogWriter.Log(LogLevel.LogInfo, "Management", delegate
			{
				return LogFormatter.LogWithDescriptionById(LogLevel.LogInfo, "Begin WhoAmI", "Management", "WhoAmI", state.Id);
			});
			Message message = new Message(asyncCallback, state);
			return state.Protocol.BeginWhoAmI(message);
		}

		public User EndWhoAmI(IAsyncResult asyncResult)
		{
			Message message = asyncResult.AsyncState as Message;
			ManagementState state = message.AsyncState as ManagementState;
			try
			{
				// The returned user, null included, becomes _currentUser, which CurrentUser and
				// CurrentUserId then expose.
				_currentUser = state.Protocol.EndWhoAmI(asyncResult);
				DenaliApplication.LogWriter.Log(LogLevel.LogInfo, "Management", delegate
				{
					String msg = String.Format("End WhoAmI ({0})", _currentUser != null ? _currentUser.Id.ToString() : "NO RESULT");
					return LogFormatter.LogWithDescriptionById(LogLevel.LogInfo, msg, "Management", "WhoAmI", state.Id);
				});
				return _currentUser;
			}
			catch (WebException e)
			{
				if (HandleWebException(_exceptionHandlerHost, e, state.AsyncState, new ExecutionContext(ExecutionApi.Management, "WhoAmI")))
				{
					state.Protocol.BeginWhoAmI(message);
					return null;
				}
				throw;
			}
			catch (SoapException e)
			{
				if (HandleApplicationException(_exceptionHandlerHost, e, state.AsyncState))
				{
					throw;
				}
			}
			catch (Exception e)
			{
				if (HandleFatalException(_exceptionHandlerHost, e, state.AsyncState))
				{
					throw;
				}
			}
			return null;
		}
		#endregion
	}
}
