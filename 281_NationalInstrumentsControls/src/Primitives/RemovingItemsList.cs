/*
 * Exposes a slice of another list, from a start index for a count, as a read-only IList whose
 * reads go through to the underlying list. SetRange turns the slice on and returns a token.
 * Disposing that token sets the index back to -1, after which Count is zero, enumeration yields
 * nothing and ToString reports "Invalid". Every mutating member throws, and all reads go through
 * the bounds-checked indexer.
 */
using System;
using System.Collections;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A read-only view of the range of a list that is about to be removed. It is valid only while the range set with
    /// <see cref="SetRange"/> is in force; outside of it the view is empty and reads as "Invalid".
    /// </summary>
    internal sealed class RemovingItemsList : IList
    {
        private readonly IList _items;
        /// <summary>
        /// -1 means no range is set; IsValid tests for a non-negative index.
        /// </summary>
        private int _index = -1;
        private int _count;

        public RemovingItemsList(IList items)
        {
            _items = items;
        }

        private bool IsValid => _index >= 0;

        /// <summary>Makes the view show <paramref name="count"/> items from <paramref name="index"/> until the result is disposed.</summary>
        public IDisposable SetRange(int index, int count)
        {
            // Nothing checks the range against _items here; only the indexer's check against Count
            // guards reads.
            _index = index;
            _count = count;
            return new ResetRange(this);
        }

        public int Count => IsValid ? _count : 0;

        public object this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    throw new ArgumentOutOfRangeException(nameof(index));
                }

                // Offsets by the range start: with SetRange(5, 3), this[2] reads _items[7].
                return _items[_index + index];
            }
            set { throw ExceptionBuilderBase.NotSupported(); }
        }

        public bool IsReadOnly => true;

        public bool IsFixedSize => true;

        public object SyncRoot => _items.SyncRoot;

        public bool IsSynchronized => false;

        public int Add(object value) => throw ExceptionBuilderBase.NotSupported();

        public void Clear() => throw ExceptionBuilderBase.NotSupported();

        public void Insert(int index, object value) => throw ExceptionBuilderBase.NotSupported();

        public void Remove(object value) => throw ExceptionBuilderBase.NotSupported();

        public void RemoveAt(int index) => throw ExceptionBuilderBase.NotSupported();

        public bool Contains(object value) => IndexOf(value) >= 0;

        public int IndexOf(object value)
        {
            // Linear search over the range using static object.Equals, so a null value matches a
            // null item.
            for (int i = 0; i < Count; i++)
            {
                if (Equals(this[i], value))
                {
                    return i;
                }
            }

            return -1;
        }

        public void CopyTo(Array array, int index)
        {
            for (int i = 0; i < Count; i++)
            {
                // Copies into consecutive slots starting at index; with no range set, nothing is
                // copied.
                array.SetValue(this[i], index + i);
            }
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        public override string ToString() => IsValid ? base.ToString() : "Invalid";

        private sealed class ResetRange : IDisposable
        {
            private RemovingItemsList _list;

            public ResetRange(RemovingItemsList list)
            {
                _list = list;
            }

            public void Dispose()
            {
                // Clearing _list makes a second Dispose a no-op, so it cannot reset a range set
                // later by another SetRange call.
                if (_list != null)
                {
                    _list._index = -1;
                    _list._count = 0;
                    _list = null;
                }
            }
        }
    }
}
