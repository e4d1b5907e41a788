using System;
using System.Globalization;
using System.Text;
using NationalInstruments.DataTypes;

namespace NationalInstruments.CommonModel
{
    /// <summary>
    /// A value or a range of values that selects a case of a case structure: a single value (both ends the same), a
    /// bounded range (low..high), or a range open at one end (low.. or ..high). <see cref="Empty"/> stands for no range
    /// (a conversion that failed).
    /// </summary>
    public sealed class DataRange
    {
        /// <summary>No range.</summary>
        public static readonly DataRange Empty = new DataRange(null, null);

        private DataRange(object lowValue, object highValue)
        {
            LowValue = lowValue;
            HighValue = highValue;
        }

        /// <summary>Gets the low end; null for a range open below.</summary>
        public object LowValue { get; }

        /// <summary>Gets the high end; null for a range open above.</summary>
        public object HighValue { get; }

        /// <summary>Gets whether this is no range.</summary>
        public bool IsEmpty => LowValue == null && HighValue == null;

        /// <summary>Gets the type of the range's values (unset for no range).</summary>
        public ValriTor DataType => (LowValue ?? HighValue)?.GetValriTor() ?? ValriTor.Unset;

        /// <summary>Gets whether the range is one value.</summary>
        public bool IsSingleValue => !IsEmpty && ReferenceEquals(LowValue, HighValue);

        /// <summary>Gets whether the range holds more than one value.</summary>
        public bool IsRange => !IsEmpty && !ReferenceEquals(LowValue, HighValue);

        /// <summary>Gets whether the range has both ends.</summary>
        public bool IsBoundedRange => IsRange && LowValue != null && HighValue != null;

        /// <summary>Gets whether the range is open above.</summary>
        public bool IsRangeToPositiveInfinity => IsRange && HighValue == null;

        /// <summary>Gets whether the range is open below.</summary>
        public bool IsRangeToNegativeInfinity => IsRange && LowValue == null;

        /// <summary>Creates the range of one value.</summary>
        /// <param name="value">The value.</param>
        /// <returns>The range.</returns>
        public static DataRange CreateSingleValueRange(object value)
        {
            Verifier.VerifyArgumentIsNotNull(value, nameof(value));
            return new DataRange(value, value);
        }

        /// <summary>Creates the range from <paramref name="lowValue"/> to <paramref name="highValue"/>.</summary>
        /// <param name="lowValue">The low end.</param>
        /// <param name="highValue">The high end.</param>
        /// <returns>The range.</returns>
        public static DataRange CreateBoundedRange(object lowValue, object highValue)
        {
            Verifier.VerifyArgumentIsNotNull(lowValue, nameof(lowValue));
            Verifier.VerifyArgumentIsNotNull(highValue, nameof(highValue));
            return new DataRange(lowValue, highValue);
        }

        /// <summary>Creates the range from <paramref name="lowValue"/> up.</summary>
        /// <param name="lowValue">The low end.</param>
        /// <returns>The range.</returns>
        public static DataRange CreatePositivelyUnboundedRange(object lowValue)
        {
            Verifier.VerifyArgumentIsNotNull(lowValue, nameof(lowValue));
            return new DataRange(lowValue, null);
        }

        /// <summary>Creates the range up to <paramref name="highValue"/>.</summary>
        /// <param name="highValue">The high end.</param>
        /// <returns>The range.</returns>
        public static DataRange CreateNegativelyUnboundedRange(object highValue)
        {
            Verifier.VerifyArgumentIsNotNull(highValue, nameof(highValue));
            return new DataRange(null, highValue);
        }

        /// <summary>
        /// Converts <paramref name="value"/> of <paramref name="sourceType"/> to <paramref name="targetType"/>.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="sourceType">Its type.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <returns>The converted value, or null when it doesn't convert.</returns>
        public static object ConvertValue(object value, ValriTor sourceType, ValriTor targetType)
        {
            if (value == null)
            {
                return null;
            }
            return DataServices.TryConvertData(sourceType, value, targetType, out var converted) ? converted : null;
        }

        /// <summary>
        /// Converts the ends of <paramref name="oldDataRange"/> from <paramref name="oldType"/> to
        /// <paramref name="targetType"/>, keeping its shape.
        /// </summary>
        /// <param name="oldDataRange">The range.</param>
        /// <param name="oldType">The type of its values.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <returns>The converted range, or <see cref="Empty"/> when an end doesn't convert.</returns>
        public static DataRange ConvertDataRange(DataRange oldDataRange, ValriTor oldType, ValriTor targetType)
        {
            if (oldDataRange == null || oldDataRange.IsEmpty)
            {
                return Empty;
            }
            object low = oldDataRange.LowValue == null ? null : ConvertValue(oldDataRange.LowValue, oldType, targetType);
            object high = oldDataRange.HighValue == null ? null : ConvertValue(oldDataRange.HighValue, oldType, targetType);
            if ((oldDataRange.LowValue != null && low == null) || (oldDataRange.HighValue != null && high == null))
            {
                return Empty;
            }
            return oldDataRange.IsSingleValue ? new DataRange(low, low) : new DataRange(low, high);
        }

