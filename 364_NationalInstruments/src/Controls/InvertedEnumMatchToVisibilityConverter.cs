using System.Windows;

namespace NationalInstruments.Controls
{
  /// <summary>
  /// Converts an enum value to an inverted value indicating visibility.
  /// </summary>
  public class InvertedEnumMatchToVisibilityConverter : EnumMatchConverter
  {
    /// <inheritdoc />
    public override object MatchedValue
    {
      // Matching hides the element, the inverse of EnumMatchToVisibilityConverter.
      get { return Visibility.Collapsed; }
    }

    /// <inheritdoc />
    public override object NotMatchedValue
    {
      // Any non-matching value shows the element.
      get { return Visibility.Visible; }
    }
  }
}
