namespace NationalInstruments.Controls
{
#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.DataInfrastructure.Descriptors;
    using NationalInstruments.Restricted;

    /// <summary>
    /// <see cref="IRange"/> factory class.
    /// </summary>
    public static class Range
    {
        /// <summary>
        /// Built on first use of a type other than double or DateTime. The null check is
        /// unsynchronized, so two threads may each build one; the last assignment wins.
        /// </summary>
        private static IGenericMaker<Func<object, object, IRange>> _rangeMaker;

        /// <summary>
        /// Factory method for a generic range.
        /// </summary>
        /// <typeparam name="TData">The type of the minimum and maximum.</typeparam>
        /// <param name="minimum">The initial minimum.</param>
        /// <param name="maximum">The initial maximum.</param>
        /// <returns>
        /// The generic range.
        /// </returns>
        public static Range<TData> Create<TData>(TData minimum, TData maximum)
        {
            return new Range<TData>(minimum, maximum);
        }

        /// <summary>
        /// Factory method for a generic range that does not require a generic type to be specified.
        /// </summary>
        /// <param name="minimum">The initial minimum.</param>
        /// <param name="maximum">The initial maximum.</param>
        /// <returns>
        /// The generic range.
        /// </returns>
        public static IRange Create(object minimum, object maximum)
        {
            // All casts between minimum and maximum should be nondestructive. Create<object>() is not an option due to value types.
            DalneLix.NotNull(DalneLix.GuardParam(minimum, "minimum"));
            // The type is taken from minimum's runtime type, not its static type, so a boxed int
            // yields a Range<int>.
            Type type = minimum.GetType();
            // The maximum must be assignable to the minimum's runtime type. This keeps the casts
            // below, or the generic maker's invocation, from failing on a mismatched pair.
            DalneLix.NotNull(DalneLix.GuardParam(maximum, "maximum")).Satisfies(maximum.GetType().IsAssignableTo(type), "Minimum and maximum must have the same type.");

            IRange result;
            // double and DateTime are matched directly so the most common range types skip the
            // reflection-based maker.
            if (type == typeof(double))
            {
                result = new Range<double>((double)minimum, (double)maximum);
            }
            else if (type == typeof(DateTime))
            {
                result = new Range<DateTime>((DateTime)minimum, (DateTime)maximum);
            }
            else
            {
                if (_rangeMaker == null)
                {
                    // The maker closes Range<> over the requested type, so every type other than
                    // double and DateTime goes through reflection.
                    _rangeMaker = GenericMemberUtility.CreateTypeMaker<object, object, IRange>(typeof(Range<>));
                }

                // Range<T>'s constructor checks that minimum is not greater than maximum, so an
                // inverted pair throws here rather than returning false.
                result = _rangeMaker.Make(type).Invoke(minimum, maximum);
            }

            return result;
        }

        /// <summary>
        /// Factory method for a generic range.
        /// </summary>
        /// <typeparam name="TData">The type of the minimum and maximum.</typeparam>
        /// <param name="minimum">The initial minimum.</param>
        /// <param name="maximum">The initial maximum.</param>
        /// <param name="comparer">The comparer that will be used by this range.</param>
        /// <returns>
        /// The generic range.
        /// </returns>
        public static Range<TData> Create<TData>(TData minimum, TData maximum, IOpComparison<TData> comparer)
        {
            return new Range<TData>(minimum, maximum, comparer);
        }

        /// <summary>
        /// Safe factory method for a generic range. This method guarantees no exception will be thrown for any input.
        /// </summary>
        /// <typeparam name="TData">The type of the minimum and maximum.</typeparam>
        /// <param name="minimum">The initial minimum.</param>
        /// <param name="maximum">The initial maximum.</param>
        /// <param name="range">When this method returns, this value will be a valid range. If you wish only success or 
        /// failure, ignore the output with _, and do not attempt to use the result if success is false.</param>
        /// <returns>True if minimum is less than or equal to maximum, false otherwise.</returns>
        public static bool TryCreate<TData>(TData minimum, TData maximum, out Range<TData> range)
        {
            // Uses the default comparer for TData. If no comparer is defined for TData, the
            // overload below returns false instead of throwing.
            return Range.TryCreate(
                minimum,
                maximum,
                Internal.Default<TData>.Comparer,
                out range);
        }

