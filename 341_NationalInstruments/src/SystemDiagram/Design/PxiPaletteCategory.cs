/*
 * Declares the PXI branch of the palette. PXIPaletteCategory is the only category in either file
 * with no ParentCategory, and chassis, controllers and modules sit under it. Controllers split
 * into Windows, Real Time and Remote Controllers, and modules lead to Data Acquisition and Control
 * with two multifunction I/O children. Each marker class carries the same two attributes as the
 * Desktop categories. Each static XName uses a Pxi namespace URI instead of the Desktop one, so a
 * local name here never equals a Desktop Name.
 */
using System.Xml.Linq;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
  /// <summary>
  /// No ParentCategory is set here, unlike every other category in both files. Its Weight 0.3 is
  /// the same value given to PXIChassisPaletteCategory just below.
  /// </summary>
  [ExportPaletteCategory(typeof(PXIPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(PXIPaletteCategory),
      "SDPalette_Pxi",
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PXIPaletteCategory_40x40.xml",
      Weight = 0.3)]
  public class PXIPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("PXI", "http://www.ni.com/SystemDesigner/Pxi");
  }
  /// <summary>
  /// The first PXI child, with the same Weight 0.3 as its parent; the controllers and modules
  /// siblings follow at 0.5 and 0.8.
  /// </summary>
  [ExportPaletteCategory(typeof(PXIChassisPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(PXIChassisPaletteCategory),
      "SDPalette_Pxi_Chassis",
      ParentCategory = typeof(PXIPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PXIChassisPaletteCategory_40x40.xml",
      Weight = 0.3)]
  public class PXIChassisPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("PXIChassis", "http://www.ni.com/SystemDesigner/Pxi");
  }
  /// <summary>
  /// Each PXI subtree extends its parent's Weight. Controllers at 0.5 have children 0.51, 0.52 and
  /// 0.53, and modules at 0.8 lead through 0.81 to 0.811 and 0.812.
  /// </summary>
  [ExportPaletteCategory(typeof(PXIControllersPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(PXIControllersPaletteCategory),
      "SDPalette_Pxi_Controllers",
      ParentCategory = typeof(PXIPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PXIControllersPaletteCategory_40x40.xml",
      Weight = 0.5)]
  public class PXIControllersPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("PXIControllers", "http://www.ni.com/SystemDesigner/Pxi");
  }
  [ExportPaletteCategory(typeof(PxiWindowsPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(PxiWindowsPaletteCategory),
      "SDPalette_Windows",
      ParentCategory = typeof(PXIControllersPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/WindowsPaletteCategory_40x40.xml",
      Weight = 0.51)]
  public class PxiWindowsPaletteCategory : IPaletteCategoryExport
  {
    /// <summary>
    /// The local name Windows is the whole name, so this XName stays distinct from Desktop names
    /// only through its Pxi namespace.
    /// </summary>
    public static readonly XName Name = XName.Get("Windows", "http://www.ni.com/SystemDesigner/Pxi");
  }
  [ExportPaletteCategory(typeof(PxiRealTimePaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(PxiRealTimePaletteCategory),
      "SDPalette_Real_Time",
      ParentCategory = typeof(PXIControllersPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RealTimePaletteCategory_40x40.xml",
      Weight = 0.52)]
  public class PxiRealTimePaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("RealTime", "http://www.ni.com/SystemDesigner/Pxi");
  }
  /// <summary>
  /// Reuses the display key and icon of DesktopRemoteControlPaletteCategory. The class name and
  /// XName say RemoteControllers, and the parent is PXIControllersPaletteCategory.
  /// </summary>
  [ExportPaletteCategory(typeof(PxiRemoteControllersPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(PxiRemoteControllersPaletteCategory),
      "SDPalette_Remote_Control",
      ParentCategory = typeof(PXIControllersPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RemoteControlPaletteCategory_40x40.xml",
      Weight = 0.53)]
  public class PxiRemoteControllersPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("RemoteControllers", "http://www.ni.com/SystemDesigner/Pxi");
  }
  /// <summary>
  /// Modules take 0.8, the highest Weight among PXI's three children.
  /// </summary>
  [ExportPaletteCategory(typeof(PXIModulesPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(PXIModulesPaletteCategory),
      "SDPalette_Pxi_Modules",
      ParentCategory = typeof(PXIPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PXIModulesPaletteCategory_40x40.xml",
      Weight = 0.8)]
  public class PXIModulesPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("PXIModules", "http://www.ni.com/SystemDesigner/Pxi");
  }
  /// <summary>
  /// Data Acquisition and Control is the only module category and is itself a parent. Its 0.81 is
  /// the prefix of its children's 0.811 and 0.812.
  /// </summary>
  [ExportPaletteCategory(typeof(PxiDataAcquisitionAndControlPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(PxiDataAcquisitionAndControlPaletteCategory),
      "SDPalette_Data_Acquisition_and_Control",
      ParentCategory = typeof(PXIModulesPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DataAcquisitionAndControlPaletteCategory_40x40.xml",
      Weight = 0.81)]
  public class PxiDataAcquisitionAndControlPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("DataAcquisitionAndControl", "http://www.ni.com/SystemDesigner/Pxi");
  }
  /// <summary>
  /// Multifunction I/O sits four levels down: PXI, then PXI Modules, then Data Acquisition and
  /// Control, then this. The key writes I/O as I_O and the XName writes it as IO.
  /// </summary>
  [ExportPaletteCategory(typeof(PxiMultifunctionIOPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(PxiMultifunctionIOPaletteCategory),
      "SDPalette_Multifunction_I_O",
      ParentCategory = typeof(PxiDataAcquisitionAndControlPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MultifunctionIOPaletteCategory_40x40.xml",
      Weight = 0.811)]
  public class PxiMultifunctionIOPaletteCategory : IPaletteCategoryExport
  {
    public static readonly XName Name = XName.Get("MultifunctionIO", "http://www.ni.com/SystemDesigner/Pxi");
  }
  [ExportPaletteCategory(typeof(PxiMultifunctionReconfigurableIOPaletteCategory))]
  [WithPaletteDisplayInfoMetadata(typeof(PxiMultifunctionReconfigurableIOPaletteCategory),
      "SDPalette_Multifunction_Reconfigurable_I_O",
      ParentCategory = typeof(PxiDataAcquisitionAndControlPaletteCategory),
      PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MultifunctionReconfigurableIOPaletteCategory_40x40.xml",
      Weight = 0.812)]
  public class PxiMultifunctionReconfigurableIOPaletteCategory : IPaletteCategoryExport
  {
    /// <summary>
    /// The reconfigurable variant differs from MultifunctionIO only by the inserted word
    /// Reconfigurable, so the two Names are distinct XName values.
    /// </summary>
    public static readonly XName Name = XName.Get("MultifunctionReconfigurableIO", "http://www.ni.com/SystemDesigner/Pxi");
  }
}
