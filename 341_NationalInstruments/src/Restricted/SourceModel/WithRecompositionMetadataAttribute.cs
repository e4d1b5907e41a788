using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Indicates that a component's code has been updated to support recomposing data
    /// that was previously serialized on older versions, and registers recomposition metadata for it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class WithRecompositionMetadataAttribute : BaseExportMetadataAttribute
    {
        /// <summary>
        /// Creates an attribute instance with recomposition metadata.
        /// </summary>
        public WithRecompositionMetadataAttribute()
        {
            // Registration happens when the attribute instance is constructed, once for each use,
            // since several may sit on one class.
            RecompositionMetadataExtensions.AddRecompositionMetadata(this);
        }
    }
}
