using System.ComponentModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// Constants to make access easier to the system diagram category images
  /// </summary>
  internal static class SystemDiagramSctImages
  {
    /// <summary>
    /// Default Ico Icon
    /// </summary>
    public const string DefaultIconPath = ResourceInfo.Prefix + "/DefaultSctIcon_16x16.xml";

    /// <summary>
    /// Clock Sct Icon
    /// </summary>
    public const string ClockIconPath = ResourceInfo.Prefix + "/ClockSctIcon_16x16.xml";

    /// <summary>
    /// Port|Io IO Sct Icon
    /// </summary>
    public const string PortIoIconPath = ResourceInfo.Prefix + "/PortIoSctIcon_16x16.xml";

    /// <summary>
    /// Slot Sct Icon. Backs general components instead of the cRIO slot terminology, but
    /// this can be changed to ChassisSlot if it is decided to use that icon instead
    /// </summary>
    public const string SlotIconPath = ResourceInfo.Prefix + "/SlotSctIcon_16x16.xml";

    /// <summary>
    /// Unknown Sct Icon
    /// </summary>
    public const string UnknownContentPath = ResourceInfo.Prefix + "/UnknownSctIcon_16x16.xml";

    /// <summary>
    /// Hidden from IntelliSense; relative folder for the SCT icons above.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class ResourceInfo
    {
      public const string Prefix = "SystemDiagram/Design/Images/Sct";
    }
  }
}
