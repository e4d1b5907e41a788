using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.Design {
  /// <summary>
  /// Static thumbnail graph adapter to modify behavior for static data (non XYData)
  /// </summary>
  /// <threadsafety static="true" instance="false"/>
  [StableApi]
  public class StaticDataThumbnailGraphAdapter : ThumbnailCartesianGraphAdapter {
    /// <summary>
    /// Filter and copy the specified <paramref name="scale"/>, turning off range adjustment for vertical axes.
    /// </summary>
    /// <param name="scale">The <see cref="IScale"/> to be copied and/or wrapped in a proxy.</param>
    /// <returns>The <see cref="ICartesianAxis"/>.</returns>
    protected override ICartesianAxis FilterAndCopyAxis(IScale scale) {
      // The base copy is made first, before the checks, so its work is still done when null is
      // returned.
      var filteredAxis = base.FilterAndCopyAxis(scale);
      var thumbnailAxis = scale as ICartesianAxis;
      // Null is returned when the scale is not a cartesian axis or no base graph is set, even if
      // the base produced an axis.
      if (thumbnailAxis == null || BaseGraph == null) {
        return null;
      }
      // Modify axis behavior slightly for Y axes, to follow behavior from old thumbnail
      if (thumbnailAxis.Orientation == Orientation.Vertical) {
        // Vertical axes keep a fixed range instead of resizing to the data; horizontal axes keep
        // the base adjuster.
        filteredAxis.Adjuster = RangeAdjuster.None;
      }
        
      return filteredAxis;
    }
  }
}
