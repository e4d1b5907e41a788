/*
 * Describes the designer presentation of NIFD11614_79FFCatalogItem purely through attributes. The
 * generic argument of ICatalogMetadataAddendum names the item this metadata augments. Aside from
 * the values passed to its attributes, the class matches the other FieldDAQ classes here, so
 * display changes are limited to those values.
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
	/// This part uses the two-identifier license list and the FieldDAQ icons. It is placed in the
	/// temperature category with weight .11, which sorts numerically between the .109 of NIFD11613
	/// and the .111 of NIUSBTC01.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",})]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIFD11614_79FFDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIFD11614_79FFDisplayInfo),
		"NIFD11614_79FF",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_FieldDAQ_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_FieldDAQ_40x40.xml",
		ParentCategory = typeof(DesktopTemperaturePaletteCategory),
		Weight = .11)]
	[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_FieldDAQ_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_FieldDAQ_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_FieldDAQ_160x160.xml"
	)]
	[WithContextHelpMetadata("FD-11614", "Model")]
	[WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NIFD11614_79FFDisplayInfo :
		ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11614_79FFCatalogItem>
    {
        // The constructor is empty. With no members or injected dependencies, the part can be
        // created without arguments.
        public NIFD11614_79FFDisplayInfo()
        {
		}
	}
}
