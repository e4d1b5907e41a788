/*
 * Turns one scalar literal's text into a runtime value, choosing how to parse by the literal's
 * Flags. With no expected type, Double, Single and Long hints parse directly with the given
 * culture. With an expected type, they go through ParseNumericForSpecificType, which asks
 * ScalarConverter for that type. Hex needs the Hex bit in the mode, and the true, false and string
 * hints return constants or the text. Any other hint value falls through to integer parsing, which
 * tries wider and wider integer types when no type is expected.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.SourceModel.Modeling.Parsing
{
    public static class InlineScalarLiteralConverterExtensions
    {
        /// <summary>
        /// Uses InlineConverterModes.Data, so the Hex branch succeeds only if that mode value
        /// includes the Hex bit.
        /// </summary>
        public static object Convert(this InlineScalarLiteral literal, CultureInfo cultureInfo, IDataType expectedDataType)
        {
            return Convert(literal, cultureInfo, expectedDataType, InlineConverterModes.Data);
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "tokenizer", Justification = "TODO")]
        public static object Convert(this InlineScalarLiteral literal, CultureInfo cultureInfo, IDataType expectedDataType, InlineConverterModes tokenizerMode)
        {
            try
            {
                // Flags is compared with == rather than tested bit by bit, so a literal carrying
                // two hints matches none of these branches and drops to integer parsing.
                if (literal.Flags == (InlineScalarHints.Double))
                {
                    if (expectedDataType == null)
                    {
                        return double.Parse(literal.Text, cultureInfo);
                    }

                    return ParseNumericForSpecificType(literal, NumberStyles.Number | NumberStyles.AllowExponent, cultureInfo, expectedDataType);
                }

                if (literal.Flags == (InlineScalarHints.Single))
                {
                    if (expectedDataType == null)
                    {
                        return float.Parse(literal.Text, cultureInfo);
                    }

                    return ParseNumericForSpecificType(literal, NumberStyles.Number | NumberStyles.AllowExponent, cultureInfo, expectedDataType);
                }

                if (literal.Flags == (InlineScalarHints.Hex))
                {
                    if ((tokenizerMode & InlineConverterModes.Hex) == InlineConverterModes.Hex)
                    {
                        return ParseNumericForSpecificType(literal, NumberStyles.Number | NumberStyles.AllowExponent | NumberStyles.AllowHexSpecifier, cultureInfo, expectedDataType);
                    }

                    // Hex text is refused unless the caller's mode includes the Hex bit.
                    throw new InlineConverterException("Convert - Hex found without hex allowed.");
                }

                if (literal.Flags == (InlineScalarHints.Long))
                {
                    if (expectedDataType == null)
                    {
                        return Int64.Parse(literal.Text, cultureInfo);
                    }

                    return ParseNumericForSpecificType(literal, NumberStyles.Number | NumberStyles.AllowExponent, cultureInfo, expectedDataType);
                }

                if (literal.Flags == (InlineScalarHints.True))
                {
                    return true;
                }

                if (literal.Flags == (InlineScalarHints.False))
                {
                    return false;
                }

                if (literal.Flags == (InlineScalarHints.String))
                {
                    return literal.Text;
                }
            }
            catch (OverflowException)
            {
                // Only OverflowException is turned into InlineConverterException. Other exceptions
                // from Parse, such as a FormatException on malformed text, propagate unchanged,
                // and the integer path below lies outside this try.
                throw new InlineConverterException("InlineScalarLiteralConverterExtensions:Convert {under/over}flow");
            }

            // The literal either represents a dynamic or constant integer of unknown width, or a constant overflow condition.

            const NumberStyles integralFlags = NumberStyles.Number | NumberStyles.AllowExponent;

            int
                int32;
            Int64
                int64;
            UInt32
                uint32;
            UInt64
                uint64;

            // Since we know the "root" type we can use that to determine casting
            if (expectedDataType == null)
            {
                // The first type that fits wins, in the order Int32, Int64, UInt32, UInt64. For
                // example, 42 gives Int32, 3000000000 gives Int64 and 18446744073709551615 gives
                // UInt64. Text that none of them accept throws.
                if (System.Int32.TryParse(literal.Text, integralFlags, cultureInfo, out int32))
                {
                    return int32;
                }

                if (System.Int64.TryParse(literal.Text, integralFlags, cultureInfo, out int64))
                {
                    return int64;
                }

                if (System.UInt32.TryParse(literal.Text, integralFlags, cultureInfo, out uint32))
                {
                    return uint32;
                }

                if (System.UInt64.TryParse(literal.Text, integralFlags, cultureInfo, out uint64))
                {
                    return uint64;
                }

                throw new InlineConverterException("InlineScalarLiteralConverterExtensions:ParseInteger {under/over}flow");
            }

            // With an expected type, integer text is handed to ScalarConverter for that type
            // instead.
            return ParseNumericForSpecificType(literal, integralFlags, cultureInfo, expectedDataType);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "numericStyle", Justification = "TODO")]
        private static object ParseNumericForSpecificType(InlineScalarLiteral literal, System.Globalization.NumberStyles numericStyle, CultureInfo cultureInfo, IDataType expectedDataType)
        {
            // An array expected type means the literal is a single element. The element's
            // CompiledType becomes the parse target, and the result is wrapped in a one-element
            // array, so "7" against an int array gives new int[] { 7 }.
            bool isExpectedDataTypeArray = expectedDataType != null && expectedDataType.IsArray;

            ScalarConverter converter = new ScalarConverter();
            // A null target type is passed only when there is no expected type, which only the Hex
            // branch can reach.
            object converted = converter.ConvertData(literal.Text, cultureInfo, (isExpectedDataTypeArray) ? expectedDataType.GetElementType().CompiledType : (expectedDataType != null) ? expectedDataType.CompiledType : null, InlineConverterModes.Scalar);
            if (converted == null)
            {
                // A null result from ScalarConverter counts as a parse failure.
                throw new InlineConverterException("ScalarConverter failed to parse.");
            }

            if (isExpectedDataTypeArray)
            {
                Array ret = Array.CreateInstance(expectedDataType.GetElementType().CompiledType, 1);
                ret.SetValue(converted, 0);
                return ret;
            }

            return converted;
        }
    }
}
