using System.Collections.Generic;

namespace NationalInstruments.Design
{
    // Written new (094 holds the older one): an adorner a designer parent shows while elements are dragged over it (341's
    // movable text message, 351's cluster drag line), told where the dragged elements are now.

    /// <summary>
    /// An adorner that follows the elements being moved over its designer parent.
    /// </summary>
    public interface IDesignerParentAdorner
    {
        /// <summary>Tells the adorner where the moved elements are now.</summary>
        /// <param name="infos">The moved elements.</param>
        void UpdatePositions(IEnumerable<ReparentingInformation> infos);
    }
}
