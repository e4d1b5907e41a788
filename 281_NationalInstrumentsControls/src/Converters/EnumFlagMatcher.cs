using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// A matcher to compare enums flag.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag", Justification = "Type deals with flags enums, where the term 'flag' is appropriate.")]
    public sealed class EnumFlagMatcher : IValueMatcher
    {
        /// <summary>
        /// Creates an instance of <see cref="EnumFlagMatcher"/>.
        /// </summary>
        public EnumFlagMatcher()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether to match on any flag or all flags.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag", Justification = "Type deals with flags enums, where the term 'flag' is appropriate.")]
        public bool MatchOnAnyFlag
        {
            get;
            set;
        }

        /// <summary>
        /// Matches the provided value to the target.
        /// </summary>
        /// <param name="value">The value to match.</param>
        /// <param name="target">The target to match the value against.</param>
        public bool IsMatch(object value, object target)
        {
            // Both operands are widened to 64-bit, so enums of any underlying integer type can be
            // compared.
            var lhs = System.Convert.ToInt64(value, CultureInfo.CurrentCulture);
            var rhs = System.Convert.ToInt64(target, CultureInfo.CurrentCulture);
            var and = lhs & rhs;

            // In any-flag mode, a target of 0 never matches. In all-flags mode, a target of 0
            // always matches. For example, with value 0b0110 and target 0b0011, the shared bits
            // are 0b0010, so it matches any-flag mode but not all-flags mode.
            return MatchOnAnyFlag ? and != 0 : and == rhs;
        }

        /// <summary>
        /// Gets the string representation of this object.
        /// </summary>
        public override string ToString()
        {
            return CommonExtensions.FormatWithCurrentCulture(
                "{0}: MatchOnAnyFlag={1}", GetType().Name, MatchOnAnyFlag);
        }
    }
}
