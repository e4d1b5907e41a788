using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    // Written new (declared in no part): the glyph drawn for a terminal of a border node (the stacked structures' tunnels
    // draw their inner terminals' glyphs), its data type's diagram glyph from 405's stock diagram resources; none when the
    // type has none or the view model is not in a host.
    internal static class TerminalGlyphExtensions
    {
        /// <summary>Gets the glyphs of a terminal shown by a view model.</summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="viewModel">The view model that draws it.</param>
        /// <returns>The data type's glyph, or none.</returns>
        public static IEnumerable<RenderData> GetGlyphData(this Terminal terminal, ViewElementViewModel viewModel)
        {
            var resources = viewModel.Host?.GetSharedExportedValue<StockDiagramUIResources>();
            var glyph = resources?.GetDataTypeGlyph(viewModel, terminal.DataType, viewModel.EditControl?.WindowZoom ?? 1, ImageResolutions.Automatic);
            return glyph == null ? Enumerable.Empty<RenderData>() : new RenderData[] { glyph };
        }
    }
}
