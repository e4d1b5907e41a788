using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Provides and maintains a path cache for store absolute paths in a ui theory of the world.
    /// </summary>
    internal interface ISystemModelContentPathCache
    {
        /// <summary>
        /// Updates the path cache on named root added.
        /// </summary>
        void UpdatePathCacheOnRootAdded(ISystemModelContent root);

        /// <summary>
        /// Updates the path cache on named root added.
        /// </summary>
        void UpdatePathCacheOnRootAdded(ISystemModelContent root, string parsedMappingIdSegment);

        /// <summary>
        /// Searches the path cache for a content instance with the given path. This method requires an exact match of capitalization and formatting.
        /// </summary>
        /// <param name="absoluteSystemModelContentPath">The path to search for.</param>
        /// <returns>The systemmodelcontent, or null if it could not be found.</returns>
        ISystemModelContent FindContent(string absoluteSystemModelContentPath);

        /// <summary>
        /// Determines whether a given path is in the path cache.
        /// </summary>
        /// <param name="absoluteSystemModelContentPath">The path to search for.</param>
        /// <param name="content">The content that was found at the given path.</param>
        /// <returns>Whether or not any content was found at the desired path.</returns>
        bool TryFindContent(string absoluteSystemModelContentPath, out ISystemModelContent content);

        /// <summary>
        /// Gets path by exact hash lookup.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>String representation of the path to the given content.</returns>
        string GetSystemModelPath(ISystemModelContent content);

        /// <summary>
        /// Called on named root removed. This cleans up all the content paths for all the value and element descendents.
        /// </summary>
        /// <param name="root">The named root removed.</param>
        void UpdatePathCacheOnRootContentRemoved(ISystemModelContent root);

        /// <summary>
        /// Called on content added. This updates the path cache for the added content.
        /// </summary>
        /// <param name="content">The content added.</param>
        /// <param name="owningMappingContentIdSegment">The id segment of the owning mapping content.</param>
        void UpdateCacheOnContentAdded(ISystemModelContent content, string owningMappingContentIdSegment);

        /// <summary>
        /// Determines whether the specified content is cached.
        /// </summary>
        /// <param name="content">The content to check.</param>
        /// <returns>Whether the content is in the path cache.</returns>
        bool IsCached(ISystemModelContent content);
    }
}
