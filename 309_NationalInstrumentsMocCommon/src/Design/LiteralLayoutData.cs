using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
  /// <summary>
  /// Holds onto nine-grid data for literal visuals. The nine-grid data comes from the LiteralVisuals.imgdef,
  /// but the editor recognizes a 'Slicing' suffix in the dictionary key name and pulls the data here instead,
  /// allowing us to centralize the workspace pixel data for the images and prevent literal editors from
  /// defining their own hard-coded value.
  /// </summary>
  public static class LiteralLayoutData
  {
    /// <summary>Background Slicing</summary>
    public static readonly SMThickness BackgroundSlicing = new SMThickness(7f, 9f, 14f, 5f);
    /// <summary>Background Slicing (No Nub)</summary>
    public static readonly SMThickness BackgroundNoNubSlicing = new SMThickness(7f, 9f, 7f, 5f);
    /// <summary>Literal Mask Slicing</summary>
    public static readonly SMThickness LiteralMaskSlicing = new SMThickness(7f, 7f, 12f, 4f);
    /// <summary>Array Panel Margin For No Nub Visual</summary>
    public static readonly SMThickness ArrayPanelMarginForNoNubVisual = new SMThickness(5f, 1f, 5f, 2f);
    /// <summary>Literal Mask (No Nub) Slicing</summary>
    public static readonly SMThickness LiteralMaskNoNubSlicing = new SMThickness(7f, 7f, 7f, 4f);
    /// <summary>Array Literal Mask Slicing</summary>
    public static readonly SMThickness ArrayLiteralMaskSlicing = new SMThickness(9f, 7f, 12f, 4f);
    /// <summary>Array Literal Mask (No Nub) Slicing</summary>
    public static readonly SMThickness ArrayLiteralMaskNoNubSlicing = new SMThickness(9f, 7f, 7f, 4f);
    /// <summary>Array Panel Margin</summary>
    public static readonly SMThickness ArrayPanelMargin = new SMThickness(4f, 3f, 13f, 3f);
    /// <summary>Array Panel Margin in container diagram</summary>
    public static readonly SMThickness ArrayPanelMarginInContainer = new SMThickness(4f, 3f, 3f, 3f);
    /// <summary>Array Panel Margin With Side Color</summary>
    public static readonly SMThickness ArrayPanelMarginWithSideColor = new SMThickness(6f, 3f, 13f, 3f);
    /// <summary>Array Panel Margin With Side Color inside a container</summary>
    public static readonly SMThickness ArrayPanelMarginWithSideColorInContainer = new SMThickness(6f, 3f, 3f, 3f);
    /// <summary>Selector Literal Foreground Slicing</summary>
    public static readonly SMThickness SelectorLiteralForegroundSlicing = new SMThickness(15f, 2f, 19f, 2f);
    /// <summary>IO Name Constant Background Slicing</summary>
    public static readonly SMThickness IONameConstantBackgroundSlicing = new SMThickness(30f, 9f, 19f, 5f);
    /// <summary>Path Literal Background Slicing</summary>
    public static readonly SMThickness PathLiteralBackgroundSlicing = new SMThickness(30f, 7f, 30f, 7f);
    /// <summary>Selector Literal Foreground Slicing (no nub)</summary>
    public static readonly SMThickness SelectorLiteralNoNubForegroundSlicing = new SMThickness(15f, 2f, 11f, 2f);
    /// <summary>Text Content Margin</summary>
    public static readonly SMThickness TextContentMargin = new SMThickness(8f, 0.0f, 8f, 1f);

    /// <summary>Margin for numeric text content</summary>
    public static readonly SMThickness NumericTextContentMargin = new SMThickness(9f, 0.0f, 7f, 1f); // Bottom of 1 to make room for the descender in a lowercase letter

    /// <summary>Margin for numeric text content, with a
    /// unit annotation</summary>
    public static readonly SMThickness NumericTextContentMarginWithUnit = new SMThickness(9f, 0.0f, 1f, 1f);

    /// <summary>Margin for numeric text content, with SIScalingMode.Suffix
    /// and a unit annotation</summary>
    public static readonly SMThickness NumericTextContentMarginWithSISuffixAndUnit = new SMThickness(9f, 0.0f, 0.0f, 1f);

    /// <summary>Margin for a unit annotation that is part
    /// of a Numeric node</summary>
    public static readonly SMThickness NumericUnitAnnotationMargin = new SMThickness(0.0f, 0.0f, 6f, 1f);
  }
}
