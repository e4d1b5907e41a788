using System;
using System.Globalization;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Written new (no part holds it; the table probe factory calls it): makes the function that formats a probed
    /// element's values in the display format its data element carries. A numeric display format in a radix other than
    /// decimal formats integers in that radix; otherwise there is no custom format and the function is null.
    /// </summary>
    internal static class ProbeFormatValueFunctionFactory
    {
        /// <summary>
        /// Creates the format function for values of a type shown with a data element's display format.
        /// </summary>
        /// <param name="type">The probed type.</param>
        /// <param name="formatProvider">The data element's display format, or null.</param>
        /// <returns>The format function, or null when the values need no custom format.</returns>
        public static Func<object, string> CreateFormatValueFunction(ValriTor type, IDataDisplayFormatProvider formatProvider)
        {
            var numericFormat = formatProvider?.DisplayFormat as NumericDataDisplayFormat;
            if (numericFormat == null || numericFormat.RadixBase == RadixBase.Decimal || numericFormat.RadixBase == RadixBase.None)
            {
                return null;
            }
            var formatter = new RadixValueFormatter(numericFormat.RadixBase);
            return value => FormatInRadix(formatter, value);
        }

        private static string FormatInRadix(RadixValueFormatter formatter, object value)
        {
            var args = new ValuePresenterArgs(null, CultureInfo.CurrentCulture);
            switch (value)
            {
                case sbyte v: return formatter.Format(v, args);
                case byte v: return formatter.Format(v, args);
                case short v: return formatter.Format(v, args);
                case ushort v: return formatter.Format(v, args);
                case int v: return formatter.Format(v, args);
                case uint v: return formatter.Format(v, args);
                case long v: return formatter.Format(v, args);
                case ulong v: return formatter.Format(v, args);
                default: return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }
    }
}
