using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Xml;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted;

using static NationalInstruments.Controls.Converters.ValueFormatterConverter;
using static NationalInstruments.Restricted.DalneLix;
using ComplexNumber = NationalInstruments.DataValues.ComplexNumber;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Capable of formatting floating-point numeric data using a combination of a <see cref="DoubleFormatter"/> and unit
    /// prefixes as defined by the International System of Units (e.g. milli, nano).
    /// </summary>
    public sealed class SystemInternationalFormatter : LVTimeStampFormatter
    {
        #region Formatting

        /// <summary>
        /// Converts a given value to its string representation.
        /// </summary>
        /// <typeparam name="TData">The type of value to convert.</typeparam>
        /// <param name="value">The value to convert.</param>
        /// <param name="args">The <see cref="ValuePresenterArgs"/> applicable when formatting.</param>
        /// <returns>The string representation of <paramref name="value"/>.</returns>
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            var dataType = typeof(TData);
            if (typeof(ComplexDouble).IsAssignableFrom(dataType) ||
                typeof(ComplexSingle).IsAssignableFrom(dataType) ||
                typeof(ComplexNumber).IsAssignableFrom(dataType))
            {
                ComplexDouble complexDouble;
                if (typeof(ComplexNumber).IsAssignableFrom(dataType) || typeof(ComplexDouble).IsAssignableFrom(dataType))
                {
                    // ComplexNumber and ComplexDouble go through the general converter;
                    // ComplexSingle is widened directly below, so every branch formats in double
                    // precision.
                    complexDouble = ConversionUtility.ConvertToType<ComplexDouble>(value!);
                }
                else
                {
                    ComplexSingle complexSingle = (ComplexSingle) (object) value!;
                    complexDouble = new ComplexDouble(complexSingle.Real, complexSingle.Imaginary);
                }

                double realPart = complexDouble.Real;
                double imaginaryPart = complexDouble.Imaginary;

                // The same relative start is taken from both parts, so each part is shown as an
                // offset from the time origin rather than as an absolute value.
                double relativeTimeStart = GetRelativeStart(args, UseTimeStamp);

                double relativeReal = realPart - relativeTimeStart;
                double relativeImaginary = imaginaryPart - relativeTimeStart;

                // The sign is stripped here and rebuilt below from the relative value, so the
                // magnitude passed in is never negative and FormatValue never adds its own minus
                // sign.
                string realValue = FormatTimeValueCore(realPart, Math.Abs(relativeReal), args);
                string imaginaryValue = FormatTimeValueCore(imaginaryPart, Math.Abs(relativeImaginary), args);

                // A prefixed imaginary part is bracketed so the unit letter is not read against
                // the trailing "i"; for example "2 m" becomes "(2 m)i" instead of "2 mi".
                if (FormatterUtility.ContainsSISuffix(imaginaryValue))
                {
                    imaginaryValue = string.Format(CultureInfo.InvariantCulture, "({0})", imaginaryValue);
                }

                var format = ComplexParser.GetNumberFormat(args.Culture);

                // Negative zero also counts as negative, so a relative part of -0.0 keeps its
                // minus sign. A positive real part gets no sign, but the imaginary part always
                // gets one because it serves as the operator between the two parts.
                var realSign = (relativeReal < 0 || NationalInstruments.Core.DoubleExtensions.IsNegativeZero(relativeReal)) ? format.NegativeSign : null;
                var imaginarySign = (relativeImaginary < 0 || NationalInstruments.Core.DoubleExtensions.IsNegativeZero(relativeImaginary)) ?
                    format.NegativeSign : format.PositiveSign;

                // With invariant composition, a real of -1500 and an imaginary of 0.002 at zero
                // origin give "-1.5 k + (2 m)i" under a format such as "0.###".
                return string.Format(CultureInfo.InvariantCulture, "{0}{1} {2} {3}i", realSign, realValue, imaginarySign, imaginaryValue);
            }
            return base.FormatCore(value, args);
        }

        /// <summary>
        /// Converts the resolved relative value read from <paramref name="value"/> to a string using the rules of
        /// <see cref="SystemInternationalFormatter"/>, the controls and adapters which host this instance and the current
        /// <see cref="Timestamp"/> and <see cref="TimeFormat"/> settings, if applicable.
        /// </summary>
        /// <param name="value">The unresolved value to convert.</param>
        /// <param name="resolvedValue">The resolved value from <paramref name="value"/>, if applicable.</param>
        /// <param name="args">The <see cref="ValuePresenterArgs"/> applicable when formatting.</param>
        /// <returns>
        /// The string representation of <paramref name="resolvedValue"/> as applied by this instance.
        /// </returns>
        protected override string FormatTimeValueCore<TData>(TData value, double resolvedValue, ValuePresenterArgs args)
        {
            // The first pass can round a mantissa up to exactly 1000, for example 999.9996 under
            // "0.00" shows as "1000.00". The second pass parses that text back and, if needed,
            // formats it again with the next larger prefix.
            string formattedValue = FormatValue(resolvedValue, args.Culture);
            return AdjustForPossibleRounding(formattedValue, args.Culture);
        }
        #endregion

        #region Parsing

        /// <summary>
        /// Converts the string representation of a number, encoded according to the rules of this instance and a
        /// specified culture, to its value equivalent using that culture.
        /// </summary>
        /// <typeparam name="TData">The targeted parsed type.</typeparam>
        /// <param name="value">
        /// The string representation of the the number to convert.
        /// </param>
        /// <param name="args">The <see cref="ValuePresenterArgs"/> applicable when parsing.</param>
        /// <returns>
        /// The parsed value of type <typeparamref name="TData"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException"><paramref name="args"/> is <see langword="null"/>.</exception>
        public override TData Parse<TData>(string value, ValuePresenterArgs args)
        {
            DalneLix.NotNull(DalneLix.GuardParam(args, nameof(args)));

            /*  It does:
                1. parse SI Numbers into doubles
                2. then add timestamp if needed
                3. then round if needed
                4. then convert the double number to TData type
             */

            object? parsedStringWithSIPrefix;
            var dataType = typeof(TData);
            bool isComplex = typeof(ComplexDouble).IsAssignableFrom(dataType) ||
                typeof(ComplexSingle).IsAssignableFrom(dataType) ||
                typeof(ComplexNumber).IsAssignableFrom(dataType);

            // if the target type is complex, parse string to ComplexDouble progammatically
            if (isComplex)
            { 
                // The throwing variant of the parse helper is used here, while TryParse uses the
                // non-throwing variant. A null result from either is turned into the same failure.
                parsedStringWithSIPrefix = FormatterUtility.TryParseComplexDoubleSISuffixWithParse(value, args.Culture);
            }
            // else parse string to Double progammatically
            else
            {
                parsedStringWithSIPrefix = FormatterUtility.TryParseDoubleSISuffixWithParse(value, args.Culture);
            }
            
            if (parsedStringWithSIPrefix == null)
            {
                throw new FormatException("Invalid format for SystemInternationalFormatter.Parse");
            }

            
            // Parsing undoes formatting by adding the relative start back, so text produced by
            // FormatCore round-trips to the absolute value.
            double timestampValue = GetRelativeStart(args, UseTimeStamp);

            if (isComplex)
            {
                ComplexDouble parsed = (ComplexDouble)parsedStringWithSIPrefix;
                // The origin is added to the imaginary part as well, matching FormatCore, which
                // subtracts it from both parts.
                parsed = new ComplexDouble(parsed.Real + timestampValue, parsed.Imaginary + timestampValue);

                if (typeof(ComplexSingle).IsAssignableFrom(dataType))
                {
                    // Narrowing to float can lose precision or overflow to infinity for magnitudes
                    // beyond the float range.
                    parsedStringWithSIPrefix = new ComplexSingle((float)parsed.Real, (float)parsed.Imaginary);
                }
                else if (typeof(ComplexNumber).IsAssignableFrom(dataType))
                {
                    // Complex targets skip the rounding step that scalar targets receive below.
                    parsedStringWithSIPrefix = ComplexNumber.Create((Number)parsed.Real, (Number)parsed.Imaginary);
                }
                else
                {
                    parsedStringWithSIPrefix = parsed;
                }

                return (TData)parsedStringWithSIPrefix;
            }

            double parsedDouble = (double) parsedStringWithSIPrefix;
            // adding timestamp, still double. timestamp is stored as double only.
            parsedDouble += timestampValue;
            // rounding
            if (DataTypeDescriptors.GetDescriptorInstance<TData>() is not IOpContinuous<TData>)
            {
                parsedDouble = Math.Round(parsedDouble);
            }
            parsedStringWithSIPrefix = parsedDouble;

            // conversion from double to TData type
            return ConversionUtility.ConvertToType<TData>(parsedStringWithSIPrefix);
        }

        /// <summary>
        /// Converts the string representation of a number, encoded according to the rules of this instance and a
        /// specified culture, to its value equivalent using that culture.  The return value for this method indicates
        /// whether the conversion succeeded or failed.
        /// </summary>
        /// <typeparam name="TData">The targeted parsed type.</typeparam>
        /// <param name="value">
        /// The string representation of the the number to convert.
        /// </param>
        /// <param name="args">The <see cref="ValuePresenterArgs"/> applicable when parsing.</param>
        /// <param name="parsedValue">
        /// Receives the parsed value of type <typeparamref name="TData"/>, or the default value for that type if
        /// <paramref name="value"/> cannot be converted.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if <paramref name="value"/> was converted successfully; <see langword="false"/>
        /// otherwise.
        /// </returns>
        /// <exception cref="ArgumentNullException"><paramref name="args"/> is <see langword="null"/>.</exception>
        public override bool TryParse<TData>(
            string? value, ValuePresenterArgs args, out TData? parsedValue) where TData : default
        {
            DalneLix.NotNull(DalneLix.GuardParam(args, nameof(args)));

            object parsedStringWithSIPrefix;
            var dataType = typeof(TData);
            bool isComplex = typeof(ComplexDouble).IsAssignableFrom(dataType) ||
                typeof(ComplexSingle).IsAssignableFrom(dataType) ||
                typeof(ComplexNumber).IsAssignableFrom(dataType);

            // if the target type is complex, parse string to ComplexDouble progammatically
            if (isComplex)
            {
                parsedStringWithSIPrefix = FormatterUtility.TryParseComplexDoubleSISuffix(value, args.Culture);
            }
            // else parse string to Double progammatically
            else
            {
                parsedStringWithSIPrefix = FormatterUtility.TryParseDoubleSISuffix(value, args.Culture);
            }

            if (parsedStringWithSIPrefix == null)
            {
                parsedValue = default;
                return false;
            }

            
            double timestampValue = GetRelativeStart(args, UseTimeStamp);

            if (isComplex)
            {
                ComplexDouble parsed = (ComplexDouble)parsedStringWithSIPrefix;
                parsed = new ComplexDouble(parsed.Real + timestampValue, parsed.Imaginary + timestampValue);

                if (typeof(ComplexSingle).IsAssignableFrom(dataType))
                {
                    parsedStringWithSIPrefix = new ComplexSingle((float)parsed.Real, (float)parsed.Imaginary);
                }
                else if (typeof(ComplexNumber).IsAssignableFrom(dataType))
                {
                    parsedStringWithSIPrefix = ComplexNumber.Create((Number)parsed.Real, (Number)parsed.Imaginary);
                }
                else
                {
                    parsedStringWithSIPrefix = parsed;
                }

                parsedValue = (TData)parsedStringWithSIPrefix;
                return true;
            }

            double parsedDouble = (double)parsedStringWithSIPrefix;
            // adding timestamp, still double. timestamp is stored as double only.
            parsedDouble += timestampValue;
            // rounding
            if (DataTypeDescriptors.GetDescriptorInstance<TData>() is not IOpContinuous<TData>)
            {
                parsedDouble = Math.Round(parsedDouble);
            }
            parsedStringWithSIPrefix = parsedDouble;
           
            //conversion from double to TData type
            return MathUtility.IsSuccess(ConversionUtility.TryConvertToType(parsedStringWithSIPrefix, out parsedValue));
        }
        #endregion
    
        #region Strings
    
        /// <summary>
        /// Returns a string representing the current value of this instance.
        /// </summary>
        /// <returns>A <see cref="string"/> containing the value of this instance in string form.</returns>
        public override string ToString()
        {
            // The prefix written depends on UseTimeStamp, so the string form records which mode
            // was used as well as the format.
            return (UseTimeStamp ? LVSystemInternationalFormatterPrefixWithTimeStamp : LVSystemInternationalFormatterPrefix) + Format;
        }
        #endregion

        #region Non-MSDA features
        
        /// <summary>
        /// Returns a new instance of the <see cref="SystemInternationalFormatter"/> class.
        /// </summary>
        /// <returns>
        /// A new instance of the <see cref="SystemInternationalFormatter"/> class.
        /// </returns>
        protected override Freezable CreateInstanceCore()
        {
            // This is required by Freezable cloning; the base class copies state onto this fresh
            // instance.
            return new SystemInternationalFormatter();
        }

        /// <summary>
        /// Determines whether a given string is a valid SystemInternationalFormatter formatted string.
        /// </summary>
        /// <param name="input">The string to evaluate.</param>
        /// <returns>
        /// <see langword="true"/> if <paramref name="input"/> contains a SystemInternationalFormatter prefix as well as
        /// additional characters prior to the prefix; <see langword="false"/> otherwise.
        /// </returns>
        public static bool ContainsSISuffix(string input)
        {
            return FormatterUtility.ContainsSISuffix(input);
        }
        
        /// <summary>
        /// The prefix is chosen from the absolute value, and the sign is restored after scaling.
        /// Infinity and NaN get no prefix. Zero and values from 1 up to 1000 are left unscaled.
        /// Anything below 1e-21 that is not zero falls through to yocto, however small it is.
        /// </summary>
        private string FormatValue(double value, CultureInfo culture)
        {
            double unAdjusted = value;
            bool valueIsNegative = false;
            if (unAdjusted < 0)
            {
                valueIsNegative = true;
                unAdjusted = -1 * unAdjusted;
            }

            string suffix = string.Empty;

            if (!unAdjusted.IsSpecialValue())
            {
                // The thresholds are tested from largest to smallest, so the first match picks the
                // largest prefix whose scaled value is at least 1; for example 2.5e7 becomes 25
                // with the mega symbol.
                if (unAdjusted >= 1e24)
                {
                    unAdjusted /= 1e24;
                    suffix = EngineeringFormatInfo.Default.YottaSymbol;
                }
                else if (unAdjusted >= 1e21)
                {
                    unAdjusted /= 1e21;
                    suffix = EngineeringFormatInfo.Default.ZettaSymbol;
                }
                else if (unAdjusted >= 1e18)
                {
                    unAdjusted /= 1e18;
                    suffix = EngineeringFormatInfo.Default.ExaSymbol;
                }
                else if (unAdjusted >= 1e15)
                {
                    unAdjusted /= 1e15;
                    suffix = EngineeringFormatInfo.Default.PetaSymbol;
                }
                else if (unAdjusted >= 1e12)
                {
                    unAdjusted /= 1e12;
                    suffix = EngineeringFormatInfo.Default.TeraSymbol;
                }
                else if (unAdjusted >= 1e9)
                {
                    unAdjusted /= 1e9;
                    suffix = EngineeringFormatInfo.Default.GigaSymbol;
                }
                else if (unAdjusted >= 1e6)
                {
                    unAdjusted /= 1e6;
                    suffix = EngineeringFormatInfo.Default.MegaSymbol;
                }
                else if (unAdjusted >= 1000)
                {
                    unAdjusted /= 1000;
                    suffix = EngineeringFormatInfo.Default.KiloSymbol;
                }
                else if (!(unAdjusted >= 1) && !MathUtility.IsExactly(unAdjusted, 0))
                {
                    if (unAdjusted >= .001)
                    {
                        // Dividing by a decimal fraction such as .001 can leave a binary rounding
                        // error in the scaled value. The Format string is what hides it in the
                        // output.
                        unAdjusted /= .001;
                        suffix = EngineeringFormatInfo.Default.MilliSymbol;
                    }
                    else if (unAdjusted >= .000001)
                    {
                        unAdjusted /= .000001;
                        suffix = EngineeringFormatInfo.Default.MicroSymbol;
                    }
                    else if (unAdjusted >= .000000001)
                    {
                        unAdjusted /= .000000001;
                        suffix = EngineeringFormatInfo.Default.NanoSymbol;
                    }
                    else if (unAdjusted >= .000000000001)
                    {
                        unAdjusted /= .000000000001;
                        suffix = EngineeringFormatInfo.Default.PicoSymbol;
                    }
                    else if (unAdjusted >= .000000000000001)
                    {
                        unAdjusted /= .000000000000001;
                        suffix = EngineeringFormatInfo.Default.FemtoSymbol;
                    }
                    else if (unAdjusted >= .000000000000000001)
                    {
                        unAdjusted /= .000000000000000001;
                        suffix = EngineeringFormatInfo.Default.AttoSymbol;
                    }
                    else if (unAdjusted >= .000000000000000000001)
                    {
                        unAdjusted /= .000000000000000000001;
                        suffix = EngineeringFormatInfo.Default.ZeptoSymbol;
                    }
                    else
                    {
                        unAdjusted /= .000000000000000000000001;
                        suffix = EngineeringFormatInfo.Default.YoctoSymbol;
                    }
                }
            }

            if (valueIsNegative)
            {
                unAdjusted *= -1;
            }

            // The scaled number is formatted with the instance Format in the caller's culture,
            // then a space and the symbol are appended when a prefix applies.
            return AppendSuffix(unAdjusted.ToString(Format, culture), suffix);
        }

        private static string AppendSuffix(string formattedValue, string suffix)
        {
            if (!string.IsNullOrEmpty(suffix))
            {
                return formattedValue + " " + suffix;
            }
            return formattedValue;
        }

        private string AdjustForPossibleRounding(string originalFormattedValue, CultureInfo culture)
        {
            // The text is parsed back so that the check below can see the mantissa as it was
            // rounded by the format, not as it was before rounding.
            var success = TryParseSINumber(originalFormattedValue, culture, out double prefixValue, out double factor);

            // Reformatting prefixValue * factor moves to the next prefix; for example "1000 m"
            // becomes 1 and is shown with no prefix. A failed parse keeps the original text.
            return (success && ShouldIncreaseSuffix(prefixValue, factor)) ?
                FormatValue(prefixValue * factor, culture) :
                originalFormattedValue;
        }

        private bool TryParseSINumber(string formattedString, CultureInfo cultureInfo,
            out double prefixValue, out double factor)
        {
            // Text with no recognised prefix has a factor of 1, so the whole string is parsed as a
            // plain number.
            if (!FormatterUtility.TryParseSISuffix(ref formattedString, out factor))
            {
                factor = 1;
            }

            var parsedValue = new ScalarConverter().ConvertData(
                formattedString, cultureInfo, typeof(double), InlineConverterModes.Parse);

            if (parsedValue == null)
            {
                prefixValue = 0;
                return false;
            }

            prefixValue = (double)parsedValue;
            return true;
        }

        private static bool ShouldIncreaseSuffix(double prefixValue, double factor)
        {
            // At yotta there is no larger prefix to move to, so a mantissa of 1000 is left as it
            // is; without this check it would be reformatted into the same text again.
            return factor != 1e24 &&
                !prefixValue.IsSpecialValue() &&
                MathUtility.IsExactly(Math.Abs(prefixValue), 1000);
        }
        #endregion //Non-MSDA features
    }
}
