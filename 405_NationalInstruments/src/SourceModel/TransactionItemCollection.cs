using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The items of a transaction a rule handles (<see cref="BatchRule.ExecuteCore"/>), in the order they were made.
    /// </summary>
    public sealed class TransactionItemCollection : ReadOnlyCollection<TransactionItem>
    {
        /// <summary>
        /// Creates the collection.
        /// </summary>
        /// <param name="items">The items.</param>
        public TransactionItemCollection(IEnumerable<TransactionItem> items)
            : base(new List<TransactionItem>(items))
        {
        }
    }
}
