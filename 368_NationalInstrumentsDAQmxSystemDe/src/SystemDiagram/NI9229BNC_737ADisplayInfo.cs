/*
 * Declares the license, palette, icon, context-help and example metadata for the
 * NI9229BNC_737ACatalogItem type, using attributes on an empty class that implements
 * ICatalogMetadataAddendum of that type. The class has no members, so changing this entry means
 * changing only attribute arguments. Its license and example identifiers are the same in every
 * display-info class shown here.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.DAQmx.SystemDesigner;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// PartMetadata is the MEF attribute that attaches a named value to the part, here an array of
    /// two identifiers. Weight 0.336 is the lowest of the sibling weights, which run from 0.336 to
    /// 0.347 in steps of 0.001. The icons are WPF pack URIs into the plugin assembly, and the
    /// search and icon-view icons reuse the 40x40 palette image.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9229BNC_737ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9229BNC_737ADisplayInfo),"NI9229BNC_737A", ParentCategory = typeof(CSeriesVoltagePaletteCategory), Weight = 0.336, SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_Voltage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithDiagramIconsMetadata(PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_Voltage_24x24.xml", SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_Voltage_40x40.xml")]
    [WithContextHelpMetadata("9229","Model","","BNC")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9229BNC_737ADisplayInfo : ICatalogMetadataAddendum<NI9229BNC_737ACatalogItem>
    {
    }
}
