using System;
using System.Collections.Generic;
using System.Xml;

namespace Elnerex.Denali.Client.ContextBase
{
    /// <summary>
    /// A structure for use in the Client name/index plugin.
    /// A ModelGroup represents an eunmrable location in the XML of a contained property. The name of the
    /// element that represents a member of the enumeration and a count that describes which
    /// instance of the countable set of elements is being referenced. The name of
    /// the group is part of the needed ability of the same element to exist in more than
    /// one of these groups and properly xpath to the proper portion of the file.
    /// 
    /// Can read the code below as: ModelGroup - A structure containing name(System.Xml.XmlQualifiedName)
    /// and index(string) and groups (map of ModelGroups keyed by the result of the ModelGroup.FormatKey 
    /// function) and values (List of ModelValue objects).
    /// </summary>
    internal struct ModelGroup
    {
        /// <summary>
        /// A ModelGroup is a struct, so copies share the same Groups and Values collections but not
        /// the name or index.
        /// </summary>
        private XmlQualifiedName _name;
        private string _index;
        private Dictionary<string, ModelGroup> _groups;
        private List<ModelValue> _values;

        /// <summary>
        /// Creates the group.
        /// </summary>
        public ModelGroup(XmlQualifiedName name, string index)
        {
            _name = name;
            _index = index;
            // The collections are created only by this constructor. A default(ModelGroup) has null
            // Groups and Values.
            _groups = new Dictionary<string, ModelGroup>();
            _values = new List<ModelValue>();
        }

        public XmlQualifiedName Name
        {
            get { return _name; }
        }

        public string Index
        {
            get { return _index; }
        }

        public Dictionary<string, ModelGroup> Groups
        {
            get { return _groups; }
        }

        public List<ModelValue> Values
        {
            get { return _values; }
        }

        public static string FormatKey(XmlQualifiedName name, string index)
        {
            // Example: group A with index 0 gives the key "A#0". The name formats through
            // XmlQualifiedName.ToString, so a name with a namespace includes it.
            return string.Format("{0}#{1}", name, index);
        }

    }
}
