/*
 * Declares, entirely through attributes, how NI9234_7263CatalogItem is licensed, placed in the
 * palette, drawn in the diagram, linked to help and tied to an example. The empty class exists to
 * carry those attributes, to be referenced by typeof in two of them, and to implement
 * ICatalogMetadataAddendum for this one catalog item. The help attribute uses the shorter
 * two-argument form, with only a model number and "Model".
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	// PartMetadata stores the three GUID strings under LicenseIdentifier, exactly as on every
	// sibling class. The palette identifier "NI9234_7263" goes under
	// CSeriesSoundAndVibrationPaletteCategory with Weight 0.290. The small, palette, search,
	// parts-view and icon-view paths all come from the SoundAndVibration set, and three of them
	// point at the same 40x40 palette file. The context help attribute gets "9234" and "Model"
	// with no further arguments.
	[PartMetadata("LicenseIdentifier", new[] {
	                  "{9C23D3B6-4526-4651-9815-13ED5BB616EB}",    
	                  "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
	                  "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	[AddMetadataToCatalog(typeof(NI9234_7263DisplayInfo))]
	[WithPaletteDisplayInfoMetadataAttribute(typeof(NI9234_7263DisplayInfo),
	                                         "NI9234_7263",
	                                         SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_SoundAndVibration_16x16.xml",
						PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
                        ParentCategory = typeof(CSeriesSoundAndVibrationPaletteCategory),
                        Weight = 0.290
	)]
	[WithDiagramIconsMetadataAttribute(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml",
	    PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_SoundAndVibration_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_SoundAndVibration_40x40.xml"
	)]
	[WithContextHelpMetadata("9234", "Model")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NI9234_7263DisplayInfo : ICatalogMetadataAddendum<NI9234_7263CatalogItem>
	{
	}
}
