using System.Windows;

namespace NationalInstruments.MocCommon.Design
{
  /// <summary>DiagramControl that activates the necessary triggers to visualize Framed Literal styling (nub and hover effects)</summary>
  public class FramedLiteralDiagramControl : LiteralDiagramControl
  {
    /// <summary>
    /// Overrides the style key again so a framed literal picks up its own template instead of
    /// inheriting the base literal style.
    /// </summary>
    static FramedLiteralDiagramControl() => DefaultStyleKeyProperty.OverrideMetadata(typeof (FramedLiteralDiagramControl), (PropertyMetadata) new FrameworkPropertyMetadata((object) typeof (FramedLiteralDiagramControl)));
  }
}
