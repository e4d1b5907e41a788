/*
 * Parses, formats and steps the values shown in numeric literal editors. GetFormattedText turns a
 * value into text through a caller-supplied ValueFormatter. NumericTextConverter pairs it with
 * ParseNumericText so a WPF binding can go from value to text and back. ParseNumericText tries
 * fixed-point parsing, a ScalarConverter, the formatter's own parse and finally a coercion from
 * long, ulong or double. The key handlers send Up and Down arrows to IncrementValue and
 * DecrementValue, which can widen the value's type on overflow when the view model asks for it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.SourceModel;


namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Stand alone class holding numeric literal editor helper methods.
    /// </summary>
    public static class NumericLiteralHelpers
    {
        /// <summary>
        /// Step size passed by both key handlers, so each handled arrow key moves the value by one.
        /// </summary>
        private const int IncrementAmount = 1;

        /// <summary>
        /// Formats the value using the given ValueFormatter.
        /// </summary>
        /// <param name="formatter">The ValueFormatter used in the formatting.</param>
        /// <param name="data">The data that needs to be formatted</param>
        /// <param name="dataType">The type of the data.</param>
        /// <param name="context">Context object being formatted.</param>
        /// <returns>The formatted string.</returns>
        public static string GetFormattedText(ValueFormatter formatter, object data, ValriTor dataType, object context)
        {
            if (data != null)
            {
                // Negative zero is caught before the switch so that a float or double shows as
                // "-0" whatever the formatter would print. && binds tighter than ||, so each type
                // test pairs with its own negative-zero check.
                if (data is double && DoubleExtensions.IsNegativeZero((double)data) || data is float && SingleExtensions.IsNegativeZero((float)data))
                {
                    return "-0";
                }
            }

            // Dispatch is on the declared kind, not on the runtime type of data, so each cast
            // unboxes data as that kind. A boxed value of another type throws
            // InvalidCastException, which NumericTextConverter.Convert catches.
            switch (dataType.GetKind())
            {
                case ValriTorKind.UInt8:
                    // Every case formats in CultureInfo.CurrentCulture and passes context along
                    // inside the ValuePresenterArgs.
                    return formatter.Format((byte)data, new ValuePresenterArgs(context, CultureInfo.CurrentCulture));
                case ValriTorKind.UInt16:
                    return formatter.Format((UInt16)data, new ValuePresenterArgs(context, CultureInfo.CurrentCulture));
                case ValriTorKind.UInt32:
                    return formatter.Format((uint)data, new ValuePresenterArgs(context, CultureInfo.CurrentCulture));
                case ValriTorKind.UInt64:
                    return formatter.Format((ulong)data, new ValuePresenterArgs(context, CultureInfo.CurrentCulture));
                case ValriTorKind.Int8:
                    return formatter.Format((sbyte)data, new ValuePresenterArgs(context, CultureInfo.CurrentCulture));
                case ValriTorKind.Int16:
                    return formatter.Format((short)data, new ValuePresenterArgs(context, CultureInfo.CurrentCulture));
                case ValriTorKind.Int32:
                    return formatter.Format((int)data, new ValuePresenterArgs(context, CultureInfo.CurrentCulture));
                case ValriTorKind.Int64:
                    return formatter.Format((long)data, new ValuePresenterArgs(context, CultureInfo.CurrentCulture));
                case ValriTorKind.Single:
                    return formatter.Format((float)data, new ValuePresenterArgs(context, CultureInfo.CurrentCulture));
                case ValriTorKind.Double:
                    return formatter.Format((double)data, new ValuePresenterArgs(context, CultureInfo.CurrentCulture));
                case ValriTorKind.ComplexSingle:
                    return formatter.Format((ComplexSingle)data, new ValuePresenterArgs(context, CultureInfo.CurrentCulture));
                case ValriTorKind.ComplexDouble:
                    return formatter.Format((ComplexDouble)data, new ValuePresenterArgs(context, CultureInfo.CurrentCulture));
                // Byte blocks and opaque arrays are passed without a cast, leaving the formatter
                // to handle the object as it is.
                case ValriTorKind.ByteBlock:
                case ValriTorKind.OpaqueArray:
                    return formatter.Format(data, new ValuePresenterArgs(context, CultureInfo.CurrentCulture));
                default:
                    // Fixed-point kinds are matched by predicate rather than by case label. After
                    // them, null data yields "0", and any other kind with a value throws
                    // InvalidOperationException, which NumericTextConverter turns into empty text.
                    if (dataType.IsAnyRealFixedPoint())
                    {
                        return formatter.Format((Number)data, new ValuePresenterArgs(context, CultureInfo.CurrentCulture));
                    }
                    else if (dataType.IsAnyComplexFixedPoint())
                    {
                        return formatter.Format((ComplexNumber)data, new ValuePresenterArgs(context, CultureInfo.CurrentCulture));
                    }
                    else if (data == null)
                    {
                        return "0";
                    }
                    else
                    {
                        throw new InvalidOperationException("Failed to radically format data of unsupported type");
                    }
            }
        }

        /// <summary>
        /// Parses text as TValue through the formatter and maps overflow to a bound instead of
        /// failing. On OverflowException, double and float become negative or positive infinity and
        /// other types take MinValue or MaxValue from a fresh TDescriptor. A FormatException gives
        /// null, which the caller reads as failure.
        /// </summary>
        private static object ParseInput<TValue, TDescriptor>(string inputValue, ValueFormatter formatter, FrameworkElement view, CultureInfo cultureInfo)
            where TDescriptor : struct, IOpBounded<TValue>
        {
            object result;
            bool overflowed = false;
            var args = new ValuePresenterArgs(view, cultureInfo);
            try
            {
                // Try to parse the string using the formatter.
                result = formatter.Parse<TValue>(inputValue, args);
            }
            catch (OverflowException)
            {
                overflowed = true;

                NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
                // The sign comes from the current culture's negative sign, not from cultureInfo.
                // With "-" as that sign, an overflowing "-1e400" parsed as double gives negative
                // infinity.
                bool negative = inputValue.OrdinalStartsWith(numberFormat.NegativeSign, true /* Ignore Case */);

                // If the exception is an overflow exception return the appropriate infinity/min/max.
                if (typeof(TValue) == typeof(double))
                {
                    result = negative ? double.NegativeInfinity : double.PositiveInfinity;
                }
                else if (typeof(TValue) == typeof(float))
                {
                    result = negative ? float.NegativeInfinity : float.PositiveInfinity;
                }
                else
                {
                    // TDescriptor is constrained to a struct, so new TDescriptor() needs no
                    // constructor; only its MinValue and MaxValue are read.
                    TDescriptor descriptor = new TDescriptor();
                    result = negative ? descriptor.MinValue : descriptor.MaxValue;
                }
            }
            catch (FormatException)
            {
                // Return a null value if the input is not in a valid format.
                result = null;
            }

            // Only the overflow path retries here; a plain success or a FormatException returns at
            // once.
            if (overflowed)
            {
                try
                {
                    // The decimal retry refines the bound: if the text parses as a decimal and
                    // Convert.ChangeType can narrow it to TValue, that value replaces the bound.
                    // If either step throws, the infinity or bound set above stays.
                    result = Convert.ChangeType(formatter.Parse<decimal>(inputValue, args), typeof(TValue), cultureInfo);
                }
                catch (OverflowException)
                {
                    // Value just not big enough to be infinity/max
                }
                catch (FormatException)
                {
                    //Wrong non Exact Value
                }
            }
            return result;
        }

        /// <summary>
        /// Parses types with no bounds: a failed TryParse returns null instead of throwing, so no
        /// overflow mapping happens on this path.
        /// </summary>
        private static object ParseNonBoundedInput<TValue>(string inputValue, ValueFormatter formatter, FrameworkElement view, CultureInfo cultureInfo)
        {
            TValue parsed;
            var args = new ValuePresenterArgs(view, cultureInfo);
            if (!formatter.TryParse(inputValue, args, out parsed))
            {
                return null;
            }
            return parsed;
        }

        /// <summary>
        /// Core logic for setting the text in the text box.
        /// </summary>
        /// <param name="inputText">The input string provided by user.</param>
        /// <param name="dataType">The data type of data we are setting.</param>
        /// <param name="interpretation">Specifies how the string should be interpreted if the data type is fixed point.</param>
        /// <param name="cultureInfo">The culture info for parsing.</param>
        /// <param name="coercionMode">Specifies how the input is coerced if needed</param>
        /// <param name="formatter">The ValuePresenter formatter to use for parsing</param>
        /// <param name="view">The FrameworkElement that the formatter is created for</param>
        /// <param name="value">The converted value</param>
        public static bool ParseNumericText(string inputText, ref ValriTor dataType, LiteralInterpretation interpretation,
            CultureInfo cultureInfo, CoercionMode coercionMode, ValueFormatter formatter, FrameworkElement view, out object value)
        {

            // Null text is rejected up front; an empty string still goes through the parsing
            // steps.
            if (inputText == null)
            {
                throw new ArgumentException(@"SetDataFromTextCore can't take null.");
            }

            // String targets take the text as it is and skip every numeric step.
            if (dataType.IsString())
            {
                value = inputText;
                return true;
            }

            // Array values are allowed when the type returned by
            // GetElementTypeIfArrayUsingEphemeral is numeric.
            InlineConverterModes inlineConverterModes = dataType.GetElementTypeIfArrayUsingEphemeral().IsNumeric() ? InlineConverterModes.ArrayValues : InlineConverterModes.Default;
            // A formatter that is not a RadixValueFormatter leaves radixMaintainer null. That
            // counts like a decimal radix for the flags below and also lets the fixed-point
            // parsers run.
            var radixMaintainer = formatter as RadixValueFormatter;

            // With no radix formatter or a decimal radix, Exact interpretation adds
            // IncludeExactInDataValues. Any other radix adds NoBinaryOctalHex instead and never
            // the exact flag.
            if (null == radixMaintainer || radixMaintainer.RadixBase == RadixBase.Decimal)
            {
                if (interpretation == LiteralInterpretation.Exact)
                {
                    inlineConverterModes |= InlineConverterModes.IncludeExactInDataValues;
                }
            }
            else
            {
                inlineConverterModes |= InlineConverterModes.NoBinaryOctalHex;
            }

            object result;
            var converter = new ScalarConverter();
            // The runtime type sets both the ScalarConverter target and, through _parseInput,
            // which parse delegate the formatter path uses.
            var type = dataType.ValriTorToRuntimeType();
            // FixedPoint parses fixed-point types only when the formatter is not a
            // RadixValueFormatter; with a radix formatter they take the general path below.
            if (dataType.IsAnyRealFixedPoint() && radixMaintainer == null)
            {
                if (interpretation == LiteralInterpretation.Numeric)
                {
                    // Numeric interpretation lets FixedPoint infer the type and write it back
                    // through the ref dataType, so the caller sees the inferred type. Other
                    // interpretations keep dataType and parse into it.
                    result = FixedPoint.TryParseInferType(inputText, cultureInfo, 16u, out dataType);
                }
                else
                {
                    result = FixedPoint.TryParseSpecifyType(inputText, cultureInfo, dataType);
                }
            }
            else if (dataType.IsAnyComplexFixedPoint() && radixMaintainer == null)
            {
                // Text without an "i" gets a zero imaginary part appended, so "3" becomes "3+ 0 i"
                // and parses as a complex value. The test is case-sensitive and looks for "i"
                // anywhere in the text.
                if (!inputText.Contains("i"))
                {
                    inputText += "+ 0 i";
                }

                if (interpretation == LiteralInterpretation.Numeric)
                {
                    result = ComplexFixedPoint.TryParseInferType(inputText, cultureInfo, 16u, out dataType);
                }
                else
                {
                    result = ComplexFixedPoint.TryParseSpecifyType(inputText, cultureInfo, dataType);
                }
            }
            else
            {
                // This converter result is only a first attempt; when the formatter path below
                // runs, its result replaces it.
                result = converter.ConvertData(inputText, cultureInfo, type, inlineConverterModes);

                // The formatter path runs, when a view and a formatter exist, if the converter
                // already gave a value, or exact coercion is asked for, or any coercion of a float
                // or complex type. A non-decimal radix always takes this path, whatever the other
                // conditions say.
                if ((((null != result) || ((CoercionMode.CoerceToExact == coercionMode) || (((typeof(double) == type) || (typeof(float) == type) || (typeof(ComplexDouble) == type) || (typeof(ComplexSingle) == type)) && (CoercionMode.CoerceToAny == coercionMode))))
                        && (null != view) && (null != formatter))
                    || ((null != radixMaintainer) && (radixMaintainer.RadixBase != RadixBase.Decimal)))
                {
                    // Assume that if we have a formatter and a view the exact checks have been run
                    result = _parseInput.Make(type)(inputText, formatter, view, cultureInfo);
                    // A null from the formatter path ends the parse at once with false, skipping
                    // both coercion and the inline type fallback.
                    if (null == result)
                    {
                        value = null;
                        return false;
                    }
                }

                // Coercion is tried only after the normal parse found nothing and the mode allows
                // it. DoNotCoerce leaves the result null.
                if ((null == result) && (CoercionMode.DoNotCoerce != coercionMode))
                {
                    // CoerceInput returns null when the text is not a long, ulong or double in the
                    // current culture, leaving result null for the fallback below.
                    result = CoerceInput(inputText, type);
                }
            }

            // On failure the text may still name a type: if ParseInlineTypeString yields a type
            // equal to dataType, ignoring modifiers, that type's default value is returned with
            // true.
            if (result == null)
            {
                try
                {
                    ValriTor parsedType = DataTypeSerializationDictionaryHelpers.ParseInlineTypeString(inputText);
                    //if the parsed type is a match for the dataype, return the createddefaultvalue of the parsed type.
                    if (!parsedType.IsUnset() && parsedType.EqualsWithoutModifiers(dataType))
                    {
                        value = parsedType.CreateDefaultValue();
                        return true;
                    }
                }
                catch (InvalidOperationException)
                {
                    //do nothing
                }
                // Any other failure, including an InvalidOperationException from type parsing,
                // reports false with a null value.
                value = null;
                return false;
            }
            else
            {
                // Fixed-point results are coerced to dataType, which after Numeric inference is
                // the inferred type, so the returned value matches dataType.
                if (dataType.IsAnyRealFixedPoint() && result is Number)
                {
                    result = ((Number)result).Coerce(dataType);
                }
                else if (dataType.IsAnyComplexFixedPoint() && result is ComplexNumber)
                {
                    result = ((ComplexNumber)result).Coerce(dataType);
                }
                else if (!result.GetValriTor().EqualsWithoutModifiers(dataType) &&
                    !result.GetValriTor().ValriTorToRuntimeType().IsSubclassOf(dataType.ValriTorToRuntimeType()))
                {
                    // Results from the other paths must already have dataType, ignoring modifiers,
                    // or a runtime type derived from its runtime type. Anything else throws rather
                    // than returning a value of the wrong type.
                    throw new InvalidOperationException("Unexpected Data Type in Parsing Literal");
                }
                value = result;
                return true;
            }
        }

        /// <summary>
        /// Builds a parse delegate for each runtime type from one of two template calls: the
        /// bounded ParseInput form or ParseNonBoundedInput. GenericMemberUtility picks the template
        /// that fits a type and substitutes its type arguments.
        /// </summary>
        private static readonly IGenericMaker<Func<string, ValueFormatter, FrameworkElement, CultureInfo, object>> _parseInput =
            GenericMemberUtility.CreateMethodMaker<string, ValueFormatter, FrameworkElement, CultureInfo, object>(
                () => ParseInput<double, DoubleDescriptor>(null, null, null, null),
                () => ParseNonBoundedInput<object>(null, null, null, null));

        /// <summary>
        /// Tries long, then ulong, then double, each in the current culture, and converts the first
        /// that parses to type. For example "-5" is a long, "18446744073709551615" fails long but
        /// is a ulong, and "1.5" parses only as double.
        /// </summary>
        private static object CoerceInput(string inputText, Type type)
        {
            var doubleOut = default(double);
            var longOut = default(long);
            var ulongOut = default(ulong);
            bool doubleParsed = false;
            bool longParsed = false;
            bool ulongParsed = false;

            longParsed = long.TryParse(inputText, out longOut);
            if (!longParsed)
            {
                ulongParsed = ulong.TryParse(inputText, out ulongOut);
                if (!ulongParsed)
                {
                    doubleParsed = double.TryParse(inputText, out doubleOut);
                }
            }

            // Attempt to parse out what type of negative or positive number was entered.
            if (doubleParsed)
            {
                // The double case is tested first, but at most one flag can be true, since each
                // later parse runs only when the one before it failed.
                return CoerceNumber(doubleOut, type);
            }
            else if (ulongParsed)
            {
                return CoerceNumber(ulongOut, type);
            }
            else if (longParsed)
            {
                return CoerceNumber(longOut, type);
            }

            return null;
        }

        private static object CoerceNumber<T>(T number, Type type) where T : struct, IComparable, IComparable<T>, IConvertible, IEquatable<T>, IFormattable
        {
            // Converts through DataServices with the ValriTor of T as source and that of type as
            // target; out-of-range handling is left to DataServices.
            return DataServices.ConvertData(typeof(T).TypeToValriTor(), number, type.TypeToValriTor());
        }


        /// <summary>
        /// Handles only auto-repeat key-downs while an arrow is held. The first press is left to
        /// the key-up handler, so a tap steps once, and holding steps on each repeat and once more
        /// on release. Setting Handled stops the event from being routed to further handlers.
        /// </summary>
        public static object GetUpdatedValueForTextBoxPreviewKeyDown(object currentValue, NumericLiteralViewModel viewModel, KeyEventArgs e)
        {
            if (e.Key == Key.Up && e.IsRepeat)
            {
                e.Handled = true;
                return IncrementValue(currentValue, viewModel.DataType, IncrementAmount, viewModel.AdaptToEnteredData);
            }
            else if (e.Key == Key.Down && e.IsRepeat)
            {
                e.Handled = true;
                return DecrementValue(currentValue, viewModel.DataType, IncrementAmount, viewModel.AdaptToEnteredData);
            }

            // Other keys, and a first press that is not a repeat, return the value unchanged and
            // leave Handled as it was.
            return currentValue;
        }

        /// <summary>
        /// Steps on every Up or Down key-up, whether or not repeats came before it.
        /// </summary>
        public static object GetUpdatedValueForTextBoxKeyUp(object currentValue, NumericLiteralViewModel viewModel, KeyEventArgs e)
        {
            if (e.Key == Key.Up)
            {
                e.Handled = true;
                return IncrementValue(currentValue, viewModel.DataType, IncrementAmount, viewModel.AdaptToEnteredData);
            }
            else if (e.Key == Key.Down)
            {
                e.Handled = true;
                return DecrementValue(currentValue, viewModel.DataType, IncrementAmount, viewModel.AdaptToEnteredData);
            }

            return currentValue;
        }

        /// <summary>
        /// Adds delta to data by dataType and returns the new boxed value. If the step would
        /// overflow and adaptToData is false, data comes back unchanged. With adaptToData, an
        /// overflow returns the sum in a wider type: Int8 127 plus 1 gives short 128, int.MaxValue
        /// plus 1 gives a long, and an Int64 or UInt64 overflow gives a double. Kinds not listed
        /// return data unchanged.
        /// </summary>
        public static object IncrementValue(object data, ValriTor dataType, int delta, bool adaptToData)
        {
            if (dataType.IsComplexDouble())
            {
                var value = (ComplexDouble)data;
                // Only the real part moves; the imaginary part is kept. A positive-infinity result
                // leaves data as it was, and ComplexDouble has no wider fallback.
                value.Real += delta;
                if (!double.IsPositiveInfinity(value.Real))
                {
                    data = value;
                }
            }
            else if (dataType.IsComplexSingle())
            {
                var value = (ComplexSingle)data;
                float originalValue = value.Real;
                value.Real += delta;
                if (!float.IsPositiveInfinity(value.Real))
                {
                    data = value;
                }
                else if (adaptToData)
                {
                    // The widened ComplexDouble uses the real part saved before the float add, so
                    // the double sum comes from the finite value, not from infinity.
                    data = new ComplexDouble(originalValue + (double)delta, value.Imaginary);
                }
            }
            else if (dataType.IsAnyComplexFixedPoint())
            {
                // The increment has delta as its real part and zero as its imaginary part, so only
                // the real part changes before Coerce fits the sum back to dataType.
                ComplexNumber incrementValue = ComplexNumber.Create(Number.Create((long)delta), Number.Zero);
                data = ((((ComplexNumber)data + incrementValue)).Coerce(dataType));
            }
            else if (dataType.IsAnyFixedPoint())
            {
                // IsAnyFixedPoint is tested after the complex fixed-point case, so here it catches
                // only the real fixed-point types; Coerce fits the sum back to dataType.
                data = (((Number)data + Number.Create((long)delta)).Coerce(dataType));
            }
            else if (dataType.IsInt8())
            {
                var value = (sbyte)data;
                // Comparing against MaxValue - delta avoids computing an overflowing sum. With
                // delta 1, 126 steps to 127, and 127 needs widening.
                if (value <= sbyte.MaxValue - delta)
                {
                    data = (sbyte)(value + delta);
                }
                else if (adaptToData)
                {
                    data = (short)(value + delta);
                }
            }
            else if (dataType.IsInt16())
            {
                var value = (Int16)data;
                if (value <= Int16.MaxValue - delta)
                {
                    data = (Int16)(value + delta);
                }
                else if (adaptToData)
                {
                    // Adding two 16-bit values in C# gives an int, so the widened value is boxed
                    // as int.
                    data = (value + delta);
                }
            }
            else if (dataType.IsInt32())
            {
                var value = (int)data;
                if (value <= int.MaxValue - delta)
                {
                    data = value + delta;
                }
                else if (adaptToData)
                {
                    data = value + (long)delta;
                }
            }
            else if (dataType.IsInt64())
            {
                var value = (long)data;
                if (value <= long.MaxValue - delta)
                {
                    data = value + delta;
                }
                else if (adaptToData)
                {
                    data = value + (double)delta;
                }
            }
            else if (dataType.IsUInt8())
            {
                var value = (byte)data;
                if (value <= byte.MaxValue - delta)
                {
                    data = (byte)(value + delta);
                }
                else if (adaptToData)
                {
                    data = (ushort)(value + delta);
                }
            }
            else if (dataType.IsUInt16())
            {
                var value = (UInt16)data;
                if (value <= UInt16.MaxValue - delta)
                {
                    data = (UInt16)(value + delta);
                }
                else if (adaptToData)
                {
                    data = (uint)(value + delta);
                }
            }
            else if (dataType.IsUInt32())
            {
                var value = (uint)data;
                if (value <= uint.MaxValue - delta)
                {
                    data = (uint)(value + delta);
                }
                else if (adaptToData)
                {
                    data = value + (ulong)delta;
                }
            }
            else if (dataType.IsUInt64())
            {
                var value = (ulong)data;
                // delta is cast to ulong for both the check and the add. With delta 1,
                // ulong.MaxValue fails the check and widens to double.
                if (value <= ulong.MaxValue - (ulong)delta)
                {
                    data = value + (ulong)delta;
                }
                else if (adaptToData)
                {
                    data = value + (double)delta;
                }
            }
            else if (dataType.IsSingle())
            {
                // Overflow for float is an infinite sum rather than a bound check. For
                // float.MaxValue plus 1 the sum rounds to float.MaxValue and is kept as a float.
                var value = (float)data + delta;
                if (!float.IsPositiveInfinity(value))
                {
                    data = value;
                }
                else if (adaptToData)
                {
                    data = (float)data + (double)delta;
                }
            }
            else if (dataType.IsDouble())
            {
                // Double has no wider type, so an infinite sum leaves data unchanged even when
                // adaptToData is set.
                var value = (double)data + delta;
                if (!double.IsPositiveInfinity(value))
                {
                    data = value;
                }
            }
            return data;
        }

        /// <summary>
        /// Subtracts delta by dataType, the mirror of IncrementValue: an underflow keeps data, or
        /// with adaptToData returns the difference in a type that can hold it. Unsigned types fall
        /// back to the signed type of the same width, so UInt8 0 minus 1 gives sbyte -1 and UInt32
        /// 0 minus 1 gives int -1. Int64 and UInt64 fall back to double.
        /// </summary>
        public static object DecrementValue(object data, ValriTor dataType, int delta, bool adaptToData)
        {
            if (dataType.IsComplexDouble())
            {
                var value = (ComplexDouble)data;
                value.Real -= delta;
                if (!double.IsNegativeInfinity(value.Real))
                {
                    data = value;
                }
            }
            else if (dataType.IsComplexSingle())
            {
                var value = (ComplexSingle)data;
                float originalValue = value.Real;
                value.Real -= delta;
                if (!float.IsNegativeInfinity(value.Real))
                {
                    data = value;
                }
                else if (adaptToData)
                {
                    // As in IncrementValue, the saved real part keeps the double difference from
                    // being computed from negative infinity.
                    data = new ComplexDouble(originalValue - (double)delta, value.Imaginary);
                }
            }
            else if (dataType.IsAnyComplexFixedPoint())
            {
                ComplexNumber decermentValue = ComplexNumber.Create(Number.Create((long)delta), Number.Zero);
                // Only the real part is reduced by delta before Coerce fits the result back to
                // dataType.
                data = (((ComplexNumber)data - decermentValue)).Coerce(dataType);
            }
            else if (dataType.IsAnyFixedPoint())
            {
                data = (((Number)data - Number.Create((long)delta)).Coerce(dataType));
            }
            else if (dataType.IsInt8())
            {
                var value = (sbyte)data;
                // MinValue + delta is the lowest value that can still step down. With delta 1,
                // Int8 -128 becomes short -129 with adaptToData, or stays -128 without it.
                if (value >= sbyte.MinValue + delta)
                {
                    data = (sbyte)(value - delta);
                }
                else if (adaptToData)
                {
                    data = (short)(value - delta);
                }
            }
            else if (dataType.IsInt16())
            {
                var value = (Int16)data;
                if (value >= Int16.MinValue + delta)
                {
                    data = (Int16)(value - delta);
                }
                else if (adaptToData)
                {
                    data = (value - delta);
                }
            }
            else if (dataType.IsInt32())
            {
                var value = (int)data;
                if (value >= int.MinValue + delta)
                {
                    data = value - delta;
                }
                else if (adaptToData)
                {
                    data = value - (long)delta;
                }
            }
            else if (dataType.IsInt64())
            {
                var value = (long)data;
                if (value >= long.MinValue + delta)
                {
                    data = value - delta;
                }
                else if (adaptToData)
                {
                    data = value - (double)delta;
                }
            }
            else if (dataType.IsUInt8())
            {
                var value = (byte)data;
                // Unsigned values step down only while value is at least delta. Otherwise the
                // negative difference is cast to the signed type of the same width, so 0 - 1
                // becomes -1.
                if (value >= delta)
                {
                    data = (byte)(value - delta);
                }
                else if (adaptToData)
                {
                    data = (sbyte)(value - delta);
                }
            }
            else if (dataType.IsUInt16())
            {
                var value = (UInt16)data;
                if (value >= delta)
                {
                    data = (UInt16)(value - delta);
                }
                else if (adaptToData)
                {
                    data = (short)(value - delta);
                }
            }
            else if (dataType.IsUInt32())
            {
                var value = (uint)data;
                if (value >= delta)
                {
                    data = (uint)(value - delta);
                }
                else if (adaptToData)
                {
                    data = (int)(value - delta);
                }
            }
            else if (dataType.IsUInt64())
            {
                var value = (ulong)data;
                if (value >= (ulong)delta)
                {
                    data = value - (ulong)delta;
                }
                else if (adaptToData)
                {
                    // At UInt64 zero the fallback is a double, so 0 minus 1 returns -1.0.
                    data = value - (double)delta;
                }
            }
            else if (dataType.IsSingle())
            {
                var value = (float)data - delta;
                if (!float.IsNegativeInfinity(value))
                {
                    data = value;
                }
                else if (adaptToData)
                {
                    data = (float)data - (double)delta;
                }
            }
            else if (dataType.IsDouble())
            {
                // As in IncrementValue, double has no fallback, so a negative-infinity result
                // leaves data unchanged.
                var value = (double)data - delta;
                if (!double.IsNegativeInfinity(value))
                {
                    data = value;
                }
            }
            return data;
        }

        /// <summary>
        /// WPF value converter between a literal's value and its text, taking the formatter, data
        /// type and element from the format helper. It remembers the last value it formatted or
        /// parsed in _oldValue. ConvertBack returns that value when text can't be parsed, so a bad
        /// entry yields the previous value instead of none.
        /// </summary>
        internal sealed class NumericTextConverter : System.Windows.Data.IValueConverter
        {
            private readonly INumericLiteralFormatHelper _formatHelper;
            /// <summary>
            /// Null until the first successful Convert or ConvertBack; both directions share it.
            /// </summary>
            private object _oldValue;

            public NumericTextConverter(INumericLiteralFormatHelper formatHelper)
            {
                _formatHelper = formatHelper;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (value != null)
                {
                    // The formatter is fetched on every call, so a formatter change in the helper
                    // applies to the next conversion.
                    var formatter = _formatHelper.GetFormatter();
                    try
                    {
                        var result = _formatHelper.GetFormattedText(formatter, value);
                        // _oldValue is updated only after formatting succeeds, so a value that
                        // throws is not remembered.
                        _oldValue = value;
                        return result;
                    }
                    catch (InvalidCastException)
                    {
                        // We may not be able to format data which is not yet supported by this data type.
                        return null;
                    }
                    catch (InvalidOperationException)
                    {
                        // We may not be able to format data which is incorrect in the byte block literal
                        // These Invalidcast exceptions, if hit, will be reported at compile time as there is an error in literal
                        return string.Empty.ToString();
                    }
                }

                else
                {
                    // A null value shows as empty text, and _oldValue keeps what it held before.
                    return string.Empty.ToString();
                }
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                object ans;
                // dataType is passed by ref, but with Exact interpretation ParseNumericText does
                // not infer a new type. The helper's type is never changed here.
                var dataType = _formatHelper.GetDataType();
                // Only numeric types are parsed, always as Exact with CoerceToExact in the current
                // culture, instead of the culture WPF passes in. Exceptions from ParseNumericText,
                // such as ArgumentException for a null string, are not caught here.
                if (dataType.IsNumeric() && NumericLiteralHelpers.ParseNumericText((string)value,
                    ref dataType, LiteralInterpretation.Exact, CultureInfo.CurrentCulture, CoercionMode.CoerceToExact, _formatHelper.GetFormatter(), _formatHelper.GetElement(), out ans))
                {
                    // _oldValue is set to the parsed value here, not to the text. A later failed
                    // parse returns this stored object.
                    _oldValue = ans;
                    return ans;
                }
                // Non-numeric types and failed parses return the last good value, which is null if
                // nothing has been formatted or parsed yet.
                return _oldValue;
            }
        }
    }
}
