/*
 * Registers display metadata for a set of power supply catalog items, one empty class per model,
 * so each model appears in the power supplies palette category with icons, a palette position and
 * a context help key. Each class carries all of its data in attributes: AddMetadataToCatalog names
 * the class itself, and implementing ICatalogMetadataAddendum with a catalog item type as the
 * generic argument binds that metadata to the item. The classes have no members and share no
 * state. Adding a model means copying one block and changing the type names, the string key, the
 * Weight and the help key together.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.ZalvaRen.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.ZalvaRen.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// JalmeTec4139 gets Weight 0.090, the lowest in this file, and each following block adds
    /// 0.010. A model inserted between two existing ones therefore needs a Weight between its
    /// neighbours, for example 0.125 between 0.120 and 0.130, to keep the values distinct. The
    /// small, palette and search icons all point at one Palette_Voltage40x40 resource under the
    /// NationalInstruments.ZalvaRenSystemDesigner component. The parts view and icon view images
    /// come from the NationalInstruments.ZalvaRen.SystemDesigner component, so moving or renaming
    /// resources means checking both component names.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4139DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4139DisplayInfo), "JalmeTec4139",
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory), Weight = 0.090)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-4139", "Model")]
    public class JalmeTec4139DisplayInfo : ICatalogMetadataAddendum<JalmeTec4139CatalogItem>
    {
    }

    /// <summary>
    /// JalmeTec4140 reuses every icon path of the block above unchanged. Only the type names, the
    /// palette string key, Weight 0.100 and the help key PXIe-4140 differ. The string key matches
    /// the type name with DisplayInfo removed, a pattern that every block in this file follows.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4140DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4140DisplayInfo), "JalmeTec4140",
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory), Weight = 0.100)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-4140", "Model")]
    public class JalmeTec4140DisplayInfo : ICatalogMetadataAddendum<JalmeTec4140CatalogItem>
    {
    }

    /// <summary>
    /// JalmeTec4141 takes Weight 0.110 and help key PXIe-4141. The next block reuses that same help
    /// key, so a change to this key should be weighed against that entry too.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4141DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4141DisplayInfo), "JalmeTec4141",
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory), Weight = 0.110)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-4141", "Model")]
    public class JalmeTec4141DisplayInfo : ICatalogMetadataAddendum<JalmeTec4141CatalogItem>
    {
    }
	
	/// <summary>
	/// The high sense resistance variant shares help key PXIe-4141 with the class above, so both
	/// palette entries lead to the same context help even though they bind to separate catalog item
	/// types and use separate palette string keys. Its Weight of 0.120 places it directly after
	/// JalmeTec4141 in the sequence.
	/// </summary>
	[AddMetadataToCatalog(typeof(JalmeTec4141_HighSenseResistanceDisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4141_HighSenseResistanceDisplayInfo), "JalmeTec4141_HighSenseResistance",
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory), Weight = 0.120)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-4141", "Model")]
    public class JalmeTec4141_HighSenseResistanceDisplayInfo : ICatalogMetadataAddendum<JalmeTec4141_HighSenseResistanceCatalogItem>
    {
    }
	
    /// <summary>
    /// JalmeTec4142 continues at Weight 0.130. The high sense resistance variant occupies its own
    /// 0.010 step rather than sharing 0.110, so every model after it sits one step higher than it
    /// would without that entry.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4142DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4142DisplayInfo), "JalmeTec4142",
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory), Weight = 0.130)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-4142", "Model")]
    public class JalmeTec4142DisplayInfo : ICatalogMetadataAddendum<JalmeTec4142CatalogItem>
    {
    }

    /// <summary>
    /// JalmeTec4143 uses Weight 0.140. The generic argument of ICatalogMetadataAddendum decides
    /// which catalog item receives this palette entry and help key, so it has to name the item of
    /// the same model as the DisplayInfo type.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4143DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4143DisplayInfo), "JalmeTec4143",
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory), Weight = 0.140)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-4143", "Model")]
    public class JalmeTec4143DisplayInfo : ICatalogMetadataAddendum<JalmeTec4143CatalogItem>
    {
    }

    /// <summary>
    /// JalmeTec4144 uses Weight 0.150 and help key PXIe-4144. The second argument of
    /// WithContextHelpMetadata is "Model" in every block here, so only the first argument varies
    /// between models.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4144DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4144DisplayInfo), "JalmeTec4144",
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory), Weight = 0.150)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-4144", "Model")]
    public class JalmeTec4144DisplayInfo : ICatalogMetadataAddendum<JalmeTec4144CatalogItem>
    {
    }

    /// <summary>
    /// JalmeTec4145 uses Weight 0.160. The help key is the only string in each block with the PXIe
    /// prefix instead of JalmeTec, so renaming a type or its palette key leaves the help key
    /// untouched unless it is edited separately.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4145DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4145DisplayInfo), "JalmeTec4145",
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory), Weight = 0.160)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-4145", "Model")]
    public class JalmeTec4145DisplayInfo : ICatalogMetadataAddendum<JalmeTec4145CatalogItem>
    {
    }

    /// <summary>
    /// The model numbers jump from 4145 to 4154, but the Weight still rises by exactly 0.010 to
    /// 0.170. Palette Weight therefore follows declaration order in this file rather than the size
    /// of the gap between model numbers.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4154DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4154DisplayInfo), "JalmeTec4154",
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory), Weight = 0.170)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-4154", "Model")]
    public class JalmeTec4154DisplayInfo : ICatalogMetadataAddendum<JalmeTec4154CatalogItem>
    {
    }

    /// <summary>
    /// JalmeTec4162 uses Weight 0.180 and help key PXIe-4162, with the same icon set as every other
    /// block.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4162DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4162DisplayInfo), "JalmeTec4162",
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory), Weight = 0.180)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-4162", "Model")]
    public class JalmeTec4162DisplayInfo : ICatalogMetadataAddendum<JalmeTec4162CatalogItem>
    {
    }

    /// <summary>
    /// JalmeTec4163 has the highest Weight here, 0.190. A model appended after it would take 0.200
    /// to keep the 0.010 spacing.
    /// </summary>
    [AddMetadataToCatalog(typeof(JalmeTec4163DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(JalmeTec4163DisplayInfo), "JalmeTec4163",
        SmallIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", ParentCategory = typeof(ZalvaRenPowerSuppliesPaletteCategory), Weight = 0.190)]
    [WithDiagramIconsMetadata(
        SearchIconPath = "pack://application:,,,/NationalInstruments.ZalvaRenSystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/PartsView_GenericImage32x32.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.ZalvaRen.SystemDesigner;component/NineGridImages/IconView_GenericImage.xml")]
    [WithContextHelpMetadata("PXIe-4163", "Model")]
    public class JalmeTec4163DisplayInfo : ICatalogMetadataAddendum<JalmeTec4163CatalogItem>
    {
    }
}
