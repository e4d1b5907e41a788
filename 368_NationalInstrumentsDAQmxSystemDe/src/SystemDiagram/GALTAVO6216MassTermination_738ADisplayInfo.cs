/*
 * Provides catalog display metadata for GALTAVO6216MassTermination_738ACatalogItem, with the class
 * left empty so that all behaviour comes from its attributes. ICatalogMetadataAddendum, closed
 * over that item type, links these attributes to that item. The same class is referenced by typeof
 * in AddMetadataToCatalog and in WithPaletteDisplayInfoMetadata. The palette name argument repeats
 * the item's base name, "GALTAVO6216MassTermination_738A". Any display change is a change to an
 * attribute argument.
 */
using System.ComponentModel.Composition;

using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(GALTAVO6216MassTermination_738ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6216MassTermination_738ADisplayInfo),
        "GALTAVO6216MassTermination_738A",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopMultifunctionIOPaletteCategory),
        Weight = 0.060)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
                              PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
                              IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesMassTermWhite_160x160.xml")]
    [WithContextHelpMetadata("USB-6216", "Model", "", "MassTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]

    public class GALTAVO6216MassTermination_738ADisplayInfo : ICatalogMetadataAddendum<GALTAVO6216MassTermination_738ACatalogItem>
    {
    }
}
