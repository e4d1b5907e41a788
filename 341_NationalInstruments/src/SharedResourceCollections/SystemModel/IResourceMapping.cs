using NationalInstruments.Linking;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SharedResourceCollections.SystemModel
{
    /// <summary>
    /// Maps shared resource collection content into a target scope.
    /// </summary>
    public interface IResourceMapping
    {
        /// <summary>
        /// Returns the resource mapping for the specified target scope.
        /// </summary>
        /// <param name="targetScope">The target mapping scope to use when mapping the
        ///  specified shared resource collection.</param>
        /// <param name="resourceToCheck">The shared resource collection content whose resources should be mapped.</param>
        /// <param name="mappedContent">The mapped content, if any.</param>
        bool TryGetMappedContent(IQualifiedScope targetScope, ISystemModelContent resourceToCheck, out ISystemModelContent mappedContent);
    }
}
