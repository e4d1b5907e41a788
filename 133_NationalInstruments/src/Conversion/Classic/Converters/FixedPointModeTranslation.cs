using NationalInstruments.DataTypes;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// The translations from the classic fixed-point overflow and rounding settings to the word-length reduction
    /// modes, which the converters call on WordLengthReductionMode (357).
    /// </summary>
    internal static class FixedPointModeTranslation
    {
        extension(WordLengthReductionMode)
        {
            public static OverflowMode TranslateOverflowModes(NumericOverflow overflow)
            {
                return overflow == NumericOverflow.Saturate ? OverflowMode.Saturate : OverflowMode.Wrap;
            }

            /// <summary>
            /// Down truncates, Up rounds toward plus infinity, the two half modes round to the nearest (the only
            /// nearest mode declared); the other modes have no quantization mode and stay unset.
            /// </summary>
            public static QuantizationMode TranslateRoundModes(RoundMode round)
            {
                switch (round)
                {
                    case RoundMode.Down:
                        return QuantizationMode.Truncate;
                    case RoundMode.Up:
                        return QuantizationMode.RoundToPlusInfinity;
                    case RoundMode.HalfUp:
                    case RoundMode.HalfEven:
                        return QuantizationMode.RoundHalfEven;
                    default:
                        return QuantizationMode.Unset;
                }
            }
        }
    }
}
