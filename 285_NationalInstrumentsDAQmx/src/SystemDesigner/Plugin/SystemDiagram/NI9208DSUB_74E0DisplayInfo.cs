/*
 * Supplies display metadata for NI9208DSUB_74E0CatalogItem through attributes on an empty
 * ICatalogMetadataAddendum class whose generic argument binds it to that item. Because the class
 * declares no members, its whole effect is declarative. The attributes give the palette name,
 * icons, the current-module palette category, weight, help key and example identifier, and
 * AddMetadataToCatalog points back at this class.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Context help passes "9208" exactly as the NI9208_7919 entry does, and the two calls differ
    /// only in their fourth argument: "DSUB" here, "SpringTerm" there. Weight .277 sits one step
    /// above that entry's .276. The three LicenseIdentifier values match those of the other
    /// current-module entries.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }),
     AddMetadataToCatalog(typeof(NI9208DSUB_74E0DisplayInfo)),
     WithPaletteDisplayInfoMetadata(typeof(NI9208DSUB_74E0DisplayInfo), "NI9208DSUB_74E0",
        SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Current_16x16.xml",
 PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Current_40x40.xml",
        ParentCategory = typeof(CSeriesCurrentPaletteCategory),
        Weight = .277),
     WithDiagramIconsMetadata(
        SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Current_40x40.xml",
 PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Current_24x24.xml",
        IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Current_40x40.xml"
        ),
     WithContextHelpMetadata("9208", "Model", "", "DSUB"),
     WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")
     ]
    public class NI9208DSUB_74E0DisplayInfo : ICatalogMetadataAddendum<NI9208DSUB_74E0CatalogItem>
    {
    }
}
