/*
 * Binds attribute-only display metadata to NIFD11613_7941CatalogItem through the
 * ICatalogMetadataAddendum generic argument. The catalog gathers the attributes to build the
 * palette entry, the search, parts-view and icon-view images, the help lookup and the example
 * reference. No code runs beyond construction.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	/// <summary>
	/// This part has the same two license identifiers as the other FieldDAQ-icon classes. It falls
	/// in the temperature category with weight .109, ahead of the .11 and .111 used by the other
	/// temperature entries here. All of its icons come from the FieldDAQ image set.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",})]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIFD11613_7941DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIFD11613_7941DisplayInfo),
		"NIFD11613_7941",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_FieldDAQ_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_FieldDAQ_40x40.xml",
		ParentCategory = typeof(DesktopTemperaturePaletteCategory),
		Weight = .109)]
	[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_FieldDAQ_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_FieldDAQ_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_FieldDAQ_160x160.xml"
	)]
	[WithContextHelpMetadata("FD-11613", "Model")]
	[WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NIFD11613_7941DisplayInfo :
		ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11613_7941CatalogItem>
    {
        // The constructor does nothing and takes no arguments. This is the form the container
        // needs in order to create the part without imports.
        public NIFD11613_7941DisplayInfo()
        {
		}
	}
}
