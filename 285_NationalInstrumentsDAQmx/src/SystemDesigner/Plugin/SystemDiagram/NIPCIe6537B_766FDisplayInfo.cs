/*
 * Binds palette, diagram icon, help and example metadata to the NIPCIe6537B_766F catalog item
 * through attributes on an empty class. That item is chosen by implementing
 * ICatalogMetadataAddendum for it.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// This is the only entry here under the desktop digital I/O category, and it uses the digital
    /// I/O image set with a weight of 0.152. Context help is keyed by "OEM" rather than by a model
    /// name as in the other files. The part metadata lists the same two license identifiers as the
    /// PCI entries.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NIPCIe6537B_766FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
         typeof(NIPCIe6537B_766FDisplayInfo),
        "NIPCIe6537B_766F",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml",
        ParentCategory = typeof(DesktopDigitalIOPaletteCategory),
        Weight = 0.152)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml")]
    [WithContextHelpMetadata("OEM", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPCIe6537B_766FDisplayInfo : ICatalogMetadataAddendum<NIPCIe6537B_766FCatalogItem>
    {
    }
}
