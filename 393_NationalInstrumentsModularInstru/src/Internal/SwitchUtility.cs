using Ivi.Driver;

using NI = NationalInstruments;

namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    /// <summary>
    /// This class makes it easier to convert from the NI Common Library to IVI Driver types.
    /// </summary>
    internal static class SwitchUtility
    {
        /// <summary>
        /// Converts IVI PrecisionTimeSpan to an NI PrecisionTimeSpan.
        /// </summary>
        /// <param name="precisionTimeSpan">IVI PrecisionTimeSpan</param>
        /// <returns>NI PrecisionTimeSpan</returns>
        public static NI.PrecisionTimeSpan ConvertFromIviPrecisionTimeSpanToNIPrecisionTimeSpan(Ivi.Driver.PrecisionTimeSpan precisionTimeSpan)
        {
            // The maximum is treated as a sentinel and mapped directly instead of being converted
            // arithmetically.
            if (precisionTimeSpan == Ivi.Driver.PrecisionTimeSpan.MaxValue)
            {
                return NI.PrecisionTimeSpan.MaxValue;
            }

            // Femtoseconds per second, 10^15.
            decimal fractionalSecondsPerFemtosecond = 1000000000000000;
            // 2^64, the number of fractional ticks in one second on the NI side.
            decimal secondsPerFractionalTicks = 18446744073709551616m;

            // Rescales femtoseconds to 2^64ths of a second. For example, half a second, 5×10^14
            // fs, becomes 2^63 ticks. Decimal keeps the 2^64 factor exact, and the cast truncates
            // any fraction of a tick.
            ulong fractionalSecondFemtoseconds = (ulong) ((decimal) precisionTimeSpan.Femtoseconds * (secondsPerFractionalTicks / fractionalSecondsPerFemtosecond));

            // Whole seconds are cut to long; the fraction is carried only by the tick count.
            return new NI.PrecisionTimeSpan((long) precisionTimeSpan.SecondsTotal, fractionalSecondFemtoseconds);
        }

        /// <summary>
        /// Converts NI PrecisionTimeSpan to an IVI PrecisionTimeSpan.
        /// </summary>
        /// <param name="precisionTimeSpan">NI PrecisionTimeSpan</param>
        /// <returns>IVI PrecisionTimeSpan</returns>
        public static Ivi.Driver.PrecisionTimeSpan ConvertFromNIPrecisionTimeSpanToIviPrecisionTimeSpan(NI.PrecisionTimeSpan precisionTimeSpan)
        {
            // Sentinel maximum maps directly to the IVI maximum.
            if (precisionTimeSpan == NI.PrecisionTimeSpan.MaxValue)
            {
                return Ivi.Driver.PrecisionTimeSpan.MaxValue;
            }

            // Whole seconds beyond the IVI maximum cannot be represented and are rejected with an
            // out-of-range error.
            if (precisionTimeSpan.WholeSeconds > (long) Ivi.Driver.PrecisionTimeSpan.MaxValue.SecondsTotal)
            {
                throw SwitchExceptionBuilder.PrecisionTimeSpanOutOfRange("precisionTimeSpan");
            }

            // Converts ticks back to seconds, for example 2^63 ticks × 2^-64 gives 0.5 s. The cast
            // to double below may lose low-order digits.
            decimal time = (decimal) precisionTimeSpan.FractionalSecondTicks * (decimal) NI.PrecisionTimeSpan.SecondsPerFractionalTicks;
            return new Ivi.Driver.PrecisionTimeSpan(
                (double) precisionTimeSpan.WholeSeconds,
                (double) time /* Fractional Second Ticks -> Seconds */);
        }
    }
}
