using System;
using System.Drawing;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Defines an interface for aligning items to a given context.
    /// </summary>
    [Serializable]
    public abstract class Alignment : EnumObject
    {
        /// <summary>
        /// Adjusts the position of the specified item so
        /// that it is aligned with respect to the given region.
        /// </summary>
        /// <param name="context">The context from the object needing alignment.</param>
        /// <param name="args">The alignment arguments.</param>
        /// <returns>The aligned position of the item.</returns>
        public abstract PointF AdjustPosition(object context, AlignmentArgs args);
    }
}
