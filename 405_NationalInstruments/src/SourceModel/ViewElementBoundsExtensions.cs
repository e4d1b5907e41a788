using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new: the bounds of a set of view elements, which part 318's PanelViewModel gives as the rectangle its
    // content takes (IPanningDiagram.ModelBoundingRect).

    /// <summary>
    /// Bounds of sets of view elements.
    /// </summary>
    public static class ViewElementBoundsExtensions
    {
        /// <summary>Gets the smallest rectangle that holds the bounds of every element; empty for no element.</summary>
        /// <param name="viewElements">The elements.</param>
        /// <returns>The rectangle.</returns>
        public static SMRect GetBoundingRect(this IEnumerable<IViewElement> viewElements)
        {
            var bounds = SMRect.EmptySMRect;
            foreach (var viewElement in viewElements)
            {
                bounds.Union(viewElement.Bounds);
            }
            return bounds;
        }
    }
}
