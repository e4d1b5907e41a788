using System.Linq;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette
{
    /// <summary>
    /// Extensions for <see cref="LocalPaletteSearchProvider"/>.
    /// </summary>
    public static class PaletteSearchProviderExtensions
	{
        /// <summary>
        /// Gets the LocalPaletteSearchProvider instance, or null if none is found.
        /// </summary>
        /// <param name="host">Composition host.</param>
        /// <returns>The LocalPaletteSearchProvider instance, or null if none is found.</returns>
        public static LocalPaletteSearchProvider GetPaletteSearchProvider(this ICompositionHost host)
        {
            // Each export is NonShared, so every call creates a new provider instance; only the
            // first export is used.
            var exportedProvider = host.GetExports<LocalPaletteSearchProvider>().FirstOrDefault();
            return exportedProvider != null ? exportedProvider.Value : null;
        }
	}
}
