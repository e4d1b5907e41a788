namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Encapsulates a difference in values for a dynamic symbol.
    /// </summary>
    public sealed class DynamicPropertySymbolValueDifference
    {
        /// <summary>
        /// Initializes a new instance of <see cref="DynamicPropertySymbolValueDifference"/>.
        /// </summary>
        /// <param name="symbol">Dynamic property symbol.</param>
        /// <param name="sourceValue">Difference source value.</param>
        /// <param name="targetValue">Difference target value.</param>
        public DynamicPropertySymbolValueDifference(DynamicPropertySymbol symbol, object sourceValue, object targetValue)
        {
            // The values are held as given, with no check that they differ or that they match the
            // symbol's value type.
            Symbol = symbol;
            SourceValue = sourceValue;
            TargetValue = targetValue;
        }

        /// <summary>
        /// Gets the dynamic property symbol.
        /// </summary>
        public DynamicPropertySymbol Symbol
        {
            get;
        }

        /// <summary>
        /// Gets the difference source value.
        /// </summary>
        public object SourceValue
        {
            get;
        }

        /// <summary>
        /// Gets the difference target value.
        /// </summary>
        public object TargetValue
        {
            get;
        }
    }
}
