using NationalInstruments.Core;
using System.Windows.Controls;

namespace NationalInstruments.Design
{
  /// <summary>
  /// Helper class to consolidate back and forth conversions between WPF ScrollBarVisibility and NationalInstruments.ScrollBarVisibility enums
  /// </summary>
  public static class ScrollBarVisibilityHelper
  {
    /// <summary>
    /// Converts NationalInstruments.ScrollBarVisibility to WPF ScrollBarVisibility enum value
    /// </summary>
    /// <param name="value">NationalInstruments.ScrollBarVisibility value to convert</param>
    /// <returns>WPF ScrollBarVisibility value</returns>
    public static ScrollBarVisibility GetScrollBarVisibility(SMScrollBarVisibility value)
    {
      // Visible, Auto and Disabled map by name; any other value becomes Hidden.
      switch (value)
      {
        case SMScrollBarVisibility.Visible:
          return ScrollBarVisibility.Visible;
        case SMScrollBarVisibility.Auto:
          return ScrollBarVisibility.Auto;
        case SMScrollBarVisibility.Disabled:
          return ScrollBarVisibility.Disabled;
        // Also catches values added to the enum later, which then show as Hidden instead of
        // throwing.
        default:
          // Default to hidden
          return ScrollBarVisibility.Hidden;
      }
    }

    /// <summary>
    /// Converts WPF ScrollBarVisibility to NationalInstruments.ScrollBarVisibility enum value
    /// </summary>
    /// <param name="value">WPF ScrollBarVisibility value to convert</param>
    /// <returns>NationalInstruments.ScrollBarVisibility enum value</returns>
    public static SMScrollBarVisibility GetSMScrollBarVisibility(ScrollBarVisibility value)
    {
      // The reverse mapping follows the same rule, so Hidden round-trips between the two enums.
      switch (value)
      {
        case ScrollBarVisibility.Visible:
          return SMScrollBarVisibility.Visible;
        case ScrollBarVisibility.Auto:
          return SMScrollBarVisibility.Auto;
        case ScrollBarVisibility.Disabled:
          return SMScrollBarVisibility.Disabled;
        // Hidden and any other WPF value fall back to Hidden.
        default:
          // Default to hidden
          return SMScrollBarVisibility.Hidden;
      }
    }
  }
}
