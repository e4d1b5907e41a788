namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The translations from the rounding and overflow settings a fixed-point decomposition supports to the
    /// word-length reduction modes of its output terminal, which the native target's divide and reciprocal
    /// decompositions and the classic fixed-point converters call on <see cref="WordLengthReductionMode"/>. Each rounding mode goes to the quantization mode of the same
    /// rule; a rounding mode with none stays unset.
    /// </summary>
    public static class WordLengthReductionModeTranslation
    {
        extension(WordLengthReductionMode)
        {
            public static OverflowMode TranslateOverflowModes(NumericOverflow overflow)
            {
                return overflow == NumericOverflow.Saturate ? OverflowMode.Saturate : OverflowMode.Wrap;
            }

            public static QuantizationMode TranslateRoundModes(RoundMode round)
            {
                switch (round)
                {
                    case RoundMode.Down:
                        return QuantizationMode.Truncate;
                    case RoundMode.HalfUp:
                        return QuantizationMode.RoundToPlusInfinity;
                    case RoundMode.HalfEven:
                        return QuantizationMode.RoundHalfEven;
                    case RoundMode.ToZero:
                        return QuantizationMode.Floor;
                    case RoundMode.ToOdd:
                        return QuantizationMode.OddInf;
                    default:
                        return QuantizationMode.Unset;
                }
            }
        }
    }
}
