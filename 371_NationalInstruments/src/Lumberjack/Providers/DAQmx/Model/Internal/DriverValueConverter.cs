using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Utility class that makes it easy to convert to and from a DAQmx driver
    /// property value to a model property value. 
    /// </summary>
    /// <typeparam name="TModelValue">This is the Type that the model will
    /// use for the item in respect to the driver.
    /// </typeparam>
    /// <typeparam name="TDriverValue">This is the Type that the driver
    /// will use for the item in respect to the model.</typeparam>
    internal sealed class DriverValueConverter<TModelValue, TDriverValue>
    {
        /// <summary>
        /// Keys are model values, so each model value maps to exactly one driver value; several
        /// model values may share a driver value, which is why driver-to-model lookups scan the
        /// pairs.
        /// </summary>
        private readonly ReadOnlyDictionary<TModelValue, TDriverValue> _conversionValues;

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverValueConverter{TModelValue, TDriverValue}"/> class.
        /// </summary>
        /// <param name="conversionValues">The driver and model values that will be used
        /// convert between the two.</param>
        public DriverValueConverter(IDictionary<TModelValue, TDriverValue> conversionValues)
        {
            // The wrapper keeps no copy of the caller's dictionary, so later changes to that
            // dictionary show through this converter.
            _conversionValues = new ReadOnlyDictionary<TModelValue, TDriverValue>(conversionValues);
        }

        /// <summary>
        /// Determines whether or not this converter has a value that matches the
        /// given model value.
        /// </summary>
        /// <param name="value">The model value to check for.</param>
        /// <returns>
        /// <c>True</c> if the value if this converter has a value that matches
        /// the given model value, otherwise <c>False</c>.
        /// </returns>
        public bool ContainsModelValue(TModelValue value)
        {
            return _conversionValues.Keys.Contains(value);
        }

        /// <summary>
        /// Determines whether or not this converter has a value that matches the
        /// given driver value.
        /// </summary>
        /// <param name="value">The driver value to check for.</param>
        /// <returns>
        /// <c>True</c> if the value if this converter has a value that matches
        /// the given driver value, otherwise <c>False</c>.
        /// </returns>
        public bool ContainsDriverValue(TDriverValue value)
        {
            // Searching the values is a linear scan over every pair, unlike the key lookup used
            // for model values.
            return _conversionValues.Values.Contains(value);
        }

        /// <summary>
        /// Converts the given model value to its appropriate driver value.
        /// </summary>
        /// <param name="value">The model value to convert.</param>
        /// <returns>The corresponding driver value.</returns>
        public TDriverValue ConvertValueToDriver(TModelValue value)
        {
            Log.Assert(3039595623, ContainsModelValue(value), "Do not know how to convert the value: " + value);
            // If the assert does not stop execution, an unknown model value makes the indexer
            // throw KeyNotFoundException.
            return _conversionValues[value];
        }

        /// <summary>
        /// Converts the given driver value to its appropriate model value.
        /// </summary>
        /// <param name="value">The driver value to convert.</param>
        /// <returns>The corresponding model value.</returns>
        public TModelValue ConvertValueFromDriver(TDriverValue value)
        {
            Log.Assert(2939249072, ContainsDriverValue(value), "Do not know how to convert the value: " + value);
            // When several model values share this driver value, the first pair in the
            // dictionary's enumeration order wins; use ConvertValueFromDriverForMultiple to get
            // all of them.
            return _conversionValues.First(pair => pair.Value.Equals(value)).Key;
        }

        /// <summary>
        /// Converts the given driver value into a model value. For a driver value that may include multiple model values, all model
        /// values are returned.
        /// </summary>
        /// <param name="value">The driver value to convert.</param>
        /// <returns>The corresponding model value.</returns>
        public IEnumerable<TModelValue> ConvertValueFromDriverForMultiple(TDriverValue value)
        {
            Log.Assert(2819724530, ContainsDriverValue(value), "Do not know how to convert the value: " + value);
            // This query runs lazily, so it is evaluated each time the result is enumerated.
            return from pair in _conversionValues
                where pair.Value.Equals(value)
                select pair.Key;
        }

        /// <summary>
        /// Converts an <see cref="IEnumerable{TDriverValue}" /> to an <see cref="IEnumerable{TModelValue}" />,
        /// filtering values that can't be converted.
        /// </summary>
        /// <param name="values">The driver values to convert.</param>
        /// <returns>
        /// An <see cref="IEnumerable{TModelValue}" /> filled with converted model values.
        /// </returns>
        public IEnumerable<TModelValue> ConvertAndFilterValuesFromDriver(IEnumerable<TDriverValue> values)
        {
            var tempList = new List<TModelValue>();
            foreach (var value in values)
            {
                // Driver values with no mapping are skipped rather than asserted, so the result
                // can be shorter than the input, or empty.
                if (ContainsDriverValue(value))
                {
                    // Each value is scanned twice, once by the check and once by the conversion,
                    // and a shared driver value yields only its first model value.
                    tempList.Add(ConvertValueFromDriver(value));
                }
            }

            return tempList;
        }
    }
}
