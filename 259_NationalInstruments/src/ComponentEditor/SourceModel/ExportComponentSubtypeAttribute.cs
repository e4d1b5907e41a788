using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Describes the identifier and component type of the export so that the export manager service can later dynamically instantiate it.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ExportComponentSubtypeAttribute : ExportAttribute, IComponentSubtypeMetadata
    {
        /// <summary>
        /// Creates an instance of an ExportComponentSubtype.
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="componentType"></param>
        public ExportComponentSubtypeAttribute(string identifier, ComponentType componentType) : this(identifier, componentType, false) { /*empty*/}

        /// <summary>
        /// Creates an instance of an ExportComponentSubtype.
        /// </summary>
        /// <param name="identifier"></param>
        /// <param name="componentType"></param>
        /// <param name="hideFromExplicitComponents"></param>
        [Obsolete("hideFromExplicitComponents is obsolete and will be removed as part of US124557. Use the constructor that does not include the hideFromExplicitComponents parameter. 2016/12/21")]
        public ExportComponentSubtypeAttribute (string identifier, ComponentType componentType, bool hideFromExplicitComponents) : base(typeof(IComponentSubtype))
        {
            // Identifier is taken from the attribute argument, so several exports can share a
            // subtype class under different identifiers.
            Identifier = identifier;
            // Still stored and exposed as metadata, so importers that read
            // HideFromExplicitComponents keep working while the parameter is obsolete.
            HideFromExplicitComponents = hideFromExplicitComponents;
            ComponentType = componentType;
        }

        /// <summary>
        /// Gets the identifier for the the value under the export that will be bound to this metadata.
        /// </summary>
        public string Identifier { get; } //The IComponentSubtype.Identifier doesn't have be a static string embedded in the class.

        /// <summary>
        /// Gets the component type of the value under the export that will be bound to this metadata.
        /// </summary>
        public ComponentType ComponentType { get; }

        /// <summary>
        /// Gets whether or not this is a component subtype that is hidden from the list of explicit options to from which the user may choose.
        /// </summary>
        public bool HideFromExplicitComponents { get; }
    }
}
