/*
 * Immutable event data holding a single dirty flag, fixed by the constructor and read back through
 * IsDirty.
 */
using System;

namespace NationalInstruments.Internal.MAX.ObjectModel
{
    internal class IsDirtyChangedEventArgs : EventArgs
    {
        private bool _dirty;

        public IsDirtyChangedEventArgs(bool dirty)
        {
            _dirty = dirty;
        }

        public bool IsDirty
        {
            get
            {
                return _dirty;
            }
        }
    }
}
