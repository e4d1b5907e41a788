using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Represents extended information about a system designer palette item.
    /// </summary>
    public interface IModifySystemDocumentPaletteContent
    {
        /// <summary>
        /// Gets an entry that may be added to the system designer palette, or null of the palette element should not appear.
        /// </summary>
        PaletteElement Modify(PaletteElement paletteElement, Envoy paletteEnvoy, Envoy paletteItemEnvoy, string paletteName);
    }
}
