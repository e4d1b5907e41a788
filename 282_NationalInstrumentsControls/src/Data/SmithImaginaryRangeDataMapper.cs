/*
 * Converts an imaginary value on a Smith chart to a relative position and back, using an
 * arctangent so the whole real line fits in a bounded span. The outer mapper fixes its range to
 * negative through positive infinity and rejects any other range. Whenever the base asks for a
 * calculator, it builds a nested one from the inversion flag and the current ImpedanceMapHack
 * value. That calculator does the forward Map, the tangent-based TryInverseMap, and shift
 * arithmetic that clamps to the bounds of the double operations.
 */
using System;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;


namespace NationalInstruments.Controls.Data
{
  /// <summary>
  /// Maps between the imaginary component of the Smith chart range and the compatible scalar data type of double.
  /// </summary>
  public sealed class SmithImaginaryRangeDataMapper : RangeDataMapper<double, DoubleDescriptor>
  {
    private sealed class SmithImaginaryRangeCalculator : IRangeDataMapperCalculator<double>
    {
      /// <summary>
      /// Bounded view of the shared double operations, used to pin shifted values to the type's
      /// minimum or maximum.
      /// </summary>
      private static readonly IOpBounded<double> _opBounded = (IOpBounded<double>)Ops;

      /// <summary>
      /// Copied once at construction, so changing ImpedanceMapHack on the mapper affects only
      /// calculators created afterwards.
      /// </summary>
      private readonly bool _impedanceMapHack;

      public SmithImaginaryRangeCalculator(bool isInverted,
          bool impedanceMapHack)
      {
        _impedanceMapHack = impedanceMapHack;
        IsInverted = isInverted;
      }

      public override string ToString()
      {
        return "{0}<{1}>: Range=[{2}], IsInverted={3}".FormatWithCurrentCulture(
          GetType().Name,
          typeof(double).Name,
          Range,
          IsInverted);
      }

      public Range<double> Range
      {
        get { return new Range<double>(double.NegativeInfinity, double.PositiveInfinity); }
      }

      public bool IsInverted { get; private set; }

      public double Map(double value)
      {
        if (value < Range.Minimum || value > Range.Maximum)
        {
          return double.NaN;
        }

        // Atan2(1, value)/π lies in [0, 1], so r lies in [-0.5, 0.5]: value 0 gives 0, value 1
        // gives -0.25, value -1 gives 0.25, positive infinity gives -0.5 and negative infinity
        // gives 0.5.
        var r = Math.Atan2(1, value) / Math.PI - 0.5;
        if (_impedanceMapHack)
        {
          // this node is being used to map impedance, but the impedance mapper
          // uses an admittance data mapper. this is being done as we need an
          // offset of p flipped about the y axis which this node will not
          // normally do, but in the impedance case it should not be an issue
          // because in our 'panning' we mods the value so it falls back on this
          // noderange.
          return MathUtility.PositiveModulus(r + 0.5, 1);
        }
        // Without inversion, negative r is raised by one, so results lie in [0, 1): value 1 gives
        // 0.75 and positive infinity gives 0.5. With inversion r is returned unchanged.
        if (!IsInverted && r < 0)
        {
          return r + 1;
        }

        return r;
      }

      public bool TryInverseMap(double relativeValue, out double value)
      {
        if (double.IsNaN(relativeValue))
        {
          value = Default<double>.InvalidValue;
          return false;
        }

        // Undoes the shift from Map. With inversion, only values above 0.5 lose a whole span;
        // every other value loses half a span. For example, non-inverted 0.75 becomes 0.25 and
        // 1/tan(π/4) gives back 1, while inverted -0.25 becomes -0.75 and also gives 1.
        relativeValue = (IsInverted && (relativeValue > 0.5))
                      ? relativeValue - 1.0
                      : relativeValue - 0.5;
        value = 1.0 / Math.Tan(relativeValue * Math.PI);
        // Rounding to 15 places turns tiny floating-point residues into zero. For example,
        // relative 0 gives 1/tan(-π/2), about -6e-17, which rounds to zero. Larger values are left
        // alone.
        value = (Math.Abs(value) < 1)
              ? Math.Round(value, 15)
              : value;
        return true;
      }

