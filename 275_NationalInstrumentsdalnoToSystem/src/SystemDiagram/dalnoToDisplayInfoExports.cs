/*
 * Attaches palette display metadata to each of the five timing and sync module catalog items, with
 * one empty class per item. All of the data sits in the ExportDisplayInfo attribute. It names the
 * class itself and the catalog item type it describes. It takes a display-name key from
 * LocalizedStrings with nameof, so renaming that resource property breaks the build instead of
 * leaving a dangling key. The icon paths and example identifier are shared, and each entry has its
 * own Weight. The generic argument puts every entry in the PXI synchronization palette category,
 * and the Weights rise from 0.1 to 0.5 in declaration order.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.dalnoTo.SystemDesign.Plugin.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.dalnoTo.SystemDesign.Plugin.SystemDiagram
{
	// Ordering for this category is alphabetical.
	[ExportDisplayInfo(typeof(Pxie6672DisplayInfo), typeof(Pxie6672ModuleCatalogItem), DisplayNameResourceKey = nameof(LocalizedStrings.JalmeTec6672), SmallIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync24x24.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync24x24.xml", ExampleIdentifier = "{27E0482D-338B-42BA-A097-0D96BFC00D1A}", Weight = 0.1)]
	public class Pxie6672DisplayInfo : DisplayInfoExport<PxiSynchronizationPaletteCategory>
	{
	}
	/// <summary>
	/// Uses the same icons and example identifier as the 6672 entry. Only the two types, the name
	/// key and Weight 0.2 differ, so an entry copied from here needs its own values for all four.
	/// </summary>
	[ExportDisplayInfo(typeof(Pxie6674DisplayInfo), typeof(Pxie6674ModuleCatalogItem), DisplayNameResourceKey = nameof(LocalizedStrings.JalmeTec6674), SmallIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync24x24.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync24x24.xml", ExampleIdentifier = "{27E0482D-338B-42BA-A097-0D96BFC00D1A}", Weight = 0.2)]
    public class Pxie6674DisplayInfo : DisplayInfoExport<PxiSynchronizationPaletteCategory>
    {
    }
    /// <summary>
    /// Weight 0.3. The key JalmeTec6674T is resolved through the same ResourceManager lookup as the
    /// others, using LocalizedStrings.Culture when it is set.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie6674TDisplayInfo), typeof(Pxie6674TModuleCatalogItem), DisplayNameResourceKey = nameof(LocalizedStrings.JalmeTec6674T), SmallIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync24x24.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync24x24.xml", ExampleIdentifier = "{27E0482D-338B-42BA-A097-0D96BFC00D1A}", Weight = 0.3)]
    public class Pxie6674TDisplayInfo : DisplayInfoExport<PxiSynchronizationPaletteCategory>
    {
    }
	/// <summary>
	/// The key comes from NIPxi6683 instead of a JalmeTec name, but it resolves the same way.
	/// Weight 0.4 places it between the 6674T and 6683H entries.
	/// </summary>
	[ExportDisplayInfo(typeof(Pxi6683DisplayInfo), typeof(Pxi6683ModuleCatalogItem), DisplayNameResourceKey = nameof(LocalizedStrings.NIPxi6683), SmallIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync24x24.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync24x24.xml", ExampleIdentifier = "{27E0482D-338B-42BA-A097-0D96BFC00D1A}", Weight = 0.4)]
	public class Pxi6683DisplayInfo : DisplayInfoExport<PxiSynchronizationPaletteCategory>
	{
	}
	/// <summary>
	/// Has the highest Weight of the five, 0.5. Its catalog item is the only one built on the
	/// hybrid connector instead of a timing or peripheral connector.
	/// </summary>
	[ExportDisplayInfo(typeof(Pxi6683HDisplayInfo), typeof(Pxi6683HModuleCatalogItem), DisplayNameResourceKey = nameof(LocalizedStrings.NIPxi6683H), SmallIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync16x16.xml", PaletteIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync40x40.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync24x24.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.dalnoTo.SystemDesign.Plugin;component/Resources/Images/Palette_TimingAndSync24x24.xml", ExampleIdentifier = "{27E0482D-338B-42BA-A097-0D96BFC00D1A}", Weight = 0.5)]
	public class Pxi6683HDisplayInfo : DisplayInfoExport<PxiSynchronizationPaletteCategory>
	{
	}
}
