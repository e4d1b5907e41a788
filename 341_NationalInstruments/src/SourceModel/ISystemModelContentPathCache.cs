using NationalInstruments.SystemModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides access to the fully qualified name for content instances.
    /// </summary>
    internal interface ISystemModelContentPathCache
    {
        /// <summary>
        /// Updates the provided content so that it is included in the path cache.
        /// </summary>
        void UpdatePathCacheOnRootAdded(ISystemModelContent root);

        /// <summary>
        /// Updates the provided content so that it is included in the path cache.
        /// </summary>
        void UpdatePathCacheOnRootAdded(ISystemModelContent root, string parsedMappingIdSegment);

        /// <summary>
        /// Find the specified content based on its path.
        /// </summary>
        /// <returns>The <see cref="ISystemModelContent"/> specified by the path, or null if it was not found.</returns>
        ISystemModelContent FindContent(string absoluteSystemModelContentPath);

        /// <summary>
        /// Try to find the specified content based on its path.
        /// </summary>
        /// <returns>True if the <see cref="ISystemModelContent"/> specified by the path was found.</returns>
        bool TryFindContent(string absoluteSystemModelContentPath, out ISystemModelContent content);

        /// <summary>
        /// Gets the system model path of a content
        /// </summary>
        string GetSystemModelPath(ISystemModelContent content);

        /// <summary>
        /// Removes the specified content from tracking.
        /// </summary>
        void UpdatePathCacheOnRootContentRemoved(ISystemModelContent root);
        
        /// <summary>
        /// Adds the content to the path cache.
        /// </summary>
        void UpdateCacheOnContentAdded(ISystemModelContent content, string owningMappingContentIdSegment);

        /// <summary>
        /// Returns whether the given content is being tracked in this path cache service.
        /// </summary>
        bool IsCached(ISystemModelContent content);
    }
}
