using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// An ordered collection of axes.
    /// </summary>
    public class AxisCollection : NotifyingCollection<ICartesianAxis>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AxisCollection"/> class.
        /// </summary>
        public AxisCollection()
        {
        }
        
        /// <summary>
        /// Ensures no null axes are added to the collection.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="removeCount">The remove count.</param>
        /// <param name="newItems">The new items.</param>
        /// <returns>returns true if the value was successfully changed; otherwise, false.
        /// </returns>
        protected override bool ChangeItemsCore(int index, int removeCount, ICartesianAxis[] newItems)
        {
            // A null axis in the inserted items is rejected here, before the base collection
            // changes, so a failed add leaves the collection untouched.
            newItems.NoNullNewItems();
            return base.ChangeItemsCore(index, removeCount, newItems);
        }
    }
}
