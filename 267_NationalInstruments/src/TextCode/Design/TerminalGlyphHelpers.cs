using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Design
{
    // Written new (declared in no part): the glyph drawn on a text code node's terminal variable, its data type's diagram
    // glyph from 405's stock diagram resources (none when the type has none or the view model is not in a host).
    internal static class TerminalGlyphHelpers
    {
        /// <summary>Gets the glyphs of a variable shown by a view model.</summary>
        /// <param name="viewModel">The variable's view model.</param>
        /// <param name="variable">The variable.</param>
        /// <returns>The data type's glyph, or none.</returns>
        public static IEnumerable<RenderData> GetGlyphData(ViewElementViewModel viewModel, Variable variable)
        {
            var resources = viewModel.Host?.GetSharedExportedValue<StockDiagramUIResources>();
            var glyph = resources?.GetDataTypeGlyph(viewModel, variable.DataType, viewModel.EditControl?.WindowZoom ?? 1, ImageResolutions.Automatic);
            return glyph == null ? Enumerable.Empty<RenderData>() : new RenderData[] { glyph };
        }
    }
}
