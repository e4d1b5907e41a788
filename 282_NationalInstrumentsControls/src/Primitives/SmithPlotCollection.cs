using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using System.Windows;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// <see cref="Freezable"/> collection of <see cref="SmithPlot"/>s.
    /// </summary>
    public class SmithPlotCollection : NotifyingCollection<SmithPlot>
    {
        /// <summary>
        /// Changes the items in this collection.
        /// </summary>
        /// <param name="index">The index at which to begin changing the items.</param>
        /// <param name="removeCount">The number of items to remove at the index.</param>
        /// <param name="newItems">The new items to insert at the index.</param>
        /// <returns>A value indicating whether the changes mutated this collection.</returns>
        protected override bool ChangeItemsCore(int index, int removeCount, SmithPlot[] newItems)
        {
            // The check runs before the base call, so the collection is not touched until newItems
            // has passed it.
            newItems.NoNullNewItems();
            return base.ChangeItemsCore(index, removeCount, newItems);
        }

        /// <summary>
        /// Creates a new instance of this object.
        /// </summary>
        /// <returns>A new instance of this object.</returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning creates the copy through this method, so clones stay
            // SmithPlotCollection instances.
            return new SmithPlotCollection();
        }
    }
}
