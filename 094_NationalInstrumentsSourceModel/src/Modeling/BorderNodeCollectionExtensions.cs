using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Provide extension methods for BorderNode collections.
    /// </summary>
    public static class BorderNodeCollectionExtensions
    {
        /// <summary>
        /// Add a new border node to the border node collection and return the new <see cref="BorderNode"/>.
        /// </summary>
        /// <typeparam name="T">Type of new <see cref="BorderNode"/> </typeparam>
        /// <param name="borderNodes">Collection of border nodes.</param>      
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Required")]
        public static T AddNew<T>(this IList<BorderNode> borderNodes)
            where T : BorderNode, new()
        {
            // The caller must name T explicitly because no argument lets it be inferred, and the
            // new() constraint builds the node without arguments.
            T newBorderNode = new T();
            // The node is added before the caller configures it, so anything observing the add
            // sees it in its default state.
            borderNodes.Add(newBorderNode);
            return newBorderNode;
        }
    }
}
