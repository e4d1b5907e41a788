using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.ExternalCode.SourceModel;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    /// <summary>
    /// Export and import used to make this PaletteLoader available through MEF
    /// </summary>
    [ExportPaletteLoader("PaletteEditor")]
    [PartMetadata("ExportIdentifier", @"ProductLevel:Elemental")]
    [ExcludedIfKeyword("Fpga")]
    public class PaletteEditorJSLibraryPaletteLoader : PaletteEditorExternalLibraryPaletteLoader
    {
    }
}
