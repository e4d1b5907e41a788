using System.Collections.Generic;
using System.Collections;
using System;
using System.Security;

namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    /// <summary>
    /// Enumerates the channels in a SwitchChannelCollection.
    /// </summary>
    internal sealed class SwitchChannelEnumerator : IEnumerator<SwitchChannel>
    {
        IEnumerable<SwitchChannel> _source;
        IEnumerator<SwitchChannel> _enumerator;

        public SwitchChannelEnumerator(IEnumerable<SwitchChannel> source)
        {
            _source = source;
            // The inner enumerator is taken once here, so the source collection is enumerated only
            // once per wrapper.
            _enumerator = _source.GetEnumerator();
        }

        /// <summary>
        /// Gets the current element in the collection.
        /// </summary>
        public SwitchChannel Current
        {
            [SecuritySafeCritical]
            get
            {
                return _enumerator.Current;
            }
        }

        /// <summary>
        /// Releases the resources used by this SwitchChannelEnumerator.
        /// </summary>
        [SecuritySafeCritical]
        public void Dispose()
        {
            _enumerator.Dispose();
            // No finalizer is declared in this class, so the suppress call only takes effect if a
            // derived type adds one, and the class is sealed.
            GC.SuppressFinalize(this);
        }

        object IEnumerator.Current
        {
            [SecuritySafeCritical]
            get
            {
                // The non-generic Current routes to the typed one, so both always return the same
                // element.
                return Current;
            }
        }

        /// <summary>
        /// Advances the enumerator to the next index of the collection.
        /// </summary>
        /// <returns>true if the enumerator was successfully advanced to the next index; 
        /// false if the enumerator has passed the end of the collection.</returns>
        [SecuritySafeCritical]
        public bool MoveNext()
        {
            return _enumerator.MoveNext();
        }

        /// <summary>
        /// Sets the enumerator to its initial position, which is before the first element in the collection.
        /// </summary>
        [SecuritySafeCritical]
        public void Reset()
        {
            // Reset goes straight to the inner enumerator; the enumerators of many collections,
            // including those made by iterators, throw NotSupportedException on this call.
            _enumerator.Reset();
        }
    }
}
