using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// An abstract base class that loads Palette Editor Palettes based on component categories.
    /// </summary>
    public abstract class PaletteEditorComponentItemsLoader : IPaletteLoader
    {
        /// <inheritdoc />
        public bool IsStatic => false;

        /// <inheritdoc />
        public async Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette, Envoy envoyForPalette)
        {
            // Both delegates are fetched anew from the subclass on every call.
            var componentPaletteGenerator = new ComponentPaletteGenerator(palette, envoyForPalette, GetPaletteEntryCreationIsSupportedFunc(), GetPaletteEntryCreationFunc());
            var result = await componentPaletteGenerator.ConvertAsync();
            // The generator is attached only after ConvertAsync completes. If conversion throws,
            // the palette gets no generator service.
            palette.AttachService(componentPaletteGenerator);
            return result;
        }

        /// <summary>
        /// Gets the function that determines whether a palette entry creation function is supported by this palette.
        /// </summary>
        /// <returns>Y/N that a palette entry creation function is supported by this palette.</returns>
        public abstract Func<Envoy, bool> GetPaletteEntryCreationIsSupportedFunc();

        /// <summary>
        /// Gets the function used to create the palette entry.
        /// </summary>
        /// <returns>The palette entry creation function.</returns>
        public abstract Func<Envoy, PaletteEditorComponentCategory, Task> GetPaletteEntryCreationFunc();
    }
}
