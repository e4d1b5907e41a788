using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Metadata of an exported dynamic composition.
    /// </summary>
    [MetadataViewImplementation(typeof(DynamicCompositionMetadataViewImplementation))]
    public interface IDynamicCompositionMetadataView
    {
        /// <summary>
        /// The extensions of the files that the composition reads.
        /// </summary>
        IEnumerable<string> FileExtensions { get; }

        /// <summary>
        /// The full name of the composition's type.
        /// </summary>
        string DynamicCompositionType { get; }

        /// <summary>
        /// Whether the composition owns the files it reads.
        /// </summary>
        bool IsOwner { get; }
    }
}
