/*
 * Builds an XML string from an ordered list of elements that callers fill through Elements.
 */
using System.Collections.Generic;
using System.Text;

namespace Elnerex.Denali.Client.Xml
{
    internal class XmlStringFactory
    {
        private List<XmlStringElement> _elements = new List<XmlStringElement>();

        public XmlStringFactory()
        {
        }

        public string XmlString
        {
            get
            {
                // Rebuilt on every read: each element appends itself in list order, and an empty
                // list gives an empty string.
                StringBuilder retBuilder = new StringBuilder();

                foreach (XmlStringElement element in _elements)
                {
                    element.Write(retBuilder);
                }
                return retBuilder.ToString();
            }
        }

        public IList<XmlStringElement> Elements
        {
            get
            {
                return _elements;
            }
        }
    }
}
