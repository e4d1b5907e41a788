using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette
{
    /// <summary>
    /// Manages the frequent search record for easy access.
    /// <remarks>There is only one instance.</remarks>
    /// </summary>
    [Export(typeof(FrequentSearchManager))]
    [PartMetadata("RootContainer", "")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class FrequentSearchManager : IPartImportsSatisfiedNotification, System.IDisposable
    {
        internal Dictionary<string, FrequentSearchItems> PaletteFrequentSearchItemsMap { get; private set; }

        /// <summary>
        /// Occurs after the associated part imports have been satisfied.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // The map exists only after imports are satisfied; GetFrequentSearchItems before then
            // throws.
            PaletteFrequentSearchItemsMap = new Dictionary<string, FrequentSearchItems>();
        }

        /// <summary>
        /// Gets the frequent search Items in specific palette.
        /// </summary>
        /// <param name="paletteIdentifier">The palette (category) identifier.</param>
        public FrequentSearchItems GetFrequentSearchItems(string paletteIdentifier)
        {
            FrequentSearchItems items;
            if (PaletteFrequentSearchItemsMap.TryGetValue(paletteIdentifier, out items))
            {
                return items;
            }
            else
            {
                // Each palette's items are created once, loading its stored preference on first
                // request.
                return PaletteFrequentSearchItemsMap[paletteIdentifier] = new FrequentSearchItems(paletteIdentifier);
            }
        }

        /// <summary>
        /// Dispose method for <see cref="FrequentSearchManager"/>.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Finalizer for <see cref="FrequentSearchManager"/>.
        /// </summary>
        ~FrequentSearchManager()
        {
            Dispose(false);
        }

        /// <summary>
        /// Preferences are saved only on an explicit Dispose; the finalizer path writes nothing.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (PaletteFrequentSearchItemsMap != null)
                {
                    foreach (FrequentSearchItems fsi in PaletteFrequentSearchItemsMap.Values)
                    {
                        fsi.RecordPreference();
                    }
                    // Clearing the map makes a second Dispose save nothing further.
                    PaletteFrequentSearchItemsMap = null;
                }
            }
        }
    }
}
