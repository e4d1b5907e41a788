using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Defines operations for a DateTimePicker
    /// </summary>
    internal interface IDateTimePickerOperations<TValue>
    {
        /// <summary>
        /// Converts <c>value</c> to an instance of type <c>TValue</c>.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        TValue Convert(DateTime value);

        /// <summary>
        /// Converts <c>value</c> to an instance of type <c>DateTime</c>.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        DateTime Convert(TValue value);

        /// <summary>
        /// Parses input into a <c>TValue</c>
        /// </summary>
        /// <param name="input">the input string</param>
        /// <param name="result">the resulting <c>TValue</c></param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        bool TryParse(string input, out TValue result);

        /// <summary>
        /// Converts <C>value</C> to a string using the specified format and culture-specific format information.
        /// </summary>
        /// <param name="value">the value to convert</param>
        /// <param name="format">the format string</param>
        /// <param name="formatProvider">the culture-specific formatting information</param>
        /// <returns>the converted value as a string</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        string ToString(TValue value, string format, IFormatProvider formatProvider);

        /// <summary>
        /// Compares to <c>TValue</c>s.
        /// </summary>
        /// <param name="left">the left <c>TValue</c></param>
        /// <param name="right">the right <c>TValue</c></param>
        /// <returns>A signed number that indicates the relative values of this instance and value.</returns>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        int Compare(TValue left, TValue right);
    }
}
