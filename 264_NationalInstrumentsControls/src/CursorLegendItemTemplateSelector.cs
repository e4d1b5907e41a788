using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
  /// <summary>
  /// Cursor legend item style selector
  /// </summary>
  public class CursorLegendItemTemplateSelector : DataTemplateSelector
  {
    /// <summary>
    /// Plot item template
    /// </summary>
    public DataTemplate PlotTemplate { get; set; }

    /// <summary>
    /// Cursor item template
    /// </summary>
    public DataTemplate CursorTemplate { get; set; }

    /// <inheritdoc />
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
      // Plot rows and cursor rows use separate templates; any other item falls back to the base
      // selector, which may return null.
      if (item is PlotValue)
      {
        return PlotTemplate;
      }
      else if (item is LVMultiPlotCursor)
      {
        return CursorTemplate;
      }
      // Reached for items that are neither plot values nor cursors, including null.
      return base.SelectTemplate(item, container);
    }
  }
}
