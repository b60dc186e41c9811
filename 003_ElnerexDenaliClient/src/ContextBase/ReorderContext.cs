/*
 * Answers schema-ordering questions about XML nodes. Each public method advances an iterator and
 * finds the node's type with GetNodeSchemaType. It then looks up that type's ordered particle list
 * in the channel's SchemaCache.SchemaOrder. From that list it reports on the particle that follows
 * a named element, or reads the sort-by attribute for a child element. Each call moves the
 * iterators it is given forward, so callers need a fresh iterator for each call.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;

using Elnerex.Denali.Client.ChannelBase;
using Elnerex.Denali.Client.Xml;
using Elnerex.Denali.Client.Xml.Schema;

namespace Elnerex.Denali.Client.ContextBase
{
	public class ReorderContext : Context
	{
		internal ReorderContext(TransformationChannel channel, params ChannelBase.ChannelMode[] modes)
			: base(channel, modes)
		{ }

		/// <summary>
		/// Resolves the type name for the iterator's current node. IconMarker nodes take it from
		/// xsi:type. Other nodes use the schema cache's name-to-type map, and fall back to the
		/// element's own qualified name if the map has no entry.
		/// </summary>
		private XmlQualifiedName GetNodeSchemaType(XPathNodeIterator node)
		{
			// This is a string so it doesn't load up the DenaliType cache
			XmlQualifiedName xmlTypeName = XmlQNameFactory.GetXmlQualifiedName(node.Current.LocalName, node.Current.NamespaceURI);

			XmlQualifiedName denaliTypeName;
			if (node.Current.LocalName.Equals("IconMarker"))
			{
				string type = node.Current.GetAttribute("type", "http://www.w3.org/2001/XMLSchema-instance");
				// Strips any prefix from xsi:type, e.g. "p:Foo" becomes "Foo". With no colon,
				// IndexOf returns -1 and the whole string is used.
				denaliTypeName = XmlQNameFactory.GetXmlQualifiedName(type.Substring(type.IndexOf(':') + 1), "http://schemas.elnerex.com/DalnoRix/Application/2003");
			}
            else if (this.Channel.SchemaCache.NameToTypeDictionary.ContainsKey(xmlTypeName))
			{
				denaliTypeName = this.Channel.SchemaCache.NameToTypeDictionary[xmlTypeName];
			}
			else
			{
				denaliTypeName = xmlTypeName; // if schema wasn't loaded yet, this is what can happen...Query happens after ClientState.isInitialized.
			}

            return denaliTypeName;
		}

		/// <summary>
		/// Returns the particle after lastElementName in the current node's type order, or the
		/// first particle if lastElementName is empty. It returns null if the type has no order or
		/// there is no next particle.
		/// </summary>
		private SchemaTypeParticle GetNext(XPathNodeIterator node, string lastElementName, string lastElementNS)
		{
			// Advances the iterator before reading, so each call consumes one position.
			node.MoveNext();
			XmlQualifiedName denaliTypeName = this.GetNodeSchemaType(node);

			IList<SchemaTypeParticle> particles;
			if (this.Channel.SchemaCache.SchemaOrder.TryGetValue(denaliTypeName, out particles))
			{
				// If this is undefined, we must be out of the sort order range, so just exit out and return false
				// Check because it could be a Task node, which doesn't have an order.

				if (lastElementName != string.Empty)
				{
					XmlQualifiedName name = XmlQNameFactory.GetXmlQualifiedName(lastElementName, lastElementNS);

					// Find our "current" element with the correct namespace.
					// If we didn't, we might get tripped up by nodes with similar names, like <Position> and <Positions>
					int position = -1;
					// The loop does not break, so if several element particles share the name, the
					// last one found sets position.
					foreach (SchemaTypeParticle particle in particles)
					{
						if (particle.ParticleType == SchemaTypeParticleType.Element && particle.Name == name)
						{
							position = particles.IndexOf(particle);
						}
					}

					// Get the next one
					if (position >= 0 && position < particles.Count - 1)
					{
						// With particles [A, B, C], last element A gives position 0 and returns B.
						// Last element C gives position 2, which equals Count-1, so the method
						// falls through to null.
						return particles[position + 1];
					}
				}
				else if (particles.Count > 0)
				{
					return particles[0];
				}
			}

			return null;
		}

		/// <summary>
		/// Resolves containingNode's type, finds the element particle named elementName, and asks
		/// the schema cache which attribute sorts that particle's type. It then reads that
		/// attribute from node. Any failed lookup returns an empty string.
		/// </summary>
		public string GetSortByValue(XPathNodeIterator containingNode, XPathNodeIterator node, string elementName, string elementNS)
		{
			containingNode.MoveNext();
			XmlQualifiedName denaliTypeName = this.GetNodeSchemaType(containingNode);

			IList<SchemaTypeParticle> particles;
			if (this.Channel.SchemaCache.SchemaOrder.TryGetValue(denaliTypeName, out particles))
			{
				if (elementName != string.Empty)
				{
					XmlQualifiedName name = XmlQNameFactory.GetXmlQualifiedName(elementName, elementNS);
					foreach (SchemaTypeParticle particle in particles)
					{
						if (particle.ParticleType == SchemaTypeParticleType.Element && particle.Name == name)
						{
							string attributeName = this.Channel.SchemaCache.GetSortByAttribute(particle.TypeName);
							// node is advanced only when a matching particle is found.
							node.MoveNext();
							return node.Current.GetAttribute(attributeName, "");
						}
					}
				}
			}

			return string.Empty;
		}

		public bool NextElementIsChoice(XPathNodeIterator node, string lastElementName, string lastElementNS)
		{
			SchemaTypeParticle particle = this.GetNext(node, lastElementName, lastElementNS);
			return particle != null && particle.ParticleType == SchemaTypeParticleType.Choice;
		}

		public bool NextElementIsAny(XPathNodeIterator node, string lastElementName, string lastElementNS)
		{
			SchemaTypeParticle particle = this.GetNext(node, lastElementName, lastElementNS);
			return particle != null && particle.ParticleType == SchemaTypeParticleType.Any;
		}

		/// <summary>
		/// True only when the next particle is a choice that accepts the test element's qualified
		/// name.
		/// </summary>
		public bool NextElementChoiceMatches(XPathNodeIterator node, string lastElementName, string lastElementNS, string testElementName, string testElementNS)
		{
			SchemaTypeParticle particle = this.GetNext(node, lastElementName, lastElementNS);
			return particle != null
				&& particle.ParticleType == SchemaTypeParticleType.Choice
				&& particle.Matches(XmlQNameFactory.GetXmlQualifiedName(testElementName, testElementNS));
		}

		/// <summary>
		/// GetNextElementName and GetNextElementNamespace each call GetNext, so using both on one
		/// iterator advances it twice.
		/// </summary>
		public string GetNextElementName(XPathNodeIterator node, string lastElementName, string lastElementNS)
		{
			SchemaTypeParticle particle = this.GetNext(node, lastElementName, lastElementNS);
			if (particle != null && particle.ParticleType == SchemaTypeParticleType.Element)
			{
				return particle.Name.Name;
			}
			else
			{
				return string.Empty;
			}
		}

		public string GetNextElementNamespace(XPathNodeIterator node, string lastElementName, string lastElementNS)
		{
			SchemaTypeParticle particle = this.GetNext(node, lastElementName, lastElementNS);
			if (particle != null && particle.ParticleType == SchemaTypeParticleType.Element)
			{
				return particle.Name.Namespace;
			}
			else
			{
				return string.Empty;
			}
		}
	}
}
