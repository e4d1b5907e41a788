using System.Collections.Generic;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MetaDiagram.Design
{
    /// <summary>
    /// Represents content that can contribute to a palette where more than one item is created per envoy.
    /// </summary>
    public interface IEnvoyBackedPaletteContent
    {
        /// <summary>
        /// Gets the elements that should appear in the palettes for the given envoy.
        /// </summary>
        IEnumerable<PaletteElement> GetPaletteElements(string paletteName, IFacadeBackedPaletteManager paletteManager);
    }
}
