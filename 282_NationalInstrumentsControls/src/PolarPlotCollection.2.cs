using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A collection of plots for a graph.
    /// </summary>
    public class PolarPlotCollection : NotifyingCollection<PolarPlot>
    {
        /// <summary>
        /// Create an instance of the PolarPlotCollection.
        /// </summary>
        public PolarPlotCollection()
        {
        }

        /// <summary>
        /// Called to change items in the collection.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="removeCount"></param>
        /// <param name="newItems"></param>
        /// <returns></returns>
        protected override bool ChangeItemsCore(int index, int removeCount, PolarPlot[] newItems)
        {
            // Null plots are refused before the base collection applies the change, so every
            // stored item can be used without a null check.
            newItems.NoNullNewItems(); 
            return base.ChangeItemsCore(index, removeCount, newItems);
        }
    }
}
