using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Factory class to simplify layoutable creation.
    /// </summary>
    internal static class LayoutableFactory
    {
        /// <summary>
        /// Creates a layoutable for a given system hardware diagram content.
        /// </summary>
        /// <param name="content">Hardware diagram content to maybe create a layoutable for.</param>
        /// <param name="policy">Layout policy to use.</param>
        public static ILayoutable Create(ISystemDiagramContent content, LayoutPolicy policy)
        {
            // Returns null for content that is not an ILayoutableFactory; callers either filter
            // nulls or must not pass such content.
            return (content as ILayoutableFactory)?.Create(policy);
        }
    }
}
