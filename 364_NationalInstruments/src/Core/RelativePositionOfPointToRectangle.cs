using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Contains possible positions of a point outside a rectangle
    /// </summary>
    [Flags]
    public enum RelativePositionOfPointToRectangle
    {
        /// <summary>
        /// The point is inside the rectangle
        /// </summary>
        None = 0x00,
        /// <summary>
        /// The point is left of the rectangle
        /// </summary>
        Left = 0x01,
        /// <summary>
        /// The point is right of the rectangle
        /// </summary>
        Right = 0x02,
        /// <summary>
        /// The point is above the rectangle
        /// </summary>
        Top = 0x04,
        /// <summary>
        /// The point is under the rectangle
        /// </summary>
        Bottom = 0x08
    };
}
