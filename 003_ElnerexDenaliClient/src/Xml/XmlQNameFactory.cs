using System.Collections.Generic;
using System.Xml;

namespace Elnerex.Denali.Client.Xml
{
   /// <summary>
   /// Class XmlQNameFactory.
   /// </summary>
   internal static class XmlQNameFactory
   {
      /// <summary>
      /// The qualified names
      /// </summary>
      private static Dictionary<string, Dictionary<string, XmlQualifiedName>> _qualifiedNames = new Dictionary<string, Dictionary<string, XmlQualifiedName>>();

      #region Static Methods

      /// <summary>
      /// Gets the XML qualified name.
      /// </summary>
      /// <param name="localName">Name of the local.</param>
      /// <param name="ns">The ns.</param>
      /// <returns>XmlQualifiedName.</returns>
      public static XmlQualifiedName GetXmlQualifiedName(string localName, string ns)
      {
         // The shared dictionaries have no lock, so concurrent first calls for a new namespace can
         // race on Add.
         if (!_qualifiedNames.ContainsKey(ns))
         {
            _qualifiedNames.Add(ns, new Dictionary<string, XmlQualifiedName>());
         }
         XmlQualifiedName qualifiedName;
         // Returns the same instance for a repeated (localName, ns) pair, so callers may compare
         // names by reference.
         if (!_qualifiedNames[ns].TryGetValue(localName, out qualifiedName))
         {
            // Entries are never removed; the cache grows with each distinct name and namespace.
            qualifiedName = new XmlQualifiedName(localName, ns);
            _qualifiedNames[ns].Add(localName, qualifiedName);
         }
         return qualifiedName;
      }
      #endregion
   }
}
