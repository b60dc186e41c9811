/*
 * Classifies one schema element or attribute into a SchemaEntryType and records its type and
 * element names, plus the contained type name for container elements. The element constructor
 * tests the element's compiled type against base types supplied by SchemaCache in a fixed order,
 * and falls back to an abstract or simple element when none of them match. Every test goes through
 * IsDerivedFrom, a thin wrapper over the framework check.
 */
using System;
using System.Xml;
using System.Xml.Schema;

namespace Elnerex.Denali.Client.Xml.Schema {
    internal struct SchemaTypeInfo {
        private SchemaEntryType _entryType;
        private XmlQualifiedName _containedTypeName;
        private XmlQualifiedName _typeName;
        private XmlQualifiedName _elementName;

        public SchemaTypeInfo(XmlSchemaElement element, SchemaCache schemaCache) {
            // ElementSchemaType is filled in only after schema compilation, so the element must
            // come from a compiled schema set.
            _typeName = element.ElementSchemaType.QualifiedName;
            _elementName = element.QualifiedName;
            _containedTypeName = null;

            // The order settles ties: a type derived from more than one base takes the first
            // match, Group before Value before the object containers.
            if (IsDerivedFrom(element.ElementSchemaType, schemaCache.GroupType)) {
                _entryType = SchemaEntryType.Group;
            } else if (IsDerivedFrom(element.ElementSchemaType, schemaCache.ValueType)) {
                _entryType = SchemaEntryType.Value;
            } else if ((IsDerivedFrom(element.ElementSchemaType, schemaCache.OneObjectType)) || 
                       (IsDerivedFrom(element.ElementSchemaType, schemaCache.ObjectsType))) {

                if (IsDerivedFrom(element.ElementSchemaType, schemaCache.OneObjectType)) {
                    _entryType = SchemaEntryType.SingleObjectContainer;
                } else {
                    _entryType = SchemaEntryType.ObjectsContainer;
                }

                // The contained type is read only for a complex type whose content is a sequence,
                // choice or all group, and only from its first item; if that item is not an
                // element, ContainedTypeName stays null.
                XmlSchemaComplexType elementComplexType = element.ElementSchemaType as XmlSchemaComplexType;
                if (elementComplexType != null) {
                    XmlSchemaGroupBase groupBase = elementComplexType.ContentTypeParticle as XmlSchemaGroupBase;
                    if (groupBase != null) {
                        XmlSchemaElement containedElement = groupBase.Items[0] as XmlSchemaElement;
                        if (containedElement != null) {
                            _containedTypeName = containedElement.SchemaTypeName;
                        }
                    }
                }
            } else {
                XmlSchemaComplexType elementComplexType = element.ElementSchemaType as XmlSchemaComplexType;
                if (elementComplexType != null && elementComplexType.IsAbstract) {
                    _entryType = SchemaEntryType.AbstractElement;
                    // The type name is reset to the declared SchemaTypeName instead of the
                    // compiled type's name, so an anonymous type gives an empty qualified name.
                    _typeName = element.SchemaTypeName;
                    _elementName = element.QualifiedName;

                } else {
                    _entryType = SchemaEntryType.SimpleElement;
                    _typeName = element.SchemaTypeName;
                    _elementName = element.QualifiedName;
                }
            }
        }
        /// <summary>
        /// Attributes are never containers, so they carry no contained type name.
        /// </summary>
        public SchemaTypeInfo(XmlSchemaAttribute attribute) {
            _entryType = SchemaEntryType.Attribute;
            _typeName = attribute.SchemaTypeName;
            _elementName = attribute.QualifiedName;
            _containedTypeName = null;
        }

        public SchemaEntryType EntryType {
            get { return _entryType; }
        }
        public XmlQualifiedName ContainedTypeName {
            get { return _containedTypeName; }
        }
        public XmlQualifiedName TypeName {
            get { return _typeName; }
        }
        public XmlQualifiedName ElementName {
            get { return _elementName; }
        }
        public static bool IsDerivedFrom(XmlSchemaType type, XmlSchemaType presumedBase) {
            // None excludes no derivation method, so both restriction and extension count as
            // derivation.
            return XmlSchemaType.IsDerivedFrom(type, presumedBase, XmlSchemaDerivationMethod.None);
        }
    }

}
