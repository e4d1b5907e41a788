using System;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Event args for dynamic sub probes changed event.
    /// </summary>
    public class DynamicSubProbesChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Collection of removed probes.
        /// </summary>
        public IEnumerable<IDebugItemViewModel> Removed { get; private set; }

        /// <summary>
        /// Collections of added probes.
        /// </summary>
        public IEnumerable<IDebugItemViewModel> Added { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="removed">Removed probes.</param>
        /// <param name="added">Added probes.</param>
        public DynamicSubProbesChangedEventArgs(IEnumerable<IDebugItemViewModel> removed, IEnumerable<IDebugItemViewModel> added)
        {
            // Both sequences are stored as given, not copied. When raised by DebuggingItem, each
            // may be empty but is never null.
            Removed = removed;
            Added = added;
        }
    }
}
