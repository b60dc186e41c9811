using System;
using System.Xml;

namespace Elnerex.Denali.Client.ContextBase
{
    /// <summary>
    /// Represents a model value consisting of a local name, optionally an
    /// index, and optionally an index path. This model value may be compared
    /// to SchemaTypeInfo instances. However, it's the caller's responsibility
    /// to ensure that the model value's namespace matches the given type.
    /// </summary>
    internal struct ModelValue
    {
        /// <summary>
        /// The struct's default value has a null name, index and index path.
        /// </summary>
        private XmlQualifiedName _name;

        private string _index;

        private string _indexPath;

        /// <summary>
        /// Creates a new instance containing the given property values.
        /// </summary>
        /// <param name="name">The qualified name for this model value. For
        /// example, this may be a property qualified name or zoomified type
        /// qualified name.</param>
        /// <param name="index">The index of this model value.</param>
        /// <param name="indexPath">The index path of this model value.</param>
        public ModelValue(XmlQualifiedName name, string index, string indexPath)
        {
            _name = name;
            _index = index;
            _indexPath = indexPath;
        }

        /// <summary>
        /// Creates a new instance containing the given property values.
        /// </summary>
        /// <param name="name">The qualified name for this model value. For
        /// example, this may be a property qualified name or zoomified type
        /// qualified name.</param>
        public ModelValue(XmlQualifiedName name)
            : this(name, null, null)
        {
        }

        /// <summary>
        /// The name of this model value.
        /// </summary>
        public XmlQualifiedName Name
        {
            get { return _name; }
        }

        /// <summary>
        /// The index of this model value.
        /// </summary>
        public string Index
        {
            get { return _index; }
        }

        /// <summary>
        /// The index path of this model value.
        /// </summary>
        public string IndexPath
        {
            get { return _indexPath; }
        }
    }
}
