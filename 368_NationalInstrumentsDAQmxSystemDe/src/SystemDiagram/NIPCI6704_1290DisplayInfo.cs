/*
 * Carries attributes alone, assigning SM.NIPCI6704_1290CatalogItem, via ICatalogMetadataAddendum,
 * to DesktopVoltagePaletteCategory with the SignalGeneration icon set, which no other file here
 * uses, plus a context-help key and the common example identifier.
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
    /// At Weight 0.115 this has the highest weight in the twelve files and follows the three NIFD
    /// voltage entries (0.112 to 0.114). The license identifier is a plain string, as in the other
    /// NIPCI files and NIUSBTC01_74B7. Following the NIPCI pattern, PartsViewIconPath uses a 24x24
    /// resource and IconViewIconPath reuses the 40x40 palette image. Renaming the class updates the
    /// typeof arguments but not the "NIPCI6704_1290" palette name.
    /// </summary>
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [AddMetadataToCatalog(typeof(NIPCI6704_1290DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6704_1290DisplayInfo), "NIPCI6704_1290",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SignalGeneration_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml",
        ParentCategory = typeof(DesktopVoltagePaletteCategory), Weight = 0.115)]
    [WithDiagramIconsMetadata(
       SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml",
       PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SignalGeneration_24x24.xml",
       IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SignalGeneration_40x40.xml"
       )]
    [WithContextHelpMetadata("PCI-6704", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NIPCI6704_1290DisplayInfo : ICatalogMetadataAddendum<SM.NIPCI6704_1290CatalogItem>
    {
    }
}
