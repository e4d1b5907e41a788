using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the shift of a position, which part 318's panel edit control uses to place a
    // free label half a line above the double-click.

    /// <summary>Helpers of <see cref="UIPosition"/>.</summary>
    public static class UIPositionExtensions
    {
        /// <summary>Gets the position moved by an offset, in the coordinates of its reference visual.</summary>
        /// <param name="position">The position.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>The moved position, relative to the same visual.</returns>
        public static UIPosition AddOffset(this UIPosition position, Point offset)
        {
            SMPoint point = position.GetPosition(position.Reference);
            return new UIPosition(position.Reference, new SMPoint(point.X + offset.X, point.Y + offset.Y));
        }
    }
}
