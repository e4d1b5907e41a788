using System;
using System.Globalization;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Implementation of ISelectorControlNumericOperations is a way to handle converting int-based SelectorModel SelectorInfos into the correct number type to support the SelectorModel's ValueType.
    /// </summary>
    /// <typeparam name="TValue">The type of the numeric value.</typeparam>
    /// <typeparam name="TOperations">The implementation of all numeric operations for TValue.</typeparam>
    public class SelectorNumericOperations<TValue, TOperations> : ISelectorNumericOperations
        where TOperations : struct,
                                        IDataTypeDescriptor<TValue>,
                                        IOpNumeric<TValue>,
                                        IOpComparison<TValue>,
                                        IOpAddition<TValue, TValue>,
                                        IOpFormat<TValue>
    {
        /// <summary>
        /// TOperations is a struct, so one default instance shared by all callers is enough.
        /// </summary>
        private static readonly TOperations _ops = new();
        private static readonly IOpConversion<int, TValue> _opsConvertInt = DataTypeDescriptors.GetConverter<int, TValue>();
        private static readonly IOpConversion<string, TValue> _opsConvertString = DataTypeDescriptors.GetConverter<string, TValue>();

        /// <summary>
        /// Increment the value by one.
        /// </summary>
        /// <param name="value">The value to be incremented.</param>
        /// <returns>A new value.</returns>
        public object Increment(object value)
        {
            // Adding One can overflow at the type's maximum; GetNextUniqueValue wraps before it
            // reaches that point.
            return _ops.Add((TValue)value, _ops.One);
        }

        /// <summary>
        /// Compares two values.
        /// </summary>
        /// <param name="left">Left hand side.</param>
        /// <param name="right">Right hand side.</param>
        /// <returns>
        /// Returns a number less than 0 if the value is less than value2, 0 if the values are equal, 
        /// a number greater than 0 if value is greater than value2.
        /// </returns>
        public int Compare(object left, object right)
        {
            // Both sides are converted to TValue first, so values stored as different numeric
            // types still compare correctly.
            var value = (TValue)Convert.ChangeType(left, typeof(TValue), CultureInfo.InvariantCulture); ;
            var value2 = (TValue)Convert.ChangeType(right, typeof(TValue), CultureInfo.InvariantCulture); ;
            return _ops.Compare(value, value2);
        }

        /// <summary>
        /// Converts an integer-valued object to the given ValueType.
        /// </summary>
        /// <param name="value">An int.</param>
        /// <param name="result">The out value.</param>
        /// <returns>Integer-valued object.</returns>
        public ConversionResult TryConvert(int value, out object result)
        {
            TValue newValue;
            var res = _opsConvertInt.TryConvert(value, out newValue);
            result = newValue;
            return res;
        }

        /// <summary>
        /// Converts the string to the given ValueType.
        /// </summary>
        /// <param name="value">string.</param>
        /// <param name="result">The out value.</param>
        /// <returns>Returns the string.</returns>
        public ConversionResult TryConvert(string value, out object result)
        {
            TValue newValue;
            var res = _opsConvertString.TryConvert(value, out newValue);
            result = newValue;
            return res;
        }

        /// <summary>
        /// Converts the given SelectorInfo Value to a format for display.
        /// </summary>
        /// <returns>A string corresponding to the SelectorInfo Value.</returns>
        public string ToString(object value, string format, IFormatProvider formatProvider)
        {
            var ti = (TValue)Convert.ChangeType(value, typeof(TValue), formatProvider); 
            return _ops.ToString(ti, format, formatProvider);
        }

        /// <summary>
        /// Returns zero of the specific numeric type.
        /// </summary>
        public object Zero => _ops.Zero;

        /// <summary>
        /// Returns the full range of the ISelectorControlNumericOperations type.
        /// This value is used to determine the maximum SelectorInfos for the Selector contorl.
        /// </summary>
        public long Range
        {
            get
            {
                // The int limits are converted into TValue before subtracting, for example UInt8
                // gives 255 - 0 = 255, and Int32 gives 2^32 - 1.
                var min = CoerceAndConvertToLong(int.MinValue);
                var max = CoerceAndConvertToLong(int.MaxValue);
                return max - min;
            }
        }

        /// <summary>
        /// Converts an integer to an object of the specific type.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <returns>The converted object.</returns>
        private long CoerceAndConvertToLong(int value)
        {
            object coercedValue;
            // The conversion result is ignored, so the returned value is used whether or not the
            // conversion succeeded.
            this.TryConvert(value, out coercedValue);
            return Convert.ToInt64(coercedValue, CultureInfo.CurrentCulture); 
        }
    }
}
