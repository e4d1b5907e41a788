using System;
using System.Collections.Generic;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Used for the Changed event.
    /// </summary>
    internal class CatalogChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Construct a new CatalogChangedEventArgs
        /// </summary>
        public CatalogChangedEventArgs(IEnumerable<string> filesAdded, IEnumerable<string> filesRemoved)
        {
            // The sequences are stored as given, not copied, so a lazy query passed in is
            // re-evaluated on every enumeration.
            FilesAdded = filesAdded;
            FilesRemoved = filesRemoved;
        }

        /// <summary>
        /// Gets the Files that were added to the catalog.
        /// </summary>
        public IEnumerable<string> FilesAdded { get; }

        /// <summary>
        /// Gets the Files that were removed from the catalog.
        /// </summary>
        public IEnumerable<string> FilesRemoved { get; }
    }
}
