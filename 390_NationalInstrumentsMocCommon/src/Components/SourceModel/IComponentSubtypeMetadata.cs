using System.ComponentModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Defines the contract for ComponentSubtype metadata.
    /// </summary>
    [MetadataViewImplementation(typeof(ComponentSubtypeMetadataImplementation))]
    public interface IComponentSubtypeMetadata
    {
        /// <summary>
        /// Gets the identifier that is used to specify a component subtype for a Component.
        /// </summary>
        string Identifier { get; }

        /// <summary>
        /// Gets the ComponentType.
        /// </summary>
        ComponentType ComponentType { get; }

        /// <summary>
        /// Gets a value indicating whether this candidate should be hidden from explicit component panel additions.
        /// </summary>
        bool HideFromExplicitComponents { get; }
    }
}
