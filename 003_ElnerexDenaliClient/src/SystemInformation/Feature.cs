namespace Elnerex.Denali.Client.SystemInformation
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    /// <summary>
    /// A feature of the server, as the SystemInformation service sends it.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://schemas.elnerex.com/Denali/SystemInformation/2005")]
    [ClassInterface(ClassInterfaceType.None), Guid("E1A521BF-001A-469F-8B51-F5C2BC438E6F")]
    public class Feature : IFeature
    {
        public string Name { get; set; }

        public string GetName()
        {
            return Name;
        }
    }
}
