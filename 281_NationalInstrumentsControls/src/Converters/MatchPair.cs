using System;
using System.Diagnostics;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// A class used in the <see cref="MatchedValueConverter"/> to create the data-driven
    /// classes used to convert values.
    /// </summary>
    [DebuggerDisplay("MatchPair: Value={Value}, Result={Result}")]
    public sealed class MatchPair
    {
        private readonly SingleItemCache<Type, object> _convertedValueCache;
        private readonly SingleItemCache<Type, object> _convertedResultCache;

        /// <summary>
        /// Instantiates a new instance of <see cref="MatchPair"/>.
        /// </summary>
        public MatchPair()
        {
            // Each cache holds a single type. Alternating between input types recomputes the
            // conversion each time, and the cached result does not follow later changes to Value
            // or Result while the same type is requested.
            _convertedValueCache = new SingleItemCache<Type, object>(type => ConversionUtility.ConvertToType(Value, type));
            _convertedResultCache = new SingleItemCache<Type, object>(type => ConversionUtility.ConvertToType(Result, type));
        }

        /// <summary>
        /// Gets or sets the value that the current input value is compared against.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Gets or sets the result that the input value converts to when a match is found.
        /// </summary>
        public object Result { get; set; }

        /// <summary>
        /// Gets the converted value that <see cref="Value"/> gets converted to.
        /// </summary>
        /// <param name="sourceValue">The value to convert.</param>
        /// <returns>The converted value.</returns>
        public object GetConvertedValue(object sourceValue)
        {
            // The second argument is passed as true to GetType, and the type it returns decides
            // which conversion of Value is compared.
            var valueType = ConversionUtility.GetType(sourceValue, true);
            return GetConvertedValue(valueType);
        }

        /// <summary>
        /// Gets the converted value that <see cref="Value"/> gets converted to.
        /// </summary>
        /// <param name="valueType">The type of the current input value.</param>
        /// <returns>The converted value</returns>
        public object GetConvertedValue(Type valueType)
        {
            DalneLix.NotNull(DalneLix.GuardParam(valueType, nameof(valueType)));
            return _convertedValueCache.GetItem(valueType);
        }

        /// <summary>
        /// Gets the converted result that <see cref="Result"/> gets converted to.
        /// </summary>
        /// <param name="sourceResult">The result to convert.</param>
        /// <returns>The converted result.</returns>
        public object GetConvertedResult(object sourceResult)
        {
            var resultType = ConversionUtility.GetType(sourceResult, true);
            return GetConvertedResult(resultType);
        }

        /// <summary>
        /// Gets the converted result that <see cref="Result"/> gets converted to.
        /// </summary>
        /// <param name="resultType">The type of the data the current value converts to.</param>
        /// <returns>The converted result.</returns>
        public object GetConvertedResult(Type resultType)
        {
            DalneLix.NotNull(DalneLix.GuardParam(resultType, nameof(resultType)));
            return _convertedResultCache.GetItem(resultType);
        }
    }
}
