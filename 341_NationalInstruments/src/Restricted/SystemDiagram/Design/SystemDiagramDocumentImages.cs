using System.ComponentModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  /// <summary>
  /// Constants of the System Diagram Image Resources
  /// </summary>
  internal static class SystemDiagramDocumentImages
  {
    /// <summary>
    /// Relative resource folder shared by the document image paths below; changing it moves every
    /// path built from it.
    /// </summary>
    private const string ImagesPrefix = "SystemDiagram/Design/Images/Document";

    /// <summary>
    /// Placeholder image
    /// </summary>
    public const string Placeholder = ImagesPrefix + "/placeholder.png";

    /// <summary>
    /// System Diagram small image file
    /// </summary>
    public const string SystemDiagramSmall = ImagesPrefix + "/ShowSystemDiagram_16x16.png";

    /// <summary>
    /// System Diagram large image file
    /// </summary>
    public const string SystemDiagramLarge = ImagesPrefix + "/ShowSystemDiagram_32x32.png";

    /// <summary>
    /// System Explorer Small file path
    /// </summary>
    public const string SystemExplorerSmall = ImagesPrefix + "/SE_16x16.xml";

    /// <summary>
    /// System explorer large file path
    /// </summary>
    public const string SystemExplorerLarge = ImagesPrefix + "/SE_32x32.xml";

    /// <summary>
    /// System diagram palette icon
    /// </summary>
    public const string SystemDiagramPaletteIcon = @"SystemDiagram/Design/Images/Document/SystemDesigner.xml";

    /// <summary>
    /// Hidden from IntelliSense; exposes the same prefix so other code can build paths in this
    /// image folder.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class ResourceInfo
    {
      public const string Prefix = ImagesPrefix;
    }
  }
}
