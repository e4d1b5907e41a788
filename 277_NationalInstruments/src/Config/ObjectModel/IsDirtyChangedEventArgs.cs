using System;

namespace NationalInstruments.Config.ObjectModel
{
    /// <summary>
    /// Carries the new dirty state of a settings model for listeners to act on.
    /// </summary>
    public class IsDirtyChangedEventArgs : EventArgs
    {
        public IsDirtyChangedEventArgs(bool dirty)
        {
            IsDirty = dirty;
        }

        public bool IsDirty { get; private set; }
    }
}
