/*
 * Attaches palette, icon, context-help, example and license metadata to twelve hardware catalog
 * items, with one empty addendum class for each item. None of the classes holds any code, so every
 * behavior comes from attributes. The generic argument of ICatalogMetadataAddendum ties each class
 * to the catalog item it describes, and AddMetadataToCatalog names the class itself, so that
 * class's own attributes are the ones applied. All twelve entries go into the same desktop
 * multifunction I/O palette category, and their Weight values rise by 0.001 in declaration order,
 * from 0.05 to 0.061. The classes share no state and need no call order.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Metadata for the 74FE catalog item. The palette key string matches the class name without
    /// its DisplayInfo suffix, as it does in every entry here, and the catalog item type uses the
    /// same prefix. The pack URIs are WPF resource references into the plugin assembly: a 16x16
    /// table-view icon, 40x40 palette and search icons, a 40x40 parts-view image and a 160x160
    /// screw-terminal icon-view image. The example identifier and the two-element LicenseIdentifier
    /// array are the same on all twelve classes. PartMetadata, from
    /// System.ComponentModel.Composition, attaches that array to the part under the
    /// LicenseIdentifier key.
    /// </summary>
    [AddMetadataToCatalog(typeof(GALTAVO6363_74FEDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6363_74FEDisplayInfo), "GALTAVO6363_74FE",SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml",PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",ParentCategory=typeof(SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory),Weight = 0.05)]
	[WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesScrewTerm_160x160.xml")]
    [WithContextHelpMetadata("USB-6363","Model","","ScrewTerm")]
    [WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [PartMetadata(name:"LicenseIdentifier",value:new[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}","{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class GALTAVO6363_74FEDisplayInfo : ICatalogMetadataAddendum<GALTAVO6363_74FECatalogItem>
    { }

	/// <summary>
	/// The BNC counterpart of the 74FE entry. Its context help passes the same model string with an
	/// empty third argument, and the fourth argument changes from the screw-terminal value to
	/// "BNC". The icon view switches to the BNC 160x160 image, while the table, palette, search and
	/// parts-view icons stay the same. Weight 0.051 comes directly after 0.05, keeping the three
	/// variants of this model next to each other in the weight sequence.
	/// </summary>
	[AddMetadataToCatalog(typeof(GALTAVO6363BNC_75DDDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6363BNC_75DDDisplayInfo), "GALTAVO6363BNC_75DD",SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml",PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",ParentCategory=typeof(SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory),Weight = 0.051)]
	[WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesBNC_160x160.xml")]	
	[WithContextHelpMetadata("USB-6363","Model","","BNC")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	[PartMetadata(name:"LicenseIdentifier",value:new[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}","{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class GALTAVO6363BNC_75DDDisplayInfo : ICatalogMetadataAddendum<GALTAVO6363BNC_75DDCatalogItem>
    { }

	/// <summary>
	/// The third variant of the same help model string, with "MassTerm" as the fourth help argument
	/// and the blue mass-termination image as the icon view. Across the 74FE, 75DD and 759E
	/// entries, only the catalog item type, the palette key, the weight (0.05, 0.051, 0.052), the
	/// help variant argument and the icon-view image differ. Every other attribute argument is
	/// identical.
	/// </summary>
	[AddMetadataToCatalog(typeof(GALTAVO6363MassTermination_759EDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO6363MassTermination_759EDisplayInfo), "GALTAVO6363MassTermination_759E",SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml",PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",ParentCategory=typeof(SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory),Weight = 0.052)]
	[WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesMassTermBlue_160x160.xml")]
	[WithContextHelpMetadata("USB-6363","Model","","MassTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	[PartMetadata(name:"LicenseIdentifier",value:new[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}","{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class GALTAVO6363MassTermination_759EDisplayInfo : ICatalogMetadataAddendum<GALTAVO6363MassTermination_759ECatalogItem>
    { }

	/// <summary>
	/// From this entry on, the help model string changes to a second model, which the next three
	/// entries share. This entry and the 7569 entry receive exactly the same context-help arguments
	/// and icon paths, including the screw-terminal icon-view image. Only the catalog item type,
	/// the palette key and the weight 0.053 tell them apart.
	/// </summary>
	[AddMetadataToCatalog(typeof(GALTAVO636632MS_7567DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO636632MS_7567DisplayInfo), "GALTAVO636632MS_7567",SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml",PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",ParentCategory=typeof(SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory),Weight = 0.053)]
	[WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesScrewTerm_160x160.xml")]
	[WithContextHelpMetadata("USB-6366","Model","","ScrewTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	[PartMetadata(name:"LicenseIdentifier",value:new[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}","{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	public class GALTAVO636632MS_7567DisplayInfo : ICatalogMetadataAddendum<GALTAVO636632MS_7567CatalogItem>
    { }

	/// <summary>
	/// Mirrors the 7567 entry argument for argument apart from its own catalog item, palette key
	/// and weight 0.054. Because both entries sit in the same parent category, their keys and
	/// weights are the only values that separate them there. Any change to one entry's help or icon
	/// metadata leaves the other unchanged unless it is edited as well.
	/// </summary>
	[AddMetadataToCatalog(typeof(GALTAVO636664MS_7569DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO636664MS_7569DisplayInfo), "GALTAVO636664MS_7569",SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml",PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",ParentCategory=typeof(SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory),Weight = 0.054)]
	[WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesScrewTerm_160x160.xml")]
	[WithContextHelpMetadata("USB-6366","Model","","ScrewTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	[PartMetadata(name:"LicenseIdentifier",value:new[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}","{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class GALTAVO636664MS_7569DisplayInfo : ICatalogMetadataAddendum<GALTAVO636664MS_7569CatalogItem>
    { }

	/// <summary>
	/// Pairs with the 75DD entry: both use the "BNC" help variant and the BNC 160x160 icon-view
	/// image. This entry passes the second help model string instead of the first. Weight 0.055
	/// places it after the two screw-terminal entries of the same model (0.053 and 0.054).
	/// </summary>
	[AddMetadataToCatalog(typeof(GALTAVO636664MSBNC_75DFDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO636664MSBNC_75DFDisplayInfo), "GALTAVO636664MSBNC_75DF",SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml",PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",ParentCategory=typeof(SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory),Weight = 0.055)]
	[WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesBNC_160x160.xml")]	
	[WithContextHelpMetadata("USB-6366","Model","","BNC")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	[PartMetadata(name:"LicenseIdentifier",value:new[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}","{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	public class GALTAVO636664MSBNC_75DFDisplayInfo : ICatalogMetadataAddendum<GALTAVO636664MSBNC_75DFCatalogItem>
    { }

	/// <summary>
	/// The mass-termination entry for the second model. It uses the same MassTermBlue icon-view
	/// image and "MassTerm" help variant as the 759E entry, with weight 0.056. It is the last entry
	/// whose context help passes four arguments with a connector variant in the fourth position.
	/// </summary>
	[AddMetadataToCatalog(typeof(GALTAVO636664MSMassTermination_75A1DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(GALTAVO636664MSMassTermination_75A1DisplayInfo), "GALTAVO636664MSMassTermination_75A1",SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml",PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",ParentCategory=typeof(SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory),Weight = 0.056)]
	[WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevicesMassTermBlue_160x160.xml")]	
	[WithContextHelpMetadata("USB-6366","Model","","MassTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	[PartMetadata(name:"LicenseIdentifier",value:new[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}","{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class GALTAVO636664MSMassTermination_75A1DisplayInfo : ICatalogMetadataAddendum<GALTAVO636664MSMassTermination_75A1CatalogItem>
    { }

    /// <summary>
    /// Still uses the USB device table, palette, search and parts-view icons, but its icon view is
    /// the one-sided white 160x160 image, which no other entry uses. Its context help uses the
    /// two-argument form, with no third or fourth value. Weight 0.057 makes it the last entry with
    /// the USB device icon set.
    /// </summary>
    [AddMetadataToCatalog(typeof(NImyDAQ_755BDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NImyDAQ_755BDisplayInfo), "NImyDAQ_755B",SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_USBDevices_16x16.xml",PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",ParentCategory=typeof(SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory),Weight = 0.057)]
	[WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_USBDevices_40x40.xml",PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_USBDevices_40x40.xml",IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/IconView_USBDevices1SidedWhite_160x160.xml")]	
	[WithContextHelpMetadata("myDAQ","Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
	[PartMetadata(name:"LicenseIdentifier",value:new[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}","{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	public class NImyDAQ_755BDisplayInfo : ICatalogMetadataAddendum<NImyDAQ_755BCatalogItem>
	{ }


    /// <summary>
    /// The first entry that uses the multifunction I/O icon set. Its parts-view image is 24x24
    /// instead of the 40x40 used above, and its icon view reuses the 40x40 palette image instead of
    /// a 160x160 picture. The parent category is still the same desktop multifunction I/O category.
    /// Context help uses the two-argument form, and the weight is 0.058.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI6220_70B0DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6220_70B0DisplayInfo), "NIPCI6220_70B0",SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_MultifunctionIO_16x16.xml",PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml",ParentCategory=typeof(SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory),Weight = 0.058)]
	[WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml",PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_MultifunctionIO_24x24.xml",IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PCI-6220", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [PartMetadata(name:"LicenseIdentifier",value:new[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}","{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NIPCI6220_70B0DisplayInfo : ICatalogMetadataAddendum<NIPCI6220_70B0CatalogItem>
    { }

    /// <summary>
    /// Same multifunction I/O icon paths as the 70B0 entry. Its context help goes back to the
    /// four-argument form, with an empty third argument and "VHDCI" as the variant. Weight is
    /// 0.059.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI6221_70AFDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6221_70AFDisplayInfo), "NIPCI6221_70AF",SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_MultifunctionIO_16x16.xml",PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml",ParentCategory=typeof(SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory),Weight = 0.059)]
	[WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml",PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_MultifunctionIO_24x24.xml",IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PCI-6221", "Model", "", "VHDCI")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [PartMetadata(name:"LicenseIdentifier",value:new[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}","{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NIPCI6221_70AFDisplayInfo : ICatalogMetadataAddendum<NIPCI6221_70AFCatalogItem>
    { }

    /// <summary>
    /// Shares its help model string with the 70AF entry and is told apart only by the "DSUB"
    /// variant argument and its own catalog item and key. Weight is written as 0.06, which equals
    /// 0.060 and keeps the 0.001 step between 0.059 and 0.061. In this entry's diagram-icons
    /// attribute, a space follows the comma before IconViewIconPath. That space has no effect on
    /// the named argument.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI622137pin_71BCDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI622137pin_71BCDisplayInfo), "NIPCI622137pin_71BC",SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_MultifunctionIO_16x16.xml",PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml",ParentCategory=typeof(SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory),Weight = 0.06)]
	[WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml",PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_MultifunctionIO_24x24.xml", IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PCI-6221", "Model", "", "DSUB")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [PartMetadata(name:"LicenseIdentifier",value:new[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}","{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NIPCI622137pin_71BCDisplayInfo : ICatalogMetadataAddendum<NIPCI622137pin_71BCCatalogItem>
    { }

    /// <summary>
    /// The last entry, with the two-argument help form and the multifunction I/O icon set. Its
    /// weight of 0.061 is the highest in the file and closes the sequence that starts at 0.05:
    /// twelve entries give 0.05 + 11 × 0.001 = 0.061.
    /// </summary>
    [AddMetadataToCatalog(typeof(NIPCI6224_70F2DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPCI6224_70F2DisplayInfo), "NIPCI6224_70F2",SmallIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_MultifunctionIO_16x16.xml",PaletteIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml",ParentCategory=typeof(SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory),Weight = 0.061)]
	[WithDiagramIconsMetadata(SearchIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml",PartsViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_MultifunctionIO_24x24.xml",IconViewIconPath = @"pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_MultifunctionIO_40x40.xml")]
    [WithContextHelpMetadata("PCI-6224", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    [PartMetadata(name:"LicenseIdentifier",value:new[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}","{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NIPCI6224_70F2DisplayInfo : ICatalogMetadataAddendum<NIPCI6224_70F2CatalogItem>
    { }
}
