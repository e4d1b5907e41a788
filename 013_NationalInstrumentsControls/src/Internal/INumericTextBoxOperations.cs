using System;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// An interface that provides operations that the numeric text box needs to work.
    /// </summary>
    /// <typeparam name="TData">The data type that the server has a numeric text box for.</typeparam>
    #region ResourceGenerator
    //<ResourceGenerator>
    //<OperationsInterface
    //    Type="System.Byte"
    //    OperationsInterfaceName="INumericTextBoxOperations"
    //    OperationsClass="UInt8NumericTextBoxOperations"
    //    ResourceName="UInt8"
    ///>
    //</ResourceGenerator>
    #endregion
    internal interface INumericTextBoxOperations<TData>
    {
        /// <summary>
        /// Gets a value indicating whether the type can represent a value that is character equivalent to '0'.
        /// Note for integers, in the past we would return true for all values,
        /// but to be more consistent with other numeric textboxes we're providing
        /// a specific value representation for showing that the control has not data value.
        /// </summary>
        /// <param name="value">The value to check whether it is defined.</param>
        /// <returns>A value indicating whether the type can represent a value that is character equivalent to '0'.</returns>
        bool IsDefined(TData value);

        /// <summary>
        /// Formats the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="format">The format.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <returns>A string representing the formatted value.</returns>
        string ToString(TData value, string format, System.IFormatProvider formatProvider);

        /// <summary>
        /// Parses the input and returns the type it represents.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>The type the input represents.</returns>
        TData ParseFormattedValue(string input);
    }
}
