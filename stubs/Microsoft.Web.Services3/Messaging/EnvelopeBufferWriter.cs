// Stands in for WSE 3.0's client pipeline: buffers the serialized SOAP message, loads it into a
// SoapEnvelope, runs the policy's client filters over it and passes it on.
using System.IO;
using System.Text;
using System.Xml;
using Microsoft.Web.Services3.Design;

namespace Microsoft.Web.Services3.Messaging
{
	internal class EnvelopeBufferWriter : XmlTextWriter
	{
		private static readonly Encoding Utf8 = new UTF8Encoding(false);

		private readonly MemoryStream _buffer;
		private readonly Stream _target;
		private readonly SoapContext _context;
		private readonly Policy _policy;
		// Open elements; the message is complete when the root element is closed.
		private int _depth = -1;
		private bool _sent;

		public EnvelopeBufferWriter(Stream target, SoapContext context, Policy policy) : this(new MemoryStream(), target, context, policy)
		{
		}

		private EnvelopeBufferWriter(MemoryStream buffer, Stream target, SoapContext context, Policy policy) : base(buffer, Utf8)
		{
			_buffer = buffer;
			_target = target;
			_context = context;
			_policy = policy;
		}

		public override void WriteStartElement(string prefix, string localName, string ns)
		{
			base.WriteStartElement(prefix, localName, ns);
			_depth = (_depth < 0 ? 1 : _depth + 1);
		}

		public override void WriteEndElement()
		{
			base.WriteEndElement();
			--_depth;
		}

		public override void WriteFullEndElement()
		{
			base.WriteFullEndElement();
			--_depth;
		}

		public override void WriteEndDocument()
		{
			base.WriteEndDocument();
			_depth = 0;
		}

		/// <summary>
		/// Unlike a plain XmlTextWriter, nothing reaches the target stream until the root element
		/// has closed and Flush or Close is called; the message is then filtered and written once,
		/// and later flushes send nothing.
		/// </summary>
		public override void Flush()
		{
			base.Flush();
			if (_depth == 0 && !_sent)
			{
				_sent = true;
				SoapEnvelope envelope = Load(_buffer, _context);
				// The first assertion sits nearest the wire, so output filters run last to first.
				for (int index = _policy.Assertions.Count - 1; index >= 0; --index)
				{
					SoapFilter filter = _policy.Assertions[index].CreateClientOutputFilter(new FilterCreationContext());
					if (filter != null && filter.ProcessMessage(envelope) == SoapFilterResult.Terminate)
					{
						break;
					}
				}
				using (XmlWriter writer = XmlWriter.Create(_target, new XmlWriterSettings { Encoding = Utf8, CloseOutput = false }))
				{
					envelope.Save(writer);
				}
				_target.Flush();
			}
		}

		public override void Close()
		{
			Flush();
			base.Close();
		}

		public static XmlReader ReadResponse(Stream source, SoapContext context, Policy policy)
		{
			MemoryStream buffer = new MemoryStream();
			source.CopyTo(buffer);
			SoapEnvelope envelope = Load(buffer, context);
			foreach (PolicyAssertion assertion in policy.Assertions)
			{
				SoapFilter filter = assertion.CreateClientInputFilter(new FilterCreationContext());
				if (filter != null && filter.ProcessMessage(envelope) == SoapFilterResult.Terminate)
				{
					break;
				}
			}
			MemoryStream output = new MemoryStream();
			envelope.Save(output);
			output.Position = 0;
			XmlTextReader reader = new XmlTextReader(output);
			reader.DtdProcessing = DtdProcessing.Prohibit;
			reader.XmlResolver = null;
			reader.Normalization = true;
			return reader;
		}

		private static SoapEnvelope Load(MemoryStream buffer, SoapContext context)
		{
			buffer.Position = 0;
			SoapEnvelope envelope = new SoapEnvelope(context);
			envelope.PreserveWhitespace = true;
			envelope.Load(buffer);
			return envelope;
		}
	}
}