        /// <summary>
        /// Escapes <paramref name="text"/> as a string value of a range is written: a backslash before each quote and
        /// backslash, the control characters as backslash escapes, and optionally the quotes around it.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="addSurroundingQuotes">Whether to put quotes around it.</param>
        /// <returns>The escaped text.</returns>
        public static string EscapeStringRange(string text, bool addSurroundingQuotes)
        {
            var escaped = new StringBuilder(text.Length + 2);
            if (addSurroundingQuotes)
            {
                escaped.Append('"');
            }
            foreach (char character in text)
            {
                switch (character)
                {
                    case '"': escaped.Append("\\\""); break;
                    case '\\': escaped.Append("\\\\"); break;
                    case '\n': escaped.Append("\\n"); break;
                    case '\r': escaped.Append("\\r"); break;
                    case '\t': escaped.Append("\\t"); break;
                    case '\b': escaped.Append("\\b"); break;
                    case '\f': escaped.Append("\\f"); break;
                    default:
                        if (char.IsControl(character))
                        {
                            escaped.Append("\\u").Append(((int)character).ToString("x4", CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            escaped.Append(character);
                        }
                        break;
                }
            }
            if (addSurroundingQuotes)
            {
                escaped.Append('"');
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Gets the range as a case selector shows it: "5", "1..5", "..5", "1..", strings quoted.
        /// </summary>
        /// <returns>The text.</returns>
        /// <summary>Gets whether <paramref name="value"/> lies in this range (its ends included).</summary>
        /// <param name="value">The value.</param>
        /// <param name="stringComparison">How string values compare.</param>
        /// <returns>True when the range holds the value; false for <see cref="Empty"/>.</returns>
        public bool ValueInRange(object value, StringComparison stringComparison)
        {
            if (IsEmpty || value == null)
            {
                return false;
            }
            return (LowValue == null || CompareValues(LowValue, value, stringComparison) <= 0)
                && (HighValue == null || CompareValues(value, HighValue, stringComparison) <= 0);
        }

        /// <summary>Gets whether this range and <paramref name="other"/> share a value.</summary>
        /// <param name="other">The other range.</param>
        /// <param name="stringComparison">How string values compare.</param>
        /// <returns>True when they overlap.</returns>
        public bool IsOverlapping(DataRange other, StringComparison stringComparison)
        {
            if (IsEmpty || other == null || other.IsEmpty)
            {
                return false;
            }
            return (LowValue == null || other.HighValue == null || CompareValues(LowValue, other.HighValue, stringComparison) <= 0)
                && (other.LowValue == null || HighValue == null || CompareValues(other.LowValue, HighValue, stringComparison) <= 0);
        }

        /// <summary>Gets whether one of this range and <paramref name="other"/> starts at the value after the other's end.</summary>
        /// <typeparam name="T">The type of the values.</typeparam>
        /// <param name="other">The other range.</param>
        /// <param name="increment">Gives the value after a value.</param>
        /// <returns>True when they border.</returns>
        public bool IsBordering<T>(DataRange other, Func<IComparable, T> increment) where T : IComparable
        {
            if (IsEmpty || other == null || other.IsEmpty)
            {
                return false;
            }
            return (HighValue != null && other.LowValue != null && increment((IComparable)HighValue).CompareTo(other.LowValue) == 0)
                || (other.HighValue != null && LowValue != null && increment((IComparable)other.HighValue).CompareTo(LowValue) == 0);
        }

        /// <summary>Joins this range and an overlapping or bordering <paramref name="other"/> into the range that holds both.</summary>
        /// <param name="other">The other range.</param>
        /// <param name="stringComparison">How string values compare.</param>
        /// <returns>The joined range.</returns>
        public DataRange AggregateOverlappingOrBorderingDataRanges(DataRange other, StringComparison stringComparison)
        {
            if (other == null || other.IsEmpty)
            {
                return this;
            }
            if (IsEmpty)
            {
                return other;
            }
            object low = LowValue == null || other.LowValue == null ? null
                : CompareValues(LowValue, other.LowValue, stringComparison) <= 0 ? LowValue : other.LowValue;
            object high = HighValue == null || other.HighValue == null ? null
                : CompareValues(HighValue, other.HighValue, stringComparison) >= 0 ? HighValue : other.HighValue;
            if (low != null && high != null && CompareValues(low, high, stringComparison) == 0)
            {
                return new DataRange(low, low);
            }
            return new DataRange(low, high);
        }

        /// <summary>Compares two values of a range: strings by <paramref name="stringComparison"/>, the others by their own order.</summary>
        /// <param name="x">One value.</param>
        /// <param name="y">The other value.</param>
        /// <param name="stringComparison">How string values compare.</param>
        /// <returns>Less than zero, zero or more than zero as <paramref name="x"/> comes before, with or after <paramref name="y"/>.</returns>
        /// <exception cref="ArgumentException">The values are of types that don't compare.</exception>
        public static int CompareValues(object x, object y, StringComparison stringComparison)
        {
            if (x is string xText && y is string yText)
            {
                return string.Compare(xText, yText, stringComparison);
            }
            if (x is IComparable comparable)
            {
                return comparable.CompareTo(y);
            }
            throw new ArgumentException("The values of a data range don't compare.", nameof(x));
        }

        public override string ToString()
        {
            if (IsEmpty)
            {
                return string.Empty;
            }
            if (IsSingleValue)
            {
                return ValueString(LowValue);
            }
            return ValueString(LowValue) + ".." + ValueString(HighValue);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            var other = obj as DataRange;
            return other != null && Equals(LowValue, other.LowValue) && Equals(HighValue, other.HighValue);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return ((LowValue?.GetHashCode() ?? 0) * 397) ^ (HighValue?.GetHashCode() ?? 0);
        }

        /// <summary>Gets whether two ranges hold the same values.</summary>
        public static bool operator ==(DataRange left, DataRange right) => ReferenceEquals(left, right) || (!ReferenceEquals(left, null) && left.Equals(right));

        /// <summary>Gets whether two ranges hold different values.</summary>
        public static bool operator !=(DataRange left, DataRange right) => !(left == right);

        private static string ValueString(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            var text = value as string;
            return text != null ? EscapeStringRange(text, true) : System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
