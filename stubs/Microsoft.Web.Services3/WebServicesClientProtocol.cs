// Stands in for WSE 3.0's WebServicesClientProtocol: a SOAP 1.2 client protocol that runs the
// client filters of its policy over each request and response. RequireMtom is only kept:
// messages always travel as plain SOAP XML here.
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3.Messaging;

namespace Microsoft.Web.Services3
{
	public class WebServicesClientProtocol : SoapHttpClientProtocol
	{
		private Policy _policy;
		// The request's context, found again when its response is read.
		private readonly ConditionalWeakTable<SoapClientMessage, SoapContext> _contexts = new ConditionalWeakTable<SoapClientMessage, SoapContext>();

		public WebServicesClientProtocol()
		{
			SoapVersion = SoapProtocolVersion.Soap12;
		}

		public bool RequireMtom { get; set; }

		public void SetPolicy(Policy policy)
		{
			_policy = policy;
		}

		// Starts the request with no synchronization context: Mono's HttpWebRequest may run inline on a
		// reused keep-alive connection and post its completion to the calling thread's context. A caller
		// that then blocks on the result's AsyncWaitHandle on that thread (a WinForms thread) would
		// never see it complete.
		protected new IAsyncResult BeginInvoke(string methodName, object[] parameters, AsyncCallback callback, object asyncState)
		{
			SynchronizationContext context = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(null);
			try
			{
				return base.BeginInvoke(methodName, parameters, callback, asyncState);
			}
			finally
			{
				SynchronizationContext.SetSynchronizationContext(context);
			}
		}

		protected override XmlWriter GetWriterForMessage(SoapClientMessage message, int bufferSize)
		{
			if (_policy == null)
			{
				return base.GetWriterForMessage(message, bufferSize);
			}
			SoapContext context = _contexts.GetValue(message, m => new SoapContext(m.Action, m.Url));
			return new EnvelopeBufferWriter(message.Stream, context, _policy);
		}

		protected override XmlReader GetReaderForMessage(SoapClientMessage message, int bufferSize)
		{
			if (_policy == null)
			{
				return base.GetReaderForMessage(message, bufferSize);
			}
			SoapContext context = _contexts.GetValue(message, m => new SoapContext(m.Action, m.Url));
			return EnvelopeBufferWriter.ReadResponse(message.Stream, context, _policy);
		}
	}
}
