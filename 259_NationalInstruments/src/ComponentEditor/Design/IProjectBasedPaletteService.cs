using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Interface for Project based palette service.
    /// </summary>
    /// <remarks>
    /// Normally, our software API model is that we scan the hard drive on startup, and that 
    /// any callers merely work with the device model. However, in rare cases, we do encounter
    /// a need for an ad-hoc hard drive access to find software artifacts of the given type. These
    /// APIs were migrated from the project provider project item service.
    /// </remarks>
    public interface IProjectBasedPaletteService
    {
        /// <summary>
        /// Gets the palette content asynchronously.
        /// </summary>
        /// <param name="envoy">The associated project for the selected envoy.</param>
        /// <param name="paletteKey">The palette key type.</param>
        /// <returns>An IEnumerable containing the requested items.</returns>
        Task<IEnumerable<PaletteElement>> GetPaletteContentAsync(Envoy envoy, PaletteKey paletteKey);

        /// <summary>
        /// Determines if the app can create palette content for the given palette key.
        /// This method determines whether there's a provider for the requested palette.
        /// </summary>
        /// <param name="paletteKey">The palette key type.</param>
        /// <returns>True if the app can create palette content for the requested palette key.</returns>
        bool CanCreatePaletteContent(PaletteKey paletteKey);
    }
}
