/*
 * Copies XML from a reader to the wrapped writer, one node at a time. Nodes without the external
 * binary location attribute pass through WriteShallowNode. An element that has the attribute is
 * rewritten without it, and the file it names is embedded as a Base64 child element in place of
 * its original text.
 */
using System.IO;
using System.Xml;

namespace Elnerex.Denali.Client.Xml
{
  internal class BinaryInjectionMmXmlWriter : FilteringXmlWriter
  {
    public BinaryInjectionMmXmlWriter(XmlWriter writer) : base(writer)
    {
    }

    public override void WriteNode(XmlReader reader, bool defattr)
    {
      do
      {
        string filePath;
        // GetAttribute returns null when the reader is not on an element or the attribute is
        // absent.
        if (string.IsNullOrEmpty(filePath = reader.GetAttribute(ExternalBinaryLocationAttributeName)))
        {
          WriteShallowNode(reader);
          continue;
        }

        Writer.WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
        // After MoveToNextAttribute, Prefix, LocalName and Value describe the current attribute,
        // not the element.
        while (reader.MoveToNextAttribute())
          if (reader.LocalName != ExternalBinaryLocationAttributeName)
            Writer.WriteAttributeString(reader.Prefix, reader.LocalName, reader.NamespaceURI, reader.Value);

        byte[] attachmentBinary;
        try 
        {
          // The whole file is read into one buffer with a single Read call, so its length must fit
          // in an int.
          var length = (int)new FileInfo(filePath).Length;
          attachmentBinary = new byte[length];
          using (var stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            stream.Read(attachmentBinary, 0, length);
        }
        catch(IOException)
        {
          // In the case of a bad link, we write out 0 bytes.
          attachmentBinary = new byte[0];
        }

        Writer.WriteStartElement(CorePrefix, Base64ElementName, "http://schemas.elnerex.com/DalnoRix/Core/2003");
        Writer.WriteAttributeString(XsiPrefix, NilAttributeValue, XsiNamespace, false.ToString());
        Writer.WriteBase64(attachmentBinary, 0, attachmentBinary.Length);
        Writer.WriteEndElement();

        // move past the text and the end element
        reader.Read();
        // This assumes the element holds exactly one text node followed by its end tag.
        reader.Read();

        // Closes the element opened before the attribute copy.
        Writer.WriteEndElement();

      } while (reader.Read());
    }
  }
}
