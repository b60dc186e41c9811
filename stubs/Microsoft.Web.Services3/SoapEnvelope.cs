// Stands in for WSE 3.0's SoapEnvelope and SoapContext: the SOAP message as an XmlDocument that
// the filters read and change, and the call it belongs to.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Microsoft.Web.Services3
{
	public class SoapEnvelope : XmlDocument
	{
		private readonly SoapContext _context;

		public SoapEnvelope(SoapContext context)
		{
			_context = context;
		}

		/// <summary>
		/// The call this message belongs to; a request and its response share it.
		/// </summary>
		public SoapContext Context
		{
			get { return _context; }
		}

		public XmlElement Envelope
		{
			get { return DocumentElement; }
		}

		/// <summary>
		/// The Header element, or null when the message has none.
		/// </summary>
		public XmlElement Header
		{
			get { return Child("Header"); }
		}

		public XmlElement Body
		{
			get { return Child("Body"); }
		}

		/// <summary>
		/// The Header element, added before the Body when the message has none.
		/// </summary>
		public XmlElement CreateHeader()
		{
			XmlElement header = Header;
			if (header == null)
			{
				header = CreateElement(Envelope.Prefix, "Header", Envelope.NamespaceURI);
				Envelope.InsertBefore(header, Body);
			}
			return header;
		}

		private XmlElement Child(string localName)
		{
			return Envelope == null ? null : Envelope[localName, Envelope.NamespaceURI];
		}
	}

	public class SoapContext
	{
		private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

		public SoapContext(string action, string url)
		{
			Action = action;
			Destination = new Uri(url);
		}

		/// <summary>
		/// The SOAP action of the call.
		/// </summary>
		public string Action { get; private set; }

		/// <summary>
		/// The URL the request goes to.
		/// </summary>
		public Uri Destination { get; private set; }

		/// <summary>
		/// Values the filters of one call hand on, e.g. from the request to the response; null when not set.
		/// </summary>
		public object this[string key]
		{
			get
			{
				object value;
				lock (_properties)
				{
					return _properties.TryGetValue(key, out value) ? value : null;
				}
			}
			set
			{
				lock (_properties)
				{
					_properties[key] = value;
				}
			}
		}
	}
}
