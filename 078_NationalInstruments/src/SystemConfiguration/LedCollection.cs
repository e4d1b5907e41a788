using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Represents a read-only <see cref="Led"/> collection.
    /// </summary>
    public sealed class LedCollection : ICollection<Led>
    {
        readonly HardwareResource _resource;

        internal LedCollection(HardwareResource resource)
        {
            _resource = resource;
        }
        
        /// <summary>
        /// Gets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get.</param>
        public Led this[int index]
        {
            get
            {
                // Count is re-read from the driver on each access, so the bound reflects the
                // current LED count rather than a snapshot.
                if (index >= Count || index < 0)
                {
                    throw ExceptionBuilder.IndexOutOfRange();
                }
                return new Led(_resource, index);
            }
        }

        /// <summary>
        /// Gets the number of elements contained in the collection.
        /// </summary>
        public int Count
        {
            get { return _resource.NumberOfUserLeds; }
        }

        /// <summary>
        /// Gets a value indicating whether the collection is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the elements of the collection.
        /// </summary>
        public IEnumerator<Led> GetEnumerator()
        {
            // The count is captured once. If it shrinks during enumeration, the indexer throws
            // IndexOutOfRange for later items.
            for (int count = Count, x = 0; x < count; x++)
            {
                yield return this[x];
            }
        }

        #region IEnumerable Implementation

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((ICollection<Led>)this).GetEnumerator();
        }

        #endregion

        #region ICollection Implementation

        /// <summary>
        /// The collection is read-only. Every mutating or searching ICollection member throws,
        /// including Contains and CopyTo.
        /// </summary>
        void ICollection<Led>.Add(Led item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        void ICollection<Led>.Clear()
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        bool ICollection<Led>.Contains(Led item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        void ICollection<Led>.CopyTo(Led[] array, int arrayIndex)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        bool ICollection<Led>.Remove(Led item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        #endregion
    }
}
