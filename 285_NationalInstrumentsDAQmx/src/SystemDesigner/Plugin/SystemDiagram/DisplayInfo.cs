/*
 * Registers display metadata for a set of catalog items and declares one palette category,
 * entirely through attributes on classes whose bodies are empty. Each ...DisplayInfo class
 * implements ICatalogMetadataAddendum for one catalog item type, and that generic argument is the
 * only link in code between the metadata and the item it describes. AddMetadataToCatalog names the
 * class itself, and WithPaletteDisplayInfoMetadata repeats that type as its first argument, so a
 * rename must change the declaration and both attribute arguments together. Weight values run as
 * one series from 0.372 to 0.384 in steps of 0.001 across every declaration here, including the
 * hidden category.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Xml.Linq;
using NationalInstruments.Design;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    // Lists three license identifier constants under the "LicenseIdentifier" key; ten of the
    // twelve items here carry these same three, while NI9469_75EBDisplayInfo and
    // NISCB100_44CDisplayInfo carry two each, so this array must be checked whenever a declaration
    // is copied. NI9485_72BEDisplayInfo uses the digital output images, while the other items
    // under CSeriesDigitalIOPaletteCategory use the digital I/O images. The pack URIs name XML
    // resources inside the plugin assembly, so their assembly segment must match that assembly.
    // Search and icon view reuse the 40x40 palette image.
    [PartMetadata("LicenseIdentifier", new string[] { NationalInstruments.SystemDesignerLayer.Constants.SystemDesignerLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.DiagramEditorLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.SctLicenseIdentifier })]
    [AddMetadataToCatalog(typeof(NI9485_72BEDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9485_72BEDisplayInfo),
        "NI9485_72BE",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalOutput_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",
        ParentCategory = typeof(CSeriesDigitalIOPaletteCategory),
        Weight = 0.372
        )]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalOutput_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalOutput_40x40.xml"
        )]
    [WithContextHelpMetadata("9485", "Model"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9485_72BEDisplayInfo : ICatalogMetadataAddendum<NI9485_72BECatalogItem>
    {
    }

    /// <summary>
    /// NI9344_77E6DisplayInfo follows the common digital I/O pattern: a 16x16 table view image, a
    /// 24x24 parts view image, and the 40x40 palette image reused for search and icon view. Its
    /// weight of 0.373 is one step after NI9485_72BEDisplayInfo. The help key is the model number
    /// with "Model" as the second argument, and the example identifier string is the same value
    /// that every item in this file passes.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { NationalInstruments.SystemDesignerLayer.Constants.SystemDesignerLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.DiagramEditorLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.SctLicenseIdentifier })]
    [AddMetadataToCatalog(typeof(NI9344_77E6DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9344_77E6DisplayInfo),
        "NI9344_77E6",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml",
        ParentCategory = typeof(CSeriesDigitalIOPaletteCategory),
        Weight = 0.373)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml"
        )]
    [WithContextHelpMetadata("9344", "Model"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9344_77E6DisplayInfo : ICatalogMetadataAddendum<NI9344_77E6CatalogItem>
    {
    }

    // NI9375_7338DisplayInfo and the next declaration pass the same "9375" help key, so the third
    // and fourth arguments of WithContextHelpMetadata, an empty string and "SpringTerm" here, are
    // what separate their help entries; the other items pass only two arguments. As elsewhere in
    // the file, the palette display key equals the class name without its "DisplayInfo" suffix.
    [PartMetadata("LicenseIdentifier", new string[] { NationalInstruments.SystemDesignerLayer.Constants.SystemDesignerLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.DiagramEditorLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.SctLicenseIdentifier })]
    [AddMetadataToCatalog(typeof(NI9375_7338DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9375_7338DisplayInfo),
        "NI9375_7338",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml",
        ParentCategory = typeof(CSeriesDigitalIOPaletteCategory),
        Weight = 0.374)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml"
        )]
    [WithContextHelpMetadata("9375", "Model", "", "SpringTerm"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9375_7338DisplayInfo : ICatalogMetadataAddendum<NI9375_7338CatalogItem>
    {
    }

    // NI9375DSUB_7578DisplayInfo shares the "9375" help key with NI9375_7338DisplayInfo and
    // differs only in its fourth help argument, "DSUB"; making that argument equal to "SpringTerm"
    // would give the two items identical help arguments. Apart from its own types, display key and
    // weight, its attributes match the other digital I/O items.
    [PartMetadata("LicenseIdentifier", new string[] { NationalInstruments.SystemDesignerLayer.Constants.SystemDesignerLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.DiagramEditorLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.SctLicenseIdentifier })]
    [AddMetadataToCatalog(typeof(NI9375DSUB_7578DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9375DSUB_7578DisplayInfo),
        "NI9375DSUB_7578",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml",
        ParentCategory = typeof(CSeriesDigitalIOPaletteCategory),
        Weight = 0.375)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml"
        )]
    [WithContextHelpMetadata("9375", "Model", "", "DSUB"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9375DSUB_7578DisplayInfo : ICatalogMetadataAddendum<NI9375DSUB_7578CatalogItem>
    {
    }

    /// <summary>
    /// NI9401_7165DisplayInfo uses the two-argument help form, the common digital I/O icon set and
    /// weight 0.376; only its types, display key, help key and weight differ from
    /// NI9344_77E6DisplayInfo.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { NationalInstruments.SystemDesignerLayer.Constants.SystemDesignerLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.DiagramEditorLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.SctLicenseIdentifier })]
    [AddMetadataToCatalog(typeof(NI9401_7165DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9401_7165DisplayInfo),
        "NI9401_7165",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml",
        ParentCategory = typeof(CSeriesDigitalIOPaletteCategory),
        Weight = 0.376)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml"
        )]
    [WithContextHelpMetadata("9401", "Model"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9401_7165DisplayInfo : ICatalogMetadataAddendum<NI9401_7165CatalogItem>
    {
    }

    /// <summary>
    /// NI9402_7337DisplayInfo keeps the same pattern at weight 0.377; its types, display key, help
    /// key and weight are the only values that differ from its neighbours.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { NationalInstruments.SystemDesignerLayer.Constants.SystemDesignerLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.DiagramEditorLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.SctLicenseIdentifier })]
    [AddMetadataToCatalog(typeof(NI9402_7337DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9402_7337DisplayInfo),
        "NI9402_7337",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml",
        ParentCategory = typeof(CSeriesDigitalIOPaletteCategory),
        Weight = 0.377)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml"
        )]
    [WithContextHelpMetadata("9402", "Model"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9402_7337DisplayInfo : ICatalogMetadataAddendum<NI9402_7337CatalogItem>
    {
    }

    /// <summary>
    /// NI9403_72BFDisplayInfo is the last item under CSeriesDigitalIOPaletteCategory in this file,
    /// at weight 0.378; the declaration after it moves to a different parent category and image
    /// set.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { NationalInstruments.SystemDesignerLayer.Constants.SystemDesignerLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.DiagramEditorLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.SctLicenseIdentifier })]
    [AddMetadataToCatalog(typeof(NI9403_72BFDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9403_72BFDisplayInfo),
        "NI9403_72BF",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_DigitalIO_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml",
        ParentCategory = typeof(CSeriesDigitalIOPaletteCategory),
        Weight = 0.378)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_DigitalIO_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_DigitalIO_40x40.xml"
        )]
    [WithContextHelpMetadata("9403", "Model"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9403_72BFDisplayInfo : ICatalogMetadataAddendum<NI9403_72BFCatalogItem>
    {
    }

    // NI9361_777FDisplayInfo sits under CSeriesCounterIOPaletteCategory and uses the counter and
    // timer images in all five icon slots. It keeps the same size pattern as the digital items:
    // 16x16 for table view, 24x24 for parts view, and 40x40 for palette, search and icon view.
    [PartMetadata("LicenseIdentifier", new string[] { NationalInstruments.SystemDesignerLayer.Constants.SystemDesignerLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.DiagramEditorLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.SctLicenseIdentifier })]
    [AddMetadataToCatalog(typeof(NI9361_777FDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NI9361_777FDisplayInfo),
        "NI9361_777F",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_CounterAndTimer_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml",
        ParentCategory = typeof(CSeriesCounterIOPaletteCategory),
        Weight = 0.379)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_CounterAndTimer_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_CounterAndTimer_40x40.xml"
        )]
    [WithContextHelpMetadata("9361", "Model"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9361_777FDisplayInfo : ICatalogMetadataAddendum<NI9361_777FCatalogItem>
    {
    }

    /// <summary>
    /// NI9469_75EBDisplayInfo lists only DiagramEditorLicenseIdentifier and SctLicenseIdentifier
    /// and leaves out SystemDesignerLicenseIdentifier, which every item before it lists, so its
    /// LicenseIdentifier metadata is the narrower set. It is the only item under
    /// CSeriesSynchronizationPaletteCategory here and uses the synchronization images. Its palette
    /// attribute arguments are indented one level less than elsewhere, which has no effect on their
    /// meaning.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { NationalInstruments.SystemDesignerLayer.Constants.DiagramEditorLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.SctLicenseIdentifier })]
    [AddMetadataToCatalog(typeof(NI9469_75EBDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
    typeof(NI9469_75EBDisplayInfo),
    "NI9469_75EB",
    SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Synchronization_16x16.xml",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Synchronization_40x40.xml",
    ParentCategory = typeof(CSeriesSynchronizationPaletteCategory),
    Weight = 0.380)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Synchronization_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Synchronization_24x24.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Synchronization_40x40.xml"
        )]
    [WithContextHelpMetadata("9469", "Model"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9469_75EBDisplayInfo : ICatalogMetadataAddendum<NI9469_75EBCatalogItem>
    {
    }

    /// <summary>
    /// DAQmxHiddenPaletteCategory is exported as a palette category through ExportPaletteCategory
    /// and IPaletteCategoryExport rather than as a catalog addendum. It therefore has no
    /// PartMetadata license list, no ParentCategory and no small icon, and sets only a display key,
    /// a palette icon and a weight. That weight of 0.381 falls inside the running series, between
    /// the synchronization item and the accessories. Its display key "Hidden" matches the local
    /// name of the XName below.
    /// </summary>
    [ExportPaletteCategory(typeof(DAQmxHiddenPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(
        typeof(DAQmxHiddenPaletteCategory),
        "Hidden",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_GenericImage_40x40.xml",
        Weight = 0.381)]
    public class DAQmxHiddenPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Builds a static XName from the local name "Hidden" and a fixed namespace URI. XName.Get
        /// returns atomized instances, so any other XName.Get call with the same two strings yields
        /// a reference-equal object. Changing either string changes the name that any code matching
        /// on this field will compare against.
        /// </summary>
        public static readonly XName Name = XName.Get("Hidden", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");
    }

    /// <summary>
    /// NISCB68_44ADisplayInfo begins the accessory items, which differ from the modules above in
    /// three ways. ParentCategory is NotInPaletteCategory, the help key is the shared word
    /// "Accessory" rather than a model number, and the parts view image is 16x16 instead of 24x24.
    /// All three accessories pass identical help and example arguments, so only their types,
    /// display keys, weights and license lists differ.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { NationalInstruments.SystemDesignerLayer.Constants.SystemDesignerLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.DiagramEditorLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.SctLicenseIdentifier })]
    [AddMetadataToCatalog(typeof(NISCB68_44ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NISCB68_44ADisplayInfo),
        "NISCB68_44A",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.382)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml"
        )]
    [WithContextHelpMetadata("Accessory", "Model"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NISCB68_44ADisplayInfo : ICatalogMetadataAddendum<NISCB68_44ACatalogItem>
    {
    }

    /// <summary>
    /// NISCB100_44CDisplayInfo lists only SystemDesignerLicenseIdentifier and SctLicenseIdentifier
    /// and leaves out DiagramEditorLicenseIdentifier, the reverse of the gap in
    /// NI9469_75EBDisplayInfo. Its other attributes match the other accessories apart from its own
    /// types, display key and weight of 0.383.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { NationalInstruments.SystemDesignerLayer.Constants.SystemDesignerLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.SctLicenseIdentifier })]
    [AddMetadataToCatalog(typeof(NISCB100_44CDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NISCB100_44CDisplayInfo),
        "NISCB100_44C",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.383)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml"
        )]
    [WithContextHelpMetadata("Accessory", "Model"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NISCB100_44CDisplayInfo : ICatalogMetadataAddendum<NISCB100_44CCatalogItem>
    {
    }

    /// <summary>
    /// NICB68LP_454DisplayInfo ends the weight series at 0.384, so the next value at the 0.001
    /// spacing would be 0.385. It carries the full three-identifier license list and uses the same
    /// accessory icons, category and help key as NISCB68_44ADisplayInfo.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { NationalInstruments.SystemDesignerLayer.Constants.SystemDesignerLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.DiagramEditorLicenseIdentifier, NationalInstruments.SystemDesignerLayer.Constants.SctLicenseIdentifier })]
    [AddMetadataToCatalog(typeof(NICB68LP_454DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(NICB68LP_454DisplayInfo),
        "NICB68LP_454",
        SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/TableView_Accessory_16x16.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        ParentCategory = typeof(NotInPaletteCategory),
        Weight = 0.384)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/PartsView_Accessory_16x16.xml",
        IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Plugin;component/NineGridImages/Palette_Accessory_40x40.xml"
        )]
    [WithContextHelpMetadata("Accessory", "Model"), WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NICB68LP_454DisplayInfo : ICatalogMetadataAddendum<NICB68LP_454CatalogItem>
    {
    }
}
