using System;
using System.Collections.Generic;
using System.Net;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.XPath;
using Elnerex.Denali.Client.ChannelBase.Messaging;

namespace Elnerex.Denali.Client.ChannelBase
{
	/// <summary>
	/// Decides how a failed request goes on: true means the caller retries or rethrows.
	/// </summary>
	internal interface IExceptionHandler
	{
		bool HandleWebException(IExceptionHandlerHost host, WebException e, object state, ExecutionContext context);
		bool HandleApplicationException(IExceptionHandlerHost host, SoapException e, object state);
		bool HandleFatalException(IExceptionHandlerHost host, Exception e, object state);
	}

	/// <summary>
	/// What a channel needs from the space (or the space manager) that holds it.
	/// </summary>
	internal interface IChannelManager : IExceptionHandler
	{
		bool IsAttachedToSpace { get; }
		int SpaceId { get; }
		int CurrentUserId { get; }
		bool EchoesRequired { get; }
		ILoggingHost LogWriter { get; }
		CacheHost CacheHost { get; }

		IChannelManager AttachToSpace(Channel channel, int spaceId);
		bool RemoveChannel(Channel channel);
		void ExecuteInSpace(Channel channel, XPathDocument messageDocument, ExecutionPriority priority);
		void ExecuteInSpaceAsync(Channel channel, XPathDocument messageDocument, ExecutionPriority priority, AsyncCallback asyncCallback, object asyncState);
		void ExecuteInSpace(Channel channel, string messageXmlString, ExecutionPriority priority);
		Executive GetExecutive(ExecutionPriority priority);
		Retriever GetRetriever(RetrieverType type);
		bool TryGetRootId(Guid id, out Guid rootId);
		bool TryGetInheritedRoot(Guid id, out Channel rootChannel);
		void HandleSuccess();
		void AddGlobalHash(string hash);
		void RemoveGlobalHash(string hash);
		List<string> GetGlobalHashesForRetrieve();
		List<string> GetHashesForExecute(Channel channel);
		string GetPollString(List<Channel> channels);

		void ActivatedEmpty(Channel channel);
		void Activated(Channel channel);
		void Deactivated(Channel channel);
		void Closed(Channel channel);
		void Failed(Channel channel);
	}

	/// <summary>
	/// The host side of a channel: it receives what the channel reads and its state changes.
	/// </summary>
	internal interface IChannelHost : IExceptionHandlerHost
	{
		XmlWriter StartRead(IAsyncResult asyncResult);
		void EndRead(XmlWriter contentWriter, IAsyncResult asyncResult);
		void Activated();
		void Deactivated(ChannelDeactivateReason reason);
		void Trying();
		void Closed(ChannelCloseReason reason);
		void Failed(object state);
	}

	/// <summary>
	/// Receives the chunks of a progressive open.
	/// </summary>
	internal interface IContinueRetrieveChannelHost
	{
		void OnContinueRetrieve(object state, ChannelHandle channelHandle, string xml, float progress);
		void OnProgressiveLoadingFinished(object state, ChannelHandle channelHandle);
	}
}

namespace Elnerex.Denali.Client
{
	using Elnerex.Denali.Client.ChannelBase;

	/// <summary>
	/// Marks the host of a map channel.
	/// </summary>
	internal interface IMapChannelHost : IChannelHost
	{
	}

	/// <summary>
	/// Marks the host of a profile channel.
	/// </summary>
	internal interface IProfileChannelHost : IChannelHost
	{
	}

	/// <summary>
	/// Marks the host of a secondary channel.
	/// </summary>
	internal interface ISecondaryChannelHost : IChannelHost
	{
	}

	/// <summary>
	/// Marks the host of a workspace channel.
	/// </summary>
	internal interface IWorkspaceChannelHost : IChannelHost
	{
	}
}
