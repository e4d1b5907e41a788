using System;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// A helper class class that acts as a lock for a CompositionSet.
    /// <para>
    /// This class implements the <see cref="IDisposable"/> interface to ensure deterministic lock release.
    /// </para>
    /// </summary>
    internal class CompositionSetLock : IDisposable
    {
        private CompositionSet _compositionSet;

        /// <summary>
        /// Creates a new instance of the <see cref="CompositionSetLock"/> class.
        /// </summary>
        /// <param name="set">The <see cref="CompositionSet"/> whose container will be locked.</param>
        internal CompositionSetLock(CompositionSet set)
        {
            // The lock is taken in the constructor, so a using block over a new instance holds it
            // for exactly the block's scope.
            _compositionSet = set;
            _compositionSet.Lock();
        }

        /// <summary>
        /// Unlocks the CompositionSet on <see cref="IDisposable.Dispose"/> being called.
        /// </summary>
        public void Dispose()
        {
            // A second Dispose calls Unlock again, because the field is never cleared after the
            // first call.
            if (_compositionSet != null)
            {
                _compositionSet.Unlock();
            }
        }
    }
}
