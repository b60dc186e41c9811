using System;

using Elnerex.Denali.Client.Xml;
using Elnerex.Denali.Client.Xml.Schema;

using Elnerex.Denali.Client.ChannelBase;
using Elnerex.Denali.Client.ContextBase;

namespace Elnerex.Denali.Client
{
    internal enum ExecutionApi
    {
        DataModel,
        Management,
        SystemInformation,
        Poll
    }

    internal struct CustomParameterNames
    {
        public const string ConnectionLimit = "Managed.ServicePointPanager.DefaultConnectionLimit";
        public const string SetConnectionGroupName = "Managed.Protocol.SetConnectionGroupName";
        public const string RecurseDepthMapInitial = "Managed.RecurseDepth.Map.Initial";
        public const string RecurseDepthMapProgressive = "Managed.RecurseDepth.Map.Progressive";
        public const string RecurseDepthOther = "Managed.RecurseDepth.Other";
        public const string NetworkRetryDuration = "Network.Retry.Duration";
    }

    internal struct CustomParameterDefaults
    {
        public const int ConnectionLimit = 1;
        public const bool SetConnectionGroupName = true;
        public const int RecurseDepthMapInitial = 1;
        public const int RecurseDepthMapProgressive = 2;
        public const int RecurseDepthOther = 0;
        public const int NetworkRetryDuration = 30;
    }

    /// <summary>
    /// Defines ways to handle the authentication of a user.
    /// </summary>
    public enum ClientAuthentication
    {
        /// <summary>
        /// Reserved for future use.
        /// </summary>
        Integrated = 0,

        /// <summary>
        /// Username/Password authentication.
        /// </summary>
        UserName = 1
    }

    /// <summary>
    /// Describes possible types of inbound context execution priority.
    /// </summary>
    public enum ExecutionPriority
    {
        /// <summary>
        /// Executed immediately on the same thread of execution (as if the request were in-line with the calling code).
        /// </summary>
        Critical,

        /// <summary>
        /// Executed on a thread pool with priority, but without regard to other executing requests.
        /// </summary>
        Fast,

        /// <summary>
        /// Executed on a thread pool without prioritization.
        /// </summary>
        Normal,

        /// <summary>
        /// Executed on a lower priority thread pool with all tasks requested in an off line manner. Unless DalnoRix shuts down or the OS senses resource usage has gone too high, this request WILL be fulfilled at some point.
        /// </summary>
        Slow
    }

    /// <summary>
    /// Describes the various types of proxy management available to a client using a Domain object.
    /// </summary>
    public enum ClientProxy
    {
        /// <summary>
        /// A proxy is NOT used to deliver requests.
        /// </summary>
        None,      

        /// <summary>
        /// Use the default proxy configured for Internet Explorer.
        /// </summary>
        Default,

        /// <summary>
        /// Looks in the registy to define and manage the proxy used to deliver requests.  Technique from the Denali SDK.
        /// </summary>
        Specified
    }

    /// <summary>
    /// Describes the reasons for a fatal exception.
    /// </summary>
    public enum FatalExceptionType
    {
        /// <summary>
        /// Urest is malformed or unexpected.
        /// </summary>
        UriFormat,

        /// <summary>
        /// Problem exists validating destination Urest.
        /// </summary>
        Security,

        /// <summary>
        /// Request has been rejected by Web service.
        /// </summary>
        MessageExpired,

		/// <summary>
		/// Exception is fatal, but no recognized Exception type.
		/// </summary>
		Fatal
    }

    /// <summary>
    /// Describes possible states of an open Channel.
    /// </summary>
    public enum ChannelState
    {
        /// <summary>
        /// Channel either does not exist or no longer exists.
        /// </summary>
        DoesNotExist = 0,

        /// <summary>
        /// Channel is actively processing requests from the Domain.
        /// </summary>
        Active = 1,

        /// <summary>
        /// Channel is not processing because it has entered the backoff timing state.
        /// </summary>
        Passive = 2
    }

    /// <summary>
    /// Describes possible type of an open Channel.
    /// </summary>
    public enum ChannelType
    {
        /// <summary>
        /// No channel has been specified for this type.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Attributes relating to a user and the Service.
        /// </summary>
        Profile = 1,

        /// <summary>
        /// Organized communications framework hosting maps.
        /// </summary>
        Workspace = 2,

        /// <summary>
        /// Presents documents in a tree-style data out to Consumers.
        /// </summary>
        Map = 3,

        /// <summary>
        /// Contains secondary map types associated with a workspace.
        /// </summary>
        Secondary = 4
    }

    /// <summary>
    /// Describes possible types of command operations.
    /// </summary>
    public enum Command
    {
        /// <summary>
        /// No action needs to be taken and the only response required is an echo.
        /// </summary>
        None,

        /// <summary>
        /// Adds a node, attribute, text, comment or header.
        /// </summary>
        Group,

        /// <summary>
        /// Mutates a node, attribute, text, comment or header.
        /// </summary>
        Set,

        /// <summary>
        /// Removes a node, attribute, text, comment or header.
        /// </summary>
        Delete,

        /// <summary>
        /// Ensures that a particular node, attribute, text, comment or header has not changed and should be quick.
        /// </summary>
        NoOp
    }

    internal delegate void ClientStateDelegate(ClientState clientState);

    internal interface IClientLogWriter : ILoggingHost
    {
        void LogException(Exception e, LogLevel logLevel);
    }
}
