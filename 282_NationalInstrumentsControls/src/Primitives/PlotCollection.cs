using System.Windows;

using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// PlotCollection is a collection of Plot objects.
    /// </summary>
    public sealed class PlotCollection : NotifyingCollection<Plot>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlotCollection"/> class.
        /// </summary>
        public PlotCollection()
        {
        }

        /// <include file='Include\PlotCollection.doc.xml' path='docs/method[@name="ChangeItemsCore"]/*' />
        protected override bool ChangeItemsCore(int index, int removeCount, Plot[] newItems)
        {
            // Null plots are rejected before the base collection changes, so a bad insert leaves
            // the collection untouched.
            newItems.NoNullNewItems();
            return base.ChangeItemsCore(index, removeCount, newItems);
        }

        /// <summary>
        /// Creates a new instance of the Freezable derived class.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning needs a fresh instance of this exact sealed type.
            return new PlotCollection();
        }
    }
}
