using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Defines operations for a numeric control.
    /// </summary>
    internal interface INumericControlOperations<TValue, TOffset>
    {
        /// <summary>
        /// Gets the default value for the current instance type.
        /// </summary>
        TValue DefaultValue { get; }

        /// <summary>
        /// Gets the default interval for the current instance type.
        /// </summary>
        TOffset DefaultInterval { get; }

        /// <summary>
        /// Increments the value by the specified amount.
        /// </summary>
        /// <param name="value">The value to be incremented.</param>
        /// <param name="increment">The amount to increment the value by. Must be non-negative.</param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        TValue Increment(TValue value, TOffset increment);

        /// <summary>
        /// Decrements the value by the specified amount.
        /// </summary>
        /// <param name="value">The value to be decremented.</param>
        /// <param name="increment">The amount to decrement the value by. Must be non-negative.</param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        TValue Decrement(TValue value, TOffset increment);

        /// <summary>
        /// Increments the value by the specified increment a given number of times.
        /// </summary>
        /// <param name="value">The value to be decremented.</param>
        /// <param name="increment">The amount to decrement the value by. Must be non-negative.</param>
        /// <param name="multiple">The number of times to apply the increment to the value.</param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        TValue MultipleIncrement(TValue value, TOffset increment, int multiple);

        /// <summary>
        /// Compares this instance to the given object.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>Negative if this instance is less than <paramref name="right"/>, zero if they are equal, 
        /// positive otherwise.</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        int Compare(TValue left, TValue right);

        /// <summary>
        /// Compares this instance to the given object.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>Negative if this instance is less than <paramref name="right"/>, zero if they are equal, 
        /// positive otherwise.</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        int Compare(TOffset left, TOffset right);

        /// <summary>
        /// Computes the difference between two values.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>The difference.</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        TOffset Difference(TValue left, TValue right);

        /// <summary>
        /// Gets the absolute value of a value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The absolute value.</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        TOffset AbsoluteValue(TOffset value);
    }
}
