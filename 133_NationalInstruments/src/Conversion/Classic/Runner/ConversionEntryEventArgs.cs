using System;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Event args representing conversion entrys, used when broadcasting conversion entry state changes.
    /// </summary>
    public class ConversionEntryEventArgs : EventArgs
    {
        /// <summary>
        /// The entry that changed.
        /// </summary>
        public ConversionEntry Entry { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="entry">The entry that changed.</param>
        public ConversionEntryEventArgs(ConversionEntry entry)
        {
            // The setter is private, so the entry cannot be swapped after the event is raised.
            Entry = entry;
        }
    }
}
