using System;
using System.Collections.Generic;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Represents the range of a data set relative to its total range.
    /// </summary>
    public struct RelativeIdealRange : IEquatable<RelativeIdealRange>
    {
        /// <summary>
        /// Creates a new instance of <see cref="RelativeIdealRange"/> that denotes a closed interval.
        /// </summary>
        /// <param name="minimum">
        /// The minimum, relative to the total data range, where '0.0' is the minimum of
        /// the total range and '1.0' is the maximum of the total range.
        /// </param>
        /// <param name="maximum">
        /// The maximum, relative to the total data range, where '0.0' is the minimum of
        /// the total range and '1.0' is the maximum of the total range.
        /// </param>
        /// <param name="replaceGeneratedMinimum">Whether the minimum can be replaced by subsequently applied modules.</param>
        /// <param name="replaceGeneratedMaximum">Whether the maximum can be replaced by subsequently applied modules.</param>
        public RelativeIdealRange(double minimum, double maximum, bool replaceGeneratedMinimum, bool replaceGeneratedMaximum)
        {
            Minimum = minimum;
            Maximum = maximum;
            ReplaceGeneratedMinimum = replaceGeneratedMinimum;
            ReplaceGeneratedMaximum = replaceGeneratedMaximum;
        }

        /// <summary>
        /// Gets the minimum of the relative range.
        /// </summary>
        /// <value>The minimum of the relative range.</value>
        public double Minimum { get; }

        /// <summary>
        /// Gets the maximum of the relative range.
        /// </summary>
        /// <value>The maximum of the relative range.</value>
        public double Maximum { get; }

        /// <summary>
        /// Gets a value indicating whether the minimum was added by a module
        /// (e.g. a range operator extension) and can be replaced by subsequently
        /// applied modules (e.g. a manual range extension).
        /// </summary>
        public bool ReplaceGeneratedMinimum { get; }

        /// <summary>
        /// Gets a value indicating whether the maximum was added by a module
        /// (e.g. a range operator extension) and can be replaced by subsequently
        /// applied modules (e.g. a manual range extension).
        /// </summary>
        public bool ReplaceGeneratedMaximum { get; }

        /// <summary>
        /// Writes the Range to a string.
        /// </summary>
        /// <returns>A string representation of this instance.</returns>
        public override string ToString()
        {
            // An open bracket marks a bound that later modules may replace and an angle bracket
            // marks a fixed one, so with a list separator of "," a range of 0 to 1 with only the
            // maximum replaceable prints as "<0, 1]".
            var minimum = ReplaceGeneratedMinimum ? '[' : '<';
            var maximum = ReplaceGeneratedMaximum ? ']' : '>';
            var separator = ConversionUtility.GetListSeparator();
            return CommonExtensions.FormatWithCurrentCulture("{0}{1}{2} {3}{4}", minimum, Minimum, separator, Maximum, maximum);
        }

        /// <summary>
        /// Buffers keep the tag as a named trait at buffer scope, while notifying collections keep
        /// a single untyped tag. Any other source yields null.
        /// </summary>
        internal static object TryGetTagValue<TData>(IEnumerable<TData> source, string name)
        {
            var buffer = source as Buffer<TData>;
            if (buffer != null)
            {
                return NamedValueTrait.GetNamedTrait(buffer.Traits, TraitScope.BufferScope, name);
            }

            var collection = source as NotifyingCollection<TData>;
            return collection?.Tag;
        }

        internal static RelativeIdealRange? TryUnwrapTagValue(object tagValue, string name)
        {
            var namedValue = tagValue as NamedValueTrait;
            // A named trait is unwrapped only when its name matches ordinally. Otherwise the raw
            // tag itself is tested, so a trait with a different name gives null because it is not
            // a range.
            var value = namedValue != null && namedValue.Name.OrdinalEqual(name) ? namedValue.Value : tagValue;

            // The "as" cast to a nullable struct yields null for any value that is not a boxed
            // RelativeIdealRange, including null.
            return value as RelativeIdealRange?;
        }

        internal static RelativeIdealRange? TryUnwrapTagValue<TData>(IEnumerable<TData> source, string name)
        {
            return TryUnwrapTagValue(TryGetTagValue(source, name), name);
        }

        /// <summary>
        /// Only the replace flags are changed here; the minimum and maximum are carried over
        /// unchanged. A null argument keeps the existing flag.
        /// </summary>
        internal static void UpdateTagValueReplaceState(ref RelativeIdealRange? tagValue, bool? replaceMinimum = null, bool? replaceMaximum = null)
        {
            var refValue = tagValue.GetValueOrDefault();
            var minimum = replaceMinimum ?? refValue.ReplaceGeneratedMinimum;
            var maximum = replaceMaximum ?? refValue.ReplaceGeneratedMaximum;

            // A null tag stays null, and when both flags already match, no new instance is
            // written, so callers can compare references or values without seeing a change.
            if (!tagValue.HasValue || minimum == refValue.ReplaceGeneratedMinimum && maximum == refValue.ReplaceGeneratedMaximum)
            {
                return;
            }

            tagValue = new RelativeIdealRange(refValue.Minimum, refValue.Maximum, minimum, maximum);
        }

        internal static bool TrySetTagValue<TData>(IEnumerable<TData> target, string name, object tagValue)
        {
            var buffer = target as Buffer<TData>;
            if (buffer != null)
            {
                // An existing named trait is stored as it is, so its own name wins over the given
                // name.
                var namedValue = tagValue as NamedValueTrait ?? new NamedValueTrait(name, tagValue);
                // Add returning false is still counted as success when an equal trait is already
                // present, so setting the same tag twice is not a failure.
                return buffer.Traits.Add(namedValue) || buffer.Traits.Contains(namedValue);
            }

            var collection = target as NotifyingCollection<TData>;
            if (collection != null)
            {
                collection.Tag = tagValue;
                return true;
            }

            return false;
        }

        /// <summary>
        /// This returns the target itself when no tag is needed or when the tag could be attached
        /// in place. Otherwise the data is copied into a pooled buffer, which carries the tag and
        /// is returned instead of the target.
        /// </summary>
        internal static IList<TData> SetTagValue<TData>(IList<TData> target, string name, object tagValue)
        {
            if (target == null
                || tagValue == null || TrySetTagValue(target, name, tagValue)
            )
            {
                return target;
            }

            // The buffer is created with no unit, so unit information is not carried over from the
            // target.
            var buffer = BufferPool.Default.GetBuffer(target, Unit.None);
            TrySetTagValue(buffer, name, tagValue);
            return buffer;
        }

        /// <summary>
        /// Determines whether the specified instance is equal to another instance.
        /// </summary>
        /// <param name="other">
        /// <para>The instance to compare with the current <see cref="RelativeIdealRange"/>.</para>
        /// </param>
        /// <returns><see langword="true"/> if the instance is equal to the current <see cref="RelativeIdealRange"/>; otherwise <see langword="false"/>.</returns>
        public bool Equals(RelativeIdealRange other)
        {
            return
                EqualityComparer<double>.Default.Equals(Minimum, other.Minimum)
                && EqualityComparer<double>.Default.Equals(Maximum, other.Maximum)
                && EqualityComparer<bool>.Default.Equals(ReplaceGeneratedMinimum, other.ReplaceGeneratedMinimum)
                && EqualityComparer<bool>.Default.Equals(ReplaceGeneratedMaximum, other.ReplaceGeneratedMaximum);
        }

        /// <summary>
        /// Determines whether the two specified instances of <see cref="RelativeIdealRange"/> are equal.
        /// </summary>
        /// <param name="left">The left instance of <see cref="RelativeIdealRange"/>.</param>
        /// <param name="right">The right instance of <see cref="RelativeIdealRange"/>.</param>
        /// <returns><see langword="true"/> if the instances are equal; otherwise <see langword="false"/>.</returns>
        public static bool operator ==(RelativeIdealRange left, RelativeIdealRange right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether the two specified instances of <see cref="RelativeIdealRange"/> are not equal.
        /// </summary>
        /// <param name="left">The left instance of <see cref="RelativeIdealRange"/>.</param>
        /// <param name="right">The right instance of <see cref="RelativeIdealRange"/>.</param>
        /// <returns><see langword="true"/> if the instances are not equal; otherwise <see langword="false"/>.</returns>
        public static bool operator !=(RelativeIdealRange left, RelativeIdealRange right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="System.Object"/> is a valid instance of <see cref="RelativeIdealRange"/> 
        /// and is equal to this instance; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return obj is RelativeIdealRange && Equals((RelativeIdealRange)obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// This hash code is suitable for use in hashing algorithms and data structures like hash tables.
        /// </summary>
        /// <returns>A hash code for this instance</returns>
        public override int GetHashCode()
        {
            var hashCode = Minimum.SafeGetHashCode();
            // Each step computes hash*33 XOR the next field's hash; C# precedence applies + before
            // ^, so this is (h<<5)+h, then XOR.
            hashCode = (hashCode << 5) + hashCode ^ Maximum.SafeGetHashCode();
            hashCode = (hashCode << 5) + hashCode ^ ReplaceGeneratedMinimum.SafeGetHashCode();
            return (hashCode << 5) + hashCode ^ ReplaceGeneratedMaximum.SafeGetHashCode();
        }
    }
}
