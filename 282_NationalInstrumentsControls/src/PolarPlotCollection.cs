using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a collection of <see cref="PolarPlot"/> objects.
    /// </summary>
    public class PolarPlotCollection : NotifyingCollection<PolarPlot>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PolarPlotCollection"/> class.
        /// </summary>
        public PolarPlotCollection()
        {
        }

        /// <summary>
        /// Method that performs the actual work of changing the collection items.  The new items array
        /// must not contain <see langword="null"/> values.
        /// </summary>
        /// <param name="index">The index into which to insert/remove.</param>
        /// <param name="removeCount">The count of the number of items to remove.</param>
        /// <param name="newItems">The array of new items to insert.  Should be fully constructed.</param>
        protected override bool ChangeItemsCore(int index, int removeCount, PolarPlot[] newItems)
        {
            // Null plots are rejected before the base changes the collection, so a failed check
            // leaves the items unchanged.
            newItems.NoNullNewItems();
            return base.ChangeItemsCore(index, removeCount, newItems);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="PolarPlotCollection"/> class.
        /// </summary>
        /// <returns>A new instance of the PolarPlotCollection class.</returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning calls this, so a clone is a PolarPlotCollection rather than the
            // base collection type.
            return new PolarPlotCollection();
        }
    }
}
