using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;

namespace Elnerex.Denali.Client.Xml
{
    /// <summary>
    /// Replaces each DalnoRix Core base64 element with an empty nil element that points, through
    /// an attribute, to a cache file holding the decoded bytes.
    /// </summary>
    internal class BinaryExtractionMmXmlWriter : FilteringXmlWriter
    {
        public BinaryExtractionMmXmlWriter(XmlWriter writer) : base(writer)
        {
        }

        public BinaryExtractionMmXmlWriter(MemoryStream memoryStream) : base(memoryStream)
        {
        }

        /// <summary>
        /// Writes out the node from the reader to this writer. This version
        /// goes down 1 level for anything found in the MmNamespace so the
        /// base64 values will be written directly to this writer.
        /// </summary>
        public override void WriteNode(XmlReader reader, bool defattr)
        {
            // Use DO loop to support the calling reader.Read() from the
            // WriteShallowNode method or the ReadElementContentAsBase64 method
            do
            {
                // Base64 element is the only special case. Otherwise we recurse down the MmNamespace until we get to the Base64 element 
                if (!reader.IsStartElement(Base64ElementName, "http://schemas.elnerex.com/DalnoRix/Core/2003"))
                {
                    WriteShallowNode(reader);
                }
                else
                {
                    MemoryStream outputXml = new MemoryStream();
                    BinaryWriter binWriter = new BinaryWriter(outputXml);

                    // Grab the base 64 value from the element
                    byte[] buffer = new Byte[1000];
                    int bytesRead = 0;
                    // Reads in 1000-byte chunks until zero comes back, which also moves the reader
                    // past the element, so the outer loop's reader.Read() continues from the
                    // following node.
                    while ((bytesRead = reader.ReadElementContentAsBase64(buffer, 0, 1000)) > 0)
                    {
                        // Binary write to memory stream to handle memory pressure
                        binWriter.Write(buffer, 0, bytesRead);
                    }

                    // Get byte array from memory stream to save to disk
                    byte[] imageBits = outputXml.ToArray();
                    // An empty payload gets no cache file and no location attribute, but the nil
                    // element is still written.
                    if (imageBits.Length > 0)
                    {
                        // A fresh GUID in "N" form gives each payload its own file name, so two
                        // extractions never share or overwrite a file.
                        string newImagePath = CacheHost.BinaryPath(Guid.NewGuid().ToString("N"));
                        if (!File.Exists(newImagePath))
                        {
                            // Only creates the file, with a size hint and write-through. The bytes
                            // are written by the separate open below.
                            FileStream file = File.Create(newImagePath, imageBits.Length, FileOptions.WriteThrough);
                            file.Close();
                        }
                        // FileShare.Read lets other readers open the file while it is written.
                        using (FileStream saveFile = File.Open(newImagePath, FileMode.Open, FileAccess.Write, FileShare.Read))
                        {
                            // BLOCK We're disposing saveFile
                            saveFile.Write(imageBits, 0, imageBits.Length);
                            saveFile.Flush();
                            saveFile.Close();
                        }

                        // Write reference out that will be added to the MM
                        Writer.WriteAttributeString(ExternalBinaryLocationAttributeName, newImagePath);

                        // Store used external binaries for later or they'll get closed upstream of usage
                        if (_usedExternalBinaries == null)
                        {
                            // Created lazily, so UsedExternalBinaries stays null until a non-empty
                            // payload has been extracted.
                            _usedExternalBinaries = new Collection<string>();
                        }
                        _usedExternalBinaries.Add(newImagePath);
                    }

                    // Setup the reference element (e.g. <core:base64 />)
                    Writer.WriteStartElement(CorePrefix, Base64ElementName, "http://schemas.elnerex.com/DalnoRix/Core/2003");
                    // Marks the reference element xsi:nil with the value from true.ToString(),
                    // which is "True".
                    Writer.WriteAttributeString(XsiPrefix, NilAttributeValue, XsiNamespace, true.ToString());
                    Writer.WriteEndElement();
                    // The second WriteEndElement closes the element that was open before the
                    // base64 element, because ReadElementContentAsBase64 has already consumed its
                    // end tag.
                    Writer.WriteEndElement();

                }
            } while (reader.Read());
        }

        #region Public properties

        /// <summary>
        /// Paths of cache files written by this instance, in extraction order. Null when none were
        /// written.
        /// </summary>
        public Collection<string> UsedExternalBinaries
        {
            get { return _usedExternalBinaries; }
        }
        #endregion
        #region Private variables

        private Collection<string> _usedExternalBinaries;

        #endregion
    }
}
