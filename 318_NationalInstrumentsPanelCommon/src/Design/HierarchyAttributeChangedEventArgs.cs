using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Tells that an element of an observed hierarchy changed (<see cref="ViewModelHierarchyObserver"/>): a property
    /// (its name), or its components (an empty name).
    /// </summary>
    public class HierarchyAttributeChangedEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="HierarchyAttributeChangedEventArgs"/> class.</summary>
        /// <param name="propertyName">The name of the changed property; empty for a component added or removed.</param>
        /// <param name="transactionItem">The transaction item of the change.</param>
        public HierarchyAttributeChangedEventArgs(string propertyName, TransactionItem transactionItem)
        {
            PropertyName = propertyName;
            TransactionItem = transactionItem;
        }

        /// <summary>Gets the name of the changed property; empty for a component added or removed.</summary>
        public string PropertyName { get; }

        /// <summary>Gets the transaction item of the change.</summary>
        public TransactionItem TransactionItem { get; }
    }
}
