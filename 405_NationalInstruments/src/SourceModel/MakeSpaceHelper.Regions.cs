using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new: the regions of an element a point lies in, split at the element's midpoint (the IMakeSpace
    // elements of 309, 341 and 362 answer so).
    public partial class MakeSpaceHelper
    {
        /// <summary>
        /// Gets the regions of an element's view a point lies in, split at its midpoint: left or right, top or bottom.
        /// </summary>
        /// <param name="element">The element (its view's bounds; an element without a view has no regions).</param>
        /// <param name="point">The point.</param>
        /// <returns>The regions.</returns>
        public static MakeSpaceRegions GetRegionsFromElementMidpoint(Element element, SMPoint point)
        {
            var view = element as IViewElement;
            if (view == null)
            {
                return MakeSpaceRegions.None;
            }
            var bounds = view.Bounds;
            var regions = point.X < bounds.Left + (bounds.Width / 2) ? MakeSpaceRegions.Left : MakeSpaceRegions.Right;
            regions |= point.Y < bounds.Top + (bounds.Height / 2) ? MakeSpaceRegions.Top : MakeSpaceRegions.Bottom;
            return regions;
        }
    }
}
