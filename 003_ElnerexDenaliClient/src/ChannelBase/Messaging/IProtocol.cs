using System;

namespace Elnerex.Denali.Client.ChannelBase.Messaging
{
	/// <summary>
	/// A SOAP client protocol run by a Transceiver: it sends one message at a time.
	/// </summary>
	public interface IProtocol
	{
		/// <summary>
		/// The part of the service address that names this protocol's service.
		/// </summary>
		string Suffix { get; }

		string Label { get; }

		void Init(int id, string label);

		IAsyncResult Begin(Message message, AsyncCallback callback, object asyncState);

		Message End(IAsyncResult asyncResult);

		void Dispose(StopUrgency urgency);
	}

	/// <summary>
	/// Sets up the protocols a Transceiver creates (address, policy, credentials).
	/// </summary>
	internal interface IProtocolManager
	{
		void InitializeProtocol(IProtocol protocol);
	}

	/// <summary>
	/// A channel that messages are written from and read into.
	/// </summary>
	internal interface IChannel
	{
		int ModelVersion { get; }

		void WriteMessage(IAsyncResult asyncResult, System.Xml.XPath.XPathDocument messageDocument, System.Xml.Xsl.XsltArgumentList argumentList, System.Xml.XmlWriter messageWriter);

		void ReadMessage(IAsyncResult asyncResult, System.Xml.XPath.XPathDocument messageDocument);
	}

	/// <summary>
	/// The pools of retrieving protocols.
	/// </summary>
	internal enum RetrieverType
	{
		Open = 0,
		Search = 1
	}

	/// <summary>
	/// Called when a synchronous retrieve fails; true retries it.
	/// </summary>
	internal delegate bool ExceptionHandler(Exception exception, object state);
}
