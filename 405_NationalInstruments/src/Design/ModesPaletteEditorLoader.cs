/*
 * Supplies the contents of the "ModesPaletteEditor" palette on request. Each request builds a
 * fresh project observer for the given envoy and returns that observer's root category as the
 * palette's only element. Because IsStatic is false, the palette contents can change after
 * loading.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The Modes Palette Editor Loader
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    [ExportPaletteLoader("ModesPaletteEditor")]
    public sealed class ModesPaletteEditorLoader : IPaletteLoader
    {
        private ModesPaletteEditorProjectObserver _projectObserver;

        /// <inheritdoc/>
        public bool IsStatic
        {
            get { return false; }
        }
       
        /// <inheritdoc/>
        public Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette, Envoy envoyForPalette)
        {
            // Each call replaces the stored observer with a new one.
            _projectObserver = new ModesPaletteEditorProjectObserver(envoyForPalette);
            // The result is already complete; no asynchronous work is done.
            return Task.FromResult<IEnumerable<PaletteElement>>(new[] { _projectObserver.PaletteCategory });
        }
    }
}
