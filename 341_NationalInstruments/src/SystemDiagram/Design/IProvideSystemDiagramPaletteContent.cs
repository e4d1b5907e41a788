using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// This interface is from the <see cref="NationalInstruments.Shell.PaletteExportPlugin"/>
    /// </summary>
    public interface IProvideSystemDiagramPaletteContent
    {
        /// <summary>
        /// Returns the palette elements contributed to the palette named by paletteName.
        /// </summary>
        IEnumerable<PaletteElement> GetPaletteElements(string paletteName);
    }
}