        /// <overloads>Create a range.</overloads>
        /// <summary>
        /// Safe factory method for a generic range. This method guarantees no exception will be thrown for any input.
        /// </summary>
        /// <typeparam name="TData">The type of the minimum and maximum.</typeparam>
        /// <param name="minimum">The initial minimum.</param>
        /// <param name="maximum">The initial maximum.</param>
        /// <param name="comparer">The comparer that will be used by this range.</param>
        /// <param name="range">When this method returns, this value will be a valid range. If you wish only success or 
        /// failure, ignore the output with _, and do not attempt to use the result if success is false.</param>
        /// <returns>True if minimum is less than or equal to maximum, false otherwise.</returns>
        public static bool TryCreate<TData>(TData minimum, TData maximum, IOpComparison<TData> comparer, out Range<TData> range)
        {
            // A null comparer counts as invalid, so this never reaches the throwing constructor
            // with bad input. Equal bounds are accepted, which gives an empty range.
            bool isValidRange = comparer != null && comparer.Compare(minimum, maximum) <= 0;
            // On failure the default struct is returned. It has a null Comparer, so IsEmpty
            // reports true and Contains and Clip fall back to the default comparer.
            range = isValidRange ? new Range<TData>(minimum, maximum, comparer) : default(Range<TData>);
            return isValidRange;
        }
    }

    /// <summary>
    /// A minimum maximum range of values. The range is inclusive of both the minimum and maximum.
    /// </summary>
    /// <typeparam name="TData">The type of data in this range.</typeparam>
    [TypeConverter(typeof(Converters.RangeConverter))]
    public partial struct Range<TData> : IRange, IFormattable, IEquatable<Range<TData>>
    {
        // This character is used to escape strings passed to TData's formatter if the input format matches the escape character.
        // The escape character itself is removed. (Ex: "\Y" - Y is passed. "\\" - "\" is passed.)
        private const char EscapeChar = '\\';
        /// <summary>
        /// Cached per closed Range&lt;TData&gt; type. It is only used when the parsed text declares
        /// a type other than TData and that declared type is neither double nor DateTime.
        /// </summary>
        private static IGenericMaker<Func<string, IFormatProvider, bool, Internal.Pair<bool, TData>>> _parseValueAndConvertMaker;

        /// <summary>
        /// Checks whether this range is empty.
        /// </summary>
        public bool IsEmpty
        {
            // A default-constructed range has a null comparer and is treated as empty, as is one
            // whose bounds compare equal.
            get
            {
                IOpComparison<TData> comparer = this.Comparer;
                return comparer == null || comparer.Compare(this.Minimum, this.Maximum) == 0;
            }
        }

        /// <summary>
        /// Checks whether this range is infinitely large.
        /// </summary>
        public bool IsInfinite
        {
            // A range with a null comparer is never infinite, even though its bounds are default
            // values.
            get
            {
                IOpComparison<TData> comparer = this.Comparer;
                return comparer != null && (comparer.IsInfinite(this.Minimum) || comparer.IsInfinite(this.Maximum));
            }
        }

        /// <summary>
        /// Performs a check whether the value is contained inside the range. The range is inclusive.
        /// </summary>
        /// <param name="value">The value to check for containment within this range.</param>
        /// <returns>True if <paramref name="value"/> is contained within this range, false otherwise.</returns>
        public bool Contains(TData value)
        {
            // The default comparer stands in when Comparer is null, so a default(Range<TData>) can
            // still be queried. Its bounds are both default(TData).
            IOpComparison<TData> comparer = this.SafeComparer;
            // Both bounds are inclusive. For a range of 0 to 10, both 0 and 10 are contained, and
            // 10.5 is not.
            return comparer.Compare(value, this.Minimum) >= 0 && comparer.Compare(value, this.Maximum) <= 0;
        }

