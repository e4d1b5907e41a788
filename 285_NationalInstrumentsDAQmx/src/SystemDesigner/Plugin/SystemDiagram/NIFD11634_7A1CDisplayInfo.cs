/*
 * Registers palette, icon, help and example metadata for NIFD11634_7A1CCatalogItem on an empty
 * class through attributes. The catalog picks it up through AddMetadataToCatalog, and the
 * interface's generic argument pairs it with that item. The class has no runtime behavior beyond
 * being constructed.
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
	/// This part keeps the FieldDAQ two-identifier license list and image set. It is still placed
	/// under sound-and-vibration rather than a FieldDAQ-specific category. Its weight of .103 is
	/// the lowest among the five sound-and-vibration entries here.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}",})]
    [NationalInstruments.SourceModel.AddMetadataToCatalog(typeof(NIFD11634_7A1CDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NIFD11634_7A1CDisplayInfo),
		"NIFD11634_7A1C",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_FieldDAQ_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_FieldDAQ_40x40.xml",
		ParentCategory = typeof(DesktopSoundAndVibrationPaletteCategory),
		Weight = .103)]
	[WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_FieldDAQ_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_FieldDAQ_40x40.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_FieldDAQ_160x160.xml"
	)]
	[WithContextHelpMetadata("FD-11634", "Model")]
	[WithExampleIdentifierMetadataAttribute("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class NIFD11634_7A1CDisplayInfo :
		ICatalogMetadataAddendum<NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.NIFD11634_7A1CCatalogItem>
    {
        // The constructor is parameterless and performs no work. The attributes above carry all of
        // the information this part contributes.
        public NIFD11634_7A1CDisplayInfo()
        {
		}
	}
}
