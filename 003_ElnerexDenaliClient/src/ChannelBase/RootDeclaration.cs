/*
 * Builds an "m:Root" XML element that identifies a root by Base64-encoded Guid attributes and
 * decimal integer attributes. Every constructor chains to the Guid-only one, which creates the
 * element and its Id attribute, and then appends its own attributes after Id.
 */
using System;
using Elnerex.Denali.Client.Xml;

namespace Elnerex.Denali.Client.ChannelBase
{
  internal struct RootDeclaration
  {
    private XmlStringElement _element;

    public RootDeclaration(Guid id, Guid inheritId, int inheritSId) : this(id)
    {
      SetInheritAttributes(inheritId, inheritSId);
    }

    /// <summary>
    /// Attributes come out in the order Id, VId (if non-empty), InheritId, InheritSId.
    /// </summary>
    public RootDeclaration(Guid id, Guid versionId, Guid inheritId, int inheritSId) : this(id, versionId)
    {
      SetInheritAttributes(inheritId, inheritSId);
    }

    public RootDeclaration(Guid id, int spaceId) : this(id)
    {
      _element.Attributes.Add(new XmlStringAttribute("SId", spaceId.ToString()));
    }

    public RootDeclaration(Guid id, Guid versionId) : this(id)
    {
      // An empty version Guid leaves VId out entirely.
      if (versionId != Guid.Empty)
        _element.Attributes.Add(new XmlStringAttribute("VId", Convert.ToBase64String(versionId.ToByteArray())));
    }

    private void SetInheritAttributes(Guid inheritId, int inheritSId)
    {
      // An empty inherit Guid means no inheritance, so inheritSId is ignored and neither inherit
      // attribute is written.
      if (inheritId != Guid.Empty)
      {
        _element.Attributes.Add(new XmlStringAttribute("InheritId", Convert.ToBase64String(inheritId.ToByteArray())));
        _element.Attributes.Add(new XmlStringAttribute("InheritSId", inheritSId.ToString()));
      }
    } 

    public RootDeclaration(Guid id)
    {
      _element = new XmlStringElement("m:Root");
      _element.Attributes.Add(new XmlStringAttribute("Id", Convert.ToBase64String(id.ToByteArray())));
    }

    public XmlStringElement Element { get { return _element; } }
  }
}
