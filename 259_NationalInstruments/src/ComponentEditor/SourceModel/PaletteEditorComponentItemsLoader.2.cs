using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Loader for the source components in a design-time palette.
    /// </summary>
    public abstract class PaletteEditorComponentItemsLoader : IPaletteLoader
    {
        /// <summary>
        /// Whether the loader is static.
        /// </summary>
        public bool IsStatic => false;

        /// <summary>
        /// Gets known component palette entries from the given envoy.
        /// </summary>
        /// <param name="palette">The palette for which to get entries.</param>
        /// <param name="envoyForPalette">The envoy that requests palette entries.</param>
        /// <returns>Returns an awaitable list of palette elements.</returns>
        public async Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette, Envoy envoyForPalette)
        {
            // The generator subscribes to dirty-state changes of the owning component definition
            // as it is built, so entries can be rebuilt after a save.
            var generator = new ComponentPaletteGenerator(palette, envoyForPalette, GetPaletteEntryCreationIsSupportedFunction(), GetPaletteEntryCreationFunction());
            // Passing false returns the elements without adding them to the palette's top element;
            // the caller receives them as this loader's result.
            var result = await generator.ConvertAsync(false);
            // The generator's dirty-state listener is weak, so it needs a strong reference to keep
            // refreshing. Attaching it to the palette keeps it with the palette.
            palette.AttachService(generator);
            return result;
        }

        /// <summary>
        /// Returns a function that determines whether palette entry creation
        /// is supported for a given palette envoy.
        /// </summary>
        /// <returns>
        /// Returns the function that determines whether palette entry creation
        /// is supported for a given palette envoy.
        /// </returns>
        public abstract Func<Envoy, bool> GetPaletteEntryCreationIsSupportedFunction();

        /// <summary>
        /// Returns a function for creating a palette entry.
        /// </summary>
        /// <returns>
        /// Returns a function for creating a palette entry.
        /// </returns>
        public abstract Func<Envoy, PaletteEditorComponentCategory, Task> GetPaletteEntryCreationFunction();
    }
}
