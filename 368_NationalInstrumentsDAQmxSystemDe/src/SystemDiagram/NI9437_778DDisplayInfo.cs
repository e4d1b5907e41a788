/*
 * Attaches catalog and designer metadata to NI9437_778DCatalogItem purely through attributes; the
 * class has no members, and its ICatalogMetadataAddendum generic argument names the item the
 * metadata belongs to. The attributes give a context-help key, license identifiers, catalog
 * registration, palette placement and icons, diagram icons and an example identifier, so any
 * change is made by editing attribute arguments.
 */
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Help key carries only model "9437" and "Model"; AddMetadataToCatalog is given just the type
    /// with no second argument, and the palette name "NI9437_778D" matches the class prefix, with
    /// digital-input icons under CSeriesDigitalIOPaletteCategory.
    /// </summary>
    [WithContextHelpMetadata("9437", "Model")]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9437_778DDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9437_778DDisplayInfo), "NI9437_778D", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalInput_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalInput_40x40.xml", ParentCategory = typeof(CSeriesDigitalIOPaletteCategory), Weight = 0.368)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalInput_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalInput_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalInput_24x24.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9437_778DDisplayInfo : ICatalogMetadataAddendum<NI9437_778DCatalogItem>
    {
        // Empty and parameterless, so creating an instance sets no state.
        public NI9437_778DDisplayInfo()
        {
        }
    }
}