      /// <summary>
      /// Returns true when the shift goes upward, which is when a is below b. The flag flips once
      /// more when a is the type's minimum and b is zero. The difference is taken in the order that
      /// matches the flag.
      /// </summary>
      private static bool SafeDifference(double a, double b, out double difference)
      {
        bool inverted = false;
        if (Ops.Compare(a, b) < 0)
        {
          inverted = !inverted;
        }
        if (_opBounded != null &&
          Ops.Compare(a, _opBounded.MinValue) == 0 &&
          Ops.Compare(b, Ops.Zero) == 0)
        {
          inverted = !inverted;
        }
        difference = inverted ? Ops.Difference(b, a) : Ops.Difference(a, b);
        return inverted;
      }

      public double ShiftByDifference(double value, double originalValue, double shiftedOriginalValue)
      {
        double result = ShiftByDifferenceInternal(value, originalValue, shiftedOriginalValue);
        // An infinite shift result is replaced by the largest double.
        if ((Ops.IsInfinite(result)) && (_opBounded != null))
        {
          result = _opBounded.MaxValue;
        }
        return result;
      }

      private double ShiftByDifferenceInternal(double value, double originalValue, double shiftedOriginalValue)
      {
        bool inverted = SafeDifference(originalValue, shiftedOriginalValue, out double delta);

        // A true flag means the original moved upward, so value is moved up by delta instead of
        // down.
        double shiftedValue = (!inverted) ? Ops.Subtract(value, delta) : Ops.Add(value, delta);
        int comparison = Math.Sign(Ops.Compare(shiftedValue, value));

        // If the shift produced infinity or moved value the opposite way from the one intended,
        // the result is pinned to the bound on the intended side.
        if (!(!Ops.IsInfinite(shiftedValue) && ((inverted) ? comparison >= 0 : comparison <= 0)) && _opBounded != null)
                shiftedValue = (inverted) ? _opBounded.MaxValue : _opBounded.MinValue;
        return shiftedValue;
      }
    }

    /// <summary>
    /// Addition operations for double, handed to the base TryMapInterval to convert intervals.
    /// </summary>
    private static readonly IOpAddition<double, double> _opAddition = (IOpAddition<double, double>)Ops;

    public SmithImaginaryRangeDataMapper(bool isImpedance)
    {
      // Impedance charts map without inversion; admittance charts invert.
      IsInverted = !isImpedance;
      RangeAdjuster = RangeAdjuster.None;
      Range = new Range<double>(double.NegativeInfinity, double.PositiveInfinity);
    }

    internal bool ImpedanceMapHack { get; set; }

    protected override IRangeDataMapperCalculator<double> CreateMapperCalculator(
      Range<double> range,
      bool isInverted,
      object additionalCalculatorState)
    {
      // The range and additionalCalculatorState arguments are not used; the calculator always
      // reports the full infinite range.
      return new SmithImaginaryRangeCalculator(isInverted, ImpedanceMapHack);
    }

    protected override bool TryMapInterval(object interval, out double relativeInterval)
    {
      return TryMapInterval(interval, _opAddition, out relativeInterval);
    }

    protected override bool CanAcceptRangeCore(Range<double> range)
    {
      // Only the exact span from negative to positive infinity is accepted.
      return double.IsNegativeInfinity(range.Minimum) && double.IsPositiveInfinity(range.Maximum);
    }

    public override void Transform(double panFactor, double zoomFactor)
    {
      // Pan and zoom factors are only validated; the mapping itself does not change.
      panFactor.GuardParam(nameof(panFactor)).NotSpecialValue();
      zoomFactor.GuardParam(nameof(zoomFactor)).NotSpecialValue().GreaterThanZero();
    }

    protected override Range<double> GetValidRange(Range<double> range)
    {
      // Any requested range becomes the full infinite range.
      return new Range<double>(double.NegativeInfinity, double.PositiveInfinity);
    }
  }
}
