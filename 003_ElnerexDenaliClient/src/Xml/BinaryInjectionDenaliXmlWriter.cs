/*
 * Copies XML from a reader to the wrapped writer, embedding external files inline. An element that
 * carries the external binary location attribute is rewritten: its other attributes are kept, and
 * its content becomes the base64 bytes of the named file. Every other node is copied one node at a
 * time.
 */
using Microsoft.Web.Services3.Design;
using System.Xml;
using System.IO;

namespace Elnerex.Denali.Client.Xml
{
	internal class BinaryInjectionDenaliXmlWriter : FilteringXmlWriter
	{
		public BinaryInjectionDenaliXmlWriter(XmlWriter writer) : base(writer)
		{
		}

		/// <summary>
		/// Handles the reader's current node first and then reads on until the reader ends.
		/// </summary>
		public override void WriteNode(XmlReader reader, bool defattr)
		{
			do
			{
				string binaryLocation = reader.GetAttribute(ExternalBinaryLocationAttributeName, "http://schemas.elnerex.com/DalnoRix/Application/2003");
				if (string.IsNullOrEmpty(binaryLocation))
				{
					this.WriteShallowNode(reader);
					// In a do-while, continue jumps to reader.Read(), so the next node is
					// processed.
					continue;
				}

				// Found an attribute...

				this.Writer.WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
				// Matches on local name only, so the location attribute is skipped in any
				// namespace.
				while (reader.MoveToNextAttribute())
				{
					if (reader.LocalName != ExternalBinaryLocationAttributeName)
					{
						this.Writer.WriteAttributeString(reader.Prefix, reader.LocalName, reader.NamespaceURI, reader.Value);				
					}
				}

				try
				{
					try
					{
						byte[] buffer;
						try
						{
							int fileLen = (int)new FileInfo(binaryLocation).Length;
							buffer = new byte[fileLen];
							using (FileStream read = File.Open(binaryLocation, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
							{
								read.Read(buffer, 0, fileLen);
								read.Close();
							}
						}
						catch (IOException)
						{
							// If the file cannot be opened or read, the element is written with
							// empty content.
							buffer = new byte[0];
						}

						this.Writer.WriteBase64(buffer, 0, buffer.Length);
					}
					catch (IOException)
					{
					}
				}
				finally
				{
					// The end element is written even if writing the base64 content fails.
					this.Writer.WriteEndElement();
				}
			}
			while (reader.Read());
		}
	}
}
