/*
 * Keeps a composition set from disposing: construction raises its lock count, and Dispose lowers
 * it so the set disposes once no leaf containers remain.
 */
using System;

namespace NationalInstruments.Composition
{
    internal class CompositionSetLock : IDisposable
    {
        private CompositionSet _compositionSet;

        internal CompositionSetLock(CompositionSet set)
        {
            _compositionSet = set;
            _compositionSet.Lock();
        }

        public void Dispose()
        {
            if (_compositionSet != null)
            {
                _compositionSet.Unlock();
            }
        }
    }
}
