namespace Elnerex.Denali.Client.Management
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// A permission of a user, as the Management service sends it.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(NewRootOccurrenceTypePermission))]
    [XmlType(Namespace = "http://schemas.elnerex.com/Denali/Management/2005")]
    public abstract class Permission
    {
    }

    /// <summary>
    /// Allows the user to create new roots of the occurrence type Type.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://schemas.elnerex.com/Denali/Management/2005")]
    public class NewRootOccurrenceTypePermission : Permission
    {
        public XmlQualifiedName Type { get; set; }
    }
}
