/*
 * An empty class whose attributes attach catalog, palette, diagram-icon, context-help and example
 * metadata to SM.GALTAVO4431_744FCatalogItem, the type named in its ICatalogMetadataAddendum type
 * argument, so all of its content lives in the attribute list.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using SM = NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;



namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// The license identifier is wrapped in a one-element string array, so this metadata value is a
    /// string[], as in the NIFD files, rather than the plain string the NIPCI and NIUSBTC files
    /// pass. The palette name "GALTAVO4431_744F" is an ordinary literal, so renaming the class
    /// updates every typeof but leaves this string unchanged. Weight 0.106 is one of four distinct
    /// values (0.104 to 0.107) given to DesktopSoundAndVibrationPaletteCategory entries in these
    /// files.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(GALTAVO4431_744FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO4431_744FDisplayInfo), "GALTAVO4431_744F",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        ParentCategory = typeof(DesktopSoundAndVibrationPaletteCategory), Weight = 0.106)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesBNC_160x160.xml"
        )]
    [WithContextHelpMetadata("USB-4431", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class GALTAVO4431_744FDisplayInfo : ICatalogMetadataAddendum<SM.GALTAVO4431_744FCatalogItem>
    {
    }
}
