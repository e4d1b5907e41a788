using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Resolves a content reference.
    /// </summary>
    internal interface IContentReferenceResolver
    {
        /// <summary>
        /// Resolves a content reference in the specified services' theory of the world.
        /// </summary>
        /// <param name="services">The element services.</param>
        /// <returns>The resolved content, if found.</returns>
        Content Resolve(IElementServices services);
    }
}
