#region Using Directives

using System.Collections.Generic;

#endregion Using Directives

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Represents a sorted observable collection.
    /// </summary>
    /// <typeparam name="T">The type of objects stored.</typeparam>
    public class SortedObservableCollection<T> : SortedObservableCollectionBase<T, T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SortedObservableCollection&lt;T&gt;"/> class.
        /// </summary>
        public SortedObservableCollection(IComparer<T> comparer) : base((t) => t, comparer)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SortedObservableCollection&lt;T&gt;"/> class.
        /// </summary>
        public SortedObservableCollection() : base((t) => t, Comparer<T>.Default)
        {
        }
    }
}
