/*
 * Turns a native software-set enumerator handle into an in-memory, read-only list of SoftwareSet
 * objects. The handle-taking constructor reads every set at once, so later reads come from the
 * list and make no native calls. Dispose closes the enumerator handle under the library's global
 * lock and marks the collection disposed. The ICollection members that read delegate to the list,
 * while Add, Clear and Remove throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Class for wrapping of software set collection.
    /// </summary>
    public sealed class SoftwareSetCollection : IDisposable, ICollection<SoftwareSet>
    {
        SoftwareSetEnumeratorHandle _enumeratorHandle;
        bool _isDisposed;

        readonly List<SoftwareSet> _list = new List<SoftwareSet>();

        /// <summary>
        /// Leaves the handle null and the list empty, so Count is zero and Dispose skips the handle
        /// step because of its null check.
        /// </summary>
        internal SoftwareSetCollection()
        {
        }

        internal SoftwareSetCollection(SoftwareSetEnumeratorHandle enumeratorHandle)
        {
            this._enumeratorHandle = enumeratorHandle;
            // The sets are read only here, so Count and the indexer show the enumerator's contents
            // as of construction.
            IterateSoftwareSets();
        }

        #region IDisposable Implementation

        /// <summary>
        /// Dispose the instance of the class
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        void Dispose(bool disposing)
        {
            // SoftwareSet and SoftwareComponentCollection close their handles under this same lock
            // object.
            lock (SystemConfigurationThreading.GlobalLockObject)
            {
                // A repeated Dispose call returns here without closing the handle a second time.
                if (this._isDisposed)
                {
                    return;
                }

                if (this._enumeratorHandle != null)
                {
                    this._enumeratorHandle.Close();
                    if (disposing)
                    {
                        this._enumeratorHandle.Dispose();
                        this._enumeratorHandle = null;
                    }
                }

                this._isDisposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Gets the software set at the specified index.
        /// </summary>
        /// <param name="index">The index of the software set.</param>
        public SoftwareSet this[int index] => this._list[index];

        private void IterateSoftwareSets()
        {
            // Resetting first makes the loop start at the first set; a count of zero leaves the
            // list empty.
            ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgResetEnumeratorGetCount(this._enumeratorHandle, out uint numberOfObjects));            
            for (int i = 0; i < numberOfObjects; i++)
            {
                ExceptionBuilder.CheckErrorAndThrow(NativeMethods.NISysCfgNextSoftwareSet(this._enumeratorHandle, out SoftwareSetHandle softwareSetHandle));
                
                // Each SoftwareSet queries its own info in its constructor, so a native error
                // there throws out of this constructor after the earlier sets were already added.
                this._list.Add(new SoftwareSet(softwareSetHandle));
            }
        }

        #region ICollection<SoftwareSet> Implementation

        /// <summary>
        /// Gets the number of software sets in the collection.
        /// </summary>
        public int Count => this._list.Count;

        /// <summary>
        /// Gets whether the collection is read-only.
        /// </summary>
        public bool IsReadOnly => true;

        /// <summary>
        /// Returns an enumerator over the software sets.
        /// </summary>
        public IEnumerator<SoftwareSet> GetEnumerator()
        {
            return this._list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this._list.GetEnumerator();
        }

        bool ICollection<SoftwareSet>.Contains(SoftwareSet item)
        {
            // Matching uses SoftwareSet.Equals, which compares Id and Version rather than
            // references.
            return this._list.Contains(item);
        }

        void ICollection<SoftwareSet>.CopyTo(SoftwareSet[] array, int arrayIndex)
        {
            this._list.CopyTo(array, arrayIndex);
        }

        void ICollection<SoftwareSet>.Add(SoftwareSet item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        void ICollection<SoftwareSet>.Clear()
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        bool ICollection<SoftwareSet>.Remove(SoftwareSet item)
        {
            throw ExceptionBuilder.MethodNotSupported();
        }

        #endregion ICollection<Resource>
    }
}
