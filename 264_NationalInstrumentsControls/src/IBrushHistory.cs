// Written new: declared nowhere in the tree; ColorPicker takes and implements it (as NationalInstruments.Core.IBrushHistory).
using System.Collections.Generic;
using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The recently used brushes that a colour picker offers.
    /// </summary>
    public interface IBrushHistory
    {
        /// <summary>Gets the recent brushes, most recent first once the history is full.</summary>
        IList<Brush> RecentBrushes { get; }

        /// <summary>Records a brush set on a property of an element.</summary>
        void AddToRecentColors(object element, string propertyName, Brush brush);
    }
}
