/*
 * Twelve empty classes each tie one catalog item type, given as the generic argument of
 * ICatalogMetadataAddendum, to a stack of attributes that hold its display data. None of the
 * classes has members, so whatever reads these attributes does all the work. Every class repeats
 * the same license identifier, example identifier, parent palette category and small, palette,
 * search and parts-view icons. They differ only in the name string, Weight, icon-view image and
 * context-help arguments. Weight rises by 0.001 in declaration order, from 0.068 to 0.079. The
 * icon-view image follows the last context-help argument: BNC entries use the BNC image, and
 * ScrewTerm and MassTerm entries use the Legacy image.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.DataManagement;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
	/// <summary>
	/// AddMetadataToCatalog and WithPaletteDisplayInfoMetadata both name this same class through
	/// typeof, and the string after it is the class name without the DisplayInfo suffix. A rename
	/// must therefore touch all three places, and the generic argument on the class line must still
	/// name the matching catalog item. Weight 0.068 is the lowest value in the set. The last
	/// context-help argument is BNC, which matches the BNC icon-view image chosen here.
	/// </summary>
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6229BNC_7346DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6229BNC_7346DisplayInfo), "GALTAVO6229BNC_7346", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory), Weight = 0.068)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesBNC_160x160.xml")]
	[WithContextHelpMetadata("USB-6229", "Model", "", "BNC")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6229BNC_7346DisplayInfo : ICatalogMetadataAddendum<GALTAVO6229BNC_7346CatalogItem>
	{
	}

	/// <summary>
	/// PartMetadata is the MEF attribute from System.ComponentModel.Composition, so it adds the
	/// LicenseIdentifier key and its value to this part's metadata. Every class here carries the
	/// same value. Weight 0.069 sits one step above the class before it. Context help ends in
	/// ScrewTerm, and the icon view uses the Legacy image rather than the BNC one.
	/// </summary>
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6251_7252DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6251_7252DisplayInfo), "GALTAVO6251_7252", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory), Weight = 0.069)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesLegacy_160x160.xml")]
	[WithContextHelpMetadata("USB-6251", "Model", "", "ScrewTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6251_7252DisplayInfo : ICatalogMetadataAddendum<GALTAVO6251_7252CatalogItem>
	{
	}

	// This entry has the same model string as the ScrewTerm entry above and differs from it only
	// in the name string, Weight 0.07 and a last context-help argument of MassTerm. Its icon view
	// stays on the Legacy image, the same as that entry. The third context-help argument is an
	// empty string in all twelve classes.
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6251MassTermination_72A0DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6251MassTermination_72A0DisplayInfo), "GALTAVO6251MassTermination_72A0", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory), Weight = 0.07)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesLegacy_160x160.xml")]
	[WithContextHelpMetadata("USB-6251", "Model", "", "MassTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6251MassTermination_72A0DisplayInfo : ICatalogMetadataAddendum<GALTAVO6251MassTermination_72A0CatalogItem>
	{
	}

	/// <summary>
	/// SearchIconPath repeats PaletteIconPath in this class and in every other one. Changing one
	/// palette image without the other makes the search result look different from the palette
	/// entry. Weight is 0.071. The last context-help argument is BNC, so the icon view uses the BNC
	/// image, like the first class in the set.
	/// </summary>
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6251BNC_7347DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6251BNC_7347DisplayInfo), "GALTAVO6251BNC_7347", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory), Weight = 0.071)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesBNC_160x160.xml")]
	[WithContextHelpMetadata("USB-6251", "Model", "", "BNC")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6251BNC_7347DisplayInfo : ICatalogMetadataAddendum<GALTAVO6251BNC_7347CatalogItem>
	{
	}

	/// <summary>
	/// Each icon path is a WPF pack URI. It resolves at run time to a resource inside the assembly
	/// named before ";component". The compiler never checks these strings, so renaming the resource
	/// file or the assembly breaks the lookup only when the icon is loaded. Weight is 0.072, and
	/// ScrewTerm pairs with the Legacy icon-view image.
	/// </summary>
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6255_732DDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6255_732DDisplayInfo), "GALTAVO6255_732D", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory), Weight = 0.072)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesLegacy_160x160.xml")]
	[WithContextHelpMetadata("USB-6255", "Model", "", "ScrewTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6255_732DDisplayInfo : ICatalogMetadataAddendum<GALTAVO6255_732DCatalogItem>
	{
	}

	// The example identifier passed to WithExampleIdentifierMetadata is the same string in all
	// twelve classes, so every entry points to one shared example. Weight 0.073 follows the
	// ScrewTerm entry with the same model string. The last context-help argument is MassTerm, and
	// the icon view uses the Legacy image.
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6255MassTermination_732EDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6255MassTermination_732EDisplayInfo), "GALTAVO6255MassTermination_732E", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory), Weight = 0.073)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesLegacy_160x160.xml")]
	[WithContextHelpMetadata("USB-6255", "Model", "", "MassTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6255MassTermination_732EDisplayInfo : ICatalogMetadataAddendum<GALTAVO6255MassTermination_732ECatalogItem>
	{
	}

	/// <summary>
	/// ParentCategory is the same desktop multifunction I/O palette category type for every class.
	/// Weight is therefore the only value that sets these entries apart within that category, and
	/// each value appears once. This class takes 0.074. With ScrewTerm as the last context-help
	/// argument, the icon view uses the Legacy image.
	/// </summary>
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6259_7253DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6259_7253DisplayInfo), "GALTAVO6259_7253", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory), Weight = 0.074)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesLegacy_160x160.xml")]
	[WithContextHelpMetadata("USB-6259", "Model", "", "ScrewTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6259_7253DisplayInfo : ICatalogMetadataAddendum<GALTAVO6259_7253CatalogItem>
	{
	}

	/// <summary>
	/// This is the third and last class whose context help ends in BNC, and like the other two it
	/// uses the BNC icon-view image. Weight is 0.075. Its name string, its typeof targets and the
	/// catalog item in its generic argument all carry the same suffix as the class name. Keeping
	/// them aligned keeps this metadata attached to the right catalog item.
	/// </summary>
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6259BNC_7348DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6259BNC_7348DisplayInfo), "GALTAVO6259BNC_7348", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory), Weight = 0.075)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesBNC_160x160.xml")]
	[WithContextHelpMetadata("USB-6259", "Model", "", "BNC")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6259BNC_7348DisplayInfo : ICatalogMetadataAddendum<GALTAVO6259BNC_7348CatalogItem>
	{
	}

	// Weight 0.076 continues the 0.001 step from the BNC entry above. MassTerm here again selects
	// the Legacy icon-view image. The small icon in the table view and the 40x40 palette icon are
	// the same resources used by the other eleven classes.
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6259MassTermination_72A1DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6259MassTermination_72A1DisplayInfo), "GALTAVO6259MassTermination_72A1", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory), Weight = 0.076)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesLegacy_160x160.xml")]
	[WithContextHelpMetadata("USB-6259", "Model", "", "MassTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6259MassTermination_72A1DisplayInfo : ICatalogMetadataAddendum<GALTAVO6259MassTermination_72A1CatalogItem>
	{
	}

	/// <summary>
	/// This class starts a new model string, with ScrewTerm as the last context-help argument and
	/// the Legacy icon-view image. Weight 0.077 keeps the rising order used through the rest of the
	/// file. Like every class here, its body is empty, and it exists only to carry its attributes
	/// and to name its catalog item type.
	/// </summary>
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6281_733FDisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6281_733FDisplayInfo), "GALTAVO6281_733F", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory), Weight = 0.077)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesLegacy_160x160.xml")]
	[WithContextHelpMetadata("USB-6281", "Model", "", "ScrewTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6281_733FDisplayInfo : ICatalogMetadataAddendum<GALTAVO6281_733FCatalogItem>
	{
	}

	// This is the MassTerm partner of the entry above. It shares that entry's model string and
	// icon set and differs only in the last context-help argument, the name string and Weight
	// 0.078. The generic argument on the class line names the MassTermination catalog item with
	// the same suffix as this class.
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6281MassTermination_7340DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6281MassTermination_7340DisplayInfo), "GALTAVO6281MassTermination_7340", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory), Weight = 0.078)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesLegacy_160x160.xml")]
	[WithContextHelpMetadata("USB-6281", "Model", "", "MassTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6281MassTermination_7340DisplayInfo : ICatalogMetadataAddendum<GALTAVO6281MassTermination_7340CatalogItem>
	{
	}

	/// <summary>
	/// Weight 0.079 is the highest value in the file, so a new entry added after this one would
	/// take 0.08 to keep the 0.001 step. The last context-help argument is ScrewTerm, which pairs
	/// with the Legacy icon-view image. The license and example identifiers match those of every
	/// other class.
	/// </summary>
	[PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[AddMetadataToCatalog(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6289_7343DisplayInfo))]
	[WithPaletteDisplayInfoMetadata(typeof(NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram.GALTAVO6289_7343DisplayInfo), "GALTAVO6289_7343", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_USBDevices_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory), Weight = 0.079)]
	[WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_USBDevices_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_USBDevices_40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/IconView_USBDevicesLegacy_160x160.xml")]
	[WithContextHelpMetadata("USB-6289", "Model", "", "ScrewTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	public class GALTAVO6289_7343DisplayInfo : ICatalogMetadataAddendum<GALTAVO6289_7343CatalogItem>
	{
	}
}
