/*
 * Supplies attribute-only display metadata for NIFD11637_7943CatalogItem, linked through the
 * ICatalogMetadataAddendum generic argument. The designer catalog reads the palette name, icons,
 * category, help key and example identifier from these attributes. The class has no fields, and
 * its only member is an empty constructor.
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
	/// This part uses the same two license identifiers and FieldDAQ icons as the other FD classes.
	/// It is the only entry here under strain, pressure and force, with weight .108.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",})]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIFD11637_7943DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIFD11637_7943DisplayInfo),
		"NIFD11637_7943",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_FieldDAQ_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_FieldDAQ_40x40.xml",
		ParentCategory = typeof(DesktopStrainPressureAndForcePaletteCategory),
		Weight = .108)]
	[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_FieldDAQ_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_FieldDAQ_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_FieldDAQ_160x160.xml"
	)]
	[WithContextHelpMetadata("FD-11637", "Model")]
	[WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NIFD11637_7943DisplayInfo :
		ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11637_7943CatalogItem>
    {
        // The empty constructor lets the container create the part with no arguments, and it sets
        // nothing.
        public NIFD11637_7943DisplayInfo()
        {
		}
	}
}
