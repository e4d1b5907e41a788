/*
 * Registers display metadata for PXI chassis and controller catalog items by decorating
 * twenty-four empty classes with ExportDisplayInfo. Each attribute pairs the decorated class with
 * one catalog item type and supplies a display-name resource key, four WPF pack URIs for icons at
 * different sizes, and a Weight. The generic argument of DisplayInfoExport puts each class in one
 * of three palette categories: chassis, Windows controllers or real-time controllers. No class
 * holds state or code of its own, so everything an entry contributes comes from its attribute
 * values and the shared base class.
 */
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
  /// <summary>
  /// Generic chassis entry. Its weight of 0.55 is the highest in the chassis category, against
  /// 0.54006 to 0.54008 for the three specific chassis below. Palette and parts view point to the
  /// same 40x40 image here, unlike the controllers, which use a separate 24x24 image for the parts
  /// view and reuse it for the icon view.
  /// </summary>
  [ExportDisplayInfo(typeof(PxiGenericChassisDisplayInfo), typeof(PxiGenericChassisCatalogItem),
    DisplayNameResourceKey = "PxiGenericChassisAliasName",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiChassis_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/IconView_PxiChassis.xml",
      Weight = 0.55)]
  public class PxiGenericChassisDisplayInfo : DisplayInfoExport<PXIChassisPaletteCategory>
  {
    /// <summary>
    /// The empty body matches the parameterless constructor C# would generate anyway. Writing it
    /// out keeps the class creatable without arguments even if another constructor is added later.
    /// </summary>
    public PxiGenericChassisDisplayInfo()
    {
    }
  }

  /// <summary>
  /// The first typeof argument names the decorated class itself and the second names the catalog
  /// item it describes. When an entry is copied, both must be changed, because a pasted attribute
  /// that still names the old catalog item attaches this metadata to that item instead. At 0.54006,
  /// this is the lowest weight among the chassis.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxi1033DisplayInfo), typeof(Pxi1033ChassisCatalogItem),
    DisplayNameResourceKey = "NIPxi1033",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiChassis_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/IconView_PxiChassis.xml",
      Weight = 0.54006)]
  public class Pxi1033DisplayInfo : DisplayInfoExport<PXIChassisPaletteCategory>
  {
    public Pxi1033DisplayInfo()
    {
    }
  }

  /// <summary>
  /// The file order and the weight order of the three specific chassis differ. Declared in the
  /// order 1033, 1031, 1031DC, they carry 0.54006, 0.54008 and 0.54007, so this entry's 0.54008
  /// sits above the DC variant that follows it.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxi1031DisplayInfo), typeof(Pxi1031ChassisCatalogItem),
    DisplayNameResourceKey = "NIPxi1031",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiChassis_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/IconView_PxiChassis.xml",
      Weight = 0.54008)]
  public class Pxi1031DisplayInfo : DisplayInfoExport<PXIChassisPaletteCategory>
  {
    public Pxi1031DisplayInfo()
    {
    }
  }

  /// <summary>
  /// The DC variant reuses all four chassis image URIs unchanged. Only the resource key, the
  /// catalog item type and the weight, 0.54007, set it apart from the 1031 entry above.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxi1031DCDisplayInfo), typeof(Pxi1031DCChassisCatalogItem),
        DisplayNameResourceKey = "NIPxi1031DC",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PartsView_PxiChassis_40x40.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiChassis_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/IconView_PxiChassis.xml",
      Weight = 0.54007)]
  public class Pxi1031DCDisplayInfo : DisplayInfoExport<PXIChassisPaletteCategory>
  {
    public Pxi1031DCDisplayInfo()
    {
    }
  }



  /// <summary>
  /// First controller entry and first member of the Windows category. The icon layout repeated by
  /// every controller is a 40x40 palette image, a 24x24 parts-view image, a 16x16 table image, and
  /// an IconViewIconPath that reuses the 24x24 parts-view URI. The blank line before the class does
  /// not detach the attribute, since C# applies an attribute to the next declaration. Its weight of
  /// 0.20004 is one hundred-thousandth below its real-time counterpart at 0.20005.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxie8840DisplayInfo), typeof(Pxie8840ControllerCatalogItem),
    DisplayNameResourceKey = "JalmeTec8840",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      Weight = 0.20004)]

  public class Pxie8840DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
  {
    public Pxie8840DisplayInfo()
    {
    }
  }

  /// <summary>
  /// Weight 0.2 is the same as 0.20000. It is the second lowest in the Windows category, below
  /// every other Pxie controller except the 8881 at 0.17, and one step below its real-time
  /// counterpart declared next at 0.20001.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxie8880DisplayInfo), typeof(Pxie8880ControllerCatalogItem),
    DisplayNameResourceKey = "JalmeTec8880",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      Weight = 0.2)]

  public class Pxie8880DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
  {
    public Pxie8880DisplayInfo()
    {
    }
  }
  /// <summary>
  /// Real-time variant of the entry above. It swaps the generic argument to
  /// PxiRealTimePaletteCategory and all four URIs to the RTController image set. Its 0.20001 equals
  /// 0.200010, so it is the lowest weight in the real-time category, just under the 8861 real-time
  /// entry's 0.200016.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxie8880RTDisplayInfo), typeof(Pxie8880RTControllerCatalogItem),
    DisplayNameResourceKey = "JalmeTec8880Rt",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiRTController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiRTController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
      Weight = 0.20001)]
  public class Pxie8880RTDisplayInfo : DisplayInfoExport<PxiRealTimePaletteCategory>
  {
    public Pxie8880RTDisplayInfo()
    {
    }
  }

  /// <summary>
  /// At 0.17 this is the lowest weight in the whole file, well below the 0.2 band the other Pxie
  /// controllers share. It has no real-time counterpart.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxie8881DisplayInfo), typeof(Pxie8881ControllerCatalogItem),
    DisplayNameResourceKey = "JalmeTec8881",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      Weight = 0.17)]
  public class Pxie8881DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
  {
    public Pxie8881DisplayInfo()
    {
    }
  }

  /// <summary>
  /// Windows and real-time pairs follow one weight pattern: the Windows entry takes a value and its
  /// real-time twin takes the next step up. Here 0.20006 is paired with 0.20007 on the next entry,
  /// as 0.20008 and 0.20009 are for the 8820 pair below.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxie8821DisplayInfo), typeof(Pxie8821ControllerCatalogItem),
    DisplayNameResourceKey = "JalmeTec8821",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      Weight = 0.20006)]
  public class Pxie8821DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
  {
    public Pxie8821DisplayInfo()
    {
    }
  }

  /// <summary>
  /// Real-time twin of the 8821 entry, one step above it at 0.20007. The RTController URIs keep the
  /// same size layout as the Windows images: 40x40 palette, 24x24 parts view reused for the icon
  /// view, and 16x16 table.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxie8821RTDisplayInfo), typeof(Pxie8821RTControllerCatalogItem),
    DisplayNameResourceKey = "JalmeTec8821Rt",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiRTController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiRTController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
      Weight = 0.20007)]
  public class Pxie8821RTDisplayInfo : DisplayInfoExport<PxiRealTimePaletteCategory>
  {
    public Pxie8821RTDisplayInfo()
    {
    }
  }

  /// <summary>
  /// At 0.20008 this entry is followed directly by its real-time twin at 0.20009. The next Windows
  /// value, 0.2001 on the 8135 entry, continues the sequence.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxie8820DisplayInfo), typeof(Pxie8820ControllerCatalogItem),
    DisplayNameResourceKey = "JalmeTec8820",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      Weight = 0.20008)]
  public class Pxie8820DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
  {
    public Pxie8820DisplayInfo()
    {
    }
  }

  /// <summary>
  /// Real-time twin of the 8820 entry at 0.20009. In the real-time category it falls between the
  /// 8821 real-time entry's 0.20007 and the 8135 real-time entry's 0.20011.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxie8820RTDisplayInfo), typeof(Pxie8820RTControllerCatalogItem),
    DisplayNameResourceKey = "JalmeTec8820Rt",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiRTController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiRTController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
      Weight = 0.20009)]
  public class Pxie8820RTDisplayInfo : DisplayInfoExport<PxiRealTimePaletteCategory>
  {
    public Pxie8820RTDisplayInfo()
    {
    }
  }


  /// <summary>
  /// This real-time twin of the 8840 entry declared at the start of the controllers is far from it
  /// in the file, but its weight of 0.20005 is still one step above that entry's 0.20004. Within
  /// the real-time category it falls between 0.20003 and 0.20007.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxie8840RTDisplayInfo), typeof(Pxie8840RTControllerCatalogItem),
    DisplayNameResourceKey = "JalmeTec8840Rt",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiRTController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiRTController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
      Weight = 0.20005)]
  public class Pxie8840RTDisplayInfo : DisplayInfoExport<PxiRealTimePaletteCategory>
  {
    public Pxie8840RTDisplayInfo()
    {
    }
  }

  /// <summary>
  /// The weight has six decimal places. Compared as a number, 0.200015 is above 0.2 and below
  /// 0.20002, so it falls near the bottom of the 0.2 band. Read digit by digit it might look larger
  /// than 0.20013, but it is not.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxie8861DisplayInfo), typeof(Pxie8861ControllerCatalogItem),
    DisplayNameResourceKey = "JalmeTec8861",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      Weight = 0.200015)]
  public class Pxie8861DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
  {
    public Pxie8861DisplayInfo()
    {
    }
  }

  /// <summary>
  /// 0.200016 is one millionth above its Windows twin, a smaller step than the one
  /// hundred-thousandth used by the other pairs, because 0.200015 and 0.20002 leave no room at the
  /// five-digit scale. In the real-time category it lies between 0.20001 and 0.20003.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxie8861RTDisplayInfo), typeof(Pxie8861RTControllerCatalogItem),
    DisplayNameResourceKey = "JalmeTec8861Rt",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiRTController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiRTController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
      Weight = 0.200016)]
  public class Pxie8861RTDisplayInfo : DisplayInfoExport<PxiRealTimePaletteCategory>
  {
    public Pxie8861RTDisplayInfo()
    {
    }
  }



  /// <summary>
  /// This entry and the two Pxi8840QuadCore entries below use a separate 0.24 band (0.24, 0.24001
  /// and 0.24002), above every Pxie controller in the 0.2 band. The blank line before the class has
  /// no effect on which declaration the attribute applies to. There is no real-time twin for this
  /// entry, so 0.24002 has no partner.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxi8840DisplayInfo), typeof(Pxi8840ControllerCatalogItem),
    DisplayNameResourceKey = "NIPxi8840",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      Weight = 0.24002)]

  public class Pxi8840DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
  {
    /// <summary>
    /// As with every class in this file, the constructor does no work, and the instance adds
    /// nothing beyond what DisplayInfoExport provides.
    /// </summary>
    public Pxi8840DisplayInfo()
    {
    }
  }


  /// <summary>
  /// At 0.24001 this is the highest weight in the real-time category, and the only real-time entry
  /// outside the 0.2 band. It is one step above its Windows twin, which is declared after it at
  /// 0.24.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxi8840QuadCoreRTDisplayInfo), typeof(Pxi8840QuadCoreRTControllerCatalogItem),
    DisplayNameResourceKey = "NIPxi8840QuadCoreRt",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiRTController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiRTController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
      Weight = 0.24001)]
  public class Pxi8840QuadCoreRTDisplayInfo : DisplayInfoExport<PxiRealTimePaletteCategory>
  {
    public Pxi8840QuadCoreRTDisplayInfo()
    {
    }
  }

  /// <summary>
  /// 0.24 equals 0.24000, the lowest of the 0.24 band. It keeps the Windows-then-real-time pattern
  /// with the real-time entry above at 0.24001, even though the two are declared in the opposite
  /// order.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxi8840QuadCoreDisplayInfo), typeof(Pxi8840QuadCoreControllerCatalogItem),
    DisplayNameResourceKey = "NIPxi8840QuadCore",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      Weight = 0.24)]
  public class Pxi8840QuadCoreDisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
  {
    /// <summary>
    /// The class body is empty, so renaming or moving this class changes only the first typeof
    /// argument that refers to it in the attribute above.
    /// </summary>
    public Pxi8840QuadCoreDisplayInfo()
    {
    }
  }

  /// <summary>
  /// Windows entry at 0.20002, paired with the real-time quad-core entry that follows at 0.20003.
  /// The pair slots between the 8861 pair (0.200015 and 0.200016) and the 8840 pair (0.20004 and
  /// 0.20005).
  /// </summary>
  [ExportDisplayInfo(typeof(Pxie8840QuadCoreDisplayInfo), typeof(Pxie8840QuadCoreControllerCatalogItem),
    DisplayNameResourceKey = "JalmeTec8840QuadCore",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      Weight = 0.20002)]
  public class Pxie8840QuadCoreDisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
  {
    public Pxie8840QuadCoreDisplayInfo()
    {
    }
  }

  /// <summary>
  /// Real-time twin at 0.20003. Its attribute arguments are indented differently from the others,
  /// which has no effect on the attribute. The blank line before the class does not detach the
  /// attribute either.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxie8840QuadCoreRTDisplayInfo), typeof(Pxie8840QuadCoreRTControllerCatalogItem),
  DisplayNameResourceKey = "JalmeTec8840QuadCoreRt",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiRTController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiRTController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
      Weight = 0.20003)]

  public class Pxie8840QuadCoreRTDisplayInfo : DisplayInfoExport<PxiRealTimePaletteCategory>
  {
    public Pxie8840QuadCoreRTDisplayInfo()
    {
    }
  }


  /// <summary>
  /// Windows entry at 0.20012 with no real-time twin. Together with the 8135 pair (0.2001 and
  /// 0.20011) and the 8115 at 0.20013, it carries the 0.2 band's sequence past the values used
  /// higher up in the file.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxie8133DisplayInfo), typeof(Pxie8133ControllerCatalogItem),
    DisplayNameResourceKey = "JalmeTec8133",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      Weight = 0.20012)]
  public class Pxie8133DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
  {
    public Pxie8133DisplayInfo()
    {
    }
  }
  /// <summary>
  /// 0.2001 is written with its trailing zero dropped and equals 0.20010. It therefore sits just
  /// above the 8820 real-time entry's 0.20009 and one step below its own real-time twin's 0.20011.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxie8135DisplayInfo), typeof(Pxie8135ControllerCatalogItem),
    DisplayNameResourceKey = "JalmeTec8135",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      Weight = 0.2001)]
  public class Pxie8135DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
  {
    public Pxie8135DisplayInfo()
    {
    }
  }

  /// <summary>
  /// Real-time twin of the 8135 entry at 0.20011. It uses the RTController image set and
  /// PxiRealTimePaletteCategory, as every real-time entry here does.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxie8135RTDisplayInfo), typeof(Pxie8135RTControllerCatalogItem),
    DisplayNameResourceKey = "JalmeTec8135Rt",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiRTController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiRTController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiRTController_24x24.xml",
      Weight = 0.20011)]
  public class Pxie8135RTDisplayInfo : DisplayInfoExport<PxiRealTimePaletteCategory>
  {
    public Pxie8135RTDisplayInfo()
    {
    }
  }
  /// <summary>
  /// At 0.20013 this is the highest Windows weight in the 0.2 band. Within each category every
  /// weight in the file is distinct, so a new Windows entry at 0.20014 would extend the sequence
  /// without matching an existing value.
  /// </summary>
  [ExportDisplayInfo(typeof(Pxie8115DisplayInfo), typeof(Pxie8115ControllerCatalogItem),
   DisplayNameResourceKey = "JalmeTec8115",
      PaletteIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Palette_PxiController_40x40.xml",
      PartsViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      SmallIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/Table_PxiController_16x16.xml",
      IconViewIconPath = @"pack://application:,,,/NationalInstruments.Pxi.Platform.Design.Plugin;component/SystemDiagram/Images/PartsView_PxiController_24x24.xml",
      Weight = 0.20013)]
  public class Pxie8115DisplayInfo : DisplayInfoExport<PxiWindowsPaletteCategory>
  {
    public Pxie8115DisplayInfo()
    {
    }
  }
}
