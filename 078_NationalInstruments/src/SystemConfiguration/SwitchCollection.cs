namespace NationalInstruments.SystemConfiguration
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Restricted.SystemConfiguration;

    /// <summary>
    /// Represents a read-only collection of <see cref="Switch"/> objects.
    /// </summary>
    public sealed class SwitchCollection : ICollection<Switch>
    {
        private readonly HardwareResource _resource;

        internal SwitchCollection(HardwareResource resource)
        {
            _resource = resource;
        }

        /// <summary>
        /// Gets the <see cref="Switch"/> at the specified index.
        /// </summary>
        public Switch this[int index]
        {
            get
            {
                // Valid positions run from 0 to Count - 1; with zero switches every index throws.
                if (index >= Count || index < 0)
                {
                    throw ExceptionBuilder.IndexOutOfRange();
                }

                // A new Switch is built on every access, so two reads of the same index give
                // separate objects that share only the resource and position.
                return new Switch(_resource, index);
            }
        }

        /// <summary>
        /// Gets the number of <see cref="Switch"/> objects in the collection.
        /// </summary>
        public int Count
        {
            // Count is not cached. Every read asks the resource again, so the indexer's bounds
            // check always uses the current value.
            get { return _resource.NumberOfUserSwitches; }
        }

        /// <summary>
        /// Gets a value that indicates whether the collection of <see cref="Switch"/> objects is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// Returns an enumerator of <see cref="Switch"/> objects.
        /// </returns>
        public IEnumerator<Switch> GetEnumerator()
        {
            // Count is read once before the loop, so the number of items yielded is fixed when
            // enumeration starts. If the device later reports fewer switches, the indexer throws
            // for positions past the new count.
            int count = Count;
            for (int i = 0; i < count; i++)
            {
                yield return this[i];
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// Returns an enumerator of <see cref="Switch"/> objects.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            int count = Count;
            for (int i = 0; i < count; i++)
            {
                yield return this[i];
            }
        }

        void ICollection<Switch>.Add(Switch item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        void ICollection<Switch>.Clear()
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        bool ICollection<Switch>.Contains(Switch item)
        {
            // Contains throws instead of searching, so LINQ Contains and other code that falls
            // back on ICollection searches fail on this collection.
            throw ExceptionBuilder.MethodNotSupported();
        }

        /// <summary>
        /// CopyTo also throws, so anything that copies through ICollection, such as ToArray or the
        /// List constructor, fails as well.
        /// </summary>
        void ICollection<Switch>.CopyTo(Switch[] array, int arrayIndex)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        bool ICollection<Switch>.Remove(Switch item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }
    }
}
