using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): an element that takes part in making space when an element is dragged over
    // it (309's literals, 341's structures, 362's tab items).

    /// <summary>
    /// An element that moves or grows to make space.
    /// </summary>
    public interface IMakeSpace
    {
        /// <summary>Gets the regions of this element the point is in, when an element is dragged over it.</summary>
        /// <param name="helper">The make-space helper.</param>
        /// <param name="point">The point the mouse is over.</param>
        /// <returns>The regions.</returns>
        MakeSpaceRegions GetMakeSpaceRegionsFromPoint(MakeSpaceHelper helper, SMPoint point);

        /// <summary>Tells of the beginning of a make-space over several elements.</summary>
        /// <param name="helper">The make-space helper.</param>
        void BeginMakeSpace(MakeSpaceHelper helper);

        /// <summary>Moves the element by the deltas.</summary>
        /// <param name="helper">The make-space helper.</param>
        /// <param name="deltaX">The move along X.</param>
        /// <param name="deltaY">The move along Y.</param>
        void MoveDelta(MakeSpaceHelper helper, float deltaX, float deltaY);

        /// <summary>Gives the element new bounds.</summary>
        /// <param name="helper">The make-space helper.</param>
        /// <param name="newBounds">The new bounds.</param>
        void SizeDelta(MakeSpaceHelper helper, SMRect newBounds);
    }
}
