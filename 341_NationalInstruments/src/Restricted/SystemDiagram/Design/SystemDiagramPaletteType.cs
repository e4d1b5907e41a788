using NationalInstruments;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// The SystemDiagram palette type. To get the palette, use the SystemDiagramPaletteLoader palette loader.
    /// </summary>
    [ExportPaletteType(
        "SystemDiagram",
        "SystemDiagramPaletteType",
        typeof(NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings),
        "SystemDiagramPalette_DisplayName")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier",
        "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}")]
    public class SystemDiagramPaletteType : PaletteType
    {
    }
}
