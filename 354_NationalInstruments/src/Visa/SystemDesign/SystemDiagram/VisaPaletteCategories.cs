/*
 * Declares the VISA resource palette category and the palette display information for the GPIB,
 * PCIe, serial and TCP/IP instrument catalog items purely through attributes; apart from the
 * category's Name, the classes have no members. The category is placed under the desktop
 * electronic test and instrumentation category with weight 0.265. Each display-info class names
 * its catalog item type through ICatalogMetadataAddendum<T> and is registered with
 * AddMetadataToCatalog. Its attributes give a palette label resource key, the parent category, a
 * weight and a context-help key. All four items share the same icon resources and differ only in
 * those keys, their weights (0, 0.1, 0.3, 0.4) and their catalog types.
 */
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Visa.SystemDesign.Resources;
using NationalInstruments.Visa.SystemDesign.SystemModel;

namespace NationalInstruments.Visa.SystemDesign.SystemDiagram
{
  /// <summary>
  /// Category that hosts VISA Resource tools.
  /// </summary>
  [ExportPaletteCategory(typeof(VisaResourcePaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(VisaResourcePaletteCategory), "VisaResourcePaletteLabel",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstruments.xml",
    ParentCategory = typeof(DesktopElectronicTestAndInstrumentationPaletteCategory),
    Weight = 0.265)]
  public class VisaResourcePaletteCategory : IPaletteCategoryExport
  {
    /// <summary>
    /// Qualified name identifying this category, with local name "VisaResource" in the VISA
    /// system-model namespace; being static readonly, one instance is shared by every reference.
    /// </summary>
    public static readonly XName Name = XName.Get("VisaResource", "http://www.ni.com/Visa.SystemDesigner/SystemModel");
  }

  /// <summary>
  /// Contains UI information for a <see cref="VisaGpibInstrument"/>.
  /// </summary>
  /// <seealso cref="VisaGpibInstrument"/>
  [AddMetadataToCatalog(typeof(GpibInstrumentDisplayInfo))]
  [WithPaletteDisplayInfoMetadata(typeof(GpibInstrumentDisplayInfo), "VisaGpibInstrument",
    SmallIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_16x16.xml",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_40x40.xml",
    ParentCategory = typeof(VisaResourcePaletteCategory),
    Weight = 0)]
  [WithDiagramIconsMetadata(
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_40x40.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrumentIconView_160x160.xml")]
  [WithContextHelpMetadata("NI.SystemDiagram", "VisaGpibInstrument")]
  public class GpibInstrumentDisplayInfo : ICatalogMetadataAddendum<VisaGpibInstrumentCatalogItem>
  {
  }

  /// <summary>
  /// Contains UI information for a <see cref="VisaPcieInstrument"/>.
  /// </summary>
  /// <seealso cref="VisaPcieInstrument"/>
  [AddMetadataToCatalog(typeof(PcieInstrumentDisplayInfo))]
  [WithPaletteDisplayInfoMetadata(typeof(PcieInstrumentDisplayInfo), "VisaPcieInstrument",
    SmallIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_16x16.xml",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_40x40.xml",
    ParentCategory = typeof(VisaResourcePaletteCategory),
    Weight = 0.1)]
  [WithDiagramIconsMetadata(
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_40x40.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrumentIconView_160x160.xml")]
  [WithContextHelpMetadata("NI.SystemDiagram", "VisaPcieInstrument")]
  public class PcieInstrumentDisplayInfo : ICatalogMetadataAddendum<VisaPcieInstrumentCatalogItem>
  {
  }

  /// <summary>
  /// Contains UI information for a <see cref="VisaSerialInstrument"/>.
  /// </summary>
  /// <seealso cref="VisaSerialInstrument"/>
  [AddMetadataToCatalog(typeof(SerialInstrumentDisplayInfo))]
  [WithPaletteDisplayInfoMetadata(typeof(SerialInstrumentDisplayInfo), "VisaSerialInstrument",
    SmallIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_16x16.xml",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_40x40.xml",
    ParentCategory = typeof(VisaResourcePaletteCategory),
    Weight = 0.3)]
  [WithDiagramIconsMetadata(
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_40x40.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrumentIconView_160x160.xml")]
  [WithContextHelpMetadata("NI.SystemDiagram", "VisaSerialInstrument")]
  public class SerialInstrumentDisplayInfo : ICatalogMetadataAddendum<VisaSerialInstrumentCatalogItem>
  {
  }

  /// <summary>
  /// Contains UI information for a <see cref="VisaTcpInstrument"/>.
  /// </summary>
  /// <seealso cref="VisaTcpInstrument"/>
  [AddMetadataToCatalog(typeof(TcpInstrumentDisplayInfo))]
  [WithPaletteDisplayInfoMetadata(typeof(TcpInstrumentDisplayInfo), "VisaTcpipInstrument",
    SmallIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_16x16.xml",
    PaletteIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_40x40.xml",
    ParentCategory = typeof(VisaResourcePaletteCategory),
    Weight = 0.4)]
  [WithDiagramIconsMetadata(
    PartsViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrument_40x40.xml",
    IconViewIconPath = "pack://application:,,,/NationalInstruments.Visa.SystemDesign.Plugin;component/Resources/NineGridImages/VISAInstrumentIconView_160x160.xml")]
  [WithContextHelpMetadata("NI.SystemDiagram", "VisaTcpipInstrument")]
  public class TcpInstrumentDisplayInfo : ICatalogMetadataAddendum<VisaTcpInstrumentCatalogItem>
  {
  }
}
