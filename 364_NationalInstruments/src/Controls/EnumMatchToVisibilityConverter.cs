using System.Windows;

namespace NationalInstruments.Controls
{
  /// <summary>
  /// Converts a value to a value indicating visibility.
  /// </summary>
  public class EnumMatchToVisibilityConverter : EnumMatchConverter
  {
    /// <inheritdoc />
    public override object MatchedValue
    {
      // Shown when the bound enum value matches; see NotMatchedValue for the other case.
      get { return Visibility.Visible; }
    }

    /// <inheritdoc />
    public override object NotMatchedValue
    {
      // Collapsed rather than Hidden, so a non-matching element takes no layout space.
      get { return Visibility.Collapsed; }
    }
  }
}
