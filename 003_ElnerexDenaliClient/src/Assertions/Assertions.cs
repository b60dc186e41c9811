/*
 * Three policy assertions add client-side SOAP filters: output filters act on each outgoing
 * request and input filters on each incoming response. MessageLogAssertion logs both directions,
 * AgentAssertion adds an agent element to each request's header, and ServiceQualityAssertion
 * reports each response's timing to a Domain. The two service quality filters share state only
 * through the envelope Context. StartFilter stores the command and a running Stopwatch under
 * StartKey and CommandKey. EndFilter reports a response only when its context yields that
 * Stopwatch.
 */
namespace Elnerex.Denali.Client.Assertions
{
	using System;
	using System.Diagnostics;
	using System.Reflection;
	using System.Xml;
	using Microsoft.Web.Services3;
	using Microsoft.Web.Services3.Design;
	using Elnerex.Denali.Client.Xml;

	/// <summary>
	/// Writes each request and response into the log (category "Messages", debug level).
	/// </summary>
	internal sealed class MessageLogAssertion : PolicyAssertion
	{
		/// <summary>
		/// May be null; LogFilter then skips logging and still lets the message through.
		/// </summary>
		private readonly ILoggingHost _logWriter;

		public MessageLogAssertion(ILoggingHost logWriter)
		{
			_logWriter = logWriter;
		}

		public override SoapFilter CreateClientOutputFilter(FilterCreationContext context)
		{
			// The direction label starts the log description, followed by a space and the SOAP
			// action.
			return new LogFilter(_logWriter, "Request");
		}

		public override SoapFilter CreateClientInputFilter(FilterCreationContext context)
		{
			return new LogFilter(_logWriter, "Response");
		}

		private sealed class LogFilter : SoapFilter
		{
			private readonly ILoggingHost _logWriter;
			private readonly string _direction;

			public LogFilter(ILoggingHost logWriter, string direction)
			{
				_logWriter = logWriter;
				_direction = direction;
			}

			public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
			{
				if (_logWriter != null)
				{
					// The message goes to the host as a delegate, so the host decides whether and
					// when the envelope XML is formatted.
					_logWriter.Log(LogLevel.LogDebug, "Messages", () => LogFormatter.LogWithDescription(LogLevel.LogDebug,
						envelope.OuterXml, "Messages", _direction + " " + envelope.Context.Action));
				}
				return SoapFilterResult.Continue;
			}
		}
	}

	/// <summary>
	/// Times each call and hands the response's round trip and server time to the Domain's
	/// service quality statistics.
	/// </summary>
	internal sealed class ServiceQualityAssertion : PolicyAssertion
	{
		/// <summary>
		/// Context keys written by StartFilter and read back by EndFilter; both sides must use the
		/// same strings.
		/// </summary>
		internal const string StartKey = "ServiceQuality.Start";
		internal const string CommandKey = "ServiceQuality.Command";
		/// <summary>
		/// Read from the response header in the MessageQualityNamespaceURI namespace.
		/// </summary>
		internal const string ServerTimeElementName = "ServerTime";

		private readonly Domain _domain;

		public ServiceQualityAssertion(Domain domain)
		{
			_domain = domain;
		}

		public override SoapFilter CreateClientOutputFilter(FilterCreationContext context)
		{
			return new StartFilter();
		}

		public override SoapFilter CreateClientInputFilter(FilterCreationContext context)
		{
			return new EndFilter(_domain);
		}

		/// <summary>
		/// The command of a request: the first data model operation in its body.
		/// </summary>
		internal static Command GetCommand(XmlElement body)
		{
			if (body != null)
			{
				XmlNamespaceManager namespaces = NamespaceManager.Manager;
				// Checks run in a fixed priority, and ".//" searches all descendants. A body
				// holding both Set and Delete therefore yields Delete, whatever their document
				// order.
				if (body.SelectSingleNode(".//m:NoOp", namespaces) != null)
				{
					return Command.NoOp;
				}
				if (body.SelectSingleNode(".//m:Delete", namespaces) != null)
				{
					return Command.Delete;
				}
				if (body.SelectSingleNode(".//m:Set", namespaces) != null)
				{
					return Command.Set;
				}
				if (body.SelectSingleNode(".//m:Group", namespaces) != null)
				{
					return Command.Group;
				}
			}
			// A null body, or one with none of the four operations, gives None.
			return Command.None;
		}

		private sealed class StartFilter : SoapFilter
		{
			public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
			{
				envelope.Context[CommandKey] = GetCommand(envelope.Body);
				// Started after the command lookup, so the XPath searches are not counted in the
				// round trip.
				envelope.Context[StartKey] = Stopwatch.StartNew();
				return SoapFilterResult.Continue;
			}
		}

		private sealed class EndFilter : SoapFilter
		{
			private readonly Domain _domain;

			public EndFilter(Domain domain)
			{
				_domain = domain;
			}

			public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
			{
				// Null when the context lacks the stopwatch; nothing is reported then.
				Stopwatch stopwatch = envelope.Context[StartKey] as Stopwatch;
				if (stopwatch != null && _domain != null)
				{
					long serverTime = 0;
					XmlElement header = envelope.Header;
					if (header != null)
					{
						XmlElement serverTimeElement = header[ServerTimeElementName, NamespaceManager.MessageQualityNamespaceURI];
						if (serverTimeElement != null)
						{
							// An unparsable value leaves serverTime at 0, as does a missing header
							// or element.
							long.TryParse(serverTimeElement.InnerText, out serverTime);
						}
					}
					string action = envelope.Context.Action ?? string.Empty;
					// "/Management/" is tested before "/SystemInformation/", and any other action
					// counts as DataModel. For example, an action ending ".../Management/Execute"
					// gives Management and Execute.
					Service service = action.Contains("/Management/") ? Service.Management
						: action.Contains("/SystemInformation/") ? Service.SystemInformation : Service.DataModel;
					Operation operation = action.EndsWith("/Execute") ? Operation.Execute
						: action.EndsWith("/Retrieve") ? Operation.Retrieve : Operation.Other;
					object command = envelope.Context[CommandKey];
					// The command is unboxed only if it is a Command, otherwise None. The size
					// passed is the response XML's length in characters, not bytes.
					_domain.OnResponseReceived(service, operation, command is Command ? (Command)command : Command.None,
						stopwatch.ElapsedMilliseconds, serverTime, envelope.OuterXml.Length);
				}
				return SoapFilterResult.Continue;
			}
		}
	}

	/// <summary>
	/// Names the client in each request's header (mq:Agent, the assembly's name and version).
	/// </summary>
	internal sealed class AgentAssertion : PolicyAssertion
	{
		internal const string AgentElementName = "Agent";

		public override SoapFilter CreateClientOutputFilter(FilterCreationContext context)
		{
			return new AgentFilter();
		}

		private sealed class AgentFilter : SoapFilter
		{
			public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
			{
				AssemblyName name = typeof(AgentAssertion).Assembly.GetName();
				XmlElement agent = envelope.CreateElement("mq", AgentElementName, NamespaceManager.MessageQualityNamespaceURI);
				// Text has the form "Name/Major.Minor.Build.Revision" from the assembly's own
				// name.
				agent.InnerText = name.Name + "/" + name.Version;
				envelope.CreateHeader().AppendChild(agent);
				return SoapFilterResult.Continue;
			}
		}
	}
}
