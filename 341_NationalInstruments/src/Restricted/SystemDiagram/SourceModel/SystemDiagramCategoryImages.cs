using System.ComponentModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// Constants to make access easier to the system diagram category images
  /// </summary>
  internal static class SystemDiagramCategoryImages
  {
    /// <summary>
    /// Every category image below is a full pack URI, not a relative path like the ones in the
    /// other image classes.
    /// </summary>
    private const string Prefix = ResourceInfo.PackUriPrefix;

    /// <summary>
    /// ClocksPaletteCategory_40x40.xml file path
    /// </summary>
    public const string Clocks = Prefix + "/ClocksPaletteCategory_40x40.xml";

    /// <summary>
    /// HardwarePaletteCategory_40x40.xml file path
    /// </summary>
    public const string Hardware = Prefix + "/HardwarePaletteCategory_40x40.xml";

    /// <summary>
    /// IOPaletteCategory_40x40.xml file path
    /// </summary>
    public const string Io = Prefix + "/IOPaletteCategory_40x40.xml";

    /// <summary>
    /// SoftwarePaletteCategory_40x40.xml file path
    /// </summary>
    public const string Software = Prefix + "/SoftwarePaletteCategory_40x40.xml";

    /// <summary>
    /// ProjectItemsPaletteCategory_40x40.xml file path.  Represents either ProjectItemsCategoryDefaultBackground_40x40.xml or
    /// ProjectItemsPaletteRootCategoryBackground_40x40.xml, depending on context.
    /// </summary>
    public const string ProjectItems = Prefix + "/ProjectItemsPaletteCategory_40x40.xml";

    /// <summary>
    /// ProjectItemsCategoryDefaultBackground_40x40.xml file path
    /// </summary>
    public const string ProjectItemsDefaultBackground = Prefix + "/ProjectItemsCategoryDefaultBackground_40x40.xml";

    /// <summary>
    /// ProjectItemsPaletteRootCategoryBackground_40x40.xml file path
    /// </summary>
    public const string ProjectItemsRootBackground = Prefix + "/ProjectItemsPaletteRootCategoryBackground_40x40.xml";

    /// <summary>
    /// PC category icon
    /// </summary>
    public const string PCPaletteCategory = Prefix + "/PCPaletteCategory_40x40.xml";

    /// <summary>
    /// Hidden from IntelliSense. PackUriPrefix is the absolute pack URI into the component
    /// assembly; Prefix is the same folder as a relative path.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class ResourceInfo
    {
      /// <summary>
      /// Changing the assembly name or the folder breaks every category image constant above,
      /// because they are built at compile time from this value.
      /// </summary>
      public const string PackUriPrefix = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Categories";
      public const string Prefix = "SystemDiagram/Design/Images/Categories";
    }
  }
}
