using System.Globalization;
using NationalInstruments.DataValues;

// Written new (declared in no part): the parsing of a complex fixed-point literal, of a given type or with its type
// inferred from the text (309's literal parsers), in the form of FixedPoint's.
namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Parses complex fixed-point values: each part is a value of the complex type's fixed-point part type.
    /// </summary>
    public static class ComplexFixedPoint
    {
        /// <summary>
        /// Parses text as a value of a complex fixed-point type: each part is rounded (half to even) to the type's
        /// resolution and saturated at its range.
        /// </summary>
        /// <param name="text">The text ("a + bi").</param>
        /// <param name="culture">The culture of the text.</param>
        /// <param name="dataType">The complex fixed-point type.</param>
        /// <returns>The value, or null when the text is no finite complex number.</returns>
        public static ComplexNumber TryParseSpecifyType(string text, CultureInfo culture, ValriTor dataType)
        {
            ComplexNumber value = Parse(text, culture);
            return value == null ? null : ComplexNumber.Create(
                FixedPoint.CoerceToType(value.Real, dataType), FixedPoint.CoerceToType(value.Imaginary, dataType));
        }

        /// <summary>
        /// Parses text as a complex fixed-point value and infers its type: signed, of <paramref name="wordLength"/> bits
        /// a part, with the integer bits the larger part's magnitude needs (and the sign bit).
        /// </summary>
        /// <param name="text">The text ("a + bi").</param>
        /// <param name="culture">The culture of the text.</param>
        /// <param name="wordLength">The word length of a part of the inferred type.</param>
        /// <param name="dataType">The inferred type; unset when the text is no finite complex number.</param>
        /// <returns>The value in the inferred type, or null when the text is no finite complex number.</returns>
        public static ComplexNumber TryParseInferType(string text, CultureInfo culture, uint wordLength, out ValriTor dataType)
        {
            dataType = ValriTor.Unset;
            ComplexNumber value = Parse(text, culture);
            if (value == null)
            {
                return null;
            }
            int bits = System.Math.Max(FixedPoint.IntegerBits(value.Real), FixedPoint.IntegerBits(value.Imaginary));
            dataType = FixedPoint.InferType(bits, wordLength, true);
            return TryParseSpecifyType(text, culture, dataType);
        }

        private static ComplexNumber Parse(string text, CultureInfo culture)
        {
            ComplexNumber value = text == null ? null : ComplexNumber.TryParse(text, culture);
            return value == null || value.Real.IsSpecialCase || value.Imaginary.IsSpecialCase ? null : value;
        }
    }
}
