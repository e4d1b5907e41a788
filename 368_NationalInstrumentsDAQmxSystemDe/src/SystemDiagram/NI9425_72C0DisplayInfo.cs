/*
 * Attaches catalog and designer metadata to NI9425_72C0CatalogItem purely through attributes; the
 * class has no members, and its ICatalogMetadataAddendum generic argument names the item the
 * metadata belongs to. The attributes give a context-help key, license identifiers, catalog
 * registration, palette placement and icons, diagram icons and an example identifier, so any
 * change is made by editing attribute arguments.
 */
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.PartModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Resources;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Help key is model "9425" with variant "DSUB" after an empty third argument; the palette name
    /// "NI9425_72C0" matches the class and item-type prefix, digital-input icons are used, and
    /// search and icon view share the 40x40 palette image while the parts view uses a 24x24 one.
    /// </summary>
    [WithContextHelpMetadata("9425", "Model", "", "DSUB")]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9425_72C0DisplayInfo), null)]
    [WithPaletteDisplayInfoMetadata(typeof(NI9425_72C0DisplayInfo), "NI9425_72C0", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_DigitalInput_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalInput_40x40.xml", ParentCategory = typeof(CSeriesDigitalIOPaletteCategory), Weight = 0.363)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalInput_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_DigitalInput_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_DigitalInput_24x24.xml")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9425_72C0DisplayInfo : ICatalogMetadataAddendum<NI9425_72C0CatalogItem>
    {
        // Empty and parameterless, so creating an instance sets no state.
        public NI9425_72C0DisplayInfo()
        {
        }
    }
}
