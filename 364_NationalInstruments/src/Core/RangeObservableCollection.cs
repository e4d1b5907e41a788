using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace NationalInstruments.Core
{
    /// <summary>
    /// ObservableCollection with an AddRange method that makes just one call to CollectionChanged.
    /// </summary>
    /// <typeparam name="T">The item type.</typeparam>
    public class RangeObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Adds all the items in <paramref name="list"/> without generating a new CollectionChanged event for each item.
        /// </summary>
        /// <param name="list">Items to add.</param>
        public void AddRange(IEnumerable<T> list)
        {
            // A null list is a no-op and raises no event.
            if (list is null)
            {
                return;
            }

            // Items is the inner list, so adding through it raises no per-item events.
            Items.AddRange(list);
            // A single Reset notice stands in for all additions, so listeners must rebuild rather
            // than expect added items; it is raised even when the list is empty. Count and indexer
            // change notices are not raised here.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
