namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Class that describes a difference between two system model symbol values for the same symbol.
    /// </summary>
    internal class SymbolDifference : ISystemModelSymbolValueDifference
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SymbolDifference"/> class.
        /// </summary>
        /// <param name="symbol">Symbol whose values are different.</param>
        /// <param name="sourceValue">The value of the symbol in the source document.</param>
        /// <param name="targetValue">The value of the symbol in the target document.</param>
        public SymbolDifference(DynamicPropertySymbol symbol, object sourceValue, object targetValue)
        {
            // Values are stored as given and never compared. Equal values still make a difference,
            // so the caller decides whether the two differ. Source means the source document.
            Symbol = symbol;
            SourceValue = sourceValue;
            TargetValue = targetValue;
        }

        /// <summary>
        /// Gets the symbol that identifies this difference.
        /// </summary>
        public DynamicPropertySymbol Symbol { get; private set; }

        /// <summary>
        /// Gets the source value of the symbol.
        /// </summary>
        public object SourceValue { get; private set; }

        /// <summary>
        /// Gets the target value of the symbol
        /// </summary>
        public object TargetValue { get; private set; }
    }
}
