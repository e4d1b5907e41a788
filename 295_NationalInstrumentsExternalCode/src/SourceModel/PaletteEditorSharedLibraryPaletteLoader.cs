using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Generates PaletteEditor versions of the external library definitions.
    /// </summary>
    [ExportPaletteLoader("PaletteEditor")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    [ExcludedIfKeyword("Fpga")]
    [PartMetadata("RootContainer", "")]
    internal class PaletteEditorSharedLibraryPaletteLoader : PaletteEditorExternalLibraryPaletteLoader
    {
    }
}
