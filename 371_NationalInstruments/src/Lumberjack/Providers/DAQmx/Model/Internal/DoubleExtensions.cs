/*
 * Rounding and range helpers for doubles. NeedsRounded rounds half away from zero and reports
 * whether the value moved by more than about 1e-4. RoundToUint32 builds on it and clamps the
 * result into the uint range.
 */
using System;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal static class DoubleExtensions
    {
        public static bool NeedsRounded(this double value, out double coercedValue)
        {
            bool isRounded;
            coercedValue = Math.Round(value, MidpointRounding.AwayFromZero);
            // Example: 2.5 becomes 3.0, which differs by 0.5, so true. 3.00005 becomes 3.0, which
            // differs by 0.00005, so false.
            isRounded = Math.Abs(value - coercedValue) > 9.999999E-05;
            return isRounded;
        }

        public static bool RoundToUint32(this double value, out uint coercedValue)
        {
            double rounded;
            bool isRounded = value.NeedsRounded(out rounded);
            // Clamping counts as a change: -2.0 needs no rounding, yet it gives 0 and true.
            if (rounded < 0.0)
            {
                coercedValue = UInt32.MinValue;
                return true;
            }

            if (rounded > UInt32.MaxValue)
            {
                coercedValue = UInt32.MaxValue;
                return true;
            }

            coercedValue = (uint)rounded;
            return isRounded;
        }

        public static bool IsWithinRange(this double value, double min, double max)
        {
            // Both bounds are exclusive, so a value equal to min or max gives false.
            return value < max && value > min;
        }
    }
}
