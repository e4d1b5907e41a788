using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// List container that waits to sort the provided list until the client requests it and then
    /// will maintain the sorted state using binary insertion after it has been asked for.
    /// </summary>
    /// <typeparam name="T">The type of entry contained in the list.</typeparam>
    internal sealed class LazySortedList<T>
    {
        private readonly List<T> _list = new List<T>();
        private readonly IComparer<T> _comparer;
        private bool _isSorted;

        public LazySortedList(IComparer<T> comparer)
        {
            _comparer = comparer;
        }
        
        public IEnumerable<T> GetSorted()
        {
            // The sort runs only on the first request after construction or MarkAsUnsorted; later
            // calls return the list as it is.
            if (!_isSorted)
            {
                _list.Sort(_comparer);
                _isSorted = true;
            }
            return _list;
        }
        
        /// <summary>
        /// This removes the first entry equal to the given one, so removing leaves a sorted list
        /// still sorted, and an entry that is absent is ignored.
        /// </summary>
        public void Remove(T entry)
        {
            _list.Remove(entry);
        }
        
        public void Add(T entry)
        {
            // Once sorted, entries go in by binary search so the list stays ordered without a full
            // re-sort; before the first GetSorted call they are simply appended.
            if (_isSorted)
            {
                var index = _list.BinarySearch(entry, _comparer);
                //Items not in the list return the bitwise compliment of the index of the next
                //item in the list that is greater. So just as we want if the item was currently in the list.
                //But if the item is already in the list, the return value is non-negative and we insert
                //at the index of the existing entry.
                var insertIndex = Math.Max(index, ~index);
                _list.Insert(insertIndex, entry);
            }
            else
            {
                _list.Add(entry);
            }
        }
        
        /// <summary>
        /// Callers use this after changing an entry in a way that affects its order, so the next
        /// GetSorted call sorts the whole list again.
        /// </summary>
        public void MarkAsUnsorted()
        {
            _isSorted = false;
        }
    }
}
