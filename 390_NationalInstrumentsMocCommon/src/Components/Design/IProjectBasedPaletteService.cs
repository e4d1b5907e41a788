using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Provides support for controlling what is displayed in the palette.
    /// </summary>
    public interface IProjectBasedPaletteService
    {
        /// <summary>
        /// Gets the palette contents for the given key.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="paletteKey">The palette key.</param>
        /// <returns>The content.</returns>
        Task<IEnumerable<PaletteElement>> GetPaletteContentAsync(Envoy envoy, PaletteKey paletteKey);

        /// <summary>
        /// Gets whether this plugin can create the palette categories and elements for the given palette Key.
        /// </summary>
        /// <param name="paletteKey">The palette key.</param>
        bool CanCreatePaletteContent(PaletteKey paletteKey);
    }
}
