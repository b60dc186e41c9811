/*
 * Forwards every XmlWriter call to an inner writer, so a derived class overrides only the calls it
 * wants to change and inherits plain pass-through for all the rest. The inner writer is either
 * handed in or created over a MemoryStream as a fragment writer. WriteShallowNode copies just the
 * node a reader is positioned on, which lets a derived writer walk a reader node by node and
 * decide for each node whether to copy it or write something else. The protected constants give
 * derived classes fixed names, prefixes and the xsi namespace.
 */
using System.IO;
using System.Xml;

namespace Elnerex.Denali.Client.Xml
{
	/// <summary>
	/// An XmlWriter that hands everything to an inner writer; the binary writers derive from it to
	/// change how some nodes are written.
	/// </summary>
	internal abstract class FilteringXmlWriter : XmlWriter
	{
		/// <summary>
		/// The attribute that points to the file of an external binary.
		/// </summary>
		protected const string ExternalBinaryLocationAttributeName = "ExternalBinaryLocation";
		protected const string Base64ElementName = "base64";
		protected const string CorePrefix = "cor";
		protected const string XsiPrefix = "xsi";
		protected const string NilAttributeValue = "nil";
		protected const string XsiNamespace = "http://www.w3.org/2001/XMLSchema-instance";

		private XmlWriter _writer;

		protected FilteringXmlWriter(XmlWriter writer)
		{
			_writer = writer;
		}

		/// <summary>
		/// Fragment conformance lets the stream receive several top-level nodes or bare text
		/// without a single document element.
		/// </summary>
		protected FilteringXmlWriter(MemoryStream memoryStream)
			: this(XmlWriter.Create(memoryStream, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment }))
		{
		}

		protected XmlWriter Writer
		{
			get { return _writer; }
		}

		/// <summary>
		/// Writes the reader's current node only: an element's start tag with its attributes (and
		/// its end when empty), or the text, comment or end tag the reader is on.
		/// </summary>
		protected void WriteShallowNode(XmlReader reader)
		{
			// Any node type not listed below, such as an attribute, an end entity or None, writes
			// nothing.
			switch (reader.NodeType)
			{
				case XmlNodeType.Element:
					_writer.WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
					// IsEmptyElement is captured before WriteAttributes, which moves the reader
					// across the attribute nodes while it copies them.
					bool isEmpty = reader.IsEmptyElement;
					// Passing true also copies attributes that come only from schema or DTD
					// defaults.
					_writer.WriteAttributes(reader, true);
					// An empty element gets its end written at once, because the reader produces
					// no EndElement node for it.
					if (isEmpty)
					{
						_writer.WriteEndElement();
					}
					break;
				case XmlNodeType.Text:
					_writer.WriteString(reader.Value);
					break;
				case XmlNodeType.Whitespace:
				case XmlNodeType.SignificantWhitespace:
					_writer.WriteWhitespace(reader.Value);
					break;
				case XmlNodeType.CDATA:
					_writer.WriteCData(reader.Value);
					break;
				case XmlNodeType.EntityReference:
					_writer.WriteEntityRef(reader.Name);
					break;
				// An XML declaration goes out as a processing instruction named xml, which is the
				// reader's Name for it, with its pseudo-attributes as the value.
				case XmlNodeType.XmlDeclaration:
				case XmlNodeType.ProcessingInstruction:
					_writer.WriteProcessingInstruction(reader.Name, reader.Value);
					break;
				case XmlNodeType.DocumentType:
					// The reader exposes the doctype's public and system ids as its PUBLIC and
					// SYSTEM attributes, and its Value holds the internal subset.
					_writer.WriteDocType(reader.Name, reader.GetAttribute("PUBLIC"), reader.GetAttribute("SYSTEM"), reader.Value);
					break;
				case XmlNodeType.Comment:
					_writer.WriteComment(reader.Value);
					break;
				case XmlNodeType.EndElement:
					// WriteFullEndElement writes a separate end tag, so an element that had a
					// start tag in the input never collapses into a self-closing tag.
					_writer.WriteFullEndElement();
					break;
			}
		}

		public override void WriteStartDocument() { _writer.WriteStartDocument(); }
		public override void WriteStartDocument(bool standalone) { _writer.WriteStartDocument(standalone); }
		public override void WriteEndDocument() { _writer.WriteEndDocument(); }
		public override void WriteDocType(string name, string pubid, string sysid, string subset) { _writer.WriteDocType(name, pubid, sysid, subset); }
		public override void WriteStartElement(string prefix, string localName, string ns) { _writer.WriteStartElement(prefix, localName, ns); }
		public override void WriteEndElement() { _writer.WriteEndElement(); }
		public override void WriteFullEndElement() { _writer.WriteFullEndElement(); }
		public override void WriteStartAttribute(string prefix, string localName, string ns) { _writer.WriteStartAttribute(prefix, localName, ns); }
		public override void WriteEndAttribute() { _writer.WriteEndAttribute(); }
		public override void WriteCData(string text) { _writer.WriteCData(text); }
		public override void WriteComment(string text) { _writer.WriteComment(text); }
		public override void WriteProcessingInstruction(string name, string text) { _writer.WriteProcessingInstruction(name, text); }
		public override void WriteEntityRef(string name) { _writer.WriteEntityRef(name); }
		public override void WriteCharEntity(char ch) { _writer.WriteCharEntity(ch); }
		public override void WriteWhitespace(string ws) { _writer.WriteWhitespace(ws); }
		public override void WriteString(string text) { _writer.WriteString(text); }
		public override void WriteSurrogateCharEntity(char lowChar, char highChar) { _writer.WriteSurrogateCharEntity(lowChar, highChar); }
		public override void WriteChars(char[] buffer, int index, int count) { _writer.WriteChars(buffer, index, count); }
		public override void WriteRaw(char[] buffer, int index, int count) { _writer.WriteRaw(buffer, index, count); }
		public override void WriteRaw(string data) { _writer.WriteRaw(data); }
		public override void WriteBase64(byte[] buffer, int index, int count) { _writer.WriteBase64(buffer, index, count); }
		/// <summary>
		/// WriteState comes from the inner writer, so this wrapper reports the state of the writer
		/// that actually holds the output.
		/// </summary>
		public override WriteState WriteState { get { return _writer.WriteState; } }
		public override void Flush() { _writer.Flush(); }
		public override string LookupPrefix(string ns) { return _writer.LookupPrefix(ns); }
		public override void Close() { _writer.Close(); }
	}
}
