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
            // The start index is read before adding so the event reports where the new block
            // begins.
            var start = Items.Count;
            foreach (T item in range)
            {
                // Adding through Items bypasses the per-item CollectionChanged events; a single
                // Add event follows below.
                Items.Add(item);
            }
            // range is enumerated a second time here, so a lazy or one-shot sequence could report
            // different items than the ones added. WPF's CollectionView rejects multi-item change
            // events, so bound lists may throw.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, range.ToList(), start));
        }
    }
}
