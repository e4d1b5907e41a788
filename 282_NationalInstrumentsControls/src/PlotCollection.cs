using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A collection of plots for a graph.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Name is not a reserved suffix.")]
    public sealed class PlotCollection : NotifyingCollection<Plot>
    {
        /// <summary>
        /// Create an instance of the PlotCollection.
        /// </summary>
        public PlotCollection()
        {
        }

        /// <summary>
        /// Called to change items in the collection.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="removeCount"></param>
        /// <param name="newItems"></param>
        /// <returns></returns>
        protected override bool ChangeItemsCore(int index, int removeCount, Plot[] newItems)
        {
            // Null plots are refused before the base collection applies the change, so every
            // stored item can be used without a null check.
            newItems.NoNullNewItems(); 
            return base.ChangeItemsCore(index, removeCount, newItems);
        }
    }
}
