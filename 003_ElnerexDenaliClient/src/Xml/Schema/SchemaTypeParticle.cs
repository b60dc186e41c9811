/*
 * Describes one slot in a type's content model and tests whether an element name fits it: a named
 * sequential element, a choice among nested options, or an any wildcard. Matches recurses through
 * choice options, so nested choices are handled.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Xml.Schema;

namespace Elnerex.Denali.Client.Xml.Schema {
    class SchemaTypeParticle {
        public System.Xml.XmlQualifiedName Name;
        public System.Xml.XmlQualifiedName TypeName;
        public SchemaTypeParticleType ParticleType;
        public IList<SchemaTypeParticle> Options;

        public SchemaTypeParticle(System.Xml.XmlQualifiedName name, System.Xml.XmlQualifiedName typeName) {
            Name = name;
            TypeName = typeName;
            ParticleType = SchemaTypeParticleType.SequentialElement;
        }

        /// <summary>
        /// Any accepts every name; a sequential element needs an equal namespace and local name; a
        /// choice accepts if any option does, so an empty choice accepts nothing.
        /// </summary>
        public bool Matches(System.Xml.XmlQualifiedName name) {
            switch(ParticleType) {
                case SchemaTypeParticleType.Any:
                    return true;
                case SchemaTypeParticleType.SequentialElement:
                    return Name.Equals(name);
                case SchemaTypeParticleType.Choice:
                    foreach (SchemaTypeParticle option in Options) {
                        if (option.Matches(name)) return true;
                    }
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only Choice and Any can be built without a name: Choice starts with an empty Options
        /// list for the caller to fill, while Any leaves Options null, which Matches never reads. A
        /// sequential element needs a name and must use the other constructor.
        /// </summary>
        public SchemaTypeParticle(SchemaTypeParticleType type) {
            ParticleType = type;
            switch(type) {
                case SchemaTypeParticleType.Choice:
                    Options = new List<SchemaTypeParticle>();
                    break;
                case SchemaTypeParticleType.Any:
                    break;
                case SchemaTypeParticleType.SequentialElement:
                    throw new ArgumentOutOfRangeException("type");
                default:
                    throw new ArgumentOutOfRangeException("type");
            }
        }
    }
}
