namespace Elnerex.Denali.Client.Xml.Schema {
    /// <summary>
    /// The kind of a schema element or attribute, as SchemaTypeInfo sorts it.
    /// </summary>
    internal enum SchemaEntryType {
        Group,
        Value,
        SingleObjectContainer,
        ObjectsContainer,
        AbstractElement,
        SimpleElement,
        Attribute
    }

    /// <summary>
    /// The kind of a SchemaTypeParticle.
    /// </summary>
    internal enum SchemaTypeParticleType {
        SequentialElement,
        Element = SequentialElement,
        Any,
        Choice
    }
}
