/*
 * Supplies the catalog display metadata for the GALTAVO635632MS_7561 item entirely through
 * attributes on a memberless class that implements ICatalogMetadataAddendum for
 * GALTAVO635632MS_7561CatalogItem. The palette key string and both typeof arguments repeat that
 * stem, so they must be kept in step with the generic argument.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The license metadata is an array of two identifiers. Weight 0.090 sits between the 6353
    /// entry at 0.089 and the BNC counterpart at 0.091. The help key is "USB-6356" with the
    /// "ScrewTerm" variant, paired with the screw-terminal icon-view image, and the example
    /// identifier matches the one on every other entry here.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
    [AddMetadataToCatalog(typeof(GALTAVO635632MS_7561DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO635632MS_7561DisplayInfo), "GALTAVO635632MS_7561",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory), Weight = 0.090)]
    [WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesScrewTerm_160x160.xml"
        )]
    [WithContextHelpMetadata("USB-6356", "Model", "", "ScrewTerm")]
    [WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO635632MS_7561DisplayInfo : ICatalogMetadataAddendum<GALTAVO635632MS_7561CatalogItem>
    {
    }
}
