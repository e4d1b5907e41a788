using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Defines operations for a numeric coercion mode.
    /// </summary>
    internal interface INumericCoercionModeOperations<TValue, TOffset>
    {
        /// <summary>
        /// Gets the default basis for the current instance type.
        /// </summary>
        TValue DefaultBasis { get; }

        /// <summary>
        /// Determines whether the given value can be used as a basis.
        /// </summary>
        /// <param name="basis">The basis to check.</param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        bool IsValidBasis(TValue basis);

        /// <summary>
        /// Determines whether the given value can be used as an interval.
        /// </summary>
        /// <param name="interval">The interval to check.</param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        bool IsValidInterval(TOffset interval);

        /// <summary>
        /// Coerces the value to an interval starting at the given base and within the given range.
        /// </summary>
        /// <param name="value">The value to be coerced.</param>
        /// <param name="intervalBase">The base from which the intervals start.</param>
        /// <param name="interval">The interval to coerce to.</param>
        /// <param name="range">The range the value must lie within.</param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        TValue CoerceValueToInterval(TValue value, TValue intervalBase, TOffset interval, Range<TValue> range);
    }
}
