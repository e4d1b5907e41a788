/*
 * Registers display information for the PCI GPIB catalog item entirely through attributes. The
 * empty class serves as the export type, and its base class's type argument,
 * DesktopGPIBPaletteCategory, places it in the palette category.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Gpib.Resources;
using NationalInstruments.Gpib.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Gpib.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Runtime.Versioning;

namespace NationalInstruments.Gpib.SystemDiagram
{
    /// <summary>
    /// The parts view and icon view share the same 24x24 resource. The display name is looked up by
    /// resource key rather than given as text.
    /// </summary>
    [ExportDisplayInfo(
        typeof(GpibPciDisplayInfo),
        typeof(GpibPciCatalogItem),
        DisplayNameResourceKey = "GpibDisplayName_Pci",
        SmallIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.Gpib.Design.Plugin;component/resources/gpibmodule_24x24.xml",
        Weight = 0.0)]
    [WithExampleIdentifierMetadata("{A9F16FD6-A392-4231-A865-3A9B40C32D53}")]
    public class GpibPciDisplayInfo : DisplayInfoExport<DesktopGPIBPaletteCategory>
    {
    }
}
