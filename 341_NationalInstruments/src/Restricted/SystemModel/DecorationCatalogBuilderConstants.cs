using System.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel.Decoration;
using Envoy = NationalInstruments.SourceModel.Envoys.Envoy;

namespace NationalInstruments.Restricted.SystemModel
{
  /// <summary>
  /// Constants since decoration data should be applicable in multiple locations
  /// and operating systems.
  /// </summary>
  [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
  public static class DecorationCatalogBuilderConstants
  {
    /// <summary>
    /// Property path constants for specifying various metadata.
    /// </summary>
    public const string DocumentationNodeTitle = "DocumentationNode.Title";

    /// <summary>
    /// Property path constants for specifying the subtitle of the documentation node.
    /// </summary>
    public const string DocumentationNodeSubtitle = "DocumentationNode.Subtitle";

    /// <summary>
    /// Property path constants for specifying the description of the documentation node.
    /// </summary>
    public const string DocumentationNodeDescription = "DocumentationNode.Description";

    /// <summary>
    /// Property path constants for specifying the foreground brush of the documentation node.
    /// </summary>
    public const string DocumentationNodeForegroundBrush = "DocumentationNode.ForegroundBrush";

    /// <summary>
    /// Property path constants for specifying the font of the documentation node.
    /// </summary>
    public const string DocumentationNodeFont = "DocumentationNode.Font";

    /// <summary>
    /// Property path constants for specifying the title visibility of the documentation node.
    /// </summary>
    public const string DocumentationNodeIsTitleVisible = "DocumentationNode.IsTitleVisible";

    /// <summary>
    /// Property path constants for specifying the subtitle visibility of the documentation node.
    /// </summary>
    public const string DocumentationNodeIsSubtitleVisible = "DocumentationNode.IsSubtitleVisible";

    /// <summary>
    /// Property path constants for specifying the description visibility of the documentation node.
    /// </summary>
    public const string DocumentationNodeIsDescriptionVisible = "DocumentationNode.IsDescriptionVisible";

    /// <summary>
    /// Property path constants for specifying the image visibility of the documentation node.
    /// </summary>
    public const string DocumentationNodeIsImageVisible = "DocumentationNode.IsImageVisible";

    /// <summary>
    /// Property path constants for specifying the border color of the documentation node.
    /// </summary>
    public const string DocumentationNodeBorderColor = "DocumentationNode.BorderColor";

    /// <summary>
    /// Property path constants for specifying the border thickness of the documentation node.
    /// </summary>
    public const string DocumentationNodeBorderThickness = "DocumentationNode.BorderThickness";

    /// <summary>
    /// Property path constants for specifying the border style of the documentation node.
    /// </summary>
    public const string DocumentationNodeBorderStyle = "DocumentationNode.BorderStyle";

    /// <summary>
    /// Property path constants for specifying the background color of the documentation node.
    /// </summary>
    public const string DocumentationNodeBackgroundColor = "DocumentationNode.BackgroundColor";

    /// <summary>
    /// Property path constants for specifying the image path of the documentation node.
    /// </summary>
    public const string DocumentationNodeImagePath = "DocumentationNode.ImagePath";

    /// <summary>
    /// Property path constants for specifying the location of the arrowhead in an arrow decoration.
    /// </summary>
    public const string SystemHardwareArrowheadAttachedTo = "SystemHardwareArrow.HeadAttachedTo";

    /// <summary>
    /// Property path constants for specifying the location of the arrowtail in an arrow decoration.
    /// </summary>
    public const string SystemHardwareArrowTailAttachedTo = "SystemHardwareArrow.TailAttachedTo";

    /// <summary>
    /// Property path constants for specifying the point of the arrow head in an arrow decoration.
    /// </summary>
    public const string SystemHardwareArrowheadCoordinate = "SystemHardwareArrow.HeadCoordinate";

    /// <summary>
    /// Property path constants for specifying the point of the arrow tail in an arrow decoration.
    /// </summary>
    public const string SystemHardwareArrowTailCoordinate = "SystemHardwareArrow.TailCoordinate";

    /// <summary>
    /// Property path constants for specifying the part view position offset of the arrow head from the attached eleement.
    /// </summary>
    public const string SystemHardwareArrowheadDeltaPartsView = "SystemHardwareArrow.HeadDeltaPartsView";

    /// <summary>
    /// Property path constants for specifying the part view position offset of the arrow tail from the attached eleement.
    /// </summary>
    public const string SystemHardwareArrowTailDeltaPartsView = "SystemHardwareArrow.TailDeltaPartsView";

    /// <summary>
    /// Property path constants for specifying the icon view position offset of the arrow head from the attached eleement.
    /// </summary>
    public const string SystemHardwareArrowheadDeltaIconView = "SystemHardwareArrow.HeadDeltaIconView";

    /// <summary>
    /// Property path constants for specifying the icon view position offset of the arrow tail from the attached eleement.
    /// </summary>
    public const string SystemHardwareArrowTailDeltaIconView = "SystemHardwareArrow.TailDeltaIconView";
  } 
}
