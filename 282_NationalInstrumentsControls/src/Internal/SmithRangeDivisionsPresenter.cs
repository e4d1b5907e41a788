/*
 * Supplies the minor division values of a Smith axis as fixed lists, chosen by the type of the
 * axis's data mapper rather than computed from the range. Real axes get 22 values from 0 to 50,
 * and imaginary axes get 43 values mirrored about 0 from -50 to 50. Every division is kept
 * visible.
 */
using System.Collections.Generic;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;


namespace NationalInstruments.Controls.Internal
{
  /// <summary>
  /// Class that represents the minor divisions for the smith plot.
  /// </summary>
  internal sealed class SmithRangeDivisionsPresenter : RangeDivisionsPresenter<double>
  {
    public SmithRangeDivisionsPresenter(bool isMajor)
      : base(new RangeDivisions(), RangeScale.MinorDivisionsProperty, RelativeScalePanelStack.MinorDivisions)
    {
    }

    /// <inheritdoc />
    protected override IEnumerable<double> FilterVisibleDivisions(IEnumerable<double> divisions)
    {
      return divisions;
    }

    protected override IList<double> CalculateDivisions()
    {
      // A new list is built on each call; a mapper of any other type yields null.
      if (DataMapper is SmithRealRangeDataMapper)
      {
        return GetSmithRealDivisions();
      }
      else if (DataMapper is SmithImaginaryRangeDataMapper)
      {
        return GetSmithImaginaryDivisions();
      }

      return null;
    }

    private static NotifyingCollection<double> GetSmithRealDivisions()
    {
      // Steps of 0.1 up to 1, then 0.2 up to 2, then coarser steps out to 50.
      return new NotifyingCollection<double>
            {
                0, 0.1, 0.2, 0.3, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, 1.0, 1.2, 1.4, 1.6, 1.8, 2, 3, 4, 5,
                10, 20, 50
            };
    }

    private static NotifyingCollection<double> GetSmithImaginaryDivisions()
    {
      return new NotifyingCollection<double>
             {
                 -50, -20, -10, -5, -4, -3, -2, -1.8, -1.6, -1.4, -1.2, -1.0, -0.9, -0.8, -0.7, -0.6, -0.5, -0.4, -0.3, -0.2, -0.1,
                 0, 0.1, 0.2, 0.3, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, 1.0, 1.2, 1.4, 1.6, 1.8, 2, 3, 4, 5, 10, 20, 50
             };
    }
  }
}
