using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Specialized;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An ObservableCollection object that provides additional notifications for bulk changes.
    /// </summary>
    public class BulkNotificationObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Adds the specified range of items to the collection.
        /// </summary>
        /// <param name="range">The range of items to add.</param>
        public void AddRange(IEnumerable<T> range)
        {
            foreach (T item in range)
            {
                // Adding through Items bypasses the per-item CollectionChanged events; a single
                // Reset event follows below.
                Items.Add(item);
            }
            // A Reset event is raised because WPF's CollectionView rejects multi-item change
            // events; range is not enumerated again.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
