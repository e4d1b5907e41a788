/*
 * Declares twelve classes with empty bodies, so their whole effect comes from their attributes.
 * Each class attaches palette, icon, context-help, example and licence metadata to the catalog
 * item type given as its ICatalogMetadataAddendum type argument. PartMetadata comes from the
 * composition library and tags the part with a keyed value. The first six classes share
 * sound-and-vibration icons and parent category, and the last six share strain-and-bridge icons
 * and the strain, pressure and force category. Every class carries the same two licence
 * identifiers and the same example identifier, and Weight rises by 0.001 per class from 0.287 to
 * 0.298 in declaration order.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using PaletteCategories = NationalInstruments.SystemDiagram.Design;
 
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// This class sets the pattern the other eleven follow. PartMetadata stores both identifier
    /// strings as one array under the LicenseIdentifier key. AddMetadataToCatalog and
    /// WithPaletteDisplayInfoMetadata both name this class itself through typeof. The palette name
    /// "NI9231_7931" is the class name without its DisplayInfo suffix, matching the
    /// NI9231_7931CatalogItem type argument, so renaming one of these needs the others renamed to
    /// stay consistent. Context help uses the two-argument form with "9231" and "Model".
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9231_7931DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9231_7931DisplayInfo), "NI9231_7931", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SoundAndVibration_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml", ParentCategory = typeof(PaletteCategories.CSeriesSoundAndVibrationPaletteCategory), Weight = 0.287)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SoundAndVibration_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("9231", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9231_7931DisplayInfo : ICatalogMetadataAddendum<NI9231_7931CatalogItem>
    {
    }

    /// <summary>
    /// Shares model "9232" with the next class. The two differ in palette name, catalog item type,
    /// Weight (0.288 against 0.289) and the fourth context-help argument, which is "ScrewTerm" here
    /// and "BNC" there, each passed after an empty verbatim string. That fourth argument is the
    /// only context-help value telling the two apart, so dropping it would give both classes
    /// identical context-help metadata.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9232_7559DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9232_7559DisplayInfo), "NI9232_7559", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SoundAndVibration_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml", ParentCategory = typeof(PaletteCategories.CSeriesSoundAndVibrationPaletteCategory), Weight = 0.288)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SoundAndVibration_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("9232", "Model", @"", "ScrewTerm")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9232_7559DisplayInfo : ICatalogMetadataAddendum<NI9232_7559CatalogItem>
    {
    }

    /// <summary>
    /// Its icon paths and parent category are identical to the previous class. Only the palette
    /// name, the catalog item type, Weight 0.289 and the "BNC" context-help argument differ. All
    /// pack URIs use the WPF application authority with three commas and point into the same plugin
    /// assembly's Resources/NineGridImages folder.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9232BNC_7868DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9232BNC_7868DisplayInfo), "NI9232BNC_7868", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SoundAndVibration_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml", ParentCategory = typeof(PaletteCategories.CSeriesSoundAndVibrationPaletteCategory), Weight = 0.289)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SoundAndVibration_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("9232", "Model", @"", "BNC")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9232BNC_7868DisplayInfo : ICatalogMetadataAddendum<NI9232BNC_7868CatalogItem>
    {
    }

    /// <summary>
    /// Uses two-argument context help with "9234", like the 9231 class. SearchIconPath and
    /// IconViewIconPath reuse the 40x40 palette image, PartsViewIconPath takes a 24x24 image and
    /// SmallIconPath a 16x16 table-view image. Every class in this file splits its icon paths the
    /// same way.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9234_7263DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9234_7263DisplayInfo), "NI9234_7263", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SoundAndVibration_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml", ParentCategory = typeof(PaletteCategories.CSeriesSoundAndVibrationPaletteCategory), Weight = 0.29)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SoundAndVibration_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("9234", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9234_7263DisplayInfo : ICatalogMetadataAddendum<NI9234_7263CatalogItem>
    {
    }

    /// <summary>
    /// Although the class name contains BNC, its context help is the two-argument form with "9250"
    /// only, while the 9232 BNC class adds a connector argument. Weight 0.291 sits between its
    /// neighbours' values of 0.290 and 0.292.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9250BNC_77ECDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9250BNC_77ECDisplayInfo), "NI9250BNC_77EC", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SoundAndVibration_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml", ParentCategory = typeof(PaletteCategories.CSeriesSoundAndVibrationPaletteCategory), Weight = 0.291)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SoundAndVibration_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("9250", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9250BNC_77ECDisplayInfo : ICatalogMetadataAddendum<NI9250BNC_77ECCatalogItem>
    {
    }

    /// <summary>
    /// Last entry with sound-and-vibration icons and CSeriesSoundAndVibrationPaletteCategory, at
    /// Weight 0.292. The palette name "NI9251MiniXLR_77EB" again copies the class name minus
    /// DisplayInfo and the catalog item type name minus CatalogItem. Context help is "9251" with
    /// "Model" and no connector argument.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9251MiniXLR_77EBDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9251MiniXLR_77EBDisplayInfo), "NI9251MiniXLR_77EB", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_SoundAndVibration_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml", ParentCategory = typeof(PaletteCategories.CSeriesSoundAndVibrationPaletteCategory), Weight = 0.292)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_SoundAndVibration_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_SoundAndVibration_40x40.xml")]
    [WithContextHelpMetadata("9251", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9251MiniXLR_77EBDisplayInfo : ICatalogMetadataAddendum<NI9251MiniXLR_77EBCatalogItem>
    {
    }
    
    /// <summary>
    /// First of the six strain-and-bridge entries: every icon path switches from SoundAndVibration
    /// images to StrainAndBridge ones, and ParentCategory becomes
    /// CSeriesStrainPressureAndForcePaletteCategory. Weight keeps counting on to 0.293. Context
    /// help for "9218" adds "LEMO" as the fourth argument, pairing with "DSUB" in the next class.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9218_777ADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9218_777ADisplayInfo), "NI9218_777A", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_StrainAndBridge_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_StrainAndBridge_40x40.xml", ParentCategory = typeof(PaletteCategories.CSeriesStrainPressureAndForcePaletteCategory), Weight = 0.293)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_StrainAndBridge_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_StrainAndBridge_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_StrainAndBridge_40x40.xml")]
    [WithContextHelpMetadata("9218", "Model", @"", "LEMO")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9218_777ADisplayInfo : ICatalogMetadataAddendum<NI9218_777ACatalogItem>
    {
    }

    /// <summary>
    /// Same model "9218" as the previous class, with identical icons and category. It is
    /// distinguished by Weight 0.294, the "DSUB" context-help argument, its own palette name and
    /// its catalog item type. A further variant of the same model would need its own fourth
    /// argument to stay distinguishable in context-help metadata.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9218DSUB_7779DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9218DSUB_7779DisplayInfo), "NI9218DSUB_7779", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_StrainAndBridge_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_StrainAndBridge_40x40.xml", ParentCategory = typeof(PaletteCategories.CSeriesStrainPressureAndForcePaletteCategory), Weight = 0.294)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_StrainAndBridge_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_StrainAndBridge_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_StrainAndBridge_40x40.xml")]
    [WithContextHelpMetadata("9218", "Model", @"", "DSUB")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9218DSUB_7779DisplayInfo : ICatalogMetadataAddendum<NI9218DSUB_7779CatalogItem>
    {
    }

    /// <summary>
    /// Two-argument context help for "9219" at Weight 0.295. The licence and example identifier
    /// strings are literal copies of those in every other class. Changing them for this item means
    /// editing only this class's attributes, while changing them for all items means editing all
    /// twelve.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9219_72CADisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9219_72CADisplayInfo), "NI9219_72CA", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_StrainAndBridge_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_StrainAndBridge_40x40.xml", ParentCategory = typeof(PaletteCategories.CSeriesStrainPressureAndForcePaletteCategory), Weight = 0.295)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_StrainAndBridge_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_StrainAndBridge_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_StrainAndBridge_40x40.xml")]
    [WithContextHelpMetadata("9219", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9219_72CADisplayInfo : ICatalogMetadataAddendum<NI9219_72CACatalogItem>
    {
    }

    /// <summary>
    /// Strain-and-bridge entry for "9235" at Weight 0.296 with no connector argument. Apart from
    /// the model string, palette name, Weight and catalog item type, its attributes match those of
    /// the 9236 class that follows.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9235_7381DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9235_7381DisplayInfo), "NI9235_7381", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_StrainAndBridge_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_StrainAndBridge_40x40.xml", ParentCategory = typeof(PaletteCategories.CSeriesStrainPressureAndForcePaletteCategory), Weight = 0.296)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_StrainAndBridge_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_StrainAndBridge_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_StrainAndBridge_40x40.xml")]
    [WithContextHelpMetadata("9235", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9235_7381DisplayInfo : ICatalogMetadataAddendum<NI9235_7381CatalogItem>
    {
    }
    
    /// <summary>
    /// Entry for "9236" at Weight 0.297. ParentCategory is reached through the PaletteCategories
    /// alias declared among the using directives, so the category types resolve in that aliased
    /// namespace rather than needing their full name here.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9236_7382DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9236_7382DisplayInfo), "NI9236_7382", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_StrainAndBridge_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_StrainAndBridge_40x40.xml", ParentCategory = typeof(PaletteCategories.CSeriesStrainPressureAndForcePaletteCategory), Weight = 0.297)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_StrainAndBridge_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_StrainAndBridge_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_StrainAndBridge_40x40.xml")]
    [WithContextHelpMetadata("9236", "Model")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9236_7382DisplayInfo : ICatalogMetadataAddendum<NI9236_7382CatalogItem>
    {
    }

    /// <summary>
    /// Final entry with the highest Weight, 0.298, so a class appended after it would continue the
    /// rising sequence only if given a larger value. Context help passes "9237", "Model", an empty
    /// verbatim string and "RJ50", the same four-argument form used by the 9232 and 9218 variants.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [AddMetadataToCatalog(typeof(NI9237_7285DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NI9237_7285DisplayInfo), "NI9237_7285", SmallIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/TableView_StrainAndBridge_16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_StrainAndBridge_40x40.xml", ParentCategory = typeof(PaletteCategories.CSeriesStrainPressureAndForcePaletteCategory), Weight = 0.298)]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_StrainAndBridge_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/PartsView_StrainAndBridge_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.DAQmx.SystemDesigner.Nxg.Plugin;component/Resources/NineGridImages/Palette_StrainAndBridge_40x40.xml")]
    [WithContextHelpMetadata("9237", "Model", @"", "RJ50")]
	[WithExampleIdentifierMetadata("{EE8EDE88-C28E-409E-9B02-C4F4F630848C}")]
    public class NI9237_7285DisplayInfo : ICatalogMetadataAddendum<NI9237_7285CatalogItem>
    {
    }
}