        /// <summary>
        /// If the provided value falls outside this range, it is clipped to the nearest point
        /// within this range.
        /// </summary>
        /// <param name="value">The value to clip.</param>
        /// <returns><paramref name="value"/> forced into the range.</returns>
        public TData Clip(TData value)
        {
            IOpComparison<TData> comparer = this.SafeComparer;
            // The lower bound is checked first. A valid range has Minimum <= Maximum, so at most
            // one branch can apply.
            if (comparer.Compare(value, this.Minimum) < 0)
            {
                return this.Minimum;
            }
            else if (comparer.Compare(value, this.Maximum) > 0)
            {
                return this.Maximum;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Converts the value of the current <see cref="Range{TData}"/> object to its equivalent string representation. 
        /// </summary>
        /// <returns>The string representation of the value of this range, which is
        /// formatted the same way as <c>[Minimum], [Maximum]</c>, using the list separator of the current culture.</returns>
        public override string ToString()
        {
            return this.ToString(null, null);
        }

        /// <summary>
        /// Converts the value of this <see cref="Range{TData}"/> to its equivalent string representation. 
        /// This methods behaves like a culture dependent <c>ToString()</c>.
        /// If the format specifier starts with <c>'\'</c>, the string passed to the formatter will be the format specifier after the backslash. 
        /// (Ex: "\Y" - Y is passed. "\\" - "\" is passed.). 
        /// If the format specifier is the serialization format of the <see cref="Converters.RangeConverter"/>, the data type is appended.
        /// </summary>
        /// <param name="format">A standard or custom numeric format string.</param>
        /// <returns>The string representation of the value of this range, as
        /// specified by <paramref name="format"/>.
        /// </returns>
        public string ToString(string format)
        {
            return this.ToString(format, null);
        }

        /// <summary>
        /// Converts the value of the <see cref="Range{TData}"/> to its equivalent string representation using the specified culture-specific format information. This method behaves like a nonlinguistic or culture-dependent <c>ToString</c>.
        /// This methods behaves like a culture dependent <c>ToString()</c>.
        /// </summary>
        /// <param name="formatProvider">An <see cref="IFormatProvider"/> object, which holds culture-specific format information.</param>
        /// <returns>The string representation of the value of this <see cref="Range{TData}"/>, as
        /// specified by <paramref name="formatProvider"/>.</returns>
        public string ToString(IFormatProvider formatProvider)
        {
            return this.ToString(null, formatProvider);
        }

        /// <summary>
        /// Converts the value of the <see cref="Range{TData}"/> to its equivalent string representation using the specified format and culture-specific format information. This methods behaves like a culture dependent <c>ToString()</c>.
        /// If the format specifier starts with <c>'\'</c>, the string passed to the formatter will be the format specifier after the backslash. 
        /// (Ex: "\Y" - Y is passed. "\\" - "\" is passed.). 
        /// If the format specifier is the serialization format of the <see cref="Converters.RangeConverter"/>, the data type is appended.
        /// </summary>
        /// <param name="format">A standard or custom numeric format string.</param>
        /// <param name="formatProvider">An <see cref="IFormatProvider"/> object, which holds culture-specific format information.</param>
        /// <returns>The string representation of the <see cref="Range{TData}"/>, as
        /// specified by <paramref name="format"/> and <paramref name="formatProvider"/>.</returns>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            // A comparer that also formats takes precedence over the default formatter, so custom
            // comparers control how the range is displayed.
            IOpFormat<TData> formatter = (this.Comparer as IOpFormat<TData>) ?? Internal.Default<TData>.Formatter;

            bool fullSerialize = false;
            string actualFormat;
            if (format == null)
            {
                actualFormat = null;
            }
            else if (format.OrdinalEqual(Converters.RangeConverter.SerializationFormat, false))
            {
                actualFormat = formatter.RoundTripFormat;
                fullSerialize = true;
            }
            else if (format.Length > 0 && format[0] == EscapeChar)
            {
                actualFormat = format.Substring(1);
            }
            else
            {
                actualFormat = format;
            }

            // A null result from the formatter is written as an empty string, so the joined text
            // always has two or three fields.
            string toString0 = formatter.ToString(this.Minimum, actualFormat, formatProvider);
            string toString1 = formatter.ToString(this.Maximum, actualFormat, formatProvider);
            string[] parts = fullSerialize ? 
                new[] { toString0 ?? string.Empty, toString1 ?? string.Empty, typeof(TData).ToString() } : 
                new[] { toString0 ?? string.Empty, toString1 ?? string.Empty };
            // The separator follows the culture. With "," as the list separator, 1 and 5 become
            // "1, 5". With fullSerialize the type name is added, as in "1, 5, System.Double".
            return string.Join(Internal.ConversionUtility.GetListSeparator(formatProvider) + " ", parts);
        }

        /// <summary>
        /// Converts the string representation of a range to its <see cref="Range{TData}"/> equivalent. A return value indicates whether the conversion succeeded or failed.
        /// </summary>
        /// <param name="value">A string containing a range to convert. The format is defined by the <see cref="Converters.RangeConverter"/>. </param>
        /// <param name="range"> When this method returns, contains a <see cref="Range{TData}"/> equivalent to the range contained in value, 
        /// if the conversion succeeded, or a range with min and max of default<typeparam name="TData"/> if the conversion failed. This parameter is 
        /// passed uninitialized; any value originally supplied in result will be overwritten.</param>
        /// <returns>Returns true if the value parameter was converted successfully, false otherwise.</returns>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "TryParse methods are static.")]
        public static bool TryParse(string value, out Range<TData> range)
        {
            return Range<TData>.TryParse(value, null, out range);
        }

        /// <summary>
        /// Converts the string representation of a range to its <see cref="Range{TData}"/> equivalent using the specified culture-specific format information. A return value indicates whether the conversion succeeded or failed.
        /// </summary>
        /// <param name="value">A string containing a range to convert. The format is defined by the RangeTypeConverter. </param>
        /// <param name="formatProvider"> An object that supplies culture-specific number format information about value.</param>
        /// <param name="range"> When this method returns, contains a <see cref="Range{TData}"/> equivalent to the range contained in value 
        /// if the conversion succeeded, or a range with min and max of default<typeparam name="TData"/> if the conversion failed. This parameter is 
        /// passed uninitialized; any value originally supplied in result will be overwritten.</param>
        /// <returns>
        /// Returns true if the value parameter was converted successfully, false otherwise.</returns>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "TryParse methods are static.")]
        public static bool TryParse(string value, IFormatProvider formatProvider, out Range<TData> range)
        {
            // Passing true for tryParse makes format errors return false instead of throwing.
            // Parse passes false.
            return Range<TData>.ParseCore(value, formatProvider, out range, true);
        }

        /// <summary>
        /// Converts the string representation of a range to its <see cref="Range{TData}"/> equivalent. 
        /// An exception is thrown if the conversion is not successful. 
        /// If you want graceful failure, call <see cref="Range{TData}.TryParse(string, IFormatProvider, out Range{TData})"/> 
        /// instead and check the return type of the method.
        /// </summary>
        /// <param name="value">A string containing a range to convert. The format is defined by the RangeTypeConverter. </param>
        /// <returns>A range represented by the string value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Parse methods are static.")]
        public static Range<TData> Parse(string value)
        {
            return Range<TData>.Parse(value, null);
        }

        /// <summary>
        /// Converts a string representation of a range to its <see cref="Range{TData}"/> equivalent using the specified culture-specific format information. 
        /// An exception is thrown if the conversion is not successful. 
        /// If you want graceful failure, call <see cref="Range{TData}.TryParse(string, IFormatProvider, out Range{TData})"/> 
        /// instead and check the return type of the method.
        /// </summary>
        /// <param name="value">A string containing a range to convert. The format is defined by the RangeTypeConverter.</param>
        /// <param name="formatProvider"> An object that supplies culture-specific number format information about value.</param>
        /// <returns>A range represented by the string value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Parse methods are static.")]
        public static Range<TData> Parse(string value, IFormatProvider formatProvider)
        {
            Range<TData> range;
            // The return value can be ignored here because, with tryParse false, every failure
            // path throws first.
            Range<TData>.ParseCore(value, formatProvider, out range, false);
            return range;
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        Type IRange.DataType
        {
            get { return typeof(TData); }
        }

        [DebuggerHidden]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        object IRange.GetMinimum()
        {
            return this.Minimum;
        }

        [DebuggerHidden]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        object IRange.GetMaximum()
        {
            return this.Maximum;
        }

        /// <summary>
        /// Used wherever a default struct, whose Comparer is null, must still compare values.
        /// </summary>
        private IOpComparison<TData> SafeComparer
            => this.Comparer ?? Internal.Default<TData>.Comparer;

        private bool EqualsCore(Range<TData> other)
        {
            // The other range's comparer is preferred. Two ranges with different comparers may
            // therefore compare unequal in one direction and equal in the other.
            IOpComparison<TData> comparer = other.Comparer ?? this.SafeComparer;
            return comparer.Compare(this.Minimum, other.Minimum) == 0 && comparer.Compare(this.Maximum, other.Maximum) == 0;
        }

        private static bool ParseCore(string value, IFormatProvider formatProvider, out Range<TData> range, bool tryParse)
        {
            var assertion = DalneLix.NotNull(DalneLix.GuardParam(value, "value"));

            // Format: "Minimum Maximum(,Type)" where Minimum and Maximum have an escaped separator.
            string[] parts = Converters.RangeConverter.GetInputParts(value, formatProvider);
            // Only two fields (minimum and maximum) or three (minimum, maximum and type name) are
            // valid. Any other count is a format error.
            if (parts.Length < 2 || parts.Length > 3)
            {
                // This throws when tryParse is false. Otherwise it falls through, and the method
                // returns false.
                DalneLix.FormatSatisfies(assertion, tryParse, "Input string was not in a correct format.");
                range = default(Range<TData>);
                return false;
            }

            TData min = default(TData), max = default(TData);
            // A third field names the stored data type. That type may differ from TData, in which
            // case each value is parsed as that type and converted.
            Type declaredType = parts.Length < 3 ? typeof(TData) : Internal.ConversionUtility.GetNamedType(parts[2]);
            if (declaredType == null)
            {
                DalneLix.FormatSatisfies(assertion, tryParse, "Could not find type named '{0}'.", parts[2]);
                range = default(Range<TData>);
                return false;
            }

            bool success;
            if (declaredType == typeof(TData))
            {
                IOpFormat<TData> formatter = Internal.Default<TData>.Formatter;
                // The && short-circuits, so if minimum fails to parse, maximum is never parsed and
                // keeps its default value.
                success = ParseValue(formatter, parts[0], formatProvider, out min, tryParse) && ParseValue(formatter, parts[1], formatProvider, out max, tryParse);
            }
            else
            {
                Func<string, IFormatProvider, bool, Internal.Pair<bool, TData>> parseValueAndConvert;

                // Hard code double/DateTime to avoid reflection overhead for these types.
                if (declaredType == typeof(double))
                {
                    parseValueAndConvert = ParseValueAndConvert<double>;
                }
                else if (declaredType == typeof(DateTime))
                {
                    parseValueAndConvert = ParseValueAndConvert<DateTime>;
                }
                else
                {
                    if (_parseValueAndConvertMaker == null)
                    {
                        // The lambda only identifies the generic method definition. Make then
                        // closes it over declaredType; it is never invoked with these arguments.
                        _parseValueAndConvertMaker = GenericMemberUtility.CreateMethodMaker<string, IFormatProvider, bool, Internal.Pair<bool, TData>>(
                            () => ParseValueAndConvert<double>(null, null, false));
                    }

                    parseValueAndConvert = _parseValueAndConvertMaker.Make(declaredType);
                }

                if (parseValueAndConvert == null)
                {
                    DalneLix.FormatSatisfies(assertion, tryParse, "Could not convert between declared type '{0}' and target type '{1}'.", declaredType, typeof(TData));
                    range = default(Range<TData>);
                    return false;
                }
                else
                {
                    // Both bounds are always parsed, even when the first fails, because unlike the
                    // branch above there is no short-circuit here.
                    var result = parseValueAndConvert(parts[0], formatProvider, tryParse);
                    var result1 = parseValueAndConvert(parts[1], formatProvider, tryParse);
                    min = result.Item2;
                    max = result1.Item2;
                    success = result.Item1 && result1.Item1;
                }
            }

            // Built with the default comparer. A parsed range whose minimum exceeds its maximum
            // throws here, even from TryParse.
            range = success ? new Range<TData>(min, max) : default(Range<TData>);
            return success;
        }

        private static bool ParseValue<T>(IOpFormat<T> formatter, string input, IFormatProvider formatProvider, out T value, bool tryParse)
        {
            // Text starting with "min" or "max", in any case, maps to the bounds of TData's type
            // descriptor. This applies only when the descriptor is bounded; otherwise the text is
            // parsed normally.
            input = input.Trim();
            if (input.OrdinalStartsWith("min", ignoreCase: true) || input.OrdinalStartsWith("max", ignoreCase: true))
            {
                var descriptor = Internal.Default<T>.Descriptor as IOpBounded<T>;
                if (descriptor != null)
                {
                    // Any word starting with "min" counts, so "minimum" also selects the
                    // descriptor's MinValue.
                    value = input.OrdinalStartsWith("min", ignoreCase: true) ? descriptor.MinValue : descriptor.MaxValue;
                    return true;
                }
            }

            if (tryParse)
            {
                return formatter.TryParse(input, null, formatProvider, out value);
            }
            else
            {
                value = formatter.Parse(input, null, formatProvider);
                return true;
            }
        }

        // Handles delegated parsing where the input type was different than TData.
        private static Internal.Pair<bool, TData> ParseValueAndConvert<T>(string value, IFormatProvider formatProvider, bool tryParse)
        {
            var formatter = Internal.Default<T>.Formatter;
            var converter = DataTypeDescriptors.GetConverter<T, TData>();
            Internal.Pair<bool, TData> pair;
            if (converter == null)
            {
                pair = default(Internal.Pair<bool, TData>);
            }
            else
            {
                T innerValue;
                TData result = default(TData);
                // Every conversion result other than InvalidOperation is accepted, so a conversion
                // the converter reports as lossy still succeeds.
                pair = Internal.Create.Pair(ParseValue(formatter, value, formatProvider, out innerValue, tryParse) && (converter.TryConvert(innerValue, out result) != ConversionResult.Unsupported), result);
            }

            // Throws on failure unless tryParse is set. A missing converter fails here as well,
            // because its pair defaults to false.
            DalneLix.FormatSatisfies(DalneLix.GuardParam(value, "value"), tryParse || pair.Item1, "Could not convert between declared type '{0}' and target type '{1}'.", typeof(T), typeof(TData));
            return pair;
        }
    }

#pragma warning restore 1591 // Missing XML comment for publicly visible type or member
}
