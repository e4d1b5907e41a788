using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// EventArgs provided with DeferringChanged
    /// </summary>
    public class DeferringChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a DeferringChangedEventArgs
        /// </summary>
        /// <param name="deferring">Indicates if activities are being deferred</param>
        public DeferringChangedEventArgs(bool deferring)
        {
            // The flag is fixed at construction.
            Deferring = deferring;
        }

        /// <summary>
        /// Indicates if activities are now being deferred
        /// </summary>
        public bool Deferring
        {
            // There is a getter only, so the value cannot change after the event args are created.
            get;
        }
    }
}
