/*
 * Declares twelve empty classes whose only content is their attributes. Each implements
 * ICatalogMetadataAddendum for one catalog item type and attaches license, palette, icon,
 * context-help and example metadata to it. Each block names the same entry three times:
 * AddMetadataToCatalog takes the class's own type, WithPaletteDisplayInfoMetadata repeats that
 * type with a display name string, and the interface's generic argument names the matching catalog
 * item. There is no executable code, no shared state and no call order. Apart from those names,
 * the Weight is the only argument that differs between blocks, stepping up by 0.001 from block to
 * block.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	/// <summary>
	/// The first block sets the pattern the other eleven copy: six attributes on an empty class,
	/// with Weight 0.462 as the start of the series. Only the type name, the display name string,
	/// the generic argument and the Weight change from block to block. The license array, the icon
	/// paths, the parent category, the help flags and the example identifier are repeated verbatim.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
	[AddMetadataToCatalog(typeof(GALTAVO6356128MS_7565DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO6356128MS_7565DisplayInfo), "GALTAVO6356128MS_7565", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.462)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6356128MS_7565DisplayInfo : ICatalogMetadataAddendum<GALTAVO6356128MS_7565CatalogItem>
	{
	}

	/// <summary>
	/// The type passed to AddMetadataToCatalog, the type in WithPaletteDisplayInfoMetadata, the
	/// name string and the generic argument all follow one pattern here: the class name is the
	/// string plus DisplayInfo, and the catalog item type is the string plus CatalogItem. When this
	/// block is copied to add an entry, update all four together. Otherwise one class's attributes
	/// refer to another entry's type or name.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
	[AddMetadataToCatalog(typeof(GALTAVO6356128MSRTSI_7566DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO6356128MSRTSI_7566DisplayInfo), "GALTAVO6356128MSRTSI_7566", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.463)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6356128MSRTSI_7566DisplayInfo : ICatalogMetadataAddendum<GALTAVO6356128MSRTSI_7566CatalogItem>
	{
	}

	/// <summary>
	/// PartMetadata comes from System.ComponentModel.Composition and attaches a named value to the
	/// part, here the key LicenseIdentifier with a two-element string array. Every block passes the
	/// same two identifiers in the same order, and each attribute builds its own array literal.
	/// Changing the license data for all entries therefore means editing all twelve blocks.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
	[AddMetadataToCatalog(typeof(GALTAVO636632MSRTSI_7568DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO636632MSRTSI_7568DisplayInfo), "GALTAVO636632MSRTSI_7568", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.464)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO636632MSRTSI_7568DisplayInfo : ICatalogMetadataAddendum<GALTAVO636632MSRTSI_7568CatalogItem>
	{
	}

	/// <summary>
	/// The icon arguments are WPF pack URIs that resolve to XML resources under
	/// Resources/NineGridImages in the component assembly named in the path. PaletteIconPath and
	/// SearchIconPath point at the same Palette resource. The parts view and icon view use their
	/// own resources. All twelve blocks share these exact paths.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
	[AddMetadataToCatalog(typeof(GALTAVO636664MSRTSI_756ADisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO636664MSRTSI_756ADisplayInfo), "GALTAVO636664MSRTSI_756A", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.465)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO636664MSRTSI_756ADisplayInfo : ICatalogMetadataAddendum<GALTAVO636664MSRTSI_756ACatalogItem>
	{
	}

	/// <summary>
	/// ParentCategory is the same DAQmxHiddenPaletteCategory type in every block, so all twelve
	/// entries get the same parent. The Weight here is worked out as 0.462 + 4 × 0.001 = 0.466.
	/// Because it is the fifth value in the series, any new entry inserted before it would need a
	/// value not already taken.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
	[AddMetadataToCatalog(typeof(GALTAVO6366128MS_756BDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO6366128MS_756BDisplayInfo), "GALTAVO6366128MS_756B", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.466)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6366128MS_756BDisplayInfo : ICatalogMetadataAddendum<GALTAVO6366128MS_756BCatalogItem>
	{
	}

	/// <summary>
	/// WithContextHelpMetadata receives the same two strings, "Suppressed" and "Model", in every
	/// block. WithExampleIdentifierMetadata receives one identical identifier string throughout. As
	/// a result, all twelve entries carry the same help and example metadata and differ only in
	/// name and Weight.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
	[AddMetadataToCatalog(typeof(GALTAVO6366128MSRTSI_756CDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO6366128MSRTSI_756CDisplayInfo), "GALTAVO6366128MSRTSI_756C", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.467)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6366128MSRTSI_756CDisplayInfo : ICatalogMetadataAddendum<GALTAVO6366128MSRTSI_756CCatalogItem>
	{
	}

	/// <summary>
	/// The name suffix jumps here from 756C to 7599, but the Weight moves on by a single step, from
	/// 0.467 to 0.468. So the Weight series follows the order in which the blocks are declared, not
	/// the hexadecimal suffix in the names. Keep that in mind when deciding where a new block goes
	/// and which Weight it receives.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
	[AddMetadataToCatalog(typeof(GALTAVO6341OEM_7599DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO6341OEM_7599DisplayInfo), "GALTAVO6341OEM_7599", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.468)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6341OEM_7599DisplayInfo : ICatalogMetadataAddendum<GALTAVO6341OEM_7599CatalogItem>
	{
	}

	/// <summary>
	/// The class body is empty and adds no members. The generic argument of
	/// ICatalogMetadataAddendum is the only thing in the type declaration that links this metadata
	/// to GALTAVO6343OEM_759ACatalogItem. The attributes above carry everything else, so changes to
	/// this entry are made in the attribute arguments.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
	[AddMetadataToCatalog(typeof(GALTAVO6343OEM_759ADisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO6343OEM_759ADisplayInfo), "GALTAVO6343OEM_759A", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.469)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6343OEM_759ADisplayInfo : ICatalogMetadataAddendum<GALTAVO6343OEM_759ACatalogItem>
	{
	}

	/// <summary>
	/// The Weight 0.47 is written with two decimals where the others use three. As a double literal
	/// it equals 0.470, so the series stays unbroken: 0.469 in the previous block, 0.47 here, and
	/// 0.471 in the next. Writing it as 0.470 would not change its value.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
	[AddMetadataToCatalog(typeof(GALTAVO6361OEM_759BDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO6361OEM_759BDisplayInfo), "GALTAVO6361OEM_759B", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.47)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6361OEM_759BDisplayInfo : ICatalogMetadataAddendum<GALTAVO6361OEM_759BCatalogItem>
	{
	}

	/// <summary>
	/// SmallIconPath points at the TableView resource, which its file name marks as 16x16.
	/// IconViewIconPath uses the IconView resource, marked 160x160, and the other three paths use
	/// 40x40 resources. These sizes come from the file names as written, and no attribute takes a
	/// separate size argument.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
	[AddMetadataToCatalog(typeof(GALTAVO6363OEM_759CDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO6363OEM_759CDisplayInfo), "GALTAVO6363OEM_759C", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.471)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6363OEM_759CDisplayInfo : ICatalogMetadataAddendum<GALTAVO6363OEM_759CCatalogItem>
	{
	}

	/// <summary>
	/// The names go from 759C to 759F here with no 759D or 759E block in between, yet the Weight
	/// still steps by exactly 0.001, from 0.471 to 0.472. The gaps in the name suffixes are not
	/// reflected as gaps in the Weight series.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
	[AddMetadataToCatalog(typeof(GALTAVO635632MSOEM_759FDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO635632MSOEM_759FDisplayInfo), "GALTAVO635632MSOEM_759F", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.472)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO635632MSOEM_759FDisplayInfo : ICatalogMetadataAddendum<GALTAVO635632MSOEM_759FCatalogItem>
	{
	}

	/// <summary>
	/// This final block closes the series at 0.473, which is 0.462 + 11 × 0.001 for the twelfth
	/// block counted from zero offset. A thirteenth block that continues the same pattern would
	/// take 0.474. It would also repeat the license array, the icon paths, the parent category, the
	/// help strings and the example identifier unchanged.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" })]
	[AddMetadataToCatalog(typeof(GALTAVO636664MSOEM_75A0DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(GALTAVO636664MSOEM_75A0DisplayInfo), "GALTAVO636664MSOEM_75A0", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_GenericImage_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", ParentCategory = typeof(DAQmxHiddenPaletteCategory), Weight = 0.473)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_GenericImage_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_GenericImage_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_GenericImage_160x160.xml")]
	[WithContextHelpMetadata("Suppressed", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO636664MSOEM_75A0DisplayInfo : ICatalogMetadataAddendum<GALTAVO636664MSOEM_75A0CatalogItem>
	{
	}
}
